using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule 
{
	/// <summary>
	/// Collection of <see cref="InViewColumn"/> objects.
	/// </summary>
	public class InViewColumnsCollection : SubObjectsCollectionBase
	{
		/// <summary>
		/// The collection's length always follows the day view's in-view column count and is
		/// resized lazily whenever it is read.
		/// </summary>
		UltraDayView dayView;

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="InViewColumnsCollection"/>.
		/// </summary>
		/// <param name="dayView"><see cref="UltraDayView"/> that owns this collection.</param>
		internal InViewColumnsCollection(UltraDayView dayView) : base() 
		{
			this.dayView = dayView;
		}
		#endregion //Constructor

		#region Properties

		#region AbstractCollection Overrides

		/// <summary>
		/// Returns the number of <see cref="InViewColumn"/> objects in the collection.
		/// </summary>
		public override int Count 
		{
			get 
			{
				// The count is synchronized before each read, so callers never see a length that
				// is stale against the day view.
				this.SynchronizeCount();
				return base.Count;
			}
		}

		/// <summary>
		/// Returns the item at the specified index.
		/// </summary>
		/// <param name="index">Index of the item.</param>
		/// <returns>The item at the specified index.</returns>
		public override object GetItem(int index)
		{
			this.SynchronizeCount();
			return base.GetItem(index);
		}

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			// Starting size only. The list still grows through SynchronizeCount.
			get { return 20; }
		}

		/// <summary>
		/// Returns true since the collection cannot be modified by the caller.
		/// </summary>
		public override bool IsReadOnly
		{
			// Items are created and removed only by SynchronizeCount, never by callers.
			get { return true; }
		}
		#endregion	//	AbstractCollection Overrides

		#region DayView
		/// <summary>
		/// Gets the UltraDayView associated with this collection
		/// </summary>
		public UltraDayView DayView
		{
			get { return this.dayView; }
		}
		#endregion //DayView

		#endregion //Public Properties

		#region Indexer Properties

		#region this[int]
		/// <summary>
		/// Returns the <see cref="InViewColumn"/> object for the column number.
		/// </summary>
		public InViewColumn this[int index] 
		{
			// Returns null when the stored item is not an InViewColumn.
			get { return this.GetItem(index) as InViewColumn; }
		}
		#endregion	//this[int]

        #region this[DateTime,Owner]
        /// <summary>
        /// Returns the <see cref="InViewColumn"/> object for the specified date and owner.
        /// </summary>
        public InViewColumn this[System.DateTime date, Owner owner]
        {
            get
            {
                // Lookup the logical index for the date/owner
                int index = this.IndexOf(date, owner);

                // Return the InViewCol
                return (index < 0) ? null : this.GetItem(index) as InViewColumn;
            }
        }
		#endregion //this[DateTime,Owner]


        #endregion //Indexer Properties

        #region Public Methods

        #region Contains

        /// <summary>
        /// Determines if the collection contains a column that represents the specified date and owner.
        /// </summary>
        /// <param name="date">Date for which to determine the existance of an InViewColumn object.</param>
        /// <param name="owner">Owner for which to determine the existance of an InViewColumn object.</param>
        /// <returns>Returns true if a column has been in the collection that represents the date, owner, ownerIndex.</returns>
        public bool Contains(DateTime date, Owner owner)
        {
            // Lookup the index.
            // -1 means there is no column for the specified date, owner, ownerIndex
            int index = this.IndexOf(date, owner);
            return (index >= 0);
        }
        #endregion //Contains

		#region GetEnumerator

		/// <summary>
		/// Returns an Enumerator for use in 'for-each' loops.
		/// </summary>
		/// <returns>A strongly typed enumerator.</returns>
		public InViewColumnEnumerator GetEnumerator() 
		{
			this.SynchronizeCount();
			return new InViewColumnEnumerator(this);
		}
		#endregion //GetEnumerator

        #region IndexOf
        /// <summary>
        /// Returns the index of the <see cref="InViewColumn"/> in the collection for the specified date, owner, ownerIndex
        /// </summary>
        /// <param name="date">The date</param>
        /// <param name="owner">The owner</param>
        /// <returns>Index of the item with the specified date, owner, ownerIndex. Returns -1 of no item found.</returns>
        public int IndexOf(System.DateTime date, Owner owner)
        {
            // The loop below reads List.Count directly, so the list has to be resized first.
            this.SynchronizeCount();
            // Get the logical column index for the date, owner, ownerIndex.
            int logicalIndex = this.dayView.GetLogicalColumnIndex(date, owner);

            // If column scrolling is resolved to 'columns across groups' then the logical index of the column is equal
            // to 1. The scroll position, plus 2. The physical index of the column
            if (this.dayView.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups || this.dayView.LogicalGroupCount == 1)
            {
                // Convert the logical column index to the physical index.
                int viewIndex = logicalIndex - this.dayView.ColumnScrollPosition;

                // If the index is inside the range of this collection, return the value
                if (viewIndex >= 0 && viewIndex < this.List.Count)
                    return viewIndex;
            }
                // Otherwise...
            else
            {
                // Loop through the columns
                for (int i = 0; i < this.List.Count; i++)
                {
                    // Check to see if the logical index for the column corresponds the logical index we just determined
                    if (this[i].LogicalIndex == logicalIndex)
                        return i;
                }
            }

            // No column was found
            return -1;
        }
		#endregion //IndexOf

		#endregion //Public Methods	
	
		#region Private Methods

		#region SynchronizeCount
		/// <summary>
		/// Trimming keeps existing column objects at the lower indexes, so their cached indexes
		/// stay valid. New columns are appended only at the end.
		/// </summary>
		private void SynchronizeCount()
		{
			int targetLength = this.dayView.InViewColumnCount;
		
			int currentLength = this.List.Count;
			
			if (targetLength == currentLength)
				return;
			
			if (currentLength > targetLength) 
			{
				// Trim the array to the specified length
				this.List.RemoveRange(targetLength, currentLength - targetLength);
			} 
			else 
			{
				// Expand the array
				InViewColumn[] scratchArray = new InViewColumn[targetLength - currentLength];
				for (int i = 0; i < scratchArray.Length; i++)
					scratchArray[i] = new InViewColumn(this);
				this.List.AddRange(scratchArray);
			}
		}
		#endregion //SynchronizeCount

		#endregion //Private Methods


		#region InViewColumnEnumerator Class

		/// <summary>
		/// Type-safe enumerator for a <see cref="InViewColumn"/>
		/// </summary>
		public class InViewColumnEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase 
		{
			/// <summary>
			/// The enumerator is created after SynchronizeCount so it walks a list of the current
			/// length.
			/// </summary>
			internal InViewColumnEnumerator(InViewColumnsCollection owners): base(owners) {}

			/// <summary>
			/// Gets the current <see cref="InViewColumn"/> object in the enumeration.
			/// </summary>
			public InViewColumn Current 
			{
				get { return (InViewColumn)((IEnumerator)this).Current; }
			}
		}
		#endregion //InViewColumnEnumerator Class
	}
}
