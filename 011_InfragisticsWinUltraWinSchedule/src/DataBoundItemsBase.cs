using System;
using System.Collections;

namespace Infragistics.Win.UltraWinSchedule
{
	#region DataBoundItemsBase

	/// <summary>
	/// The list of items (appointments or owners) that a DataBindingsBase keeps in step with its data
	/// source: each binding adapts its calendar info collection to these members.
	/// </summary>
	internal abstract class DataBoundItemsBase : IEnumerable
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
	}

	#endregion // DataBoundItemsBase
}
