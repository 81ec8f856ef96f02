using System;
using System.IO;
using System.Web;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jalbeno.Framework.C5;
using System.ComponentModel.DataAnnotations;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Framework.Matrix {

    public class Matrixplan<TRow, TCol, TData> : IMatrixplan<TRow, TCol, TData> {

        /// <summary>
        /// One shared zero-length array is returned for every miss. Its length is zero, so callers
        /// cannot write into it. A miss returns this array, never null.
        /// </summary>
        private readonly TData[] m_emptyDataArray = new TData[0];


        private Matrix<TData> m_daten;
        private HashedArrayList<TRow> m_rows;
        private HashedArrayList<TCol> m_cols;

        public Matrixplan(ICollection<TRow> rowKeys, 
            ICollection<TCol> colKeys)
        {
            Requires.NotNull(rowKeys, "rowKeys");
            Requires.NotNull(colKeys, "colKeys");

            m_rows = new HashedArrayList<TRow>(rowKeys.Count);
            m_rows.AddAll<TRow>(rowKeys);

            m_cols = new HashedArrayList<TCol>(colKeys.Count);
            m_cols.AddAll<TCol>(colKeys);

            // Sized from the key lists after they are filled, not from rowKeys.Count. The matrix
            // dimensions therefore match the stored keys even if the list kept fewer than it was
            // given.
            this.m_daten = new Matrix<TData>(m_rows.Count, m_cols.Count);
        }
        public Matrixplan(HashedArrayList<TRow> rowKeys, 
                          HashedArrayList<TCol> colKeys) 
        {
            Requires.NotNull(rowKeys, "rowKeys");
            Requires.NotNull(colKeys, "colKeys");

            // The lists themselves are stored and no copy is made here. The matrix is sized once
            // below, so keys added to these lists later would have no cells behind them.
            this.m_rows = rowKeys;
            this.m_cols = colKeys;

            this.m_daten = new Matrix<TData>(m_rows.Count, m_cols.Count);
        }

        public Matrixplan(IEnumerable<TRow> rowKeys, 
                          IEnumerable<TCol> colKeys)
        {
            Requires.NotNull(rowKeys, "rowKeys");
            Requires.NotNull(colKeys, "colKeys");

            m_rows = new HashedArrayList<TRow>();
            m_rows.AddAll<TRow>(rowKeys);

            m_cols = new HashedArrayList<TCol>();
            m_cols.AddAll<TCol>(colKeys);

            this.m_daten = new Matrix<TData>(m_rows.Count, m_cols.Count);
        }


        /// <summary>
        /// Leaves every field null. A subclass must assign data, rowkeys and colkeys before any
        /// other member runs, or the first lookup or count throws NullReferenceException.
        /// </summary>
        protected Matrixplan ()
        { }

        protected Matrix<TData> data {
            get { return m_daten; }
            set { m_daten = value; }
        }
        protected HashedArrayList<TRow> rowkeys {
            get { return m_rows; }
            set { m_rows = value; }
        }
        protected HashedArrayList<TCol> colkeys {
            get { return m_cols; }
            set { m_cols = value; }
        }

        #region IMatrixplan-Members

        #region Properties

        /// <summary>
        ///  Gets a read-only view of the row keys in the dictionary.
        /// Order preserving.
        /// </summary>
        public virtual ICollection<TRow> RowKeys {
            // A new wrapper is built on every call, so two calls never return the same instance.
            // Compare by contents, not by reference.
            get { return new GuardedList<TRow>(m_rows); }
        }

        /// <summary>
        ///  Gets a read-only view of the column keys in the dictionary.
        /// Order preserving.
        /// </summary>
        public virtual ICollection<TCol> ColumnKeys {
            get { return new GuardedList<TCol>(m_cols); }
        }

        /// <summary>
        /// Get the number of rows in this matrix.
        /// </summary>
        public int NumRows {
            // Counts come from the matrix, not from the key lists. Every index check below relies
            // on these two values. If a subclass assigns data of another size, key lookups and
            // index checks can disagree.
            get { return m_daten.NumRows; }
        }

        /// <summary>
        /// Gets the number of columns in this matrix.
        /// </summary>
        public int NumColumns {
            get { return m_daten.NumColumns; }
        }

        #endregion // Properties
        #region Indexer

        /// <summary>
        /// Gets or sets the <typeparamref name="TData"/> for the specified
        /// row and column keys.
        /// </summary>
        /// <value>
        /// The <typeparamref name="TData"/> of the specified
        /// row and column keys.
        /// </value>
        public TData this[TRow rowIndex, TCol columnIndex] {
            get { return GetData(rowIndex, columnIndex); }
            set { SetData(rowIndex, columnIndex, value); }
        }

        #endregion // Indexer
        #region enum

        /// <summary>
        /// Gets a enumberable to enumerate through all columns.
        /// </summary>
        public IEnumerable<MatrixplanColumn<TRow, TCol, TData>> Columns {
            get {
                // This is an iterator, so nothing runs until enumeration. NumColumns and the key
                // are read again on each step, which means a Clear during enumeration is seen by
                // later columns.
                for (int colIndex = 0; colIndex < NumColumns; colIndex++) {
                    yield return new MatrixplanColumn<TRow,
                                                      TCol,
                                                      TData>(this, 
                                                             GetColumnKeyByIndex(colIndex));
                }
            }
        }

        /// <summary>
        /// Gets a enumberable to enumerate through all rows.
        /// </summary>
        public IEnumerable<MatrixplanRow<TRow, TCol, TData>> Rows {
            get {
                // This is lazy like Columns. Each row object is built only when the enumerator
                // reaches it.
                for (int rowIndex = 0; rowIndex < NumRows; rowIndex++) {
                    yield return new MatrixplanRow<TRow, TCol, TData>(this, 
                                                                      GetRowKeyByIndex(rowIndex));
                }
            }
        }

        #endregion // enum 

        /// <summary>
        /// Clears all data from this matrix.
        /// </summary>
        public void Clear() {
            // Replaces the matrix instead of resetting its cells, and sizes it again from the key
            // lists (a plan without column keys, such as Zeitplan, keeps its column count).
            // DeleteData below resets the cells of the existing matrix and keeps its size.
            m_daten = new Matrix<TData>(m_rows.Count, m_cols != null ? m_cols.Count : NumColumns);
        }

        /// <summary>
        /// Tries to set the specified data to the corresponding cell.
        /// </summary>
        /// <param name="row">The row key.</param>
        /// <param name="column">The column key.</param>
        /// <param name="data">The data to set.</param>
        /// <returns>a bool indicating if setting the data succeded</returns>
        public bool TrySetData(TRow row, TCol column, TData data) {
            int rowIndex, colIndex;

            // The && stops after a missing row, so colIndex is only read when both keys were
            // found. An unknown or null key gives false, where SetData throws instead.
            if(ContainsRow(row, out rowIndex) && 
               ContainsColumn(column, out colIndex))
            {
                m_daten[rowIndex, colIndex] = data;
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Sets the specified data to the corresponding cell.
        /// </summary>
        /// <param name="row">The row key.</param>
        /// <param name="column">The column key.</param>
        /// <param name="data">The data to set.</param>
        public void SetData(TRow row, TCol column, TData data) {

            // For a value-type TRow this comparison is always false, so the check only fires for
            // reference or nullable keys.
            if(row == null) {
                throw new ArgumentNullException("row");
            }
            if(column == null) {
                throw new ArgumentNullException("column");
            }

            int rowIndex;
            // Null is rejected first so that a null key gives ArgumentNullException. ContainsRow
            // would otherwise turn it into this "not found" ArgumentException.
            if (!ContainsRow(row, out rowIndex)) {
                throw new ArgumentException(
                    string.Format("The row \"{0}\" was not found.",
                                  row),"row");
            }
            int colIndex;
            if (!ContainsColumn(column, out colIndex)) {
                throw new ArgumentException(
                    string.Format("The column \"{0}\" was not found.",
                                  column), "column");
            }
            

            m_daten[rowIndex, colIndex] = data;
        }

        /// <summary>
        /// Tries to set the specified data to the corresponding cell.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <param name="data">The data to set.</param>
        /// <returns>a bool indicating if setting the data succeded</returns>
        public bool TrySetDataByIndex(int rowIndex, int colIndex, TData data) {
            // Out-of-range indexes, including negative ones, give false instead of an exception.
            if(rowIndex >= 0 && rowIndex < NumRows && 
               colIndex >= 0 && colIndex < NumColumns) {
                m_daten[rowIndex, colIndex] = data;
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Sets the specified data to the corresponding cell.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <param name="data">The data to set.</param>
        public void SetDataByIndex(int rowIndex, int colIndex, TData data) {
            if(rowIndex < 0 || rowIndex >= NumRows) {
                // The upper bound in the message is exclusive. With 3 rows the valid indexes are 0
                // to 2, yet the message reads "between 0 and 3".
                throw new ArgumentOutOfRangeException ("rowIndex",
                    string.Format("The rowindex is {0} and have to be between 0 and {1}.",
                                  rowIndex,
                                  NumRows));
            }
            if(colIndex < 0 || colIndex >= NumColumns) {
                throw new ArgumentOutOfRangeException("colIndex",
                    string.Format("The columndindex is {0} and have to be between 0 and {1}.",
                                  colIndex,
                                  NumColumns));
            }
           

            m_daten[rowIndex, colIndex] = data;
        }

        /// <summary>
        /// Gets the specified data from the corresponding cell.
        /// </summary>
        /// <param name="row">The row key.</param>
        /// <param name="column">The column key.</param>
        /// <param name="data">The data to get.</param>
        /// <returns>a bool indicating if getting the data succeded</returns>
        public bool TryGetData(TRow row, TCol column, out TData data) {
            int rowIndex, columnIndex;
            if(ContainsRow(row, out rowIndex) && 
               ContainsColumn(column, out columnIndex)) 
            {
                data = m_daten[rowIndex, columnIndex]; 
                return true;
            }
            else {
                // The out value is always assigned, to default(TData) on a miss, as C# requires.
                data = default(TData);
                return false;
            }
        }

        /// <summary>
        /// Get the specified data from the corresponding cell.
        /// </summary>
        /// <param name="row">The row key.</param>
        /// <param name="column">The column key</param>
        /// <returns>the data in the cell, which may be default(TData) if the cell is undefined.</returns>
        [CanBeNull]
        public TData GetData(TRow row, TCol column) {
            if(row == null) {
                throw new ArgumentNullException("row");
            }
            if(column == null) {
                throw new ArgumentNullException("column");
            }

            int rowIndex;
            if (!ContainsRow(row, out rowIndex)) {
                throw new ArgumentException(
                    string.Format("The row \"{0}\" was not found.",
                                  row), "row");
            }
            int colIndex;
            if (!ContainsColumn(column, out colIndex)) {
                throw new ArgumentException(
                    string.Format("The column \"{0}\" was not found.",
                                  column), "column");
            }

            // An unset cell and a cell explicitly set to default(TData) return the same value. Use
            // TryGetData to tell a missing key apart from an empty cell.
            return m_daten[rowIndex, colIndex];
        }

        /// <summary>
        /// Gets the specified data from the corresponding cell.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <param name="data">The data to get.</param>
        /// <returns>a bool indicating if getting the data succeded</returns>
        public bool TryGetDataByIndex(int rowIndex, 
                                      int colIndex,
                                      out TData data) {
            if(rowIndex >= 0 && rowIndex < NumRows && 
               colIndex >= 0 && colIndex < NumColumns) {
                data = m_daten[rowIndex, colIndex];
                return true;
            }
            else {
                data = default(TData);
                return false;
            }
        }

        /// <summary>
        /// Get the specified data from the corresponding cell.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns>the data in the cell</returns>
        public TData GetDataByIndex(int rowIndex, int colIndex) {
            if(rowIndex < 0 || rowIndex >= NumRows) {
                throw new ArgumentOutOfRangeException("rowIndex",
                    string.Format("The rowindex is {0} and have to be between 0 and {1}.",
                                  rowIndex,
                                  NumRows));
            }
            if(colIndex < 0 || colIndex >= NumColumns) {
                throw new ArgumentOutOfRangeException("colIndex",
                    string.Format("The columndindex is {0} and have to be between 0 and {1}.",
                                  colIndex,
                                  NumColumns));
            }
            return m_daten[rowIndex, colIndex];
        }




        /// <summary>
        /// Get the specified data from the corresponding row.
        /// </summary>
        /// <param name="row">The row key.</param>
        /// <returns>An array which contains all data. The first element corresponds to the first column, the second element to the second column 
        /// and so one.</returns>
        public TData [] GetRowData(TRow row) {
            int rowIndex;
            if(ContainsRow(row, out rowIndex)) {
                return m_daten.GetRowData(rowIndex);
            }
            else {
                // An unknown or null key returns the empty array. A matrix with zero columns also
                // returns a zero-length array for a real row, so the length alone does not prove
                // the key exists.
                return m_emptyDataArray;
            }
        }



        /// <summary>
        /// Gets the row data by index.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        public TData[] GetRowDataByIndex(int rowIndex) {
            // An out-of-range index returns the shared empty array instead of throwing.
            if (rowIndex >= 0 && rowIndex < NumRows) {
                return m_daten.GetRowData(rowIndex);
            }
            else {
                return m_emptyDataArray;
            }
        }

        /// <summary>
        /// Gets the row data range by index.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public TData [] GetRowDataRangeByIndex(int rowIndex, 
                                               int start,
                                               int end)
        {
            if (rowIndex >= 0 && rowIndex < NumRows) {
                // Only the row index is checked here. start and end go to the matrix unchecked,
                // and their meaning and bounds are decided there.
                return m_daten.GetRowDataRange(rowIndex, start, end);
            }
            else {
                return m_emptyDataArray;
            }
        }


        /// <summary>
        /// Get the specified data from the corresponding col.
        /// </summary>
        /// <param name="column">The column key.</param>
        /// <returns>An array which contains all data. The first element corresponds to the first row, the second element to the second row 
        /// and so one.</returns>
        public TData [] GetColumnData(TCol column) {
            int colIndex;
            if(ContainsColumn(column, out colIndex)) {
                return m_daten.GetColumnData(colIndex);
            }
            else {
                return m_emptyDataArray;
            }
        }
        /// <summary>
        /// Gets the column data for the specifies index
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        public TData[] GetColumnDataByIndex(int colIndex) {
            // An out-of-range index returns the shared empty array instead of throwing.
            if(colIndex >= 0 && colIndex < NumColumns) {
                return m_daten.GetColumnData(colIndex);
            }
            else {
                return m_emptyDataArray;
            }
        }


        /// <summary>
        /// Gets the data from the column specified by the key.
        /// </summary>
        /// <param name="column">The column key.</param>
        /// <returns>An object wich provides all data from the column and can be used to set data in the inner matrix.</returns>
        public MatrixplanColumn<TRow, TCol, TData> GetColumn(TCol column) {
            // No key check is made here: the column's constructor throws for an unknown key.
            return new MatrixplanColumn<TRow, TCol, TData>(this, column);
        }

        /// <summary>
        /// Gets the data from the column specified by the index.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns>An object wich provides all data from the column and can be used to set data in the inner matrix.</returns>
        public MatrixplanColumn<TRow, TCol, TData> GetColumnByIndex(int colIndex) {
            if(colIndex < 0 || colIndex >= NumColumns) {
                throw new ArgumentOutOfRangeException("colIndex",
                    string.Format("The columndindex is {0} and have to be between 0 and {1}.",
                                  colIndex,
                                  NumColumns));
            }

            return new MatrixplanColumn<TRow, TCol, TData>(this, 
                                                           GetColumnKeyByIndex(colIndex));
        }


        /// <summary>
        /// Gets the data from the row specified by the key.
        /// </summary>
        /// <param name="row">The row key.</param>
        /// <returns>An object wich provides all data from the row and can be used to set data in the inner matrix.</returns>
        public MatrixplanRow<TRow, TCol, TData> GetRow(TRow row) {
            // No key check is made here, as with GetColumn: the row's constructor throws for an
            // unknown key.
            return new MatrixplanRow<TRow, TCol, TData>(this, row);
        }

        /// <summary>
        /// Gets the data from the row specified by the index.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns>An object wich provides all data from the row and can be used to set data in the inner matrix.</returns>
        public MatrixplanRow<TRow, TCol, TData> GetRowByIndex(int rowIndex) {
            if(rowIndex < 0 || rowIndex >= NumRows) {
                throw new ArgumentOutOfRangeException("rowIndex",
                    string.Format("The rowindex is {0} and have to be between 0 and {1}.",
                                  rowIndex,
                                  NumRows));
            }

            return new MatrixplanRow<TRow, TCol, TData>(this, 
                                                        GetRowKeyByIndex(rowIndex));
        }

        /// <summary>
        /// Deletes the specified data in the corresponding cell.
        /// </summary>
        /// <param name="row">The row key.</param>
        /// <param name="column">The column key.</param>
        /// <returns>the sucess status</returns>
        public bool DeleteData(TRow row, TCol column) {
            // Deleting writes default(TData) into the cell. An unknown or null key returns false
            // and nothing changes.
            return this.TrySetData(row, column, default(TData));
        }

        /// <summary>
        /// Deletes all data .
        /// </summary>
        /// <returns>the sucess status</returns>
        public bool DeleteData() {
            // Resets cells in place, so the same matrix instance and its dimensions are kept. This
            // method always returns true.
            for(int row = 0; row < NumRows; row++) {
                for(int col = 0; col < NumColumns; col++) {
                    m_daten[row, col] = default(TData);
                }
            }
            return true;
        }
        /// <summary>
        /// Deletes the specified data in the corresponding cell.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns>the sucess status</returns>
        public bool DeleteDataByIndex(int rowIndex, int colIndex) {
            // An out-of-range index returns false and nothing changes.
            return this.TrySetDataByIndex(rowIndex, colIndex, default(TData));
        }

        /// <summary>
        /// Deletes all data in a row .
        /// </summary>
        /// <param name="row">The row key</param>
        /// <returns>the sucess status</returns>
        public bool DeleteRowData(TRow row) {
            int rowIndex;
            if(ContainsRow(row, out rowIndex)) {
                // m_daten.NumColumns is the same value as NumColumns. Only the one row found by
                // key is reset.
                for(int col = 0; col < m_daten.NumColumns; col++) {
                    m_daten[rowIndex, col] = default(TData);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Deletes all data in a row .
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns>the sucess status</returns>
        public bool DeleteRowDataByIndex(int rowIndex) {
            if (rowIndex >= 0 && rowIndex < NumRows) {
                for(int col = 0; col < m_daten.NumColumns; col++) {
                    m_daten[rowIndex, col] = default(TData);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes all data in a col .
        /// </summary>
        /// <param name="column">The column key.</param>
        /// <returns>the sucess status</returns>
        public bool DeleteColumnData(TCol column) {
            int colIndex;
            if(ContainsColumn(column, out colIndex)) {
                // Only the one column found by key is reset. An unknown or null key returns false.
                for(int row = 0; row < m_daten.NumRows; row++) {
                    m_daten[row, colIndex] = default(TData);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Deletes all data in a col .
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns>the sucess status</returns>
        public bool DeleteColumnDataByIndex(int colIndex) {
            if (colIndex >= 0 && colIndex < NumColumns) {
                for(int row = 0; row < m_daten.NumRows; row++) {
                    m_daten[row, colIndex] = default(TData);
                }
                return true;
            }
            return false;
        }



        /// <summary>
        /// Determines whether the specified row key is in this matrix.
        /// </summary>
        /// <param name="row">The row key.</param>
        /// <param name="rowIndex">Index of row iff row is contained</param>
        /// <returns>
        /// 	<c>true</c> if the row key is contained; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool ContainsRow(TRow row, out int rowIndex) {
            // A null key reports -1 and false without asking the list, so null never reaches
            // IndexOf.
            if (row == null) {
                rowIndex = -1;
                return false;
            }

            // A negative result from IndexOf means the key is absent. This is the only test used
            // for membership.
            rowIndex = m_rows.IndexOf (row);
            return rowIndex >= 0;
        }

        /// <summary>
        /// Determines whether the specified row key is in this matrix.
        /// </summary>
        /// <param name="row">The row key.</param>
        /// <returns>
        /// 	<c>true</c> if the row key is contained; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool ContainsRow(TRow row) {
            // Unlike the overload with an index, this one has no null guard. A null key goes
            // straight to the list.
            return m_rows.Contains(row);
        }

        /// <summary>
        /// Determines whether the specified column key is in this matrix.
        /// </summary>
        /// <param name="column">The column key.</param>
        /// <param name="colIndex">Index of the col iff col is contained.</param>
        /// <returns>
        /// 	<c>true</c> if the column key is contained; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool ContainsColumn(TCol column, out int colIndex) {
            if (column == null) {
                colIndex = -1;
                return false;
            }

            colIndex = m_cols.IndexOf(column);
            return colIndex >= 0;
        }

        /// <summary>
        /// Determines whether the specified column key is in this matrix.
        /// </summary>
        /// <param name="column">The column key.</param>
        /// <returns>
        /// 	<c>true</c> if the column key is contained; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool ContainsColumn(TCol column) {
            return m_cols.Contains(column);
        }



        /// <summary>
        /// Gets the column key by a specific index.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        public virtual TCol GetColumnKeyByIndex(int colIndex) {
            // No range check here. An index outside the key list fails in the list itself. Columns
            // and Rows call this for every index below the matrix counts, so the key lists must be
            // at least that long.
            return colkeys[colIndex];
        }
        /// <summary>
        /// Gets the row key by a specific index.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        public virtual TRow GetRowKeyByIndex(int rowIndex) {
            return rowkeys[rowIndex];
        }

        #endregion // IMatrixplan-Members
    }
}
