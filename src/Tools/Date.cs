namespace Jalbeno.Framework.Tools
{
	using System;

	/// <summary>
	/// Calendar date without time; <c>default(Date)</c> is the empty date
	/// </summary>
	public struct Date
	{
		private readonly DateTime m_date;

		/// <summary>Initializes a new instance of the <see cref="Date"/> struct.</summary>
		/// <param name="year">year</param>
		/// <param name="month">month</param>
		/// <param name="day">day</param>
		public Date(int year, int month, int day)
		{
			this.m_date = new DateTime(year, month, day);
		}

		/// <summary>Gets year</summary>
		public int Year => this.m_date.Year;

		/// <summary>Gets month</summary>
		public int Month => this.m_date.Month;

		/// <summary>Gets day of month</summary>
		public int Day => this.m_date.Day;

		/// <summary>Gets day of week</summary>
		public DayOfWeek DayOfWeek => this.m_date.DayOfWeek;

		/// <summary>Gets true if the date is the start of <see cref="ts_DateTime.BaseDatePeriod"/></summary>
		public bool IsBaseDatePeriodStart => this.m_date == ts_DateTime.BaseDatePeriod.Start.Date;

		/// <summary>Gets true if the date is the end of <see cref="ts_DateTime.BaseDatePeriod"/></summary>
		public bool IsBaseDatePeriodEnd => this.m_date == ts_DateTime.BaseDatePeriod.End.Date;

		/// <summary>Creates a date from the date part of a date time</summary>
		/// <param name="dateTime">date time</param>
		/// <returns>date</returns>
		public static Date FromDateTime(DateTime dateTime) => new Date(dateTime.Year, dateTime.Month, dateTime.Day);

		/// <summary>Gets the date, or the start of <see cref="ts_DateTime.BaseDatePeriod"/> if null</summary>
		/// <param name="date">date</param>
		/// <returns>date</returns>
		public static Date FromDateTimeOrBaseStart(Date? date) => date ?? FromDateTime(ts_DateTime.BaseDatePeriod.Start);

		/// <summary>Gets the date of a date time, or the start of <see cref="ts_DateTime.BaseDatePeriod"/> if null</summary>
		/// <param name="dateTime">date time</param>
		/// <returns>date</returns>
		public static Date FromDateTimeOrBaseStart(DateTime? dateTime) => FromDateTime(dateTime ?? ts_DateTime.BaseDatePeriod.Start);

		/// <summary>Gets the date, or the end of <see cref="ts_DateTime.BaseDatePeriod"/> if null</summary>
		/// <param name="date">date</param>
		/// <returns>date</returns>
		public static Date FromDateTimeOrBaseEnd(Date? date) => date ?? FromDateTime(ts_DateTime.BaseDatePeriod.End);

		/// <summary>Gets the date of a date time, or the end of <see cref="ts_DateTime.BaseDatePeriod"/> if null</summary>
		/// <param name="dateTime">date time</param>
		/// <returns>date</returns>
		public static Date FromDateTimeOrBaseEnd(DateTime? dateTime) => FromDateTime(dateTime ?? ts_DateTime.BaseDatePeriod.End);

		/// <summary>Converts the date to a date time at midnight</summary>
		/// <returns>date time</returns>
		public DateTime ToDateTime() => this.m_date;

		/// <summary>Gets true if this is the empty date</summary>
		/// <returns>true if empty</returns>
		public bool IsEmpty() => this.m_date == default(DateTime);

		/// <summary>Adds days</summary>
		/// <param name="days">number of days (may be negative)</param>
		/// <returns>new date</returns>
		public Date AddDays(int days) => FromDateTime(this.m_date.AddDays(days));

		/// <summary>Gets the given weekday on or after this date</summary>
		/// <param name="day">weekday</param>
		/// <returns>date</returns>
		public Date GetNextWeekday(DayOfWeek day) => FromDateTime(this.m_date.GetNextWeekday(day));

		/// <summary>Gets the given weekday on or before this date</summary>
		/// <param name="day">weekday</param>
		/// <returns>date</returns>
		public Date GetLastWeekday(DayOfWeek day) => FromDateTime(this.m_date.AddDays(1).GetLastWeekday(day));

		/// <summary>Gets the last day of the month of this date</summary>
		/// <returns>date</returns>
		public Date GetLastDayInMonth() => new Date(this.Year, this.Month, DateTime.DaysInMonth(this.Year, this.Month));

		/// <summary>Gets the time span from <paramref name="date"/> to this date</summary>
		/// <param name="date">date to subtract</param>
		/// <returns>time span</returns>
		public TimeSpan Subtract(Date date) => this.m_date - date.m_date;

		/// <summary>Formats the date like <see cref="DateTime.ToString(string)"/></summary>
		/// <param name="format">date format</param>
		/// <returns>date string</returns>
		public string ToString(string format) => this.m_date.ToString(format);

		/// <summary>Gets the date as short date string</summary>
		/// <returns>date string</returns>
		public override string ToString() => this.m_date.ToString("d");

		/// <inheritdoc/>
		public override bool Equals(object obj) => obj is Date date && date.m_date == this.m_date;

		/// <inheritdoc/>
		public override int GetHashCode() => this.m_date.GetHashCode();

		/// <summary>Gets the time span between two dates</summary>
		/// <param name="lhs">date</param>
		/// <param name="rhs">date to subtract</param>
		/// <returns>time span</returns>
		public static TimeSpan operator -(Date lhs, Date rhs) => lhs.Subtract(rhs);

		/// <summary>Compares two dates</summary>
		/// <param name="lhs">compared date</param>
		/// <param name="rhs">compared date</param>
		/// <returns>lhs == rhs</returns>
		public static bool operator ==(Date lhs, Date rhs) => lhs.m_date == rhs.m_date;

		/// <summary>Compares two dates</summary>
		/// <param name="lhs">compared date</param>
		/// <param name="rhs">compared date</param>
		/// <returns>lhs != rhs</returns>
		public static bool operator !=(Date lhs, Date rhs) => lhs.m_date != rhs.m_date;

		/// <summary>Compares two dates</summary>
		/// <param name="lhs">compared date</param>
		/// <param name="rhs">compared date</param>
		/// <returns>lhs &lt; rhs</returns>
		public static bool operator <(Date lhs, Date rhs) => lhs.m_date < rhs.m_date;

		/// <summary>Compares two dates</summary>
		/// <param name="lhs">compared date</param>
		/// <param name="rhs">compared date</param>
		/// <returns>lhs &gt; rhs</returns>
		public static bool operator >(Date lhs, Date rhs) => lhs.m_date > rhs.m_date;

		/// <summary>Compares two dates</summary>
		/// <param name="lhs">compared date</param>
		/// <param name="rhs">compared date</param>
		/// <returns>lhs &lt;= rhs</returns>
		public static bool operator <=(Date lhs, Date rhs) => lhs.m_date <= rhs.m_date;

		/// <summary>Compares two dates</summary>
		/// <param name="lhs">compared date</param>
		/// <param name="rhs">compared date</param>
		/// <returns>lhs &gt;= rhs</returns>
		public static bool operator >=(Date lhs, Date rhs) => lhs.m_date >= rhs.m_date;
	}
}
