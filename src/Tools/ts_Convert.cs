using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Properties;

namespace Jalbeno.Framework.Tools
{
    /// <summary>
    /// contains conversions
    /// </summary>
    public static class ts_Convert
    {
        //--------------------------------------------------------------------------------------------------------
        private static readonly Dictionary<int, Color> WordIndexColorDictionary;
        /// <summary>
        /// Read once when the type loads, so a later change of the current culture's time separator
        /// is not picked up by the formatting and parsing methods.
        /// </summary>
        private static readonly string m_timeSeparator;
        

        static ts_Convert()
        {
            m_timeSeparator = DateTimeFormatInfo.CurrentInfo.TimeSeparator;


            // Indices 0, 1 and -1 all map to black, as does any index missing from the table.
            WordIndexColorDictionary = new Dictionary<int, Color>()
                {
                    {0, Color.Black},
                    {1, Color.Black},
                    {2, Color.Blue},
                    {3, Color.Turquoise},
                    {4, Color.LightGreen},
                    {5, Color.Pink},
                    {6, Color.Red},
                    {7, Color.Yellow},
                    {8, Color.White},
                    {9, Color.DarkBlue},
                    {10, Color.Teal},
                    {11, Color.Green},
                    {12, Color.Violet},
                    {13, Color.DarkRed},
                    {14, Color.FromArgb(128,128,0)}, //DarkYellow
                    {15, Color.DarkGray},
                    {16, Color.LightGray},
                    {-1, Color.Black}
                };

        }
        //--------------------------------------------------------------------------------------------------------

        public static float DateTime2Single(System.DateTime t)
        {
            // Seconds are dropped. For example, 14:30:45 gives 14.5.
            return t.Hour + t.Minute / 60f;

        }

        /// <summary>
        /// Whole days count as 24 hours and seconds are dropped. For example, 1 day 2 h 15 min
        /// gives 26.25. A negative span gives a negative result.
        /// </summary>
        public static float TimeSpan2Single(TimeSpan ts)
        {
            return ts.Days * 24 + ts.Hours + ts.Minutes / 60f;
        }

        /// <summary>
        /// Konvertiert einen String nach Integer. Bei Fehlern wird NULL zurückgegeben
        /// </summary>
        /// <param name="text">String</param>
        /// <returns></returns>
        public static int? String2NullableInt(string text)
        {
            int value;

            // Null, empty and whitespace-only text all give null, the same as text that does not
            // parse.
            if (string.IsNullOrWhiteSpace(text)) return null;

            // int.TryParse uses the current culture.
            return int.TryParse(text, out value) ? (int?)value : null;
        }
        
        /// <summary>
        /// Indices missing from the table give black instead of throwing.
        /// </summary>
        public static System.Drawing.Color WordColorIndexToColor(int wordColorIndex)
        {
            Color result;

            if (!WordIndexColorDictionary.TryGetValue(wordColorIndex, out result))
            {
                return System.Drawing.Color.Black;
            }

            return result;

        }


        public static DateTime Single2DateTime(float f, DateTime date)
        {
            // Rounds to whole minutes, so 7.5 gives 450 minutes, which is 07:30. The result must
            // stay below 24:00 and above zero. For example, 23.999 rounds to 1440 minutes, which
            // makes hour 24, and the DateTime constructor then throws.
            int totalMinutes = System.Convert.ToInt32(f * 60.0f);
            return new DateTime(date.Year, date.Month, date.Day, totalMinutes / 60, totalMinutes % 60, 0);

        }

        /// <summary>
        /// Only whole days count. Spans of 6, 13 or 20 days give true, while 7 days gives false.
        /// </summary>
        public static bool IsHoleWeek(TimeSpan ts)
        {
            return ((ts.Days + 1) % 7) == 0;
        }


        [Obsolete("use Minutes2Hour - > double")]
        public static float Int2Hour(int value)
        {
            return (float)System.Math.Round((value / 60d), 2);
        }

        /// <summary>
        /// The input is minutes. 90 gives 1.5, and 100 gives 1.67.
        /// </summary>
        public static double Minutes2Hour(int value)
        {
            return System.Math.Round((value / 60d), 2);
        }

