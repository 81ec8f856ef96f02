using System;
using System.ComponentModel;
using System.IO;
using Jalbeno.Framework.Interfaces;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Framework.Converter
{
  /// <summary>
  /// Settings sort by Order ascending, so a lower Order is written earlier in the target document.
  /// </summary>
  public class ConverterFieldContentSetting : IComparable, IComparable< ConverterFieldContentSetting >
    {
      #region Custom Properties

      /// <summary>
      /// Format of the final value
      /// </summary>
      [Localizable( false )]
      public string OutputFormat { get ; set ; }
        
      private string m_outputPath;
      /// <summary>
      /// Path inside the target document where to write the content (CSS selector, XPATH or Filename)
      /// </summary>
      public string OutputPath
      {
        get
        {
          return m_outputPath;
        }
        set
        {
          m_outputPath = value;
        }
      }

      /// <summary>
      /// Output if empty string
      /// </summary>
      public bool OutputIfEmpty { get ; set ; }

      /// <summary>
      /// Defines if the object has to be written first or last in the target document
      /// </summary>
      public int Order { get ;set ; }

      private Jalbeno.Framework.Converter.Interfaces.IConverterFieldSettingsSerializerService m_converterFieldSettingsSerializerService;

      public ConverterFieldContentSetting()
      {
        Jalbeno.Framework.Interfaces.ISerializerService service =
          new XmlSerializerService() ;
        m_converterFieldSettingsSerializerService =
          new ConverterFieldSettingsSerializer(service);
      }

      /// <summary>
      /// Returns null when settingType is null or does not implement IConverterFieldSetting. An
      /// empty or unreadable XmlSetting gives a new configured object instead.
      /// </summary>
      public IConverterFieldSetting GetSettings( Type settingType )
      {
        return m_converterFieldSettingsSerializerService.GetSettingsObject
            ( this.XmlSetting , settingType ) ;
      }

      /// <summary>
      /// The runtime type is used, so fields of the derived setting class are serialized. A null
      /// setting throws here.
      /// </summary>
      public void SetSettings( IConverterFieldSetting setting )
      { 
        XmlSetting =
          m_converterFieldSettingsSerializerService
            .GetSettingsString( setting , setting.GetType() ) ;
      }

      public string XmlSetting { get; set; }
      #endregion


      #region explicit implementation of IComparable

      int IComparable.CompareTo( object obj )
      {
        // Anything that is not a ConverterFieldContentSetting turns into null here, so it compares
        // as smaller instead of throwing.
        return  CompareTo( obj as ConverterFieldContentSetting ) ;
      }


      #endregion


      #region implicit implementation of IComparable<T>

      public int CompareTo( ConverterFieldContentSetting other )
      {
        // Null sorts before every setting.
        if ( other == null )
        {
          return 1 ;
        }
      
        // A negative result means this one comes first. For example, Order 2 against Order 5 gives
        // -3.
        return Order - other.Order ;
      }

      #endregion
    }
}
