using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;
namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Collection of one or more discontinuous DateRange instances
	/// </summary>
	public class SelectedDateRanges : SubObjectsCollectionBase
	{
		/// <summary>
		/// initial capacity
		/// </summary>
		private const int initialCapacity = 10;

		/// <summary>
		/// collection version
		/// </summary>
		private int collectionVersion = System.Int32.MinValue + 1;

		/// <summary>
		/// selected item count max
		/// </summary>
		private int internalMaxSelectedDaysCount = 0;

		/// <summary>
		/// solected item count collection version
		/// </summary>
		private int selectedCountCollectionVersion = System.Int32.MinValue;

		/// <summary>
		/// selected day count
		/// </summary>
		private int selectedDaysCount = 0;

		/// <summary>
		/// owning calendar info
		/// </summary>
		private UltraCalendarInfo owningCalendarInfo = null;

		/// <summary>
		/// bool
		/// </summary>
		private bool isClone = false;

		/// <summary>
		/// old date range
		/// </summary>
		private System.Collections.Stack oldDateRanges = null;

		///<summary>
		/// Reusable snapshot of the dates that would be selected.
		///</summary>
		SelectedDateRanges reusableSelectedDateRangesCollection = null;

		#region Constructor

		/// <summary>
		/// Collection is accessed via CalenarInfo not initated directly
		/// </summary>
		/// <param name="owningCalendarInfo"></param>
		internal SelectedDateRanges(UltraCalendarInfo owningCalendarInfo)
		{
			if (owningCalendarInfo == null)
			{
				throw new System.ArgumentNullException();
			}

			this.owningCalendarInfo = owningCalendarInfo;
			// The collection subscribes to the owner's changes so that the selection follows
			// MinDate, MaxDate, MaxSelectedDays and enabled-state updates.
			this.owningCalendarInfo.CalendarInfoChanged += new CalendarInfoChangedEventHandler(OnCalendarInfoChanged);
			this.internalMaxSelectedDaysCount = owningCalendarInfo.MaxSelectedDays;
		}

		/// <summary>
		/// Creates a clone of existing collection
		/// </summary>
		/// <param name="owningCalendarInfo"></param>
		/// <param name="collectionToClone"></param>
		private SelectedDateRanges(UltraCalendarInfo owningCalendarInfo, SelectedDateRanges collectionToClone)
		{
			// A clone is read-only. It does not subscribe to calendar changes, so it stays a fixed
			// snapshot.
			isClone = true;

			this.owningCalendarInfo = owningCalendarInfo;
			this.internalMaxSelectedDaysCount = owningCalendarInfo.MaxSelectedDays;

			if (collectionToClone == null)
				return;

			for (int i = 0; i < collectionToClone.Count; i++)
			{
				DateRange source = collectionToClone.GetItem(i) as DateRange;
				this.InternalAdd( this.internalCreateItem(source.StartDate, source.EndDate) );

			}
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region InitialCapacity
		/// <summary>
		/// Returns of sets the initial capacity of the collection
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting the <b>InitialCapacity</b> before adding items to the collection will help optimize performance .</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity
		{
			get
			{
				return SelectedDateRanges.initialCapacity;
			}
		}
		#endregion //InitialCapacity

		#region IsReadOnly
		/// <summary>
		/// Determines whether the collection is read-only.
		/// </summary>
		/// <value>
		/// true if the collection is read-only; otherwise, false.
		/// </value>
		public override bool IsReadOnly
		{
			get
			{
				return this.isClone;
			}
		}
		#endregion //IsReadOnly

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a the properties of a subobject have changed. Provides an opportunity to perform
		/// additional processing.
		/// </summary>
		/// <param name="propChangeInfo">Contains info about the change</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if (this.isClone)
				return;

			this.NotifyPropChange(PropertyIds.DateRange, propChangeInfo);
			// A DateRange edited in place bumps the version, invalidating the cached day count.
			this.collectionVersion ++;
		}
		#endregion //OnSubObjectPropChanged

		#endregion //Base Class Overrides

		#region Properties

		#region SelectedDaysCount
		/// <summary>
		/// Gets the number of days selected by the Item
		/// </summary>
		public int SelectedDaysCount
		{
			get
			{
				return CountSelectedItems();
			}

		}
		#endregion //SelectedDaysCount

		#region CalendarInfo
		/// <summary>
		/// Refers to the UltraCalendarInfo object that 'owns' this collection
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
		public UltraCalendarInfo CalendarInfo
		{
			get 
			{
				return this.owningCalendarInfo;
			}
		}
		#endregion //CalendarInfo

		#region OldDateRanges
		private System.Collections.Stack OldDateRanges
		{
			get
			{
				if ( this.oldDateRanges == null )
					this.oldDateRanges = new System.Collections.Stack(5);

				return this.oldDateRanges;
			}
		}
		#endregion //OldDateRanges

		#region Version
		private int Version
		{
			get 
			{
				return this.collectionVersion;
			}
		}
		#endregion //Version

		#endregion //Properties

		#region Methods

		#region CreateSnapShot
		/// <summary>
		/// Creates a read-only copy of the current selection
		/// </summary>
		/// <returns></returns>
		internal SelectedDateRanges CreateSnapShot()
		{
			return new SelectedDateRanges(this.CalendarInfo, this);
		}
		#endregion //CreateSnapShot

		#region Min
		/// <summary>
		/// returns the earlier of two dates
		/// </summary>
		/// <param name="d1"></param>
		/// <param name="d2"></param>
		/// <returns></returns>
		internal DateTime Min(DateTime d1, DateTime d2)
		{
			if (d1 < d2)
				return d1;

			return d2;
		}
		#endregion //Min

		#region Max
		/// <summary>
		/// returns the later of two dates
		/// </summary>
		/// <param name="d1"></param>
		/// <param name="d2"></param>
		/// <returns></returns>
		internal DateTime Max(DateTime d1, DateTime d2)
		{
			if (d1 > d2)
				return d1;

			return d2;
		}
		#endregion //Max

		#region DoesOverlappingDateRangeExist
		/// <summary>
		/// determines if any DateRange in the collection overlaps the range between start and end
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <returns></returns>
		internal bool DoesOverlappingDateRangeExist(DateTime start, DateTime end)
		{
			DateTime rangeStart = (start < end) ? start : end;
			DateTime rangeEnd = (start < end) ? end : start;

			foreach (DateRange dr in this)
			{
				if ( (dr.StartDate >= rangeStart && dr.StartDate <= rangeEnd) ||
					(dr.StartDate < rangeStart && dr.EndDate > rangeEnd) ||
					(dr.EndDate >= rangeStart && dr.EndDate <= rangeEnd) )
					return true;
			}

			return false;
		}
		#endregion //DoesOverlappingDateRangeExist

		#region Clear
		/// <summary>
		/// Deselects all currently selected days. SelectedDateRanges.Count will = 0 after calling this method.
		/// </summary>
		public void Clear()
		{
			if (this.Count == 0)
				return;

			if (this.isClone)
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_22"));

			if (this.IsBeforeSelectedChangeFiring)
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_24"));

			SelectedDateRanges rangesWouldBeSelected = this.GetReusableSelectedDateRangesCollection(true);
			// The would-be selection is empty. It is built only so before-change handlers can see
			// it and cancel.
			rangesWouldBeSelected.internalClearItems();

			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs(rangesWouldBeSelected, false, false);
			owningCalendarInfo.FireBeforeSelectedDateRangeChange(args);

			if (args.Cancel)
				return;

			this.internalClearItems();
			this.CollectionChanged();
			this.NotifyPropChange(PropertyIds.DateRange);
			EventArgs e = new EventArgs();
			owningCalendarInfo.FireAfterSelectedDateRangeChange(e);
		}
		#endregion //Clear

		#region Add

		#region Add(DateTime startDate, int numberOfDays)
		/// <summary>
		/// Adds a single DateRange to the collection. Start of our DateRange is startDate, and the end is 
		/// determined by adding numberOfDays to the startDate. This allows us to 'update' the values of the next 
		/// numberOfDays # of occurrences of a DateRange.
		/// </summary>
		/// <param name="startDate">start of new DateRange</param>
		/// <param name="numberOfDays">Specifies the 'end' of the new DateRange as the number of days after startDate.</param>
		/// <returns>if startDate is selectable and meets all conditions to be 'Added' to SelectedDateRanges, then 
		/// the new DateRange created by this call will be returned, otherwise null is returned</returns>
		public DateRange Add(DateTime startDate, int numberOfDays)
		{
			// Times are stripped so that spans always hold whole dates. A negative numberOfDays
			// gives an end before the start, and the two are swapped below.
			DateTime endDate = UltraCalendarInfo.RemoveTime( startDate.AddDays( (double)numberOfDays ) );
			startDate = UltraCalendarInfo.RemoveTime( startDate );

			return (startDate <= endDate)
				? this.Add(startDate, endDate)
				: this.Add(endDate, startDate);
		}
		#endregion //Add(DateTime startDate, int numberOfDays)

		#region Add(Day)
		/// <summary>
		/// Adds a single DateRange to the collection. Start and End values for the DateRange correspond to the date 
		/// of the input parameter 'day'.
		/// </summary>
		/// <param name="day">corresponding Date is added to SelectedDateRanges</param>
		/// <returns>if Date of Day is selectable and meets all conditions to be 'Added' to SelectedDateRanges, then 
		/// the new DateRange created by this call will be returned, otherwise null is returned</returns>
		public DateRange Add(Day day)
		{
			if (day == null)
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_21"));

			return this.Add(day.Date, day.Date);
		}
		#endregion //Add(Day)

		#region Add(DateTime date)
		/// <summary>
		/// Adds a single DateRange to the collection. Start and End values for the DateRange are the same, that is 
		/// the input parameter 'date'
		/// </summary>
		/// <param name="date">DateTime that should be added to SelectedDateRanges</param>
		/// <returns>if date is selectable and meets all conditions to be 'Added' to SelectedDateRanges, then 
		/// the new DateRange created by this call will be returned, otherwise null is returned</returns>
		public DateRange Add( DateTime date )
		{
			return this.Add( date, date );
		}
		#endregion //Add(DateTime date)

		#region Add(DateTime Start, DateTime End)
		/// <summary>
		/// Adds a single DateRange to the collection.
		/// </summary>
		/// <param name="startDate">start values for DateRange added to the SelectedDateRanges</param>
		/// <param name="endDate">end values for DateRange added to the SelectedDateRanges</param>
		/// <returns>if start and end dates are selectable and meet all conditions to be 'Added' to SelectedDateRanges, then 
		/// the new DateRange created by this call will be returned, otherwise null is returned</returns>
		public DateRange Add( DateTime startDate, DateTime endDate )
		{	
			if ( this.isClone )
				throw new System.NotSupportedException( SR.GetString ( "LE_NotSupportedException_22" ) );

			if ( this.IsBeforeSelectedChangeFiring )
				throw new System.NotSupportedException( SR.GetString ( "LE_NotSupportedException_24" ) );

			// All changes are applied first to a scratch copy so the before-change event can show
			// the would-be selection and cancel without touching this collection.
			SelectedDateRanges rangesWouldBeSelected = GetReusableSelectedDateRangesCollection( true );

			bool collectionModified;
			rangesWouldBeSelected.AddAndCombineRanges( startDate, endDate, out collectionModified );

			// When the dates are already covered, no events fire and the existing span containing
			// startDate is returned.
			if ( !collectionModified )
				return this.GetRangeFromDate( startDate );

			// Passing true trims the scratch copy down to the allowed count before it is shown to
			// handlers, so the committed selection never exceeds the limit.
			bool maxItemsExceeded = rangesWouldBeSelected.IsMaxItemsExceeded(true);
			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs( rangesWouldBeSelected, maxItemsExceeded, maxItemsExceeded );
			this.CalendarInfo.FireBeforeSelectedDateRangeChange( args );

			if (args.Cancel)
				return null;

			if (args.DisplayMaxSelectedDaysErrorMsg && args.WasMaxSelectedDaysExceeded)
				MessageBox.Show(SR.GetString("MaxSelectedDaysExceededError"), SR.GetString("UltraCalendarInfo"),MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

			// The scratch copy is copied rather than adopted because that instance is reused on
			// the next change.
			CloneItems(rangesWouldBeSelected, this);
			this.CollectionChanged();
			this.NotifyPropChange( PropertyIds.DateRange );

			EventArgs e = new EventArgs();
			owningCalendarInfo.FireAfterSelectedDateRangeChange(e);
			// After trimming by the maximum, startDate may no longer be selected, in which case
			// null is returned.
			return this.GetRangeFromDate( startDate );
		}
		#endregion //Add(startDate, endDate)

		#region internalAddHelper
		/// <summary>
		/// caution internal method, used only for Add internally. Does not fire events.
		/// note does not ensure DateRange is valid (  date ranges are not discontinuous w/current settings in the calendarInfo.
		/// </summary>
		/// <param name="dr"></param>
		private void internalAddHelper (DateRange dr) 
		{
			if ( dr == null )
				return;

			dr.SubObjectPropChanged  += this.SubObjectPropChangeHandler;
			this.internalInsertItem( dr );
		}
		#endregion //internalAddHelper

		#region AddAndCombineRanges
		/// <summary>
		/// add a range of dates to collection. ensures discontinuous DateRange instances are not 'touching' but have at least a 1 day end gap
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <param name="collectionModified"></param>
		private DateRange AddAndCombineRanges ( DateTime startDate, DateTime endDate, out bool collectionModified )
		{
			DateRange startRange = null;
			DateRange endRange = null;
			DateRange ret = null;
			collectionModified = false;

			DateTime realStart;
			DateTime realEnd;
			if (startDate < endDate)
			{
				realStart = UltraCalendarInfo.RemoveTime( startDate );
				realEnd = UltraCalendarInfo.RemoveTime( endDate );
			}
			else
			{
				realStart = UltraCalendarInfo.RemoveTime( endDate );
				realEnd = UltraCalendarInfo.RemoveTime( startDate );
			}

			if ( this.Count == 0 )
			{
				ret = this.internalCreateItem( realStart, realEnd );
				this.internalAddHelper( ret );
				collectionModified = true;
				return ret;
			}

			//check to see if newStart or newEnd fall inside any other existing DateRange instances
			DateTime newStart = (realStart <= DateTime.MinValue.AddDays(1))? DateTime.MinValue : realStart.AddDays(-1);
			DateTime newEnd = (realEnd >= DateTime.MaxValue.AddDays(-1))? DateTime.MaxValue : realEnd.AddDays(1);
			startRange = this.GetRangeFromDate ( newStart );
			endRange = this.GetRangeFromDate ( newEnd );

			//if neither are in any existing range, create new DateRange, insert in collection
			if ( startRange == endRange && startRange == null )
			{
				ret = this.internalCreateItem( realStart, realEnd );
				this.internalAddHelper ( ret );
				collectionModified = true;
			}
			//if both are in same range, then nothing to do
			else if ( startRange == endRange )
			{
				collectionModified = false;
				return startRange;
			}
				//if both are in different ranges, extend start of first range to include end, delete last range, and extend to include startDate in our range
			else if ( startRange != null && endRange != null)
			{
				// Both widened ends hit different existing spans, so the result runs from the
				// first span's start to the second span's end. The second span is dropped and any
				// spans between them are removed by the loop below.
				startRange.Reset( startRange.StartDate, endRange.EndDate );

				this.internalRemoveItem(endRange);
				ret = startRange;
				collectionModified = true;
			}
				//if end falls in an existing range, extend existing range to include our new values.
			else if ( endRange != null )
			{
				endRange.Reset( realStart, endRange.EndDate );
				ret = endRange;
				collectionModified = true;

			}
				//if start falls in an existing range, extend that range to include our new values
			else if ( startRange != null )
			{
				startRange.Reset( startRange.StartDate, realEnd);
				ret = startRange;
				collectionModified = true;
			}

			// remove any ranges completely contained by ret
			for (int i = this.Count - 1; i >= 0; i--)
			{
				DateRange dr = this.GetItem( i ) as DateRange;
				if ( (ret != dr) && ret.IsDateInRange( dr.StartDate ) && ret.IsDateInRange( dr.EndDate ) )
					this.internalRemoveItem( dr );
			}

			return ret;
		}
		#endregion //AddAndCombineRanges

		#endregion Add

		#region ApplySelctionChange

		#region Apply...### Methods
		/// <summary>
		/// batch select interactively selectable dates
		/// </summary>
		/// <param name="initialSelection"></param>
		/// <param name="pivotDate"></param>
		/// <param name="selectItemDate"></param>
		/// <param name="select"></param>
		/// <param name="clearExistingSelection"></param>
		/// <param name="wouldHaveExceededMaxSelectedDays"></param>
		/// <param name="pivotSize"></param>
		/// <returns></returns>
		internal bool ApplySelectionChange(SelectedDateRanges initialSelection, DateTime pivotDate, DateTime selectItemDate, bool select,
			bool clearExistingSelection, ref bool wouldHaveExceededMaxSelectedDays, int pivotSize)
		{
			pivotDate = UltraCalendarInfo.RemoveTime(pivotDate);
			selectItemDate = UltraCalendarInfo.RemoveTime(selectItemDate);

			// Starts from an empty scratch collection. The existing selection is copied in only
			// when it is kept.
			SelectedDateRanges rangesWouldBeSelected = GetReusableSelectedDateRangesCollection(false);

			if (!clearExistingSelection && initialSelection != null)
			{
				CloneItems(initialSelection, rangesWouldBeSelected);

				// When selecting, the dates between the pivot shifted by pivotSize and the current
				// item are first cleared from the initial selection, and the new span is then
				// added back from the pivot. When deselecting, the whole pivot-to-item span is
				// removed.
				if (select)
					rangesWouldBeSelected.internalRemoveDates( pivotDate.AddDays( (double)pivotSize ), selectItemDate );
				else
					rangesWouldBeSelected.internalRemoveDates( pivotDate, selectItemDate );
			}

			wouldHaveExceededMaxSelectedDays = false;
			if (select)
			{
				bool collectionModified = false;
				rangesWouldBeSelected.AddAndCombineRanges( pivotDate, selectItemDate, out collectionModified );

				if ( collectionModified )
					rangesWouldBeSelected.CollectionChanged();

				wouldHaveExceededMaxSelectedDays = rangesWouldBeSelected.IsMaxItemsExceeded(true);
			}

			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs(rangesWouldBeSelected, wouldHaveExceededMaxSelectedDays, wouldHaveExceededMaxSelectedDays);
			this.CalendarInfo.FireBeforeSelectedDateRangeChange( args );

			// Returns true when a handler cancelled, false when the change was applied.
			if (args.Cancel)
				return true;

			if (args.DisplayMaxSelectedDaysErrorMsg && args.WasMaxSelectedDaysExceeded)
				MessageBox.Show(SR.GetString("MaxSelectedDaysExceededError"), SR.GetString("UltraCalendarInfo"),MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

			CloneItems(rangesWouldBeSelected, this);
			this.NotifyPropChange( PropertyIds.DateRange );

			EventArgs e = new EventArgs();
			owningCalendarInfo.FireAfterSelectedDateRangeChange(e);

			return false;
		}

		/// <summary>
		/// batch select interactively selectable dates
		/// </summary>
		/// <param name="initialSelection"></param>
		/// <param name="pivotDate"></param>
		/// <param name="selectItemDate"></param>
		/// <param name="select"></param>
		/// <param name="clearExistingSelection"></param>
		/// <param name="wouldHaveExceededMaxSelectedDays"></param>
		/// <returns></returns>
		internal bool ApplySelectionChange(SelectedDateRanges initialSelection, DateTime pivotDate, DateTime selectItemDate, bool select,
			bool clearExistingSelection, ref bool wouldHaveExceededMaxSelectedDays)
		{
			// With the default overload, selecting uses a pivot offset of 0. Deselecting uses 1 or
			// -1, pointing from the pivot toward the item date.
			int pivotSize = ( UltraCalendarInfo.RemoveTime(pivotDate) <= UltraCalendarInfo.RemoveTime(selectItemDate) ) ? 1 : -1;
			if ( select )
				pivotSize = 0;

			return this.ApplySelectionChange( initialSelection, pivotDate, selectItemDate, select, clearExistingSelection, 
				ref wouldHaveExceededMaxSelectedDays, pivotSize );

		}
		#endregion //Apply...### Methods

		#region IsMaxItemsExceeded
		/// <summary>
		/// determines if selection exceeds the MaxSelectedDaysCount
		/// </summary>
		/// <param name="enforceMax"></param>
		private bool IsMaxItemsExceeded(bool enforceMax)
		{
			// An empty selection can never exceed the limit, whatever the mode.
			if (this.Count == 0)
				return false;

			switch (CalendarInfo.SelectTypeDay)
			{
				case SelectType.None:
					if ((this.SelectedDaysCount == 0))
						return false;
					break;
				case SelectType.Single:
					if (this.SelectedDaysCount <= 1)
						return false;
					break;
				case SelectType.Extended:
				case SelectType.ExtendedAutoDrag:
				default:
					// A maximum of 0 or less sets no limit in the multi-day modes.
					if (this.internalMaxSelectedDaysCount <= 0)
						return false;
					// First check an estimation to see if the count is less than the max, we do that because this is less expense 
					// than calculating the exact count.
					if (this.EstimateSelectedItemCount() <= this.internalMaxSelectedDaysCount)
						return false;
					// Perform the 'count' a bit more precise, but also more expensive, if both of them are TRUE then there is an error to enforce
					if (this.SelectedDaysCount <= this.internalMaxSelectedDaysCount)
						return false;
					break;
			}

			// When enforceMax is true, this both reports and mutates: the selection is trimmed in
			// place.
			if (enforceMax)
				this.EnforceMaxSelectedDaysCount();

			return true;
		}
		#endregion //IsMaxItemsExceeded

		#region CloneItems
		/// <summary>
		/// clones our items collections, only new to this object are OldDateRanges (stack), and IsClone
		/// </summary>
		/// <param name="source"></param>
		/// <param name="destination"></param>
		private static void CloneItems( SelectedDateRanges source, SelectedDateRanges destination )
		{
			// Items are recreated in the destination (reusing pooled ranges) rather than shared,
			// so the two collections never hold the same DateRange instance.
			destination.internalClearItems(  );

			for (int i = 0; i < source.Count; i++)
			{
				DateRange item = source.GetItem(i) as DateRange;
				destination.InternalAdd( destination.internalCreateItem( item.StartDate, item.EndDate ) );
			}
			
			destination.CollectionChanged();
		}
		#endregion //CloneSelectedDateRanges

		#region GetReusableSelectedDateRangesCollection
		/// <summary>
		/// Get a SelectedDateRanges snapshot of this collection, but also reuse old DateRange objects that are
		/// candidates for GC
		/// </summary>
		/// <param name="copyCurrentItems"></param>
		/// <returns></returns>
		private SelectedDateRanges GetReusableSelectedDateRangesCollection(bool copyCurrentItems)
		{
			if ( this.reusableSelectedDateRangesCollection == null)
			{
				// start new
				if (copyCurrentItems)
					this.reusableSelectedDateRangesCollection = new SelectedDateRanges(this.CalendarInfo, this);
				else
					this.reusableSelectedDateRangesCollection = new SelectedDateRanges(this.CalendarInfo, null);
			}
			else
			{
				// The cached scratch collection is refilled instead of reallocated. Its old items
				// go back onto its own pool of spare ranges.
				if (copyCurrentItems)
					CloneItems(this, this.reusableSelectedDateRangesCollection);
				else
					this.reusableSelectedDateRangesCollection.internalClearItems();
			}

			return this.reusableSelectedDateRangesCollection;
		}
		#endregion //GetReusableSelectedDateRangesCollection

		#endregion //ApplySelctionChange
 
		#region CollectionChanged
		/// <summary>
		/// update our internal collection version
		/// </summary>
		private void CollectionChanged()
		{
			// The version wraps from MaxValue to MinValue instead of overflowing. The cached count
			// is keyed by version, so any change, wrapped or not, must alter it.
			if (this.collectionVersion == System.Int32.MaxValue)
				this.collectionVersion = System.Int32.MinValue;
			else
				this.collectionVersion++;
		}
		#endregion //CollectionChanged

		#region ClearSelectedDaysCollections
		/// <summary>
		/// clear collection that maintains knowledge of Selectable Days
		/// </summary>
		private void ClearSelectedDaysCollections()
		{
			DateRange dr;
			foreach (DateRange r in this)
			{
				dr = r;
				dr.ClearDaysCollection();
			}
		}
		#endregion //ClearSelectedDaysCollections

		#region Contains
		/// <summary>
		/// Determines if specified Day is within any specified DateRange in the collection
		/// </summary>
		/// <param name="date">DateTime to test</param>
		/// <returns>TRUE if DateRange contains specified Date, otherwise returns FALSE</returns>
		public bool Exists(DateTime date)
		{
			return this.Exists(date, true);
		}

		/// <summary>
		/// Determines if specified Day is within any specified DateRange in the collection
		/// </summary>
		/// <param name="date">DateTime to test</param>
		/// <param name="ensureSelected">When True, tests Existance of a date within any SelectedDateRange, when False, tests existance of
		/// a date within any date range in the collection regardless if that date is selected </param>
		/// <returns>If ensureSelected - True when Date exists in SelectedDateRanges and all BlackoutDates defined in CalendarInfo.BlackoutDates are not 
		/// in within the range of date. Otherwise - True when Date exists in SelectedDateRanges.</returns>
		public bool Exists(DateTime date, bool ensureSelected)
		{
			if (ensureSelected)
				return ( this.GetRangeFromDate ( date ) != null
					  && this.CalendarInfo.IsDateSelectable( date ) );
			else
				return ( this.GetRangeFromDate ( date ) != null );
		}
		#endregion //Contains

		#region CopyTo
		/// <summary>
		/// Copy items in collection to an array
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo( DateRange[] array, int index)
		{
			base.CopyTo(array, index );
		}
		#endregion //CopyTo

		#region ExchangeDates
		/// <summary>
		/// Removes dateToRemove from the selection and adds dateToAdd in its place. If dateToRemove is not
		/// selected, dateToAdd is simply added.
		/// </summary>
		/// <param name="dateToAdd">DateTime value to add to the SelectedDateRanges</param>
		/// <param name="dateToRemove">DateTime value to remove from the SelectedDateRanges </param>
		public void ExchangeDates( DateTime dateToAdd, DateTime dateToRemove )
		{
			if (this.isClone)
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_22"));

			if (this.IsBeforeSelectedChangeFiring)
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_24"));

			// Only the date parts are compared. Exchanging a date with itself does nothing.
			if (dateToAdd.Date == dateToRemove.Date)
				return;

			SelectedDateRanges rangesWouldBeSelected = this.GetReusableSelectedDateRangesCollection(true);

			bool removed = rangesWouldBeSelected.internalRemoveDates(dateToRemove, dateToRemove );

			// When dateToRemove was not selected, this becomes a plain Add with its own events and
			// maximum check.
			if ( !removed )
			{
				this.Add( dateToAdd );
				return;
			}

			bool collectionModified;
			rangesWouldBeSelected.AddAndCombineRanges(dateToAdd, dateToAdd, out collectionModified);

			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs (rangesWouldBeSelected, false, false);
			this.CalendarInfo.FireBeforeSelectedDateRangeChange(args);

			if ( args.Cancel )
				return;

			CloneItems(rangesWouldBeSelected, this);

			this.CollectionChanged();
			this.NotifyPropChange(PropertyIds.DateRange);

			EventArgs e = new EventArgs();
			owningCalendarInfo.FireAfterSelectedDateRangeChange(e);
		}
		#endregion //ExchangeDates

		#region CountSelectedDaysInDateRange
		/// <summary>
		/// returns the count of days in the DateRange that are selectable
		/// </summary>
		/// <param name="dr"></param>
		private int CountSelectedDaysInDateRange(DateRange dr)
		{
			DateTime myDate = dr.StartDate;
			DateTime endDate = dr.EndDate;
			int cnt = 0;

			// This is a do-while loop, so the start date is always tested even when start equals
			// end.
			do
			{
				if (CalendarInfo.IsDateSelectable(myDate))
					++cnt;

				myDate = myDate.AddDays(1);
			}
			while (myDate <= endDate);

 			return cnt;
		}
		#endregion //CountSelectedDaysInDateRange

		#region CountSelectedItems
		/// <summary>
		/// returns the total selected days count (dates cannot be selected twice, therefore will never be multiple selection count)
		/// </summary>
		/// <returns></returns>
		private int CountSelectedItems()
		{
			// The cached count is reused until the version changes. Any code that edits spans must
			// call CollectionChanged, or stale counts are returned.
			if (this.Version == this.selectedCountCollectionVersion)
				return this.selectedDaysCount;

			int cnt = 0;

			for (int i = 0; i < this.Count; i++)
			{
				DateRange myDR = this.GetItem(i) as DateRange;
				cnt += this.CountSelectedDaysInDateRange(myDR);
			}

			this.selectedDaysCount = cnt;
			this.selectedCountCollectionVersion = this.Version;
			return cnt;
		}
		#endregion //CountSelectedItems

		#region EnforceMaxSelectedDaysCount
		/// <summary>
		/// selected the last n number of DateRanges to enforce (if SelectTypeDay == None) the DateRange collection is reset / cleared, 
		/// if SelectType == SingleDay, only the last selected Date is maintained
		/// </summary>
		private void EnforceMaxSelectedDaysCount()
		{
			// In SelectType.None, any selection is too much, so everything is cleared.
			if (this.CalendarInfo.SelectTypeDay == SelectType.None)
			    this.internalClearItems();
			else
			{
				// A maximum of 0 or less disables trimming in the multi-day modes.
				if (this.internalMaxSelectedDaysCount > 0)
				{
					int totalDaysToRemove = 0;

					if (this.CalendarInfo.SelectTypeDay == SelectType.Single)
						totalDaysToRemove = this.CountSelectedItems() - 1;
					else						
						totalDaysToRemove = this.CountSelectedItems() - this.internalMaxSelectedDaysCount;

					if (totalDaysToRemove <= 0)
						return;

					// since we are only removing items, it is safe to start index at last value and decrease
					for ( int i = this.Count-1; i >= 0; i--)
					{
						DateRange dr = (DateRange)this.GetItem(i);
						int cnt = this.CountSelectedDaysInDateRange(dr);

						if (cnt <= totalDaysToRemove)
							// removing a whole range
							this.internalRemoveItem( dr );
						else
						{
							// removing only part of a range
							DateTime newEndDate = dr.EndDate;
							// Walks back from the span's end, counting only selectable days, until
							// enough have been dropped. newEndDate then sits on the last day still
							// kept.
							while (totalDaysToRemove > 0)
							{
								if (this.CalendarInfo.IsDateSelectable(newEndDate))
									totalDaysToRemove--;
								
								newEndDate = newEndDate.AddDays(-1);
							}

							dr.Reset(dr.StartDate, newEndDate);
							break;
							
						}
                        
						totalDaysToRemove -= cnt;

						if (totalDaysToRemove <= 0)
							break;
					}
				}
			}

			// Afterwards the cached count is recomputed and stamped with the current
			// version, so the next count read skips a recount.
			this.internalMaxSelectedDaysCount = this.CalendarInfo.MaxSelectedDays;
			this.CollectionChanged();
			this.selectedDaysCount = this.CountSelectedItems();
			this.selectedCountCollectionVersion = this.Version;
		}
		#endregion //EnforceMaxSelectedDaysCount

		#region EstimateSelectedItemCount
		/// <summary>
		/// estimates the total number of dates selected, cheaper than calling CountSelectedItems, however not as 'exact'
		/// estimates by adding up the number of days spanned by each range, regardless of whether those days are selectable
		/// </summary>
		/// <returns></returns>
		private int EstimateSelectedItemCount()
		{
			int returnValue = 0;

			TimeSpan ts;
			foreach (DateRange dr in this)
			{
				ts = dr.EndDate.Subtract(dr.StartDate);
				returnValue += ((int)ts.TotalDays + 1);
			}
			
			return returnValue;
		}
		#endregion //EstimateSelectedItemCount

		#region GetEnumerator
		/// <summary>
		/// get an typed enumerator for accessing the collection
		/// </summary>
		/// <returns></returns>
		public DateRangeEnumerator GetEnumerator()
		{
			return new DateRangeEnumerator(this);
		}
		#endregion //GetEnumerator

		#region GetRangeFromDate
		/// <summary>
		/// get the DateRange that the date belongs to
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		private DateRange GetRangeFromDate( DateTime date )
		{
			for ( int i = 0; i < this.Count; i++)
			{
				DateRange dr = (DateRange)this.GetItem(i);
				
				if (dr.IsDateInRange (date))
					return dr;

				// Spans are kept sorted by start date, so the search stops once a span starts
				// after the date.
				if ( dr.StartDate > date)
					break;
			}

			return null;
		}
		#endregion //GetRangeFromDate

		#region internalCreateItem
		private DateRange internalCreateItem(DateTime startDate, DateTime endDate)
		{
			DateRange retItem  = null;

			// DateRange objects released by clear or remove are reused from a stack before new
			// ones are allocated.
			if (this.OldDateRanges.Count > 0)
			{
				retItem =  (DateRange)this.OldDateRanges.Pop();
				retItem.Reset(startDate, endDate);
			}
			else
			{
				retItem = new DateRange(this.CalendarInfo, startDate, endDate);
			}
			return retItem;
		}
		#endregion //internalCreateItem

		#region internalClearItems
		private void internalClearItems()
		{
			foreach (DateRange dr in this)
			{
				dr.SubObjectPropChanged  -= this.SubObjectPropChangeHandler;
				this.OldDateRanges.Push(dr);
			}

			this.InternalClear();
		}
		#endregion //internalClearItems

		#region internalInsertItem
		private void internalInsertItem (DateRange dr)
		{
			//Determine index to insert item at
			int index = this.Count;
			// Inserts before the first span with a later start, which keeps the list ordered by
			// start date for GetRangeFromDate.
			for (int i=0; i < index; i++)
			{
				DateRange item = (DateRange)this.GetItem(i);
				if (dr.StartDate < item.StartDate)
				{
					index = i;
					break;
				}
			}

			this.InternalInsert(index, dr);
		}
		#endregion //internalInsertItem

		#region internalRemoveDate
		private void internalRemoveDate(DateTime date)
		{
			date = UltraCalendarInfo.RemoveTime(date);
						
			DateRange dr = this.GetRangeFromDate(date);
			if ( dr == null )
				return;

			// Removing a single day can delete a one-day span, trim either end, or split the span
			// in two with the right half added as a new span.
			if (dr.StartDate == dr.EndDate)
			{
				this.internalRemoveItem(dr);
				return;
			}

			if (date == dr.StartDate)
			{
				dr.Reset( date.AddDays(1), dr.EndDate);
				return;
			}

			if (date == dr.EndDate)
			{
				dr.Reset (dr.StartDate, date.AddDays(-1));
				return;
			}

			DateTime drStart = dr.StartDate;
			DateTime drEnd = dr.EndDate;
			dr.Reset ( drStart, date.AddDays(-1) );

			DateRange drNew = this.internalCreateItem( date.AddDays(1), drEnd );
			this.internalAddHelper ( drNew );
		}
		#endregion //internalRemoveDate

		#region InternalRemoveDates
		private bool internalRemoveDates( DateTime datestart, DateTime dateend )
		{
			if ( this.Count == 0 )
				return false;

            DateTime startTime ;
			DateTime endTime ;

			if ( datestart <= dateend )
			{
				//Remove those between dateStart and dateEnd
				startTime = UltraCalendarInfo.RemoveTime( datestart );
				endTime = UltraCalendarInfo.RemoveTime( dateend );
			}
			else
			{
				//Remove those between dateEnd and dateStart
				startTime = UltraCalendarInfo.RemoveTime( dateend );
				endTime = UltraCalendarInfo.RemoveTime( datestart );
			}

			bool returnValue = false;
			DateRange startRange = this.GetRangeFromDate ( startTime );
			DateRange endRange = this.GetRangeFromDate ( endTime );
			// This DateRange is used only for its containment test and is never added to the
			// collection.
			DateRange removal = new DateRange(this.CalendarInfo, startTime, endTime);
			// Runs when at least one end of the removal falls inside a span. Spans lying fully
			// between the two ends are handled by the loop after this block.
			if ( (startRange != endRange) || (startRange != null) )
			{
				if ( startRange == endRange )
				{
					// Removing the whole range
					if (startTime == startRange.StartDate && endTime == startRange.EndDate )
						this.internalRemoveItem( startRange );
						// Removing at the beginning of a range, no split needed
					else if (startTime == startRange.StartDate)
						startRange.Reset( endTime.AddDays (1), startRange.EndDate );
						// removing at the end
					else if ( endTime == startRange.EndDate)
						startRange.Reset( startRange.StartDate, startTime.AddDays(-1) );
					else
					{
						DateTime startRangeStart = startRange.StartDate;
						DateTime startRangeEnd = startRange.EndDate;
						startRange.Reset( startRangeStart, startTime.AddDays(-1) );

						//removing in the middle of a range, must split
						DateRange newRange = this.internalCreateItem( endTime.AddDays(1), startRangeEnd );
						this.internalAddHelper (newRange);
					}

					returnValue = true;
				}
				else if ( startRange != null )
				{
					if ( startRange.StartDate == startTime )
						// meaning, the whole range is selected to be removed
						this.internalRemoveItem(startRange);
					else
						// partial range gets removed
						startRange.Reset(startRange.StartDate, startTime.AddDays(-1));

					returnValue = true;
				}

				if ( endRange != null && endRange != startRange )
				{
					if ( endRange.EndDate == endTime )
						// entire range, no partial Reset() needed
						this.internalRemoveItem (endRange);
					else
						// partial removal of range
						endRange.Reset(endTime.AddDays (1), endRange.EndDate);

					returnValue = true;
				}
			}

			// remove any ranges completely contained by the removed dates
			for (int i = this.Count - 1; i >= 0; i--)
			{
				DateRange dr = this.GetItem( i ) as DateRange;
				if ( removal.IsDateInRange( dr.StartDate ) && removal.IsDateInRange( dr.EndDate ) )
				{
					this.internalRemoveItem( dr );
					returnValue = true;
				}
			}

			return returnValue;
		}
		#endregion //InternalRemoveDates

		#region internalRemoveItem
		private void internalRemoveItem(DateRange dr)
		{
			// The range goes to the reuse stack and is unhooked from change notifications, so it
			// no longer raises events for this collection once removed.
			this.OldDateRanges.Push(dr);
			dr.SubObjectPropChanged  -= this.SubObjectPropChangeHandler;
			this.InternalRemove(dr);	
		}
		#endregion //internalRemoveItem

		#region IsBeforeSelectedChangeFiring
		private bool IsBeforeSelectedChangeFiring
		{
			// Changes are refused while the before-change event is running, because handlers would
			// otherwise modify the collection mid-notification.
			get { return this.owningCalendarInfo.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedDateRangeChange ); }
		}
		#endregion //IsBeforeSelectedChangeFiring

		#region OnCalendarInfoChanged
		/// <summary>
		/// Responds to updates of our CalendaInfo
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnCalendarInfoChanged( object sender, CalendarInfoChangedEventArgs e )
		{
			// ignore changes if the info is cloned
			if (isClone)
				return;

			PropChangeInfo piVisible, piEnabled;

			switch ((PropertyIds)e.PropChangeInfo.PropId)
			{
					//if MaxDate or MinDate change, we must reset our DateRange objects until they pass the test of dates
				case PropertyIds.MaxDate:
				case PropertyIds.MinDate:
					try
					{
						// When MinDate or MaxDate changes, selected dates outside the new bounds
						// are dropped through the public Remove. That means before- and
						// after-change events fire.
						if ((PropertyIds)e.PropChangeInfo.PropId == PropertyIds.MaxDate)
							this.Remove( this.CalendarInfo.MaxDate.AddDays(1), DateTime.MaxValue );
						else
							this.Remove( DateTime.MinValue, this.CalendarInfo.MinDate.AddDays(-1) );
					}
					catch (System.ArgumentException)
					{
						// The Remove calls above may throw when no dates can be
						// removed for the given range. Removing nothing is better
						// than throwing an exception.
					}
					// Need to reset the selected day counts.
					this.ClearSelectedDaysCollections();
					this.CollectionChanged();
					break;

				// A new maximum is only recorded here. The current selection is not trimmed until
				// the next add or enabled-state change.
				case PropertyIds.MaxSelectedDays:
					this.internalMaxSelectedDaysCount = this.CalendarInfo.MaxSelectedDays;
					return;

				case PropertyIds.SelectTypeDay:
					return;

				case PropertyIds.DaysOfWeek:
					piVisible = e.PropChangeInfo.FindPropId( PropertyIds.Visible );
					piEnabled = e.PropChangeInfo.FindPropId( PropertyIds.Enabled );

					// Only Visible or Enabled changes on days of the week alter which dates are
					// selectable, so other day-of-week changes are ignored.
					if ( piVisible == null && piEnabled == null )
						return;

					this.CollectionChanged();
					this.IsMaxItemsExceeded(true);
					this.ClearSelectedDaysCollections();
					break;
				default:

					// Need to reevaluate the selected items when the enabled state of
					// a calendar object changes, which causes the dates to be recalculated
					//
					piEnabled = e.PropChangeInfo.FindPropId( PropertyIds.Enabled );

					if ( piEnabled != null )
					{
						Type src = piEnabled.Source.GetType();
	
						// An Enabled change on any of these calendar objects can change which
						// dates are selectable. The cached count is invalidated and the maximum is
						// re-enforced.
						if ( src == typeof(Day) || src == typeof(Week) || 
							src == typeof(Month) || src == typeof(Year) ||
							src == typeof(DayOfWeek) || src == typeof(DayOfMonth) || 
							src == typeof(DayOfYear) ||	src == typeof(MonthOfYear) ||
							src == typeof(WeekOfYear) )
						{
							this.CollectionChanged();
							this.IsMaxItemsExceeded(true);
							this.ClearSelectedDaysCollections();
						}
					}

					break;
			}
		}
		#endregion //OnCalendarInfoChanged

		#region Remove

		#region Remove(Day)
		/// <summary>
		/// Removes a Day's corresponding DateTime from the SelectedDateRanges collection.
		/// </summary>
		/// <param name="day">Day to remove</param>
		public void Remove (Day day)
		{
			if (day == null)
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_21"));

			this.Remove(day.Date);
		}
		#endregion //Remove(Day)

		#region Remove(DateTime Date)
		/// <summary>
		/// Removes a Date from the SelectedDateRanges collection.
		/// </summary>
		/// <param name="date">Date to be removed</param>
		public void Remove (DateTime date)
		{
			// Does nothing when the date is not selected or not selectable. This check comes
			// before the read-only check, so a clone does not throw for such dates.
			if (!this.Exists(date))
				return;

			if (this.isClone)
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_22"));

			if (this.IsBeforeSelectedChangeFiring)
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_24"));

			SelectedDateRanges rangesWouldBeSelected = this.GetReusableSelectedDateRangesCollection(true);
			rangesWouldBeSelected.internalRemoveDate(date);

			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs(rangesWouldBeSelected, false, false);
			this.CalendarInfo.FireBeforeSelectedDateRangeChange( args );

			if (args.Cancel)
				return;

			this.internalRemoveDate(date);
			this.CollectionChanged();
			this.NotifyPropChange(PropertyIds.DateRange);

			EventArgs e = new EventArgs();
			owningCalendarInfo.FireAfterSelectedDateRangeChange(e);
		}
		#endregion //Remove(DateTime Date)

		#region Remove(DateRange range)
		/// <summary>
		/// Removes a specified DateRange from the SelectedDateRanges collection.
		/// </summary>
		/// <param name="dateRange">Range to be Removed</param>
		public void Remove( DateRange dateRange )
		{
			// Silently ignores null or foreign ranges before the read-only check, as above.
			if (dateRange == null || !base.Contains( dateRange ))
				return;

			if (this.isClone)
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_22"));

			if (this.IsBeforeSelectedChangeFiring)
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_24"));

			if ( this.CalendarInfo != dateRange.CalendarInfo )
				throw new System.ArgumentException(SR.GetString("LE_ArgumentException_24"), SR.GetString("LE_V2_Exception_129"));

			SelectedDateRanges rangesWouldBeSelected = GetReusableSelectedDateRangesCollection(true);
			rangesWouldBeSelected.internalRemoveDates(dateRange.StartDate, dateRange.EndDate);

			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs(rangesWouldBeSelected, false, false);
			this.owningCalendarInfo.FireBeforeSelectedDateRangeChange( args );

			if (args.Cancel)
				return;

			this.internalRemoveItem(dateRange);
			this.CollectionChanged();
			this.NotifyPropChange( PropertyIds.DateRange );

			EventArgs e = new EventArgs();
			owningCalendarInfo.FireAfterSelectedDateRangeChange(e);
		}
		#endregion //Remove(DateRange range)

		#region Remove(int index)
		/// <summary>
		/// Remove the item at the specified Index (from zero based collection)
		/// </summary>
		/// <param name="index">0 based index of item to be removed from the collection</param>
		public void RemoveAt( int index )
		{
			if (index < 0 || index >= this.Count)
				throw new ArgumentOutOfRangeException ();

			this.Remove(this.GetItem(index) as DateRange);
		}
		#endregion //Remove(int index)

		#region Remove(DateTime Start, DateTime End)
		/// <summary>
		/// Removes all selected DateRange within the range of Start and End from the SelectedDateRanges collection 
		/// </summary>
		/// <param name="startDate">beginning value that defines the range of values to be removed</param>
		/// <param name="endDate">ending value that defines the range of values to be removed</param>
		public void Remove( DateTime startDate, DateTime endDate )
		{
			if (this.isClone)
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_22"));

			if (this.IsBeforeSelectedChangeFiring)
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_24"));

			SelectedDateRanges rangesWouldBeSelected = this.GetReusableSelectedDateRangesCollection(true);

			// When nothing would be removed, no events fire.
			if (!rangesWouldBeSelected.internalRemoveDates(startDate, endDate))
				return;

			BeforeSelectedDateRangeChangeEventArgs args = new BeforeSelectedDateRangeChangeEventArgs(rangesWouldBeSelected, false, false);
			owningCalendarInfo.FireBeforeSelectedDateRangeChange( args );

			if (args.Cancel)
				return;

			CloneItems(rangesWouldBeSelected, this);

			this.CollectionChanged();
			this.NotifyPropChange(PropertyIds.DateRange);

			EventArgs e = new EventArgs();
			owningCalendarInfo.FireAfterSelectedDateRangeChange(e);
		}
		#endregion //Remove(DateTime startDate, DateTime endDate)

		#endregion //Remove
 
		#endregion //Methods

		#region DateRange Indexer
		/// <summary>
		/// indexer index is stable, and does not change even if Selection Change occurs.
		/// </summary>
		public DateRange this[int index]
		{
			get
			{
				return this.GetItem(index) as DateRange;
			}
		}
		#endregion DateRange Indexer
    }

    /// <summary>
	/// an enumerator that returns specifically typed objects that is contained within its corresponding typed collection
	/// </summary>
	public class DateRangeEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// create a new enumerator object
		/// </summary>
		/// <param name="ranges"></param>
		internal DateRangeEnumerator(SelectedDateRanges ranges) : base( ranges ) { }

		/// <summary>
		/// get the current object
		/// </summary>
		public DateRange Current
		{
			get
			{
				return (DateRange)((IEnumerator)this).Current;
			}
		}
	}
}
