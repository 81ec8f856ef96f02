/*
 * Converts converter field settings objects to and from text through the serializer service passed
 * to the constructor. Reading returns null when the requested type is null or does not implement
 * IConverterFieldSetting. Otherwise it deserializes the string. Empty input or any deserialization
 * exception instead gives a new instance built with the parameterless constructor and Configure
 * called on it. Writing serializes into a StringWriter and returns its text.
 */
using System;
using System.IO;
using System.Linq;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Interfaces;

namespace Jalbeno.Framework.Converter
{
  public class ConverterFieldSettingsSerializer : IConverterFieldSettingsSerializerService
    {
    public ISerializerService m_serializerService ;

    public ConverterFieldSettingsSerializer( ISerializerService serializerService )
    {
      m_serializerService = serializerService ;
    }

      public IConverterFieldSetting GetSettingsObject( string setting , Type settingType )
      {
        if ( settingType == null )
        {
          return null ;
        }
        // Without this check, a type that does not implement IConverterFieldSetting would fail at
        // the casts below.
        if( !settingType.GetInterfaces().Contains( typeof( IConverterFieldSetting ) ) )
        {
          return null ;
        }
        IConverterFieldSetting settingsObject ;
        if ( string.IsNullOrEmpty( setting ) )
        {
          // The type needs a public parameterless constructor; without one, GetConstructor yields
          // null and this line throws.
          settingsObject = (IConverterFieldSetting)settingType.GetConstructor( Type.EmptyTypes ).Invoke( null ) ;
          settingsObject.Configure();
        }
        else
        {
          using ( System.IO.StringReader stringReader = new StringReader( setting ) )
          {
            try
            {
              settingsObject = ( IConverterFieldSetting ) m_serializerService.Deserialize( stringReader, settingType );
            }
            catch (Exception)
            {
              // Every exception from deserialization, not only malformed text, falls back to the
              // configured defaults.
              settingsObject = ( IConverterFieldSetting ) settingType.GetConstructor( Type.EmptyTypes ).Invoke( null ) ;
              settingsObject.Configure();
            }
          }
        }
        return settingsObject ;
      }

      public string GetSettingsString( IConverterFieldSetting convFieldSetting , Type settingType )
      {
        using ( StringWriter stringWriter = new StringWriter() ) 
        {
          m_serializerService.Serialize( convFieldSetting, settingType, stringWriter );
          return stringWriter.ToString( );
        }
      }
    }
}
