using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared.Serialization;
using Utils = Infragistics.Shared.Serialization.Utils;
using System.Drawing.Design;
using System.Globalization;

using Infragistics.Shared;
using Infragistics.Win;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupMenuTool

	/// <summary>
	/// Popup Tool class to be added to the Tools collection of an instance of an UltraToolbarsManager
	/// </summary>
	[ Serializable(), TypeConverter( typeof( PopupMenuTool.PopupMenuToolConverter ) ) ]
    public class PopupMenuTool : TearawayToolBase, ISerializable, IToolsCollectionOwner
	{
		/// <summary>
		/// Tools.Version seen when the menu items were last built; compared in
		/// RefreshDropDownIfToolsWereChanged to skip needless rebuilds.
		/// </summary>
		private int dropDownToolsVersion;
		/// <summary>
		/// InstanceProps held aside while this tool stands in for another popup, restored when the
		/// underlying tool is cleared.
		/// </summary>
		private InstanceProps originalInstanceProps;

		#region Class Data members

		private ToolsCollection tools = null;
		private bool isMdiChildMenu = false;
		private bool isReplacedByMdiChildMenu = false;

		/// <summary>
		/// Settings read during deserialization are held here until Initialize moves them into the
		/// shared props and hooks their change events.
		/// </summary>
		private MenuSettings serializedSettings = null;
		private bool initialized = false;

		#endregion Class Data members

		internal static readonly int DEFAULT_SIDESTRIP_WIDTH			= 24;
		internal static readonly int DEFAULT_SIDESTRIP_IMAGE_PADDING	= 2;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="PopupMenuTool"/> class
		/// </summary>
		/// <param name="key">The item's key.</param>
		public PopupMenuTool( string key ) : base( key )
		{
		}

		#endregion Constructor

		#region SerializationConstructor

		/// <summary>
		/// Initializes a new instance of the <see cref="PopupMenuTool"/> class
		/// </summary>
		protected PopupMenuTool ( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// Initialize the fields first since base class constructor calls InitializeFrom method.
			// 
			this.tools					= null;
			// Fields are reset before reading the stream because the base constructor calls
			// InitializeFrom, which may already have set them.
			this.isMdiChildMenu			= false;
			this.isReplacedByMdiChildMenu = false;
			this.serializedSettings		= null;
			this.initialized			= false;

			// Unknown entry names are ignored, so streams with extra or missing entries still
			// load.
			foreach ( SerializationEntry serEntry in info )
			{
				switch (serEntry.Name)
				{
					case "IsMdiChildMenu":
						
						this.isMdiChildMenu = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof( bool ), this.isMdiChildMenu );
						break;
					
					case "Settings":
					{
						// A null default is allowed; Initialize only installs the settings when an
						// entry was present.
						this.serializedSettings = (MenuSettings)(Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof( MenuSettings ), null ));
						break;
					}
						
					case "Tools":
						
						this.tools = (ToolsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof( ToolsCollection ), null );
						break;
				}
			}			
		}

		#endregion SerializationConstructor

		#region GetObjectData

		/// <summary>
		/// Explicit interface implementation forwards to the protected virtual so subclasses can
		/// extend serialization.
		/// </summary>
		void ISerializable.GetObjectData ( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion GetObjectData

        //--------------------------------------------------------------------
        #region Settings

        /// <summary>
        /// Returns the UltraToolbarsManager.MenuSettings object. If this tool is contained
        /// in a toolbar or a popup menu then the settings object is inherited from the root tool.
        /// </summary>
		[ LocalizedDescription( "LD_PopupMenuTool_P_Settings" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ LocalizedCategory( "LC_Data" ) ]
		public MenuSettings Settings
		{
			get
			{
				// Forward the settings related properties to the underlying tool.
				//
				if ( null != this.UnderlyingTool && this.UnderlyingTool != this )
					return ((PopupMenuTool)this.UnderlyingTool).Settings;

				// A root tool, or one without an underlying tool, uses the settings held in its
				// own shared props.
				return this.ExtraSharedProps.Settings;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the UltraToolbarsManager.MenuSettings object
		/// is to serialized.
		/// </summary>
		/// <returns>A boolean value indicating if the UltraToolbarsManager.Settings object
		/// is to serialized.</returns>
		protected bool ShouldSerializeSettings()
		{
			// Only root popup menus should have their settings serialized.
			// 
			return this.IsRootTool && this.ExtraSharedProps.HasSettings && this.ExtraSharedProps.Settings.ShouldSerialize( );
		}

        /// <summary>
        /// Resets UltraToolbarsManager.Settings object.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetSettings( )
        {
			// Settings are reset only if created, so resetting does not allocate a settings
			// object.
			if ( this.ExtraSharedProps.HasSettings )
				this.ExtraSharedProps.Settings.Reset( );
        }

		/// <summary>
		/// Returns resolved settings.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public MenuSettingsResolved SettingsResolved
		{
			get
			{
				// In case of toolbar list tools of the mdi windows, the SettingsResolved object is 
				// inherited from the underlying tool.
				//
				if ( this.IsMdiChildMenu && null != this.UnderlyingTool && this.UnderlyingTool != this )
					return ((PopupMenuTool)this.UnderlyingTool).SettingsResolved;

				return this.ExtraSharedProps.SettingsResolved;
			}
		}

        #endregion Settings
		//--------------------------------------------------------------------

		//--------------------------------------------------------------------
		#region Tools

		/// <summary>
		/// Collection of popup dropdown tools that are on the menu or toolbar that will 
		/// be shown when this tool is clicked.
		/// </summary>
		[ LocalizedDescription( "LD_PopupMenuTool_P_Tools" ) ]
        [ LocalizedCategory( "LC_Data" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public ToolsCollection Tools
		{
			get
			{
				if ( null == this.tools )
				{
					// Created lazily and hooked to the change handler so edits to child tools bump
					// versions and raise notifications.
					this.tools = new ToolsCollection( this );
					this.tools.SubObjectPropChanged += this.GetSubObjectPropChangeHandler( );
				}

				return this.tools;
			}
		}
		
		/// <summary>
		/// Returns a boolean value indicating if the tools collection is to serialized.
		/// </summary>
		/// <returns>A boolean value indicating if the tools collection is to be serialized.</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeTools( )
		{			
			// Root menus save their tools; non-root instances save them only when a tearaway
			// toolbar under this menu needs them restored. Mdi child menus are never saved because
			// their items are rebuilt at run time.
			if ( this.IsRootTool && null != this.Tools && this.Tools.Count > 0 && !this.IsMdiChildMenu )
				return true;
			else if ( !this.IsRootTool && null != this.tools && this.tools.Count > 0 && ! this.IsMdiChildMenu && IsTearawayToolbarAncestor( ) )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the tools collection
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTools( )
		{
			this.Tools.Clear( );
		}

		#endregion Tools
		//--------------------------------------------------------------------

		#region IsMdiChildMenu

		internal bool IsMdiChildMenu
		{
			get
			{
				// A menu counts as an mdi child menu if flagged itself or if its root was replaced
				// by one.
				return this.isMdiChildMenu || this.IsReplacedByMdiChildMenu;
			}

			set
			{
				this.isMdiChildMenu = value;
			}
		}


		#endregion // IsMdiChildMenu

		#region IsReplacedByMdiChildMenu

		internal bool IsReplacedByMdiChildMenu
		{
			set
			{
				this.isReplacedByMdiChildMenu = value;
			}
			get
			{
				if ( this.IsRootTool )
					return this.isReplacedByMdiChildMenu;

				// Non-root instances read the flag from their root so all instances agree; with no
				// root they fall back to their own field.
				return null != this.SharedProps.RootTool ? 
					((PopupMenuTool)this.SharedProps.RootTool).isReplacedByMdiChildMenu :
					this.isReplacedByMdiChildMenu;
			}
		}
		#endregion // IsReplacedByMdiChildMenu

		/// <summary>
		/// Returns true if the tool has Tools collection created
		/// </summary>
		internal bool HasToolsCollectionBeenCreated
		{
			get{ return null != this.tools; }
		}

		#region Reset

		/// <summary>
		/// Resets the properties to the default values.
		/// </summary>
		public override void Reset( )
		{
			base.Reset( );

			this.ResetSettings( );
			this.ResetTools( );
		}

		#endregion Reset

		#region ResetDropDownVersion

		internal void ResetDropDownVersion( )
		{
			// -1 differs from any collection version, so the next refresh check always rebuilds
			// the items.
			this.dropDownToolsVersion = -1;
		}

		#endregion ResetDropDownVersion

		#region InternalSetTools

		internal void InternalSetTools( ToolsCollection tools )
		{
			// The old collection is unhooked first so its changes no longer reach this tool, then
			// the new one is hooked.
			if ( null != this.tools )
				this.tools.SubObjectPropChanged -= this.GetSubObjectPropChangeHandler( );

			this.tools = tools;

			this.tools.SubObjectPropChanged += this.GetSubObjectPropChangeHandler( );
		}

		#endregion // InternalSetTools

		#region IsAnyOtherToolOnMenuActive

		internal bool IsAnyOtherToolOnMenuActive( PopupMenuTool excludeTool )
		{
			foreach ( ToolBase tool in this.Tools )
			{
				// The excluded tool is skipped so a submenu asking about its siblings does not
				// count itself.
				if ( tool.Equals( excludeTool ) )
					continue;

				// ------------------------------------------------------------------
				PopupMenuTool popupToolTool = tool as PopupMenuTool;

				if ( null != popupToolTool )
				{
					// checkOtherTools is false here to avoid recursing back into this menu.
					if ( popupToolTool.GetDrawAsActiveHelper( false ) )
						return true;

					continue;
				}

				// ------------------------------------------------------------------

				if ( tool.DrawAsActive )
				{
					return true;
				}
			}

			return false;
		}

		#endregion IsAnyOtherToolOnMenuActive
		
		#region HookupToolsSharedProps

		// Makes sure that the child tools share the proper shared props of the root tools
		// registered with the toolbars manager, and that child tools of this instance and
		// of the root popup menu share the same instance props.
		// 
		internal void HookupToolsSharedProps( )
		{
			if ( null == this.ToolbarsManager )
				return;

			for ( int i = 0; i < this.Tools.Count; i++ )
			{
				ToolBase childTool = this.Tools[ i ];

				// Child tools are pointed at the shared props of the manager's registered root
				// tool so property changes apply to every instance.
				ToolBase rootTool = this.ToolbarsManager.GetRootTool( childTool );

				if ( null != rootTool )
				{
					childTool.InternalSetSharedProps( rootTool.SharedProps );

					if ( ! this.IsRootTool )
					{
						PopupMenuTool parentPopupMenuTool = this.SharedProps.RootTool as PopupMenuTool;

						if ( null != parentPopupMenuTool )
						{
							// Assumes this instance and its root list tools in the same order, so
							// index i names the matching child.
							ToolBase parentChildTool = parentPopupMenuTool.Tools[ i ];

							if ( parentChildTool.SharedProps == childTool.SharedProps 
								&& parentChildTool.InstanceProps != childTool.InstanceProps )
							{
								// The instance props that carry saved values win; the other side
								// adopts them so both instances stay in step.
								if ( null == childTool.InstanceProps
									|| !childTool.InstanceProps.ShouldSerialize( ) 
									|| parentChildTool.InstanceProps.ShouldSerialize( ) )
								{
									childTool.InternalSetInstanceProps( parentChildTool.InstanceProps );
								}
								else
								{
									parentChildTool.InternalSetInstanceProps( childTool.InstanceProps );
								}
							}
						}
					}
				}
				else
				{
					// Remove the tool if it isn't registered with the toolbars manager.
					//
					this.Tools.RemoveAt( i-- );
				}
			}

			// Version is bumped once after all changes so open drop-downs rebuild.
			this.Tools.BumpVersion( );
		}

		#endregion // HookupToolsSharedProps
		
		#region OnSetUnderlyingTool

		internal void OnSetUnderlyingTool( PopupMenuTool underlyingPopupTool )
		{
			if ( null != underlyingPopupTool )
			{
				// Save the original instance props in case this tool is ever used
				// in its orignial capacity as a popup menu.
				// 
				if ( this.HasInstanceProps )
					this.originalInstanceProps = this.InstanceProps;
			}
			else
			{
				// Restore back the original InstanceProps back.
				// 
				this.InternalSetInstanceProps( this.originalInstanceProps );
				this.originalInstanceProps = null;
			}
		}

		#endregion // OnSetUnderlyingTool
		
		#region RefreshDropDownIfToolsWereChanged

		// Refreshes the drop down contents if the tools collection has changed since
		// the menu items were last populated.
		//
		internal void RefreshDropDownIfToolsWereChanged( )
		{
			int toolsCount = this.Tools.Count;

			// Items are rebuilt only when the tools collection changed since the last populate.
			if ( this.dropDownToolsVersion != this.Tools.Version )
			{
				this.RefreshDropDownContents( );
			}
		}

		#endregion // RefreshDropDownIfToolsWereChanged

		#region RemoveDescendantTearawayToolbars

		internal void RemoveDescendantTearawayToolbars( )
		{
			if ( null == this.ToolbarsManager )
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;

			foreach ( UltraToolbar toolbar in manager.Toolbars.All )
			{
				// Remove all the tearaway tools that are descendants of this tool.
				// 
				if ( ToolbarType.Tearaway == toolbar.ToolbarType
					&& manager.Toolbars.IndexOf( toolbar ) >= 0
					&& this.IsTearawayToolbarAncestor( toolbar ) )
				{
					this.ToolbarsManager.Toolbars.Remove( toolbar );
				}
			}			
		}

		#endregion // RemoveDescendantTearawayToolbars

		#region OnPopulate

		/// <summary>
		/// Called before the menu items are added to the drop down.
		/// </summary>
		protected virtual void OnPopulate( )
		{
		}

		#endregion // OnPopulate

		#region AddMenuItemsToAgent

		private void AddMenuItemsToAgent( MenuAgentBase menuAgent )
		{
			if ( null == menuAgent )
				return;

			// Only menu style gets menu items; toolbar-style popups show tools through the agent
			// instead.
			if ( PopupStyle.Menu != this.SettingsResolved.PopupStyleResolved )
				return;

			this.OnPopulate( );

			// Clear the menu items.
			//
			menuAgent.MenuItems.Clear( );

			foreach ( ToolBase tool in this.Tools )
			{
				// Skip ones that are not visible.
				//
				if ( ! tool.VisibleResolved )
					continue;
				
				MenuItemBase menuItem = null;

				// List items are not added while customizing since that would modify
				// the collection being iterated.
				//
				if ( null != tool.UnderlyingTool && tool.UnderlyingTool is ListTool && !this.ToolbarsManager.Customizing )
				{
					ListTool listTool = tool.UnderlyingTool as ListTool;

					listTool.AddListItemsToAgent( menuAgent, tool, tool.UnderlyingTool is MdiWindowListTool && this.ToolbarsManager.IsTabbedMdi );
				}
				else
				{
					menuItem = new ToolMenuItem( tool );

					menuAgent.MenuItems.Add( menuItem );
				}
			}

			// If there are no tools to show, then add the empty menu item.
			//
			if ( menuAgent.MenuItems.Count < 1 )
			{
				EmptyMenuItem emptyMenuItem = new EmptyMenuItem( this );
				menuAgent.MenuItems.Add( emptyMenuItem );
			}

			// Version is recorded only after a full build; an early return leaves it stale so the
			// next check retries.
			this.dropDownToolsVersion = this.Tools.Version;
		}

		#endregion AddMenuItemsToAgent
		
		#region GetDrawAsActiveHelper

		private bool GetDrawAsActiveHelper( bool checkOtherTools )
		{
			if ( !this.EnabledResolved )
				return false;

			// If it's open on a toolbar, then ignore the IsActive flag.
			if ( this.IsOpen && this.OwnerIsToolbar )
				return false;

			if ( this.IsActiveTool )
				return true;

			// An open submenu stays highlighted while the mouse is over its items, unless a
			// sibling is active.
			if ( this.OwnerIsMenu && this.IsOpen )
			{

				// If any of the other tools in the menu are the active tools
				// then this tool is not drawn as active.
				//
				if ( checkOtherTools && this.OwningMenu.IsAnyOtherToolOnMenuActive( this ) )
					return false;

				return true;
			}

			return false;
		}

		#endregion GetDrawAsActiveHelper

		#region IsTearawayToolbarAncestor

		private bool IsTearawayToolbarAncestor( )
		{
			if ( null != this.ToolbarsManager )
			{
				foreach ( UltraToolbar toolbar in this.ToolbarsManager.Toolbars )
				{
					if ( this.IsTearawayToolbarAncestor( toolbar ) )
						return true;
				}
			}

			return false;
		}

		private bool IsTearawayToolbarAncestor( UltraToolbar toolbar )
		{	
			// Return false if the toolbar provided is not a tearaway toolbar.
			//
			if ( ToolbarType.Tearaway != toolbar.ToolbarType )
				return false;

			ToolBase tool = toolbar.TearawayToolOwner;

			// If this tool itself is the tearaway tool owner, then return false.
			//
			if ( tool == this )
				return false;

			// Walks up the owning menus from the tearaway owner; true only if this tool is a
			// strict ancestor.
			while ( null != tool && tool.OwnerIsMenu )
			{
				tool = tool.OwningMenu;

				if ( tool == this )
					return true;
			}

			return false;
		}

		#endregion IsTearawayToolbarAncestor
		
		#region AccessibleChildCount

		/// <summary>
		/// Overridden. Returns the number of children in the collection.
		/// </summary>
		protected override int AccessibleChildCount
		{
			get
			{
				return this.Tools.Count;
			}
		}

		#endregion AccessibleChildCount

		#region CanSetDisplayStyle

		/// <summary>
		/// Returns true if the tool can set its DisplayStyle resolved property.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				// Only the segmented arrow has separate button and arrow parts, so only then is
				// the display style settable.
				return DropDownArrowStyle.Segmented == this.DropDownArrowStyleResolved;
			}
		}

		#endregion // CanSetDisplayStyle

		#region Clone

		/// <summary>
		/// Clones this tool
		/// </summary>
		/// <param name="cloneNewInstance">Specifies whether to clone a new instance.</param>
		/// <returns>Cloned tool</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			PopupMenuTool tool = new PopupMenuTool( this.Key );

			// InitializeFrom copies settings and clones child tools when cloneNewInstance is
			// false.
			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}

		#endregion Clone

		#region CreateMenuAgent

		internal override MenuAgentBase CreateMenuAgent( )
		{
			PopupMenuAgent popupMenuAgent = new PopupMenuAgent( this );
			
			// Toolbar-style popups get their contents later, so only menu-style agents are filled
			// now.
			if ( PopupStyle.Toolbar != this.SettingsResolved.PopupStyleResolved )
				this.AddMenuItemsToAgent( popupMenuAgent );        

			return popupMenuAgent;
		}

		#endregion // CreateMenuAgent

		#region DefaultAccessibleRole

		/// <summary>
		/// Returns the default accessible role.
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get
			{
				return AccessibleRole.MenuItem;
			}
		}

		#endregion DefaultAccessibleRole

		#region DefaultDropDownArrowStyle

		/// <summary>
		/// Returns the default value for the DropDownArrowStyle property.
		/// </summary>
		protected override DropDownArrowStyle DefaultDropDownArrowStyle
		{
			get
			{
				return DropDownArrowStyle.Standard;
			}
		}

		#endregion // DefaultDropDownArrowStyle

		#region DefaultInstanceDisplaysTextOnToolbars

		internal protected override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				// Segmented tools show an image by default, standard ones show text.
				return ! ( DropDownArrowStyle.Segmented == this.DropDownArrowStyleResolved );
			}
		}

		#endregion // DefaultInstanceDisplaysTextOnToolbars

		#region DefaultInstanceDisplaysImageOnToolbars

		internal protected override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				return DropDownArrowStyle.Segmented == this.DropDownArrowStyleResolved;
			}
		}

		#endregion // DefaultInstanceDisplaysImageOnToolbars

		#region DefaultMergeType

		internal protected override MenuMergeType DefaultMergeType
		{
			get
			{
				return MenuMergeType.MergeItems;
			}
		}

		#endregion // DefaultMergeType

		#region DrawAsActive

		internal protected override bool DrawAsActive
		{
			get
			{
				return this.GetDrawAsActiveHelper( true );
			}
		}

		#endregion DrawAsActive

		#region GetAccessibleChild

		/// <summary>
		/// Returns the specific child.
		/// </summary>
		/// <param name="index">Zero based index of the child.</param>
		/// <returns>The child that matches the Index passed in.</returns>
		protected override AccessibleObject GetAccessibleChild( int index )
		{
			if ( index >= 0 && index < this.Tools.Count )
				return this.Tools[ index ].AccessibilityObject;

			return null;
		}

		#endregion GetAccessibleChild

		#region GetObjectData

		/// <summary>
		/// For XmlSerialization
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			// Only the root instance writes its settings and tools; the private field is written
			// directly to avoid creating an empty collection.
			if ( this.ShouldSerializeSettings( ) )
				Utils.SerializeProperty( info, "Settings", this.Settings );

			if ( this.ShouldSerializeTools( ) )
				Utils.SerializeProperty( info, "Tools", this.tools );

			// The own field is written, not IsMdiChildMenu, so the inherited replacement state is
			// not saved.
			if ( this.isMdiChildMenu )
				Utils.SerializeProperty( info, "IsMdiChildMenu", this.isMdiChildMenu );
		}

		#endregion GetObjectData

		#region Initialize

		/// <summary>
		/// Initializes the tool.
		/// </summary>
		/// <param name="parentCollection">Parent collection.</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// The deserialized collection is initialized once; later Initialize calls, such as
			// moving to another collection, must not hook the handler twice.
			if ( null != this.tools && !this.initialized )
			{
				this.initialized = true;
				this.tools.Initialize( this );
				this.tools.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				// Bump the tools collection version.
				//
				this.tools.BumpVersion( );
			}

			// Bump the tools version of mdi child menus so their drop downs get refreshed.
			// 
			if ( null != this.tools && this.isMdiChildMenu )
				this.Tools.BumpVersion( );

			// Deserialized settings replace the shared ones, are bound to this tool, then cleared
			// so a second Initialize does not install them again.
			if ( null != this.serializedSettings )
			{
				this.ExtraSharedProps.settings = this.serializedSettings;

				this.ExtraSharedProps.settings.Initialize( this );
				
				this.ExtraSharedProps.settings.SubObjectPropChanged += base.SubObjectPropChangeHandler;

				this.serializedSettings = null;
			}
		}

		#endregion Initialize

		#region InitializeFrom

		/// <summary>
		/// Initializes this tool from the specifed tool.
		/// </summary>
		/// <param name="sourceTool">The source tool.</param>
		/// <param name="cloneNewInstance">Specifies whether a new instance will be cloned.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			// Set before base.InitializeFrom, which may read IsMdiChildMenu.
			this.isMdiChildMenu = ((PopupMenuTool)sourceTool).isMdiChildMenu;

			base.InitializeFrom( sourceTool, cloneNewInstance );

			if ( ! cloneNewInstance )
			{
				// The settings object is shared with the source, not copied; child tools are
				// cloned as new instances.
				this.ExtraSharedProps.settings = ((PopupMenuTool)sourceTool).ExtraSharedProps.Settings;

				// Clone the tools of the source tool.
				//
				PopupMenuTool sourcePopupTool = sourceTool as PopupMenuTool;
				for ( int i = 0; i < sourcePopupTool.Tools.Count; i++ )
                    this.Tools.Add( sourcePopupTool.Tools[i].Clone( true ) );
			}
		}

		#endregion InitializeFrom

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">The property change information.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{	
			// Close the drop downs of all the menus when the PopupStyle property is changed.
			//
			if ( propChange.Source == this.ExtraSharedProps.Settings )
			{
				// Changing PopupStyle closes every open instance because the open drop-down was
				// built for the old style.
				if ( null != propChange.FindPropId( PropertyIds.PopupStyle ) )
				{
					foreach ( ToolBase tool in this.SharedProps.ToolInstances )
					{
						PopupMenuTool popupTool = tool as PopupMenuTool;

						if ( null != popupTool )
							popupTool.CloseDropDown( );
					}
				}

				// When the menu settings change, the tools on the menu do change their appearance.
				//
				this.NotifyPropChange( PropertyIds.MenuSettings, propChange );

			}
			else if ( propChange.Source == this.tools )
			{
                // Bump the tools collection version.
                //
                if ( this.IsRootTool )
					this.tools.BumpVersion( );

				this.NotifyPropChange( PropertyIds.Tools, propChange );
			}
			else
				base.OnSubObjectPropChanged( propChange );
		}

		#endregion OnSubObjectPropChanged
		
		#region RefreshDropDownContents

		/// <summary>
		/// Refreshes the items if the tool's dropdown is opened up on the window.
		/// </summary>
		protected internal override void RefreshDropDownContents( )
		{
			// Any exception while rebuilding is swallowed so a failed refresh leaves the drop-down
			// as it was.
			try
			{
				if ( PopupStyle.Menu == this.SettingsResolved.PopupStyleResolved )
				{
					// Re-initialize the menu agent and the add menu items to the menu agent
					// and recalculate the popup size.
					//
					this.MenuAgent.ReInitialize( );
					this.AddMenuItemsToAgent( this.MenuAgent );

					// Size and redraw only matter when the popup is on screen.
					if ( this.IsOpen )
					{
						this.MenuAgent.RecalculateDropdownSize( );

						this.MenuAgent.PopupControl.ControlElement.DirtyChildElements( true );
						this.MenuAgent.PopupControl.Update( );
					}
				}
				else if ( this.IsOpen )
				{
					PopupMenuAgent popupMenuAgent = this.MenuAgent as PopupMenuAgent;
					if ( null != popupMenuAgent )
					{
						this.MenuAgent.ReInitialize( );
						popupMenuAgent.RefreshContentsForPopupStyleToolbar( );
					}
				}
			}
			catch { }
		}

		#endregion RefreshDropDownContents

		#region IToolsCollectionOwner Implementation
		
		/// <summary>
		/// The same tool may appear more than once on a menu, but each entry needs a key.
		/// </summary>
		bool IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return true;
		}

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
		{
			// Added tools are cloned so each menu entry gets its own instance.
			return true;
		}

		bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get
			{
				return this.ToolbarsManager;
			}
		}

		object IToolsCollectionOwner.Object
		{
			get
			{
				return this;
			}
		}

		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		} 

		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		bool IToolsCollectionOwner.CanAddType( Type type, ToolsCollectionBase toolsCollection )
		{
			return type.IsSubclassOf( typeof( ToolBase ) );
		}
		#endregion // IToolsCollectionOwner Implementation

		//--------------------------------------------------------------------
		#region ExtraSharedPropsCount

		/// <summary>
		/// Returns the number of extra shared props objects.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				// One slot past the base count holds this class's extra shared props; subclasses
				// add theirs after it.
				return base.ExtraSharedPropsCount + 1;
			}
		}

		#endregion // ExtraSharedPropsCount

		#region ExtraSharedProps

		private PopupMenuToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				if ( null == this.GetExtraSharedProps( base.ExtraSharedPropsCount ) )
				{
					PopupMenuToolExtraSharedProps props;
					
					if ( null != this.SharedProps.RootTool )
					{
						// Props are built for the root tool when there is one, so settings and
						// resolved settings belong to the root.
						props = new PopupMenuToolExtraSharedProps( this.SharedProps.RootTool as PopupMenuTool );
					}
					else
					{
						props = new PopupMenuToolExtraSharedProps( this );
					}

					this.SetExtraSharedProps( props, base.ExtraSharedPropsCount );
				}
				
				
				return (PopupMenuToolExtraSharedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
			}
		}

		#endregion // ExtraSharedProps

		#region PopupMenuToolExtraSharedProps Nested Class

		private class PopupMenuToolExtraSharedProps : SubObjectBase
		{
			private PopupMenuTool owningTool = null;
			internal MenuSettings settings = null;
			private MenuSettingsResolved settingsResolved = null;

			internal PopupMenuToolExtraSharedProps( PopupMenuTool owningTool )
			{
				this.owningTool = owningTool;
			}

			#region Settings

			internal MenuSettings Settings
			{
				get
				{
					if ( null == this.settings )
					{
						this.settings = new MenuSettings( this.owningTool );

						this.settings.SubObjectPropChanged += this.owningTool.GetSubObjectPropChangeHandler( );
					}

					return this.settings;
				}

			}

			internal bool HasSettings
			{
				get { return null != this.settings; }
			}

			#endregion // Settings

			#region SettingsResolved

			internal MenuSettingsResolved SettingsResolved
			{
				get
				{
					if ( null == this.settingsResolved )
						this.settingsResolved = new MenuSettingsResolved( this.owningTool );

					return this.settingsResolved;
				}

			}

			#endregion // SettingsResolved
		}

		#endregion // PopupMenuToolExtraSharedProps Nested Class
		//--------------------------------------------------------------------

		#region PopupMenuToolConverter class

		/// <summary>
		/// A TypeConverter used to generate InstanceDescriptor used for CodeDom serialization.
		/// </summary>
        public class PopupMenuToolConverter : ExpandableObjectConverter
		{
            /// <summary>
            /// Returns whether this converter can convert the object to the specified type.
            /// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

            /// <summary>
            /// Converts the specified object into another type. 
            /// </summary>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					ConstructorInfo noArgsConstructor = typeof( PopupMenuTool ).GetConstructor( new Type[] { typeof( string ) } );
					PopupMenuTool toolButton = (PopupMenuTool)value;
					// Designer code calls the string constructor with the key; the remaining
					// properties are written as content.
					return new InstanceDescriptor( noArgsConstructor, new object[] { toolButton.Key }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
        }

        #endregion // PopupMenuToolConverter class
    }


        #endregion PopupMenuTool

	#region PopupToolDropDownButtonUIElement

	
