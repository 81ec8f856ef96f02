using System;

namespace Jalbeno.Framework.Tools
{
    /// <summary>
    /// Date tools; calendar weeks (KW) follow ISO 8601 / DIN 1355: weeks start on Monday, week 1 holds the year's first Thursday
    /// </summary>
    public static class ts_DateTime
    {
        /// <summary>
        /// Gets the widest period the framework handles, 1 Jan 1900 to 31 Dec 3000
        /// </summary>
        public static Zeitraum BaseDatePeriod { get; } = new Zeitraum(new DateTime(1900, 1, 1), new DateTime(3000, 12, 31));

        /// <summary>
        /// Gets the Thursday of the calendar week of the date; it decides the week's number and year
        /// </summary>
        private static DateTime GetKWThursday(DateTime date)
        {
            return date.Date.AddDays(3 - (((int)date.DayOfWeek + 6) % 7));
        }

        /// <summary>
        /// Gets the year the calendar week of the date belongs to (differs from the date's year around the turn of the year)
        /// </summary>
        public static int GetYearFromDateByKW(DateTime date)
        {
            return GetKWThursday(date).Year;
        }

        /// <summary>
        /// Gets the calendar week of the date
        /// </summary>
        public static int GetKWfromDate(this DateTime date)
        {
            return ((GetKWThursday(date).DayOfYear - 1) / 7) + 1;
        }

        /// <summary>
        /// Gets the Monday of the calendar week of the year
        /// </summary>
        public static DateTime GetKWMonday(int year, int week)
        {
            if (week < 1 || week > GetKWCount(year))
            {
                throw new ArgumentOutOfRangeException(nameof(week));
            }

            // 4 January always lies in week 1
            var jan4 = new DateTime(year, 1, 4);
            return jan4.AddDays(((week - 1) * 7) - (((int)jan4.DayOfWeek + 6) % 7));
        }

        /// <summary>
        /// Gets the number of calendar weeks of the year (52 or 53)
        /// </summary>
        public static int GetKWCount(int year)
        {
            // 28 December always lies in the last week of its year
            return GetKWfromDate(new DateTime(year, 12, 28));
        }

        /// <summary>
        /// Gets the given weekday on or after the date
        /// </summary>
        public static DateTime GetNextWeekday(this DateTime date, DayOfWeek day)
        {
            return date.AddDays(((int)day - (int)date.DayOfWeek + 7) % 7);
        }

        /// <summary>
        /// Gets the given weekday strictly before the date
        /// </summary>
        public static DateTime GetLastWeekday(this DateTime date, DayOfWeek day)
        {
            return date.AddDays(-((((int)date.DayOfWeek - (int)day + 6) % 7) + 1));
        }
    }
}
