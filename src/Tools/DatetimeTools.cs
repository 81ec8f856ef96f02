/*
 * Enums for choosing which part of a timestamp to compare, naming the German federal states, and
 * classing holidays.
 */
using System;

namespace Jalbeno.Framework.Tools
{
    public enum PeriodComparisonType
    {
        Date,
        Time,
        /// <summary>
        /// Date, Time and DateTime take the default values 0, 1 and 2.
        /// </summary>
        DateTime,
    }

    public enum Land
    {
        /// <summary>
        /// 0 is the default value of a Land variable. The sixteen states run 1 to 16.
        /// </summary>
        unbekannt = 0,
        Baden_Württemberg = 1,
        Bayern = 2,
        Berlin = 3,
        Brandenburg = 4,
        Bremen = 5,
        Hamburg = 6,
        Hessen = 7,
        Mecklenburg_Vorpommern = 8,
        Niedersachsen = 9,
        Nordrhein_Westfalen = 10,
        Rheinland_Pfalz = 11,
        Saarland = 12,
        Sachsen = 13,
        Sachsen_Anhalt = 14,
        Schleswig_Holstein = 15,
        Thüringen = 16
    }

    public enum FeiertagsArt
    {
        Fester_Feiertag,
        Bewegliche_Feiertag,
        /// <summary>
        /// BussUndBettag has its own member, separate from the movable holidays.
        /// </summary>
        BussUndBettag
    }
}
