/*
 * Models a table in a TsDocument as a column collection, a row collection and a list of row
 * groups, and writes all of it to XML. Constructors create the columns first and then the rows,
 * and each new row is sized from the current column count. The table creates its row and column
 * collections and hands them out directly rather than as copies. Serialization only writes:
 * WriteXml emits size and header attributes, then the text, format, cols, rows and row groups
 * through SerializeHelper, and ReadXml throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Jalbeno.Framework.Properties;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Document
{
    /// <summary>保存一个表格的信息</summary>
    public class TableElement : IElement, IXmlSerializable
    {
        /// <summary>
        /// Assigned only in the constructor, so Rows is never null.
        /// </summary>
        private RowElementCollection m_rows;
        private ColElementCollection m_cols;
        /// <summary>
        /// Handed out directly through RowGroups, so callers add groups to this list.
        /// </summary>
        private IList<RowGroup> m_rowGroups;

        /// <summary>
        /// Creates a table with no columns and no rows.
        /// </summary>
        public TableElement( TsDocument doc ) : this( doc, 0 ) {}

        public TableElement(TsDocument doc, int colCount) : this(doc, colCount, 0) { }

        /// <summary>
        /// Columns are created before rows so that each new row gets one cell per column.
        /// </summary>
        public TableElement(TsDocument doc, int colCount, int rowCout)
        {
            m_cols = new ColElementCollection(colCount, this);
            // Columns are built with the doc argument because Doc is not yet assigned at this
            // point.
            for (int index = 0; index < colCount; index++)
            {
                m_cols.Add(new ColElement(doc));
            }
            // Default cell spacing is 1 on the top and left sides and 0 on the bottom and right.
            CellMargings = new TsMargins { Top = 1, Bottom = 0, Left = 1, Right = 0 };
            // Doc must be set before rows are added, since AddNewRow passes Doc into each
            // RowElement; moved below the row creation, the rows would get a null document.
            Doc = doc;
            DefaultRowHeight = -1;
            DefaultColWidth = 70;
            HeaderRowCount = 0;

            // A zero or negative row count takes the else branch and leaves an empty collection,
            // so a negative count never reaches the range check in AddNewRows.
            if (rowCout > 0)
            {
                m_rows = new RowElementCollection(rowCout, this);
                AddNewRows(rowCout);
            }
            else
            {
                m_rows = new RowElementCollection(this);
            }

            m_rowGroups = new List<RowGroup>();
            Format = new TsFormat();
        }

        /// <summary>
        /// Marks a run of rows by start index and length, with a split flag, and can only be
        /// written to XML, as three attributes.
        /// </summary>
        public class RowGroup : IXmlSerializable
        {
            public int StartIndex { get; set; }

            public int Length { get; set; }

            public bool CanSplit { get; set; }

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
                writer.WriteAttributeString("StartIndex", StartIndex.ToString());
                writer.WriteAttributeString("Length", Length.ToString());
                // bool.ToString writes "True" or "False" with a capital letter.
                writer.WriteAttributeString("CanSplit", CanSplit.ToString());
            }
        }

        /// <summary>
        /// Returns the interface type ITableElementRenderer, not a renderer instance.
        /// </summary>
        public Type Renderer
        {
            get { return typeof (ITableElementRenderer); }
        }

        public string Text { get; set; }

        public TsFormat Format { get; set; }

        public IList<RowGroup> RowGroups
        {
            get { return m_rowGroups; }
        }

        /// <summary>
        /// Builds a new list of the rows on each call, and columns are not included; adding to or
        /// removing from the returned list leaves Rows unchanged.
        /// </summary>
        public IList<IElement> ChildElements
        {
            get
            {
                var list = new List<IElement>(m_rows.Count);
                for (int i = 0; i < m_rows.Count; i++)
                {
                    list.Add(m_rows[i]);
                }
                return list;
            }
        }

        public IElement ParentElement
        { get; set; }

        public TsDocument Doc { get; set; }

        /// <summary>
        /// 将该IElement从父节点中移除
        /// </summary>
        public void Remove()
        {
            // Does nothing when there is no parent; otherwise the element is removed from whatever
            // list the parent's ChildElements returns.
            if (ParentElement != null)
            {
                ParentElement.ChildElements.Remove(this);
            }
        }

        public string XmlName
        {
            get { return "table"; }
        }


        /// <summary>
        /// Floor of the summed column widths: columns of 70.5 and 70.7 sum to 141.2 and give 141;
        /// with no columns the width is 0. Setting it throws.
        /// </summary>
        public int Width
        {
            get
            {
                double width = 0.0;
                foreach (ColElement col in m_cols)
                {
                    width += col.ColWidth;
                }
                return (int)Math.Floor(width);
            }
            set { throw new NotSupportedException(); }
        }

        public int Height { get; set; }

        public RowElementCollection Rows
        {
            get { return m_rows; }
        }


        public ColElementCollection Cols
        {
            get { return m_cols; }
        }


        public double DefaultRowHeight { get; set; }

        /// <summary>设置默认列宽</summary>
        public double DefaultColWidth { get; set; }

        /// <summary>表头的行数</summary>
        public int HeaderRowCount { get; set; }

        /// <summary>
        /// 将此表的表头作为每一页的页眉
        /// </summary>
        public bool UseHeaderAsPrintTitle { get; set; }

        /// <summary>
        /// 分页是冻结表头
        /// </summary>
        public bool FreezeHeaderPanes { get; set; }

        /// <summary>
        /// 打印时分页是，重复表头的前几列
        /// </summary>
        public int HeaderColumnCount { get; set; }

        /// <summary>增加一行并返回</summary>
        public RowElement AddNewRow()
        {
            // Each row is built with the current column count and this table as its owner, then
            // added to Rows.
            var row = new RowElement(Doc, m_cols.Count, this);
            m_rows.Add(row);
            return row;
        }


        /// <summary>增加newRows行</summary>
        public RowElement[] AddNewRows(int numRows)
        {
            // A count of zero returns an empty array; a negative count throws before any row is
            // added.
            if (numRows < 0)
            {
                throw new ArgumentOutOfRangeException("numRows");
            }
            // The array holds the new rows in the order they were added.
            var retval = new RowElement[numRows];
            for (int i = 0; i < numRows; i++)
            {
                retval[i] = AddNewRow();
            }
            return retval;
        }


        /// <summary>
        /// 表格中的每一个格子的之间的间距值，这个值仅适用于表格，每一个列中的Margins会保留原始的值
        /// </summary>
        public TsMargins CellMargings { get; set; }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Attributes come first because XmlWriter accepts them only before any child content;
        /// width is computed from Cols, not stored.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("width", Width.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("height", Height.ToString(CultureInfo.InvariantCulture));
            // Doubles use the invariant culture so the decimal separator is always a point, and
            // 70.5 is written as "70.5".
            writer.WriteAttributeString("defaultrowheight", DefaultRowHeight.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("defaultcolwidth", DefaultColWidth.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("headerrowcount", HeaderRowCount.ToString());

            // A null Text still writes an empty Text element.
            writer.WriteElementString("Text",Text);
            SerializeHelper.WriteElement(writer, "format", Format);
           
            // Cols and Rows use the IElement overload, which names each child by its XmlName; row
            // groups use the IXmlSerializable overload, with every child named rowgroup.
            SerializeHelper.WriteElements(writer, "cols",Cols);
            SerializeHelper.WriteElements(writer,"rows",Rows);
            SerializeHelper.WriteElements(writer, "rowgroups","rowgroup",RowGroups.OfType<IXmlSerializable>());
        }
    }

   /// <summary>
   /// Each helper wraps its content in a matching start and end element, so the output stays
   /// balanced even when the content is null or empty.
   /// </summary>
   static class SerializeHelper
    {
        public static void WriteElement(XmlWriter writer, string elementName, IXmlSerializable element)
        {
            writer.WriteStartElement(elementName);
            // A null element still yields an empty wrapper, such as <format />.
            if (element != null)
            {
                element.WriteXml(writer);
            }
            writer.WriteEndElement();
        }

        internal static void WriteFont(XmlWriter writer, System.Drawing.Font font)
        {
            writer.WriteStartElement("font");

            // A null font writes an empty font element with no attributes; size uses the invariant
            // culture, and style and unit go through GetXmlEnum.
            if (font != null)
            {
                writer.WriteAttributeString("name", font.Name);
                writer.WriteAttributeString("size", font.Size.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("style", font.Style.GetXmlEnum());
                writer.WriteAttributeString("unit", font.Unit.GetXmlEnum());
            }

            writer.WriteEndElement();
        }

        internal static void WriteElements(XmlWriter writer, string elementName, IEnumerable<IElement> elements)
        {
            writer.WriteStartElement(elementName);

            if (elements != null)
            {
                // Null entries are skipped; each remaining element opens a tag named by its own
                // XmlName, and its WriteXml writes the content inside that tag.
                foreach (var element in elements.Where(e => e != null))
                {
                    writer.WriteStartElement(element.XmlName);

                    element.WriteXml(writer);

                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
        }


        /// <summary>
        /// Works like the IElement overload, except that every child gets the same elementName,
        /// because IXmlSerializable carries no name of its own.
        /// </summary>
        public static void WriteElements(XmlWriter writer, string elementsName,string elementName, IEnumerable<IXmlSerializable> elements)
        {
            writer.WriteStartElement(elementsName);

            if (elements != null)
            {
                foreach (var element in elements.Where(e => e != null))
                {
                    writer.WriteStartElement(elementName);

                    element.WriteXml(writer);

                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
        }
    }


}
