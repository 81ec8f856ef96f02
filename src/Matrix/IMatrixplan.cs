/*
 * Contract for a two-dimensional table whose cells are addressed either by row and column keys or
 * by integer positions. Most operations come in both forms. The ContainsRow and ContainsColumn
 * overloads with an out parameter link the two forms by returning a key's position. Row and column
 * objects are exposed alongside raw cell data.
 */
using System.Collections.Generic;

namespace Jalbeno.Framework.Matrix 
{
    public interface IMatrixplan<TRow, TCol, TData>
    {
        ICollection<TCol> ColumnKeys { get; }
        IEnumerable<MatrixplanColumn<TRow, TCol, TData>> Columns { get; }
        
        /// <summary>
        /// The out overload returns the key's position, which the ByIndex methods then accept.
        /// </summary>
        bool ContainsColumn(TCol column, out int colIndex);
        bool ContainsColumn(TCol column);
        bool ContainsRow(TRow row);
        bool ContainsRow(TRow row, out int rowIndex);
        bool DeleteColumnData(TCol column);
        bool DeleteColumnDataByIndex(int colIndex);
        /// <summary>
        /// The parameterless overload covers the whole table. The other Delete methods target one
        /// cell, row or column.
        /// </summary>
        bool DeleteData();
        bool DeleteData(TRow row, TCol column);
        bool DeleteDataByIndex(int rowIndex, int colIndex);
        bool DeleteRowData(TRow row);
        bool DeleteRowDataByIndex(int rowIndex);
        MatrixplanColumn<TRow, TCol, TData> GetColumn(TCol column);
        MatrixplanColumn<TRow, TCol, TData> GetColumnByIndex(int colIndex);
        TData[] GetColumnData(TCol column);
        TData[] GetColumnDataByIndex(int colIndex);
        TCol GetColumnKeyByIndex(int colIndex);        
        TData GetData(TRow row, TCol column);
        TData GetDataByIndex(int rowIndex, int colIndex);
        MatrixplanRow<TRow, TCol, TData> GetRow(TRow row);
        MatrixplanRow<TRow, TCol, TData> GetRowByIndex(int rowIndex);
        TData[] GetRowData(TRow row);
        TData[] GetRowDataByIndex(int rowIndex);
        TRow GetRowKeyByIndex(int rowIndex);
        int NumColumns { get; }
        int NumRows { get; }
        ICollection<TRow> RowKeys { get; }
        IEnumerable<MatrixplanRow<TRow, TCol, TData>> Rows { get; }
        void SetData(TRow row, TCol column, TData data);
        void SetDataByIndex(int rowIndex, int colIndex, TData data);
        /// <summary>
        /// This indexer takes TRow and TCol key values. Integer positions go through the ByIndex
        /// methods.
        /// </summary>
        TData this[TRow rowIndex, TCol columnIndex] { get; set; }
        /// <summary>
        /// The Try methods report success as a bool and return the cell through an out parameter.
        /// </summary>
        bool TryGetData(TRow row, TCol column, out TData data);
        bool TryGetDataByIndex(int rowIndex, int colIndex, out TData data);
        bool TrySetData(TRow row, TCol column, TData data);
        bool TrySetDataByIndex(int rowIndex, int colIndex, TData data);
    }
}
