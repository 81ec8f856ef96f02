namespace Jalbeno.Framework.Tools
{
	using Jalbeno.Framework.Annotations;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using Jalbeno.Framework.Properties;

	/// <summary>
	/// Period of dates
	/// </summary>
	[PublicAPI]
	public struct DatePeriod : IComparable<DatePeriod>, IComparable, IFormattable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DatePeriod"/> class.
		/// </summary>
		/// <param name="start">start date (defaults to min)</param>
		/// <param name="end">end date (defaults to max)</param>
		/// <param name="caption">caption to use in string output (defaults to start and end date)</param>
		public DatePeriod(Date? start, Date? end, string caption = null)
			: this(Date.FromDateTimeOrBaseStart(start), Date.FromDateTimeOrBaseEnd(end), caption)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DatePeriod"/> class.
		/// </summary>
		/// <param name="start">start date</param>
		/// <param name="end">end date</param>
		/// <param name="caption">caption to use in string output (defaults to start and end date)</param>
		public DatePeriod(Date start, Date end, string caption = null)
		{
			// Start is clamped to the base period so no period begins before the base start; an
			// empty end is treated as open and becomes the base end.
			this.Start = start.ToDateTime() < ts_DateTime.BaseDatePeriod.Start ? Date.FromDateTime(ts_DateTime.BaseDatePeriod.Start) : start;
			this.End = end.ToDateTime() > ts_DateTime.BaseDatePeriod.End || end.IsEmpty() ? Date.FromDateTime(ts_DateTime.BaseDatePeriod.End) : end;

			// The order check uses the raw arguments, not the clamped values, so an out-of-order
			// pair throws even when clamping would have put it in order; an empty end is open.
			if (start > end && !end.IsEmpty())
			{
				throw new ArgumentException($"{start}<{end}");
			}

			this.Caption = caption;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DatePeriod"/> class.
		/// </summary>
		/// <param name="start">start date</param>
		/// <param name="end">end date</param>
		/// <param name="orderStartEnd">true if the order of start and end dates should be adjusted, if out of order</param>
		public DatePeriod(Date start, Date end, bool orderStartEnd) : this((start > end & orderStartEnd) ? end : start, (start > end & orderStartEnd) ? start : end)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DatePeriod"/> class.
		/// </summary>
		/// <param name="start">date</param>
		/// <param name="daysCount">number of days</param>
		public DatePeriod(Date start, int daysCount)
		{
			// Zero or negative counts are rejected because a period always spans at least one day.
			if (daysCount <= 0)
			{
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.DatePeriod_MinimumNumberOfDaysError, daysCount));
			}

			this.Start = start; // limits should be already set due to Date.FromDateTimeOrBaseStart
			// The end is inclusive, so a count of 1 gives a single-day period with End equal to
			// Start.
			this.End = start.AddDays(daysCount - 1);
			this.Caption = null;
		}

		/// <summary>Creates a <see cref="DatePeriod"/> from a date time period</summary>
		/// <param name="datePeriod">date time period</param>
		/// <returns>date period</returns>
		public static DatePeriod GetDatePeriodFromDateTimePeriod(Zeitraum datePeriod)
		{
			return new DatePeriod(Date.FromDateTime(datePeriod.Start), Date.FromDateTime(datePeriod.End));
		}

		/// <summary>Creates a <see cref="DatePeriod"/> from a date time period</summary>
		/// <param name="datePeriod">date time period</param>
		/// <returns>date period, or an empty period if <paramref name="datePeriod"/> is null</returns>
		public static DatePeriod GetDatePeriodFromDateTimePeriod(Zeitraum? datePeriod)
		{
			if (datePeriod.HasValue)
			{
				return new DatePeriod(Date.FromDateTime(datePeriod.Value.Start), Date.FromDateTime(datePeriod.Value.End));
			}

			// A null input gives default(DatePeriod), the value IsEmpty tests for, and not the
			// base period.
			return default(DatePeriod);
		}

		/// <summary>Creates a <see cref="DatePeriod"/> from start and end date times</summary>
		/// <param name="start">start date time</param>
		/// <param name="end">end date time</param>
		/// <returns>date period</returns>
		public static DatePeriod GetDatePeriodFromDateTime(DateTime start, DateTime end)
		{
			return new DatePeriod(Date.FromDateTime(start), Date.FromDateTime(end));
		}

		/// <summary>Creates a <see cref="DatePeriod"/> of a single day</summary>
		/// <param name="start">date time</param>
		/// <returns>date period</returns>
		public static DatePeriod GetDatePeriodFromDateTime(DateTime start)
		{
			// Start and end are the same date, so TotalDays is 1.
			return new DatePeriod(Date.FromDateTime(start), Date.FromDateTime(start));
		}

		/// <summary>Creates a <see cref="DatePeriod"/> from optional start and end date times</summary>
		/// <param name="start">start date time (defaults to min)</param>
		/// <param name="end">end date time (defaults to max)</param>
		/// <returns>date period</returns>
		public static DatePeriod GetDatePeriodFromDateTime(DateTime? start, DateTime? end)
		{
			return new DatePeriod(Date.FromDateTimeOrBaseStart(start), Date.FromDateTimeOrBaseEnd(end));
		}

		/// <summary>Gets start date</summary>
		public Date Start { get; }

		/// <summary>Gets end date</summary>
		public Date End { get; }


		/// <summary>Gets or sets caption (to customize ToString output)</summary>
		[CanBeNull]
		public string Caption { get; set; }

		/// <summary>Gets base start bateTime</summary>
		public static Date BaseStart => Date.FromDateTimeOrBaseStart(ts_DateTime.BaseDatePeriod.Start);

		/// <summary>Gets base end dateTime</summary>
		public static Date BaseEnd => Date.FromDateTimeOrBaseStart(ts_DateTime.BaseDatePeriod.End);

		/// <summary>Gets base <see cref="DatePeriod"/> from <see cref="BaseStart"/> to <see cref="BaseEnd"/></summary>
		public static DatePeriod BaseDatePeriod => new DatePeriod(BaseStart, BaseEnd);

		/// <summary>Gets range of the date period</summary>
		public int TotalDays => (End.ToDateTime() - Start.ToDateTime()).Days + 1;

		/// <summary>Gets the total number of calendar weeks (Monday to Sunday) that the period should have</summary>
		public int TotalWeeks
		{
			// A period ending on or before the sixth day of year 1 has no complete week to count.
			get
			{
				// Return 0 of the time period is before Thursday (because otherwise it would last by large accident in the last calendar week of the previous year)
				if (this.End <= new Date(1, 1, 6))
				{
					return 0;
				}

				var startDate = this.Start.GetNextWeekday(DayOfWeek.Monday);
				var endDate = this.End.GetLastWeekday(DayOfWeek.Sunday);
				// Only whole Monday-to-Sunday weeks inside the period are counted. Example:
				// Wednesday the 1st to Sunday the 19th gives Monday the 6th to Sunday the 19th,
				// which is 14 days, so 2.
				return startDate >= endDate ? 0 : ((endDate - startDate).Days + 1) / 7;
			}
		}

		/// <summary>Gets the <see cref="TotalWeeks"/> of the period, but with included overlapping weeks (Monday to Sunday)</summary>
		public int OverlapWeeks
		{
			get
			{
				var startDate = this.Start.GetLastWeekday(DayOfWeek.Monday);
				var endDate = this.End.GetNextWeekday(DayOfWeek.Sunday);
				// Both ends are widened to the surrounding week boundaries, so any partly covered
				// week counts. A Wednesday-to-Thursday period of two days gives 1.
				return ((endDate - startDate).Days + 1) / 7;
			}
		}

		/// <summary>Gets the <see cref="OverlapWeeks"/> of the period, but with included overlapping weeks (Monday to Sunday)</summary>
		[Obsolete("use OverlapWeeks")]
		public int GetOverlappingWeeks() => this.OverlapWeeks;

		/// <summary>Gets the range of days that the date has</summary>
		public IEnumerable<Date> Days
		{
			get
			{
				for (var day = this.Start; day <= this.End; day = day.AddDays(1))
				{
					yield return day;
				}
			}
		}

		/// <summary>Gets the range of month that the date has</summary>
		public IEnumerable<YearMonth> Month
		{
			get
			{
				for (var month = new YearMonth(this.Start.Year, this.Start.Month); month <= new YearMonth(this.End.Year, this.End.Month); month = month.AddMonths(1))
				{
					yield return month;
				}
			}
		}

		/// <summary>Gets true if two dates overlap.</summary>
		/// <param name="period">period to check</param>
		/// <returns>true if overalped</returns>
		public bool OverlapsWith(DatePeriod period)
		{
			// Both ends are inclusive, so periods that share only one day still overlap.
			return this.Start <= period.End && this.End >= period.Start;
		}

		/// <summary>Gets true if two dates overlap.</summary>
		/// <param name="dateTimePeriod">period to check</param>
		/// <returns>true if overalped</returns>
		public bool OverlapsWith(Zeitraum dateTimePeriod)
		{
			// Here the end is exclusive: the last date plus one day is compared with the DateTime
			// start, and the DateTime end must be strictly after Start.
			return this.Start.ToDateTime() < dateTimePeriod.End && this.End.ToDateTime().AddDays(1) > dateTimePeriod.Start;
		}

		/// <summary>Gets the overlapping period of two dates</summary>
		/// <param name="datePeriod">period compared for overlapping</param>
		/// <returns>period playing in both periods</returns>
		public DatePeriod? GetOverlappingPeriod(DatePeriod datePeriod)
		{
			var newStart = this.Start;
			var newEnd = this.End;

			if (datePeriod.Start > newStart)
			{
				newStart = datePeriod.Start;
			}

			if (datePeriod.End < newEnd)
			{
				newEnd = datePeriod.End;
			}

			// Null means the two periods share no day. Touching on a single day still gives a
			// one-day period.
			return newEnd < newStart ? null : (DatePeriod?)new DatePeriod(newStart, newEnd);
		}

		/// <summary>Gets the overlapping period of two dates</summary>
		/// <param name="dateTimePeriod">period compared for overlapping</param>
		/// <returns>period playing in both periods</returns>
		public Zeitraum? GetOverlappingPeriod(Zeitraum dateTimePeriod)
		{
			var newStart = this.Start.ToDateTime();
			// The end is moved to midnight after the last day so the whole last day takes part in
			// the DateTime intersection.
			var newEnd = this.End.AddDays(1).ToDateTime();

			if (dateTimePeriod.Start > newStart)
			{
				newStart = dateTimePeriod.Start;
			}

			if (dateTimePeriod.End < newEnd)
			{
				newEnd = dateTimePeriod.End;
			}

			return newEnd < newStart ? null : (Zeitraum?)new Zeitraum(newStart, newEnd);
		}

		/// <summary>Gets true if the given period lies within this period.</summary>
		/// <param name="datePeriod">period to check</param>
		/// <returns>true if contained</returns>
		public bool ContainsPeriod(DatePeriod datePeriod)
		{
			return this.Start <= datePeriod.Start && this.End >= datePeriod.End;
		}

		/// <summary>Gets true if the given period lies within this period.</summary>
		/// <param name="dateTimePeriod">period to check</param>
		/// <returns>true if contained</returns>
		public bool ContainsPeriod(Zeitraum dateTimePeriod)
		{
			// The DateTime end may equal midnight after the last day and still count as contained.
			return this.Start.ToDateTime() <= dateTimePeriod.Start && this.End.AddDays(1).ToDateTime() >= dateTimePeriod.End;
		}

		/// <summary>Gets true if the date is between the start and end date or equal to the start or end date</summary>
		/// <param name="date">date to check</param>
		/// <returns>true if <paramref name="date"/> is within this period</returns>
		public bool ContainsDate(Date date)
		{
			return this.Start <= date && this.End >= date;
		}

		/// <summary>Gets true if the date is between the start and end date or equal to the start or end date</summary>
		/// <param name="date">date to check</param>
		/// <returns>true if <paramref name="date"/> is within this period</returns>
		public bool ContainsDate(Date? date)
		{
			return date != null && this.ContainsDate(date.Value);
		}

		/// <summary>Gets true if the date is between the start and end date or equal to the start or end date</summary>
		/// <param name="dateTime">date to check</param>
		/// <returns>true if <paramref name="dateTime"/> is within this period</returns>
		public bool ContainsDate(DateTime dateTime)
		{
			// A moment at exactly midnight after the last day is still counted as inside.
			return this.Start.ToDateTime() <= dateTime && this.End.AddDays(1).ToDateTime() >= dateTime;
		}

		/// <summary>Gets different weekdays accordingly to <see cref="TotalWeeks"/> pask calendar weeks and the first ond last overlaping weekday</summary>
		/// <returns>dictionary of the corresponding weekday</returns>
		public Dictionary<DayOfWeek, int> GetWeekdays()
		{
			// Ermitteln der gegingenen KW anhand der Start und Enddaten
			var week = 0;
			// The first Monday on or after the start begins the full weeks; the Sunday found
			// below ends them.
			var dateTimeStart = this.Start.ToDateTime().GetNextWeekday(DayOfWeek.Monday);
			var dateTimeEnd = this.End.AddDays(1).ToDateTime().GetLastWeekday(DayOfWeek.Sunday);
			if (dateTimeStart < dateTimeEnd)
			{
				// Each weekday first gets the number of full weeks, and the partial days before
				// and after are added below.
				week = ((dateTimeEnd - dateTimeStart).Days + 1) / 7;
			}

			// erstellen des Dictionary
			var retVal = Enum.GetValues(typeof(DayOfWeek)).OfType<DayOfWeek>().ToDictionary(n => n, n => week);

			// A period without a Monday lies inside one week and has no full week to credit the
			// partial days from, so its days are counted as they are.
			if (dateTimeStart > this.End.ToDateTime())
			{
				foreach (var day in this.Days)
				{
					retVal[day.DayOfWeek]++;
				}

				return retVal;
			}

			// The number of days from the start date up to that Monday.
			var rest = (int)(dateTimeStart - this.Start.ToDateTime()).TotalDays;

			// The leading partial days are credited backward from Sunday, so rest 2 adds one to
			// Sunday and one to Saturday.
			if (rest > 0)
			{
				retVal[DayOfWeek.Sunday]++;
			}

			if (rest > 1)
			{
				retVal[DayOfWeek.Saturday]++;
			}

			if (rest > 2)
			{
				retVal[DayOfWeek.Friday]++;
			}

			if (rest > 3)
			{
				retVal[DayOfWeek.Thursday]++;
			}

			if (rest > 4)
			{
				retVal[DayOfWeek.Wednesday]++;
			}

			if (rest > 5)
			{
				retVal[DayOfWeek.Tuesday]++;
			}

			if (rest > 6)
			{
				retVal[DayOfWeek.Monday]++;
			}

			// The trailing partial days after the last full Sunday are credited forward from
			// Monday.
			var restDays = (this.End.ToDateTime() - dateTimeEnd).Days;
			if (restDays > 0)
			{
				retVal[DayOfWeek.Monday]++;
			}

			if (restDays > 1)
			{
				retVal[DayOfWeek.Tuesday]++;
			}

			if (restDays > 2)
			{
				retVal[DayOfWeek.Wednesday]++;
			}

			if (restDays > 3)
			{
				retVal[DayOfWeek.Thursday]++;
			}

			if (restDays > 4)
			{
				retVal[DayOfWeek.Friday]++;
			}

			if (restDays > 5)
			{
				retVal[DayOfWeek.Saturday]++;
			}

			if (restDays > 6)
			{
				retVal[DayOfWeek.Sunday]++;
			}

			return retVal;
		}

		/// <summary>Provides the date period as a string with a specific date format</summary>
		/// <param name="format">date format</param>
		/// <param name="formatProvider">format provider (currently ignored)</param>
		/// <returns>period string</returns>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			// The provider is ignored here; the format applies to the dates as in ToString(format, words).
			return this.ToString(format, (Dictionary<string, string>)null);
		}

		/// <summary>Provides the date period as a string.</summary>
		/// <returns>period string</returns>
		public override string ToString()
		{
			return this.ToString(null, (Dictionary<string, string>)null);
		}

		/// <summary>Gibt den Zeitraum als String zurück</summary>
		/// <param name="format">Datumsformat</param>
		/// <param name="words">Liste mit Wörter die angezeigt werden sollen</param>
		/// <returns>Zeitraum als String</returns>
		public string ToString(string format, Dictionary<string, string> words = null)
		{
			// A caption replaces every other kind of output.
			if (!string.IsNullOrEmpty(this.Caption))
			{
				return this.Caption;
			}

			// The whole base period is treated as having no known limits, and the caller's
			// "unknown" word takes priority over the resource text.
			if (this.End.IsBaseDatePeriodEnd && this.Start.IsBaseDatePeriodStart)
			{
				if (words != null && words.TryGetValue("unknown", out var unknown))
				{
					return unknown;
				}

				return Resources.DatePeriod_ToString_Unknown;
			}

			if (string.IsNullOrEmpty(format))
			{
				format = "d";
			}

			// An open start or an open end is shown as "to"/"from" with a single date.
			if (this.Start.IsBaseDatePeriodStart)
			{
				return string.Format(Resources.DatePeriod_ToString_To, this.End.ToString(format));
			}

			if (this.End.IsBaseDatePeriodEnd)
			{
				return string.Format(Resources.DatePeriod_ToString_From, this.Start.ToString(format));
			}

			if (this.Start == this.End)
			{
				return this.Start.ToString(format);
			}

			// A period of exactly one whole month is shown by month name and year.
			if (this.Start.Year == this.End.Year && this.Start.Day == 1 && this.Start.Month == this.End.Month && this.End.Day == DateTime.DaysInMonth(this.End.Year, this.End.Month))
			{
				return this.Start.ToString("MMMM yyyy");
			}

			if (this.Start.Day == 1 && this.Start.Month == 1 && this.End.Day == 31 && this.End.Month == 12 && this.Start.Year == this.End.Year)
			{
				return this.Start.ToString("yyyy");
			}

			// A Monday-to-Sunday week is shown as a calendar week. Week 1 that starts in December
			// belongs to the next year, for example a week starting on Monday 29 December.
			if (this.Start.DayOfWeek == DayOfWeek.Monday && this.Start.AddDays(6) == this.End)
			{
				var calendarWeek = this.Start.ToDateTime().GetKWfromDate();
				var year = this.Start.Year;

				if (calendarWeek == 1 && this.Start.Month == 12)
				{
					year++;
				}

				return string.Format(Resources.DatePeriod_ToString_CalendarWeek, calendarWeek, year);
			}

			return this.Start.ToString(format) + "-" + this.End.ToString(format);
		}

		/// <summary>Compares two dates if they are equal</summary>
		/// <param name="obj">periode beeing compared with</param>
		/// <returns>true if equal</returns>
		public override bool Equals(object obj)
		{
			if (obj is null)
			{
				return false;
			}

			if (!(obj is DatePeriod))
			{
				return false;
			}

			var other = (DatePeriod)obj;

			if (!this.Start.Equals(other.Start))
			{
				return false;
			}

			if (!this.End.Equals(other.End))
			{
				return false;
			}

			return true;
		}

		/// <inheritdoc/>
		public override int GetHashCode()
		{
			// Start's hash is shifted up 16 bits and OR-ed with End's, so both dates add to the
			// hash. Caption plays no part, which matches Equals.
			return (this.Start.GetHashCode() << 16) | this.End.GetHashCode();
		}

		/// <summary>Compares two dates</summary>
		/// <param name="other">periode beeing compared with</param>
		/// <returns>true if bigger</returns>
		public int CompareTo(DatePeriod other)
		{
			// Periods are ordered by start and then by end. This is a different order from the <,
			// >, <= and >= operators, which compare length only.
			if (this.Start < other.Start)
			{
				return -1;
			}

			if (this.Start > other.Start)
			{
				return 1;
			}

			if (this.End < other.End)
			{
				return -1;
			}

			return this.End > other.End ? 1 : 0;
		}

		/// <summary>Compares two dates</summary>
		/// <param name="d1">compared date</param>
		/// <param name="d2">compared date</param>
		/// <returns>d1 == d2</returns>
		public static bool operator ==(DatePeriod d1, DatePeriod d2)
		{
			return d1.Equals(d2);
		}

		/// <summary>Compares two dates</summary>
		/// <param name="d1">compared date</param>
		/// <param name="d2">compared date</param>
		/// <returns>d1 != d2</returns>
		public static bool operator !=(DatePeriod d1, DatePeriod d2)
		{
			return !d1.Equals(d2);
		}

		/// <summary>Compares two dates</summary>
		/// <param name="obj">periode beeing compared with</param>
		/// <returns>true if bigger</returns>
		public int CompareTo(object obj)
		{
			if (obj is DatePeriod)
			{
				return this.CompareTo((DatePeriod)obj);
			}

			// Any object that is not a DatePeriod, null included, compares as equal.
			return 0;
		}

		/// <summary>Compares two dates</summary>
		/// <param name="lhs">compared date</param>
		/// <param name="rhs">compared date</param>
		/// <returns>lhs > rhs</returns>
		public static bool operator >(DatePeriod lhs, DatePeriod rhs)
		{
			// This compares the number of days only, so periods of equal length rank the same
			// wherever they lie.
			return lhs.TotalDays > rhs.TotalDays;
		}

		/// <summary>Compares two dates</summary>
		/// <param name="lhs">compared date</param>
		/// <param name="rhs">compared date</param>
		/// <returns>lhs < rhs</returns>
		public static bool operator <(DatePeriod lhs, DatePeriod rhs)
		{
			return lhs.TotalDays < rhs.TotalDays;
		}

		/// <summary>Compares two dates</summary>
		/// <param name="lhs">compared date</param>
		/// <param name="rhs">compared date</param>
		/// <returns>lhs >= rhs</returns>
		public static bool operator >=(DatePeriod lhs, DatePeriod rhs)
		{
			return lhs.TotalDays >= rhs.TotalDays;
		}

		/// <summary>Compares two dates</summary>
		/// <param name="lhs">compared date</param>
		/// <param name="rhs">compared date</param>
		/// <returns>lhs <= rhs</returns>
		public static bool operator <=(DatePeriod lhs, DatePeriod rhs)
		{
			return lhs.TotalDays <= rhs.TotalDays;
		}

		/// <summary>
		/// Extends this period to the specified date
		/// </summary>
		/// <param name="date">Extension date</param>
		/// <returns>Extended date period</returns>
		public DatePeriod ExtendTo(Date date)
		{
			if (date < this.Start)
			{
				return new DatePeriod(date, this.End);
			}

			if (date > this.End)
			{
				return new DatePeriod(this.Start, date);
			}

			// A date already inside the period gives back this same period, caption included. The
			// new periods above carry no caption.
			return this;
		}

		/// <summary>Gets the days of the period that do not belong to a full month</summary>
		public int DaysNotInFullMonth
		{
			get
			{
				// first check if it is full month
				if (this.Start.Day == 1)
				{
					// A period that starts on the 1st and ends on the last day of a month gives 0
					// here, even across several months.
					if (this.End == this.End.GetLastDayInMonth())
					{
						return 0;
					}
				}

				// check if it is the same month
				if (this.Start.Year == this.End.Year && this.Start.Month == this.End.Month)
				{
					return this.End.Day - this.Start.Day + 1;
				}
				else
				{
					int daysFirstMonth;
					int daysSecondMonth;
					if (this.Start.Day == 1)
					{
						daysFirstMonth = 0;
					}
					else
					{
						daysFirstMonth = this.Start.GetLastDayInMonth().Day - this.Start.Day + 1;
					}

					if (this.End == this.End.GetLastDayInMonth())
					{
						daysSecondMonth = 0;
					}
					else
					{
						daysSecondMonth = this.End.Day;
					}

					// Only the partial first month and the partial last month are counted. Whole
					// months in between are left out.
					return daysFirstMonth + daysSecondMonth;
				}
			}
		}

		/// <summary>
		/// gets total number of full month included in the daterange, 0 if contains one month or less
		/// </summary>
		public int TotalFullMonth
		{
			get
			{
				Date startDateFullMonth, lastDateFullMonth;

				// calculate start date of first full month included in this datetime range
				if (this.Start.Day != 1)
				{
					// A start in mid-month moves to the 1st of the next month.
					startDateFullMonth = (this.Start.GetLastDayInMonth()).AddDays(1);
				}
				else
				{
					startDateFullMonth = this.Start;
				}

				// calculate last day of last full month included in this datetime range
				if (this.End != this.End.GetLastDayInMonth())
				{
					// An end in mid-month moves back to the last day of the previous month.
					lastDateFullMonth = new Date(this.End.Year, this.End.Month, 1).AddDays(-1);
				}
				else
				{
					lastDateFullMonth = this.End;
				}

				if (startDateFullMonth > lastDateFullMonth)
				{
					return 0;
				}

				// Example: 15 January to 20 April gives 1 February to 31 March, so (0 × 12) + 3 −
				// 2 + 1 = 2.
				return ((lastDateFullMonth.Year - startDateFullMonth.Year) * 12) + lastDateFullMonth.Month - startDateFullMonth.Month + 1;
			}
		}

		/// <summary>Gets overlaping time with desired <see cref="DatePeriod"/></summary>
		/// <param name="period"><see cref="DatePeriod"/> to compare to</param>
		/// <returns>overlapping time span, zero if not overlapping</returns>
		public TimeSpan GetOverlapsTimeSpan(DatePeriod period)
		{
			var overlap = this.GetTimeSpan(period);
			// Periods that do not overlap give a negative span, which is clamped to zero. Periods
			// that share one day also give zero, because the span is end minus start with no extra
			// day added.
			return overlap.Ticks < 0 ? TimeSpan.FromDays(0) : overlap;
		}

		/// <summary>Gets overlaping time with desired <see cref="DatePeriod"/></summary>
		/// <param name="period"><see cref="DatePeriod"/> to compare to</param>
		/// <returns>time span between the later start and the earlier end</returns>
		public TimeSpan GetTimeSpan(DatePeriod period)
		{
			var start = this.Start >= period.Start ? this.Start : period.Start;
			var end = this.End <= period.End ? this.End : period.End;
			return end.Subtract(start);
		}

		/// <summary>
		/// Gets timespan
		/// </summary>
		/// <returns>time span between start and end</returns>
		public TimeSpan GetTimeSpan()
		{
			return this.End.Subtract(this.Start);
		}

		/// <summary>
		/// Gets value indicating if instance is empty
		/// </summary>
		public bool IsEmpty => this == default(DatePeriod);

		/// <summary>
		/// Gets value indicating if instance is BaseDatePeriod or empty
		/// </summary>
		public bool IsBaseOrEmpty => (this == default(DatePeriod)) || (this.Start.IsBaseDatePeriodStart && this.End.IsBaseDatePeriodEnd);

		/// <summary>
		/// Expands the range for the min start and max end.
		/// </summary>
		/// <param name="zeitraum">DatePeriod to intersect</param>
		/// <returns>New instance Expanded</returns>
		public DatePeriod Expand(DatePeriod zeitraum)
		{
			// An empty period is treated as having no extent, so the other period is returned as
			// it is.
			if (this.IsEmpty)
			{
				return zeitraum;
			}

			if (zeitraum.IsEmpty)
			{
				return this;
			}

			// The result spans from the earlier start to the later end, and the caption is
			// dropped.
			return new DatePeriod(this.Start < zeitraum.Start ? this.Start : zeitraum.Start, this.End > zeitraum.End ? this.End : zeitraum.End);
		}

		/// <summary>Converts period to DateTime period</summary>
		/// <returns>date time converted period</returns>
		public Zeitraum ToDate_DateTimePeriod() => new Zeitraum(this.Start.ToDateTime(), this.End.ToDateTime());

		/// <summary>Converts period to DateTime period</summary>
		/// <returns>date time converted period</returns>
		public Zeitraum DateTimePeriod() => new Zeitraum(this.Start.ToDateTime(), this.End.AddDays(1).ToDateTime());
	}
}
