/*
 * Tests ts_Convert: minutes to hour:minute strings and to readable resource texts, parsing such
 * strings back to minutes, millimetre, point and inch conversions, Word colour indexes to colours,
 * and PaperSize values for a paper kind and orientation.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using Jalbeno.Framework.Tools;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    public class ConvertTests
    {
        /// <summary>
        /// Hours are not wrapped at 24, so 1530 minutes is 25 h 30 min; a negative value keeps its
        /// minus even under one hour, so -30 gives -00:30.
        /// </summary>
        [Theory]
        [InlineData(90, "01:30")]
        [InlineData(1530, "25:30")] // über einen Tag: Gesamtstunden
        [InlineData(-30, "-00:30")]
        [InlineData(-90, "-01:30")]
        public void Minutes2HourMinutesString_CountsTotalHours(int minutes, string expected)
        {
            Assert.Equal(expected, ts_Convert.Minutes2HourMinutesString(minutes));
        }

        /// <summary>
        /// One minute is singular, whole hours drop the minutes (780 gives 13 Stunden), and mixed
        /// values use h:mm with zero-padded minutes, e.g. 125 gives 2:05 Stunden.
        /// </summary>
        [Theory]
        [InlineData(1, "1 Minute")]
        [InlineData(45, "45 Minuten")]
        [InlineData(60, "1 Stunde")]
        [InlineData(90, "1:30 Stunden")]
        [InlineData(125, "2:05 Stunden")]
        [InlineData(780, "13 Stunden")]
        public void Minutes2Pretty_UsesResourceTexts(int minutes, string expected)
        {
            Assert.Equal(expected, ts_Convert.Minutes2Pretty(minutes));
        }

        /// <summary>
        /// A bare number counts as hours (3 gives 180), and an unreadable hour part before the
        /// colon counts as zero, so "x:15" gives 15.
        /// </summary>
        [Theory]
        [InlineData("1:30", 90)]
        [InlineData("3", 180)]
        [InlineData("x:15", 15)]
        public void String2Minutes(string text, int expected)
        {
            Assert.Equal(expected, ts_Convert.String2Minutes(text));
        }

        [Fact]
        public void String2Minutes_EmptyThrows()
        {
            // An empty string throws ArgumentException instead of giving zero.
            Assert.Throws<ArgumentException>(() => ts_Convert.String2Minutes(""));
        }

        [Theory]
        [InlineData(90, "01:30")]
        [InlineData(-90, "-01:30")]
        [InlineData(-30, "-00:30")]
        public void MinutesToHourMinuteString_KeepsSign(int minutes, string expected)
        {
            Assert.Equal(expected, ts_Convert.MinutesToHourMinuteString(minutes));
        }

        [Fact]
        public void Units_MillimetersPointsInches()
        {
            // One inch is 25.4 mm and 72 points, so 100 hundredths of an inch is 72 points; the
            // results are compared to 9 decimals to allow for floating-point rounding.
            Assert.Equal(72, ts_Convert.MillimetersToPoint(25.4), 9);
            Assert.Equal(25.4, ts_Convert.PointsToMillimeters(72), 9);
            Assert.Equal(2, ts_Convert.MillimetersToInch(50.8), 9);
            Assert.Equal(50.8, ts_Convert.InchToMillimeters(2), 9);
            Assert.Equal(72, ts_Convert.HundredthsOfInchToPoint(100), 9);
        }

        /// <summary>
        /// Index 14 maps to Olive and an unknown index falls back to Black instead of throwing;
        /// ToArgb is compared because Color equality also compares names.
        /// </summary>
        [Theory]
        [InlineData(6, "Red")]
        [InlineData(14, "Olive")] // Word: DarkYellow
        [InlineData(99, "Black")] // unbekannt
        public void WordColorIndexToColor(int index, string color)
        {
            Assert.Equal(Color.FromName(color).ToArgb(), ts_Convert.WordColorIndexToColor(index).ToArgb());
        }

        // Letter liefert der Drucker (cups-pdf), A6 kennt er nicht: eigene Größe in 1/100 Zoll
        [Theory]
        [InlineData(PaperKind.Letter, false, PaperKind.Letter, 850, 1100)]
        [InlineData(PaperKind.A6, false, PaperKind.Custom, 413, 583)]
        [InlineData(PaperKind.Letter, true, PaperKind.Custom, 1100, 850)]
        public void GetPaperSizeByPaperKind(PaperKind kind, bool landscape, PaperKind expectedKind, int width, int height)
        {
            // A6 (105 × 148 mm) becomes Custom with 413 × 583 hundredths of an inch; landscape
            // swaps width and height, and the result is then Custom even for Letter.
            var size = ts_Convert.GetPaperSizeByPaperKind(kind, landscape);

            Assert.Equal(expectedKind, size.Kind);
            Assert.Equal(width, size.Width);
            Assert.Equal(height, size.Height);
        }
    }
}
