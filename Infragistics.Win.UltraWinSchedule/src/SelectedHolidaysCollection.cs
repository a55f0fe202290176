#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using Infragistics.Win;
using System.Runtime.CompilerServices;

#endregion

namespace Infragistics.Win.UltraWinSchedule
{
	#region SelectedHolidaysCollection class

	/// <summary>
	/// A collection of Holiday objects that represent the dates at which the CalendarInfo is selected.
	/// </summary>
	public class SelectedHolidaysCollection : SubObjectsCollectionBase
	{
		#region Private Members
		/// <summary>
		/// Starting capacity handed to the base list through InitialCapacity; it is not a limit on
		/// how many holidays can be selected.
		/// </summary>
		private const int		initialCapacity	= 30;

		private UltraCalendarInfo owningCalendarInfo = null;

		/// <summary>
		/// Bumped by every change and compared after BeforeSelectedHolidaysChange fires, to tell
		/// whether a listener edited the proposed collection.
		/// </summary>
		private int collectionVersion = 1;

		private SubObjectDisposedEventHandler subObjectDisposedEventHandler = null;
		/// <summary>
		/// A clone is the proposed collection handed to BeforeSelectedHolidaysChange listeners. Its
		/// Add, Clear and Remove change the list directly and fire no events, so listeners can edit
		/// it from inside the handler.
		/// </summary>
		private bool isClone = false;

		#endregion //Private Members

		#region Constructor

		internal SelectedHolidaysCollection(UltraCalendarInfo owningCalendarInfo)
		{
			this.owningCalendarInfo = owningCalendarInfo;
		}

		/// <summary>
		/// Builds the proposed collection that Add, Clear and Remove hand to listeners. isClone is
		/// set before any item is added, so nothing done to the copy raises events. Each copied
		/// item gets the clone's handlers attached, which is why every caller clears the clone once
		/// it is done with it.
		/// </summary>
		private SelectedHolidaysCollection Clone()
		{
			SelectedHolidaysCollection cloneSelectedHolidaysCollection = new SelectedHolidaysCollection(this.owningCalendarInfo);
			cloneSelectedHolidaysCollection.isClone = true;

			foreach( Holiday holiday in this )
			{
				cloneSelectedHolidaysCollection.internalAddHelper(holiday);
			}

			return cloneSelectedHolidaysCollection;
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region OnSubObjectPropChanged
		/// <summary>
		/// Keeps the selection consistent when a selected holiday changes. A hidden holiday is
		/// dropped and no further checks are made. A moved StartDate puts the holiday back in date
		/// order.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if( propChangeInfo.Source is Holiday )
			{
				if( propChangeInfo.PropId is PropertyIds && (PropertyIds)propChangeInfo.PropId == PropertyIds.Visible )
				{
					// If the Holiday is hidden remove it from the SelectedHolidays collection.
					Holiday holiday = propChangeInfo.Source as Holiday;
					if( holiday != null )
					{
						if( holiday.Visible == false)
						{
							// Since Visible is set to false, we should unselect it.
							this.internalRemoveHelper(holiday);
							return;
						}
					}
				}
				if( propChangeInfo.PropId is PropertyIds && (PropertyIds)propChangeInfo.PropId == PropertyIds.StartDate )
				{
					// Since the StartDate changed, we may need to reorder this collection
					Holiday holiday = propChangeInfo.Source as Holiday;
					if( holiday != null )
					{
						// Only items already in this list are repositioned; PositionItem always
						// inserts, so calling it for a foreign holiday would select it.
						if( this.Contains(holiday) == false )
							return;

						// We need to remove and then add the Holiday in order to properly 
						// position it in the list since the list may now be out of order.
						base.InternalRemove(holiday);
						// Only the list entry is removed and reinserted, so the handlers stay
						// attached, unlike internalRemoveHelper.
						this.PositionItem(holiday);
					}
				}
			}
		}
		#endregion //OnSubObjectPropChanged

		#region OnSubObjectDisposedChanged

		/// <summary>
		/// Called when a sub object owned by this collection is disposed of.
		/// </summary>
		/// <param name="notifier">Object disposing</param>
		protected void OnSubObjectDisposedChanged(SubObjectBase notifier)
		{
			// A disposed holiday can no longer be selected, so it is dropped from the list and its
			// handlers are detached.
			this.internalRemoveHelper((Holiday)notifier);	
		}
		#endregion //OnSubObjectDisposedChanged

		#endregion Base Class Overrides

		#region Private Properties
		/// <summary>
		/// Created once and cached, so the same delegate instance is attached in the add paths and
		/// detached in the remove paths.
		/// </summary>
		private SubObjectDisposedEventHandler SubObjectDisposedEventHandler
		{
			get
			{
				if( this.subObjectDisposedEventHandler == null )
				{
					this.subObjectDisposedEventHandler = new SubObjectDisposedEventHandler(this.OnSubObjectDisposedChanged);
				}
				return this.subObjectDisposedEventHandler;
			}
		}

