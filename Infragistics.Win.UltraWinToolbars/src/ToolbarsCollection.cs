namespace Infragistics.Win.UltraWinToolbars {
  using System;
  using System.ComponentModel;
  using System.Runtime.Serialization;
  using System.Text;
  using Infragistics.Shared;
  using Infragistics.Shared.Serialization;

	[Serializable]
	// add a type converter
	//
	[TypeConverter(typeof(ToolbarsCollection.ToolbarsCollectionConverter))]	

	// add an editor
	//
	[Editor(typeof(ToolbarsCollection.ToolbarsCollectionUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]		

	public class ToolbarsCollection : KeyedSubObjectsCollectionBase, ISerializable  
	{
		#region Constructor

		//  Constructor

		internal ToolbarsCollection( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}

		protected ToolbarsCollection( SerializationInfo info, StreamingContext context )
		{
			// Get the enumerator
			//
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			// Loop through the contents
			//
			while ( infoEnum.MoveNext() )
			{
				SerializationEntry entry = infoEnum.Current;
				// IsInterned returns null for a name never interned, and a null switch value
				// matches no case, so unknown entries are skipped without string comparisons.
				string name = string.IsInterned( entry.Name );

				// Toolbar entries are recognised by their type, not their name, because
				// GetObjectData names them by index ("0", "1", …).
				if ( entry.ObjectType == typeof( UltraToolbar )
				  || entry.ObjectType.IsSubclassOf( typeof( UltraToolbar ) ) )
				{
					UltraToolbar toolbar = Utils.DeserializeProperty( entry, typeof( UltraToolbar ), null ) as UltraToolbar;
					if ( null != toolbar )
						this.List.Add( toolbar );

					continue;
				}

				switch ( name )
				{
					case "Count":
						// Max keeps the capacity at no less than the default of 10 even when a
						// smaller Count was saved.
						this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Serialize the counts
			//
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				// The streaming context must carry a bool. When it is false, only stock toolbars
				// are written, so the index names can have gaps (for example "0", "2"). The Count
				// entry still holds the full count.
				bool forDesignerSerialization = (bool)context.Context;

				// Toolbars are written under their index as the entry name. The deserializing
				// constructor ignores that name and appends them in stream order.
				if ( forDesignerSerialization || this[i].IsStockToolbar )
					Utils.SerializeProperty( info, i.ToString(), this[i] );
			}

			// Serialize the tag
			//
			this.SerializeTag( info );
		}
		#endregion //Constructor
        
		#region Base class overrides

		public override Object[] All
		{
			set
			{
				// Bulk assignment through All is refused. Toolbars must go through Add so that
				// they are hooked, docked and checked for reserved keys.
				throw new NotSupportedException();
			}
		}
		
		public override bool AllowDuplicateKeys 
		{
			get
			{
				return false;
			}
		}

		public override bool AllowEmptyKeys 
		{
			get
			{
				// No Empty keys allowed, Keys are required for ToolbarsCollection
				//
				return false; 
			}
		}
		
		public UltraToolbar this[int index] 
		{
			get
			{
				return (UltraToolbar)this.GetItem(index);
			}
		}

		public UltraToolbar this[string key] 
		{
			get
			{
				return (UltraToolbar)this.GetItem(key);
			}
		}

		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		public override bool IsReadOnly
		{
			get
			{ 
				return false;
			}
		}

		#endregion // Base class overrides

		#region ToolbarsManager

		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.toolbarsManager;
			}
		}

		#endregion	// ToolbarsManager

		#region Add

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int Add( UltraToolbar toolbar )
		{
			if ( null == toolbar )
			{
				throw new ArgumentException( SR.GetString("LE_V2_Exception_57") );
			}

			// The Created event is raised only while the manager is customizing. AddToolbar and
			// InternalAdd never raise it.
			int index = this.InternalAdd( toolbar, false );

			// fire the toolbar added event off the toolbarsmanager
			//
			if ( null	!= this.ToolbarsManager &&
				this.ToolbarsManager.Customizing )
			{
				ToolbarModifiedEventArgs e = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Created );

				this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, e );
			}

			return index;
		}

 
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void AddRange( UltraToolbar[] toolbars )
		{
			foreach( UltraToolbar toolbar in toolbars )
				this.Add( toolbar );
		}
    
		public UltraToolbar AddToolbar( string key )
		{
			// This checks for a duplicate key before the toolbar is built, so a clash leaves the
			// collection unchanged.
			base.ValidateKeyDoesNotExist( key );

			UltraToolbar toolbar = new UltraToolbar( key );
			this.InternalAdd( toolbar, false );

			return toolbar;
		}

		public void AddToolbarRange( string[] keys )
		{
			foreach( string key in keys )
				this.AddToolbar( key );
		}

		#endregion	// Add

		#region Clear

		public void Clear( ) 
		{
			foreach ( UltraToolbar tb in this )
			{
				// Clear detaches each toolbar from its dock area and floating window before the
				// list is emptied, then sends a single notification.
				tb.Tools.Clear( );
				this.ToolbarsManager.RemoveToolbarFromDockArea( tb );
				this.ToolbarsManager.DestroyFloatingWindowForToolbar( tb );
				tb.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			this.InternalClear();
			this.NotifyPropChange ( PropertyIds.Toolbars );
		}

		#endregion // Clear

		#region GetEnumerator

		public ToolbarEnumerator GetEnumerator()
		{
			return new ToolbarEnumerator( this );
		}

		#endregion	// GetEnumerator

		#region Remove

		public void Remove( UltraToolbar toolbar )
		{
			if ( null == toolbar )
			{
				throw new ArgumentException( SR.GetString("LE_V2_Exception_58") );
			}

			this.InternalRemove( toolbar );
		}


		public void RemoveAt( int index )
		{	
			// Negative and too-large indexes are rejected before the indexer is reached.
			if ( index >= this.Count || index < 0 )
			{
				throw new ArgumentException(SR.GetString("LE_V2_Exception_8"));
			}

			UltraToolbar toolbar = this[index];
			if ( toolbar != null )
			{
				this.InternalRemove( toolbar);
			}
		}

		#endregion	// Remove
		#region ToString

		//  returning an empty string to prevent the currently selected collection
		//  item (if any) from displaying its string in the PG 
		//
		public override string ToString() 
		{
			// An empty string keeps the grid from showing the selected item's text on the
			// collection row.
			return string.Empty;
		}

		#endregion // ToString

		#region Internal Methods

		internal void AddToolbarsToDockAreas()
		{
			foreach ( UltraToolbar toolbar in this )
			{
				if ( toolbar.VisibleResolved )
					this.toolbarsManager.AddToolbarToDockArea( toolbar );
			}
		}


		internal void Initialize( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
			
			foreach ( UltraToolbar toolbar in this )
			{
				toolbar.Initialize( this );

				// MDI merge toolbars start out hidden when the collection is attached to a
				// manager.
				if ( toolbar.IsMdiMergeToolbar )
					toolbar.IsHiddenByMdiMerge = true;				

				toolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}


		internal int InternalAdd( UltraToolbar toolbar, bool allowMdiMainMenuReservedKeyName )
		{
			// If there is already a toolbar being used as the main menu bar, 
			// throw an exception.
			//
			if ( toolbar.IsMainMenuBar && ( this.ToolbarsManager.MainMenuBar != null ) )
			{
				throw new ArgumentException(SR.GetString("LE_V2_Exception_59"));
			}


			// Reserve keys for mdi main menu bar and toolbars.
			// 
			if ( ! allowMdiMainMenuReservedKeyName && object.ReferenceEquals( ((IKeyedSubObjectEx)toolbar).KeyLowercaseInterned, MDI_MAIN_MENU_RESERVED_KEY ) )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_60") );

			if ( ! allowMdiMainMenuReservedKeyName && object.ReferenceEquals( ((IKeyedSubObjectEx)toolbar).KeyLowercaseInterned, MDI_CHILD_TOOLBAR_RESERVED_KEY ) )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_60") );

			// The handler is hooked before the base add, so changes made while the toolbar is
			// being placed in a dock area are already forwarded.
			toolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			int index = base.InternalAdd( toolbar );

			if ( null != this.ToolbarsManager )
			{
				// If this toolbar is added after initialization, then we need to
				// hook up his tools
				//
				if ( this.ToolbarsManager.Initialized )
					toolbar.HookupTools();

				// fill out the dock area with this toolbar
				//
				if ( ToolbarType.Standard == toolbar.ToolbarType && toolbar.VisibleResolved)
					this.ToolbarsManager.AddToolbarToDockArea( toolbar );
			}
			
			// send the notification.
			//
			this.NotifyPropChange( PropertyIds.Toolbars );

			return index;
		}
        

		internal void InternalRemove( UltraToolbar toolbar )
		{
            if ( null == toolbar )
				return;
        
            // get a reference the mgr for the toolbar before it gets removed 
			// and we lose the reference
			//
			UltraToolbarsManager mgr = this.ToolbarsManager;
         	
    
			// remove the toolbar from its dockarea	
			//
			this.ToolbarsManager.RemoveToolbarFromDockArea( toolbar );

			// remove all tools from the toolbar, and destroy the controls
			//
			toolbar.Tools.ClearInternal( );
            
            // destroy any floating window that is being used for this toolbar
			//
			this.ToolbarsManager.DestroyFloatingWindowForToolbar( toolbar );
            

			// base remove
            //
			base.InternalRemove( toolbar );

			// Unhook our prop change handler
            //
			toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

   			// tell the tool owner (if a toolbar dropdown liest tool) to clean up
            // any references it has to the toolbar
            //
			if ( toolbar.TearawayToolOwner is TearawayToolBase )
				((TearawayToolBase)toolbar.TearawayToolOwner).ClearTearawayToolbar();
            

			// fire the toolbar removed event off the toolbarsmanager
			//
			if ( null != mgr )
			{
				ToolbarModifiedEventArgs e = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Destroyed );

				mgr.FireEvent( ToolbarEventIds.ToolbarModified, e );
			}
            
			this.NotifyPropChange( PropertyIds.Toolbars );
		}
		#endregion	// Internal Methods

		#region OnDispose

		protected override void OnDispose()
		{
			// Unhook the event handlers
			//
			foreach ( UltraToolbar toolbar in this )
			{
				toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				toolbar.Dispose();
			}

			// Disposal clears the list without raising a Toolbars property change.
			base.InternalClear();
		}


		#endregion	// OnDispose	

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Toolbars, propChange );
		}
		#endregion	// OnSubObjectPropChanged
		
		#region Private Instance Variable(s)

		private int initialCapacity = 10;
		private UltraToolbarsManager toolbarsManager = null;
        
		// Reserve keys for mdi main menu bar and toolbars.
		// 
		internal static readonly string MDI_MAIN_MENU_RESERVED_KEY = "_mdi.mainmenu.reserved.key_"; 
		internal static readonly string MDI_CHILD_TOOLBAR_RESERVED_KEY = "_mdichild.toolbar.reserved.key_"; 

		#endregion	// Private Instance Variable(s)

		#region ToolbarEnumerator

		public class ToolbarEnumerator : DisposableObjectEnumeratorBase
		{
			public ToolbarEnumerator(ToolbarsCollection toolbars) : base( toolbars )
			{
			}

			public UltraToolbar Current
			{
				get
				{
					return (UltraToolbar) ((System.Collections.IEnumerator)this).Current;
				}
			}
		}
		#endregion	// ToolbarEnumerator
		#region ToolbarsCollectionUITypeEditor

		public sealed class ToolbarsCollectionUITypeEditor : System.Drawing.Design.UITypeEditor
		{
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
			{
				// Use a modal dialog.
				//
				return System.Drawing.Design.UITypeEditorEditStyle.Modal;
			}
		}

		#endregion	// ToolbarsCollectionUITypeEditor

		#region ToolbarConvertor

		public class ToolbarsCollectionConverter : System.ComponentModel.TypeConverter
		{
			public override bool GetPropertiesSupported( ITypeDescriptorContext context )
			{
				return true;
			}

			public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
			{
				PropertyDescriptorCollection pdc = null;
				ToolbarsCollection toolbarsCollection = value as ToolbarsCollection;

				if ( toolbarsCollection != null && toolbarsCollection.Count > 0)
				{
					int count = 0;

					// Allocate memory for Properties.  Allocate room for the number
					// of Toolbars in the Toolbars Collection.  Allocate memory for
					// 1 property per item.
					PropertyDescriptor[] propertyCollection = 
						new PropertyDescriptor[ toolbarsCollection.Count ];

					// determine how many digits we need to show based on the number of items in the
					// collection. for example, if we have 15 items then we need 2 digits to show the 
					// index
					int indexLength = ((toolbarsCollection.Count - 1).ToString()).Length;

					foreach ( UltraToolbar toolbar in toolbarsCollection )
					{
						StringBuilder sb = new StringBuilder();

						// prefix the key with the digits showing where it appears in the collection.
						// we need to do this to get them to sort by collection order rather than alphabetically
						// since there is no visual way to change the coll. order, otherwise
						//
						string str = count.ToString();

						// Left-padding with spaces makes the grid's alphabetical sort follow
						// collection order. With 15 items, index 3 becomes " 3 - Key", which sorts
						// before "14 - Key".
						if ( str.Length < indexLength )							
							sb.Append( new String( ' ', indexLength - str.Length ) );

						sb.Append( str );

						string key = toolbar.Key;
							
						// A toolbar with a null or empty key is listed by its number alone.
						if ( key != null && key.Length > 0 )
						{
							sb.Append( " - " );
							sb.Append( key );
						}						

						propertyCollection[ count ] = new ToolbarPropertyDescriptor( 
							toolbar, 							
							sb.ToString()
							);

						count++;
					}

					// There is one descriptor per toolbar, and they appear in enumeration order.
					pdc = new PropertyDescriptorCollection( propertyCollection );
				}

				// An empty or null collection returns null, so the grid shows no child rows.
				return pdc;
			}
		}

		#endregion	// ToolbarConvertor

		#region ToolbarPropertyDescriptor

		private class ToolbarPropertyDescriptor : PropertyDescriptor
		{
			private UltraToolbar toolbar = null;
			private string name = null;

			public ToolbarPropertyDescriptor(
				UltraToolbar toolbar, 
				string name 
				)
				:
			base( name, null )
			{
				this.toolbar = toolbar;
				this.name    = name;
			}

			public override string Category
			{
				get
				{
					return "UltraToolbar";
				}
			}

			public override Type ComponentType
			{
				get
				{
					return typeof(UltraToolbar);
				}
			}

			public override bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			public override Type PropertyType
			{
				get
				{
					return typeof(UltraToolbar);
				}
			}

			public override bool CanResetValue( object component )
			{
				return true;
			}

			/// <summary>
			/// The same toolbar instance is returned whatever component is passed.
			/// </summary>
			public override object GetValue( object component )
			{
				return this.toolbar;
			}

			public override void ResetValue( object component )
			{
				// Reset acts on the toolbar held by this descriptor and ignores the component
				// argument.
				this.toolbar.Reset();
			}

			public override void SetValue( object component, object value )
			{
				// we are read-only. do nothing here
			}

			public override bool ShouldSerializeValue( object component )
			{
				// Toolbars shown here are never serialized through these descriptors.
				return false;
			}
		}

		#endregion	// ToolbarPropertyDescriptor
	}
}
