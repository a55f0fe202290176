using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Encapsulates a collection of visible tabs in a UltraTabControl.
	/// </summary>
	[ ListBindable( false ) ]
	public class VisibleTabsCollection : System.Collections.ICollection
	{
		#region Private Members

		/// <summary>
		/// Holds the tabs in display order. It is created lazily by ListPrivate. Entries may be
		/// null until a slot is first read through the indexer or Sort fills it from the Tabs
		/// collection.
		/// </summary>
		private ArrayList list;
		private UltraTabControlBase owningControl = null;
		/// <summary>
		/// The tab strip's SortVersion at the last re-sort. When it differs from the strip's
		/// current value, VerifySortOrder re-sorts. Zero means no sort has been recorded yet.
		/// </summary>
		private int sortVersion;

		#endregion // Private Members

		#region Constructor

		internal VisibleTabsCollection( UltraTabControlBase owningControl )
		{
			this.owningControl = owningControl;
		}

		#endregion // Constructor

		#region Public Methods

		/// <summary>
		/// Copies list of UltraTab to the passed in array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo( System.Array array, int index )
		{
			VerifySortOrder( );

			this.List.CopyTo( array, index );
		}

		/// <summary>
		/// An Enumerator for iterating the collection.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator( )
		{
			return this.GetEnumerator( );
		}

		/// <summary>
		/// Returns an enumerator that can be used to iterate the collection.
		/// </summary>
		/// <returns></returns>
		public VisibleTabsCollection.VisibleTabEnumerator GetEnumerator( )
		{
			VerifySortOrder( );

			return new VisibleTabsCollection.VisibleTabEnumerator( this );
		}

		/// <summary>
		/// Copies list of UltraTab to the passed in array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo( UltraTab[ ] array, int index )
		{
			VerifySortOrder( );

			this.List.CopyTo( array, index );
		}

		/// <summary>
		/// Returns the next tab from a specified tab that can be selected.
		/// </summary>
		/// <param name="tab">specifies the reference tab.</param>
		/// <returns>next selectable tab</returns>
		public UltraTab GetNextSelectableTab( UltraTab tab )
		{
			VerifySortOrder( );

			return this.owningControl.TabManager.GetNextSelectableTabItem( tab, false ) as UltraTab;
		}
		/// <summary>
		/// Returns the next tab from a specified tab that can be selected.
		/// </summary>
		/// <param name="tab">specifies the reference tab.</param>
		/// <param name="wrap">specifies whether to wrap if the end of the tab collection is reached.</param>
		/// <returns>next selectable tab item</returns>
		public UltraTab GetNextSelectableTab( UltraTab tab, bool wrap )
		{
			VerifySortOrder( );

			return this.owningControl.TabManager.GetNextSelectableTabItem( tab, wrap ) as UltraTab;
		}


		/// <summary>
		/// Returns the previous tab from a specified tab that can be selected.
		/// </summary>
		/// <param name="tab">specifies the reference tab.</param>
		/// <returns>previous selectable tab item</returns>
		public UltraTab GetPreviousSelectableTab( UltraTab tab )
		{
			VerifySortOrder( );

			return this.owningControl.TabManager.GetPreviousSelectableTabItem( tab, false ) as UltraTab;
		}
		/// <summary>
		/// Returns the previous tab from a specified tab that can be selected.
		/// </summary>
		/// <param name="tab">specifies the reference tab.</param>
		/// <param name="wrap">specifies whether to wrap if the start of the tab collection is reached.</param>
		/// <returns>previous selectable tab item</returns>
		public UltraTab GetPreviousSelectableTab( UltraTab tab, bool wrap )
		{
			VerifySortOrder( );

			return this.owningControl.TabManager.GetPreviousSelectableTabItem( tab, wrap ) as UltraTab;
		}


		/// <summary>
		/// Determines the index of a specific tab element in the VisibleTabsCollection.
		/// <returns>The index of value if found in the list; otherwise, -1.</returns>
		/// </summary>
		/// <param name="value">An Object to locate in the VisibleTabsCollection.</param>
		public int IndexOf( UltraTab value )
		{
			// This does not call VerifySortOrder itself, but the List getter does, so the returned
			// index is already in sorted order.
			return this.List.IndexOf( value );
		}

		/// <summary>
		/// Sorts the tabs in ascending order based on the tab text.
		/// </summary>
		public void Sort( )
		{
			this.Sort( (System.Collections.IComparer)null );
		}

		/// <summary>
		/// Sorts the tabs in the specified direction based on the tab text.
		/// </summary>
		public void Sort( SortDirection direction )
		{
			this.Sort( new TabTextSortComparer( direction ) );
		}

		/// <summary>
		/// Sorts the tabs using the given comparer. If null, sorts the tabs according to their text in ascending order.
		/// </summary>
		public void Sort( System.Collections.IComparer comparer )
		{
            // Bound data can leave holes in the list. Those null slots are filled from Tabs by
            // position before sorting, so the comparers never receive null.
            UltraTabsCollection tabs = this.TabControl.Tabs;
			System.Collections.IList dataList = this.DataList;

			// The visible tab items were out of sync after we recreated the list
			// because the items were only sorted internall on the client-side. We 
			// need to update the visible tabs when we recreate the list since it is
			// based on the underlying list and may have changed too.
			//
			if ( dataList != null )
			{
				// With fewer than two data items there is nothing to order. The method returns
				// before recording the sort version, so the next access will try again.
				if ( dataList.Count < 2 )
					return;

				// The version is recorded before List is touched below. List calls
				// VerifySortOrder, which would otherwise see a stale version and call Sort again
				// recursively.
				this.sortVersion = this.TabStripControl.SortVersion;

				tabs.EnsureInternalListCapacity( dataList.Count );

				// Slots are filled only for indexes below tabs.Count. This assumes List is at
				// least that long, or the assignment throws.
				for ( int i = 0; i < tabs.Count; i++ )
				{
					if ( this.List[ i ] == null )
						this.List[ i ] = tabs[ i ];
				}
			}

			if ( tabs.Count < 2 )
				return;

			if ( comparer == null )
				comparer = new TabTextSortComparer( SortDirection.Ascending );

			this.List.Sort( comparer );

			// Sorting changes display order, so the tab manager's cached layout has to be marked
			// dirty before the tabs are shown again.
			this.TabControl.TabManager.Dirty( true, true, false );

			// Scrolling to the selected tab is posted rather than run now, so it happens after the
			// relayout triggered by Dirty. It is skipped before initialization because BeginInvoke
			// needs a window handle.
			if ( this.TabControl.Initialized && this.TabControl.SelectedTab != null )
				((System.Windows.Forms.Control)this.TabControl).BeginInvoke( new System.Windows.Forms.MethodInvoker( this.TabControl.EnsureSelectedTabIsInView ) );
		}

		#endregion // Public Methods

		#region Public Properties

		/// <summary>
		/// Returns the number of tabs.
		/// </summary>
		public int Count
		{
			get
			{
				return this.List.Count;
			}
		}

		/// <summary>
		/// Gets the first selectable tab item.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public UltraTab FirstSelectableTab
		{
			get
			{
				VerifySortOrder( );

				return this.owningControl.TabManager.FirstSelectableTabItem as UltraTab;
			}
		}

		/// <summary>
		/// Gets the UltraTab at a specified index.
		/// </summary>
		public UltraTab this[ int index ]
		{
			get
			{
				VerifySortOrder( );

				// A null slot is filled lazily from Tabs at the same index. For example, if slot 3
				// is null, Tabs[3] is stored there and returned.
				UltraTab tab1 = this.List[ index ] as UltraTab;

				if ( tab1 != null )
					return tab1;
				
				this.List[ index ] = this.owningControl.Tabs[ index ];
				return this.owningControl.Tabs[ index ];
			}
			
		}

		/// <summary>
		/// Gets the tab based on its assigned key in the tab control's tabs collection.
		/// </summary>
		public UltraTab this[ string key ]
		{
			get
			{
				return this.owningControl.Tabs[ key ];
			}
		}

		/// <summary>
		/// Gets a value indicating whether access to the VisibleTabsCollection is synchronized (thread-safe).
		/// </summary>
		public bool IsSynchronized
		{
			get
			{
				return this.List.IsSynchronized;
			}
		}


		/// <summary>
		/// Gets the last selectable tab item.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public UltraTab LastSelectableTab
		{
			get
			{
				VerifySortOrder( );

				return this.owningControl.TabManager.LastSelectableTabItem as UltraTab;
			}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the VisibleTabsCollection.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return this.List.SyncRoot;
			}
		}

		/// <summary>
		/// Returns the owner UltraTabControlBase.
		/// </summary>
		public UltraTabControlBase TabControl
		{
			get
			{
				return this.owningControl;
			}
		}

		#endregion // Public Properties

		#region Private Properties
		
		/// <summary>
		/// Every read re-checks the sort order, so callers always see bound tabs ordered by the
		/// current sort member. The check is skipped only before the list exists.
		/// </summary>
		internal ArrayList List
		{
			get
			{
				if ( this.ListPrivate != null )
					this.VerifySortOrder( );

				return this.list;
			}
		}

		private ArrayList ListPrivate
		{
			get
			{
				if ( this.list == null )
				{
					if ( this.IsBound )
					{
						// For bound strips, the initial capacity is at least 100, or the data
						// list's count if that is larger. A list of 250 items gives capacity 250,
						// and a list of 40 gives 100.
						int bufferSize = Math.Max( 100, 
							this.TabStripControl.List != null ? this.TabStripControl.List.Count : 100 );

						this.list = new ArrayList( bufferSize );
					}
					else if ( this.owningControl.Tabs.Count > 0 )
						this.list = new ArrayList( System.Math.Max( 20, this.owningControl.Tabs.Count ) );
					else
						this.list = new ArrayList( 20 );
				}
					

				return this.list;
			}
		}

		private IList DataList
		{
			get
			{
				UltraTabStripControl tabStrip = this.owningControl as UltraTabStripControl;

				return tabStrip != null ? tabStrip.List : null;
			}
		}

		private bool IsBound
		{
			get
			{
				UltraTabStripControl tabStrip = this.owningControl as UltraTabStripControl;

				return tabStrip != null && tabStrip.DataSource != null ? true : false;
			}
		}

		private UltraTabStripControl TabStripControl
		{
			get
			{
				return this.owningControl as UltraTabStripControl;
			}
		}

		#endregion // Private Properties

		#region AddRangeInternal

		internal void AddRangeInternal( object[] tabs )
		{
			this.ListPrivate.AddRange( tabs );
		}

		#endregion // AddRangeInternal

		#region ClearInternal

		internal void ClearInternal( )
		{
			if ( null == this.list || this.list.Count < 1 )
				return;

			this.list.Clear( );

			// Keep track of the sort version that we sorted on, so that
			// we can re-sort if the underlying list has changed since
			// as tabs are not expected to change (bacause they are not
			// bindable objects that notify changes).
			//
			this.sortVersion = 0;
		}

		#endregion // ClearInternal

		#region RemoveInternal

		internal void RemoveInternal( UltraTab tab )
		{
			int index = this.ListPrivate.IndexOf( tab );

			if ( index >= 0 )
				this.ListPrivate.RemoveAt( index );
		}

		#endregion // RemoveInternal

		#region VerifySortOrder

		private void VerifySortOrder( )
		{
			// If we are a tab strip and the underlying list has changed,
			// then re-sort.
			//
			if ( null == this.TabStripControl || 
				this.TabStripControl.SortVersion == this.sortVersion || 
				null == this.TabStripControl.SortMemberDescriptor )
				return;

			System.Collections.IList dataList = this.DataList;

			if ( null == dataList )
				return;

			this.Sort( new TabSortComparer( ) );
		}

		#endregion // VerifySortOrder

		#region VisibleTabEnumerator

		/// <summary>
		/// A VisibleTabEnumerator allows you to iterate the tabs in a VisibleTabsCollection.
		/// </summary>
		public class VisibleTabEnumerator : System.Collections.IEnumerator
		{
			// -------------------------------------------------
			// Private Members
			// -------------------------------------------------

			private VisibleTabsCollection tabs;
			private int position = -1;


			// -------------------------------------------------
			// Constructor
			// -------------------------------------------------
			internal VisibleTabEnumerator(VisibleTabsCollection tabs)
			{
				this.tabs = tabs;
			}


			// -------------------------------------------------
			// Public Properties/Methods
			// -------------------------------------------------			
			
			/// <summary>
			/// Returns the current tab in the collection.
			/// </summary>
			public UltraTab Current
			{
				get
				{
					return ((System.Collections.IEnumerator)this).Current as UltraTab;
				}
			}

			/// <summary>
			/// Moves to the next tab in the collection.
			/// </summary>
			/// <returns></returns>
			public bool MoveNext()
			{
				// Count is read on every step, so a change to the collection during iteration
				// changes where the loop ends and is not detected.
				if (this.position < this.tabs.Count - 1)
				{
					++this.position;
					return true;
				}
				else
					return false;
			}

			/// <summary>
			/// Resets the collection to the beginning.
			/// </summary>
			public void Reset()
			{
				this.position = -1;
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					return this.tabs[ this.position ];
				}
			}
		}

		#endregion VisibleTabEnumerator

		#region TabSortComparer Class

		private class TabSortComparer : System.Collections.IComparer
		{
			int System.Collections.IComparer.Compare( object x, object y )
			{
				UltraTab tab1 = x as UltraTab;
				UltraTab tab2 = y as UltraTab;

				object xValue = tab1.SortValue;
				object yValue = tab2.SortValue;

				// The same reference, including two nulls, compares equal. This has to be checked
				// before the null tests below, which would otherwise rank one null below the
				// other.
				if ( object.ReferenceEquals( xValue, yValue ) )
					return 0;

				int retValue = 0;

				// First check if either or both are nulls

				if ( null == xValue )
					retValue = -1;
				else if ( null == yValue )
					retValue = 1;
				// System.DBNull sorts before any other value.
				else if ( xValue is System.DBNull )
					retValue = -1;
				else if ( yValue is System.DBNull )
					retValue = 1;
				// Use the default comparer if both the objects implement IComparable
				else if ( xValue is System.IComparable && yValue is System.IComparable )
				{
					retValue = System.Collections.Comparer.Default.Compare( 
						xValue, yValue );
				}
				else
				{
					// Convert the objects to strings and compare using string.Compare
					//
					string xStr = xValue.ToString( );
					string yStr = yValue.ToString( );

					// Values that are not both IComparable fall back to a case-sensitive
					// comparison of their ToString text in the current culture.
					retValue = string.Compare( xStr, yStr, false, 
						System.Globalization.CultureInfo.CurrentCulture );
				}

				// The direction comes from the first tab's strip, so every tab compared is assumed
				// to belong to a tab strip control.
				if ( SortDirection.Descending == tab1.TabStripControl.SortDirection )
					retValue = -retValue;

				return retValue;
			}
		}

		#endregion // TabSortComparer Class

		#region TabTextSortComparer Class

		// Sorts tab items based on their text.
		//
		private class TabTextSortComparer : System.Collections.IComparer
		{
			#region Private Variables

			private SortDirection direction;

			#endregion // Private Variables

			#region Constructor

			internal TabTextSortComparer( SortDirection direction )
			{
				this.direction = direction;
			}

			#endregion // Constructor

			#region IComparer.Compare
        
			int System.Collections.IComparer.Compare( object x, object y )
			{
				UltraTab tab1 = x as UltraTab;
				UltraTab tab2 = y as UltraTab;

				string x1 = tab1.Text;
				string y1 = tab2.Text;

				int retValue;
				// A null text sorts first. When both texts are null this returns -1 in both
				// directions, so ties between nulls are not symmetric.
				if ( null == x1 )
					retValue = -1;
				else if ( null == y1 )
					retValue = 1;
				else
					retValue = string.Compare( x1, y1, false, System.Globalization.CultureInfo.CurrentCulture );

				if ( SortDirection.Descending == this.direction )
					retValue *= -1;
			
				return retValue;
			}

			#endregion
		}

		#endregion // TabTextSortComparer Class
	}

	#region SortDirection

	/// <summary>
	/// Enumerator for supported sort directions.
	/// </summary>
	public enum SortDirection
	{
		Ascending = 0,

		/// <summary>
		/// The value 1 is skipped. Code should compare against Descending by name rather than
		/// assume the values are consecutive.
		/// </summary>
		Descending = 2 
	}

	#endregion // SortDirection
}
