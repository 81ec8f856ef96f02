/*
 * Holds one border line's color, width and style, and writes them as XML attributes; reading XML
 * is not supported. A zero width makes the line report no style while keeping the stored one, so
 * clones and later width changes bring it back.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Jalbeno.Framework.Document
{
    public class TsBorderLine : ICloneable, IXmlSerializable
    {
        private TsBorder.TsBorderStyle m_borderStyle;

        public static TsBorderLine GetDefaultBorder()
        {
            return new TsBorderLine
            {
                Width = 0.2,
                BorderStyle = TsBorder.TsBorderStyle.Single,
                Color = Color.Black
            };
        }

        public Color Color { get; set; }

        public double Width { get; set; }

        public TsBorder.TsBorderStyle BorderStyle
        {
            // A width of 0 reports None without overwriting m_borderStyle.
            get { return Width == 0 ? TsBorder.TsBorderStyle.None : m_borderStyle; }
            set { m_borderStyle = value; }
        }

        public object Clone()
        {
            // Copies the field rather than the property, so a zero-width line keeps its stored
            // style.
            return new TsBorderLine
            {
                Color = Color,
                Width = Width,
                BorderStyle = m_borderStyle
            };
        }

        #region Xml Serializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            throw new NotSupportedException();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Writes eight lowercase hex digits of the ARGB value; for example, black writes
            // ff000000.
            writer.WriteAttributeString("color", Color.ToArgb().ToString("x8"));
            writer.WriteAttributeString("width", Width.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("style", BorderStyle.GetXmlEnum());
        }

        #endregion
    }
}
