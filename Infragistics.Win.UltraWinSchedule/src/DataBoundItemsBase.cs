using System;
using System.Collections;

namespace Infragistics.Win.UltraWinSchedule
{
	#region DataBoundItemsBase

	/// <summary>
	/// The list of items (appointments or owners) that a DataBindingsBase keeps in step with its data
	/// source: each binding adapts its calendar info collection to these members.
	/// </summary>
	internal abstract class DataBoundItemsBase : IList
	{
		protected DataBoundItemsBase()
		{
		}

		/// <summary>
		/// Marks the list changed, and every item's cached values stale when <paramref name="dirtyEveryItem"/> is set.
		/// </summary>
		public abstract void DirtyList( bool dirtyEveryItem );

		public abstract void Clear();

		public abstract int Add( object value );

		public abstract int Count { get; }

		public abstract void RemoveAt( int index );

		public abstract object this[ int index ] { get; }

		public abstract IEnumerator GetEnumerator();

		#region IList

		// The synchronization with the data source reads and rebuilds the items as a list.

		object IList.this[ int index ]
		{
			get { return this[ index ]; }
			set { throw new NotSupportedException(); }
		}

		bool IList.IsFixedSize { get { return false; } }

		bool IList.IsReadOnly { get { return false; } }

		bool IList.Contains( object value ) { return ( (IList)this ).IndexOf( value ) >= 0; }

		int IList.IndexOf( object value )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( object.Equals( this[ i ], value ) )
					return i;
			}

			return -1;
		}

		void IList.Insert( int index, object value ) { throw new NotSupportedException(); }

		void IList.Remove( object value )
		{
			int index = ( (IList)this ).IndexOf( value );
			if ( index >= 0 )
				this.RemoveAt( index );
		}

		bool ICollection.IsSynchronized { get { return false; } }

		object ICollection.SyncRoot { get { return this; } }

		void ICollection.CopyTo( Array array, int index )
		{
			for ( int i = 0; i < this.Count; i++ )
				array.SetValue( this[ i ], index + i );
		}

		#endregion // IList
	}

	#endregion // DataBoundItemsBase
}