/// <summary>
/// UI Element for drop-down buttn on segmented popup menu tools.
/// </summary>
public class PopupToolDropDownButtonUIElement : UIElement
{		
	#region Constructor

	internal PopupToolDropDownButtonUIElement( UIElement parent, ToolBase tool ) : base( parent )
	{
		this.PrimaryContext = tool;

	}

	#endregion Constructor

	#region OnMouseDown

	/// <summary>
	/// Forwards the call to parent
	/// </summary>
	/// <param name="e">Mouse event args</param>
	/// <param name="adjustableArea">Determines whether mouse is over adjustable area of the element.</param>
	/// <param name="captureMouseForElement">Can be used to capture mouse. Set to the instance of the 
	/// element to capture mouse for.</param>
	protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
	{
		// Mouse down is forwarded to the owning popup tool element so the arrow segment opens the
		// drop-down as that element decides.
		PopupToolUIElement popupToolElement = this.Parent as PopupToolUIElement;

		if ( null != popupToolElement )
			return popupToolElement.ForwardOnMouseDown( e, adjustableArea, ref captureMouseForElement );

		return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
	}

	#endregion OnMouseDown

	#region PositionChildElements

	/// <summary>
	/// Position the child elements
	/// </summary>
	protected override void PositionChildElements( )
	{
		Rectangle rect = this.Rect;
		Rectangle arrowRect = new Rectangle(0, 0, 0, 0);

		// Clear the existing child elements
		this.ChildElements.Clear();


		arrowRect.Size = this.ArrowElement.Image.Size;
		// Centers the arrow image: a 7-pixel arrow in a 13-pixel wide rect at left 100 lands at
		// 100 + 3 = 103.
		arrowRect.Offset( rect.Left + ( rect.Width - arrowRect.Width ) / 2,
						rect.Top + ( rect.Height - arrowRect.Height ) / 2 );

		this.ArrowElement.Rect = arrowRect;

		this.ChildElements.Add( this.ArrowElement );
	}
	#endregion PositionChildElements

