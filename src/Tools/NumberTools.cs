/*
 * Enums for picking part of a decimal number and a rounding rule. LocalizedEnumConverter handles
 * how their values are shown.
 */
using System.Xml.Serialization;
using Infralution.Localization;
using System.ComponentModel;

namespace Jalbeno.Framework.Tools
{
    /// <summary>
    /// Die Teile einer Dezimalzahl
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum NumberPart
    {
        /// <summary>
        /// Each XmlEnum name matches its member name, so the serialized text is unchanged.
        /// </summary>
        [XmlEnum("IntegralAndFractionalPart")]
        IntegralAndFractionalPart,
        [XmlEnum("IntegralPart")]
        IntegralPart,
        [XmlEnum("FractionalPart")]
        FractionalPart
    }
    /// <summary>
    /// Rundungsregeln
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum RoundingRules
    {
        /// <summary>
        /// Without XmlEnum attributes, XML serialization writes the plain member names.
        /// </summary>
        NoRound,
        RoundDown,
        RoundDown05,
        RoundUp
    }
}
