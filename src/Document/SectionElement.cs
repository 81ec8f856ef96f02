using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Framework.Document
{
    /// <summary>
    /// Represents an Document Section Element.
    /// </summary>
    public partial class SectionElement : IElement, IXmlSerializable
    {
        #region Fields.
        /// <summary>
        /// Gets or sets the child elements of the section element.
        /// </summary>
        /// <value>
        /// The child elements of the section element.
        /// </value>
        private IList<IElement> m_childElements;

        /// <summary>
        /// Stays null until SetTemplate is called; HasTemplateStream and GetTemplateStream both
        /// depend on that.
        /// </summary>
        [CanBeNull]
        byte[] m_templateContent;
        #endregion

        #region Output methods
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // The name attribute is written only for a non-empty name, so readers must treat its
            // absence as no custom name.
            if (!String.IsNullOrEmpty(SectionName))
                writer.WriteAttributeString("name", SectionName);

            // Attributes must be written before child content, so this call has to stay after the
            // name attribute.
            SerializeHelper.WriteElements(
                writer,
                "elements",
                ChildElements
            );
        }
        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Gets or sets the page margins of the section element.
        /// </summary>
        /// <value>
        /// The page margins of the section element.
        /// </value>
        [CanBeNull]
        public TsPageMargins PageMargins { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the section element is in landscape mode.
        /// </summary>
        /// <value>
        /// A value indicating whether the section element is in landscape mode.
        /// </value>
        public bool? Landscape { get; set; }

        /// <summary>
        /// Gets the paper kind.
        /// </summary>
        public PaperKind? PaperKind { get; set; }

        /// <summary>
        /// Gets the renderer type of the text element.
        /// </summary>
        public Type Renderer => typeof(ISectionElementRenderer);

        /// <summary>
        /// Gets or sets the text of the section element.
        /// </summary>
        /// <value>
        /// The text of the section element.
        /// </value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the format of the text element.
        /// </summary>
        /// <value>
        /// The format of the text element.
        /// </value>
        public TsFormat Format { get; set; }

        /// <summary>
        /// Gets the child elements of the text element.
        /// </summary>
        /// <value>	
        /// The child elements of the text element.	
        /// </value>
        public IList<IElement> ChildElements
        {
            get { return m_childElements; }
        }

        /// <summary>
        /// Gets or sets the parent element.
        /// </summary>
        /// <value>
        /// The parent element.
        /// </value>
        public IElement ParentElement { get; set; }

        /// <summary>
        /// Gets or sets the document element writes to.
        /// </summary>
        /// <value>
        /// The document element writes to.
        /// </value>
        public TsDocument Doc { get; set; }

        public void Remove()
        {
            // Removes from the document's top-level elements rather than from a parent, and throws
            // if Doc is null.
            Doc.Elements.Remove(this);
        }

        /// <summary>
        /// Gets a name which will be used as XML element name for this document element
        /// </summary>
        /// <value>
        /// An XML element name
        /// </value>
        public string XmlName
        {
            get { return "section"; }
        }

        /// <summary>
        /// Gets and sets a custom section name.
        /// </summary>
        public string SectionName { get; set; }

        /// <summary>
        /// Gets or sets the mail merge options for this section.
        /// </summary>
        /// <value>
        /// The mail merge options if it is null the mailmerge is ignored on this section.
        /// </value>
        public TsDocumentMailMergeOptions MailMergeOptions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the section element is using the template from the document.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the section element is using the template from the document; otherwise, <c>false</c>.
        /// </value>
        public bool UseTemplateFromDocument { get; set; }

        /// <summary>
        /// Gets or sets the template path of the section element.
        /// If the template path is set, the section does not use the template from the document.
        /// </summary>
        /// <value>
        /// The template path of the section element.
        /// </value>
        [Obsolete("Use TemplateStream")]
        public string TemplatePath { get; set; }

        /// <summary>
        /// Gets or sets the template stream of the section element.
        /// </summary>
        /// <value>All template files in a byte array.</value>
        /// <remarks>
        /// For compatibility reasons you can still set a FileStream.
        /// You can't set a stream if the element was serialized.
        /// If one serialized element relies on a <see cref="TemplatePath"/> or the <see cref="ITsDocumentConverter"/> does not support this Feature a NotSupportedException will be thrown.
        /// </remarks>
        [Obsolete("Use SetTemplate, GetTemplateStream and HasTemplateStream instead.")]
        // ReSharper disable once UnusedMember.Global
        public Stream TemplateStream { get; set; }

        /// <summary>
        /// Sets the template stream of the section element.
        /// </summary>
        /// <param name="stream">The template stream</param>
        /// <param name="extension">The file extension without . for example `pdf`</param>
        public void SetTemplate(Stream stream, string extension)
        {
            // A file stream is read from its current position to its end.
            if (stream is FileStream fileStream)
            {
                m_templateContent = new byte[fileStream.Length - fileStream.Position];
                int offset = 0, count;
                while (offset < m_templateContent.Length && (count = stream.Read(m_templateContent, offset, m_templateContent.Length - offset)) > 0)
                    offset += count;
                TemplateExtension = extension;
            }
            else
            {
                // Other streams are copied from their current position to the end, so a stream
                // already read to the end yields an empty template.
                using (var memStream = new MemoryStream())
                {
                    stream.CopyTo(memStream);
                    m_templateContent = memStream.ToArray();
                    // The extension is stored together with the content so both always describe
                    // the same template.
                    TemplateExtension = extension;
                }
            }
        }

        /// <summary>
        /// Checks if the Remplate stream of the section is available
        /// </summary>
        public bool HasTemplateStream => m_templateContent != null;

        /// <summary>
        /// Gets the file extension of the template content.
        /// </summary>
        public string TemplateExtension { get; private set; }

        /// <summary>
        /// Gets the template stream of the current setted template.
        /// </summary>
        /// <returns>The template stream</returns>
        /// <exception cref="InvalidOperationException">No Template stream is available use HasTemplateStream for a check before calling</exception>
        public Stream GetTemplateStream()
        {
            if (m_templateContent == null)
                throw new InvalidOperationException("The section has no template stream. You can check the availability using HasTemplateStream.");
            // Each call returns a new read-only stream over the stored bytes, so callers may
            // dispose it and the template stays reusable.
            return new MemoryStream(m_templateContent, false);
        }

        /// <summary>
        /// If enabled the section will be separated using a pagebreak
        /// </summary>
        /// <value>
        ///   <c>true</c> if [separate with page break]; otherwise, <c>false</c>.
        /// </value>
        public bool SeparateWithPageBreak { get; set; }

        #endregion
    }
}