	/// <summary>
	/// Tool instance
	/// </summary>
	public ToolBase Tool
	{
		get 
		{ 
			return this.PrimaryContext as ToolBase; 
		}
	}

	/// <summary>
	/// Toolbar manager
	/// </summary>
	public UltraToolbarsManager ToolbarsManager
	{
		get
		{
			return this.Tool.ToolbarsManager;
		}
	}

	#region BorderSides

	/// <summary>
	/// Returns the border sides fo the element
	/// </summary>
	public override System.Windows.Forms.Border3DSide BorderSides
	{
		get
		{
			if ( null != this.Tool )
			{
				PopupToolBase popupTool = this.Tool.PopupTool;

				// With XP or 2003 style, the left border is dropped while open or unsegmented so
				// the arrow joins the button part.
				if ( null != popupTool && ( popupTool.IsOpen || ! popupTool.DisplayDropDownArrowSegmented ) )
				{
					if ( this.Tool.ToolbarsManager.IsXpOr2003Style )
					{
						return this.Parent.BorderSides 
							& ( Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom );
					}
				}
			}

			return base.BorderSides;
		}
	}

	#endregion BorderSides

	#region BorderStyle

	/// <summary>
	/// Returns border style
	/// </summary>
	public override UIElementBorderStyle BorderStyle
	{
		get
		{
			PopupToolBase popupTool = this.Tool.PopupTool;

			if ( null != popupTool && popupTool.IsOpen )
			{
				// Office2000 shows the open arrow sunken; other styles follow the parent.
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					return UIElementBorderStyle.InsetSoft;
				else
					return this.Parent.BorderStyle;
			}
			else
			{
				// ------------------------------------------------------------------
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
				{
					if ( this.Tool.IsActiveTool )
						return UIElementBorderStyle.RaisedSoft;
					else
						return UIElementBorderStyle.None;
				}
				// ------------------------------------------------------------------
				else
				{
					return this.Parent.BorderStyle;
				}
			}
		}
	}

