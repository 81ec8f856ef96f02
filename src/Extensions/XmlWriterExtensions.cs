/*
 * Writes values in culture-independent forms: an element only when its text is non-empty, ints in
 * the invariant culture, and booleans in lowercase.
 */
using System.Globalization;
using System.Xml;

namespace Jalbeno.Framework.Extensions
{
    public static  class XmlWriterExtensions
    {
        public static void WriteElementStringIfNotEmpty(this XmlWriter writer, string name, string value)
        {
            if(!string.IsNullOrEmpty(value))
            {
                writer.WriteElementString(name, value);
            }
        }

        public static void WriteIntAttributeString(this XmlWriter writer, string name, int value)
        {
            writer.WriteAttributeString(name, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void WriteBooleanAttributeString(this XmlWriter writer, string name, bool value)
        {
            // bool.ToString gives "True" or "False", and ToLower turns these into "true" and
            // "false".
            writer.WriteAttributeString(name, value.ToString().ToLower());
        }
    }
}