		#endregion // Properties

		#region Internal Properties

		internal int Version
		{
			get { return this.collectionVersion; }
		}

		#endregion

		#region Private and Internal Methods

		#region CollectionChanged

		private void CollectionChanged()
		{
			this.collectionVersion++;
		}
		#endregion //CollectionChanged

		#region internalRemoveHelper

		/// <summary>
		/// Detaches the handlers even when the holiday is not in the list. A null holiday is
		/// ignored.
		/// </summary>
		private void internalRemoveHelper(Holiday holiday)
		{
			if( holiday == null )
				return;

			holiday.SubObjectDisposed -= this.SubObjectDisposedEventHandler;
			holiday.SubObjectPropChanged -= base.SubObjectPropChangeHandler;

			if( this.Contains(holiday) )
				base.InternalRemove(holiday);
		}
		#endregion //internalRemoveHelper

		#region internalAddHelper
		/// <summary>
		/// Ignores null, duplicates, and holidays that are hidden or disposed, so the list never
		/// holds an item twice or an item that cannot be selected.
		/// </summary>
		private void internalAddHelper(Holiday holiday)
		{
			if( holiday == null || this.Contains(holiday) == true )
			{
				return;
			}

			if( this.CanItemBeSelected(holiday) == false )
			{
				return;
			}

			holiday.SubObjectDisposed += this.SubObjectDisposedEventHandler;
			holiday.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			// The handlers are attached before the holiday is inserted, so a holiday in the list
			// always has both handlers.
			this.PositionItem(holiday);
		}

		/// <summary>
		/// Adds items one by one in array order, and each one is placed by date. A null array is
		/// ignored, and null entries are skipped by the single-item overload.
		/// </summary>
		private void internalAddHelper(Holiday[] holidays)
		{
			if( holidays == null )
				return;

			Holiday holiday;

			for( int i = 0; i < holidays.Length; i++ )
			{
				holiday = holidays[ i ];
				this.internalAddHelper(holiday);
			}
		}
		#endregion //internalAddHelper

		#region internalClearHelper
		/// <summary>
		/// Detaches the handlers from every item before the list is emptied, so cleared holidays no
		/// longer reach this collection.
		/// </summary>
		private void internalClearHelper()
		{
			foreach( Holiday holiday in this )
			{
				holiday.SubObjectDisposed -= this.SubObjectDisposedEventHandler;
				holiday.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
			}

			base.InternalClear();
		}
		#endregion //internalClearHelper

		#region CanItemBeSelected
		private bool CanItemBeSelected(Holiday holiday)
		{
			return( holiday.Visible == true && holiday.Disposed == false);
		}
		#endregion //CanItemBeSelected

		#region PositionItem
		/// <summary>
		/// Inserts in front of the first item with a strictly later StartDate, so items with equal
		/// dates keep their order of arrival. For example, with start dates 1, 3, 3, 5, a new
		/// holiday dated 3 goes to index 3, just before the 5.
		/// </summary>
		private void PositionItem( Holiday holiday )
		{
			DateTime startDateTime = holiday.StartDate;

			for( int i = 0; i < this.Count; i++ )
			{
				if( this[i].StartDate > startDateTime )
				{
					base.InternalInsert(i, holiday );
					return;
				}
			}

			// Holiday was not inserted anywhere, 
			// so there must not be any Holidays in the collection with later StartDates
			base.InternalAdd(holiday);
		}
		#endregion //PositionItem

		#endregion // Private and Internal methods

		#region Public Instance Methods

		#region Add(Holiday)
		/// <summary>
		/// Adds a <see cref="Holiday"/> to the Selected Holidays collection.
		/// </summary>
		public void Add( Holiday holiday )
		{
			// Wraps the single holiday so it goes through the same event sequence as the array
			// overload. A null holiday is skipped in the end.
			Holiday[] holidays = new Holiday[ 1 ];
			holidays[ 0 ] = holiday;			
			this.Add(holidays);
		}
		#endregion //Add(Holiday)

		#region Add(Holiday[])

		/// <summary>
		/// Adds one or more <see cref="Holiday"/> objects to the Selected Holidays collection.
		/// </summary>
		/// <param name="holidays">An array of one or more <see cref="Holiday"/> objects to be added to the Selected Holidays collection.</param>
		public void Add( Holiday[] holidays )
		{
			// Inside a clone the change is applied at once. The clone never fires events, and its
			// version bump is what tells the outer call that a listener edited it.
			if( isClone == true )
			{
				this.internalAddHelper(holidays);
			
				// The collection version should be incremented after every change.
				this.CollectionChanged();

				return;
			}

			// A change to the real selection is not allowed while a BeforeSelectedHolidaysChange
			// handler is running. Handlers must edit the collection in their event args instead.
			if ( this.owningCalendarInfo.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedHolidaysChange ) )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_26") );
		
