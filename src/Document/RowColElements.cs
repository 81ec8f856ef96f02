using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Jalbeno.Framework.Document
{
    /// <summary>
    /// Represents a table row with one cell per column.
    /// </summary>
    public class RowElement : IElement
    {
        private double? m_rowHeight;

        /// <summary>
        /// Creates the row with cellCount cells; cell i has column index i and the row as parent.
        /// </summary>
        public RowElement(TsDocument doc, int cellCount, TableElement table)
        {
            Doc = doc;
            Table = table;
            Format = new TsFormat();
            Cells = new List<CellElement>(cellCount);
            for (int i = 0; i < cellCount; i++)
            {
                Cells.Add(new CellElement(doc, i) { ParentElement = this });
            }
        }

        public Type Renderer
        {
            get { return typeof(ITableElementRenderer); }
        }

        public string Text { get; set; }

        /// <summary>
        /// Gets the row format; each cell starts with a clone of it.
        /// </summary>
        public TsFormat Format { get; private set; }

        /// <summary>
        /// Gets the cells by column index; a slot covered by a span holds the spanning cell.
        /// </summary>
        public IList<CellElement> Cells { get; private set; }

        /// <summary>
        /// Returns a new list with each cell of this row once; cells spanning into this row from
        /// a row above and repeated slots of a column span are left out.
        /// </summary>
        public IList<IElement> ChildElements
        {
            get { return Cells.Where(c => c.Row == this).Distinct().ToList<IElement>(); }
        }

        public IElement ParentElement { get; set; }

        public TsDocument Doc { get; set; }

        public TableElement Table { get; private set; }

        /// <summary>
        /// Gets the position of the row in the table's rows.
        /// </summary>
        public int Index
        {
            get { return Table.Rows.IndexOf(this); }
        }

        /// <summary>
        /// Gets/sets the height; the table's DefaultRowHeight unless set.
        /// </summary>
        public double RowHeight
        {
            get { return m_rowHeight ?? Table.DefaultRowHeight; }
            set { m_rowHeight = value; }
        }

        public void Remove()
        {
            Table.Rows.Remove(this);
        }

        public string XmlName
        {
            get { return "row"; }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("height", RowHeight.ToString(CultureInfo.InvariantCulture));
            SerializeHelper.WriteElement(writer, "format", Format);
            SerializeHelper.WriteElements(writer, "cells", ChildElements);
        }
    }

    /// <summary>
    /// Represents a table column.
    /// </summary>
    public class ColElement : IElement
    {
        private double? m_colWidth;
        private readonly IList<IElement> m_childs;

        public ColElement(TsDocument doc)
        {
            Doc = doc;
            m_childs = new ElementCollection(this);
        }

        public Type Renderer
        {
            get { return typeof(ITableElementRenderer); }
        }

        public string Text { get; set; }

        public TsFormat Format { get; set; }

        public IList<IElement> ChildElements
        {
            get { return m_childs; }
        }

        /// <summary>
        /// Gets/sets the parent element, the table once the column is added to its Cols.
        /// </summary>
        public IElement ParentElement { get; set; }

        public TsDocument Doc { get; set; }

        /// <summary>
        /// Gets/sets the width; the table's DefaultColWidth unless set.
        /// </summary>
        public double ColWidth
        {
            get { return m_colWidth ?? ((TableElement)ParentElement).DefaultColWidth; }
            set { m_colWidth = value; }
        }

        /// <summary>
        /// Gets/sets the format string used by cells of this column that have none.
        /// </summary>
        public string FormatString { get; set; }

        public void Remove()
        {
            ((TableElement)ParentElement).Cols.Remove(this);
        }

        public string XmlName
        {
            get { return "col"; }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("width", ColWidth.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("format", FormatString);
        }
    }

    /// <summary>
    /// The rows of a table; a row added gets the table as parent.
    /// </summary>
    public class RowElementCollection : Collection<RowElement>
    {
        private readonly TableElement m_table;

        public RowElementCollection(TableElement table)
        {
            m_table = table;
        }

        public RowElementCollection(int capacity, TableElement table)
            : base(new List<RowElement>(capacity))
        {
            m_table = table;
        }

        protected override void InsertItem(int index, RowElement item)
        {
            item.ParentElement = m_table;
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// The columns of a table; a column added gets the table as parent.
    /// </summary>
    public class ColElementCollection : Collection<ColElement>
    {
        private readonly TableElement m_table;

        public ColElementCollection(int capacity, TableElement table)
            : base(new List<ColElement>(capacity))
        {
            m_table = table;
        }

        protected override void InsertItem(int index, ColElement item)
        {
            item.ParentElement = m_table;
            base.InsertItem(index, item);
        }
    }
}
