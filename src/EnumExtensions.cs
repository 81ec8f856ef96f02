using System;
using System.Xml.Serialization;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Framework
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The member's XmlEnum name where it has one, else its name.
        /// </summary>
        public static string GetXmlEnum(this Enum value)
        {
            string name = value.ToString();
            var field = value.GetType().GetField(name);
            var attribute = field == null ? null : field.GetCustomAttribute<XmlEnumAttribute>(false);
            return attribute == null || attribute.Name == null ? name : attribute.Name;
        }
    }
}
