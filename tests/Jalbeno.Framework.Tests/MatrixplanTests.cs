/*
 * Exercises Matrixplan, a grid whose cells are addressed either by a row key and a column key or
 * by their positions, together with Zeitplan with its day columns and the index-based Matrix and
 * MatrixRow. Most tests start from NewPlan, write cells through one access path and read them back
 * through another. Whole grids are compared as text built by Cells. The tests pin down how misses
 * behave: Try and Delete members return false and change nothing, while getters throw
 * ArgumentNullException, ArgumentException or ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.C5;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    public class MatrixplanTests
    {
        /// <summary>
        /// Rows a and b and columns 10, 20 and 30, so row index 0 is a and column index 2 is 30;
        /// every cell starts as null.
        /// </summary>
        private static Matrixplan<string, int, string> NewPlan()
        {
            return new Matrixplan<string, int, string>(new[] { "a", "b" }, new[] { 10, 20, 30 });
        }

        /// <summary>
        /// Rows are joined with '|' and cells with ','. Each row enumerates its cells in column
        /// order, and string.Join writes null as an empty string, so an untouched 2 by 3 plan gives
        /// ",,|,,".
        /// </summary>
        private static string Cells<TCol>(Matrixplan<string, TCol, string> plan)
        {
            return string.Join("|", plan.Rows.Select(r => string.Join(",", r)));
        }

        [Fact]
        public void Plan_SetAndReadByKeyIndexRowsAndColumns()
        {
            var plan = NewPlan();
            plan["b", 20] = "b20";
            plan.SetDataByIndex(0, 2, "a30");
            // GetRow and GetColumn return views that write through to the plan, which is why the
            // whole-grid check below sees a10 and b30.
            plan.GetRow("a")[10] = "a10";
            plan.GetColumn(30)["b"] = "b30";

            Assert.Equal("b20", plan.GetDataByIndex(1, 1));
            Assert.Equal("a30", plan["a", 30]);
            // Traced: row a holds a10 at column 10, nothing at 20 and a30 at 30; row b holds
            // nothing at 10, then b20 and b30.
            Assert.Equal("a10,,a30|,b20,b30", Cells(plan));
            Assert.Equal(new[] { "a30", "b30" }, plan.GetColumnByIndex(2).GetRawData());
            Assert.Equal(new[] { null, "b20" }, plan.GetColumn(20));
            Assert.Equal(new[] { 10, 20, 30 }, plan.Columns.Select(c => c.ColumnKey));
            Assert.Equal(2, plan.GetColumn(30).ColumnIndex);
            // The range (1, 2) of row a yields the cells at columns 20 and 30, the first still
            // null.
            Assert.Equal(new[] { null, "a30" }, plan.GetRow("a").GetRawDataRange(1, 2));
        }

        [Fact]
        public void TryMembers_MissReturnFalseAndWriteNothing()
        {
            var plan = NewPlan();
            string data;
            // Each miss takes a different path: an unknown row key, an unknown column key, a row
            // index past the end and a negative column index.
            Assert.False(plan.TrySetData("x", 10, "v"));
            Assert.False(plan.TrySetData("a", 99, "v"));
            Assert.False(plan.TrySetDataByIndex(2, 0, "v"));
            Assert.False(plan.TrySetDataByIndex(0, -1, "v"));
            // None of the failed writes touched any cell.
            Assert.Equal(",,|,,", Cells(plan));

            plan["a", 10] = "a10";
            // On a miss the out value is reset to null, even though a10 exists elsewhere in row a.
            Assert.False(plan.TryGetData("a", 99, out data));
            Assert.Null(data);
            Assert.False(plan.TryGetDataByIndex(0, 3, out data));
            Assert.Null(data);
            Assert.True(plan.TryGetData("a", 10, out data));
            Assert.Equal("a10", data);
        }

        [Fact]
        public void NullAndUnknownKeys()
        {
            var plan = NewPlan();
            int index;
            // Null keys throw ArgumentNullException, unknown keys the broader ArgumentException,
            // and a column index past the end ArgumentOutOfRangeException.
            Assert.Throws<ArgumentNullException>(() => plan.GetData(null, 10));
            Assert.Throws<ArgumentNullException>(() => plan[null, 10] = "v");
            Assert.Throws<ArgumentException>(() => plan.GetData("x", 10));
            Assert.Throws<ArgumentException>(() => plan["a", 99] = "v");
            Assert.Throws<ArgumentException>(() => plan.GetRow("x"));
            Assert.Throws<ArgumentException>(() => plan.GetColumn(99));
            Assert.Throws<ArgumentOutOfRangeException>(() => plan.GetColumnByIndex(3));
            // ContainsRow answers false for null instead of throwing, and the out overload reports
            // index -1.
            Assert.False(plan.ContainsRow(null));
            Assert.False(plan.ContainsRow(null, out index));
            Assert.Equal(-1, index);
            // Unlike GetRow and GetColumn, the Get...Data readers give an empty sequence for an
            // unknown key or index instead of throwing.
            Assert.Empty(plan.GetRowData("x"));
            Assert.Empty(plan.GetColumnData(99));
            Assert.Empty(plan.GetRowDataByIndex(2));
        }

        /// <summary>
        /// The case number picks one lambda from the deletes array. Cases 0 to 6 hit existing cells
        /// and return true; cases 7 to 12 aim at an unknown key or an index out of range and must
        /// return false with the full grid left intact.
        /// </summary>
        [Theory]
        [InlineData(0, true, ",,|,,")]
        [InlineData(1, true, "a10,,a30|b10,b20,b30")]
        [InlineData(2, true, "a10,a20,a30|b10,,b30")]
        [InlineData(3, true, "a10,a20,a30|,,")]
        [InlineData(4, true, ",,|b10,b20,b30")]
        [InlineData(5, true, ",a20,a30|,b20,b30")]
        [InlineData(6, true, "a10,a20,|b10,b20,")]
        [InlineData(7, false, "a10,a20,a30|b10,b20,b30")]
        [InlineData(8, false, "a10,a20,a30|b10,b20,b30")]
        [InlineData(9, false, "a10,a20,a30|b10,b20,b30")]
        [InlineData(10, false, "a10,a20,a30|b10,b20,b30")]
        [InlineData(11, false, "a10,a20,a30|b10,b20,b30")]
        [InlineData(12, false, "a10,a20,a30|b10,b20,b30")]
        public void DeleteMethods_ResetOnlyTheirCells(int method, bool expected, string cells)
        {
            var plan = NewPlan();
            // Every cell gets its row key followed by its column key, for example a10 or b30, so
            // each reset cell shows up as an empty slot.
            foreach (var row in plan.RowKeys)
                foreach (var col in plan.ColumnKeys)
                    plan[row, col] = row + col;
            // Example: case 5 deletes column 10, emptying the first cell of both rows to give
            // ",a20,a30|,b20,b30"; case 0 clears every cell.
            Func<bool>[] deletes = {
                () => plan.DeleteData(), () => plan.DeleteData("a", 20), () => plan.DeleteDataByIndex(1, 1),
                () => plan.DeleteRowData("b"), () => plan.DeleteRowDataByIndex(0),
                () => plan.DeleteColumnData(10), () => plan.DeleteColumnDataByIndex(2),
                () => plan.DeleteData("x", 20), () => plan.DeleteDataByIndex(0, 3),
                () => plan.DeleteRowData("x"), () => plan.DeleteRowDataByIndex(-1),
                () => plan.DeleteColumnData(99), () => plan.DeleteColumnDataByIndex(3) };
            Assert.Equal(expected, deletes[method]());
            Assert.Equal(cells, Cells(plan));
        }

        [Fact]
        public void RowKeys_IsReadOnlyInOrder()
        {
            // RowKeys keeps the constructor order b, a rather than sorting, and is a read-only
            // ICollection: every mutator throws NotSupportedException and the keys stay as they
            // were.
            ICollection<string> keys = new Matrixplan<string, int, string>(new[] { "b", "a" }, new[] { 1 }).RowKeys;
            Assert.Equal(new[] { "b", "a" }, keys.ToArray());
            Assert.True(keys.IsReadOnly);
            Assert.Throws<NotSupportedException>(() => keys.Add("c"));
            Assert.Throws<NotSupportedException>(() => keys.Remove("a"));
            Assert.Throws<NotSupportedException>(() => keys.Clear());
            Assert.Equal(new[] { "b", "a" }, keys);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DuplicateKeys_Collapse(bool lazy)
        {
            // The same input is run once as ICollection and once as lazy Where sequences; both
            // paths drop the repeated a and 1, keeping first-occurrence order, so column 2 lands
            // at index 1.
            IEnumerable<string> rows = new[] { "a", "b", "a" };
            IEnumerable<int> cols = new List<int> { 1, 1, 2 };
            // The casts succeed because rows is an array and cols a List.
            var plan = lazy ? new Matrixplan<string, int, string>(rows.Where(k => true), cols.Where(k => true))
                            : new Matrixplan<string, int, string>((ICollection<string>)rows, (ICollection<int>)cols);
            plan["b", 2] = "x";
            Assert.Equal(new[] { "a", "b" }, plan.RowKeys);
            Assert.Equal(2, plan.NumColumns);
            Assert.Equal("x", plan.GetDataByIndex(1, 1));
        }

        [Fact]
        public void Zeitplan_DateColumnsIgnoreTimeOfDay()
        {
            // The period starts in the evening of its first day and ends in the morning of its
            // third, yet the plan gets one column per calendar day, three in all, and the row keys
            // a, b, a collapse to two rows.
            var plan = new Zeitplan<string, int>(
                new Zeitraum(new DateTime(2024, 3, 1, 18, 0, 0), new DateTime(2024, 3, 3, 8, 0, 0)), new[] { "a", "b", "a" });
            // This time of day is earlier than the period's start, yet it still lands in the first
            // day's column, since only the date part is matched.
            plan["a", new DateTime(2024, 3, 1, 8, 0, 0)] = 5;
            plan["b", new DateTime(2024, 3, 3, 14, 30, 0)] = 7;
            Assert.Equal(2, plan.NumRows);
            // Unset int cells read as 0, so a's 5 sits in column 0 and b's 7 in column 2.
            Assert.Equal("5,0,0|0,0,7", string.Join("|", plan.Rows.Select(r => string.Join(",", r))));
            // Column keys carry midnight, with no time of day.
            Assert.Equal(new DateTime(2024, 3, 2), plan.GetColumnKeyByIndex(1));
            Assert.Equal(new[] { 1, 2, 3 }, plan.Columns.Select(c => c.ColumnKey.Day));
            Assert.Equal(2, plan.GetColumn(new DateTime(2024, 3, 3, 23, 59, 0)).ColumnIndex);
            // Clear resets every cell to default, here 0.
            plan.Clear();
            Assert.Equal("0,0,0|0,0,0", string.Join("|", plan.Rows.Select(r => string.Join(",", r))));
        }

        [Theory]
        [InlineData(2, 29)]
        [InlineData(3, 4)]
        public void Zeitplan_DatesOutsideThePlan(int month, int day)
        {
            // Both cases lie one day outside this three-day plan, one before its first day and one
            // after its last; every lookup misses and GetColumn throws.
            var plan = new Zeitplan<string, int>(new DateTime(2024, 3, 1), new DateTime(2024, 3, 3), new[] { "a" });
            var date = new DateTime(2024, month, day, 12, 0, 0);
            int index;
            Assert.False(plan.ContainsColumn(date));
            Assert.False(plan.ContainsColumn(date, out index));
            Assert.False(plan.TrySetData("a", date, 1));
            Assert.Throws<ArgumentException>(() => plan.GetColumn(date));
        }

        [Fact]
        public void MatrixRow_ReadsAndWritesItsMatrixRow()
        {
            // Two rows and three columns; the MatrixRow wraps row 1, and reads through either side
            // agree because writes through the row reach the matrix.
            var matrix = new Matrix<int>(2, 3);
            var row = new MatrixRow<int>(matrix, 1);
            row[0] = 4;
            row.SetData(2, 6);
            matrix[0, 1] = 9;
            Assert.Equal(new[] { 4, 0, 6 }, row);
            // Column 1 holds the 9 written to row 0 and row 1's untouched 0.
            Assert.Equal(new[] { 9, 0 }, matrix.GetColumnData(1));
            Assert.Equal(new[] { 0, 6 }, matrix.GetRowDataRange(1, 1, 2));
            // GetRowData hands back an array whose changes do not reach the matrix, so the row
            // still reads 4.
            matrix.GetRowData(1)[0] = 100;
            Assert.Equal(4, row.GetData(0));
        }

        /// <summary>
        /// -1 and 2 lie just outside the two rows of the matrix, and the constructor rejects both.
        /// </summary>
        [Theory]
        [InlineData(-1)]
        [InlineData(2)]
        public void MatrixRow_RejectsRowOutsideMatrix(int rowIndex)
        {
            Assert.Throws<ArgumentException>(() => new MatrixRow<int>(new Matrix<int>(2, 3), rowIndex));
        }
    }
}
