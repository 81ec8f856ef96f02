using System;

namespace Jalbeno.Framework.Document
{
    public partial class SectionElement
    {
        #region ctor
        /// <summary>
        /// Initializes a new instance of the see <see cref="SectionElement"/> class.
        /// </summary>
        /// <param name="doc">The document element writes to.</param>
        public SectionElement(TsDocument doc)
        {
            Doc = doc;
            m_childElements = new ElementCollection(this);
            Format = new TsFormat();
        }
        #endregion

        #region Input methods
        public void ReadXml(System.Xml.XmlReader reader)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
