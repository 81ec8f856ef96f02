/*
 * Implements a text element that writes its format and text to XML. It starts with a fresh default
 * format and an empty child collection, which makes the element the parent of anything added.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Jalbeno.Framework.Document
{
    /// <summary>
    /// Represents a text with a format.
    /// </summary>
    public class TextElement : IElement
    {
        private readonly IList<IElement> m_childs;

        public TextElement(TsDocument doc)
        {
            Doc = doc;
            Format = new TsFormat();
            m_childs = new ElementCollection(this);
        }

        public Type Renderer
        {
            // Renderers are chosen by this marker type, not by the element's class.
            get { return typeof(ITextElementRenderer); }
        }

        public string Text { get; set; }

        public TsFormat Format { get; set; }

        public IList<IElement> ChildElements
        {
            get { return m_childs; }
        }

        public IElement ParentElement { get; set; }

        public TsDocument Doc { get; set; }

        public void Remove()
        {
            // Throws if the element has no parent.
            ParentElement.ChildElements.Remove(this);
        }

        public string XmlName
        {
            get { return "textelement"; }
        }

        public void WriteXml(XmlWriter writer)
        {
            SerializeHelper.WriteElement(writer, "format", Format);
            // A null Text writes an empty text element.
            writer.WriteElementString("text", Text);
        }
    }
}
