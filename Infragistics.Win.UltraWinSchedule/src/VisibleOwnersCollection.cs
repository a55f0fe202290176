using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A read-only collection of the <see cref="Owner"/> objects which are currently visible. 
	/// </summary>
	public class VisibleOwnersCollection: KeyedSubObjectsCollectionBase
	{
		#region Private Members

		/// <summary>
		/// Source of the full Owners collection. This collection is rebuilt from it whenever
		/// needed.
		/// </summary>
		private UltraCalendarInfo calendarInfo;           

		/// <summary>
		/// These hold the Owners version numbers seen at the last rebuild, and 'version' counts
		/// rebuilds so callers can tell when the visible set has changed.
		/// </summary>
		private int	ownersPositionVersion = 0,               // The position 'version' #        
					ownersVisibilityVersion = 0,       // The visibility 'version' #
					version = 0;							// The self 'version' #
		#endregion Private Members

        #region Constructors

        internal VisibleOwnersCollection( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
		}
		#endregion Constructors

		#region Properties

		#region Public Properties

		#region AllowEmptyKeys

		/// <summary>
		/// Gets a value indicating if the collection allows null or empty keys.
		/// </summary>
		public override bool AllowEmptyKeys { get { return false; } }

		#endregion AllowEmptyKeys

		#region Count

		/// <summary>
		/// Gets the count of items in the collection.
		/// </summary>
		public override int Count
		{
			get
			{
				// Every read path syncs first, so results reflect the current Owners positions and
				// visibility without explicit notification.
				this.SyncWithOwnersCollection();

				return base.Count;
			}
		}

		#endregion Count

		#region GetItem

		/// <summary>
		/// Gets an item based on the index in the Infragistics.Shared.KeyedSubObjectsCollectionBase.List 
		/// of the collection.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override object GetItem( int index )
		{
			this.SyncWithOwnersCollection();
			return base.GetItem(index);
		}

		#endregion GetItem

		#region GetItem(string)
        
		/// <summary>
		/// Returns a specified item (<see cref="Owner"/>) based on its <paramref name="key"/>.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		protected override IKeyedSubObject GetItem( string key )
		{
			this.SyncWithOwnersCollection();
			return base.GetItem(key);
		}

		#endregion GetItem(string)

		#region InitialCapacity

		/// <summary>
		/// Gets the initial capacity (if any) of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get 
			{ 
				return 20; 
			}
		}
		#endregion InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Returns a boolean indicating if the collection is read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		#endregion IsReadOnly

		#region this[int] (Indexer by to get the item by index)

		/// <summary>
		/// Indexer. Gets the <see cref="Owner"/> at the specified <paramref name="index"/>.
		/// </summary>
		/// <param name="index"></param>
		public Owner this[int index]
		{
			get
			{	
				return (this.GetItem( index ) as Owner );
			}
		}

		#endregion this[int] (Indexer by to get the item by index)

		#region this[string] (Indexer by to get the item by key)

		/// <summary>
		/// Indexer. Gets the <see cref="Owner"/> with the specified <paramref name="key"/>.
		/// </summary>
		public Owner this[string key]
		{
			get
			{	
				// Goes through GetItem, which syncs before the lookup, so it reflects the current
				// visible set.
				return this.GetItem( key ) as Owner;
			}
		}

		#endregion this[string] (Indexer by to get the item by key)

        #endregion Public Properties

        #region Internal Properties

		#region Version
		
		/// <summary>
		/// Syncing first means a stale Owners change bumps the version before it is read.
		/// </summary>
		internal int Version
		{
			get 
			{
				this.SyncWithOwnersCollection();
				return this.version; 
			}
		}
		#endregion Version

		#endregion Internal Properties

		#endregion Properties
        
		#region Methods

		#region Public Methods

		#region GetEnumerator
		
		/// <summary>
		/// Returns an enumerator for enumerating the items in the collection.
		/// </summary>
		/// <returns></returns>
		public OwnersCollection.OwnerEnumerator GetEnumerator()
		{
			this.SyncWithOwnersCollection();
			return new OwnersCollection.OwnerEnumerator( this );
		}

		#endregion GetEnumerator

		#endregion Public Methods

		#region  Internal Methods

		#region SyncWithOwners

		/// <summary>
		/// Rebuilds the list only when the position or visibility version of Owners differs from
		/// the one seen at the last rebuild. A change in either one causes a full rebuild.
		/// </summary>
		internal void SyncWithOwnersCollection()
		{
            OwnersCollection ownerCollection = this.calendarInfo.Owners;

			// if the version numbers haven't changed we are already in sync so return
			if ( this.ownersPositionVersion == ownerCollection.VersionOwnerPositions 
					&& this.ownersVisibilityVersion == ownerCollection.VersionOwnerVisibility )
				return;

			// update the version numbers
			this.ownersPositionVersion = ownerCollection.VersionOwnerPositions;
			this.ownersVisibilityVersion = ownerCollection.VersionOwnerVisibility;

			// Bumped only when a rebuild actually happens, so two equal Version reads mean the
			// same visible set.
			this.version++;

			// create an array of the items we should add
			ArrayList owners = new ArrayList( base.Count );
			// Visible owners are collected in Owners order, so the visible order follows owner
			// positions.
			foreach ( Owner owner in ownerCollection )
				if ( owner.Visible )
					owners.Add( owner );

			// Clear then refill the list, replacing the old contents in place rather than merging.
			this.List.Clear();
			this.List.AddRange( owners );
		}

		#endregion SyncWithOwners

		#endregion Internal Methods

		#endregion Methods
	}
}
