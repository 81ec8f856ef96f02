/*
 * A Filter names a data class and holds a list of FilterValue entries, each pairing a column with
 * its values in one string.
 */
using System.Collections.Generic;
using System.Web;

namespace Jalbeno.Framework.Tools
{
    public struct Filter
    {
        public string DataClass;
        public List<FilterValue> FilterValues;
    }

    public struct FilterValue
    {
        public string Column;
        public string Values;
    }
}
