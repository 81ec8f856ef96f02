using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Jalbeno.Framework.Document
{
    /// <summary>
    /// An element of a <see cref="TsDocument"/>.
    /// </summary>
    public interface IElement
    {
        /// <summary>
        /// Gets the renderer interface type, e.g. <see cref="ITextElementRenderer"/>.
        /// </summary>
        Type Renderer { get; }

        string Text { get; set; }

        TsFormat Format { get; }

        IList<IElement> ChildElements { get; }

        IElement ParentElement { get; set; }

        TsDocument Doc { get; set; }

        /// <summary>
        /// Removes the element from its parent or document.
        /// </summary>
        void Remove();

        /// <summary>
        /// Gets the name of the XML element this element is written to.
        /// </summary>
        string XmlName { get; }

        /// <summary>
        /// Writes attributes and content of the element; the enclosing XML element is written by
        /// the caller.
        /// </summary>
        void WriteXml(XmlWriter writer);
    }

    /// <summary>
    /// An element showing an image.
    /// </summary>
    public interface IImageElement : IElement
    {
    }

    /// <summary>
    /// Saves a <see cref="TsDocument"/> in one file format.
    /// </summary>
    public interface ITsDocumentExporter
    {
        /// <summary>
        /// Gets the file extension without dot, e.g. "xml".
        /// </summary>
        string FileExtension { get; }

        /// <summary>
        /// Gets the description shown in a file dialog filter.
        /// </summary>
        string Description { get; }

        void Save(TsDocument document, string filename, string templateFileName = null);

        void Save(TsDocument document, Stream stream, string templateFileName = null);
    }
}
