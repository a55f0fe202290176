using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Abstract bass class for sparse collections
	/// </summary>
	public abstract class SparseCollectionBase : System.Collections.ICollection
	{

		#region SparseCollectionArray Class


		/// <summary>
		/// Nested storage class that routes the sparse array's owner-data hooks back to the
		/// collection, so per-item owner data lives in the collection's lazily built hashtable.
		/// </summary>
		private class SparseCollectionArray : SparseArray
		{
			/// <summary>
			/// Sparse collection
			/// </summary>
			private SparseCollectionBase sparseCollection = null;

			/// <summary>
			/// Instantiates the sparse array
			/// </summary>
			/// <param name="sparseCollection">Sparse collection</param>
			internal SparseCollectionArray( SparseCollectionBase sparseCollection )
				: base( true )
			{
				this.sparseCollection = sparseCollection;
			}

			/// <summary>
			/// Overrides get owner data
			/// </summary>
			/// <param name="item"></param>
			/// <returns></returns>
			protected override object GetOwnerData( object item )
			{
				// Returns null for an item that never had owner data set, because a Hashtable
				// indexer yields null for a missing key.
				return this.sparseCollection.GetOwnerData( item );
			}

			/// <summary>
			/// Overrides set owner data
			/// </summary>
			/// <param name="item"></param>
			/// <param name="ownerData"></param>
			/// <returns></returns>
			protected override void SetOwnerData( object item, object ownerData )
			{
				this.sparseCollection.SetOwnerData( item, ownerData );
			}

		}


		#endregion // SparseCollectionArray Class

		#region Private Members



		/// <summary>
		/// Actual storage
		/// </summary>
		private SparseCollectionArray sparseArray = null;

		/// <summary>
		/// Contains ownerdata mapping to items.
		/// </summary>
		private System.Collections.Hashtable ownerDataTable = null;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		protected SparseCollectionBase( )
		{
			// Passing this lets the array call back into GetOwnerData and SetOwnerData; the
			// collection and its array are created together and never replaced.
			sparseArray = new SparseCollectionArray( this );
		}

		#endregion // Constructors

		#region Public Properties

		/// <summary>
		/// Returns an object from the collection at the specified index
		/// </summary>
		/// <param name="index">Index</param>
		/// <returns></returns>
		public virtual object GetItem( int index )
		{
			return this.SparseArray[ index ];
		}

		/// <summary>
		/// SyncRoot
		/// </summary>
		public virtual object SyncRoot
		{
			get
			{
				return this.SparseArray.SyncRoot;
			}
		}

		/// <summary>
		/// IsSynchronized
		/// </summary>
		public virtual bool IsSynchronized
		{
			get
			{
				return this.SparseArray.IsSynchronized;
			}
		}

		/// <summary>
		/// Count
		/// </summary>
		public virtual int Count
		{
			get
			{
				return this.SparseArray.Count;
			}
		}

		
		/// <summary>
		/// All (object[])
		/// </summary>
		[  
         System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ),
			System.ComponentModel.Browsable( false )
		]
		public virtual object[] All
		{
			get
			{
				// CreateArray is virtual, so a derived class can return a typed array; it must
				// hold at least Count elements or CopyTo fails.
				object[] all = this.CreateArray( );

				this.SparseArray.CopyTo( all, 0 );

				return all;
			}
			set
			{
				if ( this.IsReadOnly )
					throw new System.NotSupportedException( );

				// The setter runs in the order clear, drop owner data, then add, so owner data
				// from the old items never sticks to the new ones. Assigning null clears the
				// collection and then passes null on to AddRange.
				this.SparseArray.Clear( );
				this.OnCleared( );
				this.SparseArray.AddRange( value );
			}
		}
		#endregion // Public Properties

		#region Public Methods

		/// <summary>
		/// CopyTo
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public virtual void CopyTo( Array array, int index )
		{
			this.SparseArray.CopyTo( array, index );
		}

		/// <summary>
		/// Contains
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool Contains( Object obj )
		{
			// Equality is whatever IndexOf uses, so an override of IndexOf also changes Contains.
			return ( this.IndexOf( obj ) >= 0 );
		}

		/// <summary>
		/// IndexOf
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public virtual int IndexOf( object obj )
		{
			return this.SparseArray.IndexOf( obj );
		}
		#endregion // Public Methods

		#region Private/Internal/Protected Members/Methods

		#region SparseArray
		private SparseArray SparseArray
		{
			get
			{
				return this.sparseArray;
			}
		}
		#endregion // SparseArray

		#region IEnumerable.GetEnumerator
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator( )
		{
			return this.SparseArray.GetEnumerator( );
		}
		#endregion // IEnumerable.GetEnumerator

		#region CreateArray
		/// <summary>
		/// Creates an array of the appropriate size to hold the elements of this collection
		/// </summary>
		/// <returns></returns>
		protected virtual object[] CreateArray( )
		{
			// The size is taken from Count at the time of the call; a change to the collection
			// between this call and the copy would make the sizes differ.
			return new object[ this.Count ];
		}
		#endregion // CreateArray

		#region InternalAdd
		/// <summary>
		/// Adds an object to the InternalAdd
		/// </summary>
		/// <param name="obj"></param>
		protected int InternalAdd( object obj )
		{			
			// Null items are refused because items double as keys in the owner-data hashtable, and
			// Hashtable does not accept null keys.
			if ( obj == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_16") );

			return this.SparseArray.Add( obj );			
		}
		#endregion // InternalAdd
		
		#region InternalInsert
		/// <summary>
		/// Inserts an item at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="obj"></param>
		protected void InternalInsert( int index, object obj )
		{			
			if ( obj == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_16") );
			
			this.SparseArray.Insert( index, obj );
		}
		#endregion // InternalInsert
		
		#region InternalClear
		/// <summary>
		/// Clears the items in the collection.
		/// </summary>
		protected void InternalClear( )
		{
			this.SparseArray.Clear( );
			this.OnCleared( );
		}
		#endregion // InternalClear
		
		#region InternalRemove
		/// <summary>
		/// Removes the applicable item.
		/// </summary>
		/// <param name="item"></param>
		protected void InternalRemove( object item )
		{
			// The owner data is dropped only after the item has left the array, so a Remove that
			// throws leaves that data in place.
			this.SparseArray.Remove( item );
			this.OnItemRemoved( item );
		}

		/// <summary>
		/// Removes the item at the specified index.
		/// </summary>
		/// <param name="index"></param>
		protected void InternalRemove( int index )
		{
			// The item is fetched before RemoveAt, because after the removal the index points at a
			// different element or is out of range.
			object item = this.SparseArray[ index ];
			this.SparseArray.RemoveAt( index );
			this.OnItemRemoved( item );
		}
		#endregion // InternalRemove

		#region InternalAddRange
		/// <summary>
		/// Adds a collection of objects to the collection.
		/// </summary>
		/// <param name="collection"></param>
		protected void InternalAddRange( System.Collections.ICollection collection )
		{
			// Unlike Add and Insert, this path does not check the range for null items.
			this.SparseArray.AddRange( collection );
		}
		#endregion // InternalAddRange


		#region IsReadOnly

		public abstract bool IsReadOnly
		{
			get;
		}

		#endregion // IsReadOnly

		#region OwnerDataTable

		private Hashtable OwnerDataTable
		{
			get 
			{
				// The table is created on first use and set back to null by OnCleared, so a
				// collection that never uses owner data never allocates one.
				if ( null == this.ownerDataTable )
					this.ownerDataTable = new Hashtable( );

				return this.ownerDataTable; 
			}
		}

		#endregion // OwnerDataTable

		#region GetOwnerData

		internal object GetOwnerData( object item )
		{
			return this.OwnerDataTable[ item ];
		}

		#endregion // GetOwnerData

		#region SetOwnerData
		
		internal void SetOwnerData( object item, object ownerData )
		{
			this.OwnerDataTable[ item ] = ownerData;
		}

		#endregion // SetOwnerData

		#region OnItemRemoved

		private void OnItemRemoved( object item )
		{
			// The null check means removal never creates the table just to find it empty.
			if ( null != this.ownerDataTable && this.ownerDataTable.ContainsKey( item ) )
				this.ownerDataTable.Remove( item );
		}

		#endregion // OnItemRemoved

		#region OnCleared

		private void OnCleared( )
		{
			if ( null != this.ownerDataTable )
			{
				this.ownerDataTable.Clear( );
				// The table is also released, not just emptied, so a large cleared collection does
				// not keep the memory.
				this.ownerDataTable = null;
			}
		}

		#endregion // OnCleared

		#endregion // Private/Internal/Protected Members/Methods
	}
}
