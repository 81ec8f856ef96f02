/*
 * Holds settings for rendering a number: a format string, a culture, which part of the number to
 * use and how many fractional digits. Culture is skipped by XML serialization, so the string
 * CultureName carries it instead and rebuilds it on load.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Localization;

namespace Jalbeno.Framework.Tools
{
  public class NumberValueParameter
	{
    public const string InvariantCultureName = "Invariant";

    public NumberValueParameter()
    {
      // defaults
      this.FractionalDigits = 2;
      this.Part = NumberPart.IntegralAndFractionalPart;
    }

    [LocalizedDisplayName("Format")]
    [LocalizedDescription("NumberValueParameter_Format_Description")]
    [CanBeNull]
    public string Format
    {
      get;
      set;
    }

    [CanBeNull]
    [LocalizedDisplayName("Culture_Name")]
    [LocalizedDescription("Culture_Description")]
    [XmlIgnore]
    public CultureInfo Culture
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the name of the <see cref="Culture"/> to use. Specify <see cref="InvariantCultureName"/> to use the invariant culture. Leave as null for current culture.
    /// </summary>
    [CanBeNull]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [UsedImplicitly]
    public string CultureName
    {
      get
      {
        if(this.Culture == null)
        {
          return null;
        }

        // Checked before Name because the invariant culture's Name is empty, which the setter
        // would read back as null and lose.
        if(this.Culture.Equals(CultureInfo.InvariantCulture))
        {
          return InvariantCultureName;
        }

        return this.Culture.Name;
      }
      set
      {
        if(string.IsNullOrEmpty(value))
        {
          this.Culture = null;

          return;
        }

        // Matching ignores case, so "invariant" also selects the invariant culture.
        if(string.Equals(value, InvariantCultureName, StringComparison.InvariantCultureIgnoreCase))
        {
          this.Culture = CultureInfo.InvariantCulture;

          return;
        }

        // Any failure from the lookup, such as an unknown name, clears Culture to null instead of
        // throwing.
        try
        {
          this.Culture = CultureInfo.GetCultureInfo(value);
        }
        catch
        {
          this.Culture = null;
        }
      }
    }

    [Browsable(false)]
    public bool FormatAsWords
    {
      get
      {
        // True only when Format is "words" in any letter case; a null Format gives false.
        return string.Equals("words", this.Format, StringComparison.OrdinalIgnoreCase);
      }
    }

    [LocalizedDisplayName("NumberValueParameter_Part")]
    [LocalizedDescription("NumberValueParameter_Part_Description")]
    public NumberPart Part
    {
      get;
      set;
    }

    [LocalizedDescription("NumberValueParameter_FractionalDigits_Description")]
    [LocalizedDisplayName("NumberValueParameter_FractionalDigits")]
    public int FractionalDigits
    {
      get;
      set;
    }
	}
}
