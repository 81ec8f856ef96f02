using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Enums;

namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>
    /// Filter options to determine the field names of a template
    /// </summary>
    [PublicAPI]
    public class FieldNameFilterOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FieldNameFilterOptions"/> class.
        /// </summary>
        public FieldNameFilterOptions()
        {
            // Defaults: medium importance, a search depth of two levels, and sub converters
            // included.
            ImportanceFilter = Importance.Medium;
            SearchDepth = 2;
            WithSubConverter = true;
        }

        /// <summary>
        /// Determines the WithSubConverter.
        /// </summary>
        public bool WithSubConverter { get; set; }

        /// <summary>
        /// Determines importance.
        /// </summary>
        public Importance ImportanceFilter { get; set; }

        /// <summary>
        /// The recursion depth of the search
        /// </summary>
        public int SearchDepth { get; set; }
    }
}
