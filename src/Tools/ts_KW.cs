/*
 * Holds a calendar week as a year and week-number pair, set directly or worked out from a date
 * through ts_DateTime, and exposes the week number and the date that ts_DateTime.GetKWMonday gives
 * for it. GetKWsForYear builds one instance for each week that ts_DateTime counts in a year.
 */
namespace Jalbeno.Framework.Tools {
    public class ts_KW {
        public ts_KW(System.DateTime d) {
            // The year comes from GetYearFromDateByKW rather than d.Year, so it stays paired with
            // the week number from GetKWfromDate.
            m_year = ts_DateTime.GetYearFromDateByKW(d);
            m_week = ts_DateTime.GetKWfromDate(d);
        }
        public ts_KW(int year, int week) {
            m_year = year;
            m_week = week;
        }
        private int m_year;
        private int m_week;
        public System.DateTime Date {
            get {
                // Computed again on every access; nothing is cached.
                return ts_DateTime.GetKWMonday(m_year, m_week);
            }
        }
        public string DateString {
            get {
                return ts_DateTime.GetKWMonday(m_year, m_week).ToShortDateString();
            }
        }
        public string KWString {
            get {
                return KW.ToString();
            }
        }
        public int KW {
            get {
                return m_week;
            }
        }
        public static ts_KW[] GetKWsForYear(int year) {
            // Accepts 1900 through 3000 inclusive, so 1899 or 3001 throws.
            if ((year < 1900) || (year > 3000)) {
                throw new System.ArgumentOutOfRangeException("year");
            }
            int numWeeks = ts_DateTime.GetKWCount(year);
            ts_KW[] weeks = new ts_KW[numWeeks];
            // Weeks are numbered from 1 but stored at index i - 1, so weeks[0] is week 1 and the
            // array length equals GetKWCount(year).
            for (int i = 1; (i <= numWeeks); i++) {
                weeks[(i - 1)] = new ts_KW(year, i);
            }
            return weeks;
        }
    }
}
