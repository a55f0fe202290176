using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    /// <summary>
    /// Represents a collection of <see cref="VisibleMonth"/> objects.
    /// </summary>
    public class VisibleMonths : Infragistics.Shared.SubObjectsCollectionBase
    {
        /// <summary>
        /// Only the starting size of the backing store; the collection grows beyond it.
        /// </summary>
        private const int initialCapacity = 4;

        #region Private Members

        private UltraMonthViewMultiBase owningControl = null;

        #endregion

        internal VisibleMonths(UltraMonthViewMultiBase owningControl)
        {
            if (owningControl == null)
            {
                throw new ArgumentNullException();
            }

            this.owningControl = owningControl;
        }

        #region VisibleMonths Base Class Overrides

        /// <summary>
        /// Protected.  Specifies whether the collection is read/write or read only.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }		

        /// <summary>
        /// Protected.  Specifies the initial capacity of the collection.
        /// </summary>
        /// <remarks>This number specifies the initial number of items the array will be able to hold
        /// without resizing; it is not a fixed number.</remarks>
        protected override int InitialCapacity
        {
            get { return VisibleMonths.initialCapacity; }
        }

        /// <summary>
        /// Retrieves an object array containing all of the items in the collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">Since this property is backed by a protected read-only member of the
        /// base class, this property cannot be set.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override object[] All
        {
            get
            {
                return base.All;
            }
            set
            {
                // The contents are managed only through Reset.
                throw new NotSupportedException();
            }
        }
        #endregion

        /// <summary>
        /// Gets the <see cref="VisibleMonth"/> object at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public VisibleMonth this[int index]
        {
            get 
            {
                if (index < 0 || index >= this.Count)
                {
                    throw new ArgumentOutOfRangeException();
                }

                return (VisibleMonth)base.GetItem(index);
            }
        }

        /// <summary>
        /// Gets the <see cref="VisibleMonth"/> object at the specified row and column.
        /// </summary>
        /// <param name="row">The zero-based row.</param>
        /// <param name="col">The zero-based column.</param>
        /// <returns></returns>
        public VisibleMonth this[int row, int col]
        {
            get 
            { 
                // The single-index indexer below still enforces the range 0..Count-1 on the
                // computed index.
                if (row * col >= this.Count || row * col < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                Size dimensions = this.owningControl.MonthDimensionsResolved;

                if (this.owningControl.MonthOrientation == MonthOrientation.AcrossThenDown)
                {
                    // Across then down: Width 3, row 1, col 2 gives index 5.
                    return this[row * dimensions.Width + col];
                }
                else
                {
                    // Down then across: Height 2, row 1, col 2 gives index 5.
                    return this[col * dimensions.Height + row];
                }
            }
        }

		/// <summary>
		/// Resets the visible months
		/// </summary>
		internal void Reset()
        {
            // A zero dimension means no months are shown. The collection is emptied, but listeners
            // are still notified.
            if (this.owningControl.MonthDimensionsResolved.Width == 0 || 
                this.owningControl.MonthDimensionsResolved.Height == 0)
            {
                this.InternalClear();
                this.owningControl.FireOnVisibleMonthsChanged();
                return;
            }

            // One month per grid cell, for example 3 x 2 gives 6.
            int iCnt = this.owningControl.MonthDimensionsResolved.Width * this.owningControl.MonthDimensionsResolved.Height;
            DateTime dt = new DateTime(this.owningControl.FirstMonth.Year.YearNumber, this.owningControl.FirstMonth.MonthNumber, 1);

            try
            {
                // Used only as a probe, and the result is discarded. If the range would pass
                // DateTime.MaxValue the call throws, and the start is moved back so all iCnt
                // months fit below that limit.
                dt.AddMonths(iCnt);
            }
            catch (ArgumentException)
            {
                DateTime maxdt = DateTime.MaxValue;
                dt = maxdt.AddMonths(-iCnt);
            }

            for (int i = 0; i < iCnt; i++)
            {
                Month month = this.owningControl.CalendarInfo.GetMonth(dt.Month, dt.Year);

                // Existing VisibleMonth objects are reused in place, and new ones are created only
                // when the grid has grown.
                if (i < this.Count)
                {
                    this[i].Reset(month, i);
                }
                else
                {
                    this.InternalInsert(i, new VisibleMonth(month, i, this.owningControl));
                }

                if (i < iCnt)
                {
                    dt = dt.AddMonths(1);
                }
            }

            // Surplus items are removed from the end backwards so the remaining indexes stay
            // valid. Each one is disposed before it is removed.
            for (int i = this.Count - 1; i >= iCnt; i--)
            {
                this[i].Dispose();
                this.InternalRemove(i);
            }

            // Fired once, after the collection is fully rebuilt.
            this.owningControl.FireOnVisibleMonthsChanged();
		}

        /// <summary>
        /// Copies the contents of this collection to the specified target collection.
        /// </summary>
        /// <param name="array">The array to add the items to.</param>
        /// <param name="index">The start index within the target array.</param>
        /// <remarks>
        /// <p class="body">This method copies the contents of this collection to the 
        /// specified target collection. The specified collection must be a one 
        /// dimensional array compatible with the type of this collection.</p>
        /// </remarks>
        public void CopyTo(
            VisibleMonth[] array,
            int index)
        {
            ((Infragistics.Shared.DisposableObjectCollectionBase)this).CopyTo((Array)array, index);
        }
    }
}