	#endregion BorderStyle

	/// <summary>
	/// Overridden to do nothing
	/// </summary>
	/// <param name="drawParams"></param>
	protected override void DrawBackColor( ref UIElementDrawParams drawParams )
	{
	}

	/// <summary>
	/// Overridden to do nothing
	/// </summary>
	/// <param name="drawParams"></param>
	protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
	{
	}

	#region ArrowElement

	internal ArrowUIElement ArrowElement
	{
		get 
		{
			ArrowUIElement.ArrowSize arrowSize;
			// Arrow size follows the large-image setting and is re-applied on each read so a
			// change takes effect without a new element.
			if ( this.ToolbarsManager.UseLargeImagesOnToolbarResolved )
				arrowSize = ArrowUIElement.ArrowSize.ExtraLarge;
			else
				arrowSize = ArrowUIElement.ArrowSize.Small;

			if ( this.arrowElement == null )
				this.arrowElement = new ArrowUIElement( this, this.Tool.ToolbarsManager, ArrowUIElement.ArrowOrientation.Down, arrowSize );
			else
				this.arrowElement.Initialize( ArrowUIElement.ArrowOrientation.Down, arrowSize );

			return this.arrowElement;
		}
	}
	private ArrowUIElement arrowElement = null;

	#endregion ArrowElement

	#region Initialize Element

	internal void InitializeElement( ToolBase tool )
	{
		this.PrimaryContext = tool;
	}

	#endregion // Initialize Element
}

	#endregion // PopupToolDropDownButtonUIElement
}
