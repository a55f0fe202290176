using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A collection containing all <see cref="Holiday"/> instances in the <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo"/>.
	/// </summary>
	[ Serializable() ]
	public class HolidaysCollection : SubObjectsCollectionBase, ISerializable, IComparer, IDeserializationCallback
	{
		/// <summary>
		/// Null until a constructor or InitCalendarInfo sets it; Add and Remove raise events
		/// through it and would fail on a null owner.
		/// </summary>
		private UltraCalendarInfo	owningCalendarInfo = null;
		private int					initialCapacity = 50;
		/// <summary>
		/// Bumped on every add, clear, remove and start date change; Sort and the subset view
		/// compare against it to know when their cached order or contents are stale.
		/// </summary>
		private int					collectionVersion = 1;
		/// <summary>
		/// Starts at -1 so that the first read always sorts, because the collection version starts
		/// at 1 and only wraps after a full cycle.
		/// </summary>
		private	int					sortVersion = -1;
		private ArrayList			deserializedItems = null;
		/// <summary>
		/// Each holiday added gets the next value as its OriginalIndex, so holidays with the same
		/// start and end keep the order they were added in.
		/// </summary>
		private int					internalCounter = int.MinValue;
		#region Constructor/Destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		internal HolidaysCollection( int initialCapacity )
		{
			this.initialCapacity = initialCapacity;
		}

		internal	HolidaysCollection( UltraCalendarInfo owningCalendarInfo )
		{
			this.owningCalendarInfo = owningCalendarInfo;
		}
		#endregion //Constructor/Destructor

		#region Serialization Members
		
		/// <summary>
		/// De-serialization Constructor.
		/// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
		protected HolidaysCollection( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator	enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry	entry = enumerator.Current;

				// Handle elements of type Holiday
				//
				if ( entry.ObjectType == typeof( Holiday ) ||
							entry.ObjectType.IsSubclassOf( typeof( Holiday )) )
				{
					// Every holiday is written under its index name, so entries are recognised by
					// type rather than by name, and a derived holiday type is accepted too.
					Holiday Holiday = (Holiday)Utils.DeserializeProperty( entry, typeof( Holiday ), null );

					if ( Holiday != null )
					{
						// The holidays are only collected here; they are added in
						// OnDeserialization, after the whole object graph has been restored.
						if ( deserializedItems == null )
							deserializedItems = new ArrayList( initialCapacity );

						deserializedItems.Add( Holiday );
					}
				}
				else
				{
					switch ( entry.Name )
					{
						case "Count":
							// Count only enlarges the capacity; it never shrinks it below the
							// default of 50.
							initialCapacity = Math.Max( initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), initialCapacity ) );
							break;
						case "Tag":
							DeserializeTag( entry );
							break;
					}
				}
			}
		}

		#region GetObjectData

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Count is written first so that a reader can size its list before the items; items go
			// under their indexes "0", "1" and so on.
			Utils.SerializeProperty(info, "Count", Count );

			for ( int i = 0; i < Count; i++ )
			{
				// The indexer sorts first, so items are written in date order.
				Utils.SerializeProperty(info, i.ToString(), this[ i ] );
			}

			SerializeTag( info );
		}

		#endregion

		#endregion // Serialization Members

		#region Properties
		#region Private/Internal Properties

		internal int			Version
		{
			get
			{
				return this.collectionVersion;
			}
		}

		#endregion //Private/Internal Properties
		#region Public Properties
		#endregion //Public Properties
		#endregion // Properties

		#region Private Methods

		/// <summary>
		/// Wraps from int.MaxValue to int.MinValue instead of overflowing. Readers only test for
		/// inequality, so a wrap is harmless unless exactly 2^32 changes happen between two reads.
		/// </summary>
		private void CollectionChanged()
		{
			if ( this.collectionVersion == int.MaxValue )
				this.collectionVersion = int.MinValue;
			else
				this.collectionVersion++;
		}

		#endregion // Private Methods
		#region Internal Methods

		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;

			foreach ( Holiday holiday in this )
				holiday.InitCalendarInfo( calendarInfo );
		}

		#endregion Internal Methods

		#region Public Methods

		#region Implicit Methods
		#region Static Properties
		#endregion Static Properties
		#region Public Properties

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinSchedule.Holiday"/> at the specified index.
		/// </summary>
		public Holiday this[ int index ]
		{
			get
			{
				// Every indexed read sorts first, so an index refers to date order and can shift
				// after any add, remove or start date change.
				this.Sort();
			
				return ( Holiday )base.GetItem( index );
			}
		}

		#endregion Public Properties
		#region Constructors
		#endregion Constructors
		#region Destructors
		#endregion Destructors
		#region Operators
		#endregion Operators
		#region Interface implementations
		#endregion Interface implementations
		#region Base class overrides

		/// <summary>
		/// Returns the description of this object. Used mainly for debugging purpose.
		/// </summary>
		/// <returns>Description of this object.</returns>
		public override string ToString()
		{
			return "Count: " + this.Count.ToString();
		}

		#region InitialCapacity

		/// <summary>
		/// The initial number of elements that can be contained in the object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion InitialCapacity

		#endregion Base class overrides
		#endregion Implicit Methods

		#region Access/Alteration Methods

		#region Static Methods
		#endregion Static Methods
		
		#region CalendarInfo

		/// <summary>
		/// Returns the calendar info object associated with this collections.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}

		#endregion CalendarInfo

		#region Add

		/// <summary>
		/// Adds an <see cref="Holiday"/> to the collection. 
		/// </summary>
		public Holiday Add( DateTime startDate, string name )
		{
			return Add( startDate, 1, name );
		}

		/// <summary>
		/// Adds an <see cref="Holiday"/> to the collection. 
		/// </summary>
		public Holiday Add( DateTime startDate, int numberOfDays, string name )
		{
			// The holiday is built before BeforeHolidayAdded fires so that handlers can inspect
			// it; if the add is cancelled it is disposed and null is returned.
			Holiday newHoliday = new Holiday( owningCalendarInfo, startDate, numberOfDays, name );

			// create a new CancelableHolidayEventArgs
			CancelableHolidayEventArgs cancelableHolidayArgs = new CancelableHolidayEventArgs( newHoliday );

			// fire the BeforeHolidayAdded event
			this.owningCalendarInfo.FireBeforeHolidayAdded( cancelableHolidayArgs );

			if ( cancelableHolidayArgs.Cancel )
			{
				newHoliday.Dispose();

				return null;
			}

			this.AddHolidayHelper( newHoliday );
			
			// create a new HolidayEventArgs
			HolidayEventArgs holidayEventArgs = new HolidayEventArgs( newHoliday );
		
			//	fire the after holiday added event
			this.owningCalendarInfo.FireAfterHolidayAdded( holidayEventArgs );

			return newHoliday;
		}

		/// <summary>
		/// Shared by Add and deserialization. It raises no Before or After events, so restoring a
		/// saved list cannot be cancelled by handlers.
		/// </summary>
		internal int AddHolidayHelper( Holiday Holiday )
		{
			Holiday.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			int returnValue = base.InternalAdd( Holiday );
			// The number is taken after InternalAdd; it stops at int.MaxValue, after which every
			// later holiday shares that value and ties among them are left to the sort.
			Holiday.OriginalIndex = this.internalCounter;
			if (internalCounter < Int32.MaxValue )
				this.internalCounter++;
			CollectionChanged();
			NotifyPropChange( PropertyIds.Holiday );

			return returnValue;
		}

		#endregion Add

		#region Clear

		/// <summary>
		/// Clears all the <see cref="Holiday"/>s from the collection.
		/// </summary>
		public void Clear()
		{
			// Count and the sorted indexer are read again on each pass, and the list is only
			// emptied after the loop, so every holiday is unhooked and disposed. No Before or
			// After remove events are raised here.
			for ( int n = 0; n < this.Count; n++ )
			{
				this[n].SubObjectPropChanged -= new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				this[n].Dispose();
			}

			base.InternalClear();
			CollectionChanged();

			NotifyPropChange( PropertyIds.Holiday );
		}

		#endregion Clear

		#region Remove

		/// <summary>
		/// Removes the <see cref="Infragistics.Win.UltraWinSchedule.Holiday"/> at the specified index.
		/// </summary>
		/// <param name="index">Index of the item to be removed from the collection.</param>
		public void RemoveAt( int index )
		{
			// The index refers to the sorted order, because the indexer sorts before it returns
			// the item.
			this.Remove( this[index] );
		}

		/// <summary>
		/// Removes the first occurance of the specified <see cref="Infragistics.Win.UltraWinSchedule.Holiday"/>.
		/// </summary>		
		/// <param name="value">Reference to the <see cref="Infragistics.Win.UltraWinSchedule.Holiday"/> to remove.</param>
		public void Remove( Holiday value )
		{
			if ( value == null )
			{
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_5") );
			}

			// create a new CancelableHolidayEventArgs
			CancelableHolidayEventArgs cancelableHolidayArgs = new CancelableHolidayEventArgs( value );

			// fire the BeforeHolidayRemoved event
			this.owningCalendarInfo.FireBeforeHolidayRemoved( cancelableHolidayArgs );

			// if the event was cancelled then just return
			if ( cancelableHolidayArgs.Cancel )
			{
				return;
			}

			// The holiday is deselected before it is disposed so that the selected holidays
			// collection keeps no reference to a removed item.
			if ( !value.Disposed && value.Selected )
				value.Selected = false;

			value.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
			// The handler is detached first so that disposing the holiday does not send change
			// notices back into this collection.
			base.InternalRemove( value );
			value.Dispose();
			CollectionChanged();
			NotifyPropChange( PropertyIds.Holiday );

			// create a new EventArgs
			EventArgs eventArgs = new System.EventArgs(); 
		
			//	fire the after Holiday removed event
			this.owningCalendarInfo.FireAfterHolidayRemoved( eventArgs );
		}

		#endregion Remove

		#region GetEnumerator

		/// <summary>
		/// Returns a <see cref="Infragistics.Win.UltraWinSchedule.HolidayEnumerator"/> that can be used to iterate through the collection.
		/// </summary>
		/// <returns>An enumerator that can be used to iterate through the collection.</returns>
		public HolidayEnumerator GetEnumerator()
		{
			// Sorted before the enumerator is created so that iteration runs in date order.
			this.Sort();
			return new HolidayEnumerator( this );
		}

		#endregion GetEnumerator
		#endregion Access/Alteration Methods
		#endregion Public Methods

		#region Base Class Overrides

		#region IsReadOnly

		/// <summary>
		/// Indicates if the collection is read-only
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion IsReadOnly

		#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a sub-object within the collection notifies of a property change.
		/// </summary>
		/// <param name="propChangeInfo">Property changes details.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			if ( propChangeInfo.PropId is PropertyIds )
			{
				PropertyIds propId = ( PropertyIds )propChangeInfo.PropId;

				switch ( propId )
				{
					case PropertyIds.StartDate:
						// Only a start date change can alter the sort order here, so only that
						// bumps the version.
						CollectionChanged();
						break;
				}
			}

			this.NotifyPropChange( PropertyIds.Holiday, propChangeInfo );
		}

		#endregion OnSubObjectPropChanged
		#endregion Base Class Overrides

		#region IComparer Members

		/// <summary>
		/// Null sorts first. Holidays are ordered by start date; when starts are equal the later
		/// end comes first, so a longer holiday comes before a shorter one that starts on the same
		/// day. Remaining ties are broken by OriginalIndex, which keeps the order stable.
		/// </summary>
		int IComparer.Compare(object x, object y)
		{
			if (x == null && y == null)
				return 0;

			if (x == null)
				return -1;

			if (y == null)
				return 1;

			Holiday holidayX = x as Holiday;
			Holiday holidayY = y as Holiday;

			if (holidayX == holidayY)
				return 0;

			if (holidayX == null || holidayY == null)
				throw new ArgumentException(SR.GetString("LE_ArgumentException_11"));

			#region End User Defined Code

			if (holidayX.StartDate < holidayY.StartDate)
				return -1;

			if (holidayX.StartDate > holidayY.StartDate)
				return 1;

			if (holidayX.EndDate < holidayY.EndDate)
				return 1;

			if (holidayX.EndDate > holidayY.EndDate)
				return -1;

			return holidayX.OriginalIndex.CompareTo(holidayY.OriginalIndex);

			#endregion End User Defined Code
		}

		#endregion

		#region End User Defined Code

		internal void Sort()
		{
			if (this.sortVersion == this.collectionVersion)
				return;

			// ArrayList.Sort is not stable on its own, so the OriginalIndex tie-break is what
			// keeps equal holidays in a fixed order.
			this.List.Sort(this);
			this.sortVersion = this.collectionVersion;
		}

		#region CopyTo

		/// <summary>
		/// Copies the items of the collection to the specified array.
		/// </summary>
		/// <param name="array">The array that is the destination of the values copied from the collection.</param>
		/// <param name="index">The index in the target array where copying should begin.</param>
		public override void CopyTo( Array array, int index )
		{
			this.Sort();
			base.CopyTo( array, index );
		}

		#endregion CopyTo

		#region CreateArray

		/// <summary>
		/// Creates a one dimensional array typed to the type of object stored in the collection.
		/// </summary>		
		/// <returns>A one dimensional array of Holidays.</returns>
		protected override object[] CreateArray()
		{
			return new Holiday[this.Count];
		}

		#endregion CreateArray

		#region All

		/// <summary>
		/// Returns the items of the collection in sorted order. Setting is not supported.
		/// </summary>
		public override object[] All
		{
			get
			{
				this.Sort();
				return base.All;
			}

			set
			{
				throw new NotSupportedException();
			}
		}
		#endregion All

		#region IndexOf

		/// <summary>
		/// Returns the index of the specified item in this collection.
		/// </summary>
		/// <param name="obj">The item to locate.</param>
		/// <returns>The index of the item, or -1 if it is not in the collection.</returns>
		public override int IndexOf(object obj)
		{
			this.Sort();
			// List.IndexOf is called on the sorted list, so the result matches the indexer.
			return this.List.IndexOf(obj);
		}

		#endregion IndexOf

        #region CopyTo(Holiday[] array, int index)

        /// <summary>
        /// Copies the elements of the HolidaysCollection to an array of <see cref="Holiday"/>s starting at the specified index.
        /// </summary>
        /// <param name="array">The destination array of items to copy to.</param>
        /// <param name="index">The index at which to start copying items.</param>
        /// <seealso cref="System.Collections.ICollection.CopyTo(Array, int)"/>
        public void CopyTo(Holiday[] array, int index)
        {
            base.CopyTo(array, index);
        }
        #endregion // CopyTo(Holiday[] array, int index)

		#endregion End User Defined Code

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if ( deserializedItems != null )
			{
				// Sorting before the adds assigns new OriginalIndex values in date order, so saved
				// ties come back in their saved order.
				deserializedItems.Sort(this);

				foreach( object o in deserializedItems )
					AddHolidayHelper( o as Holiday );

				// Cleared so that a second callback does not add the same holidays twice.
				this.deserializedItems = null;
			}
		}

		#endregion

	}

	#region HolidayEnumerator
	
	/// <summary>
	/// Custom Enumerator for the <see cref="Infragistics.Win.UltraWinSchedule.Holiday"/> collection.
	/// </summary>
	public class HolidayEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor/Destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		internal HolidayEnumerator( HolidaysCollection holidays ) : base( holidays ) { }
		/// <summary>
		/// Also builds an enumerator over a SelectedHolidaysCollection, so the same Holiday
		/// enumerator type serves both collections.
		/// </summary>
		internal HolidayEnumerator( SelectedHolidaysCollection holidays ) : base( holidays ) { }

		#endregion Constructor/Destructor

		#region Current

		/// <summary>
		/// Returns the current <see cref="Infragistics.Win.UltraWinSchedule.Holiday"/>.
		/// </summary>
		public Holiday Current
		{
			get
			{
				return ( Holiday )((IEnumerator)this).Current;
			}
		}

		#endregion Current

	}

	#endregion HolidayEnumerator
}
