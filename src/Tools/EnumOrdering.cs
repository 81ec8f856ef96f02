using System;

namespace Jalbeno.Framework.Tools
{
    /// <summary>
    /// Chooses how enum members are sorted when they are listed.
    /// </summary>
    public enum EnumOrdering
    {
        /// <summary>
        /// Bestellung der Enum nach Wert 
        /// </summary>
        Default,
        /// <summary>
        /// Bestellung nach Anzeigetext
        /// </summary>
        LocalizedName,
        /// <summary>
        /// Bestellung nach der Reihenfolge, wie diese in den Param eingegeben wird.
        /// </summary>
        Custom
    }
}
