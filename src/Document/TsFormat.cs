using System;
using System.Drawing;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Jalbeno.Framework.Enums;

namespace Jalbeno.Framework.Document
{
    /// <summary>
    /// The format of an element: horizontal alignment (left by default) and font.
    /// </summary>
    public class TsFormat : IXmlSerializable, ICloneable
    {
        public HAlign HorizontalAlignment { get; set; }

        /// <summary>
        /// Gets or sets the font; null leaves the font to the renderer.
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// Returns a new format with the same values; the font instance is shared.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            throw new NotSupportedException();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("horizontalalignment", HorizontalAlignment.GetXmlEnum());
            SerializeHelper.WriteFont(writer, Font);
        }

        #endregion
    }

    /// <summary>
    /// Margins on the four sides.
    /// </summary>
    public class TsMargins
    {
        public double Top { get; set; }

        public double Bottom { get; set; }

        public double Left { get; set; }

        public double Right { get; set; }
    }

    /// <summary>
    /// The margins of a page.
    /// </summary>
    public class TsPageMargins : TsMargins
    {
    }

    /// <summary>
    /// The border lines on the four sides.
    /// </summary>
    public class TsBorder
    {
        public enum TsBorderStyle
        {
            None,
            Single
        }
    }

    /// <summary>
    /// How text is aligned at a tabstop.
    /// </summary>
    public enum TabstopAlignment
    {
        Left,
        Center,
        Right,
        Decimal
    }

    /// <summary>
    /// The characters filling the space before a tabstop.
    /// </summary>
    public enum FillCharacter
    {
        None,
        Dots,
        Dashes,
        Line
    }
}
