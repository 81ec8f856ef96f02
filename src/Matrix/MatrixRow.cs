using System;
using System.Collections;
using System.Collections.Generic;


namespace Jalbeno.Framework.Matrix
{


    /// <summary>
    /// This class represents a row of a matrix.
    /// The  intention is e.g. to simplymafy the row-operations on a matrix.
    /// </summary>
    /// <typeparam name="T">The type parameter for the matix.</typeparam>
    
    public class MatrixRow<T>: IEnumerable<T>
    {
        /// <summary>
        /// A reference to the matrix; writes through this row change the matrix itself.
        /// </summary>
        private Matrix<T> m_matrix;
        private int       m_rowIndex;
        
        
        /// <summary>
        /// Constructs instances of this class.
        /// </summary>
        /// <param name="matrix">The matrix containing this row.</param>
        /// <param name="rowIndex">The row index of this matrix.</param>
        public MatrixRow(Matrix<T> matrix,int rowIndex) {
            
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            // The row index is checked against NumRows only here. It is not checked again if the
            // matrix is later changed.
            if (rowIndex < 0 || rowIndex >= matrix.NumRows)
                throw new ArgumentException("\"rowIndex\" is no valid rowindex for \"matrix\"");
            this.m_matrix   = matrix;
            
            this.m_rowIndex = rowIndex;
        }


        /// <summary>
        /// Gets the data contained by the matrix at the row given by the constructor
        /// and the column given by the indexer method.
        /// Or sets the data contained by the matrix at the row given by the constructor
        /// and the column given by the indexer method.
        /// </summary>
        public T this[ int colIndex ] {
            // Column bounds are not checked in this class; they are left to the matrix indexer.
            get {
                return m_matrix[m_rowIndex, colIndex];
            }
            set {
                m_matrix[m_rowIndex, colIndex] = value;
            }
        }

        /// <summary>
        /// Gets the number of columns in the "matrix".
        /// </summary>
        public int NumColumns {
            get {
                return m_matrix.NumColumns;
            }
        }

        /// <summary>
        /// Sets cell-data of the currently iterated column of this MatrixRow. 
        /// </summary>
        /// <param name="colIndex">The column in the row to get.</param>
        public void SetData(int colIndex,T data) {
            // SetData and GetData go through the indexer, so they behave exactly like it.
            this[colIndex] = data;
        }

        /// <summary>
        /// Gets cell-data of the currently iterated column. 
        /// </summary>
        /// <param name="colIndex">The column in the row to get.</param>
        /// <returns>The data in the given column.</returns>
        public T GetData(int colIndex){
            return this[colIndex];
        }

        /// <summary>
        /// Gets the row index of this MatrixRow.
        /// The row index is often used to access rows in the embbeded matrix object.
        /// </summary>
        public int RowIndex {
            get {
                return m_rowIndex;
            }
        }



        /// <summary>
        /// Gets the typed enumerator over the cell data in this row object.
        /// Note that this function is a generator, i.e. is has resumable execution.
        /// </summary>
        /// <returns>Row data object.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Deferred, like any iterator. NumColumns is read on every pass, so the loop follows
            // the matrix's current column count.
            for (int colIndex = 0; colIndex < NumColumns; colIndex++)
                yield return this[colIndex];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

    }
}
