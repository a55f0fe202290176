using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using System.ComponentModel;
using System.Collections;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A collection of <see cref="UltraExplorerBarItem"/> objects. 
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <see cref="UltraExplorerBarItem"/> objects appear as a list of items in a particular group.
	/// </para>
	/// </remarks>
	/// <seealso cref="UltraExplorerBarItem"/>
	[ Serializable() ]
	public class UltraExplorerBarItemsCollection : KeyedSubObjectsCollectionBase, IList, ISerializable, IComparer
	{
		#region Private Variables

		private UltraExplorerBarGroup group = null;
		/// <summary>
		/// The default capacity is 10. Deserialization can only raise it, using the saved Count.
		/// </summary>
		private int initialCapacity = 10;

		private int sortGroupSettingVersion = 0;
		private int sortControlSettingVersion = 0;
		private int sortItemsVersion = 0;
		private int itemsVersion = 0;
		private int sortCollectionVersion = 0;
		private int collectionVersion = 0;
		#endregion

		#region Collection Constructor & Serialization Helpers

		/// <summary>
		/// Initializes a new instance of the UltraExplorerBarItemsCollection class
		/// </summary>
		/// <param name="group">The UltraExplorerBarGroup this collection refers to</param>
		public UltraExplorerBarItemsCollection( UltraExplorerBarGroup group )
		{
			this.group = group;
		}


		/// <summary>
		/// Constructor used when deserializing <see cref="UltraExplorerBarItemsCollection"/>.
		/// </summary>
		/// <param name="info">Serialization information for the UltraExplorerBarItemsCollection.</param>
		/// <param name="context">Serializes the data in the specified stream.</param>
		protected UltraExplorerBarItemsCollection(SerializationInfo info, StreamingContext context)
		{
			// Entries whose type is UltraExplorerBarItem or a subclass are items. They are added
			// in the order the entries are read, with no events and no subscription until
			// Initialize runs.
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.ObjectType == typeof( UltraExplorerBarItem ) ||
					 entry.ObjectType.IsSubclassOf( typeof( UltraExplorerBarItem ) ) )
				{
					UltraExplorerBarItem item = Utils.DeserializeProperty( entry, typeof( UltraExplorerBarItem ), null ) as UltraExplorerBarItem;
					if ( item != null )
						this.List.Add( item );
				}
				else
					switch ( entry.Name )
					{
						case "Count":
							// The stored Count only raises the capacity. It never lowers it below
							// the default of 10, so a saved Count of 3 still gives a capacity of
							// 10.
							this.initialCapacity = Math.Max( this.initialCapacity, ( int )Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
							break;

						case "Tag":
							this.DeserializeTag( entry );
							break;
					}			
			}
		}

		/// <summary>
		/// ISerializable.GetObjectData implementation
		/// </summary>
		/// <param name="info">Serialization information for the UltraExplorerBarItemsCollection.</param>
		/// <param name="context">Serializes the data in the specified stream.</param>
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
		{
			// Count is written first and each item is written under its index as the name. The
			// read side recognizes items by type rather than by name.
			Utils.SerializeProperty( info, "Count", this.Count );
			
			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this[i] );

			this.SerializeTag( info );

			// The extension point runs last, after the built-in values have been written.
			this.GetObjectData( info, context );
		}
		#endregion

		#region Base Class Overrides

		#region InitialCapacity

		/// <summary>
		/// A zero-based value that represents the initial capacity of the list sorted on by
		/// the <see cref="KeyedSubObjectsCollectionBase.Keys"/> member.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int InitialCapacity 
		{
			get { return this.initialCapacity; }
		}

		#endregion // InitialCapacity

		#region AllowDuplicateKeys
		/// <summary>
		/// Indicates if keys can be repeated
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			// Duplicate and empty keys are allowed, so a key lookup returns only one of the items
			// that share a key.
			get { return true; }
		}
		#endregion AllowDuplicateKeys

		#region AllowEmptyKeys
		/// <summary>
		/// Indicates if keys can be null or empty strings.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get { return true; }
		}
		#endregion AllowEmptyKeys

		#endregion

		#region Public Properties

		#region ExplorerBar
		
		/// <summary>
		/// The UltraExplorerBar control that owns this collection of <see cref="UltraExplorerBarItem"/> objects. 
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				if ( this.group == null )
					return null;

				return this.group.ExplorerBar;
			}
		}
		#endregion ExplorerBar

		#region Group
		
		/// <summary>
		/// The <see cref="UltraExplorerBarGroup"/> object that owns this collection of UltraExplorerBarItem objects. 
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get
			{
				return this.group;
			}
		}
		#endregion Group

		#region this[int index]
		/// <summary>
		/// Returns a reference to an <see cref="UltraExplorerBarItem"/> object at the specified index.
		/// </summary>
		public UltraExplorerBarItem this[ int index ] 
		{
			get 
			{
				// Indexed reads sort first, so an index refers to a position in the current sort
				// order rather than insertion order. The same index can point at a different item
				// after an item's Text changes.
				this.Sort();
				return this.GetItem( index ) as UltraExplorerBarItem;
			}
		}
		#endregion this[int index]

		#region this<string)
		/// <summary>
		/// Returns a reference to an <see cref="UltraExplorerBarItem"/> with the specified key.
		/// </summary>
		public UltraExplorerBarItem this[string key]
		{
			get 
			{
				// Sorting before a key lookup keeps key reads consistent with indexed reads.
				// Because duplicate keys are allowed, the order decides which of several matching
				// items is found.
				this.Sort();
				return this.GetItem( key ) as UltraExplorerBarItem;
			}
		}

		#endregion this<string)

		#region IsReadOnly
		/// <summary>
		/// Returns true since this collection is always writable. Regardless of the ReadOnly state of the UltraExplorerBar
		/// </summary>
		/// <remarks>
		/// This property overrides the IsReadOnly property on the base collection. This ensures that the 
		/// SubObjectsCollectionBase collection will not throw an exception if the ultragrid is in a readonly state and falls back on
		/// the Collection Editor to set the value. This needs to be done since the control prohibits values to be set in the collection editor
		/// if the control is read only.
		/// </remarks>
		public override bool IsReadOnly
		{
			get { return false; }
		}
		#endregion IsReadOnly
		#endregion

		#region Public Methods

		/// <summary>
		/// Adds an <see cref="UltraExplorerBarItem"/> with the specified key and caption to the UltraExplorerBarGroup.
		/// <para/>
		/// You can use this method or <see cref="UltraExplorerBarGroup.CreateNewItem()"/> method to add new items to the group.
		/// </summary>
		/// <returns>The UltraExplorerBarItem created and added to the collection.</returns>
		public UltraExplorerBarItem Add()
		{
			return this.Add(String.Empty);
		}

		/// <summary>
		/// Adds an <see cref="UltraExplorerBarItem"/> to the collection.
		/// <para/>
		/// You can use this method or <see cref="UltraExplorerBarGroup.CreateNewItem()"/> method to add new items to the group.
		/// </summary>
		/// <param name="item">The UltraExplorerBarItem to add.</param>
		/// <returns>The index of the item.</returns>
		public int Add( UltraExplorerBarItem item )
		{
			if ( item == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_14" ) );

			return this.AddHelper( item );
		}

		/// <summary>
		/// Adds an <see cref="UltraExplorerBarItem"/> with the specified key and caption to the collection.
		/// <para/>
		/// You can use this method or <see cref="UltraExplorerBarGroup.CreateNewItem()"/> method to add new items to the group.
		/// </summary>
		/// <param name="key">The key of the new UltraExplorerBarItem.</param>    		
		/// <returns>The newly added UltraExplorerBarItem</returns>.
		public UltraExplorerBarItem Add(string key)
		{
			UltraExplorerBarItem newItem = new UltraExplorerBarItem(key);

			int index = this.AddHelper(newItem);
			if (index > -1)
				return newItem;
			else
				return null;
		}

		/// <summary>
		/// Adds an <see cref="UltraExplorerBarItem"/> with the specified key and <see cref="UltraExplorerBarItem.Text"/> to the collection.
		/// <para/>
		/// You can use this method or <see cref="UltraExplorerBarGroup.CreateNewItem()"/> method to add new items to the group.
		/// </summary>
		/// <param name="key">The key of the new UltraExplorerBarItem.</param>  		
		/// <param name="text">The <see cref="UltraExplorerBarItem.Text"/> of the new UltraExplorerBarItem.</param>
		/// <returns>The newly added UltraExplorerBarItem</returns>.
		public UltraExplorerBarItem Add(string key, string text)
		{
			UltraExplorerBarItem newItem = new UltraExplorerBarItem(key);
			newItem.Text = text;

			int index = this.AddHelper(newItem);
			if (index > -1)
				return newItem;
			else
				return null;
		}

		/// <summary>
		/// Adds an array of <see cref="UltraExplorerBarItem"/> objects to the collection.
		/// </summary>
		/// <param name="items">The array of UltraExplorerBarItem objects to add</param>
		public void AddRange( UltraExplorerBarItem[] items )
		{
			foreach( UltraExplorerBarItem item in items )
			{
				if( item != null )
					this.AddHelper( item );
			}
		}

		/// <summary>
		/// Clears this collection of all its <see cref="UltraExplorerBarItem"/> objects.
		/// </summary>
		public new void Clear()
		{
			// Every item is unsubscribed before the list is emptied, because after InternalClear
			// the items can no longer be reached to detach the handler. Clear fires no Removing or
			// Removed events.
			foreach ( UltraExplorerBarItem item in this )
			{
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			this.InternalClear();

			this.NotifyPropChange( PropertyIds.Items );
		}

		/// <summary>
		/// Returns the enumerator for this collection.
		/// </summary>
		/// <returns>An enumerator that can be used to enumerate the <see cref="UltraExplorerBarItem"/> objects in this collection.</returns>
		public UltraExplorerBarItemEnumerator GetEnumerator()
		{
			// Enumeration sees the sorted order. Sorting happens once here, so a change made
			// during enumeration does not reorder the items being walked.
			this.Sort();
			return new UltraExplorerBarItemEnumerator( this );
		}

		/// <summary>
		/// Inserts a new <see cref="UltraExplorerBarItem"/> into the collection.
		/// </summary>
		/// <param name="index">The index in the UltraExplorerBarItemsCollection at which the new UltraExplorerBarItem object is to be inserted.</param>
		/// <returns>The newly added UltraExplorerBarItem</returns>
		public UltraExplorerBarItem Insert(int index)
		{
			UltraExplorerBarItem newItem = new UltraExplorerBarItem();
			this.InsertHelper(newItem, index);

			if (index > -1)
				return newItem;
			else
				return null;
		}

		/// <summary>
		/// Inserts a new <see cref="UltraExplorerBarItem"/> with the specified key into the collection.
		/// </summary>
		/// <param name="index">The index in the UltraExplorerBarItemsCollection at which the new UltraExplorerBarItem object is to be inserted.</param>   		
		/// <param name="key">The key of the new UltraExplorerBarItem.</param>  
		/// <returns>The newly added UltraExplorerBarItem</returns>
		public UltraExplorerBarItem Insert(int index, string key)
		{
			UltraExplorerBarItem newItem = new UltraExplorerBarItem(key);
			this.InsertHelper(newItem, index);

			if (index > -1)
				return newItem;
			else
				return null;
		}

		/// <summary>
		/// Inserts a new <see cref="UltraExplorerBarItem"/> with the specified key and <see cref="UltraExplorerBarItem.Text"/> into the collection.
		/// </summary>
		/// <param name="index">The index in the UltraExplorerBarItemsCollection at which the new UltraExplorerBarItem object is to be inserted.</param>     		
		/// <param name="key">The key of the new UltraExplorerBarItem.</param>  
		/// <param name="text">The <see cref="UltraExplorerBarItem.Text"/> of the new UltraExplorerBarItem.</param>
		/// <returns>The newly added UltraExplorerBarItem</returns>
		public UltraExplorerBarItem Insert(int index, string key, string text)
		{
			UltraExplorerBarItem newItem = new UltraExplorerBarItem(key);
			newItem.Text = text;

			this.InsertHelper(newItem, index);

			if (index > -1)
				return newItem;
			else
				return null;
		}

		/// <summary>
		/// Inserts an <see cref="UltraExplorerBarItem"/> into the collection.
		/// </summary>
		/// <param name="index">The index in the collection at which the new <see cref="UltraExplorerBarItem"/> object is to be inserted.</param>
		/// <param name="item">The <see cref="UltraExplorerBarItem"/> to insert.</param>
		public void Insert( int index, UltraExplorerBarItem item )
		{
			if ( item == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_15" ) );

			this.InsertHelper( item , index );
		}

		/// <summary>
		/// Removes the specified <see cref="UltraExplorerBarItem"/> from the collection.
		/// </summary>
		/// <param name="item">The <see cref="UltraExplorerBarItem"/> to remove.</param>
		public void Remove( UltraExplorerBarItem item )
		{
			if ( item == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_16" ) );

			this.RemoveHelper( item );
		}

		/// <summary>
		/// Removes an <see cref="UltraExplorerBarItem"/> from the collection at the specified index.
		/// </summary>
		/// <param name="index">The index of the <see cref="UltraExplorerBarItem"/> item to remove.</param>
		public void RemoveAt( int index )
		{
			// The index is checked against Count before lookup, so an out-of-range index produces
			// ArgumentException rather than an indexer exception.
			if (index < 0 || index > this.Count - 1) 
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_17" ) );
			
			UltraExplorerBarItem item = this.GetItem(index) as UltraExplorerBarItem;

			if ( item == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_18" ) );
            
			this.RemoveHelper( item );
		}
 	
		#endregion
	
		#region Internal Methods
		internal int AddHelper(UltraExplorerBarItem item)
		{
			// Cancelable Add event
			CancelableItemEventArgs e = new CancelableItemEventArgs( item , false );
			// IsBeingRepositioned suppresses the Adding and Added events, so moving an item does
			// not look like a new item to handlers. Without an owning control, no event fires and
			// the add cannot be canceled.
			if ( this.ExplorerBar != null && item != null && !item.IsBeingRepositioned )
                this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.ItemAdding, e);

			if ( !e.Cancel )
			{
				// This runs before the item joins the list. Any item that must give up its checked
				// state is unchecked first, so the section never briefly holds two checked
				// single-choice items.
				if ( item.Checked && item.Group != null && item.ExplorerBar != null )
				{
					UltraExplorerBarItem uncheckItem =  item.ExplorerBar.GetItemToUncheck( this.Group );
					if ( uncheckItem != null )
						item.ExplorerBar.CheckItem( uncheckItem, false, false );
				}

				// The Added event fires only after the item is stored, so handlers can find it in
				// the collection.
				int retVal = this.InternalAdd(item);

				if ( this.ExplorerBar != null && item != null && !item.IsBeingRepositioned )
                    this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.ItemAdded, new ItemEventArgs( item ));

				// Subscribe to the Item's PropChanged notifications
				item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				// Increment the collection version
				this.collectionVersion++;
				this.NotifyPropChange( PropertyIds.Items );

				return retVal;
			}
			// A return of -1 means a handler canceled the add. Add(string) and Add(string, string)
			// turn this into a null result.
			return -1;
		}

		internal void ChangeIndexOf( UltraExplorerBarItem item , int newIndex )
		{
			// The item's current position is looked up before the null check, so a null item is
			// reported as "not in collection".
			int oldIndex = this.IndexOf( item );

			if ( item == null || oldIndex == -1 )
				throw new ArgumentException( "Can't reposition item - item not in collection!" );

			if ( newIndex < 0 )
				throw new ArgumentException( "Can't reposition item - invalid index specified" );

			// With a single item there is no other position to move to, so the change notification
			// is skipped as well.
			if ( this.Count == 1 )
				return;

			if ( oldIndex != newIndex )
			{
				// The item is removed before it is inserted, so newIndex counts positions in the
				// list without the item. No add or remove events fire, and the subscription is
				// kept.
				this.InternalRemoveAt( oldIndex );
				this.InternalInsert( newIndex, item );
			}
			this.NotifyPropChange( PropertyIds.Items);
		}
		/// <summary>
		/// This re-links items to their group after they have been restored. The group is set first
		/// because item.Initialize receives this collection and can read its owner through it.
		/// </summary>
		internal void Initialize(UltraExplorerBarGroup group)
		{
			this.group = group;

			foreach (UltraExplorerBarItem item in this)
			{
				item.Initialize( this );
				// Items added by the deserializing constructor are stored without subscribing, so
				// this is where they are subscribed.
				item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}
        
		internal int InsertHelper(UltraExplorerBarItem item, int index)
		{
			// Cancelable Add event
			CancelableItemEventArgs e = new CancelableItemEventArgs( item, false );
			// This follows the same order as AddHelper: a cancelable Adding event, the unchecking
			// of a competing item, storage, the Added event, then subscription. The caller's index
			// is returned as given.
			if ( this.ExplorerBar != null && item != null && !item.IsBeingRepositioned )
				this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.ItemAdding ,e);		

			if ( ! e.Cancel )
			{
				if ( item.Checked && item.Group != null && item.ExplorerBar != null )
				{
					UltraExplorerBarItem uncheckItem =  item.ExplorerBar.GetItemToUncheck( this.Group );
					if ( uncheckItem != null )
						item.ExplorerBar.CheckItem( uncheckItem, false, false );
				}

				this.InternalInsert(index, item);

				if ( this.ExplorerBar != null && item != null && !item.IsBeingRepositioned )
					this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.ItemAdded, new ItemEventArgs( item ));				

				// Subscribe to the Item's PropChanged notifications
				item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				// Increment the collection version
				this.collectionVersion++;
				this.NotifyPropChange( PropertyIds.Items );

				return index;
			}
			return -1;
		}

		internal void RemoveHelper( UltraExplorerBarItem item )
		{
			// Cancelable Remove event
			CancelableItemEventArgs e = new CancelableItemEventArgs( item , false );
			if ( this.ExplorerBar != null && item != null && !item.IsBeingRepositioned )
				this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.ItemRemoving , e );

			if ( ! e.Cancel )
			{
				// Deactivation happens before removal, so the control never keeps an active item
				// that is no longer in the group. During an item drag the active state is left
				// alone.
				if ( this.ExplorerBar != null && !this.ExplorerBar.IsItemDragging && item.Active )
				{
					item.Active = false;
				}

				this.InternalRemove(item);

				if ( this.ExplorerBar != null && item != null && !item.IsBeingRepositioned )
					this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.ItemRemoved, new ItemEventArgs( item ));

				// Unsubscribe to the Item's PropChanged notifications
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// Increment the collection version
				this.collectionVersion++;
				this.NotifyPropChange( PropertyIds.Items );
			}
		}

		#endregion
		
		#region Overrides

		/// <summary>
		/// Called when a subobject of one of the items within the collection has changed. Derived classes can override this method to perform custom logic.
		/// </summary>
		/// <param name="propChangeInfo">Information about the PropChange notification that has occurred.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// A change to Text can move an item under a text sort, so it bumps sortItemsVersion.
			// Other property changes only pass the notification up, for a repaint.
			if (propChangeInfo.FindPropId( PropertyIds.Text ) != null )
				this.sortItemsVersion++;

			//repaint will be needed
			this.NotifyPropChange(PropertyIds.Items, propChangeInfo);
		}

		/// <summary>
		/// Intended for future use
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}			
		#endregion

		#region Sorting

		private void Sort()
		{
			// Without an owning control there are no resolved sort settings, so the list keeps its
			// stored order.
			if ( this.ExplorerBar == null )
				return;

			if ( this.Group.SettingsResolved.ItemSort == ItemSortType.None )
				return;

			if ( this.Count > 0 )
			{
				// The sort is skipped unless something that affects order has changed since the
				// last sort: membership (collectionVersion), item text (sortItemsVersion against
				// itemsVersion), or the ItemSortVersion on the group or the control. Each counter
				// is compared for inequality only, so wrap-around of an int does not matter.
				if ( this.sortCollectionVersion != this.collectionVersion ||
					this.sortItemsVersion != this.itemsVersion ||
					this.sortGroupSettingVersion != this.Group.ItemSortVersion ||
					this.sortControlSettingVersion != this.ExplorerBar.ItemSortVersion )
				{
					// The collection passes itself as the IComparer, which routes each comparison
					// through IComparer.Compare below.
					this.List.Sort( this );
					// The group is told after the list has been reordered, so its handler sees the
					// new order.
					this.Group.OnItemsCollectionSorted();

					// These snapshots are taken only after a real sort, so a later change to any
					// of the four versions forces exactly one more sort on the next indexed read
					// or enumeration.
					this.sortCollectionVersion = this.collectionVersion;
					this.sortItemsVersion = this.itemsVersion;
					this.sortGroupSettingVersion = this.Group.ItemSortVersion;
					this.sortControlSettingVersion = this.ExplorerBar.ItemSortVersion;
				}
			}
		}

		#endregion

		#region IList Members
		int IList.Add(object value)
		{
			if ( value == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_14" ) ); 


			UltraExplorerBarItem ultraExplorerBarItem = value as UltraExplorerBarItem;

			if ( ultraExplorerBarItem == null )
				throw new ArgumentException( SR.GetString( "LER_Exception_4" , value.GetType().Name) );


			return this.Add( ultraExplorerBarItem );
		}	

		void IList.Insert(int index, object value)
		{
			if ( value == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_19" ) ); 

			UltraExplorerBarItem ultraExplorerBarItem = value as UltraExplorerBarItem;

			if ( ultraExplorerBarItem == null )
				throw new ArgumentException( SR.GetString( "LER_Exception_5", value.GetType().Name ) );

			this.InsertHelper( ultraExplorerBarItem, index );
		}

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		void IList.Remove(object value) 
		{
			if ( value == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_16" ) );

			UltraExplorerBarItem ultraExplorerBarItem = value as UltraExplorerBarItem;

			if ( ultraExplorerBarItem == null )
				throw new ArgumentException( SR.GetString( "LER_Exception_6" , value.GetType().Name) );

			this.Remove( ultraExplorerBarItem );
		}

		object IList.this[int index] 
		{
			get 
			{
				// Unlike the typed indexer, this read does not sort first, so the positions it
				// uses can differ from the sorted order.
				return this.GetItem( index ); 
			}
			set 
			{ 
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_20" ) );
			}
		}

		bool IList.Contains(object value)
		{
			return base.Contains( value );
		}

		#endregion

		#region IComparer Members

		int IComparer.Compare( object x, object y )
		{
			int retVal = 0;
			// A custom comparer from the resolved group settings replaces the Text comparison, but
			// Descending still negates its result. A custom comparer should therefore return
			// ascending order.
			IComparer sortComparer = this.Group.SettingsResolved.ItemSortComparer;
			if ( sortComparer != null )
				retVal = sortComparer.Compare( x , y ); 
			else
			{
				UltraExplorerBarItem t1 = x as UltraExplorerBarItem;
				UltraExplorerBarItem t2 = y as UltraExplorerBarItem;

				// The comparison is case-sensitive and uses the current culture, so the sort order
				// can differ between machines with different culture settings.
				retVal = string.Compare(t1.Text, t2.Text , false , System.Globalization.CultureInfo.CurrentCulture );
			}

			// Negating the result reverses ascending into descending. For example, Text "A"
			// against "B" gives a negative value, and Descending turns it positive, so "B" comes
			// first.
			if ( this.Group.SettingsResolved.ItemSort == ItemSortType.Descending )
				return -retVal;

			return retVal;
		}

		#endregion



		#region Enumerator

		/// <summary>
		/// A typed <see cref="System.Collections.IEnumerator"/> that returns the items contained in an <see cref="UltraExplorerBarItemsCollection"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// An Enumerator may be retrieved for an <see cref="UltraExplorerBarItemsCollection"/> object by calling its <see cref="UltraExplorerBarItemsCollection.GetEnumerator"/> method.
		/// </para>
		/// <para class="body">
		/// After an <see cref="UltraExplorerBarItemsCollection"/> object's <see cref="UltraExplorerBarItemsCollection.Clear"/> method is called all of its Enumerators become invalid.
		/// </para>
		/// </remarks>
		public class UltraExplorerBarItemEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="UltraExplorerBarItemEnumerator"/> for the specified <see cref="UltraExplorerBarItemsCollection"/>.
			/// </summary>
			/// <param name="items"><see cref="UltraExplorerBarItemsCollection"/> that is to be enumerated.</param>
			public UltraExplorerBarItemEnumerator( UltraExplorerBarItemsCollection items ) : base( items )
			{
			}

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public new UltraExplorerBarItem Current
			{
				get 
				{ 
					return ( UltraExplorerBarItem )( ( ( IEnumerator ) this ).Current ); 
				}
			}
		}
		#endregion
	}		
}
