using System;
using System.ComponentModel;
using Jalbeno.Framework.Properties;

namespace Jalbeno.Framework.Localization
{
    /// <summary>
    /// Anzeigename aus den Ressourcen; der Schlüssel selbst, wo es keinen Text gibt.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(string key)
            : base(key)
        {
        }

        public override string DisplayName
        {
            get { return Resources.ResourceManager.GetString(DisplayNameValue) ?? DisplayNameValue; }
        }
    }

    /// <summary>
    /// Beschreibung aus den Ressourcen; der Schlüssel selbst, wo es keinen Text gibt.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string key)
            : base(key)
        {
        }

        public override string Description
        {
            get { return Resources.ResourceManager.GetString(DescriptionValue) ?? DescriptionValue; }
        }
    }
}
