/*
 * Declares a service that turns a field setting of a given type into a string and back.
 */
using System;

namespace Jalbeno.Framework.Converter.Interfaces
{
    public interface IConverterFieldSettingsSerializerService
    {
        IConverterFieldSetting GetSettingsObject(string setting, Type settingType);

        string GetSettingsString(IConverterFieldSetting convFieldSetting, Type settingType);
    }
}
