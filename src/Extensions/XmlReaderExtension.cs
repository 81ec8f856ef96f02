/*
 * Reads a named element that holds only text from an XmlReader and converts its content to an
 * enum, a boolean or an int.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Jalbeno.Framework.Extensions
{
    public static class XmlReaderExtension
    {
        public static T ReadEnumElementString<T>(this XmlReader reader, string name)
            where T : struct
        {
            var valueString = reader.ReadElementString(name);
            // Enum.Parse here matches case exactly and accepts a member name or a numeric string;
            // an unknown name throws.
            return (T)Enum.Parse(typeof(T), valueString);
        }

        public static bool ReadBooleanElementString(this XmlReader reader, string name)
        {
            var valueString = reader.ReadElementString(name);

            // Only "1", or "true" in any letter case, counts as true; "0", "yes" and an empty
            // string all give false.
            if (valueString == "1" || string.Equals(valueString, "true", StringComparison.OrdinalIgnoreCase) )
                return true;
            return false;

        }

        public static int ReadIntegerElementString(this XmlReader reader, string name)
        {
            var valueString = reader.ReadElementString(name);

            return int.Parse(valueString,NumberStyles.Integer,CultureInfo.InvariantCulture);

        }
    }
}
