using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Creates the item for an empty slot of a <see cref="SparseArray"/> when an enumerator
	/// reaches it.
	/// </summary>
	public interface ICreateItemCallback
	{
		/// <summary>
		/// Returns the item for the empty slot at the index.
		/// </summary>
		object CreateItem( SparseArray array, int index );
	}

	/// <summary>
	/// A list whose slots may be empty (null) until an item is put in them. Items are kept, found
	/// and removed by index. When owner data is managed, each item remembers its last known index
	/// in its owner data (see <see cref="GetOwnerData"/>), so IndexOf finds it without a scan
	/// while that index still holds it.
	/// </summary>
	public class SparseArray : ICollection
	{
		#region Private Members

		private ArrayList items = new ArrayList( );
		private bool manageOwnerData;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates an empty sparse array that does not use owner data.
		/// </summary>
		public SparseArray( ) : this( false )
		{
		}

		/// <summary>
		/// Creates an empty sparse array.
		/// </summary>
		/// <param name="manageOwnerData">True to keep each item's index in its owner data.</param>
		public SparseArray( bool manageOwnerData )
		{
			this.manageOwnerData = manageOwnerData;
		}

		#endregion // Constructors

		#region Owner Data

		/// <summary>
		/// Returns the data this array stored for the item, or null.
		/// </summary>
		protected virtual object GetOwnerData( object item )
		{
			return null;
		}

		/// <summary>
		/// Stores data of this array for the item.
		/// </summary>
		protected virtual void SetOwnerData( object item, object ownerData )
		{
		}

		private void Remember( object item, int index )
		{
			if ( this.manageOwnerData && null != item )
				this.SetOwnerData( item, index );
		}

		#endregion // Owner Data

		#region ICollection

		/// <summary>
		/// The number of slots, empty ones included.
		/// </summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>
		/// The object to lock on to synchronize access.
		/// </summary>
		public object SyncRoot
		{
			get { return this.items.SyncRoot; }
		}

		/// <summary>
		/// Always false.
		/// </summary>
		public bool IsSynchronized
		{
			get { return false; }
		}

		/// <summary>
		/// Copies the slots, empty ones as null, into the array.
		/// </summary>
		public void CopyTo( Array array, int index )
		{
			this.items.CopyTo( array, index );
		}

		/// <summary>
		/// Enumerates the slots, empty ones as null.
		/// </summary>
		public IEnumerator GetEnumerator( )
		{
			return this.items.GetEnumerator( );
		}

		#endregion // ICollection

		#region Public Members

		/// <summary>
		/// Gets or sets the item at the index; an empty slot reads null.
		/// </summary>
		public object this[ int index ]
		{
			get { return this.items[ index ]; }
			set
			{
				this.items[ index ] = value;
				this.Remember( value, index );
			}
		}

		/// <summary>
		/// Enumerates the slots, calling the callback to create the item of each empty one and
		/// storing it there.
		/// </summary>
		public IEnumerator GetEnumerator( ICreateItemCallback callback )
		{
			for ( int i = 0; i < this.items.Count; i++ )
			{
				object item = this.items[ i ];

				if ( null == item && null != callback )
				{
					item = callback.CreateItem( this, i );

					// The callback may have stored the item itself.
					if ( null == this.items[ i ] )
						this[ i ] = item;
				}

				yield return item;
			}
		}

		/// <summary>
		/// The items of the slots that are not empty.
		/// </summary>
		public IEnumerable NonNullItems
		{
			get
			{
				for ( int i = 0; i < this.items.Count; i++ )
				{
					if ( null != this.items[ i ] )
						yield return this.items[ i ];
				}
			}
		}

		/// <summary>
		/// Returns the index of the item, or -1.
		/// </summary>
		public int IndexOf( object item )
		{
			if ( this.manageOwnerData && null != item )
			{
				object ownerData = this.GetOwnerData( item );

				if ( ownerData is int )
				{
					int index = (int)ownerData;

					if ( index >= 0 && index < this.items.Count && this.items[ index ] == item )
						return index;
				}

				int found = this.items.IndexOf( item );

				if ( found >= 0 )
					this.Remember( item, found );

				return found;
			}

			return this.items.IndexOf( item );
		}

		/// <summary>
		/// Returns whether the item is in the array.
		/// </summary>
		public bool Contains( object item )
		{
			return this.IndexOf( item ) >= 0;
		}

		/// <summary>
		/// Adds the item at the end and returns its index.
		/// </summary>
		public int Add( object item )
		{
			int index = this.items.Add( item );
			this.Remember( item, index );
			return index;
		}

		/// <summary>
		/// Adds the items of the collection at the end.
		/// </summary>
		public void AddRange( ICollection collection )
		{
			if ( null == collection )
				throw new ArgumentNullException( "collection" );

			foreach ( object item in collection )
				this.Add( item );
		}

		/// <summary>
		/// Inserts the item at the index, moving the later slots up by one.
		/// </summary>
		public void Insert( int index, object item )
		{
			this.items.Insert( index, item );
			this.Remember( item, index );
		}

		/// <summary>
		/// Removes the item if it is in the array.
		/// </summary>
		public void Remove( object item )
		{
			int index = this.IndexOf( item );

			if ( index >= 0 )
				this.RemoveAt( index );
		}

		/// <summary>
		/// Removes the slot at the index, moving the later slots down by one.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.items.RemoveAt( index );
		}

		/// <summary>
		/// Removes count slots starting at the index.
		/// </summary>
		public void RemoveRange( int index, int count )
		{
			this.items.RemoveRange( index, count );
		}

		/// <summary>
		/// Adds empty slots at the end until the array has newCount slots.
		/// </summary>
		public void Expand( int newCount )
		{
			if ( newCount > this.items.Count )
				this.items.AddRange( new object[ newCount - this.items.Count ] );
		}

		/// <summary>
		/// Removes all slots.
		/// </summary>
		public void Clear( )
		{
			this.items.Clear( );
		}

		/// <summary>
		/// Returns the slots, empty ones as null, in an array of the element type.
		/// </summary>
		public Array ToArray( Type elementType )
		{
			return this.items.ToArray( elementType );
		}

		#endregion // Public Members
	}
}
