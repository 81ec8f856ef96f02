using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Jalbeno.Framework.Document
{
    /// <summary>
    /// A document made of elements (sections, tables, headers, images, text).
    /// </summary>
    public class TsDocument : IXmlSerializable
    {
        public TsDocument()
        {
            Elements = new List<IElement>();
        }

        /// <summary>
        /// Gets the top-level elements of the document.
        /// </summary>
        public IList<IElement> Elements { get; private set; }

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
            SerializeHelper.WriteElements(writer, "elements", Elements);
        }

        #endregion
    }

    /// <summary>
    /// The child elements of an element; an element added becomes a child of the owner.
    /// </summary>
    public class ElementCollection : Collection<IElement>
    {
        private readonly IElement m_owner;

        public ElementCollection(IElement owner)
        {
            m_owner = owner;
        }

        protected override void InsertItem(int index, IElement item)
        {
            item.ParentElement = m_owner;
            base.InsertItem(index, item);
        }
    }
}