        /// <summary>
        /// Convert.ToInt32 rounds half to even, so 0.025 h (1.5 min) gives 2 min and 0.0417 h gives
        /// 3 min.
        /// </summary>
        public static int Hour2Int(float value)
        {
            return System.Convert.ToInt32(value * 60);
        }


        /// <summary>
        /// konvertiert einen TimeSpan in einen string "99:99"
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public static string TimeSpan2HourMinutesString(TimeSpan ts)
        {
            // The cast truncates toward zero. The sign is taken from ts, so -90 min gives hour -1
            // and minutes -30, which prints as "-01:30". -30 min gives "-00:30".
            int hour = (int)ts.TotalHours;

            // Totals of 100 h or more print with more than two digits, for example "123:05".
            return (ts < TimeSpan.Zero ? "-" : "") + System.Math.Abs(hour).ToString("00") + m_timeSeparator + System.Math.Abs(ts.Minutes).ToString("00");
        }


        /// <summary>
        /// konvertiert minuten in einen string "99:99"
        /// </summary>
        /// <param name="minutes"></param>
        /// <returns></returns>
        public static string Minutes2HourMinutesString(int minutes)
        {
            // Minutes beyond 59 roll into hours, so 90 gives "01:30" (shown with the culture's
            // separator).
            return TimeSpan2HourMinutesString(new TimeSpan(0, minutes, 0));
        }


        /// <summary>
        /// gibt die gesamt minuten eines time spans aus. die angabe in 12h 90 min  -> 13h:30min<br></br>
        /// timeSpan(12, 90, 0) outputs : 13h:30min
        /// </summary>
        /// <param name="totalMinutes"></param>
        /// <returns></returns>
        public static string Minutes2Pretty(int totalMinutes)
        {
            // Hours are TotalHours truncated, so 1500 min gives 25 hours.
            var ts = new TimeSpan(0, totalMinutes, 0);
            int hour = (int)ts.TotalHours;
            int minute = ts.Minutes;
            // The hour part is left empty only when there are minutes but no hours. 0 minutes
            // gives "0" followed by the plural hours label.
            string text = hour != 0 || minute == 0 ? hour.ToString(CultureInfo.InvariantCulture) : string.Empty;

            //wenn eine minutenangabe vorhanden ist fügen wir diese an
            if (minute != 0)
            {
                // Minutes are padded to two digits only after an hour part. 65 min uses "05", but
                // 5 min uses "5".
                text = text.Add(minute.ToString(hour != 0 ? "00" : "0", CultureInfo.InvariantCulture), m_timeSeparator);
            }


            //wenn keine stunden vorhanden sind geben wir nur die minuten aus
            if (hour == 0 && minute != 0)
            {
                // The singular label is used only for exactly one minute.
                text = text.AddWithSpace(minute == 1 ? Resources.ts_Convert_Minutes2Pretty_Minute : Resources.ts_Convert_Minutes2Pretty_Minutes);

            }
            else if (hour == 1 && minute == 0)
            {
                //genau eine stunde
                text = text.AddWithSpace(Resources.ts_Convert_Minutes2Pretty_Hour);

            }
            else
            {
                // Zero hours and mixed values such as 1 h 30 min both take the plural hours label.
                text = text.AddWithSpace(Resources.ts_Convert_Minutes2Pretty_Hours);
            }

            return text;
        }


        /// <summary>
        /// konvertiert einen string nach minuten
        /// </summary>
        /// <param name="hourMinutes">string als -> 0:00 bis 23:59</param>
        /// <returns></returns>
        public static int String2Minutes(string hourMinutes)
        {
            Requires.NotNullOrEmpty(hourMinutes, "hourMinutes");

            // Only the first character of the culture's time separator is used for splitting.
            var values = hourMinutes.Split(m_timeSeparator.ToCharArray()[0]);
            int hour;
            int minutes = 0;

            // Parse failures are not reported, and the part counts as 0. "abc" gives 0, "7" gives
            // 420 and "1:30" gives 90. Parts after the second are ignored.
            int.TryParse(values[0], out hour);

            if (values.Length > 1)
            {
                int.TryParse(values[1], out minutes);
            }

            return (hour * 60) + minutes;
        }



