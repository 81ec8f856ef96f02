using System;
using System.Collections;
using System.Collections.Generic;


namespace Jalbeno.Framework.Matrix
{




    /// <summary>
    /// Represents an data item in a matrix plan (Matrixplan).
    /// This kind of row can be get by the indexer of "Matrixplan".
    /// </summary>
    /// <typeparam name="TRow">The type of the key values for the rows.</typeparam>
    /// <typeparam name="TCol">The  type of the key values for the columns.</typeparam>
    /// <typeparam name="TData">The type of the data saved in this matrix.</typeparam>
    public class MatrixplanRow<TRow,TCol,TData> : IEnumerable<TData>
    {
        /// <summary>
        /// A reference to the plan, not a copy of its data: every read and write through this row
        /// goes to the plan's own cells.
        /// </summary>
        private readonly Matrixplan<TRow, TCol, TData> m_matrixplan;
        private readonly TRow m_rowKey;
        /// <summary>
        /// Resolved once, in the constructor. The index-based members use this cached value, while
        /// the key-based members pass m_rowKey to the plan on every call.
        /// </summary>
        private readonly int m_rowIndex;

        /// <summary>
        /// Creates an object of this class.
        /// </summary>
        /// <param name="matrixplan"> An instance of type "MatrixPlan".</param>
        /// <param name="rowKey"> The raw-key in the "matrixPlan".</param>
        public MatrixplanRow(Matrixplan<TRow,TCol,TData> matrixplan, TRow rowKey) 
        {
            // Checked first, because the next statement calls into the plan.
            if (matrixplan == null) {
                throw new ArgumentNullException("matrixplan");
            }
            // ContainsRow both validates the key and fills m_rowIndex through its out parameter.
            // If the key is unknown, the constructor throws before either remaining field is set.
            if (!matrixplan.ContainsRow(rowKey,out m_rowIndex)) {
                throw new ArgumentException("\"rowKey\" is an invalid rowindex for \"matrixplan\"");
            }
            m_rowKey = rowKey;
            m_matrixplan = matrixplan;
        }

        /// <summary>
        /// Gets the value in the row given by "colKey"
        /// Or sets a new value to the row given by "colKey"
        /// </summary>
        public TData this[TCol colKey] {

            // This row adds no column check of its own; how an unknown colKey is handled is left
            // to the plan's indexer.
            get {
                return m_matrixplan[m_rowKey, colKey];
            }
            set {
                m_matrixplan[m_rowKey, colKey] = value;
            }
        }

        /// <summary>
        /// Uses the row index fixed at construction rather than looking up the row key again.
        /// </summary>
        public TData[] GetRawData()
        {
            return m_matrixplan.GetRowDataByIndex(m_rowIndex);
        }

        /// <summary>
        /// Passes start and end unchanged to the plan, together with the cached row index.
        /// </summary>
        public TData[] GetRawDataRange(int start, int end) {
            return m_matrixplan.GetRowDataRangeByIndex(m_rowIndex,start,end);
        }

        /// <summary>
        /// Gets the number of columns in this matrix.
        /// </summary>
        public int NumColumns {
            get {
                return m_matrixplan.NumColumns;
            }
        }


        /// <summary>
        /// Gets all column-Keys of this matrix.
        /// </summary>
        public System.Collections.Generic.ICollection<TCol> ColumnKeys {
            get {
                return m_matrixplan.ColumnKeys;
            }
        }


        /// <summary>
        /// Gets the row-key of this row
        /// </summary>
        public TRow RowKey {
            get {
                return m_rowKey;
            }
        }

        /// <summary>
        /// Gets the row-index of this row.
        /// </summary>
        public int RowIndex {
            get {
                return m_rowIndex;
            }
        }

        /// <summary>
        /// Sets data for the row in this matrix, column "colKey".
        /// This method calls the method "setData(rowKey,colKey,data)" of the matrixplan table contained by this row type. 
        /// </summary>
        /// <param name="colKey"> The column-key of the cell to set.</param>
        /// <param name="data">The data to write to the cell.</param>
        public void SetData(TCol colKey,TData data) {
            m_matrixplan.SetData(m_rowKey, colKey, data);
        }

        /// <summary>
        /// Gets data for the row in this matrix, column "colKey".
        /// This method calls the method "getData(rowKey,colKey)" or the matrixplan table contained by this row type.
        /// </summary>
        /// <param name="colKey">The columnt-key of the cell to read.</param>
        public TData GetData( TCol colKey ) {
            return m_matrixplan.GetData(m_rowKey, colKey);
        }

