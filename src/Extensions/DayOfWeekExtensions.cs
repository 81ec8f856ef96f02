using System;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>
    /// Extensions to DayOfWeek.
    /// </summary>
    public static class DayOfWeekExtensions
    {
        /// <summary>
        /// Shifts the weekday.
        /// </summary>
        /// <param name="value">The weekday to shift.</param>
        /// <param name="shift">A positive or negative number which identifies how many days to shift.</param>
        /// <returns>The shifted day of week.</returns>
        public static DayOfWeek Shift(
            this DayOfWeek value,
            int shift
        )
        {
            // The double modulo keeps negative shifts in range: Monday (1) shifted by -3 gives (-2
            // % 7 + 7) % 7 = 5, Friday.
            if (shift == 0) return value;
            return (DayOfWeek)((((int)value + shift) % 7 + 7) % 7);
        }
    }
}