        /// <summary>
        /// Same rounding as the float overload. 1.5 gives 90.
        /// </summary>
        public static int Hour2Int(double value)
        {
            return System.Convert.ToInt32(value * 60);
        }

        /// <summary>
        /// The input is minutes. 90 gives 1.5.
        /// </summary>
        public static float Single2Hour(float value)
        {
            return (float)System.Math.Round((value / 60f), 2);
        }

        public static double Single2Hour(double value)
        {
            return System.Math.Round(value / 60d, 2);
        }

        /// <summary>
        /// The "0.0#" format keeps one to two decimals: 60 gives "1.0" and 100 gives "1.67". The
        /// decimal separator comes from the current culture.
        /// </summary>
        public static string Single2HourString(float value)
        {
            return ((float)System.Math.Round((value / 60f), 2)).ToString("0.0#");
        }

        public static string Single2HourString(double value)
        {
            return System.Math.Round(value / 60d, 2).ToString("0.0#");
        }

        public static string Int2HourString(int value)
        {
            return ((float)System.Math.Round((value / 60f), 2)).ToString("0.0#");
        }


        /// <summary>
        /// Gibt den Umrechnungsfaktor Millimeter in Point
        /// </summary>
        /// <returns></returns>
        public static double MillimetersToPoint(double millimeters)
        {
            // 72 points per inch divided by 25.4 mm per inch. For example, 10 mm gives about 28.35
            // pt.
            return millimeters * (72d / 25.4d); //=2.834645669291339
        }


        /// <summary>
        /// Gibt den Umrechnungsfaktor Point in Millimeter
        /// </summary>
        /// <returns></returns>
        public static double PointsToMillimeters(double points)
        {
            // Inverse of MillimetersToPoint. 72 pt gives 25.4 mm.
            return points / (72d / 25.4d); //=2.834645669291339
        }

        /// <summary>
        /// Gibt den Umrechnungsfaktor Millimeter in Inch
        /// </summary>
        /// <returns></returns>
        public static double MillimetersToInch(double millimeters)
        {
            return millimeters / 25.4;
        }

        /// <summary>
        /// Gibt den Umrechnungsfaktor Inch in Millimeter
        /// </summary>
        /// <returns></returns>
        public static double InchToMillimeters(double inch)
        {
            return inch * 25.4;
        }


        public static string DoubleHoursToHourMinuteString(double hours)
        {
            // Rounds to whole minutes, so 1.75 gives 105 min, which is "01:45".
            return MinutesToHourMinuteString(System.Convert.ToInt32(hours * 60));
        }

        public static string MinutesToHourMinuteString(int minutes)
        {
            // Integer division and remainder truncate toward zero, so both parts share the sign.
            // -90 gives -1 and -30, and -30 gives 0 and -30.
            int hours = minutes / 60;
            int mins = minutes % 60;
            bool neg = hours < 0 || mins < 0;
            // Always uses ":", unlike TimeSpan2HourMinutesString, which uses the culture's
            // separator. -90 gives "-01:30".
            string text = string.Format("{0:00}:{1:00}", Math.Abs(hours), Math.Abs(mins));

            if (neg)
            {
                text = "-" + text;
            }

            return text;
        }

        public static double HundredthsOfInchToMillimeters(double hundredthsOfInch)
        {
            // 850 hundredths gives 8.5 in, which is 215.9 mm.
            double inch = hundredthsOfInch / 100;
            return InchToMillimeters(inch);
        }


        /// <summary>
        /// Gibt die Milimeterdimensionen anhand einen Papierformates zurueck
        /// </summary>
        /// <param name="paperKind">Papiereinordnung</param>
        /// <returns></returns>
        public static PaperSize GetPaperSizeByPaperKind(PaperKind paperKind)
        {
            // A new PrinterSettings reflects the default printer, so the result depends on the
            // printer installed on this machine.
            var printerSettings = new PrinterSettings();

            //zuerst wollen wir überprüfen ob wir im aktuelle in installierte Papierformate finden
            foreach (PaperSize papierFormat in printerSettings.PaperSizes)
            {
                // The first installed size of the requested kind wins over the built-in table.
                if (papierFormat.Kind == paperKind)
                    return papierFormat;
            }

            //jetzt bestimmen wir die größe anhand der Papierart
            PaperSize ps = GetCustomPaperSize(paperKind);

            if (ps != null)
            {
                return ps;
            }

            // Reached only when the kind is neither installed nor in the table.
            return printerSettings.PaperSizes[0]; //as default the windows-default;

        }