        /// <summary>
        /// Sets data for the currently iterated column in the matrixplan for the passed row.
        /// If the column is not containing in the matrixplan, nothing happens (see return-value).
        /// This method calls the method "trySetData(rowKey,colKey,data)" or the matrixplan table contained by this row type. 
        /// </summary>
        /// <param name="colKey"> The column-key of the cell to set.</param>
        /// <param name="data">The data to write to the cell.</param>
        /// <returns>"True", if the seting was performed. "False", if nothing was probably done.</returns>
        public bool TrySetData(TCol colKey, TData data) {
            return m_matrixplan.TrySetData(m_rowKey, colKey, data);
        }

        /// <summary>
        /// Tries to get the data for the passed rows and columns.
        /// If one or both indices are not containing in this matrix, nothing happens (see return-value).
        /// This method calls the method "tryGetData(rowKey,colKey,out data)" or the matrixplan table contained by this row type.
        /// </summary>
        /// <param name="colKey"> The column-key of the cell to read.</param>
        /// <param name="data"> Receives the data in the cell, if the call success.</param>
        /// <returns>"True", if the getting was performed. "False", if nothing was probably done.</returns>
        public bool TryGetData( TCol colKey, out TData data) {
            return m_matrixplan.TryGetData(m_rowKey, colKey, out data);
        }


        /// <summary>
        /// Sets data for the row in this matrix, column "colIndex".
        /// This method calls the method "setDataByIndex(rowIndex,colIndex,data)" of the matrixplan table contained by this row type. 
        /// </summary>
        /// <param name="colIndex">The column-index of the cell to set.</param>
        /// <param name="data">The data to write to the cell.</param>
        public void SetDataByIndex(int colIndex, TData data) {
            m_matrixplan.SetDataByIndex(m_rowIndex,colIndex,data);
        }

        /// <summary>
        /// Sets data for the currently iterated column in the matrixplan for the row.
        /// If the column is not containing in this matrixplan, nothing happens (see return-value).
        /// This method calls the method "trySetDataByIndex(rowIndex,colIndex,data)" or the matrixplan table contained by this row type. 
        /// </summary>
        /// <param name="colIndex">The column-index of the cell to set.</param>
        /// <param name="data">The data to write to the cell.</param>
        /// <returns>"True", if the seting was performed. "False", if nothing was probably done.</returns>
        public bool TrySetDataByIndex(int colIndex, TData data) {
            return m_matrixplan.TrySetDataByIndex(m_rowIndex, colIndex, data);
        }

        /// <summary>
        /// Gets data for the row in this matrix, column "colIndex".
        /// This method calls the method "getDataByIndex(rowIndex,colIndex)" or the matrixplan table contained by this row type.
        /// </summary>
        /// <param name="colIndex">The columnt-index of the cell to read.</param>
        public TData GetDataByIndex( int colIndex) {
            return m_matrixplan.GetDataByIndex(m_rowIndex,colIndex);
        }

        /// <summary>
        /// Tries to get the data for the passed column. If index is not containing in this matrixplan, nothing happens (see return-value).
        /// This method calls the method "tryGetDataByIndex(rowIndex,colIndex,out data)" or the matrixplan table contained by this row type.
        /// </summary>
        /// <param name="colIndex"> The column-index of the cell to read.</param>
        /// <param name="data"> Receives the data in the cell, if the call success.</param>
        /// <returns>"True", if the getting was performed. "False", if nothing was probably done.</returns>
        public bool TryGetDataByIndex(int colIndex, out TData data) {
            return m_matrixplan.TryGetDataByIndex(m_rowIndex, colIndex, out data);
        }

        /// <summary>
        /// Gets the column index for the passed column-key "colKey".
        /// If the passed key is invalid, "-1" is returned.
        /// </summary>
        /// <param name="colData">The column key to get the column index for.</param>
        /// <returns>The requested column index or "-1" if the passed key is invalid</returns>
        public int GetColumnIndex(TCol colData)
        {
            // Receives the column index only when ContainsColumn returns true.
            int colIndex;
            if (m_matrixplan.ContainsColumn(colData, out colIndex))
            {
                return colIndex;
            }
            else
            {
                // -1 can serve as the "not found" marker because valid column indices start at 0.
                return -1;
            }

        }

        /// <summary>
        /// Gets the typed enumerator for the cell data in this row.
        /// </summary>
        public IEnumerator<TData> GetEnumerator() {
            // The body runs lazily, one step per MoveNext. NumColumns is read again before each
            // step, and each cell is fetched by index, not by key.
            for (int colIndex = 0; colIndex < NumColumns; colIndex++) {
                yield return GetDataByIndex(colIndex);
            }
        }

        /// <summary>
        /// The non-generic enumerator yields the same sequence as the typed one.
        /// </summary>
        System.Collections.IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

    }
}
