using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Schema;
using System.Xml.Serialization;
using Jalbeno.Framework.Annotations;
using System.Drawing.Imaging;

namespace Jalbeno.Framework.Document
{
    /// <summary>
    /// Represents an Document Image Element.
    /// </summary>
    public partial class ImageElement : IImageElement, IXmlSerializable
    {
        #region fields
        TsFormat m_format;
        IList<IElement> m_childs;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the see <see cref="ImageElement"/> class.
        /// </summary>
        /// <param name="doc">The document element writes to.</param>
        public ImageElement(
            TsDocument doc
        )
            : this(
                doc,
                (Image)null
            )
        {
        }

        /// <summary>
        /// Initializes a new instance of the see <see cref="ImageElement"/> class.
        /// </summary>
        /// <param name="doc">The document element writes to.</param>
        /// <param name="image">The image shown in the element.</param>
        public ImageElement(
            TsDocument doc,
            [CanBeNull] Image image
        )
        {
            // Format and the child collection are created before Image and Doc are assigned, so
            // both are never null for any constructor.
            m_format = new TsFormat();
            // The collection receives this element, so children added through it can be tied to
            // this element as parent.
            m_childs = new ElementCollection(this);
            Image = image;
            Doc = doc;
        }

        /// <summary>
        /// Initializes a new instance of the see <see cref="ImageElement"/> class.
        /// </summary>
        /// <param name="doc">The document element writes to.</param>
        /// <param name="imageData">The data of the image in a byte array.</param>
        public ImageElement(
            TsDocument doc,
            byte[] imageData
        )
            : this(doc)
        {
            // The converter chain runs after the base constructor, so Doc and Format are already
            // set when conversion is tried.
            try
            {
                Image = (Image) TypeDescriptor
                    .GetConverter(typeof(Image))
                    .ConvertFrom(imageData);
            }
            catch
            {
                // Any exception, including one caused by null or unreadable data, leaves the
                // element without an image and sets the failure flag instead of propagating.
                Image = null;
                // ConvertImageDataFailed is get-only, so this assignment in the constructor is the
                // only way it ever becomes true.
                ConvertImageDataFailed = true;
            }
        }
        #endregion

        #region Output methods
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Only a true/false marker is written; the image bytes and sizing options are not part
            // of this XML output.
            writer.WriteElementString("hasImageData", (Image != null).ToString());
        }
        #endregion

        public void Remove()
        {
            // Throws if the element has no parent, since ParentElement is not checked.
            ParentElement.ChildElements.Remove(this);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the image of the image element.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Gets a value indicating whether loading of the image failed.
        /// </summary>
        public bool ConvertImageDataFailed { get; }

        /// <summary>
        /// Gets the renderer type of the text element.
        /// </summary>
        public Type Renderer => typeof(IImageElementRenderer);

        /// <summary>
        /// Gets or sets the text to add with the images.
        /// </summary>
        /// <remarks>
        /// Not implemented really. Can be used to specify the reference of the image. 
        /// </remarks>
        public string Text { get; set; }

        /// <summary>
        /// Gets the format of the text element.
        /// </summary>
        /// <value>
        /// The format of the text element.
        /// </value>
        public TsFormat Format
        {
            get { return m_format; }
        }

        /// <summary>
        /// Gets or sets the child elements of the text element.
        /// </summary>
        /// <value>
        /// The child elements of the text element.
        /// </value>
        public IList<IElement> ChildElements
        {
            get { return m_childs; }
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

        /// <summary>
        /// Gets a name which will be used as XML element name for this document element
        /// </summary>
        /// <value>
        /// An XML element name
        /// </value>
        public string XmlName
        {
            get { return "imageelement"; }
        }

        /// <summary>
        /// When enabled, the PDF Converter will disable the zoom function for this image
        /// </summary>
        public bool DisableZooming { get; set; }

        /// <summary>
        /// When enabled, the PDF Converter will disable the resizing function for this image
        /// </summary>
        public bool DisableResizing { get; set; }

        /// <summary>
        /// A fix heigth for the image even if it has others hights
        /// </summary>
        public int? Height { get; set; }

        /// <summary>
        /// A fix width for the image even if it has others widths
        /// </summary>
        public int? Width { get; set; }

        /// <summary>
        /// On true the ratio of the image will be changed if set height and width
        /// </summary>
        public bool ChangeRatio { get; set; }

        /// <summary>
        /// If true no InvalidImageExceptions will be thrown and the image will be ignored
        /// </summary>
        /// <remarks>
        /// The affected <see cref="ITsDocumentConverter"/> needs to implementation support.
        /// </remarks>
        public bool SuppressInvalidDataImage { get; set; }
        #endregion
    }
}
