using System;


namespace Jalbeno.Framework.Matrix
{
    /// <summary>
    /// A matrix with a fixed number of rows and columns.
    /// </summary>
    /// <typeparam name="T">The type of the data in the cells.</typeparam>
    public class Matrix<T>
    {
        private readonly T[,] m_cells;

        /// <summary>
        /// Creates a matrix of numRows x numColumns cells, each holding default(T).
        /// </summary>
        /// <param name="numRows">The number of rows.</param>
        /// <param name="numColumns">The number of columns.</param>
        public Matrix(int numRows, int numColumns) {
            m_cells = new T[numRows, numColumns];
        }

        /// <summary>
        /// Gets the number of rows in this matrix.
        /// </summary>
        public int NumRows {
            get {
                return m_cells.GetLength(0);
            }
        }

        /// <summary>
        /// Gets the number of columns in this matrix.
        /// </summary>
        public int NumColumns {
            get {
                return m_cells.GetLength(1);
            }
        }

        /// <summary>
        /// Gets or sets the data in the cell at "row" and "col".
        /// </summary>
        public T this[int row, int col] {
            get {
                return m_cells[row, col];
            }
            set {
                m_cells[row, col] = value;
            }
        }

        /// <summary>
        /// Gets the data of the row "row" as a new array.
        /// </summary>
        public T[] GetRowData(int row) {
            return GetRowDataRange(row, 0, NumColumns - 1);
        }

        /// <summary>
        /// Gets the data of the row "row" from column "start" to column "end" (both included) as a new array.
        /// </summary>
        public T[] GetRowDataRange(int row, int start, int end) {
            T[] result = new T[end - start + 1];
            for (int col = start; col <= end; col++) {
                result[col - start] = m_cells[row, col];
            }
            return result;
        }

        /// <summary>
        /// Gets the data of the column "col" as a new array.
        /// </summary>
        public T[] GetColumnData(int col) {
            T[] result = new T[NumRows];
            for (int row = 0; row < NumRows; row++) {
                result[row] = m_cells[row, col];
            }
            return result;
        }
    }
}
