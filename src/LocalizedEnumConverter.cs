/*
 * Builds an Infralution resource enum converter for the given type over this project's resource
 * manager.
 */
using System;

namespace Jalbeno.Framework
{
    internal class LocalizedEnumConverter : Infralution.Localization.ResourceEnumConverter
    {
        public LocalizedEnumConverter(Type t)
            : base(t, Properties.Resources.ResourceManager)
        {
        }
    }
}
