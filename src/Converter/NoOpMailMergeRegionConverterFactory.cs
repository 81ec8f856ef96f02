using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Framework.Converter
{
    /// <summary>
    /// Gets no op mailmerge region converter.
    /// </summary>
    public class NoOpMailMergeRegionConverterFactory : IMailMergeRegionConverterFactory
    {
        /// <summary>
        /// Creates a new converter based on the region name. (Such as sub templates)
        /// </summary>
        /// <param name="regionName">The name of the region.</param>
        [CanBeNull]
        public IConverter CreateConverter(string regionName)
        {
            // Always returns null, so callers must treat a missing region converter as the normal
            // result.
            return null;
        }
    }
}
