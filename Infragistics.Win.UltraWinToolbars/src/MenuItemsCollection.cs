/*
 * Keeps an ordered, keyed list of menu items for the menu agent passed to its constructor, and
 * turns changes into MenuItems property notifications. Adding an item subscribes the collection to
 * that item's property-change event, so a later change inside an item is passed on as a MenuItems
 * change that wraps the item's own notification. Removing an item drops that subscription.
 * GetNextMenuItem and GetPreviousMenuItem walk the list for keyboard-style navigation, optionally
 * skipping disabled, non-activatable or not recently used items and wrapping once past either end.
 * Disposal unhooks and disposes every item before emptying the list.
 */
#region Using directives
using System;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;
#endregion	

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Collection containing MenuItemBase instances
    /// </summary>
    internal class MenuItemsCollection : KeyedSubObjectsCollectionBase
    {
        #region InitialCapacity

		/// <summary>
		/// Value handed to the base class through InitialCapacity.
		/// </summary>
		private int initialCapacity = 10;
		
		#endregion // InitialCapacity

		#region MenuAgent

		private MenuAgentBase menuAgent = null;

		#endregion // MenuAgent

		#region Constructor

		internal MenuItemsCollection( MenuAgentBase menuAgent )
		{
			this.menuAgent = menuAgent;
		}

		#endregion // Constructor

		#region MenuAgent

		internal MenuAgentBase MenuAgent
		{
			get { return menuAgent; }
		}

		#endregion Menu

        #region ToolbarsManager

        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
				// Resolved through the agent given to the constructor on every read; nothing is
				// cached here.
				return menuAgent.ToolbarsManager;
			}
        }

        #endregion // ToolbarsManager

        #region Indexer

		/// <summary>
		/// Indexer for item at specified index
		/// </summary>
		public MenuItemBase this[int index]
		{
			get
			{
				return (MenuItemBase)this.GetItem(index);
			}
		}

		/// <summary>
		/// Indexer for item at specified key
		/// </summary>
		public MenuItemBase this[string key]
		{
			get
			{
				return (MenuItemBase)this.GetItem(key);
			}
		}

		#endregion Indexer

		#region All

		/// <summary>
		/// All items
		/// </summary>
		public override object[] All
		{
			set
			{
				// Shouldn't get called because we can iterate over menu items using our Enumerator.
				//
				throw new NotSupportedException();
			}
		}

		#endregion All	
											            								
		#region Capacity

		/// <summary>
		/// The initial capacity of the collection
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion Capacity	

		#region AllowDuplicateKeys

		/// <summary>
		/// Returns true
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get
			{
				return true;
			}
		}

		#endregion AllowDuplicateKeys	

		#region AllowEmptyKeys

		/// <summary>
		/// Returns true
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get
			{
				return true;
			}
		}

		#endregion AllowEmptyKeys	

		#region IsReadOnly

		/// <summary>
		/// Always returns false
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		#endregion IsReadOnly

		#region Methods

		#region Add

		internal int Add( MenuItemBase menuItem )
		{
			if( menuItem == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_29") );
            
			// Goes through InternalAdd so the item is hooked for change forwarding and a MenuItems
			// notification is raised.
			return this.InternalAdd( menuItem );
		}

		#endregion Add

		#region Clear

		internal void Clear()
		{
			this.InternalClear();

			this.NotifyPropChange( PropertyIds.MenuItems );
		}

		#endregion	// Clear

		#region GetEnumerator

		public MenuItemEnumerator GetEnumerator( )
		{
			return new MenuItemEnumerator( this );  
		}

		#endregion GetEnumerator

        #region Remove

		internal void Remove( MenuItemBase menuItem )
		{
			if( menuItem == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_30") );
            			
			this.InternalRemove( menuItem );            
		}

		#endregion Remove

		#region RemoveAt

		internal void RemoveAt( int index )
		{
			// Valid indexes run from 0 to Count - 1; for 3 items, 3 or -1 throws.
			if( index >= base.Count || index < 0 )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_8") );

			MenuItemBase menuItem = this[index];

			if( menuItem != null )
				this.InternalRemove( menuItem );			            
		}

		#endregion RemoveAt

		#region GetNextMenuItem

		internal MenuItemBase GetNextMenuItem(	MenuItemBase startAtMenuItem, 
			bool selectableItemsOnly, 
			bool recentlyUsedItemsOnly,
			bool wrapAround )
		{
			// With no start item the scan begins at index 0; otherwise it begins just after the
			// start item.
			int index = 0;

			if ( startAtMenuItem != null )
				index = base.IndexOf( startAtMenuItem ) + 1;

			for ( int i = index; i < this.Count; ++i )
			{			
				// With selectableItemsOnly set, an item must be both Enabled and CanActivate;
				// recentlyUsedItemsOnly then also requires RecentlyUsed.
				if ( selectableItemsOnly == false || ( this[i].Enabled && this[i].CanActivate ) )
				{
					if ( recentlyUsedItemsOnly == false || this[i].RecentlyUsed )
						return this[i];
				}
			}

			// Wrapping rescans from the top with wrapAround false, so there is at most one extra
			// pass. For 5 items starting at index 3, indexes 4, then 0 to 4 are checked. When the
			// first scan already began at 0, wrapping would repeat it, hence index > 0.
			if ( wrapAround == true && index > 0 )
				return this.GetNextMenuItem( null, 
					selectableItemsOnly,
					recentlyUsedItemsOnly,
					false );

			return null;
		}

		#endregion // GetNextMenuItem

		#region GetPreviousMenuItem

		internal MenuItemBase GetPreviousMenuItem( MenuItemBase startAtMenuItem, 
			bool selectableItemsOnly, 
			bool recentlyUsedItemsOnly,
			bool wrapAround )
		{
			// With no start item the scan begins at the last index; otherwise it begins just
			// before the start item.
			int index = this.Count - 1;

			if ( startAtMenuItem != null )
				index = base.IndexOf( startAtMenuItem ) - 1;

			for ( int i = index; i >= 0; --i )
			{
				if ( selectableItemsOnly == false || ( this[i].Enabled && this[i].CanActivate ) )
				{
					if ( recentlyUsedItemsOnly == false || this[i].RecentlyUsed )
						return this[i];
				}
			}

			// Mirror of the forward case. For 5 items starting at index 1, index 0 is checked,
			// then 4 down to 0. When the first scan already began at the last index, no second
			// pass is made.
			if ( wrapAround == true && index < this.Count - 1 )
				return this.GetPreviousMenuItem( null, 
					selectableItemsOnly,
					recentlyUsedItemsOnly,
					false );

			return null;
		}

		#endregion // GetPreviousMenuItem

		#region InternalAdd

		internal int InternalAdd( MenuItemBase menuItem )
		{
			// Subscribed before the base add, so the item's changes are forwarded as soon as it is
			// in the list.
			menuItem.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			int returnValue = base.InternalAdd( menuItem );

			this.NotifyPropChange( PropertyIds.MenuItems );

			return returnValue;
		}

		#endregion // InternalAdd

		#region InternalRemove

		internal void InternalRemove( MenuItemBase menuItem )
		{
			if ( null == menuItem )
				return;
            
			base.InternalRemove( menuItem );

			// A new delegate instance still unsubscribes, because delegates compare equal when
			// their target and method match.
			menuItem.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			this.NotifyPropChange( PropertyIds.MenuItems );
		}

		#endregion // InternalRemove

		#endregion	// Methods

		#region OnDispose

		/// <summary>
		/// Each item is unhooked first so its own disposal is not forwarded as a MenuItems change;
		/// the list is cleared afterwards.
		/// </summary>
		protected override void OnDispose()
		{
			// Release resources ... tell each one that it's being disposed...
			//
			MenuItemEnumerator enumerator = this.GetEnumerator();

			while (enumerator.MoveNext())
			{
				MenuItemBase item = enumerator.Current;
				
				item.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				item.Dispose();
			}

			this.InternalClear();
		}

		#endregion OnDispose

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The item's notification is nested inside the MenuItems one, so listeners can see
			// which item changed.
			this.NotifyPropChange( PropertyIds.MenuItems, propChange );
		}


		#endregion //OnSubObjectPropChanged

		#region MenuItemEnumerator Class

		/// <summary>
		/// This is simple extension of DisposableObjectEnumeratorBase that is 
		/// used in the for each construct of the MenuItemsCollection class. 
		/// It just adds a strongly typed Current property that refer to MenuItemBase.
		/// </summary>
		public class MenuItemEnumerator : DisposableObjectEnumeratorBase
		{
			public MenuItemEnumerator( MenuItemsCollection menuItems ) : base( menuItems )
			{
			}

			/// <summary>
			/// Hides the base Current with a typed version, so foreach over GetEnumerator yields
			/// MenuItemBase with no cast.
			/// </summary>
			public new MenuItemBase Current
			{
				get
				{
					return (MenuItemBase)((System.Collections.IEnumerator)this).Current;
				}
			}
		}

		#endregion MenuItemEnumerator Class
	}

}
