// Stand-in for the outside library Infralution.Localization (no registry serves it here):
// only the ResourceEnumConverter that Jalbeno.Framework's LocalizedEnumConverter derives from.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infralution.Localization
{
    /// <summary>
    /// Enum converter that shows each value as the resource text stored under
    /// "EnumTypeName_MemberName" (the member's name where there is none) and reads such texts back.
    /// </summary>
    public class ResourceEnumConverter : EnumConverter
    {
        private readonly ResourceManager m_resourceManager;

        public ResourceEnumConverter(Type type, ResourceManager resourceManager)
            : base(type)
        {
            m_resourceManager = resourceManager;
        }

        private string GetValueText(CultureInfo culture, object value)
        {
            string name = Enum.GetName(EnumType, value);
            if (name == null)
                return value.ToString();
            return m_resourceManager.GetString(EnumType.Name + "_" + name, culture) ?? name;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && value.GetType() == EnumType)
                return GetValueText(culture, value);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                foreach (object member in Enum.GetValues(EnumType))
                {
                    if (GetValueText(culture, member) == text)
                        return member;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