			// Since we're about to fire a BeforeChange event, we need to work on a cloned
			// copy of what the collection will be after the change occurs
			SelectedHolidaysCollection clonedSelectedHolidays = this.Clone();
			clonedSelectedHolidays.Add(holidays);

			// Read after the proposed change is applied, so only edits made by listeners make the
			// version differ.
			int cloneVersion = clonedSelectedHolidays.collectionVersion;
			BeforeSelectedHolidaysEventArgs args = new BeforeSelectedHolidaysEventArgs(clonedSelectedHolidays);
			owningCalendarInfo.FireBeforeSelectedHolidaysChange(args);

			// On cancel the real collection is left as it was, and no AfterSelectedHolidaysChange
			// is fired.
			if( args.Cancel == true )
			{
				clonedSelectedHolidays.Clear();
				return;
			}

			// If the cloned copy of the final collection was not modified inside the event callback, 
			// we don't need to make another copy to update the current selected holidays based on it...
			if( clonedSelectedHolidays.collectionVersion == cloneVersion )
			{
				this.internalAddHelper(holidays);
			}
			else
			{
				// The user modified the cloned list (added/removed items from it) so we need to 
				// update the real selected holidays collection to reflect those changes
				this.CopyFromClone(clonedSelectedHolidays);
			}

			// The collection version should be incremented after every change.
			// The collection version going backwards from the clone will 
			// cause another change to happen.
			// The clear must be called before the collection version is 
			// incremented for the same reason. Otherwise, the clear itself 
			// will cause another change.
			clonedSelectedHolidays.Clear();
			this.CollectionChanged();

			// Fire SubObjectPropChanged event when the holiday collection changes
			this.NotifyPropChange( PropertyIds.Holiday );

			// This code is only reached on a non-clone, because clones return early, so this check
			// is always true here.
			if( this.isClone == false )
			{
				// As soon as we finish processing a BeforeChange event, we need fire the 
				// corresponding AfterChange event to allow listeners to reconcile state
				EventArgs eventArgs = new EventArgs();

				owningCalendarInfo.FireAfterSelectedHolidaysChange(eventArgs);
			}
		}
		
		#endregion //Add(Holiday[])

		#region Clear

		/// <summary>
		/// Removes all Holiday objects from the Selected Holidays collection and repaints the control.
		/// </summary>
		public void Clear()
		{
			// The clone branch, as in Add: the change is applied directly with a version bump and
			// no events.
			if( this.isClone == true )
			{
				this.internalClearHelper();

				// The collection version should be incremented after every change.
				this.CollectionChanged();
				return;
			}

			// Same re-entrancy rule as Add.
			if ( this.owningCalendarInfo.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedHolidaysChange ) )
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_26"));
			
			// Since we're about to fire a BeforeSelectedHolidaysChange event, we need to work on a cloned
			// copy of what the collection will be after the change occurs
			SelectedHolidaysCollection clonedSelectedHolidays = this.Clone();
			clonedSelectedHolidays.Clear();
			
			int cloneVersion = clonedSelectedHolidays.collectionVersion;
			BeforeSelectedHolidaysEventArgs args = new BeforeSelectedHolidaysEventArgs(clonedSelectedHolidays);
			owningCalendarInfo.FireBeforeSelectedHolidaysChange(args);

			if( args.Cancel == true )
			{
				clonedSelectedHolidays.Clear();
				return;
			}

			// If the cloned copy of the final collection was not modified inside the event callback, 
			// we don't need to make another copy to update the current selected holidays based on it...
			if( clonedSelectedHolidays.collectionVersion == cloneVersion )
			{
				// When listeners left the proposal unchanged, the real list is emptied directly
				// instead of being compared with the empty clone.
				this.internalClearHelper();
			}
			else
			{
				// The user modified the cloned list (added/removed items from it) so we need to 
				// update the real selected holidays collection to reflect those changes
				this.CopyFromClone(clonedSelectedHolidays);
			}

			// The collection version should be incremented after every change.
			// The collection version going backwards from the clone will 
			// cause another change to happen.
			// The clear must be called before the collection version is 
			// incremented for the same reason. Otherwise, the clear itself 
			// will cause another change.
			clonedSelectedHolidays.Clear();
			this.CollectionChanged();

			// Fire SubObjectPropChanged event when the holiday collection changes
			this.NotifyPropChange( PropertyIds.Holiday );

