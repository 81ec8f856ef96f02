using System;
using System.Collections;
using System.Collections.Generic;


namespace Jalbeno.Framework.Matrix
{
    /// <summary>
    /// Represents a column in a matrix plan (Matrixplan), the counterpart of "MatrixplanRow".
    /// </summary>
    /// <typeparam name="TRow">The type of the key values for the rows.</typeparam>
    /// <typeparam name="TCol">The  type of the key values for the columns.</typeparam>
    /// <typeparam name="TData">The type of the data saved in this matrix.</typeparam>
    public class MatrixplanColumn<TRow,TCol,TData> : IEnumerable<TData>
    {
        /// <summary>
        /// A reference to the plan: every read and write through this column goes to the plan's own cells.
        /// </summary>
        private readonly Matrixplan<TRow, TCol, TData> m_matrixplan;
        private readonly TCol m_colKey;
        private readonly int m_colIndex;

        /// <summary>
        /// Creates an object of this class.
        /// </summary>
        /// <param name="matrixplan"> An instance of type "MatrixPlan".</param>
        /// <param name="colKey"> The column-key in the "matrixPlan".</param>
        public MatrixplanColumn(Matrixplan<TRow,TCol,TData> matrixplan, TCol colKey)
        {
            if (matrixplan == null) {
                throw new ArgumentNullException("matrixplan");
            }
            if (!matrixplan.ContainsColumn(colKey, out m_colIndex)) {
                throw new ArgumentException("\"colKey\" is an invalid columnindex for \"matrixplan\"");
            }
            m_colKey = colKey;
            m_matrixplan = matrixplan;
        }

        /// <summary>
        /// Gets or sets the value in the row given by "rowKey".
        /// </summary>
        public TData this[TRow rowKey] {
            get {
                return m_matrixplan[rowKey, m_colKey];
            }
            set {
                m_matrixplan[rowKey, m_colKey] = value;
            }
        }

        /// <summary>
        /// Gets the data of this column, one element per row.
        /// </summary>
        public TData[] GetRawData()
        {
            return m_matrixplan.GetColumnDataByIndex(m_colIndex);
        }

        /// <summary>
        /// Gets the column-key of this column.
        /// </summary>
        public TCol ColumnKey {
            get {
                return m_colKey;
            }
        }

        /// <summary>
        /// Gets the column-index of this column.
        /// </summary>
        public int ColumnIndex {
            get {
                return m_colIndex;
            }
        }

        /// <summary>
        /// Gets the typed enumerator for the cell data in this column.
        /// </summary>
        public IEnumerator<TData> GetEnumerator() {
            for (int rowIndex = 0; rowIndex < m_matrixplan.NumRows; rowIndex++) {
                yield return m_matrixplan.GetDataByIndex(rowIndex, m_colIndex);
            }
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

    }
}
