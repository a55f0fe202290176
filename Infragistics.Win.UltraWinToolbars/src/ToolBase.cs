namespace Infragistics.Win.UltraWinToolbars
{
	using System;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Soap;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Windows.Forms;
    using System.Security.Permissions;
    using System.Drawing;
    using System.Drawing.Imaging;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
	using Infragistics.Win;

	/// <summary>
	/// An abstract class that makes up the base tool class from which all tools inherit from.
	/// </summary>
	[ TypeConverter(typeof(ExpandableObjectConverter)) ]
	public abstract class ToolBase : KeyedSubObjectBase, 
		IComparable
	{
		#region Member Variables

		// The ids of the built-in tool types, by which a tool provider creates a tool of that type.
		internal static readonly Guid BUTTON_TOOLBASE_CATEGORY_TYPE = new Guid( "6e2d32b8-cbfc-4a02-9e99-e2e35df07582" );
		internal static readonly Guid COMBOBOX_TOOLBASE_CATEGORY_TYPE = new Guid( "e2d93dd7-4a7d-4427-92b0-fbd92feddf36" );
		internal static readonly Guid Control_TOOLBASE_CATEGORY_TYPE = new Guid( "7384234d-4d73-4cbb-b504-8405f66a3d75" );
		internal static readonly Guid FONTLIST_TOOLBASE_CATEGORY_TYPE = new Guid( "596be19f-9fbc-4eb6-9733-ffc58f3af04d" );
		internal static readonly Guid LABEL_TOOLBASE_CATEGORY_TYPE = new Guid( "fa656eec-f6d9-4c12-bb1c-0b77b9b1b7ad" );
		internal static readonly Guid LIST_TOOLBASE_CATEGORY_TYPE = new Guid( "2b53676a-2e03-4788-a856-419a5c755aff" );
		internal static readonly Guid MDIWINDOWLIST_TOOLBASE_CATEGORY_TYPE = new Guid( "2e52904b-5196-44e6-bc4e-af6c875f14b3" );
		internal static readonly Guid POPUPCOLORLIST_TOOLBASE_CATEGORY_TYPE = new Guid( "41905c4e-ae71-49d7-9bb5-9a495d29a2c4" );
		internal static readonly Guid POPUPCONTROLCONTAINER_TOOLBASE_CATEGORY_TYPE = new Guid( "c40bf360-4dd6-4f7d-aad9-3b6ca4895f6e" );
		internal static readonly Guid POPUPMENU_TOOLBASE_CATEGORY_TYPE = new Guid( "3624e354-c01d-4714-ad7a-dbdef0c62e9a" );
		internal static readonly Guid STATEBUTTON_TOOLBASE_CATEGORY_TYPE = new Guid( "50f54f40-1873-427c-b1c2-5c033134714d" );
		internal static readonly Guid TEXTBOX_TOOLBASE_CATEGORY_TYPE = new Guid( "c2bf3e14-cd09-4720-87f0-32f2cd829ccf" );

        private int             underlyingToolOwnerOccurrence = 0;
        private bool            underlyingToolOwnerIsMenu = false;

		// accessibility object
		//
		private System.Windows.Forms.AccessibleObject accessibleObject;

		// shared properties
		//
		private SharedProps			sharedProps = null;

		// instance properties
		//
		private InstanceProps		instanceProps = null;

		// clone reference
		//
		private ToolBase			clonedFromTool = null;

        // The spring width
        //
		private int					springWidth = 0;

		// edit value
		//
		private object				editValue = null;

		// for use with MDI Merging
		//
		private ToolBase			attachedParentTool = null;

        private KeyedSubObjectsCollectionBase       parentCollection = null;

		private bool				toolTipDisplayed = false;

		private DefaultableBoolean	customizedIsFirstInGroup = DefaultableBoolean.Default;
		private DefaultableBoolean	customizedRecentlyUsed = DefaultableBoolean.Default;
		private DefaultableBoolean	customizedVisible = DefaultableBoolean.Default;
		private string				customizedCaption = String.Empty;
		private ToolDisplayStyle	customizedDisplayStyle = ToolDisplayStyle.Default;

		// for use with MDI Merging
		//
		private ToolBase			underlyingTool = null;
		private ToolTypeID			underlyingToolTypeID = null;
		private string				underlyingToolOwnerKey = null;
		private int cachedOwnerOccurrence = 0;
		private int cachedOwnerIndex = -1;

		// stores logical state
		//
		private bool				isHiddenByMdiMerge = false;

		// stores *resolved* caption used for tooltips
		//
		private string				captionAsToolTip = null;
		private string				captionAsToolTipSource = null;

		// flag tracking whether the tool has been bumped off its toolbar
		//
		private bool				bumpedFromToolbar = false;

		// stores the click count (current menu click count only tracked)
		//
		private int clickCount = 0;

		// when cloning this tool, this flag will be set to true when it is for an instance 
		// of a *menu* so instances of menus get their own copies of the 
		// appropriate InstanceProps (with MRU).
		//
		private bool isCloningForMenuInstance = false;
		// a flag used when dragging onto a toolbar settings so same tool is replaced in lieu of a new instance
		//
		private bool mergeAsChildTool = false;
		
		// if this particular tool is being added to this owning collection
		// (menu/toolbar) because design/runtime code added it. false means that
		// its in the parent collection because it was inherited from a 
		// shared menu/toolbar instance
		//
		private bool inherited = false;

		// cache the index of a tool
		//
		private int index = -1;

		// flag our parent menu's ItemSettings not to hide the tool and set WasReplacedDuringMerge 
		// instead so the tool can be restored if the menu is unmerged
		//
		private bool wasReplacedDuringMerge = false;

		#endregion Member Variables

		#region Event declarations
		/// <summary>
		/// Called after a tool is clicked and has had its MRU incremented (if applicable)
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolActivate") ]
		public event ToolEventHandler								AfterToolActivate
		{
			add
			{
				// The SharedProps getter creates props on demand. Handlers go into the store
				// shared by every instance that uses these props, so one subscription covers all
				// of them.
				if ( this.SharedProps != null )
					this.SharedProps.Events.AddHandler( TOOLEVENT_AFTERTOOLACTIVATE, value ); 
			}
			remove
			{
				if ( this.SharedProps != null )
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_AFTERTOOLACTIVATE, value); 
			}
		}

		/// <summary>
		/// Called after a Combo/popupmenu has closed
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolCloseup") ]
		public event ToolDropdownEventHandler						AfterToolCloseup
		{
			add
			{
				if ( this.SharedProps != null )
					this.SharedProps.Events.AddHandler( TOOLEVENT_AFTERTOOLCLOSEUP, value ); 
			}
			remove
			{
				if ( this.SharedProps != null )
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_AFTERTOOLCLOSEUP, value); 
			}
		}

		/// <summary>
		/// Called after a tool has been deactivated.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDeactivate") ]
		public event ToolEventHandler								AfterToolDeactivate
		{
			add
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.AddHandler( TOOLEVENT_AFTERTOOLDEACTIVATE, value ); 
			}
			remove
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_AFTERTOOLDEACTIVATE, value); 
			}
		}
		
		/// <summary>
		/// Called after a Combo/popupmenu has opened, not called if a popupmenu/popupgallery tool is clicked
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDropdown") ]
		public event ToolDropdownEventHandler						AfterToolDropdown
		{
			add
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.AddHandler( TOOLEVENT_AFTERTOOLDROPDOWN, value ); 
			}
			remove
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_AFTERTOOLDROPDOWN, value); 
			}
		}

		/// <summary>
		/// Fired prior to activating a tool. This can be cancelled prior
		/// to execution.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolActivate") ]
		public event CancelableToolEventHandler						BeforeToolActivate
		{
			add
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.AddHandler( TOOLEVENT_BEFORETOOLACTIVATE, value ); 
			}
			remove
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_BEFORETOOLACTIVATE, value); 
			}
		}

		/// <summary>
		/// Called prior to a Combo/popupmenu opening, not called if a popupmenu/popupgallery tool is clicked
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolDropdown") ]
		public event BeforeToolDropdownEventHandler					BeforeToolDropdown
		{
			add
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.AddHandler( TOOLEVENT_BEFORETOOLDROPDOWN, value ); 
			}
			remove
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_BEFORETOOLDROPDOWN, value); 
			}
		}

		/// <summary>
		/// Called when this type of tool is clicked.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolClick") ]
		public event ToolClickEventHandler							ToolClick
		{
			add
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.AddHandler( TOOLEVENT_TOOLCLICK, value ); 
			}
			remove
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_TOOLCLICK, value); 
			}
		}

		/// <summary>
		/// Called when this type of tool is double-clicked.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolDoubleClick") ]
		public event ToolEventHandler								ToolDoubleClick
		{
			add
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.AddHandler( TOOLEVENT_TOOLDOUBLECLICK, value ); 
			}
			remove
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_TOOLDOUBLECLICK, value); }
		}

		/// <summary>
		/// Called when a key is being pressed.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyDown") ]
		public event ToolKeyEventHandler							ToolKeyDown
		{
			add
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.AddHandler( TOOLEVENT_TOOLKEYDOWN, value ); 
			}
			remove
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_TOOLKEYDOWN, value); 
			}
		}

		/// <summary>
		/// Called when percharacter data is input thru the keyboard
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyPress") ]
		public event ToolKeyPressEventHandler						ToolKeyPress
		{
			add
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.AddHandler( TOOLEVENT_TOOLKEYPRESS, value ); 
			}
			remove
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_TOOLKEYPRESS, value); 
			}
		}

		/// <summary>
		/// Called when a key is released.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyUp") ]
		public event ToolKeyEventHandler							ToolKeyUp
		{
			add
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.AddHandler( TOOLEVENT_TOOLKEYUP, value ); 
			}
			remove
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_TOOLKEYUP, value); 
			}
		}

		/// <summary>
		/// Fires when value is changed via certain tools such as combo, button, gallery, multiple button...
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolValueChanged") ]
		public event ToolEventHandler								ToolValueChanged
		{
			add
			{
				if ( this.SharedProps != null ) 
					this.SharedProps.Events.AddHandler( TOOLEVENT_TOOLVALUECHANGED, value ); 
			}
			remove
			{
				if ( this.SharedProps != null )
					this.SharedProps.Events.RemoveHandler( TOOLEVENT_TOOLVALUECHANGED, value); 
			}
		}
		#endregion Event declarations
		
		#region Constants

		internal static readonly int			DEFAULT_MIN_TOOL_WIDTH = 16;
		internal static readonly int			DEFAULT_TOOL_WIDTH = 16;
		internal static readonly int			DEFAULT_TOOL_HEIGHT = 16;
		internal static readonly int			DEFAULT_IMAGE_PADDING = 2;
		internal static readonly int			DEFAULT_TEXT_PADDING = 1;
		internal static readonly int			DEFAULT_BORDER_WIDTH = 1;
		
		internal static readonly object			TOOLEVENT_AFTERTOOLACTIVATE = new object();
		internal static readonly object			TOOLEVENT_AFTERTOOLCLOSEUP = new object();
		internal static readonly object			TOOLEVENT_AFTERTOOLDROPDOWN = new object();
		internal static readonly object			TOOLEVENT_AFTERTOOLDEACTIVATE = new object();
		internal static readonly object			TOOLEVENT_BEFORETOOLACTIVATE = new object();
		internal static readonly object			TOOLEVENT_BEFORETOOLDROPDOWN = new object();
		internal static readonly object			TOOLEVENT_TOOLCLICK = new object();
		internal static readonly object			TOOLEVENT_TOOLDOUBLECLICK = new object();
		internal static readonly object			TOOLEVENT_TOOLKEYDOWN = new object();
		internal static readonly object			TOOLEVENT_TOOLKEYPRESS = new object();
		internal static readonly object			TOOLEVENT_TOOLKEYUP = new object();
		internal static readonly object			TOOLEVENT_TOOLVALUECHANGED = new object();

		#endregion Constants

		#region Constructors
		
		/// <summary>
		/// Constructor for ToolBase derived classes.
		/// </summary>
		/// <param name="key">A unique key for the tool instance within its parent collection.</param>
		protected ToolBase( string key )
		{
            // Only special tools (quick customize, system action, system menu) may be built
            // without a key.
            if ( key == null || key.Length < 1 )
            {
                if (!this.IsSpecialTool )
                {
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_64") ); 
                }
            }

			base.Key = key;
		}

		#endregion Constructors

		#region Deserialization Constructor

        /// <summary>
		/// Public constructor added for the purpose of supporting runtime deserialization when save/load
		/// is employed by the control consumer, used in place of the internal constructor ToolBase(string key) 
		/// when this object is deserialized
		/// </summary>
		/// <param name="info">An instance of the <see cref="System.Runtime.Serialization.SerializationInfo"/> 
		/// class containing the information corresponding to this layout file</param>
		/// <param name="context">An instance of the <see cref="System.Runtime.Serialization.StreamingContext"/> class indicating the 
		/// source and destination of the deserialized stream.</param>
		/// <remarks>
		/// <p class="body">Deserialization is the process of reconstituting a .NET object from a stream of 
		/// bytes. An object is serialized into a stream and then later deserialized; during the deserialization
		/// process the object is recreated. When the object is being recreated, the .NET framework determines
		/// if the object has a constructor that takes a SerializationInfo and a StreamingContext. If such a 
		/// method exists, it will be invoked by the framework as part of the deserialization process to allow 
		/// the object to participate in said process.</p>
		/// </remarks>
		protected ToolBase( SerializationInfo info, StreamingContext context)
		{
			// The deserialization constructor does not run field initializers through the other
			// constructor, so every field is reset before the stored entries are applied. Entry
			// names not listed below are ignored.
			this.sharedProps						= null;
			this.instanceProps						= null;
			this.clonedFromTool						= null;
			this.springWidth						= 0;
			this.editValue							= null;
			this.attachedParentTool					= null;
			this.parentCollection					= null;
			this.toolTipDisplayed					= false;
			this.customizedIsFirstInGroup			= DefaultableBoolean.Default;
			this.customizedRecentlyUsed				= DefaultableBoolean.Default;
			this.customizedVisible					= DefaultableBoolean.Default;
			this.customizedCaption					= String.Empty;
			this.customizedDisplayStyle				= ToolDisplayStyle.Default;
			this.underlyingTool						= null;
			this.underlyingToolTypeID				= null;
			this.underlyingToolOwnerKey				= null;
			this.cachedOwnerIndex					= -1;
			this.isHiddenByMdiMerge					= false;
			this.captionAsToolTip					= null;
			this.captionAsToolTipSource				= null;
			this.bumpedFromToolbar					= false;
			this.clickCount							= 0;
			this.isCloningForMenuInstance			= false;
			this.mergeAsChildTool					= false;
			this.inherited							= false;
			this.index								= -1;
			this.wasReplacedDuringMerge				= false;

			foreach(SerializationEntry serEntry in info)
			{
					switch (serEntry.Name)
					{
						case "InstanceProps":
							this.instanceProps = (InstanceProps)Utils.DeserializeProperty( serEntry, typeof(InstanceProps), null );
							break;
						case "CustomizedCaption":
							this.customizedCaption = (string)Utils.DeserializeProperty( serEntry, typeof(string), this.customizedCaption );
							break;								
						case "CustomizedDisplayStyle":
							this.customizedDisplayStyle = (ToolDisplayStyle)Utils.DeserializeProperty( serEntry, typeof(ToolDisplayStyle), this.customizedDisplayStyle );
							break;
						case "CustomizedIsFirstInGroup":
							this.customizedIsFirstInGroup = (DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof(DefaultableBoolean), this.customizedIsFirstInGroup );
							break;
						case "CustomizedRecentlyUsed":
							this.customizedRecentlyUsed = (DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof(DefaultableBoolean), this.customizedRecentlyUsed );
							break;
						case "CustomizedVisible":
							this.customizedVisible = (DefaultableBoolean)Utils.DeserializeProperty( serEntry, typeof(DefaultableBoolean), this.customizedVisible );
							break;
						case "Key":
							base.Key = (string)Utils.DeserializeProperty( serEntry, typeof(string), base.Key );
							break;
						case "SharedProps":
							this.sharedProps = (SharedProps)Utils.DeserializeProperty( serEntry, typeof(SharedProps), null );
							break;
						case "Tag":
							this.DeserializeTag(serEntry);
							break;
						case "UnderlyingToolTypeID":
							string s = (string)Utils.DeserializeProperty( serEntry, typeof(string), null );
							// The tool type id is stored as a string and rebuilt here. A missing
							// value leaves it null.
							if ( s != null )
								this.underlyingToolTypeID = ToolTypeID.GetToolTypeIDFromString( s );
							break;

						case "UnderlyingToolOwnerIsMenu":
							this.underlyingToolOwnerIsMenu = (bool)Utils.DeserializeProperty( serEntry, typeof(bool), this.underlyingToolOwnerIsMenu );
							break;
						case "UnderlyingToolOwnerOccurrence":
							this.underlyingToolOwnerOccurrence = (int)Utils.DeserializeProperty( serEntry, typeof(int), this.underlyingToolOwnerOccurrence );
							break;
						case "UnderlyingToolOwnerKey":
							this.underlyingToolOwnerKey = (string)Utils.DeserializeProperty( serEntry, typeof(string), this.underlyingToolOwnerKey );
							break;
						case "WasReplacedDuringMerge":
							this.wasReplacedDuringMerge = (bool)Utils.DeserializeProperty( serEntry, typeof(bool), this.wasReplacedDuringMerge );
							break;
					}
			}
		}

		#endregion Deserialization Constructor

		#region Serialization/Deserialization

        /// <summary>
		/// Adds the serializable properties of the tool to the specified serialization info.
		/// </summary>
		/// <param name="info">An instance of the <see cref="System.Runtime.Serialization.SerializationInfo"/> class 
		/// containing the information corresponding to this layout file</param>
		/// <param name="context">An instance of the <see cref="System.Runtime.Serialization.StreamingContext"/> class indicating the destination of the serialized stream.</param>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// serialize only if customized
			//
			if ( this.ShouldSerializeInstanceProps() )
				Utils.SerializeProperty( info, "InstanceProps", this.instanceProps );
			
			Utils.SerializeProperty( info, "Key", this.Key );

			// serialize only if customized
			//
			if ( this.ShouldSerializeSharedProps() )
				Utils.SerializeProperty( info, "SharedProps", this.sharedProps );

			this.SerializeTag(info);

			// serialize only if customized
			//
			if ( this.ShouldSerializeCustomizedCaption() )
				Utils.SerializeProperty( info, "CustomizedCaption", this.CustomizedCaption );

			// serialize only if customized
			//
			if ( this.ShouldSerializeCustomizedDisplayStyle() )
				Utils.SerializeProperty( info, "CustomizedDisplayStyle", this.CustomizedDisplayStyle );

			// serialize only if customized
			//
			if ( this.ShouldSerializeCustomizedIsFirstInGroup() )
				Utils.SerializeProperty( info, "CustomizedIsFirstInGroup", this.CustomizedIsFirstInGroup );

			// serialize only if customized
			//
			if ( this.ShouldSerializeCustomizedRecentlyUsed() )
				Utils.SerializeProperty( info, "CustomizedRecentlyUsed", this.CustomizedRecentlyUsed );

			// serialize only if customized
			//
			if ( this.ShouldSerializeCustomizedVisible() )
				Utils.SerializeProperty( info, "CustomizedVisible", this.CustomizedVisible );

			// store the tool type id as a string
			//
			if ( this.underlyingToolTypeID != null )
			{
				Utils.SerializeProperty( info, "UnderlyingToolTypeID", this.underlyingToolTypeID.ToString() );
				Utils.SerializeProperty( info, "UnderlyingToolOwnerIsMenu", this.underlyingToolOwnerIsMenu );
				Utils.SerializeProperty( info, "UnderlyingToolOwnerOccurrence", this.underlyingToolOwnerOccurrence );
			}
			if ( this.underlyingToolOwnerKey != String.Empty && this.underlyingToolOwnerKey != null )
				Utils.SerializeProperty( info, "UnderlyingToolOwnerKey", this.underlyingToolOwnerKey );

			if ( this.wasReplacedDuringMerge )
				Utils.SerializeProperty( info, "WasReplacedDuringMerge", this.wasReplacedDuringMerge );
		}

		#endregion Serialization/Deserialization

		#region IComparable Members

		int IComparable.CompareTo( object obj )
		{
			return this.CompareTo( obj as  ToolBase ); 
		}

		/// <summary>
		/// Compares this object with another ToolBase object
		/// </summary>
		/// <param name="tool">Tool to which to compare to.</param>
		/// <returns>-1 if this tool sorts before the other tool, 0 if it is the same tool, 1 otherwise</returns>
		/// <seealso cref="IComparable"/>
		protected virtual int CompareTo( ToolBase tool )
		{
			// check for null
			//
			if ( tool == null )
				return 1;

			// check for same object reference
			//
			if ( tool == this )
				return 0;

			// Both tools' SharedProps getters create props on demand, so Priority is always
			// readable here. ClickCount only counts when the tool has InstanceProps; otherwise it
			// is taken as 0.
			int toolPriority = tool.SharedProps.Priority;
			int thisPriority = this.SharedProps.Priority;
			int toolClickCount = 0;
			int thisClickCount = 0;
			if ( tool.InstanceProps != null )
				toolClickCount = tool.ClickCount; 
			if ( this.InstanceProps != null )
				thisClickCount = this.ClickCount;

			// Tools sort first by click count, then by shared Priority, then by index. For
			// example, with click counts 3 and 3 and priorities 0 and 0, the tool with the higher
			// index sorts first, because "other index <= this index" returns -1. This method never
			// returns 0 for two distinct tools.
			if ( thisClickCount < toolClickCount )
				return -1;
			else if ( thisClickCount > toolClickCount )
				return 1;
			else if ( thisPriority < toolPriority )
				return -1;
			else if ( thisPriority > toolPriority )
				return 1;
			else if ( tool.Index <= this.Index )
				return -1;
			else
				return 1;
		}

		#endregion IComparable Members

		#region Overrides

		/// <summary>
		/// Called when the object is added to a keyed subobject collection.
		/// </summary>
		/// <param name="collection">The <see cref="KeyedSubObjectsCollectionBase"/> to which the subobject is being added.</param>
		protected override void				OnAddedToCollection( KeyedSubObjectsCollectionBase collection )
		{
            ToolsCollectionBase toolCollection = collection as ToolsCollectionBase;

            // check to see if the tool being added belongs to a valid collection
            // we do this because there are tools which are in the collection which 
            // act as placeholders for a specific collection while not actually being added
            // to the tools collection
            //
            if ( toolCollection != null && 
                (toolCollection.OwnerIsToolbarsManager
                || toolCollection.OwnerIsPopupMenu
                || toolCollection.OwnerIsToolbar) )
            {                
			    base.OnAddedToCollection( collection );

			    this.parentCollection = collection;
            }
		}

		/// <summary>
		/// Overridden; function returns the string that represents the object so
		/// user can distinguish between tool instances in the design time collection editor.
		/// </summary>
		/// <returns>returns the key of the tool followed by the type of the actual tool object</returns>
		public override string				ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			if (this.Key!=null && this.Key.Length > 0)
			{
				sb.Append( "[" );
				sb.Append( Key );
				sb.Append( "] - " );
			}

			sb.Append(this.GetType().Name);

			return sb.ToString();
		}

		/// <summary>
		/// Called when the object is removed after having been 
		/// added to a keyed subobject collection.
		/// </summary>
		/// <param name="collection">The collection from which the object is being removed.</param>
		protected override void				OnRemovedFromCollection( KeyedSubObjectsCollectionBase collection)
		{
			// call the base method
			//
			base.OnRemovedFromCollection (collection);

			// clear ref to the collection
			//
			if ( collection == this.parentCollection )
				this.parentCollection = null;
		}
		#endregion Overrides

		#region Private Methods

		#region CacheInstanceIDInfo

		private void				CacheInstanceIDInfo()
		{
			// This runs only until an owner key is recorded. The first successful call fixes the
			// owner key, whether the owner is a menu, and the occurrence for later serialization
			// and merge lookup.
			if ( this.underlyingToolOwnerKey != null )
                return;

            // can't store this info if it is the root tool or we have yet to hook it up to an owner
            // or it is not stored in an instance
            //
            if ( this.underlyingTool == null ||
                this.underlyingTool.IsRootTool ||
                this.underlyingTool.InstanceProps == null )
                return;

            object owner = this.underlyingTool.ParentCollectionOwner;

            // next check to see if the underlying tool is in a appropriate collection
            //
            if ( !(owner is UltraToolbar) && !(owner is PopupMenuTool) )
                return;
                
			this.underlyingToolOwnerIsMenu = owner is PopupMenuTool;

			ToolsCollection tools;
            if ( this.underlyingToolOwnerIsMenu )
            {
                this.underlyingToolOwnerKey = ((IKeyedSubObjectEx)owner).KeyLowercaseInterned;
				tools = ((PopupMenuTool)owner).Tools;
            }
            else
            {
                this.underlyingToolOwnerKey = ((IKeyedSubObjectEx)owner).KeyLowercaseInterned;
				tools = ((UltraToolbar)owner).Tools;
            }
                
            // The occurrence number tells apart several instances with the same key in one owner.
            // VerifyUnderlyingToolOnMerge uses it to find the same instance again in the child
            // manager.
            this.underlyingToolOwnerOccurrence = tools.GetOccurrenceNumber( this.underlyingTool );
        }
		#endregion CacheInstanceIDInfo

		#region HookUnderlyingTool

		private void				HookUnderlyingTool()
		{
			// if no underlying tool, return
			if ( this.underlyingTool == null )
				return;

			// tracks changes on the underlying tool so
			// we can update as well
			//
			this.underlyingTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		
			this.CacheInstanceIDInfo( );
		}
		#endregion HookUnderlyingTool

		#region ResolveToolLevelAppearanceHelper
		// this does all the tool level lookups in one place
		// 
		private void			ResolveToolLevelAppearanceHelper(
			AppearanceResolutionPhase phase,
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			bool largeImages, 
			bool onMenu )
		{

			// Instance settings are tried before shared settings, first with the menu or toolbar
			// specific flags and then with both flags false, so the placement-specific values win
			// over the general ones.
			if ( this.InstanceProps != null && requestedProps != AppearancePropFlags.None )
				this.InstanceProps.MergeAppearance(
					phase,
					ref appearance, 
					ref requestedProps, 
					largeImages, 
					onMenu, 
					!onMenu );

			if ( requestedProps != AppearancePropFlags.None )
				this.SharedProps.MergeAppearance(
					phase,
					ref appearance, 
					ref requestedProps, 
					largeImages, 
					onMenu, 
					!onMenu );


			if ( this.InstanceProps != null && requestedProps != AppearancePropFlags.None )	
				this.InstanceProps.MergeAppearance(
					phase,
					ref appearance, 
					ref requestedProps, 
					largeImages, 
					false, 
					false );

			if ( requestedProps != AppearancePropFlags.None )
				this.SharedProps.MergeAppearance(
					phase,
					ref appearance, 
					ref requestedProps, 
					largeImages, 
					false, 
					false );

				// now, if we don't still have the appearance, try looking at the small image
			if ( largeImages && requestedProps != AppearancePropFlags.None )
				this.ResolveToolLevelAppearanceHelper(
					phase,
					ref appearance, 
					ref requestedProps, 
					false, 
					onMenu );
		}
		#endregion  ResolveToolLevelAppearanceHelper

		#region UnhookUnderlyingTool

		private void				UnhookUnderlyingTool()
		{
			if ( this.underlyingTool == null )
				return;

			// A shared contained control must be released before the tool is unhooked. Otherwise
			// ownership of the control would stay with a tool that no longer tracks it.
			if ( this.underlyingTool.IsControlContainer && this.underlyingTool.IsContainedControlShared )
			{
				// clear our shared tool
				//
				this.SetToolWithContainedControl(false, null);
			}

			this.underlyingTool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			
			// clear instance
			//
			if ( this.underlyingTool.instanceProps == this.instanceProps )
				this.instanceProps = null;
			this.underlyingTool = null;
		}
		#endregion UnhookUnderlyingTool

		#endregion Private Methods

		#region Protected Methods

		#region OnAfterToolActivate
		/// <summary>
		/// Called after a tool has been clicked
		/// </summary>
		/// <param name="e">Event parameters containing additional information about the event.</param>
		protected internal virtual void 
			OnAfterToolActivate( ToolEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_95")); 
			
			if ( this.SharedProps != null )
			{
				ToolEventHandler eventHandler = (ToolEventHandler)this.SharedProps.Events[TOOLEVENT_AFTERTOOLACTIVATE];
				if ( eventHandler != null )
					eventHandler( this, e );
			}
		}
		#endregion OnAfterToolActivate
	
		#region OnAfterToolCloseup

		/// <summary>
		/// Called after the associated popup(s) on a gallery/popup has been closed up
		/// </summary>
		/// <param name="e">Event parameters containing additional information about the event.</param>
		protected internal virtual void 
			OnAfterToolCloseup( ToolDropdownEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_95")); 
			
			if ( this.SharedProps != null )
			{
				ToolDropdownEventHandler eventHandler = (ToolDropdownEventHandler)this.SharedProps.Events[TOOLEVENT_AFTERTOOLCLOSEUP];
				if ( eventHandler != null )
					eventHandler( this, e );
			}
		}
		#endregion OnAfterToolCloseup
	
		#region OnAfterToolDeactivate

		/// <summary>
		/// Called after the object has been deactivated.
		/// </summary>
		/// <param name="e">Event parameters containing additional information about the event.</param>
		protected internal virtual void 
			OnAfterToolDeactivate( ToolEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_95")); 
			
			if ( this.SharedProps != null )
			{
				ToolEventHandler eventHandler = (ToolEventHandler)this.SharedProps.Events[TOOLEVENT_AFTERTOOLDEACTIVATE];
				if ( eventHandler != null )
					eventHandler( this, e );
			}
		}

		#endregion OnAfterToolDeactivate

		#region OnAfterToolDropdown
		/// <summary>
		/// Raises event when a combo drops down, does not raise when a popup drops down
		/// </summary>
		/// <param name="e">Event parameters containing additional information about the event.</param>
		protected internal virtual void 
			OnAfterToolDropdown( ToolDropdownEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_95")); 
			
			if ( this.SharedProps != null )
			{
				ToolDropdownEventHandler eventHandler = (ToolDropdownEventHandler)this.SharedProps.Events[TOOLEVENT_AFTERTOOLDROPDOWN];
				if ( eventHandler != null )
					eventHandler( this, e );
			}
		}
		#endregion OnAfterToolDropdown
	
		#region OnBeforeToolActive

		/// <summary>
		/// Called before a tool becomes active. 
		/// </summary>
		/// <param name="e">Event parameters containing additional information about the event.</param>
		protected internal virtual void 
			OnBeforeToolActivate( CancelableToolEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_95")); 
			
			if ( this.SharedProps != null )
			{
				CancelableToolEventHandler eventHandler = (CancelableToolEventHandler)this.SharedProps.Events[TOOLEVENT_BEFORETOOLACTIVATE];
				if ( eventHandler != null )
					eventHandler( this, e );
			}
		}

		#endregion OnBeforeToolActive

		#region OnBeforeToolDropdown
		/// <summary>
		/// Called when gallery, combo drop down. Will not be called when a Submenu drops down...
		/// </summary>
		/// <param name="e">Event parameters containing additional information about the event.</param>
		protected internal virtual void 
			OnBeforeToolDropdown( BeforeToolDropdownEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_95")); 
			
			if ( this.SharedProps != null )
			{
				BeforeToolDropdownEventHandler eventHandler = (BeforeToolDropdownEventHandler)this.SharedProps.Events[TOOLEVENT_BEFORETOOLDROPDOWN];
				if ( eventHandler != null )
					eventHandler( this, e );
			}
		}
		#endregion OnBeforeToolDropdown
	
		#region OnToolClick

		/// <summary>
		/// Called when the tool is clicked.
		/// </summary>
		/// <param name="e">Event parameters containing additional information about the event.</param>
		protected internal virtual void 
			OnToolClick( ToolClickEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_95")); 
			
			if ( this.SharedProps != null )
			{
				ToolClickEventHandler eventHandler = (ToolClickEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLCLICK];
				if ( eventHandler != null )
					eventHandler( this, e );
			}
		}

		#endregion OnToolClick

		#region OnToolDoubleClick

		/// <summary>
		/// Called when the tool is being double-clicked.
		/// </summary>
		/// <param name="e">Event parameters containing additional information about the event.</param>
		protected internal virtual void 
			OnToolDoubleClick( ToolEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_95")); 
			
			if ( this.SharedProps != null )
			{
				ToolEventHandler eventHandler = (ToolEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLDOUBLECLICK];
				if ( eventHandler != null )
					eventHandler( this, e );
			}
		}

		#endregion OnToolDoubleClick

		#region OnToolKeyDown

		/// <summary>
		/// Called when a key is being pressed.
		/// </summary>
		/// <param name="e">Event parameters containing additional information about the event.</param>
		protected internal virtual void 
			OnToolKeyDown( ToolKeyEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_95")); 
			
			if ( this.SharedProps != null )
			{
				ToolKeyEventHandler eventHandler = (ToolKeyEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLKEYDOWN];
				if ( eventHandler != null )
					eventHandler( this, e );
			}
		}

		#endregion OnToolKeyDown

		#region OnToolKeyPress

		/// <summary>
		/// Called when percharacter data is input thru the keyboard
		/// </summary>
		/// <param name="e">Event parameters containing additional information about the event.</param>
		protected internal virtual void 
			OnToolKeyPress( ToolKeyPressEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_95")); 
			
			if ( this.SharedProps != null )
			{
				ToolKeyPressEventHandler eventHandler = (ToolKeyPressEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLKEYPRESS];
				if ( eventHandler != null )
					eventHandler( this, e );
			}
		}

		#endregion OnToolKeyPress

		#region OnToolKeyUp

		/// <summary>
		/// Called when a key is released.
		/// </summary>
		/// <param name="e">Event parameters containing additional information about the event.</param>
		protected internal virtual void 
			OnToolKeyUp( ToolKeyEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_95")); 
			
			if ( this.SharedProps != null )
			{
				ToolKeyEventHandler eventHandler = (ToolKeyEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLKEYUP];
				if ( eventHandler != null )
					eventHandler( this, e );
			}
		}

		#endregion OnToolKeyUp

		#region OnToolValueChanged

		/// <summary>
		/// Fires when value is changed via certain tools such as combo,  button, gallery, multiple button...etc...
		/// </summary>
		/// <param name="e">Event parameters containing additional information about the event.</param>
		protected internal virtual void 
			OnToolValueChanged( ToolEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_95")); 
			
			if ( this.SharedProps != null )
			{
				ToolEventHandler eventHandler = (ToolEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLVALUECHANGED];
				if ( eventHandler != null )
					eventHandler( this, e );
			}
		}

		#endregion OnToolValueChanged

		#region ResolveAppearancePhase
		/// <summary>
		/// Called while resolving an appearance for a tool. The appearance is resolved in phases; 
		/// for each phase this method is called with the requested
		/// properties that have yet to be resolved.
		/// </summary>
		/// <param name="phase">The current phase of resolution</param>
		/// <param name="manager">The ToolBarsManager that owns this tool.</param>
		/// <param name="menuSettings">Owning menu's settings. Will not be null if its a menu item. </param>
		/// <param name="toolbarSettings">Owning toolbar's settings. Will not be null if its a toolbar tool.</param>		
		/// <param name="appearance">Appearance data to be resolved</param>
		/// <param name="requestedProps">Flags indicating the requested appearance properties</param>
		/// <param name="editArea">Flag for menuitems to indicate an edit area/image</param>
		/// <param name="drawAsActive">Flag indiciating if we are to draw with an active appearance.</param>	
		/// <param name="drawAsPressed">Flag indcating wether an appearance for pressed state is to be obtained.</param>
		/// <param name="largeImages">Flag used with menuitems to see if the menu will display in the largeimage mode</param>
		protected virtual void ResolveAppearancePhase( 
			ToolBase.AppearanceResolutionPhase phase,
			UltraToolbarsManager manager, 
			MenuSettings menuSettings, 
			ToolbarSettings toolbarSettings, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps,
			bool editArea,
			bool drawAsActive,    
			bool drawAsPressed,
			bool largeImages)
		{

			bool				resolveAsMenu = ( menuSettings != null );
			PopupToolBase		popupToolBase;
			PopupToolBase		popToolBase;
			StateButtonTool		stBtnToolBase;
			PopupToolBase		popToolBase2;

			switch (phase)
			{
				case AppearanceResolutionPhase.Initial:
					if ( editArea )
					{
						if ( menuSettings != null )
						{
							if ( menuSettings.HasEditAppearance )
								menuSettings.EditAppearance.MergeData( ref appearance, ref requestedProps ); 
						
							if ( manager.MenuSettings.HasEditAppearance )
								manager.MenuSettings.EditAppearance.MergeData( ref appearance, ref requestedProps ); 
						}
						else if ( toolbarSettings != null )
						{
							if ( toolbarSettings.HasEditAppearance )
								toolbarSettings.EditAppearance.MergeData( ref appearance, ref requestedProps );

							if ( manager.ToolbarSettings.HasEditAppearance )
								manager.ToolbarSettings.EditAppearance.MergeData( ref appearance, ref requestedProps );
						}

						// The edit area defaults to the window colors and to left alignment. The
						// gradient is always forced to none, even if it was set earlier.
						if ( (requestedProps & AppearancePropFlags.BackColor) != 0 && 
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor))
						{
							appearance.BackColor = SystemColors.Window;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

                        if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 )
                        {
                            appearance.BackGradientStyle = GradientStyle.None;
                            requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                        }

                        if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 && 
							!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign))
						{
							appearance.ImageHAlign = Infragistics.Win.HAlign.Left;
							requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
						}

						ResolveToolLevelAppearanceHelper(
							AppearanceResolutionPhase.Tool,
							ref appearance,
							ref requestedProps,
							largeImages,
							resolveAsMenu);


						if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && 
							!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor))
						{
							appearance.ForeColor = SystemColors.WindowText;
							requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 && 
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor))
						{
							appearance.BorderColor = SystemColors.WindowFrame;
							requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
						}


						if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 && 
							!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ))
						{
							appearance.TextHAlign = Infragistics.Win.HAlign.Left;
							requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
						}
					}
					else if ( menuSettings != null && manager.Style == ToolbarStyle.Office2000 && !drawAsActive &&
						!manager.AlwaysShowFullMenus && this.InstanceProps != null && !this.RecentlyUsedResolved &&
						(requestedProps & AppearancePropFlags.BackColor) != 0 )
					{
						appearance.BackColor = SystemColors.ControlLight;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}
					break;
				
				case AppearanceResolutionPhase.HotTrack:

					// resolve the tool level appearances first so they will not
					// be overridden by the hottrack appearance of the tool.
					//
					this.ResolveToolLevelAppearanceHelper(
						phase,
						ref appearance,
						ref requestedProps,
						largeImages,
						resolveAsMenu);

					// when menu item has focus, apply highlight colors
					//
					if ( menuSettings != null )
					{
						if ( menuSettings.HasHotTrackAppearance )
							menuSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps ); 
						
						if ( manager.MenuSettings.HasHotTrackAppearance )
							manager.MenuSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps ); 
				
						// Under Office2003 the menu hot-track back color returns at once, so later
						// defaults in this phase are skipped.
						if ( this.ToolbarsManager.Style == ToolbarStyle.Office2003 )
						    if ( (requestedProps & AppearancePropFlags.BackColor) != 0 &&
						        !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						    { 
						        appearance.BackColor = Office2003Colors.HighlightPopupMenuItem; 
						        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						        return;					
						    }
					}
					else
					{
						
						if ( toolbarSettings != null )
						{
							if ( toolbarSettings.HasHotTrackAppearance )
								toolbarSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps ); 

							if ( manager.ToolbarSettings.HasHotTrackAppearance )
								manager.ToolbarSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps ); 

							if ( manager.Style == ToolbarStyle.Office2003 )
							{
								if ( (requestedProps & AppearancePropFlags.BackColor) != 0 &&
									!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
								{   
									if ( this is PopupToolBase )
									{
										popToolBase = (this as PopupToolBase );
										if ( popToolBase.IsOpen )
											appearance.BackColor = Office2003Colors.PopupMenuToolOpenGradientLight;
										else
											appearance.BackColor = Office2003Colors.HighlightNotPressedGradientLight;
									}
									else if ( this is StateButtonTool )
									{
										stBtnToolBase = (this as StateButtonTool );
										if ( stBtnToolBase.Checked )
											appearance.BackColor = Office2003Colors.HighlightPressedGradientLight;
										else
											appearance.BackColor = Office2003Colors.HighlightNotPressedGradientLight;
									}
									else if ( this is TextBoxTool )
                                        appearance.BackColor = Color.Transparent;
									else
										appearance.BackColor = Office2003Colors.HighlightNotPressedGradientLight;
							
									requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
								}

								if ( (requestedProps & AppearancePropFlags.BackColor2) != 0 &&
									!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
								{   
									if ( this is PopupToolBase )
									{
										popToolBase2 = (this as PopupToolBase );
										if ( popToolBase2.IsOpen )
											appearance.BackColor2 = Office2003Colors.PopupMenuToolOpenGradientDark;
										else
											appearance.BackColor2 = Office2003Colors.HighlightNotPressedGradientDark;
									}
									else if ( this is StateButtonTool )
									{
										stBtnToolBase = (this as StateButtonTool );
										if ( stBtnToolBase.Checked )
											appearance.BackColor2 = Office2003Colors.HighlightPressedGradientDark;
										else
											appearance.BackColor2 = Office2003Colors.HighlightNotPressedGradientDark;
									}
									else
										appearance.BackColor2 = Office2003Colors.HighlightNotPressedGradientDark;

									requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
								}

								if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
									!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ))
								{
									if ( this is TextBoxTool )
										appearance.BackGradientStyle = GradientStyle.None;

									else if ( this is PopupToolBase )
									{
										popupToolBase = (this as PopupToolBase );

										// on a vertical toolbar, the open state uses the
										// gradient of a horizontal toolbar.
										//
										if ( this.OwnerIsToolbar && this.OwningToolbar.IsVertical )
										{
											if ( popupToolBase.IsOpen )
												appearance.BackGradientStyle = GradientStyle.Vertical;
											else
												appearance.BackGradientStyle = GradientStyle.Horizontal;
										}
										else
										{
											appearance.BackGradientStyle = GradientStyle.Vertical;
										}
									}
									else if ( this.OwnerIsToolbar && this.OwningToolbar.IsVertical )
										appearance.BackGradientStyle = GradientStyle.Horizontal;
									else
                                        appearance.BackGradientStyle = GradientStyle.Vertical;

									requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
								}
							}
						}
					}
					break;
				case AppearanceResolutionPhase.Pressed:
					// resolve the tool level appearances before the toolbar settings are resolved
					// to prevent inadvertant override.
					//
					this.ResolveToolLevelAppearanceHelper(
						phase,
						ref appearance,
						ref requestedProps,
						largeImages,
						resolveAsMenu);					

					if ( menuSettings != null )
					{
						if ( menuSettings.HasPressedAppearance )
							menuSettings.PressedAppearance.MergeData( ref appearance, ref requestedProps ); 
						
						if ( manager.MenuSettings.HasPressedAppearance )
							manager.MenuSettings.PressedAppearance.MergeData( ref appearance, ref requestedProps );

						// Menus stop after their pressed settings. The toolbar and XPClient
						// defaults below apply only to toolbar tools.
						return;
					}
					
					if ( toolbarSettings != null )
					{
						if ( toolbarSettings.HasPressedAppearance )
							toolbarSettings.PressedAppearance.MergeData( ref appearance, ref requestedProps );
						
						if ( manager.ToolbarSettings.HasPressedAppearance )
							manager.ToolbarSettings.PressedAppearance.MergeData( ref appearance, ref requestedProps );
					
						
						if ( manager.Style == ToolbarStyle.Office2003 )
						{
							if ( (requestedProps & AppearancePropFlags.BackColor) != 0 && 
								!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{ 
								if ( this is StateButtonTool )
								{
									if ( drawAsActive )
										appearance.BackColor = Office2003Colors.HighlightPressedGradientLight;
									else
										appearance.BackColor = Office2003Colors.PressedGradientLight;
								}
								else
								{
									if ( drawAsActive )
										appearance.BackColor = Office2003Colors.HighlightPressedGradientLight;
									else
										appearance.BackColor = Office2003Colors.PressedGradientLight;
								}
							
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}

							if ( (requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
							{ 
								if ( this is StateButtonTool )
								{
									if ( drawAsActive )
										appearance.BackColor2 = Office2003Colors.HighlightPressedGradientDark;
									else
										appearance.BackColor2 = Office2003Colors.PressedGradientDark;
								}
								else
								{
									if ( drawAsActive )
										appearance.BackColor2 = Office2003Colors.HighlightPressedGradientDark;
									else
										appearance.BackColor2 = Office2003Colors.PressedGradientDark;
								}
							
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 && 
								!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
							{
								if ( this.OwnerIsToolbar && this.OwningToolbar.IsVertical )
									appearance.BackGradientStyle = GradientStyle.Horizontal;
								else
									appearance.BackGradientStyle = GradientStyle.Vertical;
							
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
						}
					}

					// only default for defaults, this way it can be overriden by the
					// instance/shared defaults.
					//
					if ( manager.Style == ToolbarStyle.OfficeXP )
					{
						if ( (requestedProps & AppearancePropFlags.BackColor) != 0 && 
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							if ( drawAsActive )
								appearance.BackColor = XPItemColor.HighlightMouseOver;
							else
								appearance.BackColor = XPItemColor.HighlightStateToolPressed;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						return;
					}

					break;

				case AppearanceResolutionPhase.Tool:
					// the active state defaults come before the resolve call for tool/instance props.
					//
					if ( drawAsActive )
					{
						if ( manager.IsXpOr2003Style )
						{
							if ( (requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								appearance.BackColor = XPItemColor.HighlightMouseOver;
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}

							if ( (requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
							{
								appearance.BackGradientStyle = GradientStyle.None;
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}

							if ( (requestedProps & AppearancePropFlags.BorderColor ) != 0 )
							{
                                // check the toolbars style
                                //
                                if ( this.ToolbarsManager.Style == ToolbarStyle.Office2003 )
                                    appearance.BorderColor = Office2003Colors.ToolBorder;
                                else
                                    appearance.BorderColor = XPItemColor.HighlightBorder;
								
								requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
							}
						}
						else if ( menuSettings != null )
						{
							// use the standard menu item colors by default
							//
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
							{
								appearance.BackColor = SystemColors.Highlight;
								requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
							{
								appearance.ForeColor = SystemColors.HighlightText;
								requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
							}

							if ( (requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
							{
								appearance.BackGradientStyle = GradientStyle.None;
								requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
							}
						}
					}

					this.ResolveToolLevelAppearanceHelper(
						phase,
						ref appearance,
						ref requestedProps,
						largeImages,
						resolveAsMenu);

					break;
				case AppearanceResolutionPhase.ToolOwner:
					if ( menuSettings != null )
					{
						if ( menuSettings.HasToolAppearance )
							menuSettings.ToolAppearance.MergeData( ref appearance, ref requestedProps ); 
						if ( manager != null && manager.MenuSettings.HasToolAppearance )
							manager.MenuSettings.ToolAppearance.MergeData( ref appearance, ref requestedProps ); 
						
						if ( menuSettings.HasAppearance )
							menuSettings.Appearance.MergeData( ref appearance, ref requestedProps ); 

						return;
					}
											
					if ( toolbarSettings != null )
					{
						if ( toolbarSettings.HasToolAppearance )
							toolbarSettings.ToolAppearance.MergeData( ref appearance, ref requestedProps ); 
						if ( manager != null && manager.ToolbarSettings.HasToolAppearance )
							manager.ToolbarSettings.ToolAppearance.MergeData( ref appearance, ref requestedProps ); 

						// Toolbar tools default to a transparent, plain background before the
						// toolbar's own appearance is merged, so that appearance cannot supply
						// these properties.
						if ( (requestedProps & AppearancePropFlags.BackColor ) != 0 )
						{
							appearance.BackColor    = Color.Transparent;
							requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
						}

						if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
						}

						if ( ( requestedProps & AppearancePropFlags.BackHatchStyle ) != 0 )
						{
							appearance.BackHatchStyle = BackHatchStyle.None;
							requestedProps = requestedProps & ~AppearancePropFlags.BackHatchStyle;
						}

						if ( ( requestedProps & AppearancePropFlags.ImageBackground ) != 0 )
						{
							appearance.ImageBackground = null;
							requestedProps = requestedProps & ~AppearancePropFlags.ImageBackground;
						}

						if ( toolbarSettings.HasAppearance )
							toolbarSettings.Appearance.MergeData( ref appearance, ref requestedProps ); 

						return;
					}

					break;
				case AppearanceResolutionPhase.Final:
					if ( menuSettings != null )
					{
						if ( manager.MenuSettings.HasAppearance )
							manager.MenuSettings.Appearance.MergeData( ref appearance, ref requestedProps ); 
					}
					else
					{
						if ( manager.ToolbarSettings.HasAppearance )
							manager.ToolbarSettings.Appearance.MergeData( ref appearance, ref requestedProps ); 
					}

					if ( manager.HasAppearance )
						manager.Appearance.MergeData( ref appearance, ref requestedProps ); 

					// go thru the properties not resolved and apply from a stylistic standpoint

					if ( ( requestedProps & AppearancePropFlags.BackColor) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						if ( (menuSettings != null) )
						{
							if ( manager.Style == ToolbarStyle.OfficeXP )
								appearance.BackColor = XPItemColor.MenuDroppedBackColor;
							else if ( manager.Style == ToolbarStyle.Office2003 )
								appearance.BackColor = Office2003Colors.MenuDroppedBackColor;
							else if ( drawAsActive )
								appearance.BackColor = SystemColors.Highlight;
							else
								appearance.BackColor = SystemColors.Control;
						}
						else
							appearance.BackColor = this.DefaultBackColor;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 && 
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						if ( (menuSettings != null) && manager.Style == ToolbarStyle.Office2000 && drawAsActive == true ) 
							appearance.ForeColor = SystemColors.HighlightText;
						else
							appearance.ForeColor = this.DefaultForeColor;

						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 && 
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
                        if ( ToolbarsManager.Style == ToolbarStyle.Office2003 )
                            appearance.BorderColor = Office2003Colors.ToolBorder;
                        else
						    appearance.BorderColor   = manager.DefaultForeColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}

					if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 && 
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
					{
						appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
						requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
					}

					if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 && 
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
					{
						appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
						requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
					}


					if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 && 
						!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
					{

						if ( (menuSettings != null) )
						{
							appearance.TextHAlign = Infragistics.Win.HAlign.Left;
						}
						else
						{
							// toolbars default could be overridden..
							//
							appearance.TextHAlign = this.DefaultTextHAlign;
						}
						requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
					}

					if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 && 
						!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
					{
						appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
						requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
					}

					// The themed alpha of a combo's edit area is set only when still requested and
					// unset.
					if ( editArea && this.UnderlyingTool is ComboBoxTool && !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha) &&
						(requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0 )
					{
						appearance.ThemedElementAlpha = Alpha.UseAlphaLevel;
						requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
					}
						
					break;
			}
		}
		#endregion ResolveAppearancePhase

		#region SetExtraSharedProps
		/// <summary>
		/// Sets extra shared properties for this derived tool instance (ie. combo boxes dropdown style etc..). 
		/// </summary>
		/// <param name="extraSharedProps">Object to set</param>
		/// <param name="extraSharedPropsIndex">Zero based index to set</param>
		protected void SetExtraSharedProps( object extraSharedProps, int extraSharedPropsIndex )
		{
			this.SharedProps.SetExtraSharedProps( extraSharedProps, extraSharedPropsIndex, this.ExtraSharedPropsCount );
		}
		#endregion SetExtraSharedProps

		#region GetExtraSharedProps
		/// <summary>
		/// Gets extra shared properties for this derived tool instance.
		/// </summary>
		/// <param name="extraSharedPropsIndex">Zero based index to get</param>
		/// <returns>The stored object</returns>
		protected object GetExtraSharedProps( int extraSharedPropsIndex )
		{
			return this.SharedProps.GetExtraSharedProps( extraSharedPropsIndex, this.ExtraSharedPropsCount );
		}
		#endregion GetExtraSharedProps

		#region Accessibility

		/// <summary>
		/// Creates the accessible object for this tool.
		/// </summary>
		/// <returns>The accessible object that represents the tool.</returns>
		protected virtual System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			if ( this.ToolbarsManager != null )
				return this.ToolbarsManager.CreateAccessibilityInstance( this );

			return new ToolBase.ToolAccessibleObject( this ).AccessibleObject;
		}

		/// <summary>
		/// Performs the default accessible action of the tool.
		/// </summary>
		protected virtual void DoDefaultAction()
		{
		}

		internal void DoDefaultActionInternal()
		{
			this.DoDefaultAction();
		}

		/// <summary>
		/// Returns the accessible child object at the specified index.
		/// </summary>
		/// <param name="index">Zero based index of the child</param>
		/// <returns>The accessible child object or null</returns>
		protected virtual System.Windows.Forms.AccessibleObject GetAccessibleChild( int index )
		{
			return null;
		}

		internal System.Windows.Forms.AccessibleObject GetAccessibleChildInternal( int index )
		{
			return this.GetAccessibleChild( index );
		}

		/// <summary>
		/// Navigates to another accessible object.
		/// </summary>
		/// <param name="navdir">The direction to navigate</param>
		/// <returns>The accessible object in the specified direction or null</returns>
		protected virtual System.Windows.Forms.AccessibleObject Navigate( System.Windows.Forms.AccessibleNavigation navdir )
		{
			ToolBase navigationTool;

			if ( this.attachedParentTool != null )
				navigationTool = this.attachedParentTool;
			else
				navigationTool = this;

			switch ( navdir )
			{
				case AccessibleNavigation.FirstChild:
					// Child navigation is answered only by counting children. Other directions are
					// mapped to Next or Previous according to the layout: vertical for menus and
					// vertical toolbars, horizontal otherwise.
					if ( navigationTool.AccessibleChildCount > 0 )
						return navigationTool.GetAccessibleChild( 0 );
					return null;

				case AccessibleNavigation.LastChild:
					int childCount = navigationTool.AccessibleChildCount;
					if ( childCount > 0 )
						return navigationTool.GetAccessibleChild( childCount - 1 );
					return null;

				case AccessibleNavigation.Down:
					if ( navigationTool.OwnerIsMenu || navigationTool.IsVertical )
						navdir = AccessibleNavigation.Next;
					break;

				case AccessibleNavigation.Left:
					if ( !navigationTool.OwnerIsMenu && !navigationTool.IsVertical )
						navdir = AccessibleNavigation.Previous;
					break;

				case AccessibleNavigation.Right:
					if ( !navigationTool.OwnerIsMenu && !navigationTool.IsVertical )
						navdir = AccessibleNavigation.Next;
					break;

				case AccessibleNavigation.Up:
					if ( navigationTool.OwnerIsMenu || navigationTool.IsVertical )
						navdir = AccessibleNavigation.Previous;
					break;
			}

			ToolBase tool;

			switch ( navdir )
			{
				case AccessibleNavigation.Next:
				{
					if ( this is QuickCustomizeTool )
						return null;

					int startIndex = navigationTool.Index;

					for ( int i = startIndex + 1; i < navigationTool.ParentCollection.Count; i++ )
					{
						tool = navigationTool.ParentCollection[i];

						// Only tools with the same bumped status and a non-empty element are
						// reachable, so navigation stays within the visible or the overflow set.
						if ( tool.bumpedFromToolbar == navigationTool.bumpedFromToolbar )
						{
							UIElement element = tool.UIElement;

							if ( element != null && !element.Rect.IsEmpty )
								return tool.AccessibilityObject;
						}
					}

					// After the last tool comes the quick customize button, on docked toolbars
					// that show it.
					if ( !navigationTool.bumpedFromToolbar && navigationTool.OwnerIsToolbar && 
						navigationTool.OwningToolbar.ShowQuickCustomizeTool && 
						navigationTool.OwningToolbar.DockedPosition != DockedPosition.Floating )
						return navigationTool.OwningToolbar.QuickCustomizeTool.AccessibilityObject;

					break;
				}

				case AccessibleNavigation.Previous:
				{
					ToolsCollectionBase tools = navigationTool.ParentCollection;
					int startIndex;

					// Starting from Count makes the backward walk from the quick customize tool
					// cover the whole collection.
					if ( this is QuickCustomizeTool )
						startIndex = tools.Count;
					else
						startIndex = navigationTool.Index;

					for ( int i = startIndex - 1; i >= 0; i-- )
					{
						tool = tools[i];

						if ( tool.bumpedFromToolbar == navigationTool.bumpedFromToolbar )
						{
							UIElement element = tool.UIElement;

							if ( element != null && !element.Rect.IsEmpty )
								return tool.AccessibilityObject;
						}
					}

					break;
				}
			}

			return null;
		}

		internal System.Windows.Forms.AccessibleObject NavigateInternal( System.Windows.Forms.AccessibleNavigation navdir )
		{
			return this.Navigate( navdir );
		}

		#endregion Accessibility

		#region GetToolbarUIElement

		/// <summary>
		/// Returns the element used to display the tool on a horizontal toolbar.
		/// </summary>
		/// <param name="parentElement">The parent element</param>
		/// <param name="previousElement">The element that was previously used for the tool, if any</param>
		/// <param name="drawAsActive">Whether the tool is drawn as active</param>
		/// <param name="drawAsPressed">Whether the tool is drawn as pressed</param>
		/// <returns>The element for the tool</returns>
		protected internal UIElement GetToolbarUIElement( UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			if ( this is MdiMergePlaceholderTool )
			{
				if ( this.UnderlyingTool == null )
					return null;

				ToolBase childProxyTool = null;

				try
				{
					// Merge placeholders build their element through the underlying tool while
					// attached to it. The finally block restores the previous attachment even if
					// element creation throws.
					childProxyTool = this.AttachToUnderlyingTool();
					return this.UnderlyingTool.GetToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
				}
				finally
				{
					// AttachToUnderlyingTool on the previous holder gives the underlying tool back
					// to it. Null means no tool held it before.
					if ( childProxyTool != null )
						childProxyTool.AttachToUnderlyingTool();
				}
			}

			return this.GetToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Returns the element used to display the specified tool on a horizontal toolbar.
		/// </summary>
		/// <param name="tool">The tool the element represents</param>
		/// <param name="parentElement">The parent element</param>
		/// <param name="previousElement">The element that was previously used for the tool, if any</param>
		/// <param name="drawAsActive">Whether the tool is drawn as active</param>
		/// <param name="drawAsPressed">Whether the tool is drawn as pressed</param>
		/// <returns>The element for the tool</returns>
		protected virtual UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			return null;
		}

		/// <summary>
		/// Returns the element used to display the tool on a vertical toolbar.
		/// </summary>
		/// <param name="parentElement">The parent element</param>
		/// <param name="previousElement">The element that was previously used for the tool, if any</param>
		/// <param name="drawAsActive">Whether the tool is drawn as active</param>
		/// <param name="drawAsPressed">Whether the tool is drawn as pressed</param>
		/// <returns>The element for the tool</returns>
		protected internal UIElement GetVerticalToolbarUIElement( UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			if ( this is MdiMergePlaceholderTool )
			{
				if ( this.UnderlyingTool == null )
					return null;

				ToolBase childProxyTool = null;

				try
				{
					childProxyTool = this.AttachToUnderlyingTool();
					return this.UnderlyingTool.GetVerticalToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
				}
				finally
				{
					if ( childProxyTool != null )
						childProxyTool.AttachToUnderlyingTool();
				}
			}

			return this.GetVerticalToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Returns the element used to display the specified tool on a vertical toolbar.
		/// </summary>
		/// <param name="tool">The tool the element represents</param>
		/// <param name="parentElement">The parent element</param>
		/// <param name="previousElement">The element that was previously used for the tool, if any</param>
		/// <param name="drawAsActive">Whether the tool is drawn as active</param>
		/// <param name="drawAsPressed">Whether the tool is drawn as pressed</param>
		/// <returns>The element for the tool</returns>
		protected virtual UIElement GetVerticalToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			return this.GetToolbarUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Returns the type of element used on a vertical toolbar.
		/// </summary>
		/// <returns>Returns the Element Type.</returns>
		protected internal virtual Type GetVerticalToolbarUIElementType()
		{
			return this.GetToolbarUIElementType();
		}

		#endregion GetToolbarUIElement

		#region CallNotifyPropChange

		/// <summary>
		/// Notifies listeners of a property change.
		/// </summary>
		/// <param name="propId">Id of the changed property</param>
		protected internal void CallNotifyPropChange( System.Enum propId )
		{
			this.NotifyPropChange( propId );
		}
		#endregion CallNotifyPropChange

		#region GetColorRemapTable

		/// <summary>
		/// Returns the color map table used to render the image of the tool.
		/// </summary>
		/// <param name="image">The image being rendered</param>
		/// <param name="isOnToolbar">Whether the image is rendered on a toolbar</param>
		/// <returns>The color map table or null</returns>
		protected internal virtual ColorMap[] GetColorRemapTable( object image, bool isOnToolbar )
		{
			if ( this.ToolbarsManager != null )
				return this.ToolbarsManager.GetTransparentColorMapTable( image, isOnToolbar );

			return null;
		}
		#endregion GetColorRemapTable

		#endregion Protected Methods

		#region Internal Methods

		#region CachePositionInOwner

        internal void               CachePositionInOwner()
        {
            this.cachedOwnerIndex = this.Index;
            // OwnerOccurrence returns the cached value unless it is 0. Zeroing it first forces a
            // fresh count from the collection instead of returning the stale cache.
            this.cachedOwnerOccurrence = 0;
            this.cachedOwnerOccurrence = this.OwnerOccurrence;
        }
		#endregion CachePositionInOwner

		#region CalculateLogicalSizeOfToolInstance

		internal protected virtual Size CalculateLogicalSizeOfToolInstance()
		{
			return this.DefaultSize;
		}
		#endregion CalculateLogicalSizeOfToolInstance

		#region CalculateLogicalSizeOfToolInstanceAsButton
		internal Size CalculateLogicalSizeOfToolInstanceAsButton()
		{
			Size imageSize = new Size(0, 0);

            if (this.OwnerIsToolbar)
			{
				UltraToolbar toolbar = this.OwningToolbar;

				// Check if we'e getting the sizes of a vertical toolbar.
				if (toolbar.IsVertical == true)
				{
                    Size toolbarsManagerImageSizeToolbarResolved = this.ToolbarsManager.ImageSizeToolbarResolved;

					// On a vertical toolbar the image size is used rotated, so width and height
					// are swapped.
					imageSize.Width	= toolbarsManagerImageSizeToolbarResolved.Height;
                    imageSize.Height = toolbarsManagerImageSizeToolbarResolved.Width;
				}					
				else
				{
                    Size toolbarsManagerImageSizeToolbarResolved = this.ToolbarsManager.ImageSizeToolbarResolved;
                    
                    imageSize.Width = toolbarsManagerImageSizeToolbarResolved.Width;
                    imageSize.Height = toolbarsManagerImageSizeToolbarResolved.Height;
                }

                // The width is the larger of the default width and the image width, plus image
                // padding and border on both sides. For a 16x16 default and a 16x16 image that is
                // 16 + 2*2 + 2*1 = 22.
                int logicalWidthOfToolInstance = Math.Max(this.DefaultSize.Width, imageSize.Width) + (2 * DEFAULT_IMAGE_PADDING) + (2 * DEFAULT_BORDER_WIDTH);
                int logicalHeightOfToolInstance = Math.Max(this.DefaultSize.Height, imageSize.Height) + (2 * DEFAULT_IMAGE_PADDING) + (2 * DEFAULT_BORDER_WIDTH);

                return new Size(logicalWidthOfToolInstance, logicalHeightOfToolInstance);
			}
			else
			{
				return this.DefaultSize;
			}
		}
		#endregion CalculateLogicalSizeOfToolInstanceAsButton

		#region CloneForMenuInstance

		internal ToolBase CloneForMenuInstance()
		{
			// set flag indicating for menu instance
			//
			this.isCloningForMenuInstance = true;
			ToolBase clone = null;
			try
			{
				clone = this.Clone(true);
				clone.isHiddenByMdiMerge = this.isHiddenByMdiMerge;
			}
			finally
			{
				// set flag back
				//
				this.isCloningForMenuInstance = false;
			}

			return clone;
		}
		#endregion CloneForMenuInstance
		
		#region DirtyOwnerElements

		internal void				DirtyOwnerElements()
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager == null )
				return;

			if ( this.OwnerIsToolbar )
			{
				if ( this.IsSpecialTool && this.OwningToolbar.DockedPosition == DockedPosition.Floating )
				{
					FloatingToolbarWindowBase window = manager.GetFloatingWindow( this.OwningToolbar );

					if ( window != null )
						window.UIElement.DirtyChildElements();
				}
				else
				{
					// refresh the toolbar in question, especially since might not be in tools collection
					//
					UIElement toolbarUIElement = manager.GetUIElement( typeof(ToolbarUIElement), this.Owner );
						
					// can be null on external calls
					//
					if ( toolbarUIElement != null )
						toolbarUIElement.DirtyChildElements();
				}
			}
			else if ( this.OwnerIsMenu )
			{
                // Dirty only the PopupMenuItemAreaUIElement for the menu
                UIElement popupMenuUIElement = manager.GetUIElement(typeof(PopupMenuItemAreaUIElement), this.Owner);

                // can be null on external calls
                //
				if ( popupMenuUIElement != null )
					popupMenuUIElement.DirtyChildElements();
			}
		}
		#endregion DirtyOwnerElements
		
		#region DisplayToolTip

		internal void				DisplayToolTip()
		{
			// If a definitive owner ever goes away, we can't show tooltips
			// since we can't toggle the capture.
			//
			if (this.ToolbarsManagerInControl == null || this.ToolbarsManagerInControl.ToolbarListMenuAgent.IsOpen == true)
				return;

			// if some tool is being edited then ignore the current request
			// and don't show any tooltips
			//
			if (this.ToolbarsManagerInControl.ToolBeingEdited != null)
				return;

            if ( this.ShouldDisplayToolTip == false )
                return;

			// toolTipDisplayed pairs DisplayToolTip with HideToolTip. The tooltip is shown at most
			// once until it is hidden, and hiding does nothing unless it was shown.
			if ( this.toolTipDisplayed == false && this.ToolbarsManager.ImmediateToolTipDisplayMode == true )
			{
				this.ToolbarsManager.DisplayToolTip( this );
				this.toolTipDisplayed = true;
			}
		}
		#endregion DisplayToolTip

		#region EnterEditMode

		internal bool				EnterEditMode()
		{
			if ( this.Editor == null )
				return false;

			UIElement element = this.UIElement;

			if ( element != null )
				element = element.GetDescendant( typeof(EmbeddableUIElementBase) );

			EmbeddableUIElementBase embeddableElement = element as EmbeddableUIElementBase;

			if ( embeddableElement != null )
			{
				this.Editor.EnterEditMode( embeddableElement );
				return this.Editor.IsInEditMode;
			}

			return false;
		}
		#endregion EnterEditMode
		
		#region GetSubObjectPropChangeHandler

		internal SubObjectPropChangeEventHandler GetSubObjectPropChangeHandler( )
		{
			return this.SubObjectPropChangeHandler;
		}
		#endregion GetSubObjectPropChangeHandler
		
		#region GetTextSize

        internal Size GetTextSize()
        {
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags =	(AppearancePropFlags)0x3E00008L;

			this.ResolveAppearance( ref appearance, ref flags, false, false );
			return this.GetTextSize( appearance );
		}

        internal Size GetTextSize(AppearanceData appearance)
        {
			return this.ToolbarsManager.MeasureString( appearance, null, this.CaptionResolved );
        }
		#endregion GetTextSize

		#region HideToolTip

		internal void				HideToolTip()
        {
			if ( this.toolTipDisplayed == true )
			{
				this.ToolbarsManager.HideToolTip();
				this.toolTipDisplayed = false;
			}
        }
		#endregion HideToolTip

		#region IncrementClickCount

		internal int IncrementClickCount()
		{
			// if the clone is off the MRU menu, then we want to increment the clone tool's click count.
			// note the clone is and should be attached to the tool on the clone menu, not the one on the
			// MRU menu
			//
            if ( this.OwnerIsToolbar
                && this.OwningToolbar.RootToolbars != null 
                && this.ClonedFromTool != null
                && this.ClonedFromTool.InstanceProps != null )
			{
				// A clone taken from the MRU menu credits the click to its source tool. The dock
				// area then makes room for that source tool on its toolbar, because that count is
				// the one the menu shows.
				int clickCountClonedFromTool = this.ClonedFromTool.IncrementClickCount();

				// after we increment the tool, signal the owning collection that the click count has 
				// changed 
				//
				UltraToolbar customMenuToolbar = this.ClonedFromTool.OwningToolbar;

				// can be null if tool in question isn't in toolbar (i.e. isn't shared)
				//
				if ( customMenuToolbar != null )
				{
					UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea( customMenuToolbar );

					if ( dockArea != null )
						dockArea.MakeRoomJustClickedTool( this.ClonedFromTool );
				}

				return clickCountClonedFromTool;
			}

			// Pre-increment: the first click returns 1.
			return ++this.clickCount;
		}
		#endregion IncrementClickCount
		
		#region Initialize

		internal protected virtual void Initialize( ToolsCollectionBase parentCollection )
		{
			this.parentCollection = parentCollection;

            // we need to do the same for the InstanceProps if the toolbar is customized
            // since on deserialization they won't have the collection passed in either
            //
			if ( this.sharedProps != null && this.IsRootTool )
            {
				this.sharedProps.Initialize( this );
				this.sharedProps.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

			if ( this.instanceProps != null )
            {
				this.instanceProps.Initialize( this );
				this.instanceProps.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }				
		}
		#endregion Initialize
		
		#region InitializeFrom

		internal protected virtual void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			this.clonedFromTool = sourceTool;

			if ( cloneNewInstance )
			{
				// underlying tool
				//
				this.underlyingTool = sourceTool.underlyingTool;
				this.underlyingToolTypeID = sourceTool.underlyingToolTypeID;

				this.underlyingToolOwnerIsMenu = sourceTool.underlyingToolOwnerIsMenu;
				this.underlyingToolOwnerKey = sourceTool.underlyingToolOwnerKey;
				this.underlyingToolOwnerOccurrence = sourceTool.underlyingToolOwnerOccurrence;
			}
			
			// a new instance shares the source tool's shared props
			//
			if ( cloneNewInstance )
				this.InternalSetSharedProps( sourceTool.SharedProps );
			else
				this.InternalSetSharedProps( sourceTool.SharedProps.Clone( this ) );

			if ( sourceTool.isCloningForMenuInstance )
				InternalSetInstanceProps( sourceTool.InstanceProps );
			else if ( sourceTool.instanceProps != null ) 
				InternalSetInstanceProps( sourceTool.InstanceProps.Clone( this )  );
		}
		#endregion InitializeFrom
		
		#region InternalAttach

		internal ToolBase InternalAttach( ToolBase parentTool )
		{
			ToolBase attachedTo = this.attachedParentTool;

			this.attachedParentTool = parentTool;

			return attachedTo;
		}
		#endregion InternalAttach

		#region InternalDetach

		internal void InternalDetach()
		{
			this.attachedParentTool = null;
		}
		#endregion InternalDetach
		
		#region InternalSetInstanceProps

		internal void InternalSetInstanceProps( InstanceProps instanceProps )
		{
			this.instanceProps = instanceProps;
		}
		#endregion InternalSetInstanceProps
		
		#region InternalSetUnderlyingTool

		internal void InternalSetUnderlyingTool( ToolBase underlyingMdiChildTool )
		{

			// Setting the same tool again is a no-op. This also keeps the event handler from being
			// hooked twice.
			if ( underlyingMdiChildTool == this.underlyingTool )
				return;

			// Let submenus get notified when the underlying tool is set.
			//
			if ( this is PopupMenuTool )
				((PopupMenuTool)this).OnSetUnderlyingTool(underlyingMdiChildTool as PopupMenuTool);

			// passing null means revert to shared tool (if we can)
			//
			if ( underlyingMdiChildTool == null )
			{
				// if this is the shared tool, clear out all references
				// by calling on the instances.
				//
				if ( this.IsRootTool )
				{
					ToolEnumerator enumerator = this.SharedProps.ToolInstances.GetEnumerator();
					while(enumerator.MoveNext())
					{
						ToolBase tool = enumerator.Current;

						if ( tool.IsRootTool )
							continue;
					
						tool.InternalSetUnderlyingTool( null );
					}
				}
			}
			else
			{
				// don't allow attach to tools in other managers
				//
				if ( underlyingMdiChildTool.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
					return;
				
				// only assign this tool type if we don't have one (i.e. only assigned once wins)
				//
				ToolTypeID toolTypeID = ToolTypeID.GetToolTypeIDFromType( underlyingMdiChildTool.GetType() );
				
				// The first tool type assigned sticks. A later tool of a different type is
				// refused, and the current binding is left in place.
				if ( this.underlyingToolTypeID != null )
				{
					if ( this.underlyingToolTypeID != toolTypeID )
						return;
				}
				else
					this.underlyingToolTypeID = toolTypeID;
					
			}
				
			// clear our previous tool
			//
			this.UnhookUnderlyingTool();

			// regardless, add and hook up the tool
			//
			this.underlyingTool = underlyingMdiChildTool;

			if ( this.underlyingTool != null )
			{
                // When a root tool gets an underlying tool, its non-menu merge instances re-run
                // their own lookup against the child manager.
                if ( this.IsRootTool )
                {
                    if ( !(this is PopupMenuTool) )
                    {
                        ToolEnumerator enumerator = this.SharedProps.ToolInstances.GetEnumerator();
                        while(enumerator.MoveNext())
                        {
                            ToolBase tool = enumerator.Current;

                            if ( tool.IsRootTool )
                                continue;

                            if ( tool.IsMdiMergeTool )
                                tool.VerifyUnderlyingToolOnMerge();
                        }
                    }
                }
                else if ( this.IsMdiMergeTool )
                {
                    // if the tool within the MDI child is being hooked up to the MDI client
                    // then make that tool to be the shared tool. Only look in the tools 
                    // in the MDI client merge collection.
                    //
                    ToolBase tool = this.ToolbarsManager.MergedTools[((IKeyedSubObjectEx)this.underlyingTool).KeyLowercaseInterned, this.UnderlyingToolTypeID];
                    // A merge tool adopts the shared props of the matching tool among the merged
                    // tools. This makes the child's tool act as the shared tool for this
                    // placeholder.
                    if ( tool != null )
                        this.InternalSetSharedProps(tool.SharedProps);

                    // Attach only when no other tool holds the underlying tool, so an existing
                    // attachment is not taken over.
                    if ( this.underlyingTool.AttachedParentTool == null )
                        this.AttachToUnderlyingTool();

                    this.InternalSetInstanceProps( this.underlyingTool.instanceProps );
                }
			}
			else if ( this is MdiMergePlaceholderTool )
			{
				// clear the instance properties if the tool they refer to
				// is not an MDI merge placeholder
				//
				if ( this.instanceProps != null && this.instanceProps.Tool != null && !(this.instanceProps.Tool is MdiMergePlaceholderTool) )
					this.InternalSetInstanceProps( null );

			}

			// Hooking happens last, after the underlying tool and props are final.
			// HookUnderlyingTool returns at once when the underlying tool is null.
			this.HookUnderlyingTool();
				
		}
		#endregion InternalSetUnderlyingTool
		
		#region InternalSetKey

		// We sometimes need to set the shared key.
		//
		internal void InternalSetKey( string key )
		{
			base.Key = key;
		}
		#endregion //InternalSetKey
		
		#region InternalSetSharedProps

		internal void InternalSetSharedProps( SharedProps sharedProps )
		{
			if ( this.sharedProps != sharedProps )
			{
				this.sharedProps = sharedProps;

				// Don't add the tool to the instances again when reattaching to the same tool.
				if ( this.sharedProps.ToolInstances.IndexOf( this ) < 0 )
					this.sharedProps.ToolInstances.AddHelper( this, false, -1 );
			}

			// note that its possible for the shared props to be set after the UnderlyingTool as instanceprops are inherited until shared props are set
			if ( this.UnderlyingTool is PopupMenuTool && !this.IsMdiMergeTool )
			{
                // A popup menu's child tools are hooked to shared props only for the root tool, or
                // once the tool collection exists.
                if ( this.IsRootTool || ((PopupMenuTool)this).HasToolsCollectionBeenCreated )
                    ((PopupMenuTool)this).HookupToolsSharedProps();
			}
			else
			{
				// The tool in the toolbar may not have its control container tool set up with
				// the actual control and when we assign the shared props we may then need to
				// do so.
				//
				if ( this.OwnerIsToolbar )
				{
					ControlContainerTool ctnrTool = this.UnderlyingTool as ControlContainerTool;

					// A toolbar instance of a control container may get its control only once
					// shared props are set, so ownership is claimed here if no tool holds the
					// control yet.
					if ( ctnrTool != null && ctnrTool.ToolWithContainedControl == null )
					{
						UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea( this.OwningToolbar );
						if ( dockArea != null )
							this.SetToolWithContainedControl( true, dockArea );
					}
				}
			}
		}
		#endregion InternalSetSharedProps
		
		#region IsMnemonic

		internal bool IsMnemonic( char charCode )
		{
			if ( !this.EnabledResolved || this.InstanceProps == null || !this.InstanceDisplaysText || !this.VisibleResolved )
				return false;
			
			return Control.IsMnemonic( charCode, this.CaptionResolved );
		}
		#endregion IsMnemonic

		#region IsSameLogicalTool
		
		internal bool IsSameLogicalTool( ToolBase toolToCompare )
		{
			// Two tools are the same logical tool only when the manager, the runtime type, the
			// underlying type id and the shared props object all match.
			if ( toolToCompare == null )
				return false;

			if ( this.ToolbarsManager != toolToCompare.ToolbarsManager )
				return false;

			if ( this.GetType() != toolToCompare.GetType() )
				return false;

			if ( this.UnderlyingToolTypeID != toolToCompare.UnderlyingToolTypeID )
				return false;

			if ( this.sharedProps != toolToCompare.sharedProps )
				return false;

			return true;
		}
		#endregion IsSameLogicalTool

		#region IsShortcutKey
		
		internal bool IsShortcutKey( int keyCode, Keys modifierKeys )
		{
			Shortcut shortcut = this.ShortcutResolved;

			// get the shortcut for this tool
			if (shortcut == Shortcut.None || this.EnabledResolved == false ) 
				return false;

			// check the modifiers first
			if ( ( modifierKeys & (Keys)shortcut ) != modifierKeys)
				return false;
			
			// since we want to match up with only the base key code, 
			// turn off any modifier keys first.
			//
			shortcut &= ~(Shortcut)modifierKeys;

			return ( (int)shortcut == keyCode );
		}
		#endregion IsShortcutKey
		
		#region IsVisible

		internal bool IsVisible( bool considerBumpedStatus )
		{
            // A merge tool without an underlying tool is never visible.
            if ( this.IsMdiMergeTool && this.UnderlyingToolRaw == null )
                return false;

			// always check if hidden by mdi merge first
			//
			if ( this.IsHiddenByMdiMerge == true )
				return false;
			
			// determine if visible on toolbar
			if ( this.IsVisibleOnToolbars == false && this.OwnerIsToolbar == true )
				return false;

			// While customizing, every tool not hidden by merge or by the toolbar rules is shown,
			// whatever its customized or instance Visible setting.
			if ( this.ToolbarsManager.Customizing == true )
				return true;

			// First check the customized visible
			//
			if ( this.CustomizedVisible == DefaultableBoolean.False ) 
				return false;

			// An explicit customized True overrides the instance and shared Visible settings. It
			// still respects the bumped state when asked to.
			if ( this.CustomizedVisible == DefaultableBoolean.True ) 
				return !considerBumpedStatus || this.BumpedFromToolbar == false;

			// continue checking even if underlying tool.instanceProps == null. we need
			// to check the shared...
			//
			if ( this.UnderlyingTool != null && this.UnderlyingTool.InstanceProps != null )
			{
				if ( this.UnderlyingTool.OwnerIsToolbar && this.UnderlyingTool.OwningToolbar.IsVertical && !this.UnderlyingTool.IsVisibleOnVerticalToolbars )
					return false;

				// Only a Visible value that was set explicitly on the instance can hide the tool.
				// The default defers to the shared props.
				if ( this.UnderlyingTool.instanceProps.ShouldSerializeVisible() && this.UnderlyingTool.instanceProps.Visible == DefaultableBoolean.False ) 
					return false;
			}

			if ( this.UnderlyingTool != null )
			{
				if ( this.UnderlyingTool.SharedProps.ShouldSerializeVisible() && this.UnderlyingTool.SharedProps.Visible == false ) 
					return false;

				// if the underlying tool isn't in a manager, it isn't visible
				//
				if ( this.UnderlyingTool.ToolbarsManager == null )
					return false;
				
				return !considerBumpedStatus || this.BumpedFromToolbar == false;
			}

			return true;
		}
		#endregion IsVisible

        #region OnActivate

        /// <summary>
        /// Called even when a tool is not the ActiveTool and is clicked
        /// </summary>
		protected internal virtual void OnActivate()
        {
        }
        #endregion OnActivate

        #region OnCustomizeModeBegin

        /// <summary>
        /// Called when menu or toolbar customize mode is started
        /// </summary>
		protected internal virtual void OnCustomizeModeBegin()
        {
        }
        #endregion OnCustomizeModeBegin

        #region OnCustomizeModeEnd

        /// <summary>
        /// Called when menu or toolbar customize mode ends
        /// </summary>
		protected internal virtual void OnCustomizeModeEnd()
        {
        }
        #endregion OnCustomizeModeEnd

        #region OnDeactivate

        /// <summary>
        /// Called when the tool has been deactivated
        /// </summary>
		protected internal virtual void OnDeactivate()
		{
			// Closes an editor tied to this tool if it is active.
			//
			if ( this.Editor != null && this.Editor.IsInEditMode == true )
			{
				// Exit edit mode only if the element being edited belongs to this tool. The editor
				// may be shared with other tools.
				EmbeddableUIElementBase embeddableElement = this.Editor.ElementBeingEdited;

				if ( embeddableElement != null )
				{
					ToolBase tool = embeddableElement.GetContext( typeof(ToolBase) ) as ToolBase;

					if ( tool == this )
						this.Editor.ExitEditMode( true, true );
				}
			}

			this.DirtyOwnerElements();
		}
		#endregion OnDeactivate

		#region OnEnterKeyPressed

		/// <summary>
		/// Invoked when the Enter Key is Pressed
		/// </summary>
		/// <returns>True to perform normal operations - false otherwise.</returns>
		protected internal virtual bool OnEnterKeyPressed()
		{
			return false;
		}
		#endregion OnEnterKeyPressed

		#region OnMnemonicPressed
		/// <summary>
		/// Called when the users access key / mnemonic is hit and this tool has been identified as one of the keys.
		/// </summary>
		/// <returns>True to perform normal operations - false otherwise.</returns>
		protected internal virtual bool OnMnemonicPressed()
		{
			// If a menu's mnemonic was pressed, we want it to show the 
			// drop down.
			//
			PopupMenuTool popupMenu = this as PopupMenuTool;
			if ( popupMenu != null && popupMenu.DisplayDropDownArrowSegmented == false )
			{
				// If the menu was not already active, let it get activated.
				// This is needed for things like context menus
				//
				if ( this.ToolbarsManager.ActiveTool != this )
				{
					this.ToolbarsManager.InternalSetActiveTool( this, true, true );

					// the tool could not be activated
					//
					if ( this.ToolbarsManager.ActiveTool != this )
						return false;

					if ( this.OwnerIsToolbar )
						this.ToolbarsManager.ToolbarWithCapture = this.OwningToolbar;
				}
			}

			// execute the click
			this.OnToolClick();
				
			return true;
		}
		#endregion OnMnemonicPressed
		
		#region OnReAddedToCollection

		internal void				OnReAddedToCollection( KeyedSubObjectsCollectionBase collection )
		{
            // Re-adding to a collection only registers when the tool currently has no parent
            // collection.
            if ( this.parentCollection == null )
                this.OnAddedToCollection( collection );
        }
		#endregion OnReAddedToCollection
		
		#region OnSelectionChanged
		/// <summary>
		/// Called when the selection has changed in the design time collection editor.
		/// </summary>
		protected internal virtual void OnSelectionChanged()
		{
		}
		#endregion OnSelectionChanged

		#region OnShortcutKeyPressed
		
		/// <summary>
		/// Called when the shortcut key pressed
		/// </summary>
		protected internal virtual void OnShortcutKeyPressed()
		{
            if ( this.IsMdiMergeTool && this.UnderlyingToolRaw != null )
            {
				// We need to attach the merge placeholder tool to the
				// underlying tool.
				//
				this.AttachToUnderlyingTool();

                this.UnderlyingToolRaw.OnShortcutKeyPressed();
            }
			else
				this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolClick, new ToolClickEventArgs( this, null ) );
		}
		#endregion OnShortcutKeyPressed
        
		#region OnToolClick

		/// <summary>
		/// Called when the tool is clicked.
		/// </summary>
		protected internal virtual void OnToolClick()
		{

            if ( this.IsMdiMergeTool && this.UnderlyingToolRaw != null )
            {
				// We need to attach the merge placeholder tool to the
				// underlying tool.
				//
				this.AttachToUnderlyingTool();

                this.UnderlyingToolRaw.OnToolClick();
            }
			else
				this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolClick, new ToolClickEventArgs( this, null ) );
		}

		#endregion OnToolClick
		
		#region OnValueChanged

		/// <summary>
		/// Called when the underlying control is going to change values such as combobox
		/// </summary>
		protected internal virtual void OnValueChanged()
		{
			// If the editor is providing a value that the
			// tool doesn't yet know about (such as a combobox)
			// then use the value from the editor before raising
			// the event.
			if ( Editor != null && Editor.IsInEditMode == true )
			{
				EmbeddableUIElementBase embeddableElement = Editor.ElementBeingEdited;

				if ( embeddableElement != null )
				{
					// Only take the editor's value when the element being edited belongs to this
					// tool.
					ToolBase tool = embeddableElement.GetContext( typeof(ToolBase) ) as ToolBase;

					if ( tool == this )
					{
						if ( this.UnderlyingTool is ComboBoxTool )
						{
							ComboBoxTool comboTool = this.UnderlyingTool as ComboBoxTool;
							// The text is pushed before the value so the text box reflects what
							// the user typed.
							if ( comboTool is TextBoxTool )
								comboTool.InternalSetText( this.Editor.CurrentEditText ) ;

							comboTool.Value = this.Editor.Value;
						}
						else
							this.EditValue = this.Editor.Value;
					}
				}
			}
		}
		#endregion OnValueChanged
		
		#region ResetCachePositionInOwner

		internal void				ResetCachePositionInOwner()
		{
			this.cachedOwnerIndex	= -1;
            this.cachedOwnerOccurrence = 0;
		}
		#endregion ResetCachePositionInOwner
		
		#region ResetClickCount

		internal void ResetClickCount()
		{
			this.clickCount = 0;
		}
		#endregion ResetClickCount
		
		#region ResolveAppearanceHelper

		internal void				ResolveAppearanceHelper(
			bool resolveAsMenu,
			bool editArea,
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			bool drawAsActive,
			bool drawAsPressed,
			bool largeImages )
		{
			ToolbarSettings toolbarSettings = null;
			MenuSettings	menuSettings	= null;

			if ( resolveAsMenu )
				menuSettings = this.OwnerSettings as MenuSettings;
			else if ( this.OwnerIsToolbar )
				toolbarSettings = this.OwningToolbar.Settings;

			UltraToolbarsManager manager = this.ToolbarsManagerInControl;

			// A menu item with no menu settings, or a tool with no underlying tool, is resolved
			// entirely by the manager.
			if ( resolveAsMenu && menuSettings == null )
			{
				manager.ResolvePopupItemAppearance( null, ref appearance, ref requestedProps, drawAsActive );
				return;
			}

			if ( this.UnderlyingTool == null )
			{
				if ( this.OwnerIsToolbar && !resolveAsMenu )
				{
					manager.ResolveToolbarAppearance( this.OwningToolbar, ref appearance, ref requestedProps );
				}
				else
				{
					manager.ResolvePopupItemAppearance( null, ref appearance, ref requestedProps, drawAsActive );
				}

				return;
			}

			ToolBase parentProxyTool = null;

			// A merge tool is attached to its underlying tool for the whole resolution. The
			// finally block hands the underlying tool back to whichever tool held it before, even
			// if a phase throws.
			if ( this.IsMdiMergeTool )
				parentProxyTool = this.AttachToUnderlyingTool();

			try
			{
                // The Unused1 flag is held back from the state and tool-level phases and put back
                // just before the ToolOwner phase, so only the owner and final phases can resolve
                // it. It is restored even when the earlier phases have cleared every other flag.
                AppearancePropFlags cascadeFlags =  requestedProps & AppearancePropFlags.Unused1;

                // remove it before resolving the individual items.
                requestedProps = requestedProps & ~AppearancePropFlags.Unused1;

                // Each phase clears the flags it resolves, so an earlier phase always wins over a
                // later one. The order is Initial, HotTrack when active, Pressed when pressed,
                // Tool, ToolOwner, then Final, and the phases run on the underlying tool rather
                // than on this one.
                if ( requestedProps != AppearancePropFlags.None )
				    this.UnderlyingTool.ResolveAppearancePhase( 
					    ToolBase.AppearanceResolutionPhase.Initial, manager, menuSettings, toolbarSettings, 
					    ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );

				if ( drawAsActive && requestedProps != AppearancePropFlags.None )
					this.UnderlyingTool.ResolveAppearancePhase( 
						ToolBase.AppearanceResolutionPhase.HotTrack, manager, menuSettings, toolbarSettings, 
						ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );
			
				if ( drawAsPressed && requestedProps != AppearancePropFlags.None )
					this.UnderlyingTool.ResolveAppearancePhase( 
						ToolBase.AppearanceResolutionPhase.Pressed, manager, menuSettings, toolbarSettings,
						ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );

				if ( requestedProps != AppearancePropFlags.None )
					this.UnderlyingTool.ResolveAppearancePhase( 
						ToolBase.AppearanceResolutionPhase.Tool, manager, menuSettings, toolbarSettings,
						ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );

                requestedProps |= cascadeFlags;

				if ( requestedProps != AppearancePropFlags.None )
					this.UnderlyingTool.ResolveAppearancePhase( 
						ToolBase.AppearanceResolutionPhase.ToolOwner, manager, menuSettings, toolbarSettings,
						ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );

				if ( requestedProps != AppearancePropFlags.None )
					this.UnderlyingTool.ResolveAppearancePhase( 
						ToolBase.AppearanceResolutionPhase.Final, manager, menuSettings, toolbarSettings,
						ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );
			}
			finally
			{
				if ( parentProxyTool != null )
					parentProxyTool.AttachToUnderlyingTool();
			}
		}
		#endregion ResolveAppearanceHelper

		#region SetToolWithContainedControl

		internal void SetToolWithContainedControl( bool takeControlOwnership, UltraToolbarsDockArea dockArea )
		{
			// Only control container tools can hold a shared control. Anything else throws.
			if ( this.UnderlyingTool == null || !this.UnderlyingTool.IsControlContainer )
				throw new NotSupportedException( SR.GetString("LE_V2_Exception_66") );

			ToolBase toolWithControl = null;
			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager == null && dockArea != null )
				manager = dockArea.ToolbarsManager;

			if ( manager != null )
			{
				if ( takeControlOwnership )
					toolWithControl = manager.InternalSetToolWithControlHelper( this, this.SharedProps.RootTool, dockArea );
				else
					toolWithControl = manager.InternalSetToolWithControlHelper( null, this.SharedProps.RootTool, dockArea );
			}

			if ( this.IsContainedControlShared )
				this.InternalSetToolWithContainedControl( toolWithControl );
		}
		#endregion SetToolWithContainedControl

		#region VerifyCanBeModified
		/// <summary>
		/// Verifies whether the properties of this tool and its owner
		/// (i.e. tools collection) can be modified.
		/// </summary>
		protected internal void VerifyCanBeModified()
		{
			// In the designer, tools inherited from a shared instance may not be changed.
			if ( this.InheritedResolved && this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode == true )
				throw new NotSupportedException( SR.GetString("LE_V2_Exception_113") );
		}
		#endregion VerifyCanBeModified

		#region VerifyUnderlyingToolOnMerge

		internal bool VerifyUnderlyingToolOnMerge()
		{
			if ( this.ToolbarsManager == null )
				return false;

            // if the child manager is null we don't need to
            // do anything
            // 
			if ( this.ToolbarsManager.ActiveMdiChildManager == null )
				return false;

            if ( this.IsMdiMergeTool == false )
                return true;

            if ( this.underlyingTool != null && this.underlyingTool.ToolbarsManager == this.ToolbarsManager.ActiveMdiChildManager )
                return true;

			ToolBase underlyingTool = null;

            // only refer to underlyingToolOwnerKey if it exists.
			if ( underlyingToolOwnerKey == null )
			{
				int index = this.ToolbarsManager.ActiveMdiChildManager.Tools.IndexOf( this.Key );

				if ( index < 0 )
					return false;

				underlyingTool = this.ToolbarsManager.ActiveMdiChildManager.Tools[index];
			}
			else
			{
				ToolsCollection tools = null;

				if ( this.underlyingToolOwnerIsMenu )
				{
					int index = this.ToolbarsManager.ActiveMdiChildManager.Tools.IndexOf( this.underlyingToolOwnerKey );

					if ( index < 0 )
						return false;

					PopupMenuTool popupMenu = this.ToolbarsManager.ActiveMdiChildManager.Tools[index] as PopupMenuTool;

					if ( popupMenu == null )
						return false;

					tools = popupMenu.Tools;
				}
				else
				{
					int index = this.ToolbarsManager.ActiveMdiChildManager.Toolbars.IndexOf( this.underlyingToolOwnerKey );

					if ( index < 0 )
						return false;

					tools = this.ToolbarsManager.ActiveMdiChildManager.Toolbars[index].Tools;
				}

				underlyingTool = tools.GetOccurrenceOfTool( ((IKeyedSubObjectEx)this).KeyLowercaseInterned, this.underlyingToolOwnerOccurrence ) ;
			}

			if ( underlyingTool == null )
				return false;

			ToolTypeID toolTypeID = ToolTypeID.GetToolTypeIDFromType( underlyingTool.GetType() );

            // A tool found by key but of a different tool type is rejected, so a placeholder never
            // binds to an unrelated kind of tool.
            if (  toolTypeID != this.underlyingToolTypeID )
                return false;

            // set up ref
            //
            this.underlyingTool = underlyingTool;
			
			// Instance props are borrowed from the underlying tool rather than copied.
			// UnhookUnderlyingTool drops them again when they are still the same object.
			if ( this.underlyingTool.HasInstanceProps )
				this.InternalSetInstanceProps( this.underlyingTool.instanceProps );

			this.HookUnderlyingTool();

			return true;
		}
		#endregion VerifyUnderlyingToolOnMerge

		#endregion Internal Methods

		#region Public Methods

        #region AttachToUnderlyingTool

        /// <summary>
        /// Attaches the underlying tool of an mdi merge tool to this tool. Only applicable to
        /// merge tools whose underlying tool is set.
        /// </summary>
        /// <returns>null if the tool is not a merge tool with an underlying tool, otherwise the tool the underlying tool was previously attached to.</returns>
        /// <remarks>Use the ToolbarsManagerInControl property of a tool to determine the current manager.</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ToolBase	AttachToUnderlyingTool( )
        {
            // This returns the tool the underlying tool was attached to before, so callers can
            // restore it later. It returns null for non-merge tools and for merge tools without an
            // underlying tool.
            if ( this.IsMdiMergeTool && this.UnderlyingToolRaw != null )
                return this.UnderlyingToolRaw.InternalAttach( this );

            return null;
        }
        #endregion

        #region ResetState

        /// <summary>
        /// Resets the state specific to toolbar customizing.
        /// </summary>
		public void ResetState( )
        {
            // Customizations go back to defaults. A popup menu also resets the customizations of
            // its child tools.
            this.customizedCaption = null;
			this.customizedDisplayStyle			= ToolDisplayStyle.Default;
			this.customizedIsFirstInGroup		= DefaultableBoolean.Default;
			this.customizedRecentlyUsed			= DefaultableBoolean.Default;
			this.customizedVisible				= DefaultableBoolean.Default;

			if ( this is PopupMenuTool )
				((PopupMenuTool)this).Tools.ResetCustomizations( );
        }
		#endregion ResetState

		#region Reset

        /// <summary>
        /// Restores tool properties to their default values.
        /// </summary>
		public virtual void Reset( )
        {
			this.ResetInstanceProps( ); 
			this.ResetSharedProps( ); 
			this.ResetTag();
        }
		#endregion Reset

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance for the specified tool.
		/// </summary>
		/// <param name="appearance">The appearance we are building.</param>
		public void ResolveAppearance( ref AppearanceData appearance )
		{
			AppearancePropFlags requestedProps = (AppearancePropFlags)0x13FFFFFFFFL;
			this.ResolveAppearance( ref appearance, ref requestedProps  );
		}

		/// <summary>
		/// Resolves the appearance for the specified tool.
		/// </summary>
		/// <param name="appearance">The appearance we are building.</param>
		/// <param name="requestedProps">Specifies a structure representing a subset of AppearanceData properties we are interested in</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( false, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolves the appearance for the specified tool.
		/// </summary>
		/// <param name="editArea">Specifies whether to resolve an appearance for the edit area of a tool</param>
		/// <param name="appearance">The appearance we are building.</param>
		/// <param name="requestedProps">Specifies a structure representing a subset of AppearanceData properties we are interested in</param>
		public void ResolveAppearance( bool editArea, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( editArea, ref appearance, ref requestedProps,
				this.DrawAsActive, this.IsPressed );
		}

		/// <summary>
		/// Resolves the appearance for the specified tool.
		/// </summary>
		/// <param name="appearance">The appearance we are building.</param>
		/// <param name="drawAsActive">Specifies whether to resolve the appearance with active state.</param>
		/// <param name="drawAsPressed">Specifies whether to resolve the appearance with pressed state.</param>
		/// <param name="requestedProps">Specifies a structure representing a subset of AppearanceData properties we are interested in</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed )
		{
			this.ResolveAppearance( false, ref appearance, ref requestedProps,
				drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Resolves the appearance for the specified tool.
		/// </summary>
		/// <param name="editArea">Specifies whether to resolve an appearance for the edit area of a tool</param>
		/// <param name="appearance">The appearance we are building.</param>
		/// <param name="drawAsActive">Specifies whether to resolve the appearance with active state.</param>
		/// <param name="drawAsPressed">Specifies whether to resolve the appearance with pressed state.</param>
		/// <param name="requestedProps">Specifies a structure representing a subset of AppearanceData properties we are interested in</param>
		public void ResolveAppearance( bool editArea, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed )
		{
			if ( this.ToolbarsManager == null )
				return;

			MenuSettings	menuSettings	= this.OwnerSettings as MenuSettings;
			bool			resolveAsMenu	= false;
			bool			isOnAToolbar	= this.OwnerIsToolbar;
			UltraToolbarsManager manager	= this.ToolbarsManagerInControl;

			// On a menu, or on a toolbar that has RootToolbars, the tool may be resolved as a menu
			// item.
			if ( menuSettings != null || (isOnAToolbar && this.OwningToolbar.RootToolbars != null) )
			{
                // On XP or 2003 styles, a toolbar tool whose RootToolbars is null takes only
                // BackColor from the menu settings. It is cleared from the request only if that
                // resolved it.
                if ( isOnAToolbar && this.OwningToolbar.RootToolbars == null && manager.IsXpOr2003Style)
                {
                    if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
                    {
                        AppearancePropFlags tmp = AppearancePropFlags.BackColor;
                        this.ResolveAppearanceHelper( 
						    true,				// menusettings will use manager settings
						    editArea, 
						    ref appearance, 
						    ref tmp, 
						    drawAsActive,
						    drawAsPressed,
						    manager.UseLargeImagesOnMenuResolved
						    );
                        if ( tmp == AppearancePropFlags.None )
                            requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }
                }
				else
					resolveAsMenu = menuSettings != null;
			}
			
			if ( requestedProps != AppearancePropFlags.None )
				this.ResolveAppearanceHelper( 
					resolveAsMenu,
					editArea, 
					ref appearance, 
					ref requestedProps, 
					drawAsActive,
					drawAsPressed,
					resolveAsMenu ? manager.UseLargeImagesOnMenuResolved				// access the large/small key we need to pull from...
								  : manager.UseLargeImagesOnToolbarResolved 
					);
		}
		#endregion // ResolveAppearance

        #endregion  // Public Methods
        
        #region Abstract Properties/Methods 

        /// <summary>
		/// Accessible Role
		/// </summary>
        protected abstract System.Windows.Forms.AccessibleRole      DefaultAccessibleRole           { get; }

        /// <summary>
		/// Returns the "Default" action name for the tool
		/// </summary>
        protected abstract string                                   DefaultAction                   { get; }

		/// <summary>
		/// Clones this tool
		/// </summary>
        /// <param name="cloneNewInstance">If we should generate a new instance when we clone.</param>
        /// <returns>Cloned tool</returns>
        protected internal abstract ToolBase                        Clone( bool cloneNewInstance );

        /// <summary>
		/// Returns the element type...
		/// </summary>
        /// <returns>Returns the Element Type.</returns>
        protected internal abstract Type                            GetToolbarUIElementType();

        #endregion

        #region Virtual Properties/Methods

		/// <summary>
		/// The number of extra shared properties used by the tool
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected virtual int ExtraSharedPropsCount
		{
			get { return 0; }
		}

		/// <summary>
		/// The number of AccessiblObject child objects this tool has exclusive of any editor
		/// </summary>
		protected virtual int AccessibleChildCount
		{
			get { return 0; }
		}

		internal int AccessibleChildCountInternal
		{
			get { return this.AccessibleChildCount; }
		}

        /// <summary>
		/// The AccessibleObject.State for this object
		/// </summary>
		protected internal virtual System.Windows.Forms.AccessibleStates AccessibleState
		{
			get 
			{
				System.Windows.Forms.AccessibleStates state = 0;

				if (this.VisibleResolved == false)
					state |= System.Windows.Forms.AccessibleStates.Invisible;

				if (this.EnabledResolved == false)
					state |= System.Windows.Forms.AccessibleStates.Unavailable;
				else
				{							
					if (this.VisibleResolved)
						state |= System.Windows.Forms.AccessibleStates.Focusable;
				}

				if (this.IsActiveTool && this.HasFocus)
					state |= System.Windows.Forms.AccessibleStates.Focused;

				return state;
			}
		}

		/// <summary>
		/// The value reported in the Value property of the <see cref="ToolBase.AccessibilityObject"/>
		/// </summary>
		protected internal virtual string AccessibleValue
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Flag indicates whether or not the tool object can be activated - clicked.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool CanActivate { get { return this.EnabledResolved; } }

		/// <summary>
		/// Indicates whether the display style of the tool can be set.
		/// </summary>
		protected internal virtual bool CanSetDisplayStyle 
		{
			get 
			{
				return false;
			}
		}

		/// <summary>
		/// Indicates whether the width of the tool can be set.
		/// </summary>
		protected internal virtual bool CanSetToolWidth
		{
			get 
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the associated tool control, e.i. the combo box or edit in its derived implementer.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		 EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual Control						Control
		{
			get 
			{
				return null;
			}
			set
			{
				throw new NotSupportedException( SR.GetString("LE_V2_Exception_66") );
			}
		}

		internal System.Windows.Forms.AccessibleRole DefaultAccessibleRoleInternal
		{
			get { return this.DefaultAccessibleRole; }
		}

		internal string DefaultActionInternal
		{
			get { return this.DefaultAction; }
		}

		/// <summary>
		/// Let's you know if we are to allow multiple instances to be set when first added to 
		/// a particular collection or in design mode when left click is performed on a tool.
		/// </summary>
		protected internal virtual bool DefaultAllowMultipleInstances { get { return true; } }

		/// <summary>
		/// Color to be used as the default backcolor if it is not set thru a settings object. Called by ResolveAppearance.
		/// </summary>
		protected internal virtual System.Drawing.Color DefaultBackColor
		{
			get
			{
				// XPClient toolbars other than the main menu use a lightened manager color.
				// Office2003 ones are transparent.
				if ( this.ToolbarsManagerInControl.Style == ToolbarStyle.OfficeXP && this.OwningToolbar != null && this.OwningToolbar.IsMainMenuBar == false )
					return UltraToolbarsManager.LightenColor(this.ToolbarsManagerInControl.DefaultBackColor);

				// In 2003 the non-menu toolbars are transparent.
				//
				if (ToolbarsManagerInControl.Style == ToolbarStyle.Office2003 && this.OwningToolbar != null && this.OwningToolbar.IsMainMenuBar == false )
					return Color.Transparent;

				return this.ToolbarsManagerInControl.DefaultBackColor;
			}
		}

		/// <summary>
		/// Color to be used as the default forecolor if it is not set thru a settings object. Called by ResolveAppearance.
		/// </summary>
		protected internal virtual System.Drawing.Color DefaultForeColor
		{
			get
			{
				return this.ToolbarsManagerInControl.DefaultForeColor;
			}
		}

		/// <summary>
		/// Image to be used by default as this tool's image if the application's programmer
		/// doesn't assign one via an appearance.
		/// </summary>
		protected internal virtual Image DefaultImage
		{
			get
			{
				return this.ToolbarsManager.GetDefaultButtonBitmap();
			}
		}

		/// <summary>
		/// Standard default behavior for tools derived from this class is to display an image for tool instances
		/// if on a menu. Override this to change the behavior.
		/// </summary>
		protected internal virtual bool DefaultInstanceDisplaysImageOnMenus
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Standard default behavior for tools derived from this class is to display an image for tool instances
		/// if on a toolbar. Override this to change the behavior.
		/// </summary>
		protected internal virtual bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Standard default behavior for tools derived from this class is to display caption text for tool instances
		/// if on a menu. Override this to change the behavior.
		/// </summary>
		protected internal virtual bool DefaultInstanceDisplaysTextOnMenus
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Standard default behavior for tools derived from this class is to display caption text for tool instances
		/// if on a toolbar. Override this to change the behavior.
		/// </summary>
		protected internal virtual bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The default merge type of the tool.
		/// </summary>
		protected internal virtual MenuMergeType DefaultMergeType
		{
			get
			{
				return MenuMergeType.Replace;
			}
		}
		
		/// <summary>
		/// Horizontal alignment for the text appearance of the tool
		/// </summary>
		protected internal virtual HAlign DefaultTextHAlign
		{
			get
			{
				return HAlign.Center;
			}
		}

		/// <summary>
		/// The Editor, by default, is simply null for all tools.
		/// Derived classes that edit values return an instance of an editor to handle the respective
		/// tools.
		/// </summary>
		protected internal virtual Infragistics.Win.EmbeddableEditorBase Editor
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Type of value held by the tool. Typically an integer or a string.
		/// </summary>
		protected internal virtual System.Type EditType
		{
			get
			{
				return typeof(string);
			}
		}

		/// <summary>
		/// Value of the tool instance.
		/// </summary>
		protected internal virtual object EditValue
		{
			get
			{
				return this.editValue;
			}
			set
			{
				this.editValue = value;
			}
		}

		/// <summary>
		/// Sets the tool that holds the contained control for tools sharing a contained control.
		/// </summary>
		/// <param name="tool">Tool of the same general type.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal virtual void InternalSetToolWithContainedControl( ToolBase tool )
		{
			throw new NotSupportedException( SR.GetString("LE_V2_Exception_66") );
		}

		/// <summary>
		/// Indicates whether the tool hosts a control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool IsControlContainer { get { return false; } }

		/// <summary>
		/// Indicates wether or not the contained control is shared amongst multiple instances of the tool.
		/// </summary>
		protected internal virtual bool IsContainedControlShared { get { return false; } }

		/// <summary>
		/// Called while editing, this flag indicates wether or not the value
		/// can be null. The default implementation for all tools is to return true.
		/// </summary>
		protected internal virtual bool IsEditValueNullable
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Flag indicating the items are usually displayed pressed
		/// </summary>
        protected internal virtual bool IsPressed
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Flag to indicate that this the tool is visible when on a menu
		/// </summary>
		protected internal virtual bool IsVisibleOnMenus
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Flag to indicate that this the tool is visible when on a toolbar
		/// </summary>
		protected internal virtual bool IsVisibleOnToolbars
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Flag to indicate that this the tool is visible when on a vertical toolbar
		/// </summary>
		protected internal virtual bool IsVisibleOnVerticalToolbars
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Indicates whether a tooltip should be displayed for the tool.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShouldDisplayToolTip
		{
			get { return true; }
		}

		/// <summary>
		/// Indicates whether the width properties should be serialized.
		/// </summary>
		protected internal virtual bool ShouldSerializeWidthProperties
		{
			get { return this.CanSetToolWidth; }
		}

		/// <summary>
		/// Returns the tool that currently holds the contained control.
		/// </summary>
		protected internal virtual ToolBase ToolWithContainedControl
		{
			get { return null; }
		}
		
		/// <summary>
		/// Called when the shared props are created so derived tools can set their own values.
		/// </summary>
		protected internal virtual void OnCreateSharedProps()
		{
		}

		/// <summary>
		/// Called when the customized visibility of the tool changes.
		/// </summary>
		protected internal virtual void OnVisibleChanged()
		{
		}
		
		/// <summary>
		/// Called when a property of a sub object has changed. Derived classes should call the base method
		/// so the other consuming mechanisms can respond to the changed event.
		/// </summary>
		/// <param name="propChange">The <see cref="Infragistics.Shared.PropChangeInfo"/> instance that encapsulates information about the event.</param>
		/// <seealso cref="SubObjectBase.OnSubObjectPropChanged"/>
		/// <seealso cref="KeyedSubObjectBase.OnSubObjectPropChanged"/>
		protected override void				OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// check the first portion of the chain
			//
			if ( propChange.Source == this.sharedProps )
			{
                if ( propChange.PropId is PropertyIds && this.ToolbarsManager != null  )
                {
                    switch ((PropertyIds)propChange.PropId)
                    {
                        case PropertyIds.Enabled:
						{
					        // A disabled or hidden tool cannot stay active. The active tool is
					        // cleared when it is the same logical tool as this one.
					        if ( this.sharedProps.Enabled == false )
					        {
						        ToolBase activeTool = this.ToolbarsManager.ActiveTool;
					        
						        if ( activeTool != null &&
							         activeTool.UnderlyingTool != null &&
							         activeTool.UnderlyingTool.IsSameLogicalTool( this.sharedProps.RootTool ) )
							        this.ToolbarsManager.ActiveTool = null;
					        }
							break;
						}
                        
                        case PropertyIds.Visible :
						{
					        if ( this.sharedProps.Visible == false )
					        {
						        ToolBase activeTool = this.ToolbarsManager.ActiveTool;
					        
						        if ( activeTool != null &&
							         activeTool.UnderlyingTool != null &&
							         activeTool.UnderlyingTool.IsSameLogicalTool( this.sharedProps.RootTool ) )
							        this.ToolbarsManager.ActiveTool = null;
					        }
							break;
						}
					}
				}
		
				// let the rest of the world know about it...
				//
				this.NotifyPropChange( PropertyIds.SharedProps, propChange );
			}
			else if ( propChange.Source == this.instanceProps )
			{
                if ( propChange.PropId is PropertyIds && this.ToolbarsManager != null  )
                {
                    switch ((PropertyIds)propChange.PropId)
                    {
						case PropertyIds.Visible :
						{
					        if ( this.VisibleResolved == false )
					        {
						        ToolBase activeTool = this.ToolbarsManager.ActiveTool;
					        
						        // Instance visibility is per placement, so only an active tool
						        // with the same underlying tool is cleared.
						        if ( activeTool != null &&
							         activeTool.UnderlyingTool == this.UnderlyingTool )
							        this.ToolbarsManager.ActiveTool = null;
					        }
							break;
						}
					}
				}

				// continue normally with the rest of the change...
				//
				this.NotifyPropChange( PropertyIds.InstanceProps, propChange );
			}
		}
		#endregion Virtual Properties/Methods

        #region Public Properties
		
		/// <summary>
		/// Accessibility Object for this tool.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public System.Windows.Forms.AccessibleObject AccessibilityObject 
		{
			get 
			{
				// accessibility object
				if (this.accessibleObject == null)
					this.accessibleObject = this.CreateAccessibilityInstance();
			
				return this.accessibleObject; 
			}
		}

		/// <summary>
		/// The resolved accessible role for this object instance
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Windows.Forms.AccessibleRole AccessibleRoleResolved
		{
			get
			{
				ToolBase tool = this.UnderlyingTool;
				if (tool != null)
				{
					if ( tool.sharedProps != null && tool.sharedProps.ShouldSerializeAccessibleRole() )
						return tool.sharedProps.AccessibleRole;
                    else
                        return tool.DefaultAccessibleRole;
				}
				else
					return this.DefaultAccessibleRole;
			}
		}

		/// <summary>
		/// The resolved value indicating whether multiple instances of the tool are allowed.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool AllowMultipleInstancesResolved { get { return this.UnderlyingTool != null && this.UnderlyingTool.SharedProps.AllowMultipleInstances; } }

		/// <summary>
		/// The tool this tool is currently attached to during mdi merging.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ToolBase AttachedParentTool { get { return this.attachedParentTool; } }

        /// <summary>
		/// Gets the Bounding rectangle (in Screen coordinates) for this toolbar or popup menu tool item.
		/// </summary>
		[Browsable(false)]
		public virtual Rectangle							Bounds 
		{ 
			get 
			{
				UIElement element = this.UIElement;

				if ( element == null )
					return Rectangle.Empty;

				// Screen conversion can fail, for example when the control has no handle. Empty is
				// returned then.
				try
				{
					return element.Control.RectangleToScreen( element.Rect );
				}
				catch
				{
					return Rectangle.Empty;
				}
			} 
		}

		/// <summary>
		/// The resolved version of the caption property
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CaptionResolved 
		{ 
			get 
			{ 
				if ( this.ShouldSerializeCustomizedCaption() )
					return this.CustomizedCaption;

				if ( this.UnderlyingTool != null && this.UnderlyingTool.instanceProps != null && this.UnderlyingTool.instanceProps.ShouldSerializeCaption() )
					return this.UnderlyingTool.instanceProps.Caption;

				if ( this.UnderlyingTool != null && this.UnderlyingTool.SharedProps.ShouldSerializeCaption() )
					return this.UnderlyingTool.SharedProps.Caption;

				return string.Empty;
			} 
		}

        /// <summary>
		/// The resolved version of the CustomizerCaption
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string								CustomizerCaptionResolved
		{
            get
            {
				if ( this.UnderlyingTool != null && this.UnderlyingTool.SharedProps.ShouldSerializeCustomizerCaption() )
					return this.UnderlyingTool.SharedProps.CustomizerCaption;

                string caption = string.Empty;
                
                if ( this.UnderlyingTool != null )
                    caption = this.UnderlyingTool.CaptionResolved;

                if ( caption != null && caption.Length > 0 )
                    return caption;
                
                return this.Key;
            }
		}

        /// <summary>
		/// The resolved version of the CustomizerDescription
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string CustomizerDescriptionResolved
		{
			get
            {
				if ( this.UnderlyingTool != null )
					return this.UnderlyingTool.SharedProps.CustomizerDescription;

                return string.Empty;
            }
		}

		/// <summary>
		/// The resolved version of the DisplayStyle property
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolDisplayStyle DisplayStyleResolved
		{
			get 
			{ 
				if ( this.ShouldSerializeCustomizedDisplayStyle() )
					return this.CustomizedDisplayStyle;

				if ( this.UnderlyingTool != null && this.UnderlyingTool.instanceProps != null && this.UnderlyingTool.instanceProps.ShouldSerializeDisplayStyle() )
					return this.UnderlyingTool.instanceProps.DisplayStyle;

				if ( this.UnderlyingTool != null && this.UnderlyingTool.SharedProps.ShouldSerializeDisplayStyle() )
					return this.UnderlyingTool.SharedProps.DisplayStyle;
				
				// Note: can't use IsVisibleOnMenus/Toolbars because those dictate whether they are dislayed in the first place, in any form...
				if ( this.UnderlyingTool != null )
				{
					if ( this.UnderlyingTool.OwnerIsToolbar ) 
					{
						UltraToolbar tb = (UltraToolbar)this.UnderlyingTool.Owner;
						return tb.SettingsResolved.ToolDisplayStyleResolved;
					}
					else if ( this.UnderlyingTool.OwnerIsMenu )
					{
						PopupMenuTool popupTool = (PopupMenuTool)this.UnderlyingTool.Owner;
						return popupTool.SettingsResolved.ToolDisplayStyleResolved;
					}
				}
				
				return ToolDisplayStyle.DefaultForToolType;
			}
		}

		/// <summary>
		/// Returns the default size of the tool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual System.Drawing.Size							DefaultSize 
		{ 
			get 
			{ 
					return new Size( DEFAULT_TOOL_WIDTH, DEFAULT_TOOL_HEIGHT );
			} 
		}

		/// <summary>
		/// The resolved version of the Enabled property
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool EnabledResolved
		{
			get 
			{ 
				// With no underlying tool the tool is disabled. System action tools use their own
				// Enabled.
				if ( this.UnderlyingTool == null )
					return false;

				if ( this is SystemActionTool )
					return ((SystemActionTool)this).Enabled;

                if ( this.UnderlyingTool.SharedProps.Enabled == false )
					return false;
					
				if (this.IsControlContainer == true && this.ToolbarsManager != null) 
				{	
					// Note: in the design state, the underlying control is not yet set... 
					//
					if ( this.ToolbarsManager.IsDesignMode == false && this.Control == null )	
						return false;
				} 

				return this.ToolbarsManager != null && this.ToolbarsManager.Enabled;
			}
		}

		/// <summary>
		/// Returns the physical height of the tool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int					Height
		{
			get 
			{ 
				return this.CalculateLogicalSizeOfToolInstance( ).Height;
			}
		}

		/// <summary>
		/// Object's zero-based index in it's parent collection.
		/// Returns -1 if the object has no parent collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[MergableProperty(false)]
		public int					Index
		{
			get
			{
				if ( this.parentCollection != null )
				{
					// use the cached index if it is still valid
					//
					if ( this.index >= 0 && this.index < this.parentCollection.Count && this == this.parentCollection.GetItem( this.index ) )
						return this.index;

					this.index = this.parentCollection.IndexOf( this );
					return this.index;
				}

				return -1;
			}
		}

		/// <summary>
		/// Additional properties for each instance of the same tool.
		/// </summary>

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 LocalizedDescription("LD_ToolBase_P_InstanceProps"),
		 LocalizedCategory("LC_Data")]
		public InstanceProps InstanceProps
		{
			get
			{
				// Root tools other than popup menus don't have InstanceProps.
				//
				if ( this.IsRootTool && !(this.UnderlyingTool is PopupMenuTool) )
				{
					instanceProps = null;
					return null;
				}

				// return existing cached instance of instanceProps
				if ( this.instanceProps == null )
				{
					this.instanceProps = new InstanceProps( this );
					this.instanceProps.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.instanceProps;
			}
		}

		/// <summary>
		/// Returns true if instanceProps parent object has any settings
		/// that are not defaults.
		/// </summary>
		protected bool ShouldSerializeInstanceProps()
		{
			// Root tools other than popup menus don't have InstanceProps.
			//
			if ( this.IsRootTool && !(this is PopupMenuTool) )
				return false;

			if ( this.instanceProps == null )
				return false;

			// instance props shared with the tool this one was cloned from are not serialized
			//
			if (this.clonedFromTool != null && this.clonedFromTool.instanceProps == this.instanceProps)
				return false;

			return this.instanceProps.ShouldSerialize( );
		}

		/// <summary>
		/// 'Resets' all instance properties for this tool.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInstanceProps( )
		{
			// reset instanceProps and unhook event handler
			if ( this.instanceProps != null )
			{
				this.instanceProps.Reset( ); 
				this.instanceProps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Returns true, if this object has instance properties.
		/// </summary>
		internal bool						HasInstanceProps
		{
			get
			{
				return this.instanceProps != null;
			}
		}

		/// <summary>
		/// Flag indicating whether or not this tool is the active one on the form....
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsActiveTool
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				return ( manager != null &&
						 manager.ActiveTool != null &&
						( manager.ActiveTool == this || manager.ActiveTool.UnderlyingTool == this ) );
			}
			set
			{
				// setting to false (of all tools...) will clear all active tools
				//
				if ( this.ToolbarsManagerInControl == null )
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_43") );

				if ( value )
					this.ToolbarsManager.ActiveTool = this;
				else
					this.ToolbarsManager.ActiveTool = null;
			}
		}

		/// <summary>
		/// The resolved version of the IsFirstInGroup logic
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool						IsFirstInGroupResolved
		{
			get 
			{ 
				if ( this.ShouldSerializeCustomizedIsFirstInGroup() )
				{
					if ( this.CustomizedIsFirstInGroup != DefaultableBoolean.True )
						return false;
					else
						return true;
				}
				else
				{
					if ( this.instanceProps != null )
						return this.instanceProps.IsFirstInGroup;
				}

				return false; 
			}
		}

		/// <summary>
		/// Gets a flag indicating if this tool is in a collection in a Toolbarsmanager
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsRootTool
		{
			get { return this.ParentCollection != null && this.ParentCollection.OwnerIsToolbarsManager; }
		}
		
		/// <summary>
		/// Key used for identification in the collection. Minimum key
		/// length is one.
		/// </summary>
		[LocalizedDescription("LD_ToolBase_P_Key")]
		[LocalizedCategory("LC_Data")]
        [MergableProperty(false)]
		public override string		Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				// Minimum key length is one.
				if ( value == string.Empty || value.Length < 1 )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_64") );

				// The key may only be changed at design time.
				//
				if ( this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode == false )
					throw new System.NotSupportedException( SR.GetString("LE_V2_Exception_54") );

				if ( Key.Equals( value ) == false )
				{
					this.VerifyCanBeModified();

                    // Check for duplicate keys now.
                    ToolBase rootTool = this.SharedProps.RootTool;

                    // Duplicates are checked against the root tool before anything changes, so a
                    // rejected key leaves every instance as it was.
                    if ( rootTool != null && this.ToolbarsManager != null )
					    this.ToolbarsManager.Tools.ValidateKeyChange( rootTool, value );

					base.Key = value;

					// update the key of the root tool and all instances
					if ( rootTool != null )
					{
						if ( !this.IsRootTool )
							rootTool.InternalSetKey( value );

						ToolBase toolInstance;

						ToolEnumerator enumerator = this.SharedProps.ToolInstances.GetEnumerator();
						while(enumerator.MoveNext())
						{
							toolInstance = enumerator.Current;

							toolInstance.InternalSetKey( value );		
						}
					}

					this.NotifyPropChange( PropertyIds.Key );				// notify prop change so clones can update as well
				}
			}
		}

		/// <summary>
		/// Returns false; the key is not serialized by the designer.
		/// </summary>
		public override bool ShouldSerializeKey() {return false;}

		/// <summary>
		/// The resolved version of the MaxWidth logic
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int						MaxWidthResolved
		{
			get 
			{ 
				if ( this.UnderlyingTool != null && this.UnderlyingTool.instanceProps != null && this.UnderlyingTool.instanceProps.ShouldSerializeMaxWidth() )
					return this.UnderlyingTool.instanceProps.MaxWidth;

				if ( this.UnderlyingTool != null && this.UnderlyingTool.SharedProps.ShouldSerializeMaxWidth() )
					return this.UnderlyingTool.SharedProps.MaxWidth;

				return 0;
			}
		}

		/// <summary>
		/// The resolved version of the MinWidth property
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int						MinWidthResolved
		{
			get
			{ 
				if ( this.UnderlyingTool != null && this.UnderlyingTool.instanceProps != null && this.UnderlyingTool.instanceProps.ShouldSerializeMinWidth() )
					return this.UnderlyingTool.instanceProps.MinWidth;

				if ( this.UnderlyingTool != null && this.UnderlyingTool.SharedProps.ShouldSerializeMinWidth() )
					return this.UnderlyingTool.SharedProps.MinWidth;

				return this.MinimumSize.Width;
			}
		}

		/// <summary>
		/// Returns the minimum size of the tool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual System.Drawing.Size							MinimumSize 
		{ 
			get 
			{ 
					return new Size( DEFAULT_TOOL_WIDTH, DEFAULT_TOOL_HEIGHT ); 
			} 
		}

		/// <summary>
		/// Accessor for owner property. The owner is the parent menu for submenu items and
		/// the parent toolbar for toolbar items.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object Owner
		{
			get 
			{
				// While attached during a merge, the owner is the owner of the attaching tool, not
				// this tool's collection owner.
				if ( this.attachedParentTool != null )
					return this.attachedParentTool.Owner;

				if ( this.ParentCollectionOwner != null )
					return this.ParentCollectionOwner;

				// special tools are not in the collection, but we stored their owner
				//
				if ( this is SystemActionTool )
					return ((SystemActionTool)this).OwnerInternal;

				if ( this is SystemMenuTool )
					return ((SystemMenuTool)this).OwnerInternal;

				if ( this.ParentCollection != null )
					return this.ParentCollection.Owner;

				return null;
			}
		}

		/// <summary>
		/// Returns true if the owner is a menu
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool						OwnerIsMenu 
		{ 
			get 
			{
				return this.Owner is PopupMenuTool;
			} 
		}
		
		/// <summary>
		/// Returns true if the owner is null
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool						OwnerIsNull
		{
			get { return this.Owner == null; } 
		}

		/// <summary>
		/// Returns true if the owner is a toolbar
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool						OwnerIsToolbar
		{
			get { return this.Owner is UltraToolbar; } 
		}

		/// <summary>
		/// Returns true if the owner is the toolbarsmanager
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool						OwnerIsToolbarsManager
		{
			get { return this.Owner is UltraToolbarsManager; }
		}

		/// <summary>
		/// Assumes the owner is a popup menu and retrieves it off for referencing convenience
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public PopupMenuTool			OwningMenu
		{
			get { return this.Owner as PopupMenuTool; }
		}

		/// <summary>
		/// Assumes the owner is a toolbar and retrieves it off for referencing convenience
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraToolbar				OwningToolbar
		{
			get { return this.Owner as UltraToolbar; }
		}

		/// <summary>
		/// Retrieves the parent collection of the tool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ToolsCollectionBase		ParentCollection
		{
			get { return (ToolsCollectionBase)this.parentCollection; }
		}

		/// <summary>
		/// The resolved version of the MRU state
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool						RecentlyUsedResolved
		{
			get 
            { 
				// A customized value overrides the resolved state. Anything other than True counts
				// as false.
				if ( this.ShouldSerializeCustomizedRecentlyUsed() )
				{
					if ( this.CustomizedRecentlyUsed != DefaultableBoolean.True )
						return false;
					else
						return true;
				}
				else
                {
                    // Without a customized value, a tool with no underlying instance props counts
                    // as recently used. Otherwise it counts when it is flagged or has been clicked
                    // at least once.
                    return this.UnderlyingTool == null || this.UnderlyingTool.instanceProps == null || 
                        ( this.UnderlyingTool.instanceProps.RecentlyUsed || this.UnderlyingTool.ClickCount > 0 );
                }
			}
		}

		/// <summary>
		/// Type-specific "Shared" properties of the contained tool
		/// </summary>

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 LocalizedDescription("LD_ToolBase_P_SharedProps"),
		 LocalizedCategoryAttribute("LC_Data")]
		public SharedProps	SharedProps
		{
			get
				{
					if ( this.sharedProps == null )
					{
							this.sharedProps = new SharedProps();
							// Created on demand, so this getter never returns null.
							// OnCreateSharedProps lets derived tools fill in their own values.
							this.sharedProps.SubObjectPropChanged += this.SubObjectPropChangeHandler;
							
							// Let the derived tool initialize its specific shared props.
							//
							this.OnCreateSharedProps();
					}
					return this.sharedProps;
				}
		}

		/// <summary>
		/// Returns true if object has any settings that are not defaults.
		/// </summary>
		protected bool ShouldSerializeSharedProps()
		{
			// NOTE: only serialize shared props if we are the root tool since
			// NOTE: cloned tools will share with the root tool.
			return this.IsRootTool && this.sharedProps != null && this.sharedProps.ShouldSerialize();
		}

		/// <summary>
		/// 'Resets' all shared properties for this tool.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSharedProps( )
		{
			// reset sharedProps and unhook event handler
			if ( this.sharedProps != null )
			{
				this.sharedProps.Reset( ); 
				this.sharedProps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// The resolved version of the shortcut (takes underlying tool property into consideration).
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Shortcut ShortcutResolved
		{
			get 
			{ 
				// A customized shortcut overrides everything. Otherwise the value is resolved from
				// the underlying tool, recursing until the tool is its own underlying tool.
				if ( this.SharedProps.IsShortcutCustomized )
					return this.SharedProps.CustomizedShortcut;

				if ( this.UnderlyingTool == null )
					return Shortcut.None;
				
				if ( this.UnderlyingTool != this )
					return this.UnderlyingTool.ShortcutResolved;

				return this.SharedProps.Shortcut;
			}
		}

		/// <summary>
		/// The resolved version of the spring property
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool						SpringResolved
		{
			get 
			{ 
				// treat all the tools as non-springs when customizing a tool in a toolbar
				if ( this.ToolbarsManager.Customizing == true )
					return false;

				if ( this.CanSetToolWidth == false )
					return false;

				if ( this.underlyingTool != null && this.underlyingTool != this )
					return this.underlyingTool.SpringResolved;

				if ( this.instanceProps != null && this.instanceProps.ShouldSerializeSpring() )
				{
					// An instance-level Spring counts only when the instance is not explicitly
					// hidden.
					if ( this.instanceProps.Visible == DefaultableBoolean.False )
						return false;

					return true;
				}

				return this.SharedProps.Spring;
			}
		}

		/// <summary>
		/// Property used to locate associated toolbarsmanager. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraToolbarsManager		ToolbarsManager
		{
			get 
			{ 
				// special tools can't get to their collection so return the 
				// owner toolbar's/menu's toolbarsmanager.
				if ( this is SystemActionTool || this is SystemMenuTool)
				{
					if ( this.OwnerIsToolbar )
						return this.OwningToolbar.ToolbarsManager;

					return this.OwningMenu.ToolbarsManager;
				} 
				else
				{
					if ( this.ParentCollection != null )
						return this.ParentCollection.ToolbarsManager;
				}

				return null;
			}
		}

		/// <summary>
		/// The resolved version of the TooltipText
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string ToolTipTextResolved
		{
			get 
			{ 
				// the button will display the custom button text if any is set
				if ( this is QuickCustomizeTool )
					return this.ToolbarsManager.QuickCustomizeToolTipText;

				if ( this is SystemMenuTool )
					return string.Empty;

				if ( this.UnderlyingTool != null && this.UnderlyingTool.SharedProps.ShouldSerializeToolTipText() )
					return this.UnderlyingTool.SharedProps.ToolTipText;

				// labels don't display their caption as a tooltip
				if ( this is LabelTool || this.underlyingTool is LabelTool )
					return string.Empty;

				return this.CaptionAsToolTip;
			}
		}

		/// <summary>
		/// Gets a reference to the UIElement, in the hierarchy of UIElements controlled by 
		/// the manager, which can be used to draw this tool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UIElement UIElement
		{
			get
			{
				if ( this.ToolbarsManager == null )
					return null;

				if ( this.OwnerIsMenu )
					return this.ToolbarsManager.GetUIElement( typeof(PopupMenuItemUIElement), this );
				else if ( this.OwnerIsToolbar )
				{ 
					if (this.IsVertical)
						return this.ToolbarsManager.GetUIElement( this.GetVerticalToolbarUIElementType(), this );

					return this.ToolbarsManager.GetUIElement( this.GetToolbarUIElementType(), this );
				}

				return null;
			}
		}

		/// <summary>
		/// This resolved property will return either the tool itself, an MDI Child Window's Tool or if there
		/// is a temporary merge going on, it will return the MDI client's version of the tool if there is one.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual ToolBase UnderlyingTool
		{
			get 
			{ 
                // The underlying tool can sometimes get set to a tool which 
                // is the proxy tool. We need to then pull the underlying tool's
                // underlying tool, etc.
                //
				if ( this is PopupMenuTool )
				{
					// Non-MDI popup menus are always their own underlying tool. MDI child menu
					// instances defer to their own underlying tool, or else to the root tool's.
					if ( ((PopupMenuTool)this).IsMdiChildMenu == false )
						return this;

					if ( this.IsRootTool == false && underlyingTool != null )
						return underlyingTool;

					// otherwise consider the root tool
					if ( this.IsRootTool == false && sharedProps != null && sharedProps.RootTool != null )
						return sharedProps.RootTool.UnderlyingTool;
				}

				if ( this.underlyingTool == null )	
                {
                    object temp = this.Tag;

					// While merged, a tool tagged with merge data resolves to the child tool.
					if ( temp is ToolsCollectionBase.MergeToolData )
						return ((ToolsCollectionBase.MergeToolData)temp).ChildTool;

					// If we are a placeholder and its null, then don't try to
					// go to ourselves
					//
					if ( this is MdiMergePlaceholderTool )
						return null;

					return this;
                }

				return this.underlyingTool;
			}
		}

		/// <summary>
		/// The resolved version of the Visible property
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool	VisibleResolved
		{
			get 
			{
				return this.IsVisible(true);
			}
		}

		internal bool VisibleWhenFloating
		{
			get
			{
				// Take into account floating toolbars.
				//
				return this.IsVisible(false);
			}
		}

		/// <summary>
		/// The resolved version of the Width property
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int	WidthResolved
		{
			get 
			{
				if ( this.UnderlyingTool != null )
				{
					ToolBase childProxyTool = null;

					try
					{
						childProxyTool = this.AttachToUnderlyingTool();

						if ( this.UnderlyingTool.CanSetToolWidth )
						{
							int suggestedMinWidth = 0;

							// The width source order is: spring width, then instance Width, then
							// shared Width. A positive result is never less than the minimum
							// width. For example, a 10 with a minimum of 16 gives 16.
							if ( this.UnderlyingTool.SpringWidth > 0 )
								suggestedMinWidth = this.UnderlyingTool.SpringWidth;
							else if ( this.UnderlyingTool.instanceProps != null && this.UnderlyingTool.instanceProps.ShouldSerializeWidth() )
								suggestedMinWidth = this.UnderlyingTool.instanceProps.Width;
							else if ( this.UnderlyingTool.SharedProps.ShouldSerializeWidth() )
								suggestedMinWidth = this.UnderlyingTool.SharedProps.Width;

							if ( suggestedMinWidth > 0 )
								return Math.Max(suggestedMinWidth, this.UnderlyingTool.MinimumSize.Width);
						}

						return this.UnderlyingTool.CalculateLogicalSizeOfToolInstance( ).Width;
					}
					finally
					{
						if ( childProxyTool != null )
							childProxyTool.AttachToUnderlyingTool();
					}
				}
				
				return 0;
			}
		}

		#region InstanceDisplaysImage
		
		/// <summary>
		/// Flag that indicates whether or not the tool displays an image
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public bool InstanceDisplaysImage
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				// if we don't have an underlying tool, use ourselves. this occurs
				// when we are in the designer or we don't have a real tool available
				//
				if ( underlyingTool == null )
					underlyingTool	= this;

				if ( this is SystemActionTool	||
					 this is SystemMenuTool )
				{
					if ( this.OwnerIsMenu )
						return underlyingTool.DefaultInstanceDisplaysImageOnMenus;

					return this.OwnerIsToolbar && underlyingTool.DefaultInstanceDisplaysImageOnToolbars;
				}

                // On a vertical toolbar a segmented drop-down always shows its image.
                if ( this.OwnerIsToolbar && this.IsVertical )
				{
					PopupToolBase popupTool = this.PopupTool;
					
					if ( popupTool != null && popupTool.DisplayDropDownArrowSegmented )
						return true;
				}

				switch ( this.DisplayStyleResolved )
				{
					case ToolDisplayStyle.TextOnlyAlways:
						return false;

					case ToolDisplayStyle.ImageAndText:
						return true;

					case ToolDisplayStyle.TextOnlyInMenus:
						if ( this.OwnerIsMenu )
							return false;
						break;

					case ToolDisplayStyle.ImageOnlyOnToolbars:
						if ( this.OwnerIsToolbar )
							return true;
						break;
				}

				// default for tool type
				//
				if ( this.OwnerIsMenu )
					return underlyingTool.DefaultInstanceDisplaysImageOnMenus;

				return this.OwnerIsToolbar && underlyingTool.DefaultInstanceDisplaysImageOnToolbars;
			}
		}
		#endregion // InstanceDisplaysImage

		#region InstanceDisplaysText
		
		/// <summary>
		/// Flag that indicates whether or not the tool displays its caption
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public bool InstanceDisplaysText
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				// if we don't have an underlying tool, use ourselves. this occurs
				// when we are in the designer or we don't have a real tool available
				//
				if ( underlyingTool == null )
					underlyingTool	= this;

				if ( this is SystemActionTool	||
					 this is SystemMenuTool )
				{
					if ( this.OwnerIsMenu )
						return underlyingTool.DefaultInstanceDisplaysTextOnMenus;

					return this.OwnerIsToolbar && underlyingTool.DefaultInstanceDisplaysTextOnToolbars;
				}

				if ( this.OwnerIsToolbar && this.IsVertical )
				{
					PopupToolBase popupTool = this.PopupTool;
					
					// On a vertical toolbar, a segmented drop-down that shows its image hides its
					// text.
					if ( popupTool != null && popupTool.DisplayDropDownArrowSegmented && this.InstanceDisplaysImage )
						return false;
				}

				switch ( this.DisplayStyleResolved )
				{
					case ToolDisplayStyle.TextOnlyAlways:
					case ToolDisplayStyle.ImageAndText:
						return true;

					case ToolDisplayStyle.ImageOnlyOnToolbars:
						if ( this.OwnerIsToolbar )
							return false;
						break;
				}

				// default for tool type
				//
				if ( this.OwnerIsMenu )
					return underlyingTool.DefaultInstanceDisplaysTextOnMenus;

				return this.OwnerIsToolbar && underlyingTool.DefaultInstanceDisplaysTextOnToolbars;
			}
		}
		#endregion // InstanceDisplaysText

        #endregion Public Properties

		#region Internal Properties

		#region AlignRightOnToolbar

		internal bool AlignRightOnToolbar
		{
			get
			{
				return this is SystemActionTool;
			}
		}
		#endregion //AlignRightOnToolbar

        #region BumpedFromToolbar
		internal bool BumpedFromToolbar
		{
			get
			{
				return this.bumpedFromToolbar;
			}
			set
			{
				// when a control container tool is bumped from its toolbar, 
				// move its control out of view.
				if (value != this.bumpedFromToolbar)
				{
					this.bumpedFromToolbar = value;

					// A bumped control container moves its hosted control to (-10000, -10000) so
					// it is no longer seen on the toolbar. This only happens when this tool holds
					// the control.
					if ( value && this.OwnerIsToolbar && this.UnderlyingTool != null && this.UnderlyingTool is ControlContainerTool && 
						this.Control != null && this.ToolWithContainedControl == this )
						this.Control.Location = new Point(-10000,-10000);
				}
			}
		}
		#endregion BumpedFromToolbar

		#region CaptionAsToolTip
		internal string CaptionAsToolTip
		{
			get
			{
				string str = this.CaptionResolved;

				if (str==null)
					return null;

				// Captions shorter than two characters are returned unstripped.
				if (str.Length < 2)
					return str;
				
				// keep a copy of how we stripped the ampersands so we don't
				// need to rebuild it each time.
				//
				if ( this.captionAsToolTip != null && object.ReferenceEquals(str, this.captionAsToolTipSource) )
					return captionAsToolTip;

				this.captionAsToolTipSource = str;
				this.captionAsToolTip = Utilities.StripMnemonics(str);

				return this.captionAsToolTip;
			}
		}
		#endregion CaptionAsToolTip

		#region CategoryResolved
		internal string CategoryResolved
		{
			get
			{
				if ( this is MdiMergePlaceholderTool )
				{
					if ( this.underlyingTool != null )
						return this.underlyingTool.SharedProps.Category;
					else
						return string.Empty;
				}

				if ( this is PopupMenuTool && ((PopupMenuTool)this).IsMdiMergeTool &&
					this.underlyingTool != null )
				{
					return this.underlyingTool.SharedProps.Category;
				}

				return this.SharedProps.Category;
			}
		}
		#endregion

        #region ClickCount
		internal int ClickCount
		{
			get
			{
				return this.clickCount;
			}
		}
		#endregion ClickCount

		#region ClonedFromTool
		internal ToolBase ClonedFromTool
		{
			get
			{
				return this.clonedFromTool;
			}
		}		
		#endregion ClonedFromTool

		#region CustomizedCaption
		internal string CustomizedCaption
		{
			get
			{
				return this.customizedCaption;
			}
			set
			{
				this.customizedCaption = value;
			}
		}	

		internal bool ShouldSerializeCustomizedCaption()
		{
			// Since this value is assigned to by default to string.Empty
			// we need the full check here.
			//
			return this.customizedCaption != null && this.customizedCaption != string.Empty;
		}		
		#endregion CustomizedCaption

		#region CustomizedDisplayStyle
		internal ToolDisplayStyle CustomizedDisplayStyle
		{
			get
			{
				return this.customizedDisplayStyle;
			}
			set
			{
				this.customizedDisplayStyle = value;
			}
		}		

		internal bool ShouldSerializeCustomizedDisplayStyle()
		{
			return this.customizedDisplayStyle != ToolDisplayStyle.Default;
		}		
		#endregion CustomizedDisplayStyle

		#region CustomizedIsFirstInGroup
		internal DefaultableBoolean CustomizedIsFirstInGroup
		{
			get
			{
				return this.customizedIsFirstInGroup;
			}
			set
			{
				this.customizedIsFirstInGroup = value;
			}
		}		

		internal bool ShouldSerializeCustomizedIsFirstInGroup()
		{
			return this.customizedIsFirstInGroup != DefaultableBoolean.Default;
		}		
		#endregion CustomizedIsFirstInGroup

		#region CustomizedRecentlyUsed
		internal DefaultableBoolean CustomizedRecentlyUsed
		{
			get
			{
				return this.customizedRecentlyUsed;
			}
			set
			{
				this.customizedRecentlyUsed = value;
			}
		}	

		internal bool ShouldSerializeCustomizedRecentlyUsed()
		{
			return this.customizedRecentlyUsed != DefaultableBoolean.Default;
		}
		#endregion CustomizedRecentlyUsed

		#region CustomizedVisible
		internal DefaultableBoolean CustomizedVisible
		{
			get
			{
				return this.customizedVisible;
			}
			set
			{
				if ( this.customizedVisible != value )
				{
					this.customizedVisible = value;

					// dirty all the elements
					//
					ToolbarsManager.DirtyAllElements( );

					this.OnVisibleChanged( );
				}
			}
		}
	
		internal bool ShouldSerializeCustomizedVisible()
		{
			return this.customizedVisible != DefaultableBoolean.Default;
		}
		#endregion CustomizedVisible

		#region DrawAsActive
		internal protected virtual bool DrawAsActive
		{
			get
			{
				if ( this.EnabledResolved == false )
					return false;

				if ( this is SystemMenuTool )
					return this.OwnerIsMenu;

				return this.IsActiveTool;
			}
		}
		#endregion DrawAsActive

		#region HasFocus

		internal bool HasFocus
		{
			get
			{
				if ( this.IsActiveTool )
				{
					UltraToolbarsManager manager = this.ToolbarsManagerInControl;

					if ( manager.ToolbarWithCapture != null && manager.IsFormActive )
						return true;
				}

				if ( this.OwnerIsMenu && this.OwningMenu.MenuAgent != null && this.OwningMenu.MenuAgent.ActiveMenuItem != null )
				{
					// Also verify that we aren't actually in a dropdown of a sub-menu
					// item since otherwise we would get the incorrect state.
					//
					if ( this.OwningMenu.ToolbarsManagerInControl.CurrentPopupControl == this.OwningMenu.MenuAgent.PopupControl &&
						this == this.OwningMenu.MenuAgent.ActiveMenuItem.Tool )
						return true;
				}

				return false;
			}
		}
		#endregion HasFocus

        #region ImageList

		internal ImageList ImageList
		{
			get
			{
				if ( this.IsMdiMergeTool && this.UnderlyingToolRaw != null )
				{
					// We need to proxy this before asking for info.
					//
					ToolBase childProxyTool = null;
					try
					{
						childProxyTool = this.AttachToUnderlyingTool();
						return this.UnderlyingToolRaw.ImageList;
					}
					finally
					{
						if ( childProxyTool != null )
							childProxyTool.AttachToUnderlyingTool();
					}
				}
				else
				{
					object possibleMenu = this.Owner;
					if (possibleMenu is PopupMenuTool)
						return this.ToolbarsManager.ImageListMenuResolved ;
					if (possibleMenu is UltraToolbar )
						return this.ToolbarsManager.ImageListToolbarResolved ;
					// in odd circumstances for root tool this can be true
					//
					if ( this is PopupMenuTool )
						return this.ToolbarsManager.ImageListMenuResolved ;

					return null;
				}
			}
		}
        #endregion // ImageList

        #region Inherited
		// The root tool should not worry about the inherited state of its
		// properties. Its inherited flag is just meant to be used when the 
		// root tools get copied out of its own collection.
		//
		internal bool Inherited
		{
			get { return this.inherited; }
			set { this.inherited = value; }
		}

		// same as above but takes root tools into account.
		//
		internal bool InheritedResolved
		{
			get 
			{ 
				// Instances report the inherited state of their root tool.
				if ( this.sharedProps != null && this.sharedProps.RootTool != null )
					return this.sharedProps.RootTool.Inherited;

				return this.inherited;
			}
		}
        #endregion // Inherited

		#region IsFirstVisibleTool

		internal bool IsFirstVisibleTool
		{
			get
			{
				if ( !this.VisibleResolved )
					return false;

				if ( this.ParentCollection != null )
				{
					for( int i = 0; i < this.ParentCollection.Count; i++ )
					{
						// The tool is the first visible tool only if no visible tool comes before
						// it in its collection.
						ToolBase tool = this.ParentCollection[i];

						if ( tool.VisibleResolved )
							return tool == this;
					}
				}

				return false;
			}
		}

		#endregion //IsFirstVisibleTool

		#region IsHiddenByMdiMerge
		/// <summary>
		/// Indicates whether the tool is hidden by an mdi merge.
		/// </summary>
		protected internal virtual bool IsHiddenByMdiMerge
		{
			get 
			{ 
				// always check if hidden by mdi merge first
				//
				if ( this.isHiddenByMdiMerge )
                {
					// A tool on a tearaway toolbar is not hidden by its own merge flag. The merge
					// tool and root tool checks below still apply.
					if (!this.OwnerIsToolbar || this.OwningToolbar.ToolbarType != ToolbarType.Tearaway)
						return true;
                }

                if ( this.IsMdiMergeTool && this.UnderlyingToolRaw == null )
                    return true;

				if ( this.IsRootTool )
					return this.isHiddenByMdiMerge;

				// Non-root tools follow the merge flag of their root tool.
				return this.sharedProps != null && this.sharedProps.RootTool != null && this.sharedProps.RootTool.isHiddenByMdiMerge;
            }
			set
			{
				this.isHiddenByMdiMerge = value;
			}
		}
		#endregion //IsHiddenByMdiMerge

		#region IsMdiMergeTool

		internal bool IsMdiMergeTool
		{
			get
			{
				if ( this is MdiMergePlaceholderTool )
					return true;

				return this is PopupMenuTool && ((PopupMenuTool)this).IsMdiChildMenu;
			}
		}
		#endregion//IsMdiMergeTool

		#region IsSpecialTool

		internal bool IsSpecialTool
		{
			get
			{
				return this is QuickCustomizeTool || this is SystemActionTool || this is SystemMenuTool;
			}
		}
		#endregion //IsSpecialTool
		
		#region IsToolbarBeingDragged

		internal bool IsToolbarBeingDragged
		{
			get
			{
				if ( this.OwnerIsToolbar )
				{
					UltraToolbarsManager manager = this.ToolbarsManagerInControl;
        
					if ( manager != null )
						return manager.IsToolbarBeingDragged( this.OwningToolbar );
				}
        
				return false; 
			}
		}
		#endregion //IsToolbarBeingDragged

		#region IsVertical

		internal bool IsVertical
		{
			get
			{
				return this.OwnerIsToolbar && this.OwningToolbar.IsVertical;
			}
		}
		#endregion //IsVertical

		#region KeyboardShortcut

		internal string KeyboardShortcut
		{
			get
			{
				if ( !this.EnabledResolved || !this.VisibleResolved )
					return null;

				// when the owning menu is open and is the current popup, the
				// mnemonic of the caption is the keyboard shortcut.
				//
				if ( this.OwnerIsMenu && this.OwningMenu.IsOpen && this.ToolbarsManagerInControl.CurrentPopupControl.MenuAgent == this.OwningMenu.MenuAgent )
				{
					if ( this.InstanceProps == null )
						return null;

					if ( this.InstanceDisplaysText == false  )
						return null;

					string caption = this.CaptionResolved;

					int index = caption.IndexOf('&');

					// Does the text have an ampersand?
					//
					if ( index < 0 )
						return null;

					// Only a letter or digit after an ampersand counts as the mnemonic. For "Save
					// &As" the ampersand is at 5 and 'A' is returned. A doubled "&&" is skipped by
					// searching again from two characters on.
					while ( index < caption.Length - 2 )
					{
						// Eat characters until we find a character
						// we can display.
						//
						char character = caption[index + 1];
						
						if ( Char.IsLetterOrDigit(character) )
							return new string( character, 1 );

						int previousIndex = index;

						// Read the next one.
						//
						index = caption.IndexOf('&', previousIndex + 2 );

						// No further ampersand, drop out of this loop.
						//
						if (index <= previousIndex )
							break;
					}

					return null;
				}

				Shortcut kbShortcut = this.ShortcutResolved;

				if (kbShortcut != Shortcut.None && this.UnderlyingTool != null)
					return this.UnderlyingTool.SharedProps.ShortcutString;	

				return null;
			}
		}
		#endregion //KeyboardShortcut

		#region MergeAsChildTool

		internal bool MergeAsChildTool 
		{
			get
			{
                // tracked items know because they are parentless when merged with us
                //
                ToolsCollectionBase.MergeToolData data = this.Tag as ToolsCollectionBase.MergeToolData;
					
				if ( data != null )
					return data.ParentTool == null;
				
				return this.mergeAsChildTool;
			}
			set
			{
				this.mergeAsChildTool = value;
			}

		}
		#endregion MergeAsChildTool

		#region MergeOrderResolved
		/// <summary>
		/// The Merge/Sort order of the tool.
		/// </summary>
		internal int MergeOrderResolved
		{
			get
			{
				// root tool always can answer this question (child tools are consolidated)
				//
				if ( this.UnderlyingTool != null && this.UnderlyingTool != this)
					return this.UnderlyingTool.MergeOrderResolved;

				return this.SharedProps.MergeOrder;
			}
		}
		#endregion MergeOrderResolved

		#region MergeTypeResolved
		/// <summary>
		/// The merge type of the tool.
		/// </summary>
		internal MenuMergeType MergeTypeResolved
		{
			get
			{
				// root tool always can answer this question (child tools are consolidated)
				//
				if ( this.UnderlyingTool != null && this.UnderlyingTool != this)
					return this.UnderlyingTool.MergeTypeResolved;

				return this.SharedProps.MergeType;
			}
		}
		#endregion MergeTypeResolved

		#region OwnerIndex

		internal int OwnerIndex
		{
			get
			{
                // if we are a merge tool, get our owner index off the merged tools
                //
				ToolsCollectionBase.MergeToolData data = this.Tag  as ToolsCollectionBase.MergeToolData;
					
				if ( data != null )
				{
					// root tool will have our owner index (a placeholder tool)
					//
					if ( data.ParentTool != null )
						return data.ParentTool.OwnerIndex;

                    // child tool will have orginal owner index (a placeholder tool)
                    //
                    return data.ChildTool.OwnerIndex;
				}

				// only use the cached values if the cached data is actually valid.
                if (this.cachedOwnerIndex < 0)
                {
                    if (this.IsRootTool)
						return -1;

                    // if we are a non-instance tool already in the collection...
                    //
                    return this.Index;
                }

				return this.cachedOwnerIndex; 
			}
		}
		#endregion OwnerIndex
		
		#region OwnerOccurrence

		internal int						OwnerOccurrence
		{
			get
			{
				// A value of 0 means "not cached". Occurrence numbers read from the collection are
				// used until CachePositionInOwner stores one.
				if ( this.cachedOwnerOccurrence == 0 )
                {
                    // If tool is a merge tool refer to the underlying
                    // tool if it is around
                    //
                    if ( this.IsMdiMergeTool && this.UnderlyingToolRaw != null )
                        return this.UnderlyingToolRaw.OwnerOccurrence;

                    if ( this.ParentCollection != null )
                        return this.ParentCollection.GetOccurrenceNumber( this );
				}

				return this.cachedOwnerOccurrence;
			}
		}	
		#endregion

		#region OwnerSettings

		internal object							OwnerSettings
		{ 
			get 
			{
				if ( this.OwnerIsMenu )
					return this.OwningMenu.Settings;
				else if ( this.OwnerIsToolbar )
				{
					if ( this.ToolbarsManagerInControl.Style == ToolbarStyle.Office2000 )
						return this.OwningToolbar.Settings;

					if ( this.OwningToolbar.ToolbarType == ToolbarType.Standard || 
						 this.OwningToolbar.ToolbarType == ToolbarType.Tearaway )
						return this.OwningToolbar.Settings;
					else
					{
						PopupMenuTool popupTool = null;
						
						if ( this.OwningToolbar.TearawayToolOwner != null )
							popupTool = this.OwningToolbar.TearawayToolOwner.UnderlyingTool as PopupMenuTool;

						if ( popupTool != null )
							return popupTool.Settings;
					}
				}

				return null; 
			} 
		}
		#endregion OwnerSettings

		#region ParentCollectionOwner

        /// <summary>
        /// The owner of the parent collection of the tool.
        /// </summary>
        protected internal object				ParentCollectionOwner
		{
			get 
			{ 
				if ( this.ParentCollection == null )
					return null;

				return this.ParentCollection.Owner;
			}
		}
		#endregion ParentCollectionOwner	

        #region PopupTool
        internal PopupToolBase PopupTool
        {
            get
            {
                if ( this is PopupMenuTool )
                    return this as PopupToolBase;

                return this.UnderlyingTool as PopupToolBase;
            }
        }
        #endregion
        
        #region SpringWidth

        internal int								SpringWidth
		{
			get
			{
				if ( this.OwnerIsToolbar && this.SpringResolved == true )
				{

                        if ( this.underlyingTool != null && this.underlyingTool != this )
                            return this.underlyingTool.springWidth;

						return this.springWidth; 
				}
				else
					return 0;
			}
			set
			{

					// we hit the underlying one as well so all
					// instances reflect the same value
                        if ( this.underlyingTool != null && this.underlyingTool != this)
						this.underlyingTool.SpringWidth = value;

					this.springWidth = value;
			}
		}
		#endregion // SpringWidth
        
		#region ToolbarsManagerInControl
		
		// get the toolbarsmanager associated with the current tool
		// returns the resolved version if one..
		internal UltraToolbarsManager		ToolbarsManagerInControl
		{
			get
			{
				UltraToolbarsManager manager = null;
				// An attached merge tool is resolved through the manager of the tool it is
				// attached to.
				if ( this.attachedParentTool != null )
					manager  = this.attachedParentTool.ToolbarsManager;
				
				if ( manager == null )
				{
					manager = this.ToolbarsManager;

					if ( manager == null )
						return null;
				}
	
				// While the manager is merged into an MDI parent, the parent manager is the one in
				// control.
				if ( manager.MdiParentManager != null && manager.IsMdiMerged )
					return manager.MdiParentManager;

				return manager;
		
			}
		}
		#endregion ToolbarsManagerInControl

        #region UltimateOwner

		/// <summary>
		/// The top level menu or toolbar that owns the tool.
		/// </summary>
		internal protected object							UltimateOwner
		{
			get
			{
				object owner = this.Owner;
				
				// The walk climbs nested popup menus until it reaches a toolbar or a menu with no
				// owner. Any other owner is returned as it is.
				while ( owner != null )
				{
					PopupMenuTool menu = owner as PopupMenuTool;

					if ( menu == null )
					{
						UltraToolbar toolbar = owner as UltraToolbar;
				
						if ( toolbar != null )
							return toolbar;
				
						break;
					}
					else if ( menu.Owner == null )
						return menu;
					else
						owner = menu.Owner;
				}
				
				return owner;
			}
		}
		#endregion UltimateOwner

        #region UnderlyingToolRaw

		/// <summary>
		/// Much like the UnderlyingTool, except this property will return null instead of the
		/// tool itself if the underlying tool has not been set.
		/// </summary>
		internal ToolBase					UnderlyingToolRaw
		{
			get
			{
                // sub menus of the MDI client's menu don't resolve to MDI client's menus.
                //
                if ( this is PopupMenuTool && !this.IsRootTool && this.sharedProps != null && this.sharedProps.RootTool != null )
                    return this.sharedProps.RootTool.underlyingTool;

				return this.underlyingTool; 
			}
		}
		#endregion UnderlyingToolRaw

        #region UnderlyingToolOwnerOccurrence

        /// <summary>
		/// The occurrence of the underlying tool within its owner.
		/// </summary>
		internal int						UnderlyingToolOwnerOccurrence
		{
			get
			{
				return this.underlyingToolOwnerOccurrence;
			}
		}
		#endregion UnderlyingToolOwnerOccurrence

        #region UnderlyingToolTypeID

		internal ToolTypeID UnderlyingToolTypeID
		{
			get 
			{
                if ( this.underlyingToolTypeID == null )
                {
                    if ( this.UnderlyingTool == null )
                        return null;

                    this.underlyingToolTypeID = ToolTypeID.GetToolTypeIDFromType( this.UnderlyingTool.GetType() );
                }
                
                return this.underlyingToolTypeID; 
            }
		}
		#endregion UnderlyingToolTypeID

        #region WasReplacedDuringMerge
        // MRU Menu shouldn't hide these tools
		internal bool WasReplacedDuringMerge
		{
			get
			{
				return this.wasReplacedDuringMerge;
			}
			set
			{
				this.wasReplacedDuringMerge = value;
			}
		}
		#endregion WasReplacedDuringMerge

		#endregion Internal Properties

		#region ToolAccessibleObject

		/// <summary>
		/// Accessible object representing a tool.
		/// </summary>
		public class ToolAccessibleObject : AccessibleObjectWrapper
		{
			private ToolBase tool;

			/// <summary>
			/// Creates an accessible object for the specified tool.
			/// </summary>
			/// <param name="tool">The tool represented by the accessible object</param>
			public ToolAccessibleObject( ToolBase tool )
			{
				this.tool = tool;
			}

			/// <summary>
			/// The screen bounds of the tool.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get { return this.tool.Bounds; }
			}

			/// <summary>
			/// The default action of the tool.
			/// </summary>
			public override string DefaultAction
			{
				get { return this.tool.DefaultActionInternal; }
			}

			/// <summary>
			/// The description of the tool.
			/// </summary>
			public override string Description
			{
				get
				{
					string description = null;

					if ( this.tool.UnderlyingTool != null )
					{
						description = this.tool.UnderlyingTool.SharedProps.AccessibleDescription;

						if ( description != null && description.Length > 0 )
							return description;
					}

					description = this.tool.ToolTipTextResolved;

					if ( description != null && description.Length > 0 )
						return description;

					return this.tool.CaptionAsToolTip;
				}
			}

			/// <summary>
			/// Performs the default action of the tool.
			/// </summary>
			public override void DoDefaultAction()
			{
				this.tool.DoDefaultActionInternal();
			}

			/// <summary>
			/// Returns the accessible child at the specified index.
			/// </summary>
			/// <param name="index">Zero based index of the child</param>
			/// <returns>The accessible child</returns>
			public override System.Windows.Forms.AccessibleObject GetChild( int index )
			{
				return this.tool.GetAccessibleChild( index );
			}

			/// <summary>
			/// Returns the number of accessible children.
			/// </summary>
			/// <returns>The number of children</returns>
			public override int GetChildCount()
			{
				return this.tool.AccessibleChildCount;
			}

			/// <summary>
			/// Returns the focused accessible object if it is this object or one of its descendants.
			/// </summary>
			/// <returns>The focused accessible object or null</returns>
			public override System.Windows.Forms.AccessibleObject GetFocused()
			{
				System.Windows.Forms.AccessibleObject focused = this.tool.ToolbarsManagerInControl.GetFocusedAccessibleObject();

				// The focused object is returned only if this object is one of its ancestors or
				// the object itself.
				for ( System.Windows.Forms.AccessibleObject current = focused; current != null; current = current.Parent )
				{
					if ( current == this.AccessibleObject )
						return focused;
				}

				return null;
			}

			/// <summary>
			/// Returns the control used to marshal calls.
			/// </summary>
			/// <returns>The marshalling control</returns>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return this.tool.ToolbarsManagerInControl.DockWithinContainer;
			}

			/// <summary>
			/// Returns the selected accessible object if it is this object or one of its descendants.
			/// </summary>
			/// <returns>The selected accessible object or null</returns>
			public override System.Windows.Forms.AccessibleObject GetSelected()
			{
				System.Windows.Forms.AccessibleObject selected = this.tool.ToolbarsManagerInControl.GetSelectedAccessibleObject();

				for ( System.Windows.Forms.AccessibleObject current = selected; current != null; current = current.Parent )
				{
					if ( current == this.AccessibleObject )
						return selected;
				}

				return null;
			}

			/// <summary>
			/// Returns the accessible object at the specified screen location.
			/// </summary>
			/// <param name="x">Horizontal screen coordinate</param>
			/// <param name="y">Vertical screen coordinate</param>
			/// <returns>The accessible object at the location</returns>
			public override System.Windows.Forms.AccessibleObject HitTest( int x, int y )
			{
				return base.HitTest( x, y );
			}

			/// <summary>
			/// The keyboard shortcut of the tool.
			/// </summary>
			public override string KeyboardShortcut
			{
				get { return this.tool.KeyboardShortcut; }
			}

			/// <summary>
			/// The accessible name of the tool.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( name != null && name.Length > 0 )
						return name;

					if ( this.tool.UnderlyingTool != null )
					{
						name = this.tool.UnderlyingTool.SharedProps.AccessibleName;

						if ( name != null && name.Length > 0 )
							return name;

						if ( this.tool.UnderlyingTool is QuickCustomizeTool )
							return this.tool.ToolTipTextResolved;
					}

					return this.tool.CaptionAsToolTip;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">The direction to navigate</param>
			/// <returns>The accessible object in the specified direction or null</returns>
			public override System.Windows.Forms.AccessibleObject Navigate( System.Windows.Forms.AccessibleNavigation navdir )
			{
				return this.tool.Navigate( navdir );
			}

			/// <summary>
			/// The accessible parent of the tool.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					if ( this.tool.OwnerIsMenu )
						return this.tool.OwningMenu.AccessibilityObject;

					if ( this.tool.OwnerIsToolbar )
						return this.tool.OwningToolbar.AccessibilityObject;

					return null;
				}
			}

			/// <summary>
			/// The accessible role of the tool.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get { return this.tool.AccessibleRoleResolved; }
			}

			/// <summary>
			/// Modifies the selection or focus of the tool.
			/// </summary>
			/// <param name="flags">The selection flags</param>
			public override void Select( System.Windows.Forms.AccessibleSelection flags )
			{
				if ( !this.tool.EnabledResolved || !this.tool.VisibleResolved )
					return;

				AccessibleSelection selectFlags = AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection | 
					AccessibleSelection.ExtendSelection | AccessibleSelection.AddSelection;

				if ( this.tool.OwnerIsMenu )
				{
					PopupMenuTool menu = this.tool.OwningMenu;

					if ( !menu.IsMenuAgentCreated || !menu.IsOpen )
						return;

					ToolMenuItem activeItem = menu.MenuAgent.ActiveMenuItem as ToolMenuItem;

					// Any take or add selection flag activates this menu item, after any open
					// submenu is closed. If it is already active, nothing happens.
					if ( ( flags & selectFlags ) != 0 )
					{
						if ( activeItem != null && activeItem.Tool == this.tool )
							return;

						menu.MenuAgent.CloseOpenSubmenuTools( null, false );

						MenuItemsCollection.MenuItemEnumerator enumerator = menu.MenuAgent.MenuItems.GetEnumerator();
						while ( enumerator.MoveNext() )
						{
							ToolMenuItem menuItem = (ToolMenuItem)enumerator.Current;

							if ( menuItem.Tool == this.tool )
							{
								menuItem.Activate();
								break;
							}
						}

						return;
					}

					if ( ( flags & AccessibleSelection.RemoveSelection ) != 0 && activeItem != null && activeItem.Tool == this.tool )
					{
						menu.MenuAgent.CloseOpenSubmenuTools( null, false );
						activeItem.Deactivate();
					}

					return;
				}

				UIElement element = this.tool.UIElement;

				if ( element == null )
					return;

				if ( this.tool.OwnerIsToolbar )
				{
					UltraToolbar toolbar = this.tool.OwningToolbar;

					if ( !toolbar.VisibleResolved )
						return;

					if ( this.tool.BumpedFromToolbar )
						return;

					UltraToolbarsManager manager = this.tool.ToolbarsManagerInControl;

					if ( ( flags & selectFlags ) != 0 )
					{
						if ( this.tool.IsActiveTool )
							return;

						manager.PopupManager.CloseAllPopups();

						// Focus goes with toolbar capture. Selection without focus releases
						// capture held by a different toolbar.
						if ( ( flags & AccessibleSelection.TakeFocus ) != 0 )
						{
							manager.AllowToolbarCaptureRelease = true;
							manager.ToolbarWithCapture = toolbar;
						}
						else if ( manager.ToolbarWithCapture != toolbar && manager.ToolbarWithCapture != null )
						{
							manager.AllowToolbarCaptureRelease = true;
							manager.ToolbarWithCapture = null;
						}

						manager.InternalSetActiveTool( this.tool, true, true );
						return;
					}

					if ( ( flags & AccessibleSelection.RemoveSelection ) != 0 && this.tool.IsActiveTool )
						manager.InternalSetActiveTool( null, false, true );
				}
			}

			/// <summary>
			/// The accessible state of the tool.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get { return this.tool.AccessibleState; }
			}

			/// <summary>
			/// The accessible value of the tool.
			/// </summary>
			public override string Value
			{
				get { return this.tool.AccessibleValue; }
				set { this.tool.AccessibleValue = value; }
			}

			/// <summary>
			/// The tool represented by this accessible object.
			/// </summary>
			public ToolBase Tool
			{
				get { return this.tool; }
			}
		}

		#endregion ToolAccessibleObject

		#region AppearanceResolutionPhase

		/// <summary>
		/// The phases in which the appearance of a tool is resolved.
		/// </summary>
		protected internal enum AppearanceResolutionPhase
		{
			/// <summary>Initial phase</summary>
			Initial = 0,
			/// <summary>Hot tracked state</summary>
			HotTrack = 1,
			/// <summary>Pressed state</summary>
			Pressed = 2,
			/// <summary>Tool level settings</summary>
			Tool = 3,
			/// <summary>Settings of the tool's owner</summary>
			ToolOwner = 4,
			/// <summary>Final defaults</summary>
			Final = 5,
		}

		#endregion AppearanceResolutionPhase
     }
}
