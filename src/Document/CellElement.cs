using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Document;

namespace Jalbeno.Framework.Document
{
    /// <summary>
    /// Represents a table cell.
    /// </summary>
    public class CellElement : IElement, IXmlSerializable
    {
        #region Private fields

        private string m_commentText;
        private readonly int m_colIndex;
        private IList<IElement> m_childs;
        private double? m_width;
        private double? m_height;
        private int m_colSpan;
        private int m_rowSpan;
        private TsFormat m_format;
        private string m_formatString;
        private int m_textAngle;
        private TextElement m_textElement;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CellElement"/> class.
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="colIndex">Index of the col.</param>
        public CellElement(TsDocument doc, int colIndex)
            : this(doc, colIndex, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CellElement"/> class.
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <param name="format">The format.</param>
        public CellElement(TsDocument doc, int colIndex, string format)
        {
            SetValues(doc);
            m_colIndex = colIndex;
            FormatString = format;
            Tabstops = new List<Tabstop>();
        }

        private void SetValues(TsDocument doc)
        {
            Doc = doc;
            m_childs = new ElementCollection(this);
            m_colSpan = 1;
            m_rowSpan = 1;
        }

        #endregion

        #region Global rendering methods

        /// <summary>
        /// Gets the type of the renderer that should be used.
        /// </summary>
        /// <value></value><remarks>
        /// Implementors should return the element renderer interface type,
        /// e.g. <see cref="ITextElementRenderer"/>
        /// </remarks>
        public Type Renderer
        {
            get { return typeof(ITableElementRenderer); }
        }

        #endregion

        #region Consumer Methods & Properties		

        /// <summary>
        /// Gets or sets the comment text.
        /// </summary>
        /// <value>The comment text.</value>
        public string CommentText
        {
            get { return m_commentText; }
            set { m_commentText = value; }
        }

        /// <summary>
        /// Gets or sets the text of the element.
        /// </summary>
        /// <value></value>
        public string Text
        {
            get
            {
                // Multi-line text is held in the child TextElement.
                if (m_textElement != null) return m_textElement.Text;
                if (Value == null) return string.Empty;

                // FormatString is applied only to IFormattable values, with the current culture
                // (null provider). For example, 1234.5 with "N2" gives "1,234.50" in en-US.
                if (!string.IsNullOrEmpty(FormatString) && Value is IFormattable) return ((IFormattable)Value).ToString(FormatString, null);

                return Value.ToString();
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    return;

                // Only text with a newline goes to a child TextElement; single-line text is stored
                // as Value. Empty or null input is ignored, so Text cannot clear a cell.
                if (value.Contains(Environment.NewLine))
                {
                    if (m_textElement == null)
                    {
                        m_textElement = new TextElement(Doc);
                        ChildElements.Add(m_textElement);
                    }
                    // The child copies the cell's format so multi-line text renders like the cell.
                    // The Format setter keeps it in sync later.
                    m_textElement.Format = Format;
                    m_textElement.Text = value;
                    // Only one form is kept, so an earlier single-line value is dropped.
                    Value = null;
                }
                else
                {
                    // A single-line value replaces the earlier multi-line child, so only one form
                    // is kept.
                    if (m_textElement != null)
                    {
                        ChildElements.Remove(m_textElement);
                        m_textElement = null;
                    }
                    Value = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the format for this cell.
        /// </summary>
        /// <value></value>
        public TsFormat Format
        {
            get
            {
                // Each cell makes its own clone of the row format on first access, so changes here
                // do not reach the row. Row must be set by this time.
                if (m_format == null)
                {
                    m_format = Row.Format.Clone() as TsFormat;
                }

                return m_format;
            }
            set
            {
                m_format = value;

                if (m_textElement != null)
                {
                    m_textElement.Format = Format;
                }
            }
        }

        /// <summary>
        /// Gets the child elements.
        /// </summary>
        /// <value></value>
        public IList<IElement> ChildElements
        {
            get { return m_childs; }
        }

        /// <summary>
        /// Gets/sets the parent element
        /// </summary>
        public IElement ParentElement
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies whether the text in the cell should be wrapped if
        /// too long.
        /// </summary>
        public bool IsTextWrapped
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the document instance this element belongs to
        /// </summary>
        public TsDocument Doc
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the width of this instance.
        /// </summary>
        /// <value>The width.</value>
        public double Width
        {
            // Uses the column width unless one was set. Only a value that was set is written to
            // XML.
            get { return m_width.HasValue ? m_width.Value : Col.ColWidth; }
            set { m_width = value; }
        }

        /// <summary>
        /// Gets/sets the Height of this instance.
        /// </summary>
        /// <value>The Height.</value>
        public double Height
        {
            get { return m_height.HasValue ? m_height.Value : Row.RowHeight; }
            set { m_height = value; }
        }

        /// <summary>
        /// Gets a reference to the row element.
        /// </summary>
        public RowElement Row
        {
            get { return ParentElement as RowElement; }
        }

        /// <summary>
        /// Gets a reference to the col.
        /// </summary>
        public ColElement Col
        {
            // Needs ParentElement to be a RowElement in a table. Otherwise Row is null and this
            // throws rather than returning null.
            get { return Row.Table.Cols[m_colIndex]; }
        }

        /// <summary>
        /// Removes this instance from the table.
        /// </summary>
        public void Remove()
        {
            Row.Cells.Remove(this);
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Gets the XML.
        /// </summary>
        /// <value>The XML.</value>
        public string XmlName
        {
            get { return "cells"; }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public Type Type
        {
            get
            {
                return Value == null ? typeof(string) : Value.GetType();
            }
        }

        /// <summary>
        /// Gets or sets the format string.
        /// </summary>
        /// <value>The text format string.</value>
        public string FormatString
        {
            get
            {
                // A value set to an empty string still overrides the column format. Only null
                // falls back to it.
                if (m_formatString != null)
                {
                    return m_formatString;
                }
                // The check against null only helps when Row is set. Without a parent row, Col
                // throws before it is checked.
                if (Col != null && Col.FormatString != null)
                {
                    return Col.FormatString;
                }
                return string.Empty;
            }
            set { m_formatString = value; }
        }


        /// <summary>
        /// Gets/sets the number of cells to span across the table
        /// </summary>
        public int ColSpan
        {
            get { return m_colSpan; }
            set
            {
                m_colSpan = value;
                // Starts at 1 because slot ColIndex already holds this cell. For ColSpan 3 at
                // ColIndex 2, slots 3 and 4 point here. Row.Cells needs ColIndex + ColSpan - 1
                // slots, or the indexer fails.
                for (int i = 1; i < m_colSpan; i++)
                {
                    Row.Cells[ColIndex + i] = this;
                    if (RowSpan > 1)
                    {
                        // Also fills the covered columns of the rows below, so the order in which
                        // ColSpan and RowSpan are set does not matter. Lowering a span never
                        // clears slots that were filled before.
                        for (int j = 0; j < RowSpan; j++)
                        {
                            Row.Table.Rows[Row.Index + j].Cells[ColIndex + i] = this;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets/sets the RowSpan value.
        /// </summary>
        public int RowSpan
        {
            get { return m_rowSpan; }
            set
            {
                m_rowSpan = value;
                // Marks this cell in the same column of the next RowSpan - 1 rows. The table needs
                // at least Row.Index + RowSpan rows.
                for (int i = 1; i < m_rowSpan; i++)
                {
                    Row.Table.Rows[Row.Index + i].Cells[ColIndex] = this;
                    if (ColSpan > 1)
                    {
                        // j starts at 0, so column ColIndex is assigned again. Repeating it leaves
                        // the same reference.
                        for (int j = 0; j < ColSpan; j++)
                        {
                            Row.Table.Rows[Row.Index + i].Cells[ColIndex + j] = this;
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Gets the index of the Col with this cell.
        /// </summary>
        public int ColIndex
        {
            get { return m_colIndex; }
        }

        /// <summary>
        /// Gets/sets the value.
        /// </summary>
        /// <value>The value.</value>
        public object Value { get; set; }

        /// <summary>
        /// Gets or sets the text angle.
        /// </summary>
        public int TextAngle
        {
            get { return m_textAngle; }
            set
            {
                // Angles are limited to -90..90 inclusive.
                if (value < -90 || value > 90)
                    throw new ArgumentOutOfRangeException("value");

                m_textAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets the tabstops.
        /// </summary>
        /// <value>The tabstops.</value>
        public IList<Tabstop> Tabstops { get; private set; }

        #endregion

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            throw new NotSupportedException();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // All attributes are written before the first child element, as XmlWriter requires.
            // Counts use the current culture.
            writer.WriteAttributeString("colspan", ColSpan.ToString());
            writer.WriteAttributeString("rowspan", RowSpan.ToString());
            // A null Value is written as System.String.
            writer.WriteAttributeString("type", Type != null ? Type.FullName : string.Empty);
            writer.WriteAttributeString("colindex", ColIndex.ToString());
			writer.WriteAttributeString("format", FormatString);
            writer.WriteAttributeString("textangle", TextAngle.ToString());
            writer.WriteAttributeString("istextwrapped", IsTextWrapped.ToString());
            // Width and height are written only when set.
            if (m_width.HasValue)
            {
                writer.WriteAttributeString("width",
                                            m_width.Value.ToString(CultureInfo.InvariantCulture));
            }
            if (m_height.HasValue)
            {
                writer.WriteAttributeString("height",
                                            m_height.Value.ToString(CultureInfo.InvariantCulture));
            }

            SerializeHelper.WriteElement(writer, "format", Format);
            // Writes Text, single-line or the multi-line text of the child TextElement.
            writer.WriteElementString("text", Text);
        }

        #endregion

        /// <summary>
        /// Initialises the cell to write with a numeric value, so compliant with Excel.
        /// </summary>
        /// <param name="value">The numeric value to be written.</param>
        /// <param name="format">The format string used for text-rendering (ignored by Excel).</param>
        /// <remarks>This method initialises the cell format (in such a way the <i>local</i> format is not affected).</remarks>
        public void SetNumericValue(object value, string format = "N2")
        {
            Value = value;
            FormatString = format;
            // so right-alignment in the local format instance is not affected
            Format = (TsFormat)Format.Clone(); 
            Format.HorizontalAlignment = HAlign.Right;
        }
    }
}
