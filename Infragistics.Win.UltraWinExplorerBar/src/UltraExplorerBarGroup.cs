namespace Infragistics.Win.UltraWinExplorerBar
{
	using System;
	using System.Collections;
	using System.Security.Permissions;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	using System.Diagnostics.CodeAnalysis;

	using Infragistics.Shared;
	using Infragistics.Win;
    using System.Reflection;
#pragma warning disable 1591
	/// <summary>
	/// An ExplorerBar Group.
	/// </summary>
	[ TypeConverter( typeof( UltraExplorerBarGroup.UltraExplorerBarGroupTypeConverter ) ) ]
	[ Serializable ]
    public class UltraExplorerBarGroup : KeyedSubObjectBase
		, ISerializable
		, ISelectableItem
	{ 
		#region Private Members

		// members for props
		//
		private UltraExplorerBarGroupSettings		settings					= null;
		private int									columnsSpanned				= 1;
		private bool								enabled						= true;
		private bool								expanded					= true;
		private UltraExplorerBarItemsCollection	items						= null;
		private UltraExplorerBarItemSettings		itemSettings				= null;
		private UltraExplorerBarGroupSettingsResolved	settingsResolved	= null;
		private string								text						= SR.GetString( "DefaultGroupName" );
		private string								toolTipText					= string.Empty;
		private bool								visible						= true;

		// members maintained within this object but not serialized
		//
		private int									cachedIndex					= -1;
		private Rectangle							virtualRect					= Rectangle.Empty; // only applies to ExplorerBarStyle
		private int									visibleIndex				= -1;
		private int									activateableIndex			= -1;
		
		// the width of the group - the group needs its own memeber since each group may have a different value set for its ColumnsSpanned property
		//
		private int width = 0;

		private VisibleItemsManager visibleItemsManager = null;
		private int					visibleItemsVersion = 0; // used to know when the cached ui element model needs to be refreshed
		
		private int					activateableItemsVersion = 0; // used to know when the cached ui element model needs to be refreshed

		private int					itemPositionsVersion = 0; // used to know when the cached positional data of the items no longer describe the virutal rects of the items

		// itemScrollPosition
		// ---------------------------------------------------------------------------------
		// The index of the first visible row of items to be displayed within the Group.
		// This property is only used when UltraExplorerBarGroupStyle.ListbarBar is used.
		// ---------------------------------------------------------------------------------
		private int itemScrollPosition = 0;

		private UltraExplorerBarContainerControl	containerControl				= null;
		private string								containerControlName			= string.Empty;
		private EventHandler						containerControlResizeEventHandler = null;
		private bool								ignoreContainerControlResize	= false;
		private bool								containerControlNeedsRefresh	= false; 

		private int									itemSortVersion					= 0;
		internal MouseButtons						lastMouseButtonDownOnHeader		= MouseButtons.None;
		private bool								isBeingRepositioned				= false; // Listbar style only
		private Rectangle							virtualRectNavigationGroupHeaderArea	= Rectangle.Empty;
		private Rectangle							virtualRectNavigationOverflowButtonArea = Rectangle.Empty;

		private AccessibleObject accessibilityObject;
		private AccessibleObject editorAccessibilityObject;
		private AccessibleObject navigationPaneHeaderAccesibleObject;
		private AccessibleObject overflowButtonAccesibleObject;
		#endregion	// Private Members
	
		// cached state (not reset on Reset() call
		private int cachedHeaderHeight = -1;

		internal static readonly int HORIZONTAL_SPACING_BETWEEN_ITEM_ICONS = 1;
		internal static readonly int VERTICAL_SPACING_BETWEEN_ITEM_ICONS = 1;
		internal static readonly int VERTICAL_SPACING_BETWEEN_TEXT_ITEMS = 1;
 
		#region Constructors / Deserialization Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraExplorerBarGroup( ) 
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraExplorerBarGroup( string key )
		{	
			this.Key = key;
		}

            /// <summary>
            /// Constructor for Serialization
            /// </summary>
            /// <param name="info"></param>
            /// <param name="context"></param>
		protected UltraExplorerBarGroup( SerializationInfo info, StreamingContext context ) 
		{
			# region Constructor Code
			this.settings = null;
			this.columnsSpanned = 1;
			this.enabled = true;
			this.expanded = true;
			this.items = null;
			this.itemSettings = null;
			this.settingsResolved = null;
			this.text = SR.GetString("DefaultGroupName");  
			this.toolTipText = string.Empty; 
			this.visible = true;
			this.cachedIndex = -1; 
			this.virtualRect = Rectangle.Empty;
			this.visibleIndex = -1;
			this.activateableIndex = -1;
			this.width = 0;
			this.visibleItemsManager = null; 
			this.visibleItemsVersion = 0; 
			this.activateableItemsVersion = 0;
			this.itemPositionsVersion = 0; 
			this.itemScrollPosition = 0;
			this.containerControl = null; 
			this.containerControlName = string.Empty;
			this.containerControlResizeEventHandler = null;
			this.ignoreContainerControlResize = false;
			this.containerControlNeedsRefresh = false; 
			this.itemSortVersion = 0;
			this.lastMouseButtonDownOnHeader = MouseButtons.None;
			this.isBeingRepositioned = false;
			this.virtualRectNavigationGroupHeaderArea = Rectangle.Empty;
			this.virtualRectNavigationOverflowButtonArea = Rectangle.Empty;
			this.accessibilityObject = null;
			this.editorAccessibilityObject = null;
			this.navigationPaneHeaderAccesibleObject = null;
			this.overflowButtonAccesibleObject = null;
			this.cachedHeaderHeight = -1;
			#endregion //Constructor Code
			// The fields above are reset first because this constructor runs instead of the field
			// initialisers' normal path. Any entry missing from the stream then keeps its default.
			SerializationInfoEnumerator Enum = info.GetEnumerator();
			while (Enum.MoveNext())
			{
				SerializationEntry e = Enum.Current;
				// Unknown entry names are ignored, so a stream carrying extra properties still
				// loads.
				switch (e.Name) 
				{
					case "ColumnsSpanned": 
						this.columnsSpanned = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( int ), this.columnsSpanned ); 
						break;
					case "ContainerControlName" : 
						this.containerControlName = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( string ), this.containerControlName ); 
						break;
					case "Enabled" : 
						this.enabled = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( bool ), this.enabled ); 
						break;
					case "Expanded" : 
						this.expanded = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( bool ), this.expanded ); 
						break;
					case "Items" : 
						this.items = (UltraExplorerBarItemsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( UltraExplorerBarItemsCollection ), this.items ); 
						break;
					case "ItemSettings" : 
						this.itemSettings = (UltraExplorerBarItemSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( UltraExplorerBarItemSettings ), this.itemSettings ); 
						break;
					case "Key": 
						// Key goes through the property so the base class stores it. The other
						// entries write fields directly and raise no change notifications.
						this.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( string ), this.Key ); 
						break;
					case "Settings" : 
						this.settings = (UltraExplorerBarGroupSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( UltraExplorerBarGroupSettings ), this.settings ); 
						break;
					case "Tag" : 
						this.DeserializeTag( e ); 
						break;
					case "Text" : 
						this.text = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( string ), this.text );  
						break;
					case "ToolTipText" : 
						this.toolTipText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( string ), this.toolTipText ); 
						break;
					case "Visible" : 
						this.visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( e, typeof( bool ), this.visible ); 
						break;
				}
			} 
		}

		#endregion // Constructors / Deserialization Constructors

		#region ISerializable
            /// <summary>
            /// Serialization routine
            /// </summary>
            /// <param name="info"></param>
            /// <param name="context"></param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            # region Serialization Code
            // Only non-default values are written. The deserialization constructor restores a
            // default for any entry that is missing.
            if( this.ShouldSerializeColumnsSpanned( )) 
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ColumnsSpanned", this.columnsSpanned );
            }
            if( this.ShouldSerializeContainer( ))
            {
                // Only the container's name is stored. Initialize later looks up a control with
                // this name among the ExplorerBar's controls.
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ContainerControlName", this.containerControl.Name );
            }
            if( this.ShouldSerializeEnabled( ))
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Enabled", this.enabled );
            }
            if( this.ShouldSerializeExpanded( ))
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Expanded", this.expanded );
            }
            if( this.ShouldSerializeItems( ))
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Items", this.items );
            }
            if( this.ShouldSerializeItemSettings( ))
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ItemSettings", this.itemSettings );
            }
            if( this.ShouldSerializeKey( ))
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Key", this.Key );
            }
            if( this.ShouldSerializeSettings( ))
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Settings", this.settings );
            }
            if( this.ShouldSerializeText( ))
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Text", this.text );
            }
            if( this.ShouldSerializeToolTipText( ))
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ToolTipText", this.toolTipText );
            }
            if( this.ShouldSerializeVisible( ))
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Visible", this.visible );
            }
            this.SerializeTag( info );
            # endregion //Serialization Code
            // The virtual hook runs last so a subclass can add its own entries after the base
            // ones.
            GetObjectData(info, context);
        }


		#endregion // ISerializable

		#region Public Properties

			#region Appearance Category

				#region ColumnsSpanned

		/// <summary>
		/// Identifies the number of columns to span when the <b>UltraExplorerBar</b> is displayed in ExplorerBarStyle. This value will be ignored when the <b>UltraExplorerBar</b> is displayed in a different style.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_UltraExplorerBarGroup_P_ColumnsSpanned")]
		public int ColumnsSpanned
		{
			get
			{
				// make sure an out of range value is not being returned
				//
				if ( this.ExplorerBar != null && this.columnsSpanned > this.ExplorerBar.ColumnCount )
				{
					this.columnsSpanned = this.ExplorerBar.ColumnCount;
				}

				return this.columnsSpanned;
			}
			set
			{
				if ( value != this.columnsSpanned )
				{
					// Values below 1 are rejected. Setting the current value is a no-op and never
					// throws, even though it is checked before the range test.
					if ( value < 1 )
					{
						throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_3" ) );
					}

					this.columnsSpanned = value;
					this.NotifyPropChange( PropertyIds.ColumnsSpanned );
				}
			}
		}

		/// <summary>
		/// Called by PropertyGrid to determine if property should be persisted.
		/// </summary>		
		protected internal bool ShouldSerializeColumnsSpanned( )
		{
			return this.columnsSpanned != 1;
		}        

		/// <summary>
		/// Called to reset property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetColumnsSpanned( )
		{			
			this.ColumnsSpanned   = 1;
		}    

				#endregion // ColumnsSpanned		
	
				#region Container

		/// <summary>
		/// Returns or sets the container control that is displayed within the group when its style is ControlContainer.
		/// </summary>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]		
		public UltraExplorerBarContainerControl Container
		{
			get
			{
				// Reading Container when the style is not ControlContainer destroys any existing
				// container control and returns null.
				if ( this.IsControlContainer == false )
				{
					this.VerifyContainerControl( );
					return null;
				}

				if ( this.containerControl == null )
				{
					// The container is created on first read, but only after the group belongs to
					// an ExplorerBar. At design time it is created through the designer host so it
					// becomes a sited component.
					if ( this.ExplorerBar != null )
					{
						IDesignerHost designerHost = this.ExplorerBar.DesignerHost;
						if ( designerHost != null)
						{
							this.containerControl = designerHost.CreateComponent( typeof( UltraExplorerBarContainerControl ) ) as UltraExplorerBarContainerControl;
						}
						else
						{
							this.containerControl = new UltraExplorerBarContainerControl( );
						}

						// The resize handler is hooked before Initialize, so a size change made
						// during initialization is seen.
						this.containerControl.Resize += this.ContainerControlResizedEventHandler;
						this.containerControl.Initialize( this.ExplorerBar, this );
						this.containerControl.Visible = true;
						this.ExplorerBar.Controls.Add( containerControl );
					}
				}
				return this.containerControl;
			}
			set
			{
				if ( value != this.containerControl )
				{
					// The old container is destroyed, not just detached, so it is removed from the
					// control and the designer.
					if ( this.containerControl != null )
					{
						this.DestroyContainerControl( );
					}

					this.containerControl = value;
					if ( this.containerControl != null )
					{
						this.containerControl.Initialize( this.ExplorerBar, this );
						this.containerControl.Resize += this.ContainerControlResizedEventHandler;
					}
				}
			}
		}

		/// <summary>
		/// Determines if the container object should be persisted.
		/// </summary>
		protected internal bool ShouldSerializeContainer( )
		{			
			return !(this.containerControl == null);
		}
				#endregion // Container

				#region Enabled

		/// <summary>
		/// Returns or sets an indicator that determines whether the object is in an enabled state.
		/// </summary>
        /// <SeeAlso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup.EnabledResolved"/>
		/// <remarks>
		/// <p class="body">Determines whether the object is shown in an enabled state.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBarGroup_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( value != this.enabled )
				{
					this.enabled = value;
					// Enabled changes which items can be activated, so that cache is marked stale
					// before the notification.
					this.VisibleItemsManager.ActivateableItemsDirty = true;
					this.NotifyPropChange( PropertyIds.Enabled );
				}			
			}
		}

		/// <summary>
		/// Called by PropertyGrid to determine if property should be persisted.
		/// </summary>		
		protected bool ShouldSerializeEnabled( )
		{
			bool defaultValue = true;

			return( this.enabled != defaultValue );
		}        

		/// <summary>
		/// Called to reset property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetEnabled( )
		{
			this.Enabled = true;
		}
				#endregion // Enabled

				#region Expanded

		/// <summary>
		/// Returns or sets an indicator that determines whether the object is expanded.
		/// </summary>
		/// <remarks>
		/// <p class="body">Determines whether the object is shown in an expanded state.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBarGroup_P_Expanded")]
		[LocalizedCategory("LC_Behavior")]
		public bool Expanded
		{
			get
			{
				return this.expanded;
			}
			set
			{
				// we allow setting when an ExplorerBar isn't hooked up so that the 
				// value becomes set during deserialization
				//
				if ( null == this.ExplorerBar )
				{
					this.expanded = value;
					return;
				}

				// Expanded can only be changed in ExplorerBar style. In other styles the set is
				// silently ignored.
				if ( !this.ExplorerBar.IsExplorerBarStyle )
					return;

				if ( value !=this.expanded )
				{
					// fire a cancelable event
					//
					CancelableGroupEventArgs e = new CancelableGroupEventArgs( this, false );

					if ( value == true )
					{
						this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.GroupExpanding, e);
					}
					else
					{
						this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.GroupCollapsing, e);
					}

					if ( !e.Cancel )
					{
						// With no UI built yet, the state changes at once and the caches are
						// marked stale. Otherwise AnimateGroupExpansion animates the change. The
						// field is not set here in that case.
						if ( this.ExplorerBar.HasControlUIElementBeenCreated == false
							|| this.UIElement == null )
						{
							this.expanded = value;

							// dirty the visible groups manager
							//
							this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;

							// dirty the visible items manager
							//
							this.VisibleItemsManager.VisibleItemsDirty = true;

							// verify the visible groups to make sure the valid values are
							// assigned
							//
							this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();
							
							this.NotifyPropChange( PropertyIds.Expanded );
						}
						else
						{
							// animate scrolling
							this.ExplorerBar.AnimateGroupExpansion( this );
						}				
					}
				}
			}
		}

		/// <summary>
		/// Called by PropertyGrid to determine if property should be persisted.
		/// </summary>		
		protected bool ShouldSerializeExpanded( )
		{
			bool defaultValue = true;

			return( this.expanded != defaultValue );
		}        

		/// <summary>
		/// Called to reset property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetExpanded( )
		{
			this.Expanded = true;
		}
		
				#endregion // Expanded	
			
			#endregion // Appearance Category
			
			#region Behavior Category

				#region ExplorerBar


		/// <summary>
		/// Returns the parent ExplorerBar control (read-only).
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				if ( this.ParentCollection != null )
				{
					return this.ParentCollection.ExplorerBar;
				}
			
				return null;
			}
		}

				#endregion // ExplorerBar

				#region Index

		/// <summary>
		/// Returns the index of the object within its collection (read-only).
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public int Index
		{
			get
			{
				if ( this.ParentCollection != null )
				{				
					// using the cachedIndex we can provide faster performance
					//
					if ( this.cachedIndex == -1 
						|| this.cachedIndex > this.ParentCollection.Count-1
						|| this.ParentCollection[ this.cachedIndex ] != this )
					{
						this.cachedIndex = this.ParentCollection.IndexOf( this );
						return this.cachedIndex;
					}
					else
						return this.cachedIndex;
				}
				return -1;
			}
		}

				#endregion // Index

				#region IsInView
		/// <summary>
		/// Returns whether the object is in view (read-only).
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public bool IsInView
		{
			get
			{
				if ( this.ExplorerBar == null )
					return false;

				return UltraExplorerBarUtility.GetGroupUIElement( this ) != null;
			}
		}

				#endregion // IsInView
		
				#region Items
		
		/// <summary>
		/// A collection containing the items for this group.
		/// </summary>
		/// <remarks>
		/// <p class="body">The collection of items displayed within the panel.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(GroupsItemsTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraExplorerBarGroup_P_Items")]
		[LocalizedCategory("LC_Data")]
		public UltraExplorerBarItemsCollection Items
		{
			get
			{
				if ( this.items == null )
				{
					this.items = new UltraExplorerBarItemsCollection( this );
					this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler ;
				}

				return this.items;
			}
		}

		/// <summary>
		/// Called by PropertyGrid to determine if property should be persisted.
		/// </summary>		
		[ EditorBrowsable ( EditorBrowsableState.Never ) ]		
		protected bool ShouldSerializeItems( )
		{
			if ( this.items != null &&
				this.items.Count > 0 )
				return true;
			return false;
		}        

		/// <summary>
		/// Clears the Items collection
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual void ResetItems( )
		{
			if ( this.items != null )
			{
				this.items.Clear( );
			}
		}
				#endregion // Items
		
				#region ItemSettings

		/// <summary>
		/// Contains the settings for this group.
		/// </summary>
		/// <remarks>
		/// <p class="body">The list of all available item settings.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarGroup_P_ItemSettings")]
		[ LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]			
		public UltraExplorerBarItemSettings ItemSettings
		{
			get
			{
				if ( this.itemSettings == null )
				{
					this.itemSettings = new UltraExplorerBarItemSettings( this );
					this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler ;
				}

				return this.itemSettings;
			}
		}

		/// <summary>
		/// Called by PropertyGrid to determine if property should be persisted.
		/// </summary>		
		protected bool ShouldSerializeItemSettings( )
		{
            return this.itemSettings != null && this.itemSettings.ShouldSerialize();
		}        

		/// <summary>
		/// Called to reset property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetItemSettings( )
		{
			if ( this.itemSettings != null )
			{
				this.itemSettings.Reset();
			}
		}
		#endregion // ItemSettings

				#region NavigationOverflowButtonUIElement

		/// <summary>
		/// Returns the object's NavigationOverflowButtonUIElement object (read-only).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NavigationOverflowButtonUIElement		NavigationOverflowButtonUIElement
		{
			get
			{
				if ( this.ExplorerBar == null )
					return null;

				if ( this.ExplorerBar.UIElement == null )
					this.ExplorerBar.Update( );

				if ( !this.ExplorerBar.IsOutlookNavigationPaneStyle )
					return null;

				NavigationAreaUIElement navigationArea = this.ExplorerBar.NavigationAreaUIElement;
				if ( null != navigationArea )
				{
					NavigationOverflowButtonAreaUIElement overflowButtonArea = 
						navigationArea.GetDescendant( typeof( NavigationOverflowButtonAreaUIElement ) ) as NavigationOverflowButtonAreaUIElement;
					
					if ( null != overflowButtonArea )
						return overflowButtonArea.GetDescendant( typeof( NavigationOverflowButtonUIElement ), this ) as NavigationOverflowButtonUIElement;
				}

				return null;
			}
		}

				#endregion // NavigationOverflowButtonUIElement

				#region ParentCollection

		/// <summary>
		/// Returns UltraExplorerBarGroupsCollection (read-only)
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public UltraExplorerBarGroupsCollection ParentCollection   
		{
			get
			{
				return this.PrimaryCollection as UltraExplorerBarGroupsCollection;
			}
		}

				#endregion // ParentCollection

				#region Selected


		/// <summary>
		/// Returns or sets an indicator that determines whether the object is Selected.
		/// </summary>
		/// <remarks>
		/// <p class="body">Determines whether the object is Selected.</p>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public bool Selected
		{
			get
			{
				if ( null != this.ExplorerBar )
				{
					if ( this.ExplorerBar.IsExplorerBarStyle	)
						return false;
					else
						return this == this.ExplorerBar.SelectedGroup;
				}
				return false;
			}
			set
			{
				if ( null != this.ExplorerBar )
				{
					if ( this.ExplorerBar.IsExplorerBarStyle	)
					{
						return;
					}
					else
					{
						// SSP 5/22/07 BR22825
						// We should throw an exception if an attempt is made to turn OFF the Selected 
						// property either in ListBar (Explorer Bar) mode or NavigationPaneMode.
						// 
						if ( !value )
							throw new ArgumentException( SR.GetString("LE_V2_Exception_4") );

						if ( this != this.ExplorerBar.SelectedGroup )
						{
							if ( value )
							{
								this.ExplorerBar.SelectedGroup = this;
								this.NotifyPropChange( PropertyIds.Selected );
							}
						}
					}
				}
			}
		}


				#endregion // Selected

				#region Active


		/// <summary>
		/// Returns or sets an indicator that determines whether the object is Active.
		/// </summary>
		/// <remarks>
		/// <p class="body">Determines whether the object is Active.</p>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public bool Active
		{
			get
			{
				if ( this.ExplorerBar == null )
					return false;

				return this == this.ExplorerBar.ActiveGroup;
			}
			set
			{
				if ( this.ExplorerBar != null )
				{
					// Clearing Active only takes effect when this group is the active one. Setting
					// Active to false on an inactive group does nothing.
					if ( this == this.ExplorerBar.ActiveGroup && value == false )
					{
						this.ExplorerBar.ActiveGroup = null;
						this.NotifyPropChange( PropertyIds.Active );						
					}
					else
					{
						if ( this != this.ExplorerBar.ActiveGroup )
						{
							if ( value )
							{
								this.ExplorerBar.ActiveGroup = this;
								this.NotifyPropChange( PropertyIds.Active );								
							}
						}
					}
				}
			}
		}


				#endregion // Active

				#region CheckedItem


		/// <summary>
		/// Returns or sets an indicator that determines whether the object is CheckedItem.
		/// </summary>
		/// <remarks>
		/// <p class="body">Determines whether the object is CheckedItem.</p>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public UltraExplorerBarItem CheckedItem
		{
			get
			{	
				// Returns the first checked item in collection order, or null when none is
				// checked.
				foreach( UltraExplorerBarItem item in this.Items )
				{
					if ( item.Checked == true )
					{
						return item;
					}
				}
				return null;
			}
			set
			{
				// The item must belong to this group's Items. Assigning it only checks it, and
				// unchecking others is left to the item.
				if ( value.ParentCollection != this.Items)
				{
					throw new System.ArgumentException( SR.GetString("LE_V2_Exception_2" ) );
				}

				if ( value.Checked == false )
				{
					value.Checked = true;
				}

			}
		}


				#endregion // CheckedItem

				#region Settings

		/// <summary>
		/// Contains the settings for this group.
		/// </summary>
		/// <remarks>
		/// <p class="body">The list of all available settings.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBarGroup_P_Settings")]
		[ LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraExplorerBarGroupSettings Settings
		{
			get
			{
				if ( this.settings == null )
				{
					this.settings = new UltraExplorerBarGroupSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler ;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Called by PropertyGrid to determine if property should be persisted.
		/// </summary>		
		protected bool ShouldSerializeSettings( )
		{
			return this.settings != null && this.settings.ShouldSerialize();
		}        

		/// <summary>
		/// Called to reset property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetSettings( )
		{
			if ( this.settings != null )
			{
				this.settings.Reset();
			}
		}
				#endregion // Settings

				#region SettingsResolved


		/// <summary>
		/// Returns a resolved instance of the UIEUltraExplorerBarGroupSettingsResolved class (read-only).
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public UltraExplorerBarGroupSettingsResolved SettingsResolved
		{
			get
			{
				if ( this.settingsResolved == null )
				{
					this.settingsResolved = new UltraExplorerBarGroupSettingsResolved( this );
				}

				return this.settingsResolved;
			}
		}
		

				#endregion // SettingsResolved

				#region Text

		/// <summary>
		/// Returns the group's text.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroup_P_Text")]
		[LocalizedCategory("LC_Data")]
		[Localizable(true)]
		public string Text
		{
			get
			{
				return this.text; 
			}
			set
			{
				if ( value != this.text )
				{
					this.text = value;
					this.NotifyPropChange( PropertyIds.Text );		
				}
			}
		}

		/// <summary>
		/// Called by PropertyGrid to determine if property should be persisted.
		/// </summary>		
		protected bool ShouldSerializeText( )
		{
			// The default is compared through the resource string, so Text counts as default only
			// when it equals the current culture's localized default name.
			return this.text != SR.GetString("DefaultGroupName");
		}        

		/// <summary>
		/// Called to reset property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetText( )
		{
			this.Text = SR.GetString("DefaultGroupName");
		}
				#endregion // Text

				#region ToolTipText

		/// <summary>
		/// Returns or sets the tool tip text (if empty, the Caption is displayed).
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarGroup_P_ToolTipText")]
		[LocalizedCategory("LC_Data")]
		[Localizable(true)]
		public string ToolTipText
		{
			get
			{
				return this.toolTipText; 
			}
			set
			{
				if ( value != this.toolTipText )
				{
					this.toolTipText = value;
					this.NotifyPropChange( PropertyIds.ToolTipText );		
				}
			}
		}

		/// <summary>
		/// Called by PropertyGrid to determine if property should be persisted.
		/// </summary>		
		protected bool ShouldSerializeToolTipText( )
		{
			// The tool tip text is persisted when it is not empty.
			return this.toolTipText.Length > 0;
		}        

		/// <summary>
		/// Called to reset property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetToolTipText( )
		{
			this.ToolTipText = string.Empty;
		}
				#endregion // ToolTipText

				#region UIElement

		/// <summary>
		/// Returns the object's UIElement object (read-only).
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public GroupUIElement UIElement
		{
			get
			{
				if ( this.ExplorerBar == null )
					return null;

					// make sure the ui is valid
				if ( this.ExplorerBar.UIElement == null )
					this.ExplorerBar.Update( );

                // SSP 4/5/06 BR10844 BR10845
                // Added support for NavigationPane style.
                // 
                if ( this.ExplorerBar.IsOutlookNavigationPaneStyle )
                {
					// In navigation pane style the group's element lives under the navigation
					// area, not under the control's main element.
					NavigationAreaUIElement navigationArea = this.ExplorerBar.NavigationAreaUIElement;
					if ( null != navigationArea ) 
						return navigationArea.GetDescendant( typeof( GroupUIElement ), this ) as GroupUIElement;
					
					return null;
                }
                else
                {
                    // if there isn't any ui just return null
                    if ( this.ExplorerBar.UIElement == null )
                        return null;
                    else
                        return this.ExplorerBar.UIElement.GetDescendant( typeof( GroupUIElement ), this ) as GroupUIElement;
                }

				
			}
		}

				#endregion // UIElement

				#region Visible

		/// <summary>
		/// Determines if the control is visible.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBarGroup_P_Visible")]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if ( value != this.visible )
				{
					this.visible = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Called by PropertyGrid to determine if property should be persisted.
		/// </summary>		
		protected bool ShouldSerializeVisible( )
		{
            bool defaultValue = true;

			return( this.visible != defaultValue );
		}        

		/// <summary>
		/// Called to reset property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetVisible( )
		{
			this.Visible = true;
		}
				#endregion // Visible
			
			#endregion // Behavior Category
		
		#endregion // Public Properties

		#region Internal Properties

		#region ActivateableIndex

		// The index of the group within the collection of Groups that can be activated i.e.
		// within this.ExplorerBar.VisibleGroupsManager.ActivateableGroups.
		internal int ActivateableIndex
		{
			get
			{
				// The activateable groups are recalculated first, so the returned index is never
				// stale. This assumes the group has an ExplorerBar.
				this.ExplorerBar.VisibleGroupsManager.VerifyActivateableGroups();

				return this.activateableIndex;
			}
			set
			{
				this.activateableIndex = value;
			}
		}

		#endregion // ActivateableIndex
		#region ActivateableItems

		// the activateable items of the group
		//
		internal ItemArrayList ActivateableItems
		{
			get
			{
				return this.VisibleItemsManager.ActivateableItemsArray;
			}
		}
		#endregion // ActivateableItems
		#region ActivateableItemsVersion

		internal int ActivateableItemsVersion
		{
			get
			{
				return this.activateableItemsVersion;
			}
			set
			{
				this.activateableItemsVersion = value;
			}
		}

		#endregion // ActivateableItemsVersion

		#region ContainerControlNeedsRefresh

		internal bool ContainerControlNeedsRefresh
		{
			get { return this.containerControlNeedsRefresh;}
			set { this.containerControlNeedsRefresh = value;}
		}
		#endregion // ContainerControlNeedsRefresh

		#region HeaderHeight

		//Get the header height
		internal int HeaderHeight
		{
			get
			{
                // A hidden header has height 0. The cached height is skipped in that case so it is
                // not overwritten with 0.
                if (!this.SettingsResolved.HeaderVisible)
                    return 0;

                // -1 marks the cache as stale. It is cleared by DirtyCachedHeaderHeight and by
                // changes to this group's settings.
                if (this.cachedHeaderHeight == -1)
                    this.cachedHeaderHeight = this.ExplorerBar.Metrics.Header.GetHeight(this, this.Width);

                return this.cachedHeaderHeight;
			}
		}

		#endregion // HeaderHeight

		#region IgnoreContainerControlResize

		/// <summary>
		/// Used to determine if we should ignore the OnContainerControlResized method during 
		/// methods like VerifyVisibility when the container control will had to be resized based on 
		/// the available UI within the ExplorerBar.
		/// </summary>
		internal bool IgnoreContainerControlResize
		{
			get { return this.ignoreContainerControlResize; }
			set { this.ignoreContainerControlResize = value; }
		}


		#endregion // IgnoreContainerControlResize

		#region IsActivateable

		// gets whether the group can be made active i.e. selected
		//
		internal bool IsActivateable
		{
			get
			{
				bool bHeaderVisible = true;

                // After the navigation pane has painted, a group can be activated only if it has
                // either a header element or an overflow button. Groups with neither are not
                // reachable.
                if (this.ExplorerBar.IsOutlookNavigationPaneStyle && this.ExplorerBar.HasPainted)
                    return this.EnabledResolved && (this.UIElement != null || NavigationOverflowButtonUIElement != null);
                else
					return this.EnabledResolved && 
					this.SettingsResolved.HeaderVisible == bHeaderVisible;
			}
		}

		#endregion // IsActivateable

		#region IsControlContainer

		//Get whether the object is a ControlContainer
		internal bool IsControlContainer
		{
			get
			{
				return this.SettingsResolved.Style == GroupStyle.ControlContainer;
			}
		}

		#endregion // IsControlContainer

		#region IsDisplayingLargeImages

		//Get whether the Items are being displayed with Large Images
		// AS - 10/7/01
		// I added LargeImagesWithTextBelow to this list in order to get
		// the proper settings.
		// 
		//
		internal bool IsDisplayingLargeImages
		{
			get
			{
				if ( this.SettingsResolved.Style == GroupStyle.LargeImages || 
					this.SettingsResolved.Style == GroupStyle.LargeImagesWithText ||
					this.SettingsResolved.Style ==  GroupStyle.LargeImagesWithTextBelow )
					return true;

				return false;
			}
		}

		#endregion // IsDisplayingLargeImages

		#region IsDisplayingLargeHeaderImages

		//Get whether the Header is being displayed with Large Images
		//
		internal bool IsDisplayingLargeHeaderImages
		{
			get
			{
				if ( this.ExplorerBar == null )
					return false;

				return this.ExplorerBar.UseLargeGroupHeaderImagesResolved;
			}
		}

		#endregion //IsDisplayingLargeHeaderImages

		#region IsItemAreaHotTracking

		//Get whether the item area is hot tracking
		//
		internal bool IsItemAreaHotTracking
		{
			get
			{
				if ( !this.ExplorerBar.IsExplorerBarStyle && 
					false == Utilities.IsControlOnActiveForm( this.ExplorerBar ) )
					return false;

				GroupUIElement groupElement	= UltraExplorerBarUtility.GetGroupUIElement( this );
				if ( groupElement != null )
				{
					ItemAreaOuterUIElement itemAreaOuter = 
						groupElement.GetDescendant( typeof( ItemAreaOuterUIElement ) ) as ItemAreaOuterUIElement;

					if ( itemAreaOuter == null )
						return false;

					return itemAreaOuter.IsMouseOver && this.SettingsResolved.HotTracking;
				}

				return false;
			}
		}

		#endregion // IsItemAreaHotTracking

		#region IsHeaderHotTracking

		//Get whether the Header is hot tracking
		//
		internal bool IsHeaderHotTracking
		{
			get
			{
				if ( this.ExplorerBar == null )
					return false;

				// if we are editing, dragging or in designmode no hottracking
				//
				if ( this.ExplorerBar.IsInEditMode ||
					this.ExplorerBar.isInDragOperation ||
					this.ExplorerBar.IsDesignMode )
					return false;

				if ( !this.ExplorerBar.IsExplorerBarStyle && 
					false == Utilities.IsControlOnActiveForm( this.ExplorerBar ) )
					return false;

				GroupUIElement groupElement	= this.UIElement;
				if ( groupElement != null )
				{
					UltraExplorerBarGroupHeaderUIElement headerElement = groupElement.GetDescendant( typeof( UltraExplorerBarGroupHeaderUIElement ) ) as UltraExplorerBarGroupHeaderUIElement;

					if ( headerElement == null )
						return false;

					return headerElement.IsMouseOver && this.SettingsResolved.HotTracking;
				}

				return false;
			}
		}

		#endregion // IsHeaderHotTracking

		#region IsNavigationOverflowButtonHotTracking

		//Get whether the navigation overflow button is hot tracking
		//
		internal bool IsNavigationOverflowButtonHotTracking
		{
			get
			{
				if ( this.ExplorerBar == null )
					return false;

				// if we are editing, dragging or in designmode no hottracking
				//
				if ( this.ExplorerBar.IsInEditMode ||
					this.ExplorerBar.isInDragOperation ||
					this.ExplorerBar.IsDesignMode )
					return false;

				NavigationOverflowButtonUIElement navigationOverflowButtonMap = this.NavigationOverflowButtonUIElement;
				if ( null != navigationOverflowButtonMap )
					return navigationOverflowButtonMap.IsMouseOver && this.SettingsResolved.HotTracking;

				return false;
			}
		}

		#endregion // IsNavigationOverflowButtonHotTracking

		#region IsScrollButtonHotTracking

		//Get whether the up or down scroll button is hot tracking
		//
		internal bool IsScrollButtonHotTracking
		{
			get
			{
				GroupUIElement groupElement	= UltraExplorerBarUtility.GetGroupUIElement( this );
				if ( groupElement != null )
				{
					ListbarScrollButtonUIElement scrollButtonElement = 
						groupElement.GetDescendant( typeof( ListbarScrollButtonUIElement )) as ListbarScrollButtonUIElement;

					if ( scrollButtonElement == null )
						return false;

					return scrollButtonElement.IsMouseOver && this.SettingsResolved.HotTracking;
				}

				return false;
			}
		}

		#endregion // IsScrollButtonHotTracking

		#region IsInEditMode

		//Get whether the Header is being edited
		//
		internal bool IsInEditMode
		{
			get
			{
				if ( this.ExplorerBar == null )
					return false;

				// if there is no editor, we can't be editing
				//
				if ( null == this.SettingsResolved.Editor || 
					this.UIElementForEditing == null  )
					return false;

				// get the Header element
				UltraExplorerBarGroupHeaderUIElement headerElement	= 
                    this.UIElementForEditing.GetDescendant( typeof( UltraExplorerBarGroupHeaderUIElement ) ) as UltraExplorerBarGroupHeaderUIElement;

				if ( headerElement == null )
					return false;

				EmbeddableUIElementBase e = headerElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

				if ( null == this.SettingsResolved.Editor.ElementBeingEdited || e == null )
					return false;

				return this.SettingsResolved.Editor.IsInEditMode && 
					(this.SettingsResolved.Editor.ElementBeingEdited.OwnerContext == e.OwnerContext);

			}
		}

		#endregion // IsInEditMode

		#region ItemAreaHeight

		// The height of the item portion of the group, including both the items area, 
		// and container object		
		//
		// Note: This method does not include the border of the item area, or the item area margins.
		// Those are handled by the ui,  This method also doesn't account for the rules that only
		// allow the area's height to be modified if the object is in the Expanded state and ExplorerBarStyle
		// is being used.  Once again, this is a property that is checked by the UI.
		//
		internal int ItemAreaHeight
		{
			get
			{
				// With no ExplorerBar, ExplorerBar style is assumed, so a collapsed group reports
				// height 0.
				bool isExplorerBarStyle = this.ExplorerBar == null || this.ExplorerBar.IsExplorerBarStyle;

				if ( isExplorerBarStyle && this.expanded == false )
					return 0;

				if ( this.IsControlContainer )
				{
					int containerHeight = this.SettingsResolved.ContainerHeight;

					// Margins are added only when a container height was set. A height of 0 stays
					// 0, so an empty container takes no space. For example, 100 with inner 2+2 and
					// outer 3+3 gives 110.
					if ( containerHeight > 0 )
						containerHeight += this.SettingsResolved.ItemAreaInnerMargins.Top +
							this.SettingsResolved.ItemAreaInnerMargins.Bottom + 
							this.SettingsResolved.ItemAreaOuterMargins.Top + 
							this.SettingsResolved.ItemAreaOuterMargins.Bottom;

					return containerHeight;
				}
				else
				{

					return this.VisibleItemsManager.ItemAreaHeight;
				}
			}
		}

		#endregion // ItemAreaHeight

		#region ItemPositionsVersion

		internal int ItemPositionsVersion
		{
			get
			{
				return this.itemPositionsVersion;
			}
			set
			{
				this.itemPositionsVersion = value;
			}
		}

		#endregion // ItemPositionsVersion

		#region ItemSortVersion

		internal int ItemSortVersion 
		{
			get
			{
				return this.itemSortVersion;
			}
		}

		#endregion // ItemSortVersion		

		#region NavigationOverflowButtonImageList

		//Get the proper image list for the navigaton overflow button
		//
		internal System.Windows.Forms.ImageList NavigationOverflowButtonImageList
		{
			get
			{
				if ( this.ExplorerBar == null )
					return null;

				if ( this.ExplorerBar.UseLargeNavigationOverflowButtonImages )
					return this.ExplorerBar.ImageListLarge;

				return this.ExplorerBar.ImageListSmall;
			}
		}

		#endregion // NavigationOverflowButtonImageList

		#region OverallHeightExplorerBarStyle

		// The overall height of the group when in ExplorerBarStyle
		//
		// NOTE THIS OVERALL HEIGHT INCLUDES THE GROUPS HEADER HEIGHT VALUE AS WELL. THIS
		// IS THE OVERALL HEIGHT OF THE GROUP. THIS PROPERTY IS ONLY USED WHEN THE 
		// ExplorerBar IS IN ExplorerBarStyle.  THE DEFAULT IMPLEMENTIATION IS THAT ANY OTHER
		// STYLE RETURNS 0.
		//
		// The UI decides what to do with the actual overall height.  If this value calculated
		// can't fit the group, the children of the group, including the items within are reduced
		// proportionally
		//
		internal int OverallHeightExplorerBarStyle
		{
			get
			{
				if ( this.ExplorerBar.IsExplorerBarStyle == false )
					return 0;		

				// Header plus item area. For example, a header of 24 and items of 110 give 134.
				return this.HeaderHeight + this.ItemAreaHeight;	
			}
		}

		#endregion // OverallHeightExplorerBarStyle

		#region VirtualRect

		// rect of the group when in ExplorerBarStyle
		//
		internal Rectangle VirtualRect
		{
			get
			{
				// The groups' rects are recalculated first, so the returned rect is current. This
				// assumes an ExplorerBar is present.
				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

				return this.virtualRect;
			}
			set
			{			
				this.virtualRect = value;
			}
		}

		#endregion // VirtualRect	

		#region VirtualRectNavigationGroupHeaderArea

		// rect of the group header area when in OutlookNavigationPaneStyle
		//
		internal Rectangle VirtualRectNavigationGroupHeaderArea
		{
			get
			{
                if (!this.ExplorerBar.IsOutlookNavigationPaneStyle)
					return Rectangle.Empty;
				
				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

				return this.virtualRectNavigationGroupHeaderArea;
			}
			set
			{			
				this.virtualRectNavigationGroupHeaderArea = value;
			}
		}

		#endregion // VirtualRectNavigationGroupHeaderArea

		#region VirtualRectNavigationOverflowButtonArea

		// rect of the group overflow button (for hit testing) when in OutlookNavigationPaneStyle
		//
		internal Rectangle VirtualRectNavigationOverflowButtonArea
		{
			get
			{
				if ( !this.ExplorerBar.IsOutlookNavigationPaneStyle )
					return Rectangle.Empty;
				
				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

				return this.virtualRectNavigationOverflowButtonArea;
			}
			set
			{			
				this.virtualRectNavigationOverflowButtonArea = value;
			}
		}

		#endregion // VirtualRectNavigationOverflowButtonArea

		#region VisibleIndex

		// The index of the group within the collection of VisibleGroups i.e.
		// within this.ExplorerBar.VisibleGroupsManager.VisibleGroups.
		internal int VisibleIndex
		{
			get
			{
				if ( this.ExplorerBar == null )
					return -1;

				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

				return this.visibleIndex;
			}
			set
			{
				this.visibleIndex = value;
			}
		}

		#endregion // VisibleIndex

		#region VisibleItems

		// the visible items of the group
		//
		internal ItemArrayList VisibleItems
		{
			get
			{
				return this.VisibleItemsManager.VisibleItemsArray;
			}
		}

		#endregion // VisibleItems

		#region VisibleItemsManager

		internal VisibleItemsManager VisibleItemsManager
		{
			get
			{
				if ( this.visibleItemsManager == null )
				{
					this.visibleItemsManager = new VisibleItemsManager(this);
				}

				return this.visibleItemsManager;
			}
		}
		#endregion // VisibleItemsManager

		#region VisibleItemsVersion

		internal int VisibleItemsVersion
		{
			get
			{
				return this.visibleItemsVersion;
			}
			set
			{
				this.visibleItemsVersion = value;
			}
		}

		#endregion // VisibleItemsVersion

		#region Width

		//Sets the groups with
		//
		internal int Width
		{
			get	{ return this.width;}
			set	
			{
				this.width = value;
			}
		}
		#endregion //Width

		#region IsLastVisibleGroup
		internal bool IsLastVisibleGroup
		{
			get
			{
				if (this.ExplorerBar == null)
					return false;

				return this.VisibleIndex == this.ExplorerBar.VisibleGroupsManager.VisibleGroups.Count - 1;
			}
		}
		#endregion // IsLastVisibleGroup

		#region EnabledResolved

		// SSP 5/4/06 BR10844 BR10845
		// Added a way to get the resolved value of Enabled property.
		// 
		internal bool EnabledResolved
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;

				if ( null == explorerBar )
					return this.Enabled;

				// In design mode every group counts as enabled, so it can still be clicked and
				// edited.
				if ( explorerBar.IsDesignMode )
					return true;

				return this.Enabled && explorerBar.Enabled;
			}
		}

		#endregion // EnabledResolved

		#region IsDisplayingItemText

		// SSP 5/11/06 BR10844 BR10845
		// Added a way to determine if the items are displaying item text or only the images.
		//
		internal bool IsDisplayingItemText
		{
			get
			{
				return this.SettingsResolved.Style != GroupStyle.ControlContainer // absolutely no item text displayed when this style is used.
					&& this.SettingsResolved.Style != GroupStyle.LargeImages       // no item text displayed when these styles are used.
					&& this.SettingsResolved.Style != GroupStyle.SmallImages;
			}
		}

		#endregion // IsDisplayingItemText

		#region ItemScrollPosition

		/// <summary>
		/// Returns or sets the index of the first visible row of items displayed within the Group. 
		/// This property is only used when UltraExplorerBarGroupStyle.Listbar is used.
		/// </summary>
		// in this property setter, we wont set the items to be dirty and cause a paint, that is
		// when DoVerticalScroll is called
		//
		internal int ItemScrollPosition
		{
			get
			{
				// Outside scrolling, the position snaps back to 0. When items shrink, it is
				// clamped to the last index.
				if ( !this.IsItemScrollingRequired )
					this.itemScrollPosition = 0;
				else if ( this.itemScrollPosition >= this.VisibleItems.Count )
					this.itemScrollPosition = this.VisibleItems.Count -1;				

				return this.itemScrollPosition;
			}
			set
			{
				if ( this.itemScrollPosition != value )
				{
					// A negative value clamps to 0. A value at or past the row count is ignored
					// entirely.
					if ( value < 0 )
					{
						this.itemScrollPosition = 0;
					}
					else if ( value >= this.VisibleItemsManager.RowHeights.Count )
					{
						return;
					}
					else
					{
						this.itemScrollPosition = value;
					}

					// Only this group's element is refreshed. Scroll callers that need more dirty
					// the whole control themselves.
					UIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement( this );

					if ( groupElement != null )
						groupElement.DirtyChildElements( true );
				}
			}
		}

		#endregion // ItemScrollPosition

		#region UpItemScrollButtonEnabledState

		// Gets whether the up scroll button in an item area should be enabled or disabled
		//
		internal bool UpItemScrollButtonEnabledState
		{
			get 
			{
				return this.ItemScrollPosition > 0;
			}
		}

		#endregion // UpItemScrollButtonEnabledState

		#region DownItemScrollButtonEnabledState

		// Gets whether the down scroll button in an item area should be enabled or disabled
		//
		internal bool DownItemScrollButtonEnabledState
		{
			get 
			{
				if ( this.IsLastItemFullyVisible )
					return false;

				// Scrolling down is allowed until the position reaches the last row, unless the
				// last item already fits.
				return this.ItemScrollPosition < this.VisibleItemsManager.RowHeights.Count - 1;
			}
		}

		#endregion // DownItemScrollButtonEnabledState

		#region IsLastItemFullyVisible

		internal bool IsLastItemFullyVisible
		{
			get
			{
				if ( this.ExplorerBar == null || UltraExplorerBarUtility.GetGroupUIElement( this ) == null )
					return false;

				// explorerbar style doesn't use item scrolling so all the elements should be there
				//
				if ( this.ExplorerBar.IsExplorerBarStyle )
					return false;
				
				if ( this.VisibleItemsManager.VisibleItems.Count == 0 )
					return false;

				UltraExplorerBarItem item = this.VisibleItemsManager.VisibleItems[ this.VisibleItemsManager.VisibleItems.Count - 1 ] as UltraExplorerBarItem;

				return item.IsFullyVisible( this.ItemScrollPosition );
			}
		}


		#endregion // IsLastItemFullyVisible
		
		#region UltraExplorerBarGroupHeaderUIElement

		internal UltraExplorerBarGroupHeaderUIElement UltraExplorerBarGroupHeaderUIElement
		{
			get
			{
				if ( this.ExplorerBar == null || this.UIElement == null )
					return null;

                return this.UIElement.GetDescendant(
                    typeof(UltraExplorerBarGroupHeaderUIElement)) as UltraExplorerBarGroupHeaderUIElement;
			}
		}

		#endregion // UltraExplorerBarGroupHeaderUIElement

		#region IsDropHighlightGroup

		// Gets whether the group is the drop target of the current group drag operation
		//
		internal bool IsDropHighlightGroup
		{
			get
			{
				if ( this.ExplorerBar == null )
					return false;

				return this.ExplorerBar.isInDragOperation && 
					this.ExplorerBar.GroupDragDropInfo.DropGroup == this;
			}
		}
		#endregion // IsDropHighlightGroup
		
		#region ToolTipTextResolved

		internal string ToolTipTextResolved
		{
			get
			{
				if ( !this.SettingsResolved.ShowToolTips || !this.EnabledResolved )
					return string.Empty;

				// An empty tool tip falls back to the group text. Disabled groups and groups with
				// tool tips turned off show none.
				if (  this.ToolTipText != null &&
					this.ToolTipText != string.Empty)
					return this.ToolTipText;
				else
					return this.Text;
			}
		}
		#endregion // ToolTipTextResolved

		#region DefaultItemStyle

		// AS 10/23/06 BR16849
		//
		internal ItemStyle DefaultItemStyle
		{
			get
			{
				if ( this.ExplorerBar == null )
					return ItemStyle.Button;

				// The item style comes from the group's setting, then the control's, then the
				// per-control default.
				if ( this.ItemSettings.Style != ItemStyle.Default )
					return this.ItemSettings.Style;

				if ( this.ExplorerBar.ItemSettings.Style != ItemStyle.Default )
					return this.ExplorerBar.ItemSettings.Style;

				return UltraExplorerBarUtility.GetDefaultItemStyle( this.ExplorerBar );
			}
		}
		#endregion // DefaultItemStyle

		#region VisibleResolved
		/// <summary>
		/// Resolved visibility based on the Group and ExplorerBar.
		/// </summary>
		internal bool VisibleResolved
		{
			get  
			{
				if ( this.ExplorerBar == null )
					return false;

				if (this.ExplorerBar.IsDesignMode)
					return true;

				return this.ExplorerBar.Visible && this.visible;
			}
		}
		#endregion // VisibleResolved

		#region ItemAreaWidth
		/// <summary>
		/// Returns the width of the group's ItemArea
		/// </summary>
		internal int ItemAreaWidth
		{
			get 
			{
				Margins outerMargins = this.SettingsResolved.ItemAreaOuterMargins;
				Margins innerMargins = this.SettingsResolved.ItemAreaInnerMargins;

				// For example, a width of 200 with inner margins 2+2, outer margins 3+3 and a
				// 1-pixel border on each side gives 200 - 10 - 2 = 188.
				int offset = innerMargins.Left + outerMargins.Left;
				int offset2 = innerMargins.Right + outerMargins.Right;

				int width = this.Width - ( offset + offset2 );

				// JJD 12/11/01
				// take border widths into account
				//
				UIElementBorderStyle itemAreaBorderStyle = this.SettingsResolved.BorderStyleItemArea;
				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( itemAreaBorderStyle );
				width -= borderWidths.Left + borderWidths.Right;
		
				return width;
			}
		}
		#endregion // ItemAreaWidth

		#region IsBeingRepositioned
		
		internal bool IsBeingRepositioned
		{
			get
			{
				return this.isBeingRepositioned;
			}
			set
			{
				this.isBeingRepositioned = value;
			}
		}

		#endregion // IsBeingRepositioned

		#region UIElementForEditing
		/// <summary>
		/// Returns the object's UIElement object
		/// </summary>
		internal GroupUIElement UIElementForEditing
		{
			get
			{
				if (this.ExplorerBar == null)
					return null;

				if (!this.ExplorerBar.IsOutlookNavigationPaneStyle)
					return this.UIElement;

                // SSP 5/22/07 BR22825
                // In OL XP style, the group header is not visible if the group is not selected.
                // 
                if ( !this.Selected )
                    return null;

                return this.ExplorerBar.NavigationCurrentGroupAreaUIElement;
			}
		}

		#endregion // UIElementForEditing

		#region IsItemScrollingRequired

		/// <summary>
		/// When ItemStyle.Listbar is used a scroll bar is displayed adjacent to the item area when all items can not be seen.
		/// </summary>
		internal bool IsItemScrollingRequired
		{
			get
			{
				if ( this.VisibleItems.Count == 0 )
					return false;

				int lastItemBottom = this.VisibleItems[ this.VisibleItems.Count - 1 ].VirtualRect.Bottom;

				// Scrolling is needed when the last item's bottom lies below the item area height.
				return lastItemBottom > this.ItemAreaHeight; 
			}
		}

		#endregion // IsItemScrollingRequired

		#region ExpandedResolved
		/// <summary>
		/// Returns whether the group is expanded using the resolved properties
		/// </summary>
		internal bool ExpandedResolved 
		{
			get
			{
				// we'll read from the property if we are not in listbar arstyle.  if we are in listbarstyle
				// we'll consider the active group to be the expanded group since whenever we make a group
				// expanded, we fire the notifications
				if ( this.ExplorerBar == null || this.ExplorerBar.Style == UltraExplorerBarStyle.ExplorerBar )
					return this.expanded;

				return this.Selected;
			}
		}
		#endregion // ExpandedResolved
		#endregion // Internal Properties

		#region Private Methods

		#region DoesHeaderHeightChangeWithState

		// AS 10/23/06 BR16849
		//
		internal bool DoesHeaderHeightChangeWithState( GroupHeaderState state )
		{
			// These are the appearance flags that can change text or image size, and so the
			// header's height.
			const AppearancePropFlags metricsChangingProps = AppearancePropFlags.FontData | 
				AppearancePropFlags.Image | AppearancePropFlags.FontBold |
				AppearancePropFlags.FontItalic | AppearancePropFlags.FontStrikeout | 
				AppearancePropFlags.FontUnderline | AppearancePropFlags.FontSizeDelta;

			UltraExplorerBarGroupAppearances groupAppearances = null;

            UltraExplorerBar explorerBar = this.ExplorerBar;

			// The loop checks four appearance sets: the control's small (1), the control's large
			// (2), the group's small (3) and the group's large (4). Passes 1 and 2 are skipped
			// when the group has no control.
			for(int i = 1; i <= 4;i++)
			{
                if (explorerBar != null || (i != 1 && i != 2))
				{
					if(i == 1)
						groupAppearances = explorerBar.GroupSettings.AppearancesSmall;
					else if(i  == 2)
						groupAppearances = explorerBar.GroupSettings.AppearancesLarge;
					else if(i  == 3)
						groupAppearances = this.Settings.AppearancesSmall;
					else
						groupAppearances = this.Settings.AppearancesLarge;

					// The method returns true as soon as any of the four sets gives the requested
					// state an appearance that sets a size-affecting property.
					switch(state)
					{
						case GroupHeaderState.HotTracking:
						{
							// the header height changes if the appearance specifies a size affecting property
							//
							if ( groupAppearances.HasHeaderHotTrackAppearance &&
								groupAppearances.HeaderHotTrackAppearance.HavePropertiesBeenSet( metricsChangingProps ))
								return true;

							break;
						}
						case GroupHeaderState.Active:
						{
							// the header height changes if the appearance specifies a size affecting property
							//
							if ( groupAppearances.HasActiveHeaderAppearance &&
								groupAppearances.ActiveHeaderAppearance.HavePropertiesBeenSet( metricsChangingProps ))
								return true;

							break;
						}
						case GroupHeaderState.Selected:
						{
							// the header height changes if the appearance specifies a size affecting property
							//
							if ( groupAppearances.HasSelectedHeaderAppearance &&
								groupAppearances.SelectedHeaderAppearance.HavePropertiesBeenSet( metricsChangingProps ))
								return true;

							break;
						}
					}
				}
			}

			return false;
		}
		#endregion // DoesHeaderHeightChangeWithState

		#region ContainerControlResizedEventHandler

		private EventHandler ContainerControlResizedEventHandler
		{
			get
			{
				if ( this.containerControlResizeEventHandler == null )
					this.containerControlResizeEventHandler = new EventHandler( this.OnContainerControlResized );
				
				return this.containerControlResizeEventHandler;
			}
		}
		#endregion // ContainerControlResizedEventHandler

		#endregion // Private Methods
        
		#region Public Methods

			#region Clone
		/// <summary>
		/// Returns a copy of this object
		/// </summary>
		/// <returns></returns>
		public UltraExplorerBarGroup Clone()
		{
			// Built through the key constructor, so the copy has no parent collection or container
			// control. Items and settings are deep-copied.
			UltraExplorerBarGroup copy = new UltraExplorerBarGroup(this.Key);
			copy.columnsSpanned			= this.columnsSpanned;


			copy.enabled				= this.enabled;
			copy.expanded				= this.expanded;

            if (this.items != null)
			{
				foreach(UltraExplorerBarItem item in this.items)
					copy.Items.Add(item.Clone());
			}

            if (this.itemSettings != null)
				copy.itemSettings = this.itemSettings.Clone();

            if (this.settings != null)
				copy.settings = this.settings.Clone();


			// The tag is copied by reference.
			copy.tagValue				= this.tagValue;
			copy.text					= this.text;
			copy.toolTipText			= this.toolTipText;
			copy.visible				= this.visible;

			return copy;

		}
		#endregion // Clone

			#region EnsureGroupInView
			/// <summary>
			/// Causes the object to be come visible. If the object is in ExplorerBarStyle, the ExplorerBar will scroll so the group is in view. If the group is in a different style, the group will become selected.
			/// </summary>
			public void	 EnsureGroupInView()
			{
				this.InternalEnsureGroupInView( false );
			}
			#endregion // EnsureGroupInView
			#region EnsureGroupHeaderInView

			// SSP 5/22/07 BR22825
			// 

			/// <summary>
			/// If the object is in ExplorerBarStyle, and the ExplorerBar is currently scrolled, 
			/// the ExplorerBar will scroll so the group header (caption) is entirely in view. 
			/// Otherwise the group will become selected.
			/// </summary>
			public void	 EnsureGroupHeaderInView()
			{
				this.InternalEnsureGroupHeaderInView( false );
			}

			#endregion // EnsureGroupHeaderInView

			#region GetItemsByKey
			/// <summary>
			/// Returns an array of items based on the item's Key.
			/// </summary>
			/// <param name="key"></param>
			public UltraExplorerBarItem[] GetItemsByKey( string key )
			{
				System.Collections.ArrayList arrayList = new System.Collections.ArrayList( this.Items.Count );

				foreach( UltraExplorerBarItem item in this.Items )
				{
					if ( item.Key == key )
						arrayList.Add( item );
				}

				// Returns null, not an empty array, when no item has the key.
				if ( arrayList.Count > 0 )
				{
					arrayList.TrimToSize();
					return arrayList.ToArray(typeof(UltraExplorerBarItem)) as UltraExplorerBarItem[];
				}

				return null;

			}
			#endregion // GetItemsByKey	

			#region Rename

		/// <summary>
		/// If in OutlookNavigationPaneStyle, makes the group selected and then puts the editor into edit mode if a text editor is provided.
		/// Otherwise scrolls the ExplorerBar so the group header is visible and then puts the editor into edit mode if a text editor is provided.
		/// </summary>
		public void Rename()
		{
			// Groups that cannot be activated, or have no control, cannot be renamed.
			if (this.ExplorerBar == null || !this.IsActivateable)
				return;

			// JJD 1/21/02
			// exit edit mode first 
			//
			if (this.ExplorerBar.IsInEditMode)
				this.ExplorerBar.ExitEditMode();

			EmbeddableEditorBase editor = this.SettingsResolved.Editor;

			// The group is brought into view or selected first, so its header element exists
			// before the editor is looked up.
			this.EnsureGroupInView();

			if ( this.UIElementForEditing == null )
				return;

			EmbeddableUIElementBase e	= this.UIElementForEditing.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

			if ( e == null )
				return;

			// JJD 1/21/02
			// Make the selected group the active group
			//
			this.ExplorerBar.ActiveGroup = this;

			// Hook into the editor's events so we know when to resort and item
			//
			this.ExplorerBar.HookIntoEditorEvents(editor);

			editor.EnterEditMode(e);
		}
			#endregion // Rename

			#region ResolveItemAreaAppearance

		/// <summary>
		/// Resolves the Item Area appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isHotTracking"></param>
		/// <param name="isActive"></param>
		/// <param name="isSelected"></param>
		/// <param name="largeImages"></param>
		/// <param name="innerArea">...</param>
		public void ResolveItemAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool innerArea )
		{
			this.ResolveItemAreaAppearanceHelper(ref appearance, ref requestedProps, isHotTracking, isActive, isSelected, largeImages, innerArea);
		}
		/// <summary>
		/// Resolves the Item Area appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isHotTracking"></param>
		/// <param name="isActive"></param>
		/// <param name="isSelected"></param>
		/// <param name="largeImages"></param>		
		public void ResolveItemAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isActive, bool isSelected, bool largeImages )
		{
			this.ResolveItemAreaAppearanceHelper( ref appearance, ref requestedProps, isHotTracking, isActive, isSelected, largeImages, true );
		}

		/// <summary>
		/// Resolves the Item Area appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isHotTracking"></param>
		/// <param name="isActive"></param>
		/// <param name="isSelected"></param>		
		public void ResolveItemAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isActive, bool isSelected )
		{			
			this.ResolveItemAreaAppearanceHelper( ref appearance, ref requestedProps, isHotTracking, isActive, isSelected, this.IsDisplayingLargeImages, true );
		}

		/// <summary>
		/// Resolves the Item Area appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isHotTracking"></param>
		/// <param name="isActive"></param>
		public void ResolveItemAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isActive )		
		{
			this.ResolveItemAreaAppearanceHelper( ref appearance, ref requestedProps, isHotTracking, isActive, this.Selected, this.IsDisplayingLargeImages, true );
		}

		
		/// <summary>
		///  Resolves the Item Area appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isHotTracking"></param>
		public void ResolveItemAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking )
		{
			this.ResolveItemAreaAppearanceHelper( ref appearance, ref requestedProps, isHotTracking, this.Active, this.Selected, this.IsDisplayingLargeImages, true );
		}

		/// <summary>
		/// Resolves the Item Area appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		public void ResolveItemAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveItemAreaAppearanceHelper( ref appearance, ref requestedProps, this.IsItemAreaHotTracking, this.Active, this.Selected, this.IsDisplayingLargeImages, true );
		}

			#endregion // ResolveItemAreaAppearance
			#region ResolveHeaderAppearance

		/// <summary>
		/// Resolves the Header appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isEditing"></param>
		/// <param name="isHotTracking"></param>
		/// <param name="isActive"></param>
		/// <param name="isSelected"></param>
		/// <param name="largeImages"></param>
		/// <param name="isNavigationPaneHeader">...</param>
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool isNavigationPaneHeader)
		{
			this.ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader);
		}

		/// <summary>
		/// Resolves the Header appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isEditing"></param>
		/// <param name="isHotTracking"></param>
		/// <param name="isActive"></param>
		/// <param name="isSelected"></param>
		/// <param name="largeImages"></param>		
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages)
		{
			this.ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isSelected, largeImages);
		}

		/// <summary>
		/// Resolves the Header appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isEditing"></param>
		/// <param name="isHotTracking"></param>
		/// <param name="isActive"></param>
		/// <param name="isSelected"></param>
		
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isSelected ) 
		{
			this.ResolveHeaderAppearanceHelper( ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isSelected, this.IsDisplayingLargeHeaderImages );
		}

		/// <summary>
		/// Resolves the Header appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isEditing"></param>
		/// <param name="isHotTracking"></param>
		/// <param name="isActive"></param>
		
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive )
		{
			this.ResolveHeaderAppearanceHelper( ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, this.Selected, this.IsDisplayingLargeHeaderImages );
		}

		/// <summary>
		/// Resolves the Header appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isEditing"></param>
		/// <param name="isHotTracking"></param>
		
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking )			
		{
			this.ResolveHeaderAppearanceHelper( ref appearance, ref requestedProps, isEditing, isHotTracking, this.Active, this.Selected, this.IsDisplayingLargeHeaderImages );		
		}

		/// <summary>
		/// Resolves the Header appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isEditing"></param>
		
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing )
		{
			this.ResolveHeaderAppearanceHelper( ref appearance, ref requestedProps, isEditing, this.IsHeaderHotTracking, this.Active, this.Selected, this.IsDisplayingLargeHeaderImages );
		}

		/// <summary>
		/// Resolves the Header appearance.
		/// </summary>		
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>

		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveHeaderAppearanceHelper( ref appearance, ref requestedProps, this.IsInEditMode, this.IsHeaderHotTracking, this.Active, this.Selected, this.IsDisplayingLargeHeaderImages );
		}
			#endregion // ResolveHeaderAppearance

		#region ResolveNavigationOverflowButtonAppearance

		/// <summary>
		/// Resolves the navigation overflow button appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		public void ResolveNavigationOverflowButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearanceHelper(ref appearance, ref requestedProps, this.Settings, this.IsNavigationOverflowButtonHotTracking, false, this.Selected, this.ExplorerBar.UseLargeNavigationOverflowButtonImages, this.ExplorerBar, this);
		}
		#endregion // ResolveNavigationOverflowButtonAppearance 

			#region ResolveScrollButtonAppearance

		/// <summary>
		/// Resolves the scroll button appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isHotTracking"></param>
		/// <param name="largeImages"></param>
		public void ResolveScrollButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool largeImages )
		{
			this.ResolveScrollButtonAppearanceHelper( ref appearance, ref requestedProps, isHotTracking, largeImages );
		}

		/// <summary>
		/// Resolves the scroll button appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="isHotTracking"></param>
		public void ResolveScrollButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking )
		{
			bool largeImages = false;

			if ( this.ExplorerBar != null &&
				this.ExplorerBar.IsToolboxStyle &&
				this.IsDisplayingLargeHeaderImages)
				largeImages = true;

			if ( this.ExplorerBar != null &&
				this.ExplorerBar.IsListbarStyle &&
				this.IsDisplayingLargeImages)
				largeImages = true;

			this.ResolveScrollButtonAppearanceHelper( ref appearance, ref requestedProps, isHotTracking, largeImages );
		}

		/// <summary>
		/// Resolves the scroll button appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		public void ResolveScrollButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			bool largeImages = false;

			if ( this.ExplorerBar != null &&
				this.ExplorerBar.IsToolboxStyle &&
				this.IsDisplayingLargeHeaderImages)
				largeImages = true;

			if ( this.ExplorerBar != null &&
				this.ExplorerBar.IsListbarStyle &&
				this.IsDisplayingLargeImages)
				largeImages = true;

			this.ResolveScrollButtonAppearanceHelper( ref appearance, ref requestedProps, this.IsScrollButtonHotTracking, largeImages );
		}

			#endregion // ResolveScrollButtonAppearance

		#region Internal Methods

		#region AttachContainerControl

		internal void AttachContainerControl()
		{
			if ( this.containerControl != null )
			{
				this.containerControl.Resize += this.ContainerControlResizedEventHandler;
				this.containerControl.Initialize( this.ExplorerBar, this );
			}
		}

		#endregion // AttachContainerControl

		#region DestroyContainerControl

		internal void DestroyContainerControl()
		{
			if ( this.containerControl == null )
				return;

			try
			{
				try
				{
					this.containerControl.Resize -= this.ContainerControlResizedEventHandler;

					// This flag stops the control's removal handling from reacting while the
					// container is taken away. The finally block always clears it.
					this.ExplorerBar.IgnoreContainerControlRemoval = true;

					IDesignerHost designerHost = null;

					if ( this.ExplorerBar != null )
						designerHost = this.ExplorerBar.DesignerHost;

					this.ExplorerBar.Controls.Remove( this.containerControl );

					if ( designerHost != null )
						designerHost.DestroyComponent( this.containerControl );
				}
				catch ( Exception )
				{
					// failures while removing the container are ignored
				}
			}
			finally
			{
				this.ExplorerBar.IgnoreContainerControlRemoval = false;
			}

			// The field is cleared even when removal failed, so the group never keeps a
			// half-destroyed container.
			this.containerControl = null;
		}

		#endregion // DestroyContainerControl

		#region DetachContainerControl

		internal void DetachContainerControl()
		{
			if ( this.containerControl != null )
			{
				this.containerControl.Resize -= this.ContainerControlResizedEventHandler;
				// Detach leaves the control in place and only unlinks it from this group.
				this.containerControl.Initialize( null, null );
				this.containerControl = null;
			}
		}

		#endregion // DetachContainerControl

		#region Initialize

		internal void Initialize( UltraExplorerBarGroupsCollection groups )
		{
			this.PrimaryCollection = groups;

			// Collections built during deserialization are bound to this group, and this group to
			// its collection, here rather than at creation.
			if ( this.items != null )
			{
				this.items.Initialize( this );
				this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( this.settings != null )
			{
				this.settings.Initialize( this );
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// hook up the deserialized container control by its name
			//
			if ( this.containerControlName.Length > 0 )
			{
				// The name lookup needs the control's child controls. Without an ExplorerBar the
				// name is kept for a later call.
				if ( this.ExplorerBar == null )
					return;

				foreach ( Control control in this.ExplorerBar.Controls )
				{
					if ( control.Name == this.containerControlName && control is UltraExplorerBarContainerControl )
					{
						if ( this.containerControl != null )
							this.containerControl.Resize -= this.ContainerControlResizedEventHandler;

						this.containerControl = control as UltraExplorerBarContainerControl;
						this.containerControl.Initialize( this.ExplorerBar, this );
						this.containerControl.Resize += this.ContainerControlResizedEventHandler;
						break;
					}
				}

				// The name is cleared whether or not a match was found, so the lookup runs only
				// once.
				this.containerControlName = string.Empty;
			}
		}

		#endregion // Initialize

		#region InitializeContainerControl

		internal void InitializeContainerControl()
		{
			if ( this.containerControl != null )
				this.containerControl.Initialize( this.ExplorerBar, this );
		}

		#endregion // InitializeContainerControl

		#region InternalEnsureGroupHeaderInView

		internal void InternalEnsureGroupHeaderInView( bool explorerBarStyleOnly )
		{
			if ( this.ExplorerBar == null )
				return;

			if ( !this.ExplorerBar.IsExplorerBarStyle )
			{
				if ( explorerBarStyleOnly )
					return;

				this.ExplorerBar.SelectedGroup = this;
				return;
			}

			if ( this.ExplorerBar.UIElement == null )
				return;

			// An empty virtual rect means layout has not run yet, so there is nothing to scroll
			// to.
			if ( this.virtualRect == Rectangle.Empty )
				return;

			Rectangle controlRect = this.ExplorerBar.UIElement.RectInsideBorders;

			GroupAreaUIElement groupArea = this.ExplorerBar.UIElement.GetDescendant( typeof( GroupAreaUIElement ) ) as GroupAreaUIElement;

			if ( groupArea == null )
				return;

			Rectangle groupAreaRect = groupArea.RectInsideBorders;
			groupAreaRect.Offset( 0, this.ExplorerBar.MarginsResolved.Top );

			Rectangle groupRect = this.virtualRect;
			groupRect.Offset( 0, groupAreaRect.Top + this.ExplorerBar.MarginsResolved.Top );

			// the header is scrolled above the visible area
			//
			if ( groupRect.Top - this.ExplorerBar.ScrollPosition - this.ExplorerBar.MarginsResolved.Top < groupAreaRect.Top )
			{
				this.ExplorerBar.ResetScrollbarMetrics();
				this.ExplorerBar.ScrollPosition = groupRect.Top - groupAreaRect.Top - this.ExplorerBar.MarginsResolved.Top;
				return;
			}

			// the header is scrolled below the visible area
			//
			if ( groupRect.Top + this.HeaderHeight - this.ExplorerBar.ScrollPosition > controlRect.Bottom )
			{
				this.ExplorerBar.ResetScrollbarMetrics();
				this.ExplorerBar.ScrollPosition = groupRect.Top + this.HeaderHeight - groupAreaRect.Bottom;
			}
		}

		#endregion // InternalEnsureGroupHeaderInView

		#region InternalEnsureGroupInView

		internal void InternalEnsureGroupInView( bool explorerBarStyleOnly )
		{
			if ( this.ExplorerBar == null )
				return;

			if ( !this.ExplorerBar.IsExplorerBarStyle )
			{
				if ( explorerBarStyleOnly )
					return;

				this.ExplorerBar.SelectedGroup = this;
				return;
			}

			if ( this.ExplorerBar.UIElement == null )
				return;

			if ( this.VirtualRect == Rectangle.Empty )
				return;

			Rectangle controlRect = this.ExplorerBar.UIElement.RectInsideBorders;

			GroupAreaUIElement groupArea = this.ExplorerBar.UIElement.GetDescendant( typeof( GroupAreaUIElement ) ) as GroupAreaUIElement;

			if ( groupArea == null )
				return;

			Rectangle groupAreaRect = groupArea.RectInsideBorders;
			groupAreaRect.Offset( 0, this.ExplorerBar.MarginsResolved.Top );

			Rectangle groupRect = this.virtualRect;
			groupRect.Offset( 0, groupAreaRect.Top );

			// A group already fully inside the control needs no scroll.
			if ( controlRect.Contains( groupRect ) )
				return;

			int groupHeight = this.virtualRect.Height;

			// The trailing bottom margins are left out of the fit test, so a group that fits apart
			// from its margins is still shown whole.
			if ( this.Expanded )
				groupHeight -= this.SettingsResolved.ItemAreaInnerMargins.Bottom + this.SettingsResolved.ItemAreaOuterMargins.Bottom;

			int scrollPosition = this.ExplorerBar.ScrollPosition;

			// Groups above the view scroll to their top. Groups below align their bottom with the
			// control's bottom, unless they are taller than the control, in which case their top
			// is shown.
			if ( groupRect.Top - this.ExplorerBar.ScrollPosition < controlRect.Top )
			{
				scrollPosition = groupRect.Top;
			}
			else if ( groupRect.Top - this.ExplorerBar.ScrollPosition + this.virtualRect.Height > controlRect.Bottom )
			{
				// if the group doesn't fit, show its top
				if ( groupHeight > controlRect.Height )
					scrollPosition = groupRect.Top;
				else
					scrollPosition = groupRect.Top - ( controlRect.Height - this.virtualRect.Height );
			}

			// The scroll position is written only when it changed, which avoids needless resets of
			// the scrollbar metrics.
			if ( scrollPosition != this.ExplorerBar.ScrollPosition )
			{
				this.ExplorerBar.ResetScrollbarMetrics();
				this.ExplorerBar.ScrollPosition = scrollPosition;
			}
		}

		#endregion // InternalEnsureGroupInView

		#region InternalNotifyPropChange

		internal void InternalNotifyPropChange( PropertyIds propId )
		{
			this.NotifyPropChange( propId );
		}

		#endregion // InternalNotifyPropChange

		#region InternalSetExpanded

		internal void InternalSetExpanded( bool expanded )
		{
			// This sets the field directly, with no events, notifications or cache updates.
			this.expanded = expanded;
		}

		#endregion // InternalSetExpanded

		#region OnItemsCollectionSorted

		internal void OnItemsCollectionSorted()
		{
			this.VisibleItemsManager.VisibleItemsDirty = true;
		}

		#endregion // OnItemsCollectionSorted

		#region Reset

		internal void Reset()
		{
			this.ResetColumnsSpanned();
			this.ResetEnabled();
			this.ResetExpanded();
			this.ResetItems();
			this.ResetItemSettings();
			this.ResetKey();
			this.ResetSettings();
			this.ResetTag();
			this.ResetText();
			this.ResetToolTipText();
			this.ResetVisible();
		}

		#endregion // Reset

		#region ShouldSerialize

		internal bool ShouldSerialize()
		{
			return this.ShouldSerializeColumnsSpanned() ||
				this.ShouldSerializeEnabled() ||
				this.ShouldSerializeExpanded() ||
				this.ShouldSerializeItems() ||
				this.ShouldSerializeItemSettings() ||
				this.ShouldSerializeKey() ||
				this.ShouldSerializeSettings() ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeText() ||
				this.ShouldSerializeToolTipText() ||
				this.ShouldSerializeVisible();
		}

		#endregion // ShouldSerialize

		#endregion // Internal Methods

			#region ResolveItemAreaAppearanceHelper

		/// <summary>
		/// Item-area resolution checks its sources from most to least specific: hot-track, active,
		/// selected, item area, group, control, then defaults. Each phase clears the flags it
		/// fills, so the first source to supply a property wins. When requestedProps reaches zero,
		/// every later phase is skipped.
		/// </summary>
		internal void ResolveItemAreaAppearanceHelper( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool innerArea )
		{
			// HotTrackAppearance phase
			//          
			if ( isHotTracking && requestedProps != 0 )
			{
				this.ResolveItemAreaAppearancePhase(GroupItemAreaAppearanceResolutionPhase.HotTrack, 
					ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea );
			}

			// Active Appearance phase
			if ( isActive && requestedProps != 0 )
			{
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Active, 
					ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea );
			}
   
			// Selected Appearance phase
			if ( isSelected && requestedProps != 0 )
			{
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Selected, 
					ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea );
			}

			// ItemArea Appearance phase
			if ( innerArea && requestedProps != 0 )
			{
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.ItemArea, 
					ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea );
			}

			// Group Appearance phase
			if ( requestedProps != 0 )
			{
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Group,						 
					ref appearance, ref requestedProps, this.Settings, isHotTracking, isActive, isSelected, largeImages, innerArea );
			}
			// Control AreaAppearance phase
			if ( requestedProps != 0 && this.ExplorerBar != null )
			{
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Control,
					ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, largeImages, innerArea );
			}

			// Final phase - set any remaining propId's to their defaults
			//
			if ( requestedProps != 0 )
			{
				this.ResolveItemAreaAppearancePhase( GroupItemAreaAppearanceResolutionPhase.Final,						 
					ref appearance, ref requestedProps, null, isHotTracking, isActive, isSelected, largeImages, innerArea );
			}			
		}

		#endregion // ResolveItemAreaAppearanceHelper

		#region ResolveItemAreaAppearancePhase
		internal void ResolveItemAreaAppearancePhase(GroupItemAreaAppearanceResolutionPhase phase,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraExplorerBarGroupSettings settings, 
			bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool innerArea )
		{
			UltraExplorerBarGroupAppearances groupAppearances = null;

            if ( settings != null )
			{
				groupAppearances = ( largeImages ) ? settings.AppearancesLarge : settings.AppearancesSmall;
			}

			switch ( phase )
			{
				case GroupItemAreaAppearanceResolutionPhase.HotTrack:
				{
					if ( isHotTracking && groupAppearances.HasHotTrackAppearance && requestedProps != 0 )
					{
						groupAppearances.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );																
					}
				}
					break;
				case GroupItemAreaAppearanceResolutionPhase.Active:
				{
					if ( isActive && groupAppearances.HasActiveAppearance && requestedProps != 0 )
					{
						groupAppearances.ActiveAppearance.MergeData( ref appearance, ref requestedProps );																
					}
				}
					break;
				case GroupItemAreaAppearanceResolutionPhase.Selected:
				{
					if ( isSelected && groupAppearances.HasSelectedAppearance && requestedProps != 0 )
					{
						groupAppearances.SelectedAppearance.MergeData( ref appearance, ref requestedProps );																
					}
				}
					break;
				case GroupItemAreaAppearanceResolutionPhase.ItemArea:
				{
					if ( innerArea && requestedProps != 0 && groupAppearances.HasItemAreaAppearance == true )
					{
						groupAppearances.ItemAreaAppearance.MergeData( ref appearance, ref requestedProps );																
					}
				}
					break;
				case GroupItemAreaAppearanceResolutionPhase.Group:
				{
					if ( requestedProps != 0 )
						groupAppearances.Appearance.MergeData( ref appearance, ref requestedProps );

				}
					break;
				case GroupItemAreaAppearanceResolutionPhase.Control:
				{
					// first, hottrack, if applicable
					if ( isHotTracking == true )
					{
						if ( groupAppearances.HasHotTrackAppearance && requestedProps != 0 )
							groupAppearances.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );					

						if ( largeImages && requestedProps != 0 )
							this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea );
					}

					// second, active if applicable
					if ( isActive )
					{
						if ( groupAppearances.HasActiveAppearance && requestedProps != 0 )
							groupAppearances.ActiveAppearance.MergeData( ref appearance, ref requestedProps );	

						if ( largeImages && requestedProps != 0 )
							this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea );
					}

					// third, Selected if applicable
					if ( isSelected )
					{
						if ( groupAppearances.HasSelectedAppearance && requestedProps != 0 )
							groupAppearances.SelectedAppearance.MergeData( ref appearance, ref requestedProps );	

						if ( largeImages && requestedProps != 0 )
							this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea );
					}

					// fourth, ItemArea if applicable
					if ( innerArea )
					{
						if ( groupAppearances.HasItemAreaAppearance && requestedProps != 0 )
							groupAppearances.ItemAreaAppearance.MergeData( ref appearance, ref requestedProps );

						if ( largeImages && requestedProps != 0 )
							this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea );
					}

					// last , general
					if ( groupAppearances.HasAppearance && requestedProps != 0 )
						groupAppearances.Appearance.MergeData( ref appearance, ref requestedProps );

					if ( largeImages && requestedProps != 0 )
						this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, isActive, isSelected, false, innerArea );

					// the image settings of the control's appearance are not applied to the group
					//
					bool imageRequested   = ( requestedProps & AppearancePropFlags.Image ) != 0;
					bool imageBackgroundRequested = ( requestedProps & AppearancePropFlags.ImageBackground ) != 0;					

					requestedProps = requestedProps & ~AppearancePropFlags.Image;
					requestedProps = requestedProps & ~AppearancePropFlags.ImageBackground;

                    if ( this.ExplorerBar != null )
						this.ExplorerBar.Appearance.MergeData( ref appearance, ref requestedProps );


					if(imageRequested)
						requestedProps = requestedProps | AppearancePropFlags.Image;

					if ( imageBackgroundRequested )
						requestedProps = requestedProps | AppearancePropFlags.ImageBackground;

				}
					break;
				case GroupItemAreaAppearanceResolutionPhase.Final:
				{
					if ( requestedProps != 0 )
					{
                        if ( this.ExplorerBar != null)
						{
                          
							// In the XP and Office2000 view styles the item area is opaque by
							// default. It becomes transparent when a BackColor was already merged
							// or the group hosts a container control, so the container paints its
							// own background.
							if ( this.ExplorerBar.IsViewStyleXP
								|| this.ExplorerBar.IsViewStyleOffice2000 )
							{
								Alpha defaultAlpha = Alpha.Opaque;

								if ( appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
									|| this.SettingsResolved.Style == GroupStyle.ControlContainer )
									defaultAlpha = Alpha.Transparent;

								UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, defaultAlpha ); 							
							}
							else if ( this.ExplorerBar.IsViewStyleExplorerBar && 
								( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
								false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								// the inner item area uses the themed group fill color and the
								// outer area uses the themed group border color
								if ( innerArea )
									appearance.BackColor = UltraExplorerBarUtility.GetThemedGroupFillColor( this.ExplorerBar );
								else
									appearance.BackColor = UltraExplorerBarUtility.GetThemedGroupBorderColor( this.ExplorerBar );

								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}
						} 

                        // A missing control falls through to the ExplorerBar-style defaults,
                        // matching how the header and scroll button Final phases treat null.
                        if ( this.ExplorerBar == null || this.ExplorerBar.IsViewStyleExplorerBar )
						{
							this.ResolveRemainingItemAreaAppearanceDefaults_XPExplorerBar( ref appearance, ref requestedProps, innerArea );
						}
						else if ( this.ExplorerBar.IsViewStyleXP )
						{
							this.ResolveRemainingItemAreaAppearanceDefaults_XP( ref appearance, ref requestedProps, innerArea );
						}
						else if ( this.ExplorerBar.IsViewStyleOffice2000 )
						{
							this.ResolveRemainingItemAreaAppearanceDefaults_Office2000( ref appearance, ref requestedProps, innerArea );							
						}
						else if ( this.ExplorerBar.IsViewStyleOffice2003 )
						{
							this.ResolveRemainingItemAreaAppearanceDefaults_Office2003( ref appearance, ref requestedProps, innerArea );
						}
					}
				}
					break;

			}

			// we always want to resolve the default appearances also, since 
			// any one of the properties may still be requested, and the root
			// control may contain settings for things like cursor...
			//
			if ( phase != GroupItemAreaAppearanceResolutionPhase.Control 
				&& phase != GroupItemAreaAppearanceResolutionPhase.Final )
			{
				if ( largeImages && requestedProps != 0 )
					this.ResolveItemAreaAppearancePhase( phase, ref appearance, ref requestedProps, settings, isHotTracking, isActive, isSelected, false, innerArea );			
			}
		}
		#endregion // ResolveItemAreaAppearancePhase

		#region ResolveHeaderAppearanceHelper

		internal void ResolveHeaderAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages)
		{
			this.ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isSelected, largeImages, false);
		}

		internal void ResolveHeaderAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool isNavigationPaneHeader)
		{
			this.ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isSelected, largeImages, true, isNavigationPaneHeader);
		}

		/// <summary>
		/// Every header resolution funnels through here, checking sources from most to least
		/// specific: editor, hot-track, active, selected, the group's own header, the control-wide
		/// group settings, and then style defaults. Each phase only fills properties still flagged
		/// in requestedProps, so whichever source runs first wins. Reordering these blocks changes
		/// which appearance takes priority.
		/// </summary>
		internal void ResolveHeaderAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool resolveCompletely, bool isNavigationPaneHeader )
		{
			// Editor first 
			//          
			if ( isEditing && requestedProps != 0 )
			{
				this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Edit, 
					ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader );
			}

			// HotTrack second
			//          
			if ( isHotTracking && requestedProps != 0 )
			{
				this.ResolveHeaderAppearancePhase(GroupHeaderAppearanceResolutionPhase.HotTrack, 
					ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader );
			}

			// Active third
			//          
			if ( isActive && requestedProps != 0 )
			{
				this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Active, 
					ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader );
			}
   
			// Selected fourth
			//
			if ( isSelected && requestedProps != 0 )
			{
				this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Selected, 
					ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader );
			}

			// Appearance fifth
			//
			if ( requestedProps != 0 )
			{
				this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Header,
					ref appearance, ref requestedProps, this.Settings, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader );
			}

			// AppearanceControl last
			//
			if ( requestedProps != 0 && this.ExplorerBar != null )
			{
				this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Control,
					ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader );
			}

			// finally, fill any property that's left unresolved locally and from the Group
			// References to "XP" in these methods are legacy, and applies to "Baseline" Theme.
			if ( requestedProps != 0 )
			{
				if ( resolveCompletely )
				{
					this.ResolveHeaderAppearancePhase( GroupHeaderAppearanceResolutionPhase.Final,						 
						ref appearance, ref requestedProps, null, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader );
				}
			}
		}
		#endregion // ResolveHeaderAppearanceHelper

		#region ResolveHeaderAppearancePhase
		/// <summary>
		/// A navigation pane header never takes the edit, hot-track, active or selected
		/// appearances. Forcing all four flags to false makes those phases no-ops and sends the
		/// Final phase down the plain header branch.
		/// </summary>
		internal void ResolveHeaderAppearancePhase(GroupHeaderAppearanceResolutionPhase phase,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraExplorerBarGroupSettings settings, 
			bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool isNavigationPaneHeader)
		{
            if (true == isNavigationPaneHeader)
            {
                isEditing = false;
                isHotTracking = false;
                isActive = false;
                isSelected = false;
            }
            
			UltraExplorerBarGroupAppearances groupAppearances = null;

            if ( settings != null )
			{
				groupAppearances = ( largeImages ) ? settings.AppearancesLarge : settings.AppearancesSmall;
			}

			switch ( phase )
			{
				case GroupHeaderAppearanceResolutionPhase.Edit:
				{
					if ( isEditing && groupAppearances.HasEditAppearance && requestedProps != 0 )
					{
						groupAppearances.EditAppearance.MergeData( ref appearance, ref requestedProps );																
					}
				}
					break;
				case GroupHeaderAppearanceResolutionPhase.HotTrack:
				{
					if ( isHotTracking && groupAppearances.HasHeaderHotTrackAppearance && requestedProps != 0 )
					{
						groupAppearances.HeaderHotTrackAppearance.MergeData( ref appearance, ref requestedProps );																
					}
				}
					break;
				case GroupHeaderAppearanceResolutionPhase.Active:
				{
					if ( isActive && groupAppearances.HasActiveHeaderAppearance && requestedProps != 0 )
					{
						groupAppearances.ActiveHeaderAppearance.MergeData( ref appearance, ref requestedProps );																
					}
				}
					break;
				case GroupHeaderAppearanceResolutionPhase.Selected:
				{
					if ( isSelected && groupAppearances.HasSelectedHeaderAppearance && requestedProps != 0 )
					{
						groupAppearances.SelectedHeaderAppearance.MergeData( ref appearance, ref requestedProps );																
					}
				}
					break;
				case GroupHeaderAppearanceResolutionPhase.Header:
				{
					if ( requestedProps != 0 )
					{
						if (isNavigationPaneHeader == true)
						{
							groupAppearances.NavigationPaneHeaderAppearance.MergeData( ref appearance, ref requestedProps );
						}
						else
						{
							groupAppearances.HeaderAppearance.MergeData( ref appearance, ref requestedProps );
						}
					}

				}
					break;
				case GroupHeaderAppearanceResolutionPhase.Control:
				{
					// thisSettings always comes from the control, whatever settings were passed
					// in. The small-image retries below therefore read the control-level small
					// appearances.
					UltraExplorerBarGroupSettings thisSettings = this.ExplorerBar.GroupSettings;
					
					// first, edit, if applicable
					//
                    if (settings != null)
					{
						groupAppearances = ( largeImages ) ? settings.AppearancesLarge : settings.AppearancesSmall;
					}

					if ( isEditing )
					{
						if ( groupAppearances.HasEditAppearance && requestedProps != 0 )
							groupAppearances.EditAppearance.MergeData( ref appearance, ref requestedProps );					

						// When large images are in use, a second pass with largeImages false lets
						// the small appearances supply whatever the large set left unset.
						if ( largeImages && requestedProps != 0 )
							this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, thisSettings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader );
					}

					// second, hottrack, if applicable
					if ( isHotTracking == true )
					{
						if ( groupAppearances.HasHeaderHotTrackAppearance && requestedProps != 0 )
							groupAppearances.HeaderHotTrackAppearance.MergeData( ref appearance, ref requestedProps );					

						if ( largeImages && requestedProps != 0 )
							this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, thisSettings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader );
					}

					// third, active if applicable
					if ( isActive )
					{
						if ( groupAppearances.HasActiveHeaderAppearance && requestedProps != 0 )
							groupAppearances.ActiveHeaderAppearance.MergeData( ref appearance, ref requestedProps );	

						if ( largeImages && requestedProps != 0 )
							this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, thisSettings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader );
					}

					// fourth, Selected if applicable
					if ( isSelected )
					{
						if ( groupAppearances.HasSelectedHeaderAppearance && requestedProps != 0 )
							groupAppearances.SelectedHeaderAppearance.MergeData( ref appearance, ref requestedProps );	

						if ( largeImages && requestedProps != 0 )
							this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, thisSettings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader );
					}

					if (isNavigationPaneHeader == true)
					{
						if ( groupAppearances.HasNavigationPaneHeaderAppearance && requestedProps != 0 )
							groupAppearances.NavigationPaneHeaderAppearance.MergeData( ref appearance, ref requestedProps );

						if ( largeImages && requestedProps != 0 )
							this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, thisSettings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader );
					}
					else
					{
						// Header if applicable
						if ( groupAppearances.HasHeaderAppearance && requestedProps != 0 )
							groupAppearances.HeaderAppearance.MergeData( ref appearance, ref requestedProps );

						if ( largeImages && requestedProps != 0 )
							this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, thisSettings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader );
					}

					// the image settings of the control's appearance are not applied to the group header
					//
					bool imageRequested   = ( requestedProps & AppearancePropFlags.Image ) != 0;
					bool imageBackgroundRequested = ( requestedProps & AppearancePropFlags.ImageBackground ) != 0;					

					requestedProps = requestedProps & ~AppearancePropFlags.Image;
					requestedProps = requestedProps & ~AppearancePropFlags.ImageBackground;

                    if ( null != this.ExplorerBar )
						this.ExplorerBar.Appearance.MergeData( ref appearance, ref requestedProps );


					if ( imageRequested )
						requestedProps = requestedProps | AppearancePropFlags.Image;

					if (imageBackgroundRequested)
						requestedProps = requestedProps | AppearancePropFlags.ImageBackground;
				}
					break;
				case GroupHeaderAppearanceResolutionPhase.Final:
				{
					if ( requestedProps != 0 )
					{
						// always resolve all the defaults first that are the same regardless of style
						this.ResolveRemainingHeaderAppearanceDefaults_All(ref appearance, ref requestedProps);

                        if ( null == this.ExplorerBar || this.ExplorerBar.IsViewStyleExplorerBar )
						{
							this.ResolveRemainingHeaderAppearanceDefaults_XPExplorerBar( ref appearance, ref requestedProps );
						}
						else if ( this.ExplorerBar.IsViewStyleXP )
						{
							this.ResolveRemainingHeaderAppearanceDefaults_XP( ref appearance, ref requestedProps );
						}
						else if ( this.ExplorerBar.IsViewStyleOffice2000 )
						{
							this.ResolveRemainingHeaderAppearanceDefaults_Office2000( ref appearance, ref requestedProps );
						}
						else if ( this.ExplorerBar.IsViewStyleOffice2003 )
						{
							this.ResolveRemainingHeaderAppearanceDefaults_Office2003( ref appearance, ref requestedProps, isHotTracking, isSelected, isNavigationPaneHeader );
						}
					}
				}
					break;

			}

			// we always want to resolve the default appearances also, since 
			// any one of the properties may still be requested, and the root
			// control may contain settings for things like cursor...
			//
			if ( phase != GroupHeaderAppearanceResolutionPhase.Control 
				&& phase != GroupHeaderAppearanceResolutionPhase.Final )
			{
				if ( largeImages && requestedProps != 0 )
					this.ResolveHeaderAppearancePhase( phase, ref appearance, ref requestedProps, settings, isEditing, isHotTracking, isActive, isSelected, false, isNavigationPaneHeader ); 			
			}
		}
		#endregion // ResolveHeaderAppearancePhase

		#region ResolveScrollButtonAppearanceHelper

		internal void ResolveScrollButtonAppearanceHelper( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool largeImages )
		{
			if ( this.ExplorerBar == null )
				return;

			// scroll buttons aren't visible in ExplorerBarStyle
			//
			if ( this.ExplorerBar != null )
			{
				if ( this.ExplorerBar.IsExplorerBarStyle )
					return;
			}

			// ScrollButton Appearance first - 
			//          
			if ( requestedProps != 0 )
			{
				if ( isHotTracking )
				{
					this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.HotTrack, 
						ref appearance, ref requestedProps, this.Settings, isHotTracking, largeImages );
				}
			}
		
			// Appearance second
			//          
			if ( requestedProps != 0 )
			{
				this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.ScrollButton, 
					ref appearance, ref requestedProps, this.Settings, isHotTracking, largeImages );
			}

			// AppearanceControl last
			//
			if ( requestedProps != 0 )
			{
				this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.Control,
					ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, largeImages );
			}

			// if we are in Toolbox mode, we want to retrieve the header appearance also, since there is no View.Header, and so
			// the header color is shared with scroll buttons
			//
			if ( requestedProps != 0 )
				if ( this.ExplorerBar != null && this.ExplorerBar.IsToolboxStyle	)
				{
					this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.Header,
						ref appearance, ref requestedProps, this.Settings, isHotTracking, largeImages );
				}
			// finally, fill any property that's left unresolved locally and from the Group
			//
			if ( requestedProps != 0 )
			{
				this.ResolveScrollButtonAppearancePhase( ScrollButtonAppearanceResolutionPhase.Final,						 
					ref appearance, ref requestedProps, null, isHotTracking, largeImages );
			}			
		}
		#endregion // ResolveScrollButtonAppearanceHelper

		#region ResolveScrollButtonAppearancePhase
		internal void ResolveScrollButtonAppearancePhase(ScrollButtonAppearanceResolutionPhase phase,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraExplorerBarGroupSettings settings, 
			bool isHotTracking, bool largeImages )
		{
			UltraExplorerBarGroupAppearances groupAppearances = null;

            if (settings != null)
			{
				groupAppearances = ( largeImages ) ? settings.AppearancesLarge : settings.AppearancesSmall;
			}

			switch ( phase )
			{
				case ScrollButtonAppearanceResolutionPhase.HotTrack:
				{
					if ( isHotTracking && groupAppearances.HasScrollButtonHotTrackAppearance && requestedProps != 0 )
					{
						groupAppearances.ScrollButtonHotTrackAppearance.MergeData( ref appearance, ref requestedProps );																
					}

					// ok, even though we're doing our own theme when we're doing hottracking
					// (pressed overrides everything hottrack must as well - meaning even the
					// Hot track appearance can't override our theme, we have to muck with the
					// hottrack appearance.
					if ( this.ExplorerBar.IsViewStyleOffice2003 )
					{
						bool pressed = (System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left;

						Color backColor	 = pressed ? Office2003Colors.HighlightMouseDownGradientDark : Office2003Colors.HighlightNotPressedGradientLight;
						Color backColor2 = pressed ? Office2003Colors.HighlightMouseDownGradientLight : Office2003Colors.HighlightNotPressedGradientDark;

						UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, backColor );         	  			
						UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, backColor2 );         	  			

						// since we're painting the background, use the popup menu border color when requested.
						UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Office2003Colors.PopupMenuBorder );         	  										
					}
				}
				break;
				case ScrollButtonAppearanceResolutionPhase.ScrollButton:
				{
					// The repeated requestedProps test is redundant but harmless.
					if ( requestedProps != 0 && groupAppearances.HasScrollButtonAppearance && requestedProps != 0 )
					{
						groupAppearances.ScrollButtonAppearance.MergeData( ref appearance, ref requestedProps );																
					}
				}
				break;
				case ScrollButtonAppearanceResolutionPhase.Header:
				{
					if ( this.ExplorerBar == null )
						return;

					if ( requestedProps != 0 )
					{
						if ( this.ExplorerBar.IsToolboxStyle )
						{
							// This resolves through the header helper with the group's live state.
							// Any flag the header supplies is cleared from requestedProps here.
							this.ResolveHeaderAppearanceHelper( ref appearance, ref requestedProps, this.IsInEditMode, this.IsHeaderHotTracking, this.Active, this.Selected, this.IsDisplayingLargeHeaderImages );		
						}
					}
				}
				break;
				case ScrollButtonAppearanceResolutionPhase.Control:
				{
					if ( this.ExplorerBar == null )
						return;

					// first, hottrack, if applicable
					if ( isHotTracking == true )
					{
						if ( groupAppearances.HasScrollButtonHotTrackAppearance && requestedProps != 0 )
							groupAppearances.ScrollButtonHotTrackAppearance.MergeData( ref appearance, ref requestedProps );					

						if ( largeImages && requestedProps != 0 )
							this.ResolveScrollButtonAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, false );
					}

					// Appearance second, Selected if applicable
					if ( groupAppearances.HasScrollButtonAppearance && requestedProps != 0 )
						groupAppearances.ScrollButtonAppearance.MergeData( ref appearance, ref requestedProps );	

					if ( largeImages && requestedProps != 0 )
						this.ResolveScrollButtonAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, false );

					// third - resolve header to allow for toolbox
					if ( groupAppearances.HasHeaderAppearance && requestedProps != 0 )
						groupAppearances.HeaderAppearance.MergeData( ref appearance, ref requestedProps );					

					if ( largeImages && requestedProps != 0 )
						this.ResolveScrollButtonAppearancePhase( phase, ref appearance, ref requestedProps, this.ExplorerBar.GroupSettings, isHotTracking, false );
				}
				break;

				case ScrollButtonAppearanceResolutionPhase.Final:
				{
					if ( requestedProps != 0 )
					{
                        if ( null == this.ExplorerBar || this.ExplorerBar.IsViewStyleExplorerBar )
						{
							this.ResolveRemainingScrollButtonAppearanceDefaults_XPExplorerBar( ref appearance, ref requestedProps );
						}
						else if ( this.ExplorerBar.IsViewStyleXP )
						{
							this.ResolveRemainingScrollButtonAppearanceDefaults_XP( ref appearance, ref requestedProps );
						}
						else if ( this.ExplorerBar.IsViewStyleOffice2000 )
						{
							this.ResolveRemainingScrollButtonAppearanceDefaults_Office2000( ref appearance, ref requestedProps );
						}
						else if ( this.ExplorerBar.IsViewStyleOffice2003 )
						{
							this.ResolveRemainingScrollButtonAppearanceDefaults_Office2003( ref appearance, ref requestedProps );
						}
					}
				}
					break;

			}

			// we always want to resolve the default appearances also, since 
			// any one of the properties may still be requested, and the root
			// control may contain settings for things like cursor...
			//
			if ( phase != ScrollButtonAppearanceResolutionPhase.Control 
				&& phase != ScrollButtonAppearanceResolutionPhase.Final )
			{
				if ( largeImages && requestedProps != 0 )
					this.ResolveScrollButtonAppearancePhase( phase, ref appearance, ref requestedProps, settings, isHotTracking, false );			
			}
		}
		#endregion // ResolveScrollButtonAppearancePhase

			#region ResolveNavigationOverflowButtonAppearanceHelper

		internal static void ResolveNavigationOverflowButtonAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraExplorerBarGroupSettings settings, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, UltraExplorerBar explorerBar, UltraExplorerBarGroup group)
		{
			// HotTrackAppearance appearance - 
			//          
			if ( isHotTracking && requestedProps != 0 )
			{
				UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.HotTrack, 
					ref appearance, ref requestedProps, settings, isHotTracking, isActive, isSelected, largeImages, explorerBar, group );
			}

			// ActiveAppearance appearance
			//          
			if ( isActive && requestedProps != 0 )
			{
				UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Active, 
					ref appearance, ref requestedProps, settings, isHotTracking, isActive, isSelected, largeImages, explorerBar, group );
			}
		
			// SelectedAppearance appearance
			//          
			if ( isSelected && requestedProps != 0 )
			{
				UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Selected, 
					ref appearance, ref requestedProps, settings, isHotTracking, isActive, isSelected, largeImages, explorerBar, group );
			}

			// Button appearance
			//          
			if ( requestedProps != 0 )
			{
				UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Button, 
					ref appearance, ref requestedProps, settings, isHotTracking, isActive, isSelected, largeImages, explorerBar, group );
			}

			// AppearanceControl last
			//
            if ( requestedProps != 0 && explorerBar != null )
			{
				
				// A null settings argument is passed on as null for the Control phase too. In that
				// case only the control's Appearance merge applies there.
				UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Control,
					ref appearance, ref requestedProps, null != settings ? explorerBar.GroupSettings : null, isHotTracking, isActive, isSelected, largeImages, explorerBar, group );
			}

			// finally, fill any property that's left unresolved locally and from the Group
			//
			if ( requestedProps != 0 )
			{
				UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase.Final,						 
					ref appearance, ref requestedProps, null, isHotTracking, isActive, isSelected, largeImages, explorerBar, group );
			}
		}
		#endregion // ResolveNavigationOverflowButtonAppearanceHelper

		#region ResolveNavigationOverflowButtonAppearancePhase

		internal static void ResolveNavigationOverflowButtonAppearancePhase(NavigationOverflowButtonAppearanceResolutionPhase phase,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraExplorerBarGroupSettings settings, 
			bool isHotTracking, bool isActive, bool isSelected, bool largeImages, UltraExplorerBar explorerBar, UltraExplorerBarGroup group)
		{
			UltraExplorerBarGroupAppearances groupAppearances = null;

            if ( settings != null )
				groupAppearances = largeImages ? settings.AppearancesLarge : settings.AppearancesSmall;

			switch ( phase )
			{
                case NavigationOverflowButtonAppearanceResolutionPhase.HotTrack:
                    {
                        if (isHotTracking && groupAppearances != null && groupAppearances.HasNavigationOverflowButtonHotTrackAppearance && requestedProps != 0)
                        {
                            groupAppearances.NavigationOverflowButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
                        }
                    }
                    break;
                case NavigationOverflowButtonAppearanceResolutionPhase.Selected:
                    {
                        if (isSelected && groupAppearances != null && groupAppearances.HasNavigationOverflowButtonSelectedAppearance && requestedProps != 0)
                        {
                            groupAppearances.NavigationOverflowButtonSelectedAppearance.MergeData(ref appearance, ref requestedProps);
                        }
                    }
                    break;
                case NavigationOverflowButtonAppearanceResolutionPhase.Button:
                    {
                        if (requestedProps != 0 && groupAppearances != null)
                        {
                            groupAppearances.NavigationOverflowButtonAppearance.MergeData(ref appearance, ref requestedProps);
                        }

                    }
                    break;
                case NavigationOverflowButtonAppearanceResolutionPhase.Control:
                    {
                        // Control-level overflow button settings are used only when group settings
                        // were supplied. Otherwise thisSettings is null and the retries merge
                        // nothing from the group appearances.
                        UltraExplorerBarGroupSettings thisSettings = settings != null ? explorerBar.GroupSettings : null;

                        // first, hottrack, if applicable
                        //
                        if (settings != null)
                        {
                            groupAppearances = (largeImages) ? settings.AppearancesLarge : settings.AppearancesSmall;
                        }

                        if (isHotTracking == true)
                        {
                            if (settings != null && groupAppearances.HasNavigationOverflowButtonHotTrackAppearance && requestedProps != 0)
                                groupAppearances.NavigationOverflowButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);

                            if (largeImages && requestedProps != 0)
                                UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(phase, ref appearance, ref requestedProps, thisSettings, isHotTracking, isActive, isSelected, false, explorerBar, group);
                        }

                        // Appearance, Selected if applicable
                        //
                        if (isSelected)
                        {
                            if (settings != null && groupAppearances.HasNavigationOverflowButtonSelectedAppearance && requestedProps != 0)
                                groupAppearances.NavigationOverflowButtonSelectedAppearance.MergeData(ref appearance, ref requestedProps);

                            if (largeImages && requestedProps != 0)
                                UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(phase, ref appearance, ref requestedProps, thisSettings, isHotTracking, isActive, isSelected, false, explorerBar, group);
                        }

                        if (settings != null && groupAppearances.HasNavigationOverflowButtonAppearance && requestedProps != 0)
                            groupAppearances.NavigationOverflowButtonAppearance.MergeData(ref appearance, ref requestedProps);

                        if (largeImages && requestedProps != 0)
                            UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(phase, ref appearance, ref requestedProps, thisSettings, isHotTracking, isActive, isSelected, false, explorerBar, group);


                        // the image settings of the control's appearance are not applied to the button
                        //
                        bool imageRequested = (requestedProps & AppearancePropFlags.Image) != 0;
                        bool imageBackgroundRequested = (requestedProps & AppearancePropFlags.ImageBackground) != 0;

                        requestedProps = requestedProps & ~AppearancePropFlags.Image;
                        requestedProps = requestedProps & ~AppearancePropFlags.ImageBackground;

                        if (explorerBar != null)
                            explorerBar.Appearance.MergeData(ref appearance, ref requestedProps);

                        if (imageRequested)
                            requestedProps = requestedProps | AppearancePropFlags.Image;

                        if (imageBackgroundRequested)
                            requestedProps = requestedProps | AppearancePropFlags.ImageBackground;
                    }
                    break;
                case NavigationOverflowButtonAppearanceResolutionPhase.Final:
                    {
                        if (requestedProps != 0)
                        {
                            UltraExplorerBarGroup.ResolveRemainingNavigationOverflowButtonAppearanceDefaults_All(ref appearance, ref requestedProps, group);

                            if (explorerBar == null || explorerBar.IsViewStyleExplorerBar)
                            {
                                UltraExplorerBarGroup.ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XPExplorerBar(ref appearance, ref requestedProps, isHotTracking, isSelected);
                            }
                            else if (explorerBar.IsViewStyleXP)
                            {
                                UltraExplorerBarGroup.ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XP(ref appearance, ref requestedProps);
                            }
                            else if (explorerBar.IsViewStyleOffice2000)
                            {
                                UltraExplorerBarGroup.ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2000(ref appearance, ref requestedProps);
                            }
                            else if (explorerBar.IsViewStyleOffice2003)
                            {
                                UltraExplorerBarGroup.ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2003(ref appearance, ref requestedProps, isHotTracking, isSelected);
                            }
                        }
                    }
                    break;
            }

			// we always want to resolve the default appearances also, since 
			// any one of the properties may still be requested, and the root
			// control may contain settings for things like cursor...
			//
			if ( phase != NavigationOverflowButtonAppearanceResolutionPhase.Control
				&& phase != NavigationOverflowButtonAppearanceResolutionPhase.Final )
			{
				if ( largeImages && requestedProps != 0 )
					UltraExplorerBarGroup.ResolveNavigationOverflowButtonAppearancePhase(phase, ref appearance, ref requestedProps, settings, isHotTracking, isActive, isSelected, false, explorerBar, group);			
			}
		}
		#endregion // ResolveNavigationOverflowButtonAppearancePhase
		#region ResolveRemainingItemAreaAppearancePropsDefaults_XPExplorerBar

		internal void ResolveRemainingItemAreaAppearanceDefaults_XPExplorerBar( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea )
		{
			// any property not resolved to this point omething like the font size we will 
			// since we want them resolved locally.
			//
			if ( 0 == requestedProps )
				return;
						
			// border colors
			if ( !innerArea )
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, UltraExplorerBarUtility.GetThemedGroupBorderColor( this.ExplorerBar ) );
		}
		#endregion // ResolveRemainingItemAreaAppearancePropsDefaults_XPExplorerBar
		#region ResolveRemainingHeaderAppearancePropsDefaults_XPExplorerBar
		internal void ResolveRemainingHeaderAppearanceDefaults_XPExplorerBar(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// any property not resolved to this point omething like the font size we will 
			// since we want them resolved locally.
			//
			if ( 0 == requestedProps )
				return;

            if ( null == this.ExplorerBar )
                return;

			// only resolves these props in special cases i.e. if this is hottrack header we are getting
			if ( this.IsHeaderHotTracking == true)
			{				
				System.Drawing.Color color = this.ExplorerBar.ThemesActive ? 
					UltraExplorerBarUtility.GetThemedActiveGroupHeaderColor( this.ExplorerBar ) : SystemColors.HotTrack;
				
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, color );
			}

			// themes typically don't supply backcolors for buttons
			//
			if ( this.ExplorerBar != null && this.ExplorerBar.ThemesActive )
			{
				if ( this.IsInEditMode == true )
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Window );
				else
				{				
					// With themes active the header is opaque unless a BackColor was merged
					// earlier, in which case the theme shows through.
					Alpha defaultAlpha = Alpha.Opaque;

					if ( appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						defaultAlpha = Alpha.Transparent;

					UltraExplorerBarUtility.SetAppearanceAlpha( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha, defaultAlpha ); 
				}
			}

			// set the forecolor if its still not set
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = UltraExplorerBarUtility.GetThemedGroupHeaderColor( this.ExplorerBar );
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
            
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.FontData ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
			{
				appearance.FontData.Name = "Tahoma";
				requestedProps = requestedProps & ~AppearancePropFlags.FontData;
			}

			if ( ( requestedProps & AppearancePropFlags.FontSizeDelta ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontSizeDelta ) )
			{
				appearance.FontData.SizeInPoints = 8;
				requestedProps = requestedProps & ~AppearancePropFlags.FontSizeDelta;
			}

			if ( ( requestedProps & AppearancePropFlags.FontBold ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
			}

			if ( ( requestedProps & AppearancePropFlags.Cursor ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
			{
				// The hand cursor is shown in design mode or when the group is enabled. A disabled
				// group at run time gets the default cursor.
				if ( this.ExplorerBar.IsDesignMode || this.EnabledResolved )
					appearance.Cursor = Cursors.Hand;
				else
					appearance.Cursor = Cursors.Default;

				requestedProps = requestedProps & ~AppearancePropFlags.Cursor;
			}
		}
		#endregion // ResolveRemainingHeaderAppearancePropsDefaults_XPExplorerBar
		#region ResolveRemainingScrollButtonAppearanceDefaults_XPExplorerBar
		internal void ResolveRemainingScrollButtonAppearanceDefaults_XPExplorerBar( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// any property not resolved to this point omething like the font size we will 
			// since we want them resolved locally.
			//
			if ( 0 == requestedProps )
				return;	
		}
		#endregion // ResolveRemainingScrollButtonAppearanceDefaults_XPExplorerBar

        #region ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XPExplorerBar

        internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XPExplorerBar(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected)
        {
            // any property not resolved to this point omething like the font size we will 
            // since we want them resolved locally.
            //
            if (0 == requestedProps)
                return;

            // we need to resolve solid colors so we won't draw three layers when requesting images
            if (isHotTracking)
            {
                // use the pressed colors when selected or while the left mouse button is down
                if (isSelected || ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left))
                {
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPanePressedOverflowButtonGradientDark);
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPanePressedOverflowButtonGradientLight);
                }
                else
                {
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneHotOverflowButtonGradientLight);
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneHotOverflowButtonGradientDark);
                }
            }

            if (isSelected)
            {
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneSelectedOverflowButtonGradientLight);
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneSelectedOverflowButtonGradientDark);
            }

            // this will produce good defaults in case set explorerbar style to OutlookNavigationPaneStyle
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneOverflowButtonBackcolor);
            // The fallbacks apply only to flags still requested, so the state-specific colours
            // above take precedence.
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.Control);

            // BackGradientStyle 
            //
            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = GradientStyle.Vertical;
                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
            }
        }
		#endregion // ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XPExplorerBar

		#region ResolveRemainingItemAreaAppearanceDefaults_XP

		internal void ResolveRemainingItemAreaAppearanceDefaults_XP( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea )
		{
			// any property not resolved to this point omething like the font size we will 
			// since we want them resolved locally.
			//
			if ( 0 == requestedProps )
				return;
						
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.ControlLightLight );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, SystemColors.Control );
			
			// the disabled colors
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.ControlLightLight );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled2, SystemColors.Control );

			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = GradientStyle.Horizontal;
				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			}			
		}
		#endregion // ResolveRemainingItemAreaAppearanceDefaults_XP

		#region ResolveRemainingHeaderAppearanceDefaults_XP
		internal void ResolveRemainingHeaderAppearanceDefaults_XP(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// any property not resolved to this point omething like the font size we will 
			// since we want them resolved locally.
			//
			if ( 0 == requestedProps )
				return;						
			
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.ControlLightLight );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, SystemColors.Control );			

			// the disabled colors
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.ControlLightLight );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled2, SystemColors.Control );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText );
									
			Color borderColor3d;

			// The 3D border base follows BackColor2 when no gradient style was chosen, because
			// this default applies a vertical gradient below. Once a gradient style is set
			// explicitly, BackColor is used instead.
			if ( null != this.ExplorerBar && 
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				borderColor3d = appearance.BackColor2;
			else
				borderColor3d = appearance.BackColor;

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor3DBase, borderColor3d );

			// background gradient style
			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				// While editing, the header is drawn flat so the editor does not sit over a
				// gradient.
				if ( this.IsInEditMode )
					appearance.BackGradientStyle = GradientStyle.None;
				else
					appearance.BackGradientStyle = GradientStyle.Vertical;

				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			}
		}
		#endregion // ResolveRemainingHeaderAppearanceDefaults_XP

		#region ResolveRemainingScrollButtonAppearanceDefaults_XP

		internal void ResolveRemainingScrollButtonAppearanceDefaults_XP( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// any property not resolved to this point omething like the font size we will 
			// since we want them resolved locally.
			//
			if ( 0 == requestedProps )
				return;	

            if ( null == this.ExplorerBar )
                return;

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.ControlLightLight );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, SystemColors.Control );			

			// the disabled colors
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.ControlLightLight );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled2, SystemColors.Control );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText );
									
			Color borderColor3d;

            if ( null != this.ExplorerBar && 
                false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				borderColor3d = appearance.BackColor2;
			else
				borderColor3d = appearance.BackColor;

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor3DBase, borderColor3d );

			// background gradient style
			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				
				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			}


			// backcoloralpha
			if ( ( requestedProps & AppearancePropFlags.BackColorAlpha ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorAlpha ) )
			{
				appearance.BackColorAlpha = Alpha.Transparent;
				
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
			}
		}
		#endregion // ResolveRemainingScrollButtonAppearanceDefaults_XP

        #region ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XP

        internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XP(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // any property not resolved to this point omething like the font size we will 
            // we want them resolved locally.
            //
            if (0 == requestedProps)
                return;

            // in XP style, we draw our object with shapes, styles and transparencies.
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Color.Transparent);
        }
        #endregion // ResolveRemainingNavigationOverflowButtonAppearanceDefaults_XP

		#region ResolveRemainingItemAreaAppearanceDefaults_Office2000

		internal void ResolveRemainingItemAreaAppearanceDefaults_Office2000( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea )
		{
			// any property not resolved to this point omething like the font size we will 
			// we want them resolved locally.
			//
			if ( 0 == requestedProps )
				return;
			
            if ( null == this.ExplorerBar )
                return;

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Control );						
		}
		#endregion // ResolveRemainingItemAreaAppearanceDefaults_Office2000

		#region ResolveRemainingItemAreaAppearanceDefaults_Office2003

		internal void ResolveRemainingItemAreaAppearanceDefaults_Office2003( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool innerArea )
		{
			// any property not resolved to this point omething like the font size we will 
			// we want them resolved locally.
			//
			if ( 0 == requestedProps )
				return;			

            UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneItemAreaBackcolor );						
		}
		#endregion // ResolveRemainingItemAreaAppearanceDefaults_Office2003

		#region ResolveRemainingHeaderAppearanceDefaults_Office2000
		internal void ResolveRemainingHeaderAppearanceDefaults_Office2000(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// any property not resolved to this point omething like the font size we will 
			// we want them resolved locally.
			//
			if ( 0 == requestedProps )
				return;
						
			if ( this.IsHeaderHotTracking == true)
			{				
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.HotTrack );
			}

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Control );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Color.Empty );
			
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.Control );
			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText );

			UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText );

			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			}
		}
		#endregion // ResolveRemainingHeaderAppearanceDefaults_Office2000
        #region ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2000

        internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2000(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // any property not resolved to this point omething like the font size we will 
            // we want them resolved locally.
            //
            if (0 == requestedProps)
                return;

            // in office2000 style, we draw our object with shapes, styles and transparencies.
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Color.Transparent);
        }
		#endregion // ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2000

		#region ResolveRemainingHeaderAppearanceDefaults_Office2003
		internal void ResolveRemainingHeaderAppearanceDefaults_Office2003(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected, bool isNavigationPaneHeader)
		{
			// any property not resolved to this point omething like the font size we will 
			// we want them resolved locally.
			//
			if ( 0 == requestedProps )
				return;			

			if ( isHotTracking && !isNavigationPaneHeader)
			{				
				// when selected or while the left mouse button is down the pressed colors are used
				if ( isSelected || (System.Windows.Forms.Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
				{
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPanePressedGroupHeaderGradientDark );
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPanePressedGroupHeaderGradientLight );
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2003Colors.OutlookNavPanePressedGroupHeaderForecolor );
				}
				else
				{
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneHotGroupHeaderGradientLight );
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneHotGroupHeaderGradientDark );
					UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2003Colors.OutlookNavPaneHotGroupHeaderForecolor );
				}
			}

			// needs to go after the hottrack, cause the selected apps overflow the hottrack.
			if ( isSelected && !isNavigationPaneHeader)
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneSelectedGroupHeaderGradientLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneSelectedGroupHeaderGradientDark );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2003Colors.OutlookNavPaneSelectedGroupHeaderForecolor );
			}

			if ( isNavigationPaneHeader )
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark );
				
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.Control );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor );

				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText );

				if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
				}

				if ( ( requestedProps & AppearancePropFlags.FontData ) != 0 &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
				{
					appearance.FontData.Name = "Arial";
					requestedProps = requestedProps & ~AppearancePropFlags.FontData;
				}

				if ( ( requestedProps & AppearancePropFlags.FontSizeDelta ) != 0 &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontSizeDelta ) )
				{
					appearance.FontData.SizeInPoints = 13;
					requestedProps = requestedProps & ~AppearancePropFlags.FontSizeDelta;
				}

				if ( ( requestedProps & AppearancePropFlags.FontBold ) != 0 &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
				{
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
				}
			}
			else
			{
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneGroupHeaderGradientLight );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneGroupHeaderGradientDark );

				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.Control );
				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2003Colors.OutlookNavPaneGroupHeaderForecolor );

				UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText );

				if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
				}

				if ( ( requestedProps & AppearancePropFlags.FontData ) != 0 &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
				{
					appearance.FontData.Name = "Tahoma";
					requestedProps = requestedProps & ~AppearancePropFlags.FontData;
				}

				if ( ( requestedProps & AppearancePropFlags.FontSizeDelta ) != 0 &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontSizeDelta ) )
				{
					appearance.FontData.SizeInPoints = 8.25f;
					requestedProps = requestedProps & ~AppearancePropFlags.FontSizeDelta;
				}

				if ( ( requestedProps & AppearancePropFlags.FontBold ) != 0 &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
				{
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
				}

				if ( ( requestedProps & AppearancePropFlags.Cursor ) != 0 &&
					false == appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
				{
					appearance.Cursor = Cursors.Hand;
					requestedProps = requestedProps & ~AppearancePropFlags.Cursor;
				}
			}
		}
		#endregion // ResolveRemainingHeaderAppearanceDefaults_Office2003

        #region ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2003

        internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2003(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected )
        {
            // any property not resolved to this point omething like the font size we will 
            // we want them resolved locally.
            //
            if (0 == requestedProps)
                return;

            // we need to resolve solid colors so we won't draw three layers 
            // when requesting images.
            if (isHotTracking)
            {
                // use the pressed colors when selected or while the left mouse button is down
                if (isSelected || ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left))
                {
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPanePressedOverflowButtonGradientDark);
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPanePressedOverflowButtonGradientLight);
                }
                else
                {
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneHotOverflowButtonGradientLight);
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneHotOverflowButtonGradientDark);
                }
            }
            
            if ( isSelected)
            {
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneSelectedOverflowButtonGradientLight);
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.OutlookNavPaneSelectedOverflowButtonGradientDark);
            }
            
            // this will produce good defaults in case set explorerbar style to OutlookNavigationPaneStyle
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.OutlookNavPaneOverflowButtonBackcolor);
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.Control);
            
            // BackGradientStyle 
            //
            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = GradientStyle.Vertical;
                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
            }
        }
		#endregion // ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2003

        #region ResolveRemainingScrollButtonAppearanceDefaults_Office2000
        internal void ResolveRemainingScrollButtonAppearanceDefaults_Office2000( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // any property not resolved to this point omething like the font size we will 
            // since we want them resolved locally.
            //
            if ( 0 == requestedProps )
                return;
            

            UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Control );
            UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Color.Empty );
            
            UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.Control );
            UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText );

            UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText );

            if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
                false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
            {
                appearance.BackGradientStyle = GradientStyle.None;
                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
            }

            if ( ( requestedProps & AppearancePropFlags.BackColorAlpha ) != 0 &&
                false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorAlpha ) )
            {
                appearance.BackColorAlpha = Alpha.Transparent;
                
                requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
            }
        }
        #endregion // ResolveRemainingScrollButtonAppearanceDefaults_Office2000

        #region ResolveRemainingScrollButtonAppearanceDefaults_Office2003

        internal void ResolveRemainingScrollButtonAppearanceDefaults_Office2003(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // any property not resolved to this point omething like the font size we will 
            // since we want them resolved locally.
            //
            if (0 == requestedProps)
                return;

            // always default to our toolbar colors unless someone provides it explicitly.
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2003Colors.ToolbarGradientLight);
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2003Colors.ToolbarGradientDark);
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, Color.Transparent);

            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColorDisabled, SystemColors.Control);
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText);
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText);
            
            // BackGradientStyle 
            //
            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                // A disabled scroll button gets no gradient.
                appearance.BackGradientStyle = this.EnabledResolved ? GradientStyle.Vertical : GradientStyle.None;
                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
            }

            // BackColorAlpha 
            //
            if ((requestedProps & AppearancePropFlags.BackColorAlpha) != 0 &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
            {
                appearance.BackColorAlpha = Alpha.Transparent;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
            }
        }
        #endregion // ResolveRemainingScrollButtonAppearanceDefaults_Office2003

			#region ResolveRemainingHeaderAppearanceDefaults_All

		internal void ResolveRemainingHeaderAppearanceDefaults_All(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            if ( null == this.ExplorerBar )
                return;

			if (( requestedProps & AppearancePropFlags.TextHAlign ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				// Left alignment applies to the Toolbox, ExplorerBar and OutlookNavigationPane
				// styles, and to a missing control. Any other style centres the header text.
				if ( null == this.ExplorerBar || 
					this.ExplorerBar.IsToolboxStyle ||
					this.ExplorerBar.IsExplorerBarStyle ||
					this.ExplorerBar.IsOutlookNavigationPaneStyle )
					appearance.TextHAlign = HAlign.Left;
				else
					appearance.TextHAlign = HAlign.Center;

				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			// TextVAlign 
			//
			if (( requestedProps & AppearancePropFlags.TextVAlign ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}


			// ImageHAlign 
			//
			if (( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			// ImageVAlign 
			//
			if (( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
                // Only large group header images in ExplorerBar view style are bottom-aligned.
                // Everything else is centred vertically.
                if ( null == this.ExplorerBar ||
					( this.ExplorerBar.IsViewStyleExplorerBar
					&& this.ExplorerBar.UseLargeGroupHeaderImagesResolved ) )
					appearance.ImageVAlign = VAlign.Bottom;
				else
					appearance.ImageVAlign = VAlign.Middle;

				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}

            // TextTrimming 
            //
            if ( ( requestedProps & AppearancePropFlags.TextTrimming ) != 0 &&
                false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) )
            {
                appearance.TextTrimming = TextTrimming.Word;
                requestedProps = requestedProps & ~AppearancePropFlags.TextTrimming;
            }
            
            if ( null != this.ExplorerBar )
            {
                if ( this.ExplorerBar.IsListbarStyle && 
                  ( requestedProps & AppearancePropFlags.Cursor ) != 0 &&
                  false == appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
                {
                    if ( this.EnabledResolved )
                        appearance.Cursor = Cursors.Hand;
                    else
                        appearance.Cursor = Cursors.Default;

                    requestedProps = requestedProps & ~AppearancePropFlags.Cursor;
                }
            }
		}
		#endregion // ResolveRemainingHeaderAppearanceDefaults_All

        #region ResolveRemainingNavigationOverflowButtonAppearanceDefaults_All

        internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_All(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraExplorerBarGroup group)
        {
            // 4/1/05 BR03130
            // Partially resolve the image from the group header or another overflow group.
            // 
            if ( null != group &&
                ( requestedProps & AppearancePropFlags.Image ) != 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.Image) )
            {
                // A scratch AppearanceData is resolved for Image alone. This borrows the header's
                // image for the overflow button without touching any other requested flag. The
                // image is adopted only when a non-null one came back.
                AppearanceData tmpAppearance = new AppearanceData( );
                AppearancePropFlags tmpUnresolvedFlags = AppearancePropFlags.Image;
                group.ResolveHeaderAppearance( ref tmpAppearance, 
                    ref tmpUnresolvedFlags, false, group.IsNavigationOverflowButtonHotTracking, false, group.Selected, group.ExplorerBar.UseLargeNavigationOverflowButtonImages, false );

                if ( null != tmpAppearance.Image )
                {
                    appearance.Image = tmpAppearance.Image;
                    requestedProps = requestedProps & ~AppearancePropFlags.Image;
                }
            }

            // ImageHAlign 
            //
            if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 &&
                false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
            {
                appearance.ImageHAlign = HAlign.Left;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
            }

            // ImageVAlign 
            //
            if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 &&
                false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
            {
                if ( null == group )
                {
                    appearance.ImageVAlign = VAlign.Bottom;
                }
                else
                {
                    if ( null == group.ExplorerBar || 
                        ( group.ExplorerBar.IsViewStyleExplorerBar
                        && group.ExplorerBar.UseLargeGroupHeaderImagesResolved ) )
                        appearance.ImageVAlign = VAlign.Bottom;
                    else
                        appearance.ImageVAlign = VAlign.Middle;
                }

                requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
            }
        }
		#endregion // ResolveRemainingNavigationOverflowButtonAppearanceDefaults_All

		#endregion // Public Methods

			#region ResolveInnerItemAreaAppearance
		/// <summary>
		/// Resolves the Item Area appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		internal void ResolveInnerItemAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// pass in the innerArea as true so we can resolve the item area appearance
			this.ResolveItemAreaAppearanceHelper( ref appearance, ref requestedProps, this.IsItemAreaHotTracking, this.Active, this.Selected, this.IsDisplayingLargeImages, true );
		}
			#endregion // ResolveInnerItemAreaAppearance
			#region ResolveOuterItemAreaAppearance
		/// <summary>
		/// Resolves the Item Area appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		internal void ResolveOuterItemAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// pass in the innerArea as false so we can resolve the border appearance this time out
			this.ResolveItemAreaAppearanceHelper( ref appearance, ref requestedProps, this.IsItemAreaHotTracking, this.Active, this.Selected, this.IsDisplayingLargeImages, false );
		}
			#endregion // ResolveOuterItemAreaAppearance
			#region SetContainerControlVisibleStatus
	
		/// <summary>
		/// Sets the visible and show behavior of the container
		/// </summary>
		/// <param name="makeVisible"></param>
		internal void SetContainerControlVisibleStatus( bool makeVisible )
		{
			// set the visibility
			if ( this.IsControlContainer && this.Container != null )
			{
				this.Container.Visible = makeVisible;
			}
		}
		#endregion // SetContainerControlVisibleStatus

			#region VerifyContainerControl		
		internal void VerifyContainerControl()
		{
			if ( this.IsControlContainer == false )
			{
				this.DestroyContainerControl();
			}
		}

		#endregion // VerifyContainerControl

		#region DoVerticalScroll_Listbar
		internal void DoVerticalScroll_Listbar( ScrollEventType scrollType )
		{
			DoVerticalScroll_Listbar( scrollType, true );
		}

		internal void DoVerticalScroll_Listbar( ScrollEventType scrollType, bool dirtyChildElements )
		{
			if ( this.ExplorerBar == null )
				return;

			// IncrementScroll is true for moves toward the top, which the position getter treats
			// as decreasing.
			bool IncrementScroll = scrollType == ScrollEventType.SmallDecrement || scrollType == ScrollEventType.LargeDecrement || scrollType == ScrollEventType.First;
			int size = this.ItemAreaHeight;
			int maxPosition = this.VisibleItemsManager.RowHeights.Count-1;
			bool notify = true;

			switch( scrollType )
			{
				case ScrollEventType.SmallDecrement :
				case ScrollEventType.SmallIncrement:
				{
					// we already set the initial conditions when Scroll was called, so just get 
					// the height of the (next) row and decrement/increment the scroll position

					if ( IncrementScroll && this.ItemScrollPosition <= 0 )
					{
							notify = false;
					}
					else if ( !IncrementScroll && this.IsLastItemFullyVisible )
					{
						notify = false;
					}
					else
					{
						if ( IncrementScroll)
							this.ItemScrollPosition--;
						else
							this.ItemScrollPosition++;

						UltraExplorerBarItem item = this.VisibleItemsManager.GetItemAtRowColumn( this.ItemScrollPosition, 0 );

						// skip past horizontal separators
						if ( item != null && item.IsHorizontalSeparator )
						{
							if ( IncrementScroll )
							{
								// Moving up skips separator rows, stopping at row 0 or when no
								// item is found.
								while ( item.IsHorizontalSeparator )
								{
									ItemScrollPosition--;

									item = this.VisibleItemsManager.GetItemAtRowColumn( this.ItemScrollPosition, 0 );

									if ( item == null || ItemScrollPosition == 0 )
										break;
								}
							}
							else
							{
								// Moving down skips separator rows, stopping at the last row or at
								// the first non-separator.
								while ( true )
								{
									ItemScrollPosition++;

									item = this.VisibleItemsManager.GetItemAtRowColumn( this.ItemScrollPosition, 0 );

									if ( item == null || ItemScrollPosition == this.VisibleItemsManager.RowHeights.Count-1 )
										break;

									if ( !item.IsHorizontalSeparator )
									{
										break;
									}
								}
							}
						}
					}					
					break;
				}
				case ScrollEventType.LargeDecrement:
				case ScrollEventType.LargeIncrement:
				{
					// when scrolling down, check each row successively and determine
					// if the sum of that row's height + all preceding's is greater than the
					// item area height. when scrolling up, do the same with the rows above
					// the current position.

					int positionPassedEdge = 0;

					if ( IncrementScroll )	// up
					{
						if ( ItemScrollPosition == 0 )
						{
							notify = false;
						}
						else
						{
							int sum = 0;

							// A page up walks back, adding row heights until they pass the item
							// area height. The page then starts one row below that point. For
							// example, rows of 20 with a height of 50 move the position back 2
							// rows.
							for ( int i = ItemScrollPosition-1; i >= 0 ; i-- )
							{
								int rowHeight = (int)this.VisibleItemsManager.RowHeights[ i ];

								sum += rowHeight;

								if ( sum > size )
								{
									i++;
									
									if ( i >= ItemScrollPosition )
										break;

									ItemScrollPosition = i;

									break;
								}
								else if ( i == 0 && ItemScrollPosition > 0 )
									ItemScrollPosition = 0;
							}
						}		
					}
					else // down
					{
						// if the last item is already in view, don't scroll down
						//
						if ( !this.IsLastItemFullyVisible )
						{
							positionPassedEdge = 0;

							// A page down adds row heights from the current row. The first row
							// whose total passes the area height becomes the new top. For example,
							// rows of 20 with a height of 50 move the position down 2 rows.
							for ( int i = ItemScrollPosition; i <= maxPosition ; i++ )
							{
								int rowHeight = (int)this.VisibleItemsManager.RowHeights[ i ];

								positionPassedEdge += rowHeight;

								if ( positionPassedEdge > size )
								{
									if ( i <= ItemScrollPosition )
										break;

									ItemScrollPosition = i;
								
									break;
								}

							}
						}
					}
					break;
				}
				case ScrollEventType.First:
				case ScrollEventType.Last:
				{
					// in this case, no comparison is needed - we can go to the max or min regardless
					if ( IncrementScroll )
					{
						if ( ItemScrollPosition == 0 )
						{
							notify = false;
						}					
						else
						{
							ItemScrollPosition = 0;
						}
					}
					else
					{
						if ( ItemScrollPosition == maxPosition )
						{
							notify = false;
						}
						else
						{
							ItemScrollPosition = maxPosition;
						}
					}										
					break;
				}
			}

			// The control is repainted only when the position could have moved.
			if ( notify )
			{
				if ( dirtyChildElements )
					this.ExplorerBar.UIElement.DirtyChildElements( true );					
			}		
		}

		#endregion // DoVerticalScroll_Listbar	
				
		#region LastFullyVisibleItem
		internal UltraExplorerBarItem LastFullyVisibleItem
		{
			get
			{
				if ( this.ExplorerBar == null )
					return null;

				if ( this.ExplorerBar.IsExplorerBarStyle )
				{
					if ( this.VisibleItems.Count > 0 )
						return this.VisibleItems[ this.VisibleItems.Count-1 ];

					return null;
				}


				int height = this.ItemAreaHeight;
				int maxPosition = this.VisibleItemsManager.RowHeights.Count-1;

				int position = 0;
				int i = this.ItemScrollPosition;
							
				for ( ; i <= maxPosition ; i++ )
				{
					int rowHeight = (int)this.VisibleItemsManager.RowHeights[ i ];
					
					position += rowHeight;

					// The first row that overflows is stepped back one, but the top row always
					// counts even when it alone is taller than the area.
					if ( position > height && i > this.ItemScrollPosition )
					{
						i--;
						break;
					}					
				}
				
				if ( i > maxPosition )
					i = maxPosition;

				return VisibleItems[ i ];
		
			}
		}
		#endregion // LastFullyVisibleItem
		#region FirstVisibleItem
		internal UltraExplorerBarItem FirstVisibleItem
		{
			get
			{
				if ( this.ExplorerBar == null )
					return null;

				if ( this.ExplorerBar.IsExplorerBarStyle )
				{
					if ( this.VisibleItems.Count > 0 )
						return this.VisibleItems[ 0 ];

					return null;
				}
					
				return VisibleItems[ ( this.ItemScrollPosition ) ];
			}
		}
		#endregion //FirstVisibleItem
		#region EnsureCheckedItemOrFirstItemVisible
		internal void EnsureCheckedItemOrFirstItemVisible()
		{	
			// nothing has to be done if this is explorerbar style
			//
			if ( this.ExplorerBar.IsExplorerBarStyle )
				return;

			if ( this.VisibleItemsManager.VisibleItems.Count == 0 )
				return;

			// The position is reset first, so EnsureItemInView measures from the top.
			ItemScrollPosition = 0;
			if(CheckedItem == null)
			{
				UltraExplorerBarItem item = this.VisibleItemsManager.VisibleItems[0] as UltraExplorerBarItem;
				item.EnsureItemInView();
			}
			else
			{ 
				CheckedItem.EnsureItemInView();
			}
		}
		#endregion // EnsureCheckedItemOrFirstItemVisible
		#region DoHeaderClick
		internal void DoHeaderClick()
		{
			// JJD 1/2/02
			// Exit early if opend for editing
			if ( this.IsInEditMode )
				return;

			// A click counts only after a left-button press on this header. The flag is cleared so
			// one press produces one click.
			if(this.lastMouseButtonDownOnHeader == MouseButtons.Left)
			{
				this.lastMouseButtonDownOnHeader = MouseButtons.None;
				if (this.ExplorerBar.IsExplorerBarStyle && 
					(this.ExplorerBar.IsDesignMode || this.EnabledResolved ) ) // SSP 5/16/06 BR12201
				{
					this.Expanded = !this.Expanded;
				}
				if ((this.ExplorerBar.IsListbarStyle || this.ExplorerBar.IsToolboxStyle || this.ExplorerBar.IsOutlookNavigationPaneStyle) && 
					(this.ExplorerBar.IsDesignMode || this.EnabledResolved ) ) // SSP 5/16/06 BR12201
				{
					this.ExplorerBar.SelectedGroup = this;
				}
				// raise an event so the end developer can take action
				this.ExplorerBar.FireEvent(UltraExplorerBarEventIds.GroupClick, new GroupEventArgs( this ) );
			}

		}
		#endregion // DoHeaderClick

		#region ResetImagePaddingSmall

		// SSP 4/1/05 BR02874
		//
		internal void ResetImagePaddingSmall( )
		{
			foreach ( UltraExplorerBarItem item in this.Items )
				item.ResetImagePaddingSmall( );
		}

		#endregion // ResetImagePaddingSmall

		#region ShouldDirtyCachedHeaderHeight

		private bool ShouldDirtyCachedHeaderHeight( PropChangeInfo propChange )
		{
		    bool shouldDirtyCachedHeaderHeight = false;
		
		    if ( propChange.Source == this.settings )
		        shouldDirtyCachedHeaderHeight = true;
		
		    return shouldDirtyCachedHeaderHeight;
		}

		#endregion // ShouldDirtyCachedHeaderHeight

		#region DirtyCachedHeaderHeight

		internal void DirtyCachedHeaderHeight()
		{
			this.cachedHeaderHeight = -1;
		}

		#endregion DirtyCachedHeaderHeight

		#region OnSubObjectPropChanged

		/// <summary>
		/// Notification that a SubObject's property has been changed.
		/// </summary>
		/// <param name="propChange">The PropChangeInfo object which contains the information about the property which was modified</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Only changes to this group's own settings invalidate the cached header height.
			if ( this.ShouldDirtyCachedHeaderHeight( propChange ) )
			    this.cachedHeaderHeight = -1;

			// JJD 1/30/02
			// Forward notifications for certain prop changes
			// The currently checked item for this group has been changed
			if ( propChange.Source == this.CheckedItem )
			{
				this.NotifyPropChange( PropertyIds.CheckedItem , propChange );
				return;
			}
			// an item in the group was modified
			if ( propChange.Source == this.items )
			{
				this.VisibleItemsManager.VisibleItemsDirty = true;
				
				this.VisibleItemsManager.ActivateableItemsDirty = true;

				// Without a scrollbar, a change in item count changes the group heights, so
				// visible groups are recalculated at once.
				if ( this.ExplorerBar != null  
					&& this.ExplorerBar.IsExplorerBarStyle
					&& !this.ExplorerBar.NeedScrollBar )
				{
					this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;
					this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();
				}

				if ( this.ExplorerBar != null )
					this.ExplorerBar.ActivateableGroupsAndItemsDirty = true;


				this.NotifyPropChange( PropertyIds.Items, propChange );

				return;
			}
			if ( propChange.Source == this.itemSettings )
			{
				this.NotifyPropChange( PropertyIds.ItemSettings, propChange );
				return;
			}
			if ( propChange.Source == this.settings )
			{
				if ( propChange.FindPropId( PropertyIds.BorderStyleItemArea ) != null )
				{
					// -1 never matches a real version, so the cached item positions are forced to
					// rebuild.
					this.ItemPositionsVersion = -1;
				}

				if ( propChange.FindPropId( PropertyIds.Style ) != null )
				{
					// set the itemScrollPosition to low so it does not appear scrolled
					this.ItemScrollPosition = 0;

					// SSP 4/1/05 BR02874
					// Since there is no more large image support, we need to
					// use the small images if Style is to ImagesOnly.
					//
					this.ResetImagePaddingSmall( );

					// we need to dirty the items so we know are dimensions are wrong
					this.VisibleItemsManager.VisibleItemsDirty = true;					
				}
			
				// we need to dirty the visible items so the items sort appropriately
				if ( propChange.FindPropId( PropertyIds.ItemSort ) != null ||
					propChange.FindPropId( PropertyIds.ItemSortComparer ) != null )
				{
					// Bumping the sort version tells the item cache to sort again.
					this.itemSortVersion++;

					this.VisibleItemsManager.VisibleItemsDirty = true;					
				}

				this.ContainerControlNeedsRefresh = true;

				this.NotifyPropChange( PropertyIds.Settings, propChange );

				return;
			}
		}

		#endregion // OnSubObjectPropChanged

        #region GetObjectData
		/// <summary>
		/// This routine is called by the GetObjectData method during serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{

		}
        #endregion //GetObjectData

		#region OnContainerControlResized
		private void OnContainerControlResized(object sender, EventArgs e)
		{
			// AS 12/17/02 UWE232
			// We want to prevent reacting to the ContainerControl.Resize message
			// when we are initializing since we don't want size changes during
			// the deserializiation (e.g in the settings) to affect the container
			// size.
			//
			if ( this.ExplorerBar.IsExplorerBarStyle  && 
				false == this.IgnoreContainerControlResize &&
				false == this.ExplorerBar.IsInitializing )
			{	
				UltraExplorerBarContainerControl container = sender as UltraExplorerBarContainerControl;

				if ( container != null )
				{
					// AS 2/10/03 WTB836
					// Changed this to refresh the entire group as the title bar has
					// the height calculated off of the containerheight property now.
					//				
						this.Settings.ContainerHeight = container.Height;

						if ( null != this.ExplorerBar && null != this.ExplorerBar.UIElement)
							this.ExplorerBar.UIElement.DirtyChildElements( true );
				}
			}
		}
		#endregion // OnContainerControlResized 
			
		#region ToString
		/// <summary>
		/// Overriden. Returns the <see cref="Text"/>
		/// </summary>
		/// <returns>Text</returns>
		public override string ToString()
		{
			return this.Text;
		}

		#endregion // ToString

		#region Misc
		//ISelectableItem interface

		// this is used by the item accessiblity to determine if it can be tabbed to
		bool ISelectableItem.IsSelectable
		{
			get
			{
				return this.IsActivateable;
			}
		}

		// (item is 'selected' if this property returns true
		bool ISelectableItem.IsSelected	
		{
			get
			{
				return this.Active;
			}
		}

		// this is used to determine if we do dragdrop operations
		bool ISelectableItem.IsDraggable
		{
			get
			{
				if ( this.ExplorerBar == null )
					return false;

				// groups are not dragged in explorer bar style when
				// more than one column is displayed
				if ( this.ExplorerBar.IsExplorerBarStyle &&
					this.ExplorerBar.ColumnCount > 1 )
					return false;

				return this.SettingsResolved.AllowDrag;
			}
		}

        // SSP 5/21/07 BR22279
        // Added support for tabbing between groups and items.
        // Overrode IsTabStop implementation to return false because the tabbing will 
        // be around the explorer bar and not between the individual items.
        // 
        bool ISelectableItem.IsTabStop
        {
            get { return false; }
        }

		#endregion // Mis

		#region ExplorerBarGroupAccesibility

		// SJS 05-19-06 - Accessibility. BR12671.
		#region AccessibilityObject

		/// <summary>
		/// Returns the object that represents the <see cref="UltraExplorerBarGroup"/> to aid in accessibility (read-only).
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if ( this.accessibilityObject == null )
				{
					this.accessibilityObject = this.CreateAccessibilityInstance( );
				}

				return this.accessibilityObject;
			}
		}

		/// <summary>
		/// Returns a new instance of the AccessibleObject that will represent the <see cref="UltraExplorerBarGroup"/>
		/// </summary>
		/// <returns>A new AccessibleObject object.</returns>
		protected internal virtual AccessibleObject CreateAccessibilityInstance()
		{
			return new ExplorerBarGroupAccessibleObject( this ).AccessibleObject;
		}

		#endregion //AccessibilityObject

		#region NavigationPaneHeaderAccesibleObject

		/// <summary>
		/// Returns the object that represents the header of the selected group in OutlookNavigationPane style to aid in accessibility (read-only).
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject NavigationPaneHeaderAccesibleObject
		{
			get
			{
				if ( this.ExplorerBar != null &&
					this.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane &&
					this.Selected )
				{
					if ( this.navigationPaneHeaderAccesibleObject == null )
						this.navigationPaneHeaderAccesibleObject = this.CreateNavigationPaneHeaderAccessibilityInstance( );

					return this.navigationPaneHeaderAccesibleObject;
				}

				return null;
			}
		}

		/// <summary>
		/// Returns a new instance of the AccessibleObject that will represent the navigation pane header of the <see cref="UltraExplorerBarGroup"/>
		/// </summary>
		/// <returns>A new AccessibleObject object.</returns>
		protected internal virtual AccessibleObject CreateNavigationPaneHeaderAccessibilityInstance()
		{
			return new NavigationPaneHeaderAccessibleObject( this ).AccessibleObject;
		}

		#endregion // NavigationPaneHeaderAccesibleObject

		#region OverflowButtonAccesibleObject

		/// <summary>
		/// Returns the object that represents the overflow button of the group in OutlookNavigationPane style to aid in accessibility (read-only).
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject OverflowButtonAccesibleObject
		{
			get
			{
				if ( this.ExplorerBar != null &&
					this.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane )
				{
					if ( this.overflowButtonAccesibleObject == null )
						this.overflowButtonAccesibleObject = this.CreateOverflowButtonAccessibilityInstance( );

					return this.overflowButtonAccesibleObject;
				}

				return null;
			}
		}

		/// <summary>
		/// Returns a new instance of the AccessibleObject that will represent the overflow button of the <see cref="UltraExplorerBarGroup"/>
		/// </summary>
		/// <returns>A new AccessibleObject object.</returns>
		protected internal virtual AccessibleObject CreateOverflowButtonAccessibilityInstance()
		{
			return new NavigationOverFlowButtonAccessibleObject( this ).AccessibleObject;
		}

		#endregion // OverflowButtonAccesibleObject

		#region EditorAccessibilityObject

		internal AccessibleObject EditorAccessibilityObject
		{
			get
			{
				if ( this.editorAccessibilityObject == null )
					this.editorAccessibilityObject = this.CreateEditorAccessibilityInstance( );

				return this.editorAccessibilityObject;
			}
		}

		/// <summary>
		/// Returns a new instance of the AccessibleObject that represents the editor used to rename the group.
		/// </summary>
		/// <returns>A new AccessibleObject object.</returns>
		protected internal virtual AccessibleObject CreateEditorAccessibilityInstance()
		{
			// The editor is created from the resolved settings, so this is only valid while the
			// group has an editor.
			return this.SettingsResolved.Editor.CreateAccessibilityInstance( this.AccessibilityObject, this.ExplorerBar.EditorOwner, this );
		}

		#endregion // EditorAccessibilityObject

		#region ExplorerBarGroupAccessibleObject

        // SJS 05-19-06 - Accessibility. BR12671.
		/// <summary>
		/// Represents an unbound group within <see cref="UltraExplorerBar"/> for accessibility
		/// </summary>
		public class ExplorerBarGroupAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Members

			private UltraExplorerBarGroup group;

			#endregion // Private Members

			#region Constructor

			/// <summary>
			/// Initializes the <see cref="ExplorerBarGroupAccessibleObject"/>
			/// </summary>
			/// <param name="group">The <see cref="UltraExplorerBarGroup"/> this accessibility object represents</param>
			public ExplorerBarGroupAccessibleObject( UltraExplorerBarGroup group )
			{
				if ( group == null )
					throw new ArgumentNullException("group");

				this.group = group;
			}

			#endregion // Constructor

			#region Base Overrides

			#region Bounds

			/// <summary>
			/// Gets the location and size of the accessible object.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UIElement groupElement = this.group.UIElement;

					if (groupElement != null)
						groupElement = groupElement.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement));

					if (groupElement == null)
						return Rectangle.Empty;

					Control container = groupElement.Control;

					if ( container == null || !container.IsHandleCreated )
						return Rectangle.Empty;

					return container.RectangleToScreen( groupElement.ClipRect );
				}
			}
			#endregion // Bounds

			#region DefaultAction

			/// <summary>
			/// Gets a string that describes the default action of the object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					if (this.group.ExplorerBar != null &&
						this.group.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane)
						return SR.GetString("DefaultAction_Press");

					if ( this.group.Expanded )
						return SR.GetString("DefaultAction_Collapse");

					return SR.GetString("DefaultAction_Expand");
				}
			}
			#endregion // DefaultAction

			#region Description

			/// <summary>
			/// Gets a string that describes the visual appearance of the object.
			/// </summary>
			public override string Description
			{
				get
				{
					// no description is returned so that the description and the name
					// don't repeat the same text
					return null;
				}
			}
			#endregion // Description

			#region DoDefaultAction

			/// <summary>
			/// Performs the default action associated with the object.
			/// </summary>
			public override void DoDefaultAction()
			{
				if (this.group.ExplorerBar != null)
				{
					if (this.group.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane)
						// Outlook navigation pane only primary accessibility action (according to guidelines) is "Press" an expando header button
						this.group.Selected = true;
					else
						this.group.Expanded = !this.group.Expanded;
				}
			}
			#endregion // DoDefaultAction

			#region GetChild

			/// <summary>
			/// Returns the specified child object that is identified by an integer index.
			/// </summary>
			/// <param name="index">An integer that specifies the zero-based child index. Specify 0 to get this accessible object. Specify CHILDID_SELF to get this object.</param>
			/// <returns>An AccessibleObject that specifies the requested child.</returns>
			public override AccessibleObject GetChild(int index)
			{
				// AS 5/7/08 BR32356
				// We need to handle the editor accessibility objects that may be used for renaming.
				//
				if (index == 0 && this.group.IsInEditMode)
					return this.group.EditorAccessibilityObject;

				return null;
			}
			#endregion // GetChild

			#region GetChildCount

			/// <summary>
			/// Gets the number of children belonging to the object.
			/// </summary>
			/// <returns>The number of children belonging to the object, or -1 if the object does not have any children..</returns>
			public override int GetChildCount()
			{
				// AS 5/7/08 BR32356
				// We need to handle the editor accessibility objects that may be used for renaming.
				//
				if (!this.group.IsInEditMode)
					return 0;
				
				return 1;
			}
			#endregion // GetChildCount

			#region GetFocused

			/// <summary>
			/// Gets the object that has the keyboard focus.
			/// </summary>
			/// <returns>An AccessibleObject that specifies the currently focused child. This method returns the calling object if the object itself is focused. Returns a null reference (Nothing in Visual Basic) if no object has focus.</returns>
			public override AccessibleObject GetFocused()
			{
				// AS 5/7/08 BR32356
				// Need to handle the case where we have the inline editor open.
				//
				if ((State & AccessibleStates.Focused) != AccessibleStates.Focused)
					return null;

				if (this.group.IsInEditMode)
				{
					AccessibleObject editorFocused = this.group.EditorAccessibilityObject.GetFocused();

					if (editorFocused != null)
						return editorFocused;
				}

				return this.AccessibleObject;
			}
			#endregion // GetFocused

			#region GetMarshallingControl

			/// <summary>
			/// Gets the control that owns the object.
			/// </summary>
			/// <returns>The control that owns the object or null if there is no control.</returns>
			protected override Control GetMarshallingControl()
			{
				return this.group.ExplorerBar;
			}
			#endregion // GetMarshallingControl

			#region GetSelected

			/// <summary>
			/// Gets the selected child.
			/// </summary>
			/// <returns>An AccessibleObject that represents the selected child.</returns>
			public override AccessibleObject GetSelected()
			{
				// AS 5/7/08 BR32356
				// Need to handle the case where we have the inline editor open.
				//
				if (this.group.IsInEditMode)
				{
					AccessibleObject editorSelected = this.group.EditorAccessibilityObject.GetSelected();

					if (editorSelected != null)
						return editorSelected;
				}

				if ((State & AccessibleStates.Selected) != AccessibleStates.Selected)
					return null;

				return this.AccessibleObject;
			}
			#endregion // GetSelected

			#region Help

			/// <summary>
			/// Gets a description of what the object does or how the object is used.
			/// </summary>
			public override string Help
			{
				get
				{
					return null;
				}
			}
			#endregion // Help

			#region HitTest

			/// <summary>
			/// Gets the child object at the point on the screen specified by x and y.
			/// </summary>
			/// <param name="x">The horizontal screen coordinate in pixels.</param>
			/// <param name="y">The vertical screen coordinate in pixels.</param>
			/// <returns>An AccessibleObject that represents the child object at the specified screen coordinates, this AccessibleObject if it has no children at the specified screen coordinates, or a null reference (Nothing in Visual Basic) if there is no child object at the screen coordinates.</returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest (x, y);
			}
			#endregion // HitTest

			#region Name

			/// <summary>
			/// Gets or sets the accessible name of the object.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if (name != null && name.Length > 0)
						return name;

					return this.group.Text;
				}
				set
				{
					base.Name = value;
				}
			}
			#endregion // Name

			#region Navigate

			/// <summary>
			/// Navigate to another accessible object.
            /// </summary>
			/// <param name="navdir">
			/// One of the <see cref="AccessibleNavigation"/> values.
			/// </param>
			/// <returns>
			/// The accessible object requested via <paramref name="navdir"/>.
			/// </returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UltraExplorerBarGroup navAct = null;
				UltraExplorerBar exBar = this.Group.ExplorerBar;

				bool isOutlookNav = this.Group.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane;

				switch ( navdir )
				{
					case AccessibleNavigation.Previous:
					case AccessibleNavigation.Up:
						if ( isOutlookNav)
						{
							if ( !this.IsFirstVisibleGroup() )
							{
								// In navigation pane style Up moves to the previous group's
								// header. From the first group it goes to the splitter bar.
								navAct = exBar.VisibleGroups[ this.Group.VisibleIndex - 1 ];
								goto case AccessibleNavigation.Left;
							}

							return exBar.SplitterBarAccessibleObject;
						}

						if ( this.IsFirstVisibleGroup() )
							goto case AccessibleNavigation.Left;

						navAct = exBar.VisibleGroups[ this.Group.VisibleIndex - 1 ];

						// In other styles Up goes to the last item of the expanded previous group.
						// The target uses this group's style in the container test.
						if ( navAct.ExpandedResolved &&
							navAct.VisibleItems.Count > 0 && 
							this.Group.SettingsResolved.Style != GroupStyle.ControlContainer )
						{
							return navAct.VisibleItems[ navAct.VisibleItems.Count - 1 ].AccessibilityObject;
						}

						goto case AccessibleNavigation.Left;

					case AccessibleNavigation.Next:
					case AccessibleNavigation.Down:

						// first check to see if our group has any items
						if ( this.Group.ExpandedResolved && 
							this.Group.SettingsResolved.Style != GroupStyle.ControlContainer
							&& this.Group.VisibleItems.Count > 0 && 
							!isOutlookNav )
						{
							return this.Group.VisibleItems[0].AccessibilityObject;
						}

						// if no sub items, then keep on moving in all listbars
						if ( this.IsLastVisibleGroup() == false )
						{
							navAct = exBar.VisibleGroups[ this.Group.VisibleIndex + 1 ];	

							// SSP 5/], 2007 BR22825
							if ( isOutlookNav && this.Group == exBar.GetLastNavigationGroupWithHeader() )
							{
								UltraExplorerBarGroup firstOverflowGroup = exBar.GetFirstOverflowGroup();
								if ( null != firstOverflowGroup )
								{
									if ( navAct != exBar.GetFirstOverflowGroup( ) )
										goto case AccessibleNavigation.Left;

									return exBar.GetFirstOverflowGroup().OverflowButtonAccesibleObject;
								}
								else
									return exBar.QuickCustomizeButtonAccessibleObject;
							}

							goto case AccessibleNavigation.Left;
						}
						else if ( isOutlookNav)
						{
							return exBar.QuickCustomizeButtonAccessibleObject;
						}

						goto case AccessibleNavigation.Left;
					default:
						return base.Navigate( navdir );
					// The shared exit returns the chosen group's object, or null when no neighbour
					// was set.
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
						if ( navAct != null )
							return navAct.AccessibilityObject;

						return null;
				}
			}
			#endregion // Navigate

			#region Parent

			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.group.ExplorerBar.AccessibilityObject;
				}
			}
			#endregion // Parent

			#region Role

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					if ( this.group.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane )
						return AccessibleRole.PushButton;

					return AccessibleRole.OutlineButton;
				}
			
			}
			#endregion // Role

			#region Select

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// </summary>
			/// <param name="flags">One or more flags that specify how to modify the selection.</param>
			public override void Select(AccessibleSelection flags)
			{
				UltraExplorerBar exBar = this.Group.ExplorerBar;

				if ( exBar == null )
					return;

				// Bit 1 of the flags is TakeFocus. Focus moves only when the control accepts it.
				if ( ( 1 == ( 1 & (int) flags ) ) && exBar.AcceptsFocusResolved )
					if ( this.Group != this.Group.ExplorerBar.ActiveGroup )
						this.Group.ExplorerBar.ActiveGroup = this.Group;

			}
			#endregion // Select

			#region State

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates currentState = AccessibleStates.None;

					UltraExplorerBar exBar = this.group.ExplorerBar;

					// we only set these states if we're in explorer bar style
					if ( exBar != null && exBar.Style == UltraExplorerBarStyle.ExplorerBar )
					{
						if ( this.group.Expanded )
							currentState |= AccessibleStates.Expanded;
						else
							currentState |= AccessibleStates.Collapsed;
					}

					if ( !this.group.EnabledResolved )
						currentState |= AccessibleStates.Unavailable;
					else if ( this.group.VisibleResolved )
					{
						if ( exBar.AcceptsFocusResolved )
						{
							currentState |= AccessibleStates.Focusable;
						}

						if ( this.group.IsHeaderHotTracking )
							currentState |= AccessibleStates.HotTracked;

						if ( exBar.Focused && this.group.Active )
							currentState |= AccessibleStates.Focused;
					}
					else
						currentState |= AccessibleStates.Invisible;


					// AS 8/17/01 TDs 3946 VF00100 - UltraExplorerBar sends wrong accessibility information to Microsoft Screen Reader
					// set the value to offscreen if we don't have bounds to avoid bogging 
					// down screen readers with these items (but don't mark them in the
					// tab order)
					if ( this.Bounds.IsEmpty )
					{
						currentState |= AccessibleStates.Offscreen;
					}

					return currentState;
				}
			}
			#endregion // State

			#region Value

			/// <summary>
			/// Gets or sets the value of an accessible object.
			/// </summary>
			public override string Value
			{
				get
				{
					return string.Empty;
				}
				set 
				{
					// supress exception
				}
			}
			#endregion // Value

			#endregion //Base Overrides

			#region Public Properties

			#region Group

			/// <summary>
			/// Gets the <see cref="UltraExplorerBarGroup"/> that this accessibility object represents.
			/// </summary>
			public UltraExplorerBarGroup Group
			{
				get
				{
					return this.group;
				}
			}

			#endregion // Group

			#endregion // Public Properties

			#region Private Methods

			#region IsLastVisibleGroup
			/// <summary>
			/// Determines if this group is the last of the visible groups
			/// </summary>
			/// <returns></returns>
			private bool IsLastVisibleGroup()
			{
				if( this.Group.VisibleIndex == this.Group.ExplorerBar.VisibleGroups.Count - 1 ) 
					return true; 

				return false;
			}
			#endregion // IsLastVisibleGroup
			#region IsFirstVisibleGroup
			/// <summary>
			/// Determines if this group is the first of the visible groups
			/// </summary>
			/// <returns></returns>
			private bool IsFirstVisibleGroup()
			{
				return this.Group.VisibleIndex == 0 ;
			}
			#endregion // IsFirstVisibleGroup

			#endregion // Private Methods

		}
		#endregion //ExplorerBarGroupAccessibleObject
		
		#region NavigationPaneHeaderAccessibleObject

		/// <summary>
		/// Represents the header of the selected group in the <see cref="UltraExplorerBar"/> to aid in accessibility
		/// </summary>
		public class NavigationPaneHeaderAccessibleObject : ExplorerBarGroupAccessibleObject
		{
			#region Constructor
			/// <summary>
			/// Initializes the <see cref="NavigationPaneHeaderAccessibleObject"/>
			/// </summary>
			/// <param name="group">The <see cref="UltraExplorerBarGroup"/> this accessibility object represents</param>
			public NavigationPaneHeaderAccessibleObject( UltraExplorerBarGroup group )
				: base ( group )
			{}
			#endregion // Constructor

			#region Base Overrides

			#region Bounds
			/// <summary>
			/// Gets the location and size of the accessible object.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					if ( Group.ExplorerBar == null || !Group.ExplorerBar.IsHandleCreated )
						return Rectangle.Empty;

					// get the opened group and image area
					UltraExplorerBarGroupHeaderUIElement headerUIElement = 
						(UltraExplorerBarGroupHeaderUIElement)Group.ExplorerBar.UIElement.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement));
					
					if(headerUIElement == null)
						return Rectangle.Empty;

					return Group.ExplorerBar.RectangleToScreen( headerUIElement.Rect );
				}
			}
			#endregion // Bounds

			#region DefaultAction

			/// <summary>
			/// Gets a string that describes the default action of the object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return string.Empty; 
				}
			}
			#endregion // DefaultAction

			#region DoDefaultAction

			/// <summary>
			/// Performs the default action associated with the object.
			/// </summary>
			public override void DoDefaultAction()
			{
			}
			#endregion // DoDefaultAction

			#region Navigate

			/// <summary>
			/// Navigate to another accessible object.
			/// </summary>
			/// <param name="navdir">
			/// One of the <see cref="AccessibleNavigation"/> values.<br />
			/// <br />
			/// AccessibleNavigation.Down and AccessibleNavigation.Next navigate to the first visible item of the group,<br />
			///  or to the first visible group if the group has no visible items.<br />
			///  otherwise a null reference will be returned for other directionals.<br />
			/// </param>
			/// <returns>
			/// The accessible object requested via <paramref name="navdir"/>.
			/// </returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Down:
						if ( Group.VisibleItems.Count > 0 )
							return Group.VisibleItems[ 0 ].AccessibilityObject;
						return Group.ExplorerBar.VisibleGroups[ 0 ].AccessibilityObject;
				}
				return null;
			}
			#endregion // Navigate

			#region Role

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.StaticText;
				}
			
			}
			#endregion // Role

			#region State

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates currentState = AccessibleStates.ReadOnly;

					if ( !Group.EnabledResolved )
						currentState |= AccessibleStates.Unavailable;
					else if ( !Group.VisibleResolved )
						currentState |= AccessibleStates.Invisible;

					// AS 8/17/01 TDs 3946 VF00100 - UltraExplorerBar sends wrong accessibility information to Microsoft Screen Reader
					// set the value to offscreen if we don't have bounds to avoid bogging 
					// down screen readers with these items (but don't mark them in the
					// tab order)
					if ( Bounds.IsEmpty )
						currentState |= AccessibleStates.Offscreen;

					return currentState;
				}
			}
			#endregion // State

			#endregion //Base Overrides

		}

		#endregion // NavigationPaneHeaderAccessibleObject

		#region NavigationOverFlowButtonAccessibleObject

		/// <summary>
		/// Represents the button to aid the displaying of overflow navigation group items
		/// </summary>
		public class NavigationOverFlowButtonAccessibleObject : ExplorerBarGroupAccessibleObject
		{
			#region Constructor

			/// <summary>
			/// Initializes the <see cref="NavigationOverFlowButtonAccessibleObject"/>
			/// </summary>
			/// <param name="group">The <see cref="UltraExplorerBarGroup"/> this accessibility object represents</param>
			public NavigationOverFlowButtonAccessibleObject( UltraExplorerBarGroup group )
				: base ( group )
			{}

			#endregion // Constructor

			#region Base Overrides

			#region Bounds
			/// <summary>
			/// Gets the location and size of the accessible object.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					if ( Group.ExplorerBar == null || !Group.ExplorerBar.IsHandleCreated )
						return Rectangle.Empty;

					if ( null == Group.NavigationOverflowButtonUIElement )
						return Rectangle.Empty;

					return Group.ExplorerBar.RectangleToScreen( Group.NavigationOverflowButtonUIElement.ClipRect );
				}
			}
			#endregion // Bounds

			#region GetChild

			/// <summary>
			/// Returns the specified child object that is identified by an integer index.
			/// </summary>
			/// <param name="index">An integer that specifies the zero-based child index. Specify 0 to get this accessible object. Specify CHILDID_SELF to get this object.</param>
			/// <returns>An AccessibleObject that specifies the requested child.</returns>
			public override AccessibleObject GetChild(int index)
			{
				return null;
			}
			#endregion // GetChild

			#region GetChildCount

			/// <summary>
			/// Gets the number of children belonging to the object.
			/// </summary>
			/// <returns>The number of children belonging to the object, or -1 if the object does not have any children..</returns>
			public override int GetChildCount()
			{
				return 0;
			}
			#endregion // GetChildCount

			#region Navigate

			/// <summary>
			/// Navigate to another accessible object.
			/// </summary>
			/// <param name="navdir">
			/// One of the <see cref="AccessibleNavigation"/> values.
			/// </param>
			/// <returns>
			/// The accessible object requested via <paramref name="navdir"/>.
			/// </returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				if (null == Group.NavigationOverflowButtonUIElement)
					return null;

				AccessibleObject returnObject = null;
				switch (navdir)
				{
					case AccessibleNavigation.Previous:
						// Previous goes to the overflow area's upper neighbour from the first
						// overflow group, and otherwise to the button on its left.
						if (false == this.IsFirstOverflowGroup())
							returnObject = Group.NavigationOverflowButtonUIElement.Navigate(AccessibleNavigation.Left);
						else
							returnObject = Group.ExplorerBar.GetAccessibleObjectAboveOverflowArea();
						break;
					case AccessibleNavigation.Next:
						returnObject = Group.NavigationOverflowButtonUIElement.Navigate(AccessibleNavigation.Right);
						break;
					case AccessibleNavigation.Up:
						returnObject = Group.ExplorerBar.GetAccessibleObjectAboveOverflowArea();
						break;
					default:
						returnObject = Group.NavigationOverflowButtonUIElement.Navigate(navdir);
						break;
				}
				return returnObject;
			}

			#endregion // Navigate

			#region IsFirstOverflowGroup

			private bool IsFirstOverflowGroup()
			{
				if (0 == Group.ExplorerBar.Metrics.NavigationPane.NavigationOverflowButtonCount)
					return false;

				int navigationGroupCount = Group.ExplorerBar.Metrics.NavigationPane.NavigationGroupHeaderCount;
				// Overflow buttons follow the header groups, so the first overflow group's visible
				// index equals the header count. For example, 3 headers means index 3.
				if (Group.VisibleIndex == navigationGroupCount)
					return true;

				return false;
			}
			#endregion // IsFirstOverflowGroup

			#endregion // Base Overrides
		}

		#endregion // NavigationOverFlowButtonAccessibleObject
		#endregion // ExplorerBarGroupAccesibility

		#region UltraExplorerBarGroupTypeConverter
		/// <summary>
		/// Converter class used to convert a UltraExplorerBarGroup.
		/// </summary>
		public sealed class UltraExplorerBarGroupTypeConverter : TypeConverter
		{
			/// <summary>
			/// Gets a value indicating whether this converter can convert an object to the specified destination type using the specified context.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type to convert the value to.</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo (context, destinationType);
			}
			/// <summary>
			/// Converts the given value object to the specified destination type using the specified context and arguments.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns>An Object that represents the converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{			
				if ( destinationType == null)
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_5") );

				if ( (destinationType == typeof( InstanceDescriptor )) 
					&& value is UltraExplorerBarGroup)
				{
					Type	type = value.GetType();
					ConstructorInfo ctor;

					// Code generation uses the parameterless constructor. The group's properties
					// are then written as separate statements.
					Type[] types1 = new Type[0];

					ctor = type.GetConstructor( types1 );
						
					if (ctor != null) 
					{
						// The false argument marks the descriptor as incomplete, so the designer
						// serializes the remaining properties itself.
						return new InstanceDescriptor(ctor, new Object[]{}, false);
					}
				}
				return base.ConvertTo (context, culture, value, destinationType);
			}
		}

		#endregion // UltraExplorerBarGroupTypeConverter

	}
	#pragma warning restore 1591
}