			// As soon as we finish processing a BeforeChange event, we need fire the 
			// corresponding AfterChange event to allow listeners to reconcile state
			EventArgs eventArgs = new EventArgs();
			// Fired only after the change has been applied and PropertyIds.Holiday has been
			// raised.
			owningCalendarInfo.FireAfterSelectedHolidaysChange(eventArgs);
		}
		#endregion //Clear

		#region Holiday[]
		/// <summary>
		/// Gets a <see cref="Holiday"/> from the collection by its index in the collection.
		/// </summary>
		public Holiday this[ int index ]
		{
			get
			{
				return (Holiday)this.GetItem(index);
			}
		}
		#endregion //Holiday[]

		#region Exists
		/// <summary>
		/// Returns True if the specified Holiday is in the Selected Holidays collection.
		/// </summary>
		public bool Exists(Holiday holiday)
		{
			// This is a reference membership test through the base list.
			return base.Contains(holiday);
		}
		#endregion //Exists

		#region Remove

		/// <summary>
		/// Removes the specifed <see cref="Holiday"/> from the Selected Holidays Collection.
		/// </summary>
		/// <param name="holiday">A <see cref="Holiday"/></param>
		public void Remove( Holiday holiday )
		{
			// A null holiday throws here, unlike Add, which ignores null.
			if( holiday == null )
				throw new ArgumentNullException();

			// The clone branch. Removing a holiday the clone does not hold still bumps the
			// version.
			if( this.isClone == true )
			{
				this.internalRemoveHelper(holiday);

				// The collection version should be incremented after every change.
				this.CollectionChanged();
				return;
			}

			// Same re-entrancy rule as Add.
			if ( this.owningCalendarInfo.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedHolidaysChange ) )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_26") );
		
			// Since we're about to fire a BeforeChange event, we need to work on a cloned
			// copy of what the collection will be after the change occurs
			SelectedHolidaysCollection clonedSelectedHolidays = this.Clone();
			clonedSelectedHolidays.Remove(holiday);
			
			int cloneVersion = clonedSelectedHolidays.collectionVersion;
			BeforeSelectedHolidaysEventArgs args = new BeforeSelectedHolidaysEventArgs(clonedSelectedHolidays);
			owningCalendarInfo.FireBeforeSelectedHolidaysChange(args);

			if( args.Cancel == true )
			{
				clonedSelectedHolidays.Clear();
				return;
			}

			// If the cloned copy of the final collection was not modified inside the event callback, 
			// we don't need to make another copy to update the current selected holidays based on it...
			if( clonedSelectedHolidays.collectionVersion == cloneVersion )
			{
				// When the proposal was not edited, only this holiday's handlers and entry are
				// removed.
				this.internalRemoveHelper(holiday);
			}
			else
			{
				// The user modified the cloned list (added/removed items from it) so we need to 
				// update the real selected holidays collection to reflect those changes
				this.CopyFromClone(clonedSelectedHolidays);
			}

			// The collection version should be incremented after every change.
			// The collection version going backwards from the clone will 
			// cause another change to happen.
			// The clear must be called before the collection version is 
			// incremented for the same reason. Otherwise, the clear itself 
			// will cause another change.
			clonedSelectedHolidays.Clear();
			this.CollectionChanged();

			// Fire SubObjectPropChanged event when the holiday collection changes
			this.NotifyPropChange( PropertyIds.Holiday );

			if( this.isClone == false )
			{
				// As soon as we finish processing a BeforeChange event, we need fire the 
				// corresponding AfterChange event to allow listeners to reconcile state
				EventArgs eventArgs = new EventArgs();
				owningCalendarInfo.FireAfterSelectedHolidaysChange(eventArgs);
			}
		}
		#endregion //Remove

		#region RemoveAt

		/// <summary>
		/// Removes a Holiday from the Selected Holidays Collection by its index in the collection.
		/// </summary>
		public void RemoveAt(int index)
		{
			// The index is resolved through the indexer, so an index out of range fails in GetItem
			// before any event fires.
			this.Remove(this[index]);
		}

		#endregion //RemoveAt

		#endregion //Public Instance Methods

		#region Protected Methods

		#region CopyFromClone

		/// <summary>
		/// Makes this list match the edited clone. It removes items the clone lacks, then adds the
		/// clone's extra items with handlers attached, so each item still in the list keeps exactly
		/// one subscription.
		/// </summary>
		private void CopyFromClone(SelectedHolidaysCollection holidays)
		{
			if( holidays == null )
				throw new ArgumentNullException();

			// For each item in the current collection, remove it if it isn't in the 
			// new collection. Do it in reverse order so we don't have to worry about 
			// shifts in the collection as stuff is removed.
			for( int i = this.Count - 1; i >= 0; i-- )
			{
				Holiday holiday = this[i];

				if( holidays.Contains(holiday) == false )
					this.internalRemoveHelper(holiday);
			}
			
			// For each item in the new collection that is not yet in this collection, add it.
			foreach( Holiday newHoliday in holidays )
			{
				if( this.Contains(newHoliday) == false )
				{
					// Place the item by start date, since it may sort before items already here.
					this.PositionItem(newHoliday);

					newHoliday.SubObjectDisposed += this.SubObjectDisposedEventHandler;
					newHoliday.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}
			}
		}
		#endregion // CopyFromClone

		#region Hidden new functionality from SubObjectsCollectionBase
		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity
		{
			get { return initialCapacity; }
		}
		#endregion // Hidden new functionality from SubObjectsCollectionBase
		#endregion // Protected Methods

		#region Base Class Overrides

		#region IsReadOnly
		/// <summary>
		/// Returns true if this object instance is readonly
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}
		#endregion // IsReadOnly		
		
		#region All
		/// <summary>
		/// Returns or sets the contents of the entire list
		/// </summary>
		public override object[] All
		{
			// Bulk replacement is refused because it would skip the events, the date ordering and
			// the handler wiring.
			set { throw new NotSupportedException(); }
			get { return base.All; }
		}