        /// <summary>
        /// Gibt die Milimeterdimensionen anhand einen Papierformates zurueck
        /// </summary>
        /// <param name="paperKind">Papiereinordnung</param>
        /// <param name="isLandscape">liegt das Papier im querformat?</param>
        /// <returns></returns>
        public static PaperSize GetPaperSizeByPaperKind(PaperKind paperKind, bool isLandscape)
        {
            PaperSize ps = GetPaperSizeByPaperKind(paperKind);

            if (isLandscape)
            {
                // Width and height are swapped. The new PaperSize has kind Custom, not the rotated
                // kind.
                return new PaperSize($"{ps.PaperName} Rotated", ps.Height, ps.Width);
            }

            return ps;
        }



        /// <summary>
        /// Gibt ein benutzerdefiniertes Papierformat anhand der Papiergröße zurueck
        /// </summary>
        /// <param name="paperKind">Papiereinordnung</param>
        /// <returns></returns>
        public static PaperSize GetCustomPaperSize(PaperKind paperKind)
        {
            // Dimensions come in tenths of a millimetre. Dividing by 25.4 gives tenths of an inch,
            // and multiplying by 10 gives the hundredths that PaperSize expects. For example, A4's
            // 2100 gives 82.68, which becomes 827.
            Point? paperSizeDimensions = GetPaperSizeDimensions(paperKind);

            // Null means the kind is not in the table.
            if (!paperSizeDimensions.HasValue)
                return null;

            //Umrechnen in 1/100 Inch
            int width = System.Convert.ToInt32(MillimetersToInch(paperSizeDimensions.Value.X) * 10);
            int height = System.Convert.ToInt32(MillimetersToInch(paperSizeDimensions.Value.Y) * 10);

            return new PaperSize("Custom Paper", width, height);
        }


        /// <summary>
        /// Gibt die Punktdimensionen anhand der übergebenen 100stel Inch zurueck
        /// </summary>
        /// <param name="value">100stel Inch Wert</param>
        public static double HundredthsOfInchToPoint(int value)
        {
            // 100 hundredths is 1 inch, which gives 72 pt.
            return ts_Convert.MillimetersToPoint(HundredthsOfInchToMillimeters(value));
        }


