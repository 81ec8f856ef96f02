/*
 * Tests ts_KW against ISO week rules: a year's weeks listed with their Mondays, 52 or 53 weeks per
 * year, years outside 1900 to 3000 rejected, week numbers checked against the year's count, and
 * dates near New Year placed in the week year they belong to.
 */
using System;
using System.Globalization;
using System.Linq;
using Jalbeno.Framework.Tools;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    public class CalendarWeekTests
    {
        [Fact]
        public void GetKWsForYear_gives_all_weeks_of_the_year()
        {
            var weeks = ts_KW.GetKWsForYear(2026);
            Assert.Equal(Enumerable.Range(1, 53), weeks.Select(w => w.KW));
            // 1 Jan 2026 is a Thursday, so the week holding it is week 1 and begins on Monday 29
            // Dec 2025; a year starting on Thursday also gets 53 weeks.
            Assert.Equal(new DateTime(2025, 12, 29), weeks[0].Date);
            Assert.Equal(new DateTime(2026, 12, 28), weeks[52].Date);
        }

        /// <summary>
        /// 2020 is a leap year starting on a Wednesday, which gives 53 weeks; 1900 and 3000 are the
        /// edges of ts_DateTime.BaseDatePeriod.
        /// </summary>
        [Theory]
        [InlineData(1900, 52)]
        [InlineData(2020, 53)]
        [InlineData(2021, 52)]
        [InlineData(2025, 52)]
        [InlineData(3000, 52)]
        public void Years_have_52_or_53_weeks(int year, int count)
        {
            Assert.Equal(count, ts_KW.GetKWsForYear(year).Length);
        }

        [Theory]
        [InlineData(1899)]
        [InlineData(3001)]
        public void GetKWsForYear_rejects_years_outside_1900_to_3000(int year)
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => ts_KW.GetKWsForYear(year));
        }

        [Fact]
        public void A_week_outside_the_year_is_refused()
        {
            // Week 0 and week 53 of 2025 are both refused because 2025 has only 52 weeks, while
            // 2026 has a week 53; the exception names the parameter week.
            Assert.Equal("week", Assert.Throws<ArgumentOutOfRangeException>(() => new ts_KW(2025, 0).Date).ParamName);
            Assert.Equal("week", Assert.Throws<ArgumentOutOfRangeException>(() => new ts_KW(2025, 53).Date).ParamName);
            Assert.Equal(new DateTime(2026, 12, 28), new ts_KW(2026, 53).Date);
        }

        /// <summary>
        /// 1 to 3 Jan 2021 fall in week 53 of 2020 because the first Thursday of 2021 is 7 Jan, so
        /// week 1 starts on 4 Jan; Sunday 1 Jan 2023 still belongs to week 52 of 2022.
        /// </summary>
        [Theory]
        [InlineData("2025-12-29", 1, "2025-12-29")]
        [InlineData("2024-12-31", 1, "2024-12-30")]
        [InlineData("2021-01-01", 53, "2020-12-28")]
        [InlineData("2021-01-03", 53, "2020-12-28")]
        [InlineData("2021-01-04", 1, "2021-01-04")]
        [InlineData("2023-01-01", 52, "2022-12-26")]
        public void Week_of_a_date_around_the_year_end(string date, int week, string monday)
        {
            var kw = new ts_KW(DateTime.Parse(date, CultureInfo.InvariantCulture));
            Assert.Equal(week, kw.KW);
            Assert.Equal(DateTime.Parse(monday, CultureInfo.InvariantCulture), kw.Date);
        }
    }
}
