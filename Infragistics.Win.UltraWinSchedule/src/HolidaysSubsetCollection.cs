using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.Collections;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A collection containing a subset of the  <see cref="Holiday"/>s in the <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo"/>.
	/// </summary>
	public class HolidaysSubsetCollection : SubObjectsCollectionBase
	{
		private UltraCalendarInfo	owningCalendarInfo = null;
		private int					initialCapacity = 50;
		/// <summary>
		/// Starts at 0 while the holidays version starts at 1, so the first access always fills the
		/// view.
		/// </summary>
		private int					holidaysCollectionVersion = 0;
		private DateTime			subsetStartDate;
		private	DateTime			subsetEndDate;

		#region Constructor/Destructor

		internal	HolidaysSubsetCollection( UltraCalendarInfo owningCalendarInfo, DateTime subsetStartDate, DateTime subsetEndDate )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			// The range is widened to whole days: it starts at the earliest time of the first day
			// and ends at the latest time of the last day, so a holiday on either boundary day
			// counts as inside.
			this.subsetStartDate = UltraCalendarInfo.ForceEarliestTimeOfDay( subsetStartDate );
			this.subsetEndDate = UltraCalendarInfo.ForceLatestTimeOfDay( subsetEndDate );
		}

		#endregion Constructor/Destructor

		#region Properties
		#region Private/Internal Properties

		#endregion //Private/Internal Properties
		#region Public Properties

		/// <summary>
		/// Returns count of items in the Collection
		/// </summary>
		public override int Count
		{
			get 
			{
				VerifyCollectionIsUpToDate();
				return base.Count;
			}
		}
		#endregion Public Properties
		#endregion Properties

		#region Methods
		#region Private Methods

		/// <summary>
		/// Rebuilds the view whenever the holidays collection has changed since the last build.
		/// Enumerating the holidays sorts them, so the view is in date order and holds every
		/// holiday whose days overlap the range.
		/// </summary>
		private void VerifyCollectionIsUpToDate()
		{
			if ( this.holidaysCollectionVersion != this.owningCalendarInfo.Holidays.Version )
			{
				base.InternalClear();

				foreach ( Holiday holiday in this.owningCalendarInfo.Holidays )
				{
					if ( UltraCalendarInfo.DoDateRangesIntersect( holiday.StartDate, holiday.EndDate, this.subsetStartDate, this.subsetEndDate ) )
						base.InternalAdd( holiday );
				}

				this.holidaysCollectionVersion = owningCalendarInfo.Holidays.Version;
			}
		}

		#endregion Private Methods
		#region Internal Methods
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
				this.VerifyCollectionIsUpToDate();
				return ( Holiday )base.GetItem( index );
			}
		}

        #region CopyTo(Holiday[] array, int index)

        /// <summary>
        /// Copies the elements of the HolidaysCollection to an array of <see cref="Holiday"/>s starting at the specified index.
        /// </summary>
        /// <param name="array">The destination array of items to copy to.</param>
        /// <param name="index">The index at which to start copying items.</param>
        /// <seealso cref="System.Collections.ICollection.CopyTo(Array, int)"/>
        public void CopyTo(Holiday[] array, int index)
        {
            this.VerifyCollectionIsUpToDate();
            base.CopyTo(array, index);
        }
        #endregion // CopyTo(Holiday[] array, int index)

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
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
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
		
		#region Remove

		/// <summary>
		/// Removes the <see cref="Infragistics.Win.UltraWinSchedule.Holiday"/> at the specified index.
		/// </summary>
		/// <param name="index">Index of the item to be removed from the collection.</param>
		public void RemoveAt( int index )
		{
			// Refreshes the view first, so the index refers to the current contents.
			this.VerifyCollectionIsUpToDate();
			Holiday holiday = ( Holiday )this.GetItem( index );

			// This raises BeforeHolidayRemoved; if a handler cancels, the holiday stays in the
			// holidays collection even though it is still dropped from this view.
			owningCalendarInfo.Holidays.Remove( holiday );

			// Removing from the holidays collection changes its version, so the next access
			// rebuilds the view anyway.
			base.InternalRemove( index );
		}

		/// <summary>
		/// Removes the first occurance of the specified <see cref="Infragistics.Win.UltraWinSchedule.Holiday"/>.
		/// </summary>		
		/// <param name="value">Reference to the <see cref="Infragistics.Win.UltraWinSchedule.Holiday"/> to remove.</param>
		public void Remove( Holiday value )
		{
			this.VerifyCollectionIsUpToDate();
			this.owningCalendarInfo.Holidays.Remove( value );
			base.InternalRemove( value );
		}

		#endregion Remove

		#region CalendarInfo

		/// <summary>
		/// Returns the calendar info object associated with this collections.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}

		#endregion CalendarInfo

		#region Clear

		/// <summary>
		/// Clears all the <see cref="Holiday"/>s from the collection.
		/// </summary>
		public void Clear()
		{
			this.VerifyCollectionIsUpToDate();

			// Runs backwards because each removal bumps the holidays version, and Count and the
			// indexer rebuild the view when that happens; counting down keeps the index inside the
			// shrinking list.
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				this.owningCalendarInfo.Holidays.Remove( this[i] );
			}

			base.InternalClear();
		}

		#endregion Clear

		#region GetEnumerator

		/// <summary>
		/// Returns a <see cref="Infragistics.Win.UltraWinSchedule.HolidaySubsetEnumerator"/> with the ability to iterate through the collection.
		/// </summary>
		/// <returns>An enumerator that can be used to iterate through the collection.</returns>
		public HolidaySubsetEnumerator GetEnumerator()
		{
			this.VerifyCollectionIsUpToDate();
			return new HolidaySubsetEnumerator( this );
		}

		#endregion GetEnumerator
		#endregion Access/Alteration Methods
		#endregion Public Methods
		#endregion Methods

		#region Base Class Overrides

		#region IsReadOnly

		/// <summary>
		/// Indicates if the collection is read-only
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				// Reports read-only even though Remove and Clear exist; those calls go through the
				// holidays collection, which raises the Before and After events.
				return true;
			}
		}

		#endregion IsReadOnly

		#endregion Base Class Overrides

		#region End user code

		#region CopyTo

		/// <summary>
		/// Copies the items of the collection to the specified array.
		/// </summary>
		/// <param name="array">The array that is the destination of the values copied from the collection.</param>
		/// <param name="index">The index in the target array where copying should begin.</param>
		public override void CopyTo( Array array, int index )
		{
			this.VerifyCollectionIsUpToDate();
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
		/// Returns the items of the collection. Setting is not supported.
		/// </summary>
		public override object[] All
		{
			get
			{
				this.VerifyCollectionIsUpToDate();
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
			this.VerifyCollectionIsUpToDate();
			return this.List.IndexOf(obj);
		}

		#endregion IndexOf

		#endregion End user code
	}

	#region HolidaySubsetEnumerator
	
	/// <summary>
	/// Custom Enumerator for the <see cref="Infragistics.Win.UltraWinSchedule.Holiday"/> collection.
	/// </summary>
	public class HolidaySubsetEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor/Destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		internal HolidaySubsetEnumerator( HolidaysSubsetCollection HolidaysSubset ) : base( HolidaysSubset ) { }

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

	#endregion HolidaySubsetEnumerator
}
