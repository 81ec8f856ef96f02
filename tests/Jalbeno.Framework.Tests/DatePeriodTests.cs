/*
 * Exercises a date-period type: its day, week and month counts, its German text forms, its weekday
 * counts, its overlap and containment checks against another period and against a Zeitraum, and
 * its constructor rules. D parses invariant date strings and passes null through. P builds a
 * period from two such strings through the factory, so a null string gives an open side. InGerman
 * runs a formatting call under de-DE and puts the previous cultures back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalbeno.Framework.Tools;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    public class DatePeriodTests
    {
        /// <summary>
        /// Parsing with the invariant culture makes "2020-03-01" mean the same date on every
        /// machine. A null string stays null, so callers of P can leave a side of the period open.
        /// </summary>
        private static DateTime? D(string s) => s == null ? (DateTime?)null : DateTime.Parse(s, CultureInfo.InvariantCulture);

        private static DatePeriod P(string start, string end) => DatePeriod.GetDatePeriodFromDateTime(D(start), D(end));

        /// <summary>
        /// Both CurrentCulture and CurrentUICulture are switched, because a month name can come
        /// from either. The finally block restores them even when func throws, so later tests on
        /// the same thread do not inherit German formatting. The ToString call must run inside
        /// func, because the text is produced at call time.
        /// </summary>
        private static T InGerman<T>(Func<T> func)
        {
            var culture = CultureInfo.CurrentCulture;
            var uiCulture = CultureInfo.CurrentUICulture;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            try { return func(); }
            finally { CultureInfo.CurrentCulture = culture; CultureInfo.CurrentUICulture = uiCulture; }
        }

        [Fact]
        public void Period_gives_its_counts_and_text()
        {
            var period = P("2020-01-15", "2020-04-20");
            // Both ends count: January 15 to 31 is 17 days, February 2020 has 29, March has 31,
            // and April 1 to 20 is 20, giving 97. February and March are the only whole months, so
            // 2 full months remain, and 17 + 20 = 37 days lie outside them.
            Assert.Equal(97, period.TotalDays);
            Assert.Equal(2, period.TotalFullMonth);
            Assert.Equal(37, period.DaysNotInFullMonth);
            // The text is both dates in dd.MM.yyyy form joined by a hyphen.
            Assert.Equal("15.01.2020-20.04.2020", InGerman(() => period.ToString()));
        }

        /// <summary>
        /// A caption takes precedence over everything else. Without dates the word "unbekannt"
        /// appears, unless the dictionary replaces it. An open end gives "ab …". A start of
        /// 1800-01-01 counts as having no start and gives "bis …". A single day, a whole month and
        /// a whole year each get their own short form. Monday to Sunday becomes "KW n/yyyy", using
        /// the ISO week year: 2025-12-29 to 2026-01-04 is week 1 of 2026.
        /// </summary>
        [Theory]
        [InlineData("2020-03-02", "2020-03-05", "Urlaub", null, "Urlaub")]
        [InlineData(null, null, null, null, "unbekannt")]
        [InlineData(null, null, null, "offen", "offen")]
        [InlineData("2020-03-01", null, null, null, "ab 01.03.2020")]
        [InlineData("1800-01-01", "2020-03-01", null, null, "bis 01.03.2020")]
        [InlineData("2020-03-05", "2020-03-05", null, null, "05.03.2020")]
        [InlineData("2020-02-01", "2020-02-29", null, null, "Februar 2020")]
        [InlineData("2020-01-01", "2020-12-31", null, null, "2020")]
        [InlineData("2020-03-02", "2020-03-08", null, null, "KW 10/2020")]
        [InlineData("2025-12-29", "2026-01-04", null, null, "KW 1/2026")]
        public void ToString_shows_the_kind_of_period(string start, string end, string caption, string unknownWord, string expected)
        {
            var period = P(start, end);
            period.Caption = caption;
            // The "unknown" key replaces the default word for a period without dates. A null
            // dictionary keeps the default.
            var words = unknownWord == null ? null : new Dictionary<string, string> { { "unknown", unknownWord } };
            Assert.Equal(expected, InGerman(() => period.ToString(null, words)));
        }

        /// <summary>
        /// Each digit is how many times one weekday occurs, starting with Sunday. For example,
        /// 2020-01-01 is a Wednesday, and the 18 days up to Saturday the 18th are two whole weeks
        /// plus Wednesday to Saturday. That gives Sunday, Monday and Tuesday 2 each, and Wednesday
        /// to Saturday 3 each: "2223333".
        /// </summary>
        [Theory]
        [InlineData("2020-01-01", "2020-01-18", "2223333")]
        [InlineData("2020-01-05", "2020-01-14", "2221111")]
        [InlineData("2025-10-01", "2025-10-01", "0001000")]
        [InlineData("2025-10-01", "2025-10-03", "0001110")]
        public void GetWeekdays_counts_each_weekday_sunday_first(string start, string end, string expected)
        {
            var weekdays = P(start, end).GetWeekdays();
            // Ordering by the DayOfWeek key puts Sunday (0) first and Saturday (6) last, before
            // the counts are joined.
            Assert.Equal(expected, string.Concat(weekdays.OrderBy(w => w.Key).Select(w => w.Value)));
        }

        /// <summary>
        /// TotalWeeks counts whole seven-day blocks, while OverlapWeeks counts the Monday-to-Sunday
        /// weeks the period touches. For example, 2020-02-01 to 2020-03-31 is 60 days, so 60 / 7
        /// gives 8 whole weeks. The weeks touched start on Mondays from January 27 through March
        /// 30, which is 10 weeks. February and March are full months, so no days are left over.
        /// </summary>
        [Theory]
        [InlineData("2020-01-01", "2020-01-19", 2, 3, 0, 19)]
        [InlineData("2020-01-06", "2020-01-19", 2, 2, 0, 14)]
        [InlineData("2020-01-01", "2020-01-02", 0, 1, 0, 2)]
        [InlineData("2020-02-01", "2020-03-31", 8, 10, 2, 0)]
        [InlineData("2020-01-15", "2021-01-10", 51, 52, 11, 27)]
        public void Weeks_and_months_of_a_period(string start, string end, int totalWeeks, int overlapWeeks, int fullMonth, int daysNotInFullMonth)
        {
            var period = P(start, end);
            Assert.Equal(totalWeeks, period.TotalWeeks);
            Assert.Equal(overlapWeeks, period.OverlapWeeks);
            Assert.Equal(fullMonth, period.TotalFullMonth);
            Assert.Equal(daysNotInFullMonth, period.DaysNotInFullMonth);
        }

        /// <summary>
        /// The fixed period is January 10 to 20. The cases are: an other period starting on its
        /// last day, which overlaps on that single day; a period clipped at the start, giving the
        /// 10th to the 15th; an identical period, which is also contained; and a period starting
        /// the day after the end, which does not overlap and gives a null result.
        /// </summary>
        [Theory]
        [InlineData("2020-01-20", "2020-01-25", true, false, "2020-01-20", "2020-01-20")]
        [InlineData("2020-01-09", "2020-01-15", true, false, "2020-01-10", "2020-01-15")]
        [InlineData("2020-01-10", "2020-01-20", true, true, "2020-01-10", "2020-01-20")]
        [InlineData("2020-01-21", "2020-01-25", false, false, null, null)]
        public void Overlap_and_containment_with_a_date_period(string start, string end, bool overlaps, bool contains, string overlapStart, string overlapEnd)
        {
            var period = P("2020-01-10", "2020-01-20");
            var other = P(start, end);
            Assert.Equal(overlaps, period.OverlapsWith(other));
            Assert.Equal(contains, period.ContainsPeriod(other));
            // The result is compared as a nullable DatePeriod, so equality is by value and null
            // stands for "no overlap".
            Assert.Equal(overlapStart == null ? (DatePeriod?)null : P(overlapStart, overlapEnd), period.GetOverlappingPeriod(other));
        }

        /// <summary>
        /// The expectations show that the date period spans from the 10th at midnight up to the
        /// 21st at midnight. So 23:00 on the 20th still overlaps, and the overlap ends on the 21st.
        /// A Zeitraum from the 10th to the 21st is contained. A Zeitraum ending exactly at the 10th
        /// at midnight only touches the period: it does not overlap, yet the overlap result is the
        /// empty Zeitraum at that instant rather than null.
        /// </summary>
        [Theory]
        [InlineData("2020-01-20T23:00", "2020-01-22", true, false, "2020-01-20T23:00", "2020-01-21")]
        [InlineData("2020-01-10", "2020-01-21", true, true, "2020-01-10", "2020-01-21")]
        [InlineData("2020-01-05", "2020-01-10", false, false, "2020-01-10", "2020-01-10")]
        [InlineData("2020-01-22", "2020-01-23", false, false, null, null)]
        public void Overlap_and_containment_with_a_zeitraum(string start, string end, bool overlaps, bool contains, string overlapStart, string overlapEnd)
        {
            var period = P("2020-01-10", "2020-01-20");
            // Only overlapStart may be null in these cases, and it is checked before its .Value is
            // read.
            var zeitraum = new Zeitraum(D(start).Value, D(end).Value);
            Assert.Equal(overlaps, period.OverlapsWith(zeitraum));
            Assert.Equal(contains, period.ContainsPeriod(zeitraum));
            Assert.Equal(overlapStart == null ? (Zeitraum?)null : new Zeitraum(D(overlapStart).Value, D(overlapEnd).Value), period.GetOverlappingPeriod(zeitraum));
        }

        [Fact]
        public void DaysCount_constructor_includes_the_start_day_and_rejects_counts_below_one()
        {
            // A count of 3 covers January 30, January 31 and February 1, so the end is the start
            // plus count minus one. A count of 1 makes the end equal to the start, and a count of
            // 0 throws an exception whose message ends with the rejected number.
            var start = new Date(2020, 1, 30);
            Assert.Equal(new Date(2020, 2, 1), new DatePeriod(start, 3).End);
            Assert.Equal(start, new DatePeriod(start, 1).End);
            var ex = Assert.Throws<ArgumentException>(() => new DatePeriod(start, 0));
            Assert.EndsWith(" 0.", ex.Message);
        }

        [Fact]
        public void Empty_end_gives_an_open_period_and_a_reversed_pair_is_refused()
        {
            var start = new Date(2020, 3, 1);
            // A default Date as the end makes the period open, marked by IsBaseDatePeriodEnd. An
            // end earlier than the start throws instead of being swapped.
            Assert.True(new DatePeriod(start, default(Date)).End.IsBaseDatePeriodEnd);
            Assert.Throws<ArgumentException>(() => new DatePeriod(start, new Date(2020, 2, 1)));
        }
    }
}
