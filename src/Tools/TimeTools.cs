/*
 * Enums for choosing between hours and minutes and for selecting among eight time display formats.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Infralution.Localization;

namespace Jalbeno.Framework.Tools
{
    /// <summary>
    /// Stunden oder Minuten
    /// </summary>
    public enum HoursOrMinutes
    {
        Hours,
        Minutes,
    }

    /// <summary>
    /// Die Zeitformate, die StundenErfassung kennt
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ts_TimeFormat
    {
        /// <summary>
        /// XML names differ from member names: each dPoint member is written as Colon and each
        /// Point member as Dot.
        /// </summary>
        [XmlEnum("ColonLongLong")]
        dPointLongLong = 3,
        /// <summary>
        /// Explicit values cover -1 through 6 with no gaps. The default value 0 is
        /// dPointShortShort, not the first member listed.
        /// </summary>
        [XmlEnum("ColonShortLong")]
        dPointShortLong = -1,
        [XmlEnum("ColonShortShort")]
        dPointShortShort = 0,
        [XmlEnum("DotShortLong")]
        PointShortLong = 1,
        [XmlEnum("DotShortShort")]
        PointShortShort = 2,
        [XmlEnum("ColonLongShort")]
        dPointLongShort = 4,
        [XmlEnum("DotLongLong")]
        PointLongLong = 5,
        [XmlEnum("DotLongShort")]
        PointLongShort = 6
    }

}