#endregion //All

		#endregion //Base Class Overrides

		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator for all the items in the collection.
		/// </summary>
		/// <returns>An enumerator for all the items in the collection.</returns>
		public HolidayEnumerator GetEnumerator()
		{
			return new HolidayEnumerator( this );
		}
		#endregion //GetEnumerator

		#region CopyTo
		/// <summary>
		/// Copies the collection into an array starting at the specifed index in the target array.
		/// </summary>
		public void CopyTo( Holiday[] array, int index )
		{
			base.CopyTo( array, index );
		}
		#endregion //CopyTo
	}
	#endregion //SelectedHolidaysCollection

	#region SelectedNotesCollection class

	/// <summary>
	/// A collection of Note objects that represent the dates at which the CalendarInfo is selected.
	/// </summary>
	public class SelectedNotesCollection : SubObjectsCollectionBase
	{

		#region Private Members
		/// <summary>
		/// Starting capacity handed to the base list; it is not a limit on how many notes can be
		/// selected.
		/// </summary>
		private const int		initialCapacity	= 30;

		private UltraCalendarInfo owningCalendarInfo = null;

		/// <summary>
		/// Bumped by every change and compared after BeforeSelectedNotesChange fires, to tell
		/// whether a listener edited the proposed collection.
		/// </summary>
		private int collectionVersion = 1;

		private SubObjectDisposedEventHandler subObjectDisposedEventHandler = null;
		/// <summary>
		/// Marks the proposed collection handed to BeforeSelectedNotesChange listeners. Its edits
		/// apply directly and fire no events.
		/// </summary>
		private bool isClone = false;

		#endregion //Private Members

		#region Constructor

		internal SelectedNotesCollection(UltraCalendarInfo owningCalendarInfo)
		{
			this.owningCalendarInfo = owningCalendarInfo;
		}

		/// <summary>
		/// Builds the proposed collection without events, because isClone is set first. Each copied
		/// item gets the clone's handlers, which the caller's final Clear on the clone detaches.
		/// </summary>
		private SelectedNotesCollection Clone()
		{
			SelectedNotesCollection cloneSelectedNotesCollection = new SelectedNotesCollection(this.owningCalendarInfo);
			cloneSelectedNotesCollection.isClone = true;

			foreach( Note note in this )
			{
				cloneSelectedNotesCollection.internalAddHelper(note);
			}

			return cloneSelectedNotesCollection;
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region OnSubObjectPropChanged
		/// <summary>
		/// A note that becomes hidden is unselected. A note whose Date changes is moved back into
		/// date order.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if( propChangeInfo.Source is Note )
			{
				if( propChangeInfo.PropId is PropertyIds && (PropertyIds)propChangeInfo.PropId == PropertyIds.Visible )
				{
					// If the Note is hidden remove it from the SelectedNotes collection.
					Note note = propChangeInfo.Source as Note;
					if( note != null )
					{
						if( note.Visible == false)
						{
							// Since Visible is set to false, we should unselect it.
							this.internalRemoveHelper(note);
							return;
						}
					}
				}
				if( propChangeInfo.PropId is PropertyIds && (PropertyIds)propChangeInfo.PropId == PropertyIds.Date )
				{
					// Since the Date changed, we may need to reorder this collection
					Note note = propChangeInfo.Source as Note;
					if( note != null )
					{
						// Only items already in this list are repositioned; PositionItem always
						// inserts.
						if( this.Contains(note) == false )
							return;

						// We need to remove and then add the Note in order to properly 
						// position it in the list since the list may now be out of order.
						base.InternalRemove(note);
						this.PositionItem(note);
					}
				}
			}
		}
		#endregion //OnSubObjectPropChanged

		#region OnSubObjectDisposedChanged

		/// <summary>
		/// Called when a sub object owned by this collection is disposed of.
		/// </summary>
		/// <param name="notifier">Object disposing</param>
		protected void OnSubObjectDisposedChanged(SubObjectBase notifier)
		{
			// A disposed note is dropped from the list and its handlers are detached.
			this.internalRemoveHelper((Note)notifier);	
		}
		#endregion //OnSubObjectDisposedChanged

		#endregion Base Class Overrides

		#region Private Properties
		/// <summary>
		/// Cached, so the same delegate instance is attached and later detached.
		/// </summary>
		private SubObjectDisposedEventHandler SubObjectDisposedEventHandler
		{
			get
			{
				if( this.subObjectDisposedEventHandler == null )
				{
					this.subObjectDisposedEventHandler = new SubObjectDisposedEventHandler(this.OnSubObjectDisposedChanged);
				}
				return this.subObjectDisposedEventHandler;
			}
		}

		#endregion // Properties

		#region Internal Properties

		internal int Version
		{
			get { return this.collectionVersion; }
		}

		#endregion

		#region Private and Internal Methods

		#region CollectionChanged

		private void CollectionChanged()
		{
			this.collectionVersion++;
		}
		#endregion //CollectionChanged

		#region internalRemoveHelper

		/// <summary>
		/// Detaches the handlers even when the note is not in the list. A null note is ignored.
		/// </summary>
		private void internalRemoveHelper(Note note)
		{
			if( note == null )
				return;

			note.SubObjectDisposed -= this.SubObjectDisposedEventHandler;
			note.SubObjectPropChanged -= base.SubObjectPropChangeHandler;

			if( this.Contains(note) )
				base.InternalRemove(note);
		}
		#endregion //internalRemoveHelper

		#region internalAddHelper
		/// <summary>
		/// Skips null, duplicates, and notes that are hidden or disposed.
		/// </summary>
		private void internalAddHelper(Note note)
		{
			if( note == null || this.Contains(note) == true )
			{
				return;
			}

			if( this.CanItemBeSelected(note) == false )
			{
				return;
			}

			note.SubObjectDisposed += this.SubObjectDisposedEventHandler;
			note.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			this.PositionItem(note);
		}

		private void internalAddHelper(Note[] notes)
		{
			if( notes == null )
				return;

			Note note;

			for( int i = 0; i < notes.Length; i++ )
			{
				note = notes[ i ];
				this.internalAddHelper(note);
			}
		}
		#endregion //internalAddHelper

		#region internalClearHelper
		private void internalClearHelper()
		{
			foreach( Note note in this )
			{
				note.SubObjectDisposed -= this.SubObjectDisposedEventHandler;
				note.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
			}

			base.InternalClear();
		}
		#endregion //internalClearHelper

		#region CanItemBeSelected
		private bool CanItemBeSelected(Note note)
		{
			return( note.Visible == true && note.Disposed == false);
		}
		#endregion //CanItemBeSelected

		#region PositionItem
		/// <summary>
		/// Inserts in front of the first strictly later Date, so notes with equal dates keep their
		/// order of arrival. For example, with dates 1, 3, 5, a new note dated 3 goes to index 2.
		/// </summary>
		private void PositionItem( Note note )
		{
			DateTime dateTime = note.Date;

			for( int i = 0; i < this.Count; i++ )
			{
				if( this[i].Date > dateTime )
				{
					base.InternalInsert(i, note );
					return;
				}
			}

			// Note was not inserted anywhere, 
			// so there must not be any Notes in the collection with later Dates
			base.InternalAdd(note);
		}
		#endregion //PositionItem

		#endregion // Private and Internal methods

		#region Public Instance Methods

		#region Add(Note)
		/// <summary>
		/// Adds a <see cref="Note"/> to the Selected Notes collection.
		/// </summary>
		public void Add( Note note )
		{
			// Routes the single note through the array overload's event sequence.
			Note[] notes = new Note[ 1 ];
			notes[ 0 ] = note;			
			this.Add(notes);
		}
		#endregion //Add(Note)

		#region Add(Note[])

		/// <summary>
		/// Adds one or more <see cref="Note"/> objects to the Selected Notes collection.
		/// </summary>
		/// <param name="notes">An array of one or more <see cref="Note"/> objects to be added to the Selected Notes collection.</param>
		public void Add( Note[] notes )
		{
			if( isClone == true )
			{
				this.internalAddHelper(notes);
			
				// The collection version should be incremented after every change.
				this.CollectionChanged();

				return;
			}

			// A change to the real selection is not allowed while a BeforeSelectedNotesChange
			// handler is running.
			if ( this.owningCalendarInfo.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedNotesChange ) )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_28") );
		
			// Since we're about to fire a BeforeChange event, we need to work on a cloned
			// copy of what the collection will be after the change occurs
			SelectedNotesCollection clonedSelectedNotes = this.Clone();
			clonedSelectedNotes.Add(notes);

			// Read after the proposed change, so only edits made by listeners change it.
			int cloneVersion = clonedSelectedNotes.collectionVersion;
			BeforeSelectedNotesEventArgs args = new BeforeSelectedNotesEventArgs(clonedSelectedNotes);
			owningCalendarInfo.FireBeforeSelectedNotesChange(args);

			// On cancel nothing changes, and no AfterSelectedNotesChange is fired.
			if( args.Cancel == true )
			{
				clonedSelectedNotes.Clear();
				return;
			}

			// If the cloned copy of the final collection was not modified inside the event callback, 
			// we don't need to make another copy to update the current selected notes based on it...
			if( clonedSelectedNotes.collectionVersion == cloneVersion )
			{
				this.internalAddHelper(notes);
			}
			else
			{
				// The user modified the cloned list (added/removed items from it) so we need to 
				// update the real selected notes collection to reflect those changes
				this.CopyFromClone(clonedSelectedNotes);
			}

			// The collection version should be incremented after every change.
			// The collection version going backwards from the clone will 
			// cause another change to happen.
			// The clear must be called before the collection version is 
			// incremented for the same reason. Otherwise, the clear itself 
			// will cause another change.
			clonedSelectedNotes.Clear();
			this.CollectionChanged();

			// Fire SubObjectPropChanged event when the note collection changes
			this.NotifyPropChange( PropertyIds.Note );

			if( this.isClone == false )
			{
				// As soon as we finish processing a BeforeChange event, we need fire the 
				// corresponding AfterChange event to allow listeners to reconcile state
				EventArgs eventArgs = new EventArgs();

				owningCalendarInfo.FireAfterSelectedNotesChange(eventArgs);
			}
		}
		
		#endregion //Add(Note[])

		#region Clear

		/// <summary>
		/// Removes all Note objects from the Selected Notes collection and repaints the control.
		/// </summary>
		public void Clear()
		{
			if( this.isClone == true )
			{
				this.internalClearHelper();

				// The collection version should be incremented after every change.
				this.CollectionChanged();
				return;
			}

			// Same re-entrancy rule as Add.
			if ( this.owningCalendarInfo.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedNotesChange ) )
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_28"));
			
			// Since we're about to fire a BeforeSelectedNotesChange event, we need to work on a cloned
			// copy of what the collection will be after the change occurs
			SelectedNotesCollection clonedSelectedNotes = this.Clone();
			clonedSelectedNotes.Clear();
			
			int cloneVersion = clonedSelectedNotes.collectionVersion;
			BeforeSelectedNotesEventArgs args = new BeforeSelectedNotesEventArgs(clonedSelectedNotes);
			owningCalendarInfo.FireBeforeSelectedNotesChange(args);

			if( args.Cancel == true )
			{
				clonedSelectedNotes.Clear();
				return;
			}

			// If the cloned copy of the final collection was not modified inside the event callback, 
			// we don't need to make another copy to update the current selected notes based on it...
			if( clonedSelectedNotes.collectionVersion == cloneVersion )
			{
				this.internalClearHelper();
			}
			else
			{
				// The user modified the cloned list (added/removed items from it) so we need to 
				// update the real selected notes collection to reflect those changes
				this.CopyFromClone(clonedSelectedNotes);
			}

			// The collection version should be incremented after every change.
			// The collection version going backwards from the clone will 
			// cause another change to happen.
			// The clear must be called before the collection version is 
			// incremented for the same reason. Otherwise, the clear itself 
			// will cause another change.
			clonedSelectedNotes.Clear();
			this.CollectionChanged();

			// Fire SubObjectPropChanged event when the note collection changes
			this.NotifyPropChange( PropertyIds.Note );

			// As soon as we finish processing a BeforeChange event, we need fire the 
			// corresponding AfterChange event to allow listeners to reconcile state
			EventArgs eventArgs = new EventArgs();
			owningCalendarInfo.FireAfterSelectedNotesChange(eventArgs);
		}
		#endregion //Clear

		#region Note[]

		/// <summary>
		/// Gets a <see cref="Note"/> from the collection by its index in the collection.
		/// </summary>
		public Note this[ int index ]
		{
			get
			{
				return (Note)(this.GetItem(index));
			}
		}
		#endregion //Note[]

		#region Exists
		/// <summary>
		/// Returns True if the specified Note is in the Selected Notes collection.
		/// </summary>
		public bool Exists(Note note)
		{
			return base.Contains(note);
		}
		#endregion //Exists

		#region Remove

		/// <summary>
		/// Removes the specifed <see cref="Note"/> from the Selected Notes Collection.
		/// </summary>
		/// <param name="note">A <see cref="Note"/></param>
		public void Remove( Note note )
		{
			// A null note throws here, while Add ignores null.
			if( note == null )
				throw new ArgumentNullException();

			if( this.isClone == true )
			{
				this.internalRemoveHelper(note);

				// The collection version should be incremented after every change.
				this.CollectionChanged();
				return;
			}

			// Same re-entrancy rule as Add.
			if ( this.owningCalendarInfo.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedNotesChange ) )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_28") );
		
			// Since we're about to fire a BeforeChange event, we need to work on a cloned
			// copy of what the collection will be after the change occurs
			SelectedNotesCollection clonedSelectedNotes = this.Clone();
			clonedSelectedNotes.Remove(note);
			
			int cloneVersion = clonedSelectedNotes.collectionVersion;
			BeforeSelectedNotesEventArgs args = new BeforeSelectedNotesEventArgs(clonedSelectedNotes);
			owningCalendarInfo.FireBeforeSelectedNotesChange(args);

			if( args.Cancel == true )
			{
				clonedSelectedNotes.Clear();
				return;
			}

			// If the cloned copy of the final collection was not modified inside the event callback, 
			// we don't need to make another copy to update the current selected notes based on it...
			if( clonedSelectedNotes.collectionVersion == cloneVersion )
			{
				this.internalRemoveHelper(note);
			}
			else
			{
				// The user modified the cloned list (added/removed items from it) so we need to 
				// update the real selected notes collection to reflect those changes
				this.CopyFromClone(clonedSelectedNotes);
			}

			// The collection version should be incremented after every change.
			// The collection version going backwards from the clone will 
			// cause another change to happen.
			// The clear must be called before the collection version is 
			// incremented for the same reason. Otherwise, the clear itself 
			// will cause another change.
			clonedSelectedNotes.Clear();
			this.CollectionChanged();

			// Fire SubObjectPropChanged event when the note collection changes
			this.NotifyPropChange( PropertyIds.Note );

			if( this.isClone == false )
			{
				// As soon as we finish processing a BeforeChange event, we need fire the 
				// corresponding AfterChange event to allow listeners to reconcile state
				EventArgs eventArgs = new EventArgs();
				owningCalendarInfo.FireAfterSelectedNotesChange(eventArgs);
			}
		}
		#endregion //Remove

		#region RemoveAt

		/// <summary>
		/// Removes a Note from the Selected Notes Collection by its index in the collection.
		/// </summary>
		public void RemoveAt(int index)
		{
			// An out-of-range index fails in GetItem before any event fires.
			this.Remove(this[index]);
		}

		#endregion //RemoveAt

		#endregion //Public Instance Methods

		#region Protected Methods

		#region CopyFromClone

		/// <summary>
		/// Makes this list match the edited clone while keeping each remaining note subscribed
		/// exactly once.
		/// </summary>
		private void CopyFromClone(SelectedNotesCollection notes)
		{
			if( notes == null )
				throw new ArgumentNullException();

			// For each item in the current collection, remove it if it isn't in the 
			// new collection. Do it in reverse order so we don't have to worry about 
			// shifts in the collection as stuff is removed.
			for( int i = this.Count - 1; i >= 0; i-- )
			{
				Note note = this[i];

				if( notes.Contains(note) == false )
					this.internalRemoveHelper(note);
			}
			
			// For each item in the new collection that is not yet in this collection, add it.
			foreach( Note newNote in notes )
			{
				if( this.Contains(newNote) == false )
				{
					// Place the item by date, since it may sort before items already here.
					this.PositionItem(newNote);

					newNote.SubObjectDisposed += this.SubObjectDisposedEventHandler;
					newNote.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}
			}
		}
		#endregion // CopyFromClone

		#region Hidden new functionality from SubObjectsCollectionBase
		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected override int InitialCapacity
		{
			get { return initialCapacity; }
		}
		#endregion // Hidden new functionality from SubObjectsCollectionBase
		#endregion // Protected Methods

		#region Base Class Overrides

		#region IsReadOnly
		/// <summary>
		/// Returns true if this object instance is readonly
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}
		#endregion // IsReadOnly		
		
		#region All
		/// <summary>
		/// Returns or sets the contents of the entire list
		/// </summary>
		public override object[] All
		{
			// Bulk replacement is refused because it would skip the events, the ordering and the
			// handler wiring.
			set { throw new NotSupportedException(); }
			get { return base.All; }
		}
		#endregion //All

		#endregion //Base Class Overrides

		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator for all the items in the collection.
		/// </summary>
		/// <returns>An enumerator for all the items in the collection.</returns>
		public NoteEnumerator GetEnumerator()
		{
			return new NoteEnumerator( this );
		}
		#endregion //GetEnumerator

		#region CopyTo
		/// <summary>
		/// Copies the collection into an array starting at the specifed index in the target array.
		/// </summary>
		public void CopyTo( Note[] array, int index )
		{
			base.CopyTo( array, index );
		}
		#endregion //CopyTo
	}
	#endregion //SelectedNotesCollection
}
