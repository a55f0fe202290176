using System;
using System.Text;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A collection of ListToolItem objects.
    /// </summary>
    [Serializable()]
	[ListBindable(false)]
	[Editor(typeof(ListToolItemsCollectionUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class ListToolItemsCollection : KeyedSubObjectsCollectionBase, ISerializable, IList
    {
        #region Private Vars
		private int              initialCapacity = 5;
		private ListTool         listTool    = null;
		
		private ArrayList        deserializedTools = null;
        #endregion Private Vars

        #region Constructor
		/// <summary>
        /// Initializes a new ListToolItemsCollection
        /// </summary>
        /// <param name="listTool">The ListTool that owns the collection</param>
		internal ListToolItemsCollection(ListTool listTool)
		{
			this.listTool = listTool;
		}
        #endregion Constructor

        #region Deserialization Constructor

        /// <summary>
        /// ListToolItemsCollection deserialization constructor
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context</param>
        protected ListToolItemsCollection( SerializationInfo info, StreamingContext context )
		{
			foreach( SerializationEntry serEntry in info )
			{
				// Item entries are recognised by type rather than by name, because they are
				// written under their index ("0", "1", ...). Subclasses of ListToolItem are
				// accepted as well.
				if ( serEntry.ObjectType == typeof(ListToolItem) || 
						serEntry.ObjectType.IsSubclassOf( typeof(ListToolItem) ) )
				{
					ListToolItem listToolItem = (ListToolItem)Utils.DeserializeProperty( serEntry, typeof(ListToolItem), null );

					// Deserialized items are only held here. They join the collection when
					// Initialize supplies the owning ListTool.
					if ( listToolItem != null )
						DeserializedTools.Add( listToolItem );	
				}
				else
				{
					switch( serEntry.Name )
					{
						case "Count":
							// The capacity never drops below 5. For example, a Count of 3 keeps 5,
							// while a Count of 12 raises it to 12.
							int deserializedCount = (int)Utils.DeserializeProperty( serEntry, typeof( int ), this.initialCapacity );
							this.initialCapacity = Math.Max( this.initialCapacity, deserializedCount );

							// The list is pre-sized to the stored count. Because a
							// SerializationInfo is enumerated in the order entries were added, and
							// Count is written first, this runs before any items arrive.
							if ( deserializedCount > 0 ) 
								this.deserializedTools = new ArrayList( deserializedCount );
							break;
						case "Tag":
							this.DeserializeTag( serEntry );
							break;
					}
				}
			}
		}
		#endregion Deserialization Constructor

		#region ISerializable Implementation

		void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Count is written before the items so the deserialization constructor can size its
			// buffer first. Items are keyed by position, which keeps their order.
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; ++i )
				Utils.SerializeProperty( info, i.ToString(), this[i] );

			this.SerializeTag( info );			
		}
		#endregion ISerializable Implementation

        #region KeyedSubObjectsCollectionBase overrides

        /// <summary>
		/// Not Supported!, Will throw an exception
		/// </summary>
		/// <exception cref="NotSupportedException">KeyedSubObjectCollectionBase default collection initialization not supported.</exception>
		public override object[] All
		{
			// Bulk assignment of the whole item list is always rejected.
			set
			{
				throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// Does not allow duplicate keys
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			// The collection refuses duplicate keys but accepts any number of empty keys. The Add
			// and Insert overloads that return an item catch the rejection of a duplicate and
			// return null.
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Allows empty keys in this collection.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the item at the given index
		/// </summary>
		public ListToolItem this [ int index ]
		{
			get
			{
				return (ListToolItem)base.GetItem( index );
			}
		}

		/// <summary>
		/// Returns an item associated with the specified key.
		/// </summary>
		public ListToolItem this[ string key ]
		{
			get
			{
				return (ListToolItem)base.GetItem( key );
			}
		}

		/// <summary>
		/// Returns the initial capacity for the collection
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		/// <summary>
		/// Indicates if the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get 
			{
				// This throws a NullReferenceException if no ListTool has been set yet, as can
				// happen for a collection built through deserialization before Initialize runs.
				return this.ListTool.IsListItemsCollectionReadOnly;
			}
		}
		#endregion KeyedSubObjectsCollectionBase overrides

		#region Properties

		#region ListTool

		/// <summary>
		/// Returns the ListTool to which the collection belongs.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false)]
		public ListTool ListTool
		{
			get
			{
				return listTool;
			}
		}
		#endregion ListTool

		#region ToolbarsManager

		/// <summary>
		/// Returns the UltraToolbarsManager to which the collection belongs.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraToolbarsManager ToolbarsManager
		{
			get 
			{
				if (this.listTool != null)
					return this.listTool.ToolbarsManager;

				return null;
			}
		}

		#endregion ToolbarsManager

		#region DeserializedTools

		private ArrayList DeserializedTools
		{
			get
			{
				// The list is created lazily, so Initialize can enumerate it even when nothing was
				// deserialized.
				if ( null == this.deserializedTools )
					this.deserializedTools = new ArrayList(this.InitialCapacity);

				return this.deserializedTools;
			}
		}
		#endregion DeserializedTools

        #endregion Properties

        #region Methods

		#region Add

		/// <summary>
		/// Adds a ListToolItem to the collection.
		/// </summary>
		/// <param name="obj">The ListToolItem to add.</param>
		/// <returns>The index of the newly added item.</returns>
        /// <exception cref="System.ArgumentException">The specified object is not of type ListToolItem.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int Add(object obj)
		{
			// A null argument and a wrong type are rejected with different messages.
			if (obj == null)
				throw new System.ArgumentException(Shared.SR.GetString("LE_V2_Exception_12"));

			ListToolItem listToolItem = obj as ListToolItem;

			if (null == listToolItem)
			{
				throw new System.ArgumentException( Shared.SR.GetString("LER_Exception_4", obj.GetType().Name ) );
			}

			return this.InternalAdd( listToolItem );
		}

		/// <summary>
		/// Adds a new ListToolItem to the collection with the specified Key.
		/// </summary>
		/// <param name="key">A unique value the identifies the ListToolItem in the collection.</param>
		/// <returns>A new ListToolItem.</returns>
		public ListToolItem Add( string key )
		{
			ListToolItem listToolItem = new ListToolItem( key );

			// Any failure from InternalAdd, such as a duplicate key, is swallowed and reported as
			// a null return rather than an exception.
			try
			{
				this.InternalAdd( listToolItem );
			}
			catch
			{
				return null;
			}

			return listToolItem;
		}

		/// <summary>
		/// Adds a new ListToolItem to the collection with the specified Key and Text.
		/// </summary>
		/// <param name="key">A unique value the identifies the ListToolItem in the collection.</param>
		/// <param name="text">The text to be displayed in the ListToolItem.</param>
		/// <returns>A new ListToolItem.</returns>
		public ListToolItem Add( string key, string text )
		{
			ListToolItem listToolItem = new ListToolItem( key, text, false );

			try
			{
				this.InternalAdd( listToolItem );
			}
			catch
			{
				return null;
			}

			return listToolItem;
		}

		/// <summary>
		/// Adds a new ListToolItem to the collection with the specified Key, Text and IsChecked values.
		/// </summary>
		/// <param name="key">A unique value the identifies the ListToolItem in the collection.</param>
		/// <param name="text">The text to be displayed in the ListToolItem.</param>
		/// <param name="isChecked">True if the ListToolItem is checked</param>
		/// <returns>A new ListToolItem.</returns>
		public ListToolItem Add( string key, string text, bool isChecked )
		{
			ListToolItem listToolItem = new ListToolItem( key, text, isChecked );

			int index = -1;

			try
			{
				index = this.InternalAdd( listToolItem );
			}
			catch
			{
				return null;
			}
			
			// Only a successful add moves the selection. A checked item becomes the ListTool's
			// selected item, which replaces any earlier selection.
			if (isChecked && index > -1)
				this.ListTool.SelectedItemIndex = index;

			return listToolItem;
		}

		#endregion Add

		#region Clear

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public void Clear()
		{
			this.ClearHelper( true );
		}

		#endregion Clear

		#region ClearHelper
		
		internal void ClearHelper( bool notifyListeners )
		{
			// Handlers are detached before the items are dropped, so removed items stop notifying
			// this collection.
			foreach (ListToolItem listToolItem in this)
			{
				listToolItem.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			this.InternalClear();

			// Callers pass false to clear the list without raising a ListToolItems change.
			if ( notifyListeners )
				this.NotifyPropChange(PropertyIds.ListToolItems);
		}

		#endregion ClearHelper

		#region GetEnumerator

		/// <summary>
		/// Returns the enumerator for this collection.
		/// </summary>
		/// <returns>A ListToolItem Enumerator</returns>
		public ListToolItemsCollection.ListToolItemEnumerator GetEnumerator()
		{
			return new ListToolItemsCollection.ListToolItemEnumerator( this );
		}
		#endregion GetEnumerator

		#region Insert

		/// <summary>
		/// Inserts a new ListToolItem into the collection
		/// </summary>
		/// <param name="index">The index at which to insert the new item</param>
		/// <param name="key">A unique value the identifies the ListToolItem in the collection.</param>
		/// <returns>A new ListToolItem.</returns>
        /// <exception cref="System.ArgumentException">The index is outside the range of the collection.</exception>
        public ListToolItem Insert( int index, string key )
        {
            // Index may equal Count, which appends the item. Anything outside 0..Count throws
            // before the item is created, so only insertion failures become a null return.
            if ( index < 0 || index > this.Count )
                throw new System.ArgumentException( Shared.SR.GetString("LE_V2_Exception_121") );

            ListToolItem listToolItem = new ListToolItem( key );

			try
			{
                this.InternalInsert( index, listToolItem );
            }
			catch
			{
				return null;
			}

			return listToolItem;
		}

		/// <summary>
		/// Inserts a new ListToolItem into the collection with the specified Key and Text.
		/// </summary>
		/// <param name="index">The index at which to insert the new item</param>
		/// <param name="key">A unique value the identifies the ListToolItem in the collection.</param>
		/// <param name="text">The Text to be displayed in the ListToolItem.</param>
		/// <returns>A new ListToolItem.</returns>
        /// <exception cref="System.ArgumentException">The index is outside the range of the collection.</exception>
        public ListToolItem Insert( int index, string key, string text )
        {
            if ( index < 0 || index > this.Count )
                throw new System.ArgumentException( Shared.SR.GetString("LE_V2_Exception_121") );

			ListToolItem listToolItem = new ListToolItem( key, text, false );

			try
			{
                this.InternalInsert( index, listToolItem );
            }
			catch
			{
				return null;
			}

			return listToolItem;
		}

		/// <summary>
		/// Inserts a new ListToolItem into the collection with the specified Key, Text and IsChecked values.
		/// </summary>
		/// <param name="index">The index at which to insert the new item</param>
		/// <param name="key">A unique value the identifies the ListToolItem in the collection.</param>
		/// <param name="text">The Text to be displayed in the ListToolItem.</param>
		/// <param name="isChecked">True if the ListToolItem is checked</param>
		/// <returns>A new ListToolItem.</returns>
        /// <exception cref="System.ArgumentException">The index is outside the range of the collection.</exception>
        public ListToolItem Insert( int index, string key, string text, bool isChecked )
        {
            if ( index < 0 || index > this.Count )
                throw new System.ArgumentException( Shared.SR.GetString("LE_V2_Exception_121") );

			ListToolItem listToolItem = new ListToolItem( key, text, isChecked );

			try
			{
                this.InternalInsert( index, listToolItem );
            }
			catch
			{
				return null;
			}
			
			// The index was already checked to be at least 0, so this only tests isChecked.
			if (isChecked && index > -1)
				this.ListTool.SelectedItemIndex = index;

			return listToolItem;
		}

		#endregion Insert

		#region Remove

		/// <summary>
		/// Removes the specified ListToolItem from the collection.
		/// </summary>
		/// <param name="listToolItem">The ListToolItem to remove.</param>
        /// <exception cref="System.ArgumentException">The specified ListToolItem is invalid(null).</exception>
        public void Remove( ListToolItem listToolItem )
		{
			if ( listToolItem == null )
				throw new System.ArgumentException( Shared.SR.GetString("LE_V2_Exception_13") );

			this.InternalRemove( listToolItem );
		}

		/// <summary>
		/// Removes the ListToolItem at the specified index.
		/// </summary>
		/// <param name="index">The index of the ListToolItem to remove</param>
        /// <exception cref="System.ArgumentException">Item doesn't exist in the collection.</exception>
        public void RemoveAt( int index )
		{
			// A bad index throws an ArgumentException rather than an ArgumentOutOfRangeException.
			if ( index >= this.Count || index < 0 )
				throw new System.ArgumentException( Shared.SR.GetString("LE_V2_Exception_8") );

			ListToolItem listToolItem = this[ index ];

			if ( listToolItem != null )
				this.InternalRemove( listToolItem );
		}

		#endregion Remove

		#region Initialize

		internal void Initialize(ListTool listTool)
		{
            // The owner is set first, because the items' Initialize reaches the manager's
            // appearances through this collection.
            this.listTool = listTool;

			foreach ( ListToolItem listToolItem in this.DeserializedTools) 
			{
				// Each item is added before it is initialized, since item Initialize reads
				// ParentCollection. Each add raises its own ListToolItems notification.
				this.InternalAdd( listToolItem );
				listToolItem.Initialize( this );
			}	
		}
		#endregion Initialize

		#region InternalAdd

        internal int InternalAdd(ListToolItem listToolItem)
		{
			// The handler is attached before the base add. If the base add throws, for example on
			// a duplicate key, the handler stays attached to the rejected item.
			listToolItem.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			int index = base.InternalAdd(listToolItem);
			
			this.NotifyPropChange(PropertyIds.ListToolItems);
			return index;
		}

        #endregion InternalAdd

        #region InternalRemove

        internal void InternalRemove( ListToolItem listToolItem )
		{
			if ( null == listToolItem )
				return;

			// The handler is detached only after the base removal has succeeded.
			base.InternalRemove(listToolItem);

			listToolItem.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.NotifyPropChange( PropertyIds.ListToolItems );
		}

        #endregion InternalRemove

		#endregion Methods

        #region Base Class Overrides

		#region OnDispose

		/// <summary>
        /// Releases all resources used by the ListToolItemsCollection object.
        /// </summary>
        protected override void OnDispose()
        {
		    // Items are unhooked and disposed one at a time before the list is cleared. Unlike
		    // ClearHelper, no change notification is raised.
		    foreach (ListToolItem listToolItem in this)
		    {
			    listToolItem.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);			
				listToolItem.Dispose();
		    }

			this.InternalClear();
		}

		#endregion OnDispose

		#region OnSubObjectPropChanged

        /// <summary>
		/// Called when a subobject notifies that a property has been modified.
		/// </summary>
		/// <param name="propChange">Object containing information about the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange) 
		{
			// The sub object must have already been added to the collection so just bubble up the event.
			this.NotifyPropChange( PropertyIds.ListToolItem, propChange );
		}

		#endregion OnSubObjectPropChanged

        #endregion Base Class Overrides

        #region IList

		int System.Collections.IList.Add( object value )
		{
			if (value == null)
				throw new System.ArgumentException(Shared.SR.GetString("LE_V2_Exception_14"));

			ListToolItem listToolItem = value as ListToolItem;
	
			if (null == listToolItem)
			{
				throw new System.ArgumentException( Shared.SR.GetString("LER_Exception_4", value.GetType().Name ) );
			}

			// This goes to the public Add(object), which repeats the checks and throws on failure
			// instead of returning null.
			return this.Add( listToolItem );
		}

		void System.Collections.IList.Insert( int index, object value )
		{
			if (value == null)
				throw new System.ArgumentException(Shared.SR.GetString("LE_V2_Exception_16"));

			ListToolItem listToolItem = value as ListToolItem;

			if (null == listToolItem)
			{
				throw new System.ArgumentException( Shared.SR.GetString("LER_Exception_4", value.GetType().Name ) );
			}

			// This goes straight to InternalInsert, with no range check and no handler
			// subscription, unlike the Insert overloads.
			this.InternalInsert( index, listToolItem );
		}

		bool System.Collections.IList.IsFixedSize 
		{
			get
			{
				return false;
			}
		}

		void System.Collections.IList.Remove( object value )
		{
			if (value == null)
				throw new System.ArgumentException(Shared.SR.GetString("LE_V2_Exception_18"));

			ListToolItem listToolItem = value as ListToolItem;
	
			if (null == listToolItem)
			{
				throw new System.ArgumentException( Shared.SR.GetString("LER_Exception_5", value.GetType().Name ) );
			}

			this.Remove( listToolItem );
		}
        object System.Collections.IList.this [ int index ] 
        { 
            get
            {
                return this.GetItem( index );
            }

            set
            {
                // Replacing an item by index is always refused, so items can only be added,
                // inserted or removed.
                throw new System.NotSupportedException( Shared.SR.GetString("LE_V2_Exception_20") );
            }
        }

		bool System.Collections.IList.Contains(object c) 
		{
			return base.Contains(c);
		}

        #endregion IList

        #region ListToolItemEnumerator Class
        /// <summary>
        /// An enumerator for the ListToolItemsCollection.
        /// </summary>
        public class ListToolItemEnumerator : DisposableObjectEnumeratorBase
        {
			/// <summary>
			/// Returns the current element in the list.
			/// </summary>
			public ListToolItem Current
			{
				get {return (ListToolItem)((System.Collections.IEnumerator)this).Current;}
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="ListToolItemEnumerator" /> class.
			/// </summary>
			/// <param name="listToolItems">The ListToolItems collection whose items will be enumerated</param>
			public ListToolItemEnumerator(ListToolItemsCollection listToolItems) : base(listToolItems)
			{
			}
		}
        #endregion ListToolItemEnumerator Class

		#region ListToolItemsCollectionUITypeEditor
		/// <summary>
		/// Summary description for ListToolItemsCollectionUITypeEditor
		/// </summary>
		public sealed class ListToolItemsCollectionUITypeEditor : System.ComponentModel.Design.CollectionEditor
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="ListToolItemsCollectionUITypeEditor" /> class.
			/// </summary>
			/// <param name="type">The editor type</param>
			public ListToolItemsCollectionUITypeEditor( System.Type type ) : base( type )
			{
			}

			/// <summary>
			/// Returns a value indicating how this editor can be invoked.
			/// </summary>
			/// <param name="context">The context</param>
			/// <returns>UITypeEditorEditStyle.None if the collection may not be edited, otherwise the base edit style</returns>
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
			{
				// An MDI window list is never editable through this editor.
				if ( context.Instance is MdiWindowListTool )
					return System.Drawing.Design.UITypeEditorEditStyle.None;

				// If the instance is resolved via the inheritance mechanism, don't allow the 
				// collection to be edited.
				//
				// First check to see if this instance is of type ToolBase...
				ToolBase tool = context.Instance as ToolBase;

				if ( null == tool )
				{
					// We also may need to look at the surrogate. For example, the 
					// surrogate just passes each of the properties through but is not
					// a ToolBase.
					//
					CustomizeToolSurrogate surrogate = context.Instance as CustomizeToolSurrogate;

					if (surrogate != null)
						tool = surrogate.Tool; // gets the Tool property off of the surrogate... could also cast the instance but just go through the subobject
				}
				
				// Tools resolved through inheritance, whether found directly or through a
				// customize surrogate, are locked against editing.
				if (null != tool && tool.InheritedResolved)
					return System.Drawing.Design.UITypeEditorEditStyle.None;

				return base.GetEditStyle( context );
			}
		}
		#endregion ListToolItemsCollectionUITypeEditor
    }
}
