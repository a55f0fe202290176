using System;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;
using System.Diagnostics;
using System.Windows.Forms;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;



namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A class that encapsulates all the groups in the ExplorerBar.
	/// </summary>
	/// <remarks>
	/// <p class="body">The ExplorerBar contains a
	/// collection of Groups, represented as an UltraExplorerBarGroupsCollection. The collection contains 
	/// a list of UltraExplorerBarGroup objects.
	/// The UltraExplorerBarGroupsCollection object has methods that allow you to: 
	/// <ul>
	/// <li>retrieve the number of groups (Count) </li>
	/// <li>add and insert groups (Add and Insert). </li>
	/// <li>remove groups (Clear and Remove). </li>
	/// <li>return an UltraExplorerBarGroup from a specified index in the collection. </li>
	/// <li>get collection of UltraExplorerBarGroup based on either
	/// a numeric index or a group key (String) (UltraExplorerBarGroups[int] and
	/// UltraExplorerBarGroups[string]). </li>
	/// </ul> 
	/// </p>
	/// <seealso cref="UltraExplorerBarGroup">UltraExplorerBarGroup</seealso>
	/// <seealso cref="UltraExplorerBar.Groups">UltraExplorerBar.Groups</seealso>
	/// <seealso cref="UltraExplorerBar.GroupSettings">UltraExplorerBar.GroupSettings</seealso>
	/// </remarks>
	[Serializable()]
	public class UltraExplorerBarGroupsCollection
		:
		Infragistics.Shared.KeyedSubObjectsCollectionBase, IList, ISerializable
	{
		private	UltraExplorerBar			explorerBar		=	null;
		private	int							initialCapacity	=	10;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="explorerBar">The specified UltraExplorerBar containing the collection.</param>
		public UltraExplorerBarGroupsCollection( UltraExplorerBar explorerBar )
		{ 
			this.explorerBar = explorerBar;
		}

		#region ISerializable

		#region DeserializationConstructor

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo.</param>
		/// <param name="context">The unique System.Runtime.Serialization.StreamingContext.</param>
		protected UltraExplorerBarGroupsCollection( SerializationInfo info, StreamingContext context )
		{
			// Entries are told apart by runtime type rather than by name: every group was saved
			// under its index, so any entry holding a group or a subclass of one is appended in
			// the order the entries arrive.
			foreach (SerializationEntry serializationEntry in info)
			{
				if (serializationEntry.ObjectType == typeof(UltraExplorerBarGroup) ||
					serializationEntry.ObjectType.IsSubclassOf(typeof(UltraExplorerBarGroup)))
				{
					UltraExplorerBarGroup group = 
						(UltraExplorerBarGroup)Utils.DeserializeProperty(serializationEntry,typeof(UltraExplorerBarGroup), null);
					// A group entry that deserializes to null is skipped, so the restored count
					// can be lower than the saved "Count".
					if (group != null)
						this.List.Add( group );
				}
				else
				{
					switch ( serializationEntry.Name )
					{
						// The saved count only raises the inner list's starting capacity and never
						// lowers it below the default of ten; it is not checked against the number
						// of groups read.
						case "Count":
							// Use the bigger number of this and _initialCapacity to determine the total Capacity.
							//
							this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty(serializationEntry, typeof(int), this.initialCapacity) );
							break;

						case "Tag":	
							this.DeserializeTag( serializationEntry );
							break;

						default:
							// Unknown entries only assert in debug builds and are otherwise
							// ignored, so data from a derived class's GetObjectData passes through
							// here silently.
							Debug.Assert( false, "Encountered an unexpected entry in " + this.GetType().Name + "! - " + serializationEntry.Name );
							break;
					}
				}
			}
		}

		#endregion //DeserializationConstructor

		#region ISerializable Members

		/// <summary>
		/// Returns the data necessary to serialize this object.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization. (This parameter is reserved and is ignored.)</param>
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
		{
			// "Count" goes first and each group is keyed by its index as text ("0", "1", ...),
			// which keeps group names from clashing with the "Count" and "Tag" names the
			// constructor switches on.
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				// Serialize the groups
				//
				Utils.SerializeProperty( info, i.ToString(), this[i] );
			}

			// Serialize the "tag".
			//
			this.SerializeTag( info );
	
			// Next serialize this instance.
			//
			this.GetObjectData(info, context);
		}
		#endregion //ISerializable Members

		#endregion //ISerializable

		#region Base class overrides
				
		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity of the inner-list.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]		
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		#endregion //InitialCapacity

		#region AllowDuplicateKeys
		/// <summary>
		/// Determines whether items with duplicate keys are allowed.
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get
			{
				// Keys must be unique, but the next override lets any number of groups share the
				// empty key that Add() and Insert(int) give them.
				return false;
			}
		}
		#endregion //AllowDuplicateKeys

		#region AllowEmptyKeys
		/// <summary>
		/// Returns whether items with empty keys are allowed.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get
			{
				return true;
			}
		}
		#endregion //AllowEmptyKeys

		#endregion // Base class overrides

		#region Properties

			#region Public Properties

				#region ExplorerBar

		/// <summary>
		/// Returns the UltraExplorerBar containing this collection.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				return this.explorerBar;
			}
		}
				#endregion //ExplorerBar

				#region this[int]  (Indexer)

		/// <summary>
		/// Returns a group from the specified index
		/// </summary>
		public UltraExplorerBarGroup this[int index]
		{
			get
			{
				return this.GetItem( index ) as UltraExplorerBarGroup;
			}
		}

				#endregion // this[int] (Indexer)

				#region this[string] (Indexer)
		/// <summary>
		/// Returns a group from the specified key
		/// </summary>
		public UltraExplorerBarGroup this[string key]
		{
			get
			{
				return this.GetItem( key ) as UltraExplorerBarGroup;
			}
		}
				#endregion //this[string] (Indexer)
	
				#region IsReadOnly
		/// <summary>
		/// Returns whether the collection is read-only
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}
				#endregion //IsReadOnly

			#endregion //Public Properties
		
		#endregion // Properties
		
		#region Methods

			#region Public Methods

				#region Add

		/// <summary>
		/// Appends an UltraExplorerBarGroup instance to the end of this
		/// UltraExplorerBarGroupsCollection.
		/// </summary>
		/// <returns>The UltraExplorerBarGroup that was added to this collection.</returns>
		public UltraExplorerBarGroup Add()
		{
			// This goes through the same cancelable path as Add(string), so it returns null when a
			// GroupAdding handler cancels.
			return this.Add( string.Empty );
		}

		/// <summary>
		/// Appends an UltraExplorerBarGroup instance to the end of this
		/// UltraExplorerBarGroupsCollection.
		/// </summary>
		/// <param name="group">The UltraExplorerBarGroup to be added to the collection.</param>
		/// <returns>The index of the UltraExplorerBarGroup that was added to the collection.</returns>
		/// <exception cref="ArgumentException">
		/// Thrown when an attempt to insert a null UltraExplorerBarGroup is performed.
		/// </exception>
		public int Add( UltraExplorerBarGroup group )
		{
			if ( group == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_6"));

			return this.AddHelper( group );
		}
				
		/// <summary>
		/// Adds a new group with the specified key to the collection and returns it.
		/// </summary>
		/// <param name="key">The key of the new group.</param>
		/// <returns>The newly added UltraExplorerBarGroup.</returns>
		public UltraExplorerBarGroup Add( string key )
		{
			UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup( key );

			int index = this.AddHelper( newGroup );

			// AddHelper returns -1 only when the GroupAdding event was cancelled; the new group is
			// then dropped and null is returned.
			if ( index > -1 )
				return newGroup;

			return null;
		}

		/// <summary>
		/// Adds a new group with the specified key and text to the collection and returns it.
		/// </summary>
		/// <param name="key">The key of the new group.</param>
		/// <param name="text">The text to display for the group.</param>
		/// <returns>The newly added UltraExplorerBarGroup.</returns>
		public UltraExplorerBarGroup Add( string key, string text )
		{
			UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup( key );

			// Text is set before AddHelper so that GroupAdding handlers already see the caption.
			newGroup.Text = text;

			int index = this.AddHelper( newGroup );

			if ( index > -1 )
				return newGroup;

			return null;
		}

		/// <summary>
		/// Adds the UltraExplorerBarGroup items to the end of this
		/// UltraExplorerBarGroupsCollection.
		/// </summary>
		/// <param name="groups">The array of UltraExplorerBarGroup instances to be added to the collection.</param>
		public void AddRange( UltraExplorerBarGroup[] groups )
		{
			foreach ( UltraExplorerBarGroup g in groups )
			{
				// Null entries are skipped rather than rejected; a group cancelled by GroupAdding
				// is also left out without notice.
				if ( g != null )
					this.AddHelper( g );
			}
		}
				#endregion //Add

				#region Clear

		/// <summary>
		/// Clears all UltraExplorerBarGroup instances from this
		/// UltraExplorerBarGroupsCollection.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You use the Clear operation to clear the collection of all the existing groups. The
		/// ExplorerBar appears empty since there are no groups to display.
		/// </p>
		/// <seealso cref="UltraExplorerBarGroup">UltraExplorerBarGroup Class</seealso>
		/// <seealso cref="UltraExplorerBar.Groups">UltraExplorerBar.Groups</seealso>
		/// <seealso cref="UltraExplorerBarGroupsCollection.Add()">UltraExplorerBarGroupsCollection.Add()</seealso>
		/// <seealso cref="UltraExplorerBarGroupsCollection.Insert(int, UltraExplorerBarGroup)">UltraExplorerBarGroupsCollection.Insert()</seealso>
		/// <seealso cref="UltraExplorerBarGroupsCollection.Remove(UltraExplorerBarGroup)">UltraExplorerBarGroupsCollection.Remove()</seealso>
		/// </remarks>
		public void Clear()
		{
			// Container controls are torn down before the list is emptied. During initialization
			// or deserialization they are only detached, because the same groups may be added
			// again.
			foreach ( UltraExplorerBarGroup group in this )
			{
				// We should only destroy/detach the container control if the group is no longer
				// part of the collection.
				//
				if (this.ExplorerBar != null)
				{
					if (!this.ExplorerBar.IsInitializing && !this.ExplorerBar.IsDeserializing)
						group.DestroyContainerControl();
					else
						group.DetachContainerControl();
				}

				group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			// The active and selected references are cleared before the list is emptied so the bar
			// never points at a group that is no longer in the collection. This uses the field
			// directly and needs a non-null bar, unlike the null-checked loop above.
			this.explorerBar.ActiveItem = null;
			this.explorerBar.ActiveGroup = null;
			this.explorerBar.InternalSetSelectedGroup( null );
			this.InternalClear();

			// pass this notification along
			//
			this.NotifyPropChange( PropertyIds.Groups );
		}
				#endregion //Clear

				#region CollapseAll

		/// <summary>
		/// Collapses all the groups in the ExplorerBar.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You can collape one group only when <see cref="UltraExplorerBar.Style"/> is appropriately set. CollapseAll will
		/// allow you to collapse all the groups at a time.
		/// </p>
		/// <seealso cref="UltraExplorerBarGroup.Expanded"/>
		/// <seealso cref="UltraExplorerBar.NavigationStyle"/>
		/// </remarks>
		public void CollapseAll()
		{
			// With any other style nothing happens; expansion is changed only in the explorer-bar
			// style. Groups already in the target state are not touched, so their setters do not
			// run.
			if ( null != this.ExplorerBar &&
				this.ExplorerBar.IsExplorerBarStyle)
			{
				foreach ( UltraExplorerBarGroup group in this )
				{
					if ( group.Expanded )
						group.Expanded = false;
				}
			}
		}
				#endregion //CollapseAll

				#region ExpandAll

		/// <summary>
		/// Expands all the groups in the ExplorerBar.
		/// </summary>
		/// <remarks>
		///     <p class="body">
		/// ExplorerBar supports the navigation style, which must be appropriately set to show all the groups.
		/// you can expand only one group at a time unless ExpandAll is called. ExpandAll once and every
		/// group will be expanded to display all items in the group.
		/// </p>
		///     <seealso cref="UltraExplorerBarGroup.Expanded">Expanded</seealso>
		///     <seealso cref="UltraExplorerBar.NavigationStyle">NavigationStyle</seealso>
		/// </remarks>
		public void ExpandAll()
		{
			// Like CollapseAll, this is a no-op unless the bar is in the explorer-bar style.
			if ( null != this.ExplorerBar	&&
				this.ExplorerBar.IsExplorerBarStyle )
			{
				foreach ( UltraExplorerBarGroup group in this )
				{
					if ( ! group.Expanded )
						group.Expanded = true;
				}
			}
		}
				#endregion //ExpandAll

				#region GetEnumerator

		/// <summary>
		/// Returns an enumerator for this UltraExplorerBarGroupsCollection.
		/// </summary>
		/// <returns>A UltraExplorerBarGroupsCollection.UltraExplorerBarGroupEnumerator.</returns>
		public new UltraExplorerBarGroupEnumerator GetEnumerator()
		{
			return new UltraExplorerBarGroupEnumerator( this );
		}
				#endregion //GetEnumerator

				#region Insert

		/// <summary>
		/// Inserts an UltraExplorerBarGroup instance at the specified index on this
		/// UltraExplorerBarGroupsCollection.
		/// </summary>
		/// <param name="index">The index at which to insert the UltraExplorerBarGroup.</param>
		/// <returns>The UltraExplorerBarGroup that was inserted.</returns>
		public UltraExplorerBarGroup Insert( int index )
		{
			UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup();

			// The returned value is either the requested index or -1 when GroupAdding was
			// cancelled; only the sign is used here.
			index = this.InsertHelper(newGroup, index );

			if ( index > -1 )
				return newGroup;

			return null;
		}


		/// <summary>
		/// Inserts a new group with the specified key at the specified index.
		/// </summary>
		/// <param name="index">The position at which to insert the new group.</param>
		/// <param name="key">The key of the new group.</param>
		/// <returns>The newly added UltraExplorerBarGroup.</returns>
		public UltraExplorerBarGroup Insert( int index, string key )
		{
			UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup( key );

			index = this.InsertHelper(newGroup, index );

			if ( index > -1 )
				return newGroup;

			return null;
		}

		/// <summary>
		/// Inserts a new group with the specified key and text at the specified index.
		/// </summary>
		/// <param name="index">The position at which to insert the new group.</param>
		/// <param name="key">The key of the new group.</param>
		/// <param name="text">The text to be displayed by the group.</param>
		/// <returns>The newly added UltraExplorerBarGroup.</returns>
		public UltraExplorerBarGroup Insert( int index, string key, string text )
		{
			UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup( key );

			newGroup.Text = text;

			index = this.InsertHelper(newGroup, index );

			if ( index > -1 )
				return newGroup;

			return null;
		}

		/// <summary>
		/// Inserts an UltraExplorerBarGroup instance at the specified index
		/// on this UltraExplorerBarGroupsCollection.
		/// </summary>
		/// <param name="index">The index at which to insert the UltraExplorerBarGroup.</param>
		/// <param name="group">The UltraExplorerBarGroup to insert.</param>
		/// <exception cref="ArgumentException">Thrown when an attempt to insert a null UltraExplorerBarGroup is performed.</exception>
		public void Insert( int index, UltraExplorerBarGroup group )
		{
			if ( group == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_7"));

			this.InsertHelper(group, index);
		}
				#endregion //Insert

				#region Remove

		/// <summary>
		/// Removes the specified UltraExplorerBarGroup instance from this UltraExplorerBarGroupsCollection.
		/// </summary>
		/// <param name="group">The the specified UltraExplorerBarGroup instance.</param>
		/// <exception cref="ArgumentException">Thrown when an attempt to remove a null UltraExplorerBarGroup is performed.</exception>
		public void Remove( UltraExplorerBarGroup group )
		{
			if ( group == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_8"));

			this.RemoveHelper( group );
		}

		/// <summary>
		/// Removes the UltraExplorerBarGroup at the specified index from this
		/// UltraExplorerBarGroupsCollection.
		/// </summary>
		/// <param name="index">The index at which the UltraExplorerBarGroup is located.</param>
		public void RemoveAt( int index )
		{
			// This rejects an index outside 0..Count-1 with ArgumentException rather than
			// ArgumentOutOfRangeException, and it also covers an empty collection.
			if ( index < 0 || index > (this.Count-1) )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_9"));
				
			UltraExplorerBarGroup group = this.GetItem( index ) as UltraExplorerBarGroup;
			
			if ( group == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_10"));

			this.RemoveHelper( group );
				
		}

				#endregion //Remove

			#endregion // Public Methods

			#region Internal/Private Methods

				#region AddHelper

		internal int AddHelper( UltraExplorerBarGroup group )
		{
			// One args object is shared between the event and the check below; when the event is
			// not fired (no bar, or the group is being repositioned), Cancel stays false and the
			// add always goes ahead.
			CancelableGroupEventArgs e = new CancelableGroupEventArgs( group, false );

			// if we are cloning don't fire 
			if ( this.ExplorerBar != null && group != null && ! group.IsBeingRepositioned )
				this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.GroupAdding, e );

			if ( ! e.Cancel )
			{
				int newIndex = this.InternalAdd( group );

				// if we are cloning don't fire 
				if ( this.ExplorerBar != null && group != null && ! group.IsBeingRepositioned )
					this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.GroupAdded, new GroupEventArgs( group ) );

				// Subscribing only after the add means a cancelled group never reports property
				// changes to this collection.
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				
				// pass this notification along
				//
				this.NotifyPropChange( PropertyIds.Groups );
				
				return newIndex;
			}

			// -1 is the cancel signal the public Add and Insert overloads look for.
			return -1;
		}

				#endregion //AddHelper

				#region ChangeIndexOf

		internal void ChangeIndexOf( UltraExplorerBarGroup group, int newIndex )
		{
			int oldIndex = this.IndexOf( group );

			// IndexOf runs before the null test, so a null group still reaches the same "not in
			// collection" exception.
			if ( group == null || oldIndex == -1 )
				throw new ArgumentException( "Can't reposition group - group not in collection!" );

			// An index past the end is not checked here; it reaches InternalInsert after the group
			// has already been removed.
			if ( newIndex < 0 )
				throw new ArgumentException( "Can't reposition group - invalid index specified" );

			if ( this.Count == 1 )
				return;

			// Removing first shrinks the list by one, so newIndex is taken against the list
			// without the group; moving from 0 to 2 in [A,B,C] gives [B,C,A].
			if ( oldIndex != newIndex )
			{
				this.InternalRemoveAt( oldIndex );
				this.InternalInsert( newIndex, group );
			}

			// pass this notification along
			//
			this.NotifyPropChange( PropertyIds.Groups );
		}

				#endregion //ChangeIndexOf

				#region Initialize

		/// <summary>
		/// Reattaches groups restored by the deserialization constructor to the bar and subscribes
		/// to them, since that constructor only lists them.
		/// </summary>
		internal void Initialize( UltraExplorerBar explorerBar )
		{
			this.explorerBar = explorerBar;

			foreach(UltraExplorerBarGroup group in this)
			{
				group.Initialize( this );
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

				#endregion //Initialize

				#region InsertHelper

		internal int InsertHelper(UltraExplorerBarGroup group, int index )
		{
			CancelableGroupEventArgs e = new CancelableGroupEventArgs( group, false );

			// Like AddHelper, the events are skipped when there is no ExplorerBar or the group
			// is being repositioned.
			if ( this.ExplorerBar != null && group != null && ! group.IsBeingRepositioned )
				this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.GroupAdding, e );
			
			if ( ! e.Cancel )
			{
				this.InternalInsert( index, group );

				if ( this.ExplorerBar != null && group != null && ! group.IsBeingRepositioned )
					this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.GroupAdded, new GroupEventArgs( group ) );

				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				
				// pass this notification along
				//
				this.NotifyPropChange( PropertyIds.Groups );

				return index;
			}

			return -1;
		}


				#endregion //InsertHelper

				#region InternalReorder

		/// <summary>
		/// newPositions[i] is the old index of the group that ends up at position i; for example
		/// {2,0,1} on [A,B,C] gives [C,A,B]. A length that does not match makes the method return
		/// false and change nothing. Entries are not checked for range or duplicates.
		/// </summary>
		internal bool InternalReorder( int[] newPositions, bool updateDisplay )
		{
			// validate the array

			// must be the same length as the collection
			if ( newPositions.Length != this.Count )
				return false;
            
			// walk the array as see if the order has
			// changed - if it has set the flag
			bool hasReordered = false;

			for ( int i = 0; i < newPositions.Length; i++ )
			{
				if ( newPositions[i] != i )
				{
					hasReordered = true;
					break;
				}
			}

			// only go through this process if the order 
			// has changed
			if ( ! hasReordered )
				return true;

			// copy the tabs
			ArrayList oldTabs = new ArrayList( this.Count );

			// The do/while runs at least once, which is only safe because an empty collection
			// always has a zero-length array and so has already returned above.
			int i1	= this.Count;
			
			do
			{
				oldTabs.Add( this[0] );
				this.InternalRemoveAt( 0 );
				i1--;
			}
			while ( i1 > 0 );

			// walk the new order array and add the tabs
			// in order
			for(i1 = 0; i1 < newPositions.Length; i1++ )
				this.InternalAdd((UltraExplorerBarGroup)oldTabs[ newPositions[i1] ]);

			if ( updateDisplay )
			{
				this.ExplorerBar.VisibleGroupsManager.GroupPositionsDirty = true;
				this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;
				this.ExplorerBar.UIElement.DirtyChildElements( true );
			}

			return true;
		}

				#endregion //InternalReorder

				#region RemoveHelper

		internal void RemoveHelper( UltraExplorerBarGroup group )
		{
			// Index and selection are captured before removal, because both are lost once the
			// group leaves the list and they decide which group gets selected afterwards.
			int originalIndex = group.Index;
			// The group is dereferenced here, so the later null tests on it can never be false;
			// Remove rejects null before it gets here.
			bool originalSelected = group.Selected;

			CancelableGroupEventArgs e = new CancelableGroupEventArgs( group, false );

			// if we are cloning don't fire 
			if ( group != null && ! group.IsBeingRepositioned )
				this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.GroupRemoving, e );

			if ( ! e.Cancel )
			{
				bool isGroupBeingDragged = this.ExplorerBar != null &&
											this.ExplorerBar.IsGroupDragging &&
											this.ExplorerBar.GroupDragDropInfo.DragGroup == group;

				// A group being dragged keeps its container control, since the drag still needs
				// it.
				if ( ! isGroupBeingDragged )
				{
					group.DestroyContainerControl();
				}

				this.InternalRemove( group );

				if ( group.Active )
					group.Active = false;

				if ( this.ExplorerBar.SelectedGroup == group )
					this.ExplorerBar.InternalClearSelectedGroup();

				// if we are cloning don't fire 
				if ( group != null && ! group.IsBeingRepositioned )
					this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.GroupRemoved, new GroupEventArgs( group ) );

				if (	originalSelected && 
						! this.ExplorerBar.isInDragOperation )
				{
					// In listbar and toolbox styles some group must stay selected, so selection
					// moves to the previous neighbour, or to the new first group when index 0 was
					// removed. Removing index 2 of five selects the group now at index 1.
					if (	this.ExplorerBar.IsListbarStyle ||
							this.ExplorerBar.IsToolboxStyle )
					{
						if ( this.Count > 0 )
						{
							this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;

							if ( originalIndex > 0 )
								this.ExplorerBar.SelectedGroup = this[ originalIndex - 1];
							else
								this.ExplorerBar.SelectedGroup = this[0];
						}
						else
							this.explorerBar.InternalSetSelectedGroup( null );
					}
				}

				if ( this.explorerBar.ActiveGroup == group )
					this.explorerBar.ActiveGroup = null;

				// Unsubscribing comes last, after the group has been deactivated and deselected,
				// so changes made during those steps are still forwarded.
				group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				
				// pass this notification along
				//
				this.NotifyPropChange( PropertyIds.Groups );
			}
		}

				#endregion //RemoveHelper

				#region DirtyCachedHeaderHeights

		internal void DirtyCachedHeaderHeights()
		{
			// Each group's header height cache is dirtied so the next layout measures it again.
			for( int i = 0; i < this.Count; i++ )
				this[ i ].DirtyCachedHeaderHeight( );
		}

				#endregion //DirtyCachedHeaderHeights

			#endregion //Internal/Private Methods Methods

			#region Abstract method implementations

				#region OnSubObjectPropChanged

		/// <summary>
		/// Notifies us when something has changed code-wise that affects the state of
		/// the UltraExplorerBarGroupsCollection. Overriden from SubObjectBase.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			this.NotifyPropChange( PropertyIds.Groups, propChangeInfo );	
		}

				#endregion //OnSubObjectPropChanged

			#endregion //Abstract method implementations

			#region Overridable methods

				#region GetObjectData

		/// <summary>
		/// Returns the data necessary to serialize this object.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization. (This parameter is reserved and is ignored.)</param>
		/// <remarks>
		///		<p>
		///			<b>Notes to Inheritors:</b> This method provides a mechanism for developers
		///			to specifically provide custom serialization for derived UltraExplorerBarGroupsCollection objects.
		///			It is called after the groups and the tag have been serialized.
		///		</p>
		///		<p class="body">
		///			<b>Example of adding members to the Serialization Info object
		///			</b>
		///			<code>
		///				info.AddValue("MyCustomValue", this._myCustomFieldOrProperty);
		///				info.AddValue("MyOtherCustomValue", this._anotherFieldOrProperty);
		///			</code>
		///		</p>
		/// </remarks>
		/// <seealso cref="SerializationInfo"/>
		/// <seealso cref="StreamingContext"/>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// do nothing here, but rely on a derived class to implement
			//
		}

				#endregion //GetObjectData

			#endregion //Overridable methods

		#endregion // Methods

			#region IList Implementation

		/// <summary>
		/// Adds the specified value to the System.Collections.IList.
		/// </summary>
		/// <param name="value">The System.Object to add to the System.Collections.IList.</param>
		/// <returns>The index at which the value has been added.</returns>
		/// <exception cref="ArgumentException">Thrown when an attempt to add a null UltraExplorerBarGroup is performed.</exception>
		int IList.Add( object value )
		{
			if ( value == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_6") );

			UltraExplorerBarGroup group = value as UltraExplorerBarGroup;

			if ( group == null )
				throw new ArgumentException(SR.GetString("LER_Exception_1",value.GetType().Name));

			return this.Add( group );
		}

		/// <summary>
		/// Inserts an item to the System.Collections.IList at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="value">The System.Object to insert into the System.Collections.IList.</param>
		/// <exception cref="ArgumentException">Thrown when an attempt to insert a null UltraExplorerBarGroup is performed.</exception>
		void IList.Insert( int index, object value )
		{
			if ( value == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_7"));

			UltraExplorerBarGroup group = value as UltraExplorerBarGroup;

			if ( group == null )
				throw new ArgumentException( SR.GetString("LER_Exception_2",value.GetType().Name) );

			// This goes through InsertHelper, so the adding events fire, the change can be
			// cancelled and the collection subscribes to the group.
			this.InsertHelper( group, index );
		}

		/// <summary>
		/// If a derived class has a means of enforcing a fixed count of items, it may implement
		/// this method and expose the value.
		/// </summary>
		bool IList.IsFixedSize
		{
			get
			{
				// The count of items is not fixed.
				//
				return false;
			}
		}

		/// <summary>
		/// Removes the specified value from the System.Collections.IList.
		/// </summary>
		/// <param name="value">The System.Object to remove from the System.Collections.IList.</param>
		/// <exception cref="ArgumentException">Thrown when an attempt to remove a null UltraExplorerBarGroup is performed.</exception>
		void IList.Remove( object value )
		{
			if ( value == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_8") );

			UltraExplorerBarGroup group = value as UltraExplorerBarGroup;

			if ( group == null )
				throw new ArgumentException( SR.GetString("LER_Exception_3",value.GetType().Name) );

			this.Remove( group );
		}

		/// <summary>
		/// Indexer exposed by the IList interface.
		/// </summary>
		object IList.this[ int index ]
		{
			get 
			{
				return this.GetItem( index );
			}
			set
			{
				// Since we dont want to allow modifying the collection except
				// via the static Add/Insert methods, we dont support the set.
				//
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_11"));
			}
		}

		/// <summary>
		/// Returns whether the IList contains the specified element.
		/// </summary>
		/// <param name="element">The element to check.</param>
		/// <returns>A boolean indicating whether the element is contained in the collecion.</returns>
		bool IList.Contains( object element )
		{
			return this.Contains( element );
		}
		#endregion // IList Implementation

		#region UltraExplorerBarGroupEnumerator class
		/// <summary>
		/// A typesafe enumerator for stepping through the UltraExplorerBarGroupsCollection.
		/// </summary>
		public class UltraExplorerBarGroupEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes an enumerator instance associated with the specified groups.
			/// </summary>
			/// <param name="groups">The specified UltraExplorerBarGroupsCollection.</param>
			public UltraExplorerBarGroupEnumerator( UltraExplorerBarGroupsCollection groups ) : base( groups ) {}

			/// <summary>
			/// Gets the element in the collection at the current position of the enumerator.
			/// </summary>
			public new UltraExplorerBarGroup Current 
			{
				// The cast throws InvalidCastException if anything that is not a group is in the
				// inner list.
				get { return (UltraExplorerBarGroup)((IEnumerator)this).Current; }
			}

		}
		#endregion // UltraExplorerBarGroupEnumerator class

	}
}
