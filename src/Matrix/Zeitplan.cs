using System;
using System.Collections.Generic;


using Jalbeno.Framework.Tools;
using Jalbeno.Framework.C5;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>
    /// Represents an matrix, where the colunms are dates.
    /// This kind of matrix provides mehods to acess the date-collumns by the day of the week they stand for.
    /// There are two type parameters: "RowType" for the rows and "CellType" for the used data type in the cells.
    /// </summary>
    public class Zeitplan<RowType, CellType> : Matrixplan<RowType, DateTime, CellType>
    {

        /// <summary>
        /// Nullable. All four constructors set both values, either directly or by chaining; the
        /// null branches in Von, Bis and GetColumnKeyByIndex cover instances where they remain
        /// unset.
        /// </summary>
        protected DateTime? m_von; //The start-date for this plan.
        protected DateTime? m_bis; //The end-date fro this plan.

        /// <summary>
        /// Creates an new object of this class.
        /// Start and enddate ar given by an plantime-Object and the rows are represented as a collection.
        /// </summary>
        /// <param name="period">The time period for this matrixplan.</param>
        /// <param name="rowKeys">The collection containing the keys for the rows.</param>
        public Zeitplan(Zeitraum period, System.Collections.Generic.ICollection<RowType> rowKeys ) : this(period.Start,period.End,rowKeys) {}

        /// <summary>
        /// Creates an new object of this class.
        /// Start and enddate ar given by an plantime-Object and the rows are represented as an generic-list.
        /// </summary>
        /// <param name="period">The time period for this matrixplan.</param>
        /// <param name="rowKeys">The list containing the keys for the rows.</param>
        public Zeitplan(Zeitraum period, HashedArrayList<RowType> rowKeys) : this(period.Start, period.End, rowKeys) { }

        /// <summary>
        /// Creates an new object of this class.
        /// Start and enddate ar given the method aparameters and the rows are represented as a collection.
        /// </summary>
        /// <param name="von"> The start-date of this plan.</param>
        /// <param name="bis">The end-date of this plan.</param>
        /// <param name="rowKeys">The collection containing the keys for the rows.</param>
        public Zeitplan(DateTime von, DateTime bis,System.Collections.Generic.ICollection<RowType> rowKeys) {
            if (rowKeys == null)
                throw new ArgumentNullException("rowKeys");

            // The time of day is dropped so that whole days are counted. A plan from 1 Mar 18:00
            // to 3 Mar 08:00 covers 1 to 3 Mar.
            m_von = von.Date;
            m_bis = bis.Date;

            // Equal dates are allowed and give a plan with a single day column.
            if( ((DateTime)m_von) > ((DateTime)m_bis) )
                throw new ArgumentException("\"von\" have to be before \"bis\"");

            // With colkeys null, column keys are computed from m_von and not stored, so ColumnKeys
            // throws for this plan.
            colkeys = null;
            // The caller's collection is copied into a new list. A HashedArrayList holds no
            // duplicates, so repeated keys are added only once and the row count can be smaller
            // than rowKeys.Count.
            rowkeys = new HashedArrayList<RowType>(rowKeys.Count);
            rowkeys.AddAll(rowKeys);

            // The column count is the number of days, counting both ends. For 1 to 3 Mar: 2 days
            // difference + 1 = 3 columns.
            data    = new Matrix<CellType>(rowkeys.Count, ((DateTime)m_bis).Subtract((DateTime)m_von).Days+1);
        }

        /// <summary>
        /// Creates an new object of this class.
        /// Start and enddate ar given the method aparameters and the rows are represented as an generic-list.
        /// </summary>
        /// <param name="von"> The start-date of this plan.</param>
        /// <param name="bis">The end-date of this plan.</param>
        /// <param name="rowKeys">The generic list containing the keys for the rows.</param>
        public Zeitplan(DateTime von, DateTime bis, HashedArrayList<RowType> rowKeys)
        {
            if (rowKeys == null)
                throw new ArgumentNullException("rowKeys");

            m_von = von.Date;
            m_bis = bis.Date;

            if (((DateTime)m_von) > ((DateTime)m_bis))
                throw new ArgumentException("\"von\" have to be before \"bis\"");

            colkeys = null;
            // Unlike the collection overload, this one stores the caller's list itself, not a
            // copy, while the matrix size is fixed here.
            rowkeys = rowKeys;

            data = new Matrix<CellType>(rowkeys.Count, ((DateTime)m_bis).Subtract((DateTime)m_von).Days + 1);
        }


        /// <summary>
        /// Gets the date representation of the start-date of this plan.
        /// </summary>
        public DateTime Von
        {
            get {
                if ((m_von)!=null)
                    return ((DateTime)m_von);
                else throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets the date representation of the end-date of this plan.
        /// </summary>
        public DateTime Bis
        {
            get {
                if ((m_bis)!=null)
                    return ((DateTime)m_bis);
                else throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Overrides the base class implementation.
        /// If this plan is matrix with a dynamical list "colkey" containing the column-Keys
        /// the implementation of the base class is used. Otherwise an InvalidOperationException is thrown.
        /// </summary>
        public override ICollection<DateTime> ColumnKeys
        {
            get {
                if(colkeys!=null)
                    return base.ColumnKeys;
                else
                    throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// Overrides the base class implementation.
        /// If this plan is matrix with a dynamical list "colkey" containing the column-Keys
        /// the implementation of the base class is used. Otherwise the methods calculates the indices from the given datum and the from- and to-dates.
        /// </summary>
        public override bool ContainsColumn(DateTime datum, out int colIndex)
        {
            
            if (colkeys != null)
                return base.ContainsColumn(datum, out colIndex);

            // The time of day is ignored. With a start of 1 Mar, a datum of 3 Mar 14:30 gives
            // index 2, and 28 Feb gives -1.
            colIndex    = datum.Date.Subtract((DateTime)m_von).Days;

            if (colIndex < 0 || colIndex >= NumColumns)
                return false;

            return true;
        }


        /// <summary>
        /// Overrides the base class implementation.
        /// If this plan is matrix with a dynamical list "colkey" containing the column-Keys
        /// the implementation of the base class is used. Otherwise the methods calculates the indices from the given datum and the from- and to-dates.
        /// </summary>
        public override bool ContainsColumn(DateTime datum)
        {
            if (colkeys != null)
                return base.ContainsColumn(datum);

            int colIndex;

            colIndex = datum.Date.Subtract((DateTime)m_von).Days;

            if (colIndex < 0 || colIndex >= NumColumns)
                return false;

            return true;
        }


        /// <summary>
        /// Overrides the base class implementation.
        /// If a start-date is set, the method calculates the date the passed index belongs to.
        /// Otherwise the implementation of the base class is used.
        /// </summary>
        public override DateTime GetColumnKeyByIndex(int colIndex)
        {
            // colIndex is not range-checked here. Any index maps to a date; for example, -1 gives
            // the day before Von.
            if ((m_von) != null)
                return ((DateTime)m_von).AddDays(colIndex);

            return base.GetColumnKeyByIndex(colIndex);
        }


    }

}
