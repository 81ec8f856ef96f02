namespace Jalbeno.Framework.Tools
{
	/// <summary>
	/// Month of a year
	/// </summary>
	public struct YearMonth
	{
		private readonly int m_year;
		private readonly int m_month;

		/// <summary>Initializes a new instance of the <see cref="YearMonth"/> struct.</summary>
		/// <param name="year">year</param>
		/// <param name="month">month (1 to 12)</param>
		public YearMonth(int year, int month)
		{
			this.m_year = year;
			this.m_month = month;
		}

		/// <summary>Adds months</summary>
		/// <param name="months">number of months (may be negative)</param>
		/// <returns>the month that many months later</returns>
		public YearMonth AddMonths(int months)
		{
			var total = (this.m_year * 12) + this.m_month - 1 + months;
			return new YearMonth(total / 12, (total % 12) + 1);
		}

		/// <summary>Compares two months</summary>
		/// <param name="lhs">compared month</param>
		/// <param name="rhs">compared month</param>
		/// <returns>lhs &lt;= rhs</returns>
		public static bool operator <=(YearMonth lhs, YearMonth rhs)
		{
			return lhs.m_year < rhs.m_year || (lhs.m_year == rhs.m_year && lhs.m_month <= rhs.m_month);
		}

		/// <summary>Compares two months</summary>
		/// <param name="lhs">compared month</param>
		/// <param name="rhs">compared month</param>
		/// <returns>lhs &gt;= rhs</returns>
		public static bool operator >=(YearMonth lhs, YearMonth rhs)
		{
			return rhs <= lhs;
		}
	}
}
