namespace Jalbeno.Framework.Converter.Interfaces
{
    public interface IMailMergeRegionConverterFactory
    {
        /// <summary>
        /// Creates a new converter based on the region name. (Such as sub templates)
        /// </summary>
        IConverter CreateConverter(string regionName);
    }
}
