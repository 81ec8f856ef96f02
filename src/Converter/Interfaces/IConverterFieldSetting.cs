namespace Jalbeno.Framework.Converter.Interfaces
{
    public interface IConverterFieldSetting
    {
        /// <summary>
        /// Sets the defaults of a newly constructed setting.
        /// </summary>
        void Configure();
    }
}
