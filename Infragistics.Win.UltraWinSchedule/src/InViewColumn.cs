using System;
using System.ComponentModel;
using System.Diagnostics;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule 
{
	/// <summary>
	/// Encapsulates information about a column in a view.
	/// </summary>
	public sealed class InViewColumn : SubObjectBase
	{
		/// <summary>
		/// The owning collection supplies the day view, so every property that resolves a date or
		/// owner goes through it.
		/// </summary>
		InViewColumnsCollection parentCollection;
		/// <summary>
		/// Cached by the Index getter and checked against the collection before use. The field
		/// starts at 0, which is still valid because the reference check below catches a stale
		/// value.
		/// </summary>
		private int index; // cache last valid index computed from Index property

		#region Constructor/Overrides

		/// <summary>
		/// Initializes a new <see cref="InViewColumn"/>
		/// </summary>
		/// <param name="parentCollection"><see cref="InViewColumnsCollection"/> that owns this instance.</param>
		internal InViewColumn(InViewColumnsCollection parentCollection)  
		{	
			this.parentCollection = parentCollection;
		}
		#endregion //Constructor/Overrides

		#region Public Properties

        #region Date
        /// <summary>
        /// Gets the date for the column
        /// </summary>
        /// <value>The date for the column</value>
        public System.DateTime Date
        {
            get
            {
                Debug.Assert(this.DayView != null);
                Debug.Assert(this.DayView.CalendarInfo != null);

                // The date comes from the logical column, not the physical slot, so the same
                // column object shows a different date once the view scrolls.
                return this.DayView.GetDateAtLogicalColumn(this.LogicalIndex);
            }
        }
        #endregion //Date	
    
        #region Day

        /// <summary>
        /// Returns the <see cref="Day"/> associated with the column.
        /// </summary>
        public Day Day
        {
            get
            {
                Debug.Assert(this.DayView != null);
                Debug.Assert(this.DayView.CalendarInfo != null);
                
                // Passing true asks the calendar to create the Day when none exists yet, so this
                // property never depends on the date having activity.
                return this.DayView.CalendarInfo.GetDay(this.Date, true);
            }
        }
        #endregion //Day

        #region DayView

        /// <summary>
        /// Gets the 'DayView' for the <see cref="InViewColumn"/>
        /// </summary>
        /// <value>The 'DayView' for the <see cref="InViewColumn"/></value>
        public UltraDayView DayView
        {
            get
            {
                return this.parentCollection.DayView;
            }
        }
        #endregion //DayView

        #region Index
        
        /// <summary>
        /// Returns the index of the column in the collection of columns.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public int Index 
        {
            get 
            {
                // A negative cached value means the last lookup failed, so the reference check is
                // skipped and the collection is searched again.
                if (this.index >= 0)
                {
                    try 
                    {
                        // If the col object is the same at the cached index, no need to search for it.
                        if (object.ReferenceEquals(this, this.parentCollection[this.index]))
                            return this.index;
                    } 
                    catch (Exception) 
                    {
                        // When the column collection changes while we're disposing it, it's possible that
                        // the col is no longer in the collection for the specified index.
                    }
                }

                // Find the col object, cache its index, and return that
                this.index = this.parentCollection.IndexOf(this);
                // IndexOf can return -1 when this column has been trimmed out of the collection.
                // That value is cached and skips the fast path next time.
                return this.index;
            }
        }
        #endregion //Index

        #region LogicalIndex

        /// <summary>
        /// Gets the logical index of the column.
        /// </summary>
        /// <value>The logical index of the column.</value>
        /// <remarks>
        /// <para class="body">
        /// The logical index for a column can be thought of |current row|,|current column| number in a spreadsheet.  Some calculations
        /// performed by the <see cref="UltraDayView"/> calendar are optimized when working with this logical ordering of columns.
        /// </para>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int LogicalIndex
        {
            get
            {
                // The group arithmetic below divides by InViewGroupCount, so the early return
                // handles the single-group and across-groups cases before any division.
                UltraDayView dv = this.DayView;

                // If column scrolling is resolved to 'columns across groups' then the logical index of the column is equal
                // to 1. The scroll position, plus 2. The physical index of the column
                if (dv.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups || dv.LogicalGroupCount == 1)
                    return dv.ColumnScrollPosition + this.Index;

                // This next part is a bit complicated.  We know the physical index of the column,
                // and we know the physical index of the group of columns it's in.  From this we can
                // derive the logical index of the first column in the group by multiplying the
                // multiple inside the group by the group's index.
                // 
                // The next part is figuring out which logical column is at the physical index in the
                // group that our column is in.  We've to use the scroll positions for groups and columns
                // to perform this calculation.

                int groupCount	= dv.InViewGroupCount;
                int totalColCount = dv.InViewColumnCount;
                // Example: 6 columns in view over 2 groups gives 3 columns per group. Physical
                // index 4 then falls in group 1 at position 1 within the group.
                int colsPerGroup = totalColCount / groupCount;
                int logGroupScrollPos = dv.GroupScrollPosition;
                int logColScrollPos = dv.ColumnScrollPosition;
                int groupIndex = this.Index / colsPerGroup;
                // This reads the cached field directly. It is only current because Index was
                // evaluated on the line above.
                int colIndex = this.index - groupIndex * colsPerGroup;
                // Both scroll positions are logical, so each is offset by the physical group and
                // column positions before being mapped back to one logical column index.
                return dv.GetLogicalColumnIndex(logGroupScrollPos + groupIndex, logColScrollPos + colIndex);
            }
        }				
		#endregion //LogicalIndex

        #region Owner

        /// <summary>
        /// Returns the <see cref="Owner"/> associated with the column.
        /// </summary>
        public Owner Owner
        {
            get
            {
                Debug.Assert(this.DayView != null);
                Debug.Assert(this.DayView.CalendarInfo != null);

                // The owner depends on the logical column, so it changes with scrolling the same
                // way Date does.
                return this.DayView.GetOwnerAtLogicalColumn(this.LogicalIndex);
            }
        }
		#endregion //Owner

		#endregion //Public Properties

        #region Public Methods

        #region IsInSameGroup(InViewColumn, int)
        /// <summary>
        /// Determines if another <see cref="InViewColumn"/> is in the same group as the current <see cref="InViewColumn"/>
        /// </summary>
        /// <param name="column">The <see cref="InViewColumn"/> for comparison.</param>
        /// <returns>true if the <see cref="InViewColumn"/> is in the same group</returns>
        public bool IsInSameGroup(InViewColumn column)
        {
            // The same column is always in the same group
            if (column == this)
                return true;

            // Two columns are compared on the key that defines a group: owner when dates sit
            // within owners, date when owners sit within dates.
            switch (this.DayView.GroupingStyle)
            {
                case DayViewGroupingStyle.DateWithinOwner:
                    return (column.Owner == this.Owner);
                case DayViewGroupingStyle.OwnerWithinDate:
                    return (column.Date == this.Date);
            }
            // Return true if the grouping style is not in effect.
            return true;
        }
        #endregion //IsInSameGroup(InViewColumn, int)

        #region IsInSameGroup(DateTime, Owner)

        /// <summary>
        /// Determines if the specified date, owner, and ownerindex matches the current <see cref="InViewColumn"/>
        /// </summary>
        /// <param name="date">The date</param>
        /// <param name="owner">The owner</param>
        /// <returns>true if they are a match</returns>
        public bool IsInSameGroup(System.DateTime date, Owner owner)
        {
            // This is the same rule as the column overload but takes raw values, so a group can be
            // tested without an InViewColumn for it.
            switch (this.DayView.GroupingStyle)
            {
                case DayViewGroupingStyle.DateWithinOwner:
                    return (owner == this.Owner);
                case DayViewGroupingStyle.OwnerWithinDate:
                    return (date == this.Date);
            }
            // Return true if the grouping style is not in effect.
            return true;
        }
		#endregion //IsInSameGroup(DateTime, Owner)

        #endregion //Public Methods

        #region Internal Methods

        #region IsAllDayEventInColumn
        /// <summary>
        /// Returns true when the event covers this column's date and, for an appointment, is
        /// associated with the column's owner. A column with no owner, or an event that is not an
        /// appointment, matches on date alone.
        /// </summary>
        internal bool IsAllDayEventInColumn(AllDayEvent allDayEvent)
        {
            // Get the date for the column
            System.DateTime d = this.Date;

            if (!allDayEvent.IsDateInRange(d))
                return false;

            // The lower bound is truncated to a date but the upper bound keeps its time of day. A
            // date equal to the end date at midnight still passes.
            if ( d < allDayEvent.StartTime.Date || d > allDayEvent.EndTime )
                return false;

            Appointment appt = allDayEvent.EventReference as Infragistics.Win.UltraWinSchedule.Appointment;

            if (appt == null)
                return true;

            Owner o = this.Owner;

            if (o == null)
                return true;

            // Owner filtering only applies when the event wraps an Appointment.
            return appt.IsAssociatedWithOwner(o);
        }
		#endregion //IsAllDayEventInColumn

        #endregion //Internal Methods


    }
}