        /// <summary>
        /// X is width and Y is height, both in tenths of a millimetre. Kinds not listed give null.
        /// </summary>
        public static Point? GetPaperSizeDimensions(PaperKind kind)
        {
            switch (kind)
            {
                case PaperKind.Letter:
                    return Inches(8.5, 11); //8.5 x 11
                case PaperKind.Legal:
                    return Inches(8.5, 14); //8.5 x 14
                case PaperKind.A4:
                    return Millimeters(210, 297); //210 mm x 297 mm
                case PaperKind.CSheet:
                    return Inches(17, 22); //17 x 22
                case PaperKind.DSheet:
                    return Inches(22, 34); //22 x 34
                case PaperKind.ESheet:
                    return Inches(34, 44); //34 x 44
                case PaperKind.LetterSmall:
                    return Inches(8.5, 11); //8.5 x 11
                case PaperKind.Tabloid:
                    return Inches(11, 17); //11 x 17 
                case PaperKind.Ledger:
                    return Inches(17, 11); //17 x 11
                case PaperKind.Statement:
                    return Inches(5.5, 8.5); //5.5 x 8.5
                case PaperKind.Executive:
                    return Inches(7.25, 10.5); //7.25 x 10.5 
                case PaperKind.A3:
                    return Millimeters(297, 420); //297 mm x 420 mm 
                case PaperKind.A4Small:
                    return Millimeters(210, 297); //210 mm x 297 mm 
                case PaperKind.A5:
                    return Millimeters(148, 210); //148 mm x 210 mm 
                case PaperKind.B4:
                    return Millimeters(250, 354); //250 mm x 354 mm 
                case PaperKind.B5:
                    return Millimeters(182, 257); //182 mm x 257 mm  
                case PaperKind.Folio:
                    return Inches(8.5, 13); //8.5 x 13  
                case PaperKind.Quarto:
                    return Millimeters(215, 275); //215 mm x 275 mm 
                case PaperKind.Standard10x14:
                    return Inches(10, 14); //10 x 14 
                case PaperKind.Standard11x17:
                    return Inches(11, 17); //11 x 17  
                case PaperKind.Note:
                    return Inches(8.5, 11); //8.5 x 11 
                case PaperKind.Number9Envelope:
                    return Inches(3.875, 8.875); //3 7/8 x 8 7/8 
                case PaperKind.Number10Envelope:
                    return Inches(4.125, 9.5); //4 1/8 x 9 1/2 
                case PaperKind.Number11Envelope:
                    return Inches(4.5, 10.375); //4 1/2 x 10 3/8 
                case PaperKind.Number12Envelope:
                    return Inches(4.75, 11); //4 3/4 x 11 
                case PaperKind.Number14Envelope:
                    return Inches(5, 11.5); //5 x 11 1/2  
                case PaperKind.DLEnvelope:
                    return Millimeters(110, 220); //110 mm x 220 mm
                case PaperKind.C5Envelope:
                    return Millimeters(162, 229); //162 mm x 229 mm  
                case PaperKind.C3Envelope:
                    return Millimeters(324, 458); //324 mm x 458 mm 
                case PaperKind.C4Envelope:
                    return Millimeters(229, 324); //229 mm x 324 mm  
                case PaperKind.C6Envelope:
                    return Millimeters(114, 162); //114 mm x 162 mm 
                case PaperKind.C65Envelope:
                    return Millimeters(114, 229); //114 mm x 229 mm   
                case PaperKind.B4Envelope:
                    return Millimeters(250, 353); //250 mm x 353 mm 
                case PaperKind.B5Envelope:
                    return Millimeters(176, 250); //176 mm x 250 mm 
                case PaperKind.B6Envelope:
                    return Millimeters(176, 125); //176 mm x 125 mm
                case PaperKind.ItalyEnvelope:
                    return Millimeters(110, 230); //110 mm x 230 mm   
                case PaperKind.MonarchEnvelope:
                    return Inches(3.875, 7.5); //3 7/8 x 7 1/2 
                case PaperKind.PersonalEnvelope:
                    return Inches(3.625, 6.5); //3 5/8 x 6 1/2     
                case PaperKind.USStandardFanfold:
                    return Inches(14.875, 11); //14 7/8 x 11
                case PaperKind.GermanStandardFanfold:
                    return Inches(8.5, 12); //8.5 x 12  
                case PaperKind.GermanLegalFanfold:
                    return Inches(8.5, 13); //8.5 x 13 
                case PaperKind.JapanesePostcard:
                    return Millimeters(100, 148); //100 mm x 148 mm
                case PaperKind.Standard9x11:
                    return Inches(9, 11); //9 x 11 
                case PaperKind.Standard10x11:
                    return Inches(10, 11); //10 x 11 
                case PaperKind.Standard15x11:
                    return Inches(15, 11); //15 x 11 
                case PaperKind.InviteEnvelope:
                    return Millimeters(220, 220); //220 mm x 220 mm 
                case PaperKind.LetterExtra:
                    return Inches(9.275, 12); //9 275 x 12
                case PaperKind.LegalExtra:
                    return Inches(9.275, 15); //9 275 x 15 
                case PaperKind.TabloidExtra:
                    return Inches(11.69, 18); //11.69 x 18 
                case PaperKind.A4Extra:
                    return Inches(9.27, 12.69); //9.27 x 12.69   
                case PaperKind.LetterTransverse:
                    return Inches(8.275, 11); //8.275 x 11
                case PaperKind.A4Transverse:
                    return Millimeters(210, 297); //210 mm x 297 mm 
                case PaperKind.LetterExtraTransverse:
                    return Inches(9.275, 12); //9.275 x 12  
                case PaperKind.APlus:
                    return Millimeters(227, 356); //227 mm x 356 mm
                case PaperKind.BPlus:
                    return Millimeters(305, 487); //305 mm x 487 mm
                case PaperKind.LetterPlus:
                    return Inches(8.5, 12.69); //8.5 x 12.69 
                case PaperKind.A4Plus:
                    return Millimeters(210, 330); //210 mm x 330 mm 
                case PaperKind.A5Transverse:
                    return Millimeters(148, 210); //148 mm x 210 mm  
                case PaperKind.B5Transverse:
                    return Millimeters(182, 257); //182 mm x 257 mm 
                case PaperKind.A3Extra:
                    return Millimeters(322, 445); //322 mm x 445 mm
                case PaperKind.A5Extra:
                    return Millimeters(174, 235); //174 mm x 235 mm  
                case PaperKind.B5Extra:
                    return Millimeters(201, 276); //201 mm x 276 mm 
                case PaperKind.A2:
                    return Millimeters(420, 594); //420 mm x 594 mm  
                case PaperKind.A3Transverse:
                    return Millimeters(297, 420); //297 mm x 420 mm 
                case PaperKind.A3ExtraTransverse:
                    return Millimeters(322, 445); //322 mm x 445 mm
                case PaperKind.JapaneseDoublePostcard:
                    return Millimeters(200, 148); //200 mm x 148 mm 
                case PaperKind.A6:
                    return Millimeters(105, 148); //105 mm x 148 mm   
                case PaperKind.JapaneseEnvelopeKakuNumber2:
                    return Millimeters(240, 332); //240 mm x 332 mm
                case PaperKind.JapaneseEnvelopeKakuNumber3:
                    return Millimeters(216, 277); //216 mm x 277 mm 
                case PaperKind.JapaneseEnvelopeChouNumber3:
                    return Millimeters(120, 235); //120 mm x 235 mm 
                case PaperKind.JapaneseEnvelopeChouNumber4:
                    return Millimeters(90, 205); //90 mm x 205 mm 
                case PaperKind.LetterRotated:
                    return Inches(11, 8.5); //11 x 8.5
                case PaperKind.A3Rotated:
                    return Millimeters(420, 297); //420 mm x 297 mm 
                case PaperKind.A4Rotated:
                    return Millimeters(297, 210); //297 mm x 210 mm 
                case PaperKind.A5Rotated:
                    return Millimeters(210, 148); //210 mm x 148 mm 
                case PaperKind.JapanesePostcardRotated:
                    return Millimeters(148, 100); //148 mm x 100 mm
                case PaperKind.JapaneseDoublePostcardRotated:
                    return Millimeters(148, 200); //148 mm x 200 mm 
                case PaperKind.A6Rotated:
                    return Millimeters(148, 105); //148 mm x 105 mm 
                case PaperKind.JapaneseEnvelopeKakuNumber2Rotated:
                    return Millimeters(332, 240); //332 mm x 240 mm
                case PaperKind.JapaneseEnvelopeKakuNumber3Rotated:
                    return Millimeters(277, 216); //277 mm x 216 mm 
                case PaperKind.JapaneseEnvelopeChouNumber3Rotated:
                    return Millimeters(235, 120); //235 mm x 120 mm 
                case PaperKind.JapaneseEnvelopeChouNumber4Rotated:
                    return Millimeters(205, 90); //205 mm x 90 mm  
                case PaperKind.Standard12x11:
                    return Inches(12, 11); //12 x 11 
                case PaperKind.JapaneseEnvelopeYouNumber4:
                    return Millimeters(105, 235); //105 mm x 235 mm 
                case PaperKind.JapaneseEnvelopeYouNumber4Rotated:
                    return Millimeters(235, 105); //235 mm x 105 mm 
            }

            return null;
        }


        private static Point Inches(double width, double height)
        {
            // 254 tenths of a millimetre per inch. The cast truncates, so 3.875 in gives 984, not
            // 984.25.
            float factor = 25.4f * 10;

            return new Point((int)(width * factor), (int)(height * factor));
        }

        private static Point Millimeters(double width, double height)
        {
            // Tenths of a millimetre, so 210 mm gives 2100.
            float factor = 10;

            return new Point((int)(width * factor), (int)(height * factor));
        }
    }
}
