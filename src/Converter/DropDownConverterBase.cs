/*
 * Gives property-grid editors a fixed, exclusive list of string choices: a derived class supplies
 * Strings, and GetStandardValues wraps that array on each call.
 */
using System;
using System.ComponentModel;

namespace Jalbeno.Framework.Converter
{
    public abstract class DropDownConverterBase : StringConverter
    {

        protected abstract string[] Strings { get; }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }


        /// <summary>
        /// Returning true limits the value to the listed strings.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Strings);
        }
    }
}
