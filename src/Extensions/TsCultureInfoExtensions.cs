/*
 * Climbs a culture's Parent chain until it reaches a neutral culture or the invariant culture, so
 * en-US gives en.
 */
using System.Globalization;

namespace Jalbeno.Framework.Extensions
{
    public static class TsCultureInfoExtensions
    {
        public static CultureInfo GetNeutralCulture(this CultureInfo culture)
        {
            while (!culture.IsNeutralCulture && !culture.Equals(CultureInfo.InvariantCulture))
            {
                culture = culture.Parent;
            }
            return culture;
        }
    }
}
