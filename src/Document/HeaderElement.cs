/*
 * Holds a page header made of three lists of text elements, one each for the left, middle and
 * right positions, and tied to a TsDocument. Its Renderer property reports the
 * IHeaderElementRenderer interface type. Serialization runs one way: WriteXml writes the three
 * lists, while GetSchema and ReadXml throw. Remove takes the header out of its document's element
 * list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace Jalbeno.Framework.Document
{
    public class HeaderElement : IElement, IXmlSerializable
    {
        public HeaderElement(TsDocument parent)
        {
            m_childs = new List<IElement>();
            // The constructor creates the three position lists, and their setters are private, so
            // callers fill these lists rather than replacing them.
            Left = new List<TextElement>();
            Middle = new List<TextElement>();
            Right = new List<TextElement>();
            Doc = parent;
        }

        public IList<TextElement> Left
        {
            get;
            private set;
        }
        public IList<TextElement> Middle
        {
            get;
            private set;
        }
        public IList<TextElement> Right
        {
            get;
            private set;
        }
        IList<IElement> m_childs;

        public System.Type Renderer
        {
            get { return typeof(IHeaderElementRenderer); }

        }
        public string Text
        {
            get;
            set;
        }
        public TsFormat Format
        {
            get;
            set;
        }
        public IList<IElement> ChildElements
        {
            get { return m_childs; }

        }
        public IElement ParentElement
        {
            get;
            set;
        }
        public TsDocument Doc
        {
            get;
            set;
        }
        /// <summary>
        /// Löscht das Element
        /// </summary>
        public void Remove()
        {
            // Doc must be set before Remove is called; the constructor sets it from the parent,
            // but the public setter can change it later.
            Doc.Elements.Remove(this);
        }

        #region IXmlSerializable Members
        public string XmlName
        {
            get { return "header"; }
        }
        /// <summary>
        /// GetSchema and ReadXml throw NotSupportedException: a header is written, not read back.
        /// </summary>
        public XmlSchema GetSchema()
        {
            throw new NotSupportedException();
        }

        public void ReadXml(XmlReader reader)
        {
            throw new NotSupportedException();
        }

        public void WriteXml(XmlWriter writer)
        {
            // These calls run in order, so the output always has the left group first, then
            // middle, then right.
            SerializeHelper.WriteElements(writer, "left", Left);
            SerializeHelper.WriteElements(writer, "middle", Middle);
            SerializeHelper.WriteElements(writer, "right", Right);
        }

        #endregion
    }
}
