/*
 * Holds the control's per-instance state and the protected virtual methods that raise its events.
 * The fields are only declared here, grouped under regions for layout and appearance settings,
 * cached sizes with dirty flags, version counters, scrolling, context menus, animation, embedded
 * editing, drag and drop, and the navigation bar; several start with explicit values instead of
 * language defaults. Each raising method takes the same three steps: it rejects null args with an
 * ArgumentException, fetches the delegate stored under that event's key in the component's Events
 * list, and invokes it with this control as sender when a subscriber exists. The methods read none
 * of the fields and share only that Events list, so their callers decide when and in what order
 * the paired -ing and -ed events fire.
 */
using System; 
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design; 
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D; 
using System.IO;
using System.Resources;
using System.Runtime;
using System.Security.Permissions; 
using System.Threading;
using System.Windows.Forms; 
using Infragistics.Shared;
using Infragistics.Shared.Serialization; 
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.IGControls;


namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBar Class

	/// <summary>
	/// 	UltraExplorerBar Class
	/// </summary>
	[ ToolboxBitmap( typeof( Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ) )]
	[ UltraLicenseAttribute( "UltraExplorerBar" ) 	]
	[ LicenseProvider( typeof(Infragistics.Shared.UltraLicenseProvider) ) ]
	[ Designer( typeof( Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarDesigner ) ) ]
	[ DefaultProperty( "Groups" )]
	[ DefaultEvent( "ItemClick") ]
	[ DesignerSerializer( typeof( Infragistics.Shared.Serialization.UltraCodeDomSerializer ), typeof(CodeDomSerializer) ) ]
	public partial class UltraExplorerBar : UltraControlBase, Infragistics.Shared.IUltraLicensedComponent,
		IImageListProvider, ISupportInitialize, ICodeDomSerializableEX, ISelectionManager
	{
		#region Private Members

		private Infragistics.Shared.UltraLicense	license;		
		private UltraExplorerBarUIElement controlUIElement;
		private bool				isDeserializing;
		private bool				isInitializing;

		private DefaultableBoolean			acceptsFocus;
		private UltraExplorerBarGroup activeGroup;
		private UltraExplorerBarItem			activeItem;
		private bool						animationEnabled;
		private AnimationSpeed				animationSpeed;
		private AppearanceHolder			appearanceHolder;
		private AppearancesCollection		appearances;
		private UIElementBorderStyle		borderStyle;
		private int							columnCount;
		private int							columnSpacing;
		private UltraExplorerBarGroupsCollection groups;
		private UltraExplorerBarGroupSettings  groupSettings;
		private int							groupSpacing;
		private	ImageList					imageListSmall;
		private	ImageList					imageListLarge;
		private	Size						imageSizeLarge;
		private	Size						imageSizeSmall;
		private	Color						imageTransparentColor;
		private UltraExplorerBarItemSettings		itemSettings;
		private UltraExplorerBarKeyActionMappingsCollection keyActionMappings;
		private	Margins						margins;
		private	Margins						marginsResolved;
		private	bool						marginsResolvedDirty;
		private	ScrollbarStyle				scrollbars;
		private	UltraExplorerBarGroup selectedGroup;
		private	bool						showDefaultContextMenu;
		private	StateButtonCheckStyle		stateButtonCheckStyle;
		private	UltraExplorerBarStyle 		style;
		private	DefaultableBoolean			useLargeGroupHeaderImages;
		private	UltraExplorerBarViewStyle 	viewStyle;
		private	UltraExplorerBarEventManager  eventManager;

		/// <summary>
		/// Unsigned, unlike the int version counters declared further down, so in an unchecked
		/// context incrementing it past uint.MaxValue wraps to 0 rather than to a negative number.
		/// </summary>
		private	uint							itemHeightVersion = 0;
		private EmbeddableEditorBase			defaultEmbeddableEditor;

		
		private ScrollBarInfo					scrollBar;
		private bool							resetScrollBarMetrics;
		private ScrollEventHandler				scrollHandler;
		private EventHandler					scrollValueChangedHandler;
		private int								scrollPosition;
		private VisibleGroupsManager			visibleGroupsManager;

		/// <summary>
		/// These int counters start at 0, and in an unchecked context an increment past
		/// int.MaxValue wraps to int.MinValue.
		/// </summary>
		private int		itemPositionsVersion = 0;
		private	int		visibleItemsVersion = 0;
		private int		activateableItemsVersion = 0;

		private Size	cachedGroupHeaderImageSize;
		private bool	cachedGroupHeaderImageSizeDirty;

		#region Refactored into Metrics class

		/// <summary>
		/// Explicitly null until assigned elsewhere, so any member that reads it before then gets
		/// null.
		/// </summary>
		private Metrics metrics = null;

		#endregion // Refactored into Metrics class

		private Image	expansionButtonImage;
		private Image	expansionButtonImageRotated;

		private Image	defaultItemImageSmall = null;
		private Image	defaultItemImageLarge = null;
		private	Stream	defaultItemImageStreamSmall = null;
		private	Stream	defaultItemImageStreamLarge = null;
		

		private	bool	isDisplayingDesignerDialog = false;

		#region ContextMenu

		
		private	ContextMenuManager		contextMenuManager;

		private bool				allContainerControlsNeedRefresh = false;
		private bool				ignoreContainerControlRemoval = false;

		private IGContextMenu		groupHeaderContextMenu;
		private IGContextMenu		groupItemAreaContextMenu;
		private	IGContextMenu		itemContextMenu;
		private	IGContextMenu		otherContextMenu;

		private	UltraExplorerBarGroup	lastContextMenuGroup;
		private	UltraExplorerBarItem	lastContextMenuItem;


		#endregion ContextMenu
		#region ArrayList of activateable groups and items

		private ActivateableGroupsAndItemsArrayList activateableGroupsAndItems;
		/// <summary>
		/// Starts true, while the other dirty flags declared here (marginsResolvedDirty and the two
		/// cached image size flags) start at the bool default of false.
		/// </summary>
		private bool activateableGroupsAndItemsDirty = true;

		#endregion // ArrayList of activateable groups and items

		#region AnimationProperties

		private Bitmap					animationImageBefore;
		private	Bitmap					animationImageAfter;
		private	Bitmap					animationImage;
		private	AnimationTypes			animationType;
		/// <summary>
		/// A Windows Forms timer raises Tick on the thread that runs the control's message loop, so
		/// its tick handler can touch the control without marshalling; the two drag timers below
		/// behave the same way.
		/// </summary>
		private	System.Windows.Forms.Timer animationTimer;
		private	int						animationIntervalInitial;
		private	int						animationIntervalFinal;
		private	int						animationStepsInitial;
		private	int						animationStepsTotal;
		private	int						animationStepCurrent;
		private	Rectangle				animationRect;
		private	int						animationSlideUpOffset;
		private	bool					animationPending = false;

		private	bool					animationScrollbarsValueChanged     = false;
		/// <summary>
		/// Explicitly starts as ScrollbarStyle.Automatic, so a read before any value is stored
		/// yields Automatic, whatever the enum's zero member is.
		/// </summary>
		private	ScrollbarStyle			animationScrollbarsValueOriginal    = ScrollbarStyle.Automatic;
		private	UltraExplorerBarGroup animationGroup              = null;
		/// <summary>
		/// Starts at -1 rather than the int default, so a stored height of 0 stays distinguishable
		/// from the start value.
		/// </summary>
		private	int						animationLastGroupHeight            = -1;
		private	bool					animationIgnoreNextPaint            = false;
		/// <summary>
		/// A non-generic Stack: entries are held as object and must be cast when popped, the most
		/// recently pushed entry comes off first, and the field is null until a stack is created.
		/// </summary>
		private	Stack					animationQueuedExpandCollapseRequests = null;

		private int itemSortVersion = 0;

		#endregion // Animation Properties

		#region Editors

		private EmbeddableEditorOwnerBase	editorOwner;

		private Keys						lastEditorKeyDownKeyData = Keys.None;

		/// <summary>
		/// Internal rather than private, so other types in this assembly can read and set this flag
		/// and the object reference below directly, not only members of this class.
		/// </summary>
		internal bool						dontProcessOnLeaveEditor = false;
		internal	object					objectInEditMode = null;
		
		#endregion  // Editors

		#region Drag & Drop
		
		private	Cursor				dragCursor = null;
		private	Cursor				dragPlusCursor = null;
		/// <summary>
		/// Internal like the editing fields, so drag state can be set from other types in the
		/// assembly.
		/// </summary>
		internal	bool					isInDragOperation = false;
		private	SelectionStrategySingle selectionStrategySingle;
		internal	object				objectBeingDragged = null;
		private	ItemDragDropInfo	itemDragDropInfo;
		private	GroupDragDropInfo	groupDragDropInfo;
		

		#endregion  // Drag & Drop

		#region Misc

		private object lastGroupOrItemToReceiveMouseDown = null;

		private	System.Windows.Forms.Timer dragHoverTimer;
		private	System.Windows.Forms.Timer dragScrollTimer;
		private	bool	dummyContextMenuIsSet;

		#endregion  // Misc
		#endregion Private Members
		#region Navigation Bar Members

		#region private

		private	int										navigationMaxGroupHeaders;
		private	int										navigationCurrentGroupAreaMinHeight;
		private	AppearanceHolder						navigationSplitterAppearanceHolder;
		private	AppearanceHolder						navigationOverflowButtonAreaAppearanceHolder;
		private bool									draggingSplitterBar;
		private bool									useLargeNavigationOverflowButtonImages;
		private	Size									cachedNavigationOverflowButtonImageSize;
		private bool									cachedNavigationOverflowButtonImageSizeDirty;
		private	Image									defaultNavigationOverflowButtonImage = null;
		private	Image									navigationOverflowQuickCustomizeImage;
		private IGContextMenu							navigationOverflowAreaQuickCustomizeMenu;
		private IGContextMenu							navigationContextMenu;
		private Image									showFewerButtonsImage;
		private Image									showMoreButtonsImage;

		#region Refactored into MetricsManager

		private bool									navigationAllowGroupReorder = false;

		#endregion // Refactored into MetricsManager
		private bool									isQuickCustomizeButtonActive   = false;
		private Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook = null;
		private	UltraExplorerBarGroup		lastNavigationContextMenuGroup = null;
		private	bool								isAnimationTickPaint = false;
		private bool									navigationCurrentGroupAreaHeaderVisible = true;

		#region Refactored to Metrics

		private bool needScrollBar = false;

		#endregion // Refactored to Metrics
		#region NAS DE

		private AccessibleObject quickCustomizeButtonAccessibleObject = null;
		private AccessibleObject splitterBarAccessibleObject = null;
		private AccessibleObject scrollBarAccessibleObject = null;

		#endregion //NAS DE
		
		#endregion

		#region Scrolling and animation state

		/// <summary>
		/// Uses the three-valued DefaultableBoolean and starts at Default, so besides true and
		/// false it holds a third value that a bool field could not.
		/// </summary>
		private DefaultableBoolean hadScrollbarBeforeAnimation = DefaultableBoolean.Default;
		private bool hasPainted = false;

		private AnimationStage animationStageAfter;
		private AnimationStage animationStageBefore;

		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		#endregion

		#endregion // Navigation Bar Members

		#region Event Raising Methods

		/// <summary>
		/// Raises the ActiveGroupChanging event.
		/// </summary>
		protected virtual void OnActiveGroupChanging( CancelableGroupEventArgs e )
		{
			// The null check runs before the lookup, so null args throw even when nobody has
			// subscribed; the message text comes from a resource lookup by key.
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Events is the component's EventHandlerList; indexing it by key returns the combined
			// delegate of every subscriber, or null when none was added or the last one was
			// removed.
			ActiveGroupChangingEventHandler handler = (ActiveGroupChangingEventHandler)base.Events[ EVENT_ACTIVEGROUPCHANGING ];

			// The local copy means the null check and the call use the same invocation list;
			// delegates are immutable, so a subscriber that unsubscribes during the call does not
			// change the list being run.
			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ActiveGroupChanged event.
		/// </summary>
		protected virtual void OnActiveGroupChanged( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Takes GroupEventArgs rather than the CancelableGroupEventArgs of
			// OnActiveGroupChanging; the two are separate virtuals, so overriding one leaves the
			// other unchanged.
			ActiveGroupChangedEventHandler handler = (ActiveGroupChangedEventHandler)base.Events[ EVENT_ACTIVEGROUPCHANGED ];

			// Handlers run synchronously on the calling thread; an exception from one stops the
			// remaining subscribers and propagates out of this method to its caller.
			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ActiveItemChanging event.
		/// </summary>
		protected virtual void OnActiveItemChanging( CancelableItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// The cast expects the delegate stored under this key to be an
			// ActiveItemChangingEventHandler; a delegate of another type stored under the same key
			// would make it throw InvalidCastException.
			ActiveItemChangingEventHandler handler = (ActiveItemChangingEventHandler)base.Events[ EVENT_ACTIVEITEMCHANGING ];

			// Nothing here reads the args after the handlers return, so whatever a subscriber
			// records on the cancelable args is left for the caller to act on.
			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ActiveItemChanged event.
		/// </summary>
		protected virtual void OnActiveItemChanged( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Being protected virtual, this is the hook for derived controls: an override can do
			// its work before or after calling the base, and one that skips the base call keeps
			// every subscriber from being notified.
			ActiveItemChangedEventHandler handler = (ActiveItemChangedEventHandler)base.Events[ EVENT_ACTIVEITEMCHANGED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ContextMenuInitializing event.
		/// </summary>
		protected virtual void OnContextMenuInitializing( CancelableContextMenuInitializingEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// All subscribers share one args instance, so a change one of them makes to it is what
			// later subscribers and the caller see.
			ContextMenuInitializingEventHandler handler = (ContextMenuInitializingEventHandler)base.Events[ EVENT_CONTEXTMENUINITIALIZING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupAdding event.
		/// </summary>
		protected virtual void OnGroupAdding( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// With no subscribers the whole call reduces to the null check and one list lookup, so
			// raising it unconditionally costs little.
			GroupAddingEventHandler handler = (GroupAddingEventHandler)base.Events[ EVENT_GROUPADDING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupAdded event.
		/// </summary>
		protected virtual void OnGroupAdded( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			GroupAddedEventHandler handler = (GroupAddedEventHandler)base.Events[ EVENT_GROUPADDED ];

			// The sender passed is always this control, never the group; anything about the group
			// reaches handlers only through the args.
			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupClick event.
		/// </summary>
		protected virtual void OnGroupClick( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Each event is stored under its own key constant, so many events share the one Events
			// list and a subscriber is called only for the key it registered under.
			GroupClickEventHandler handler = (GroupClickEventHandler)base.Events[ EVENT_GROUPCLICK ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupCollapsing event.
		/// </summary>
		protected virtual void OnGroupCollapsing( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			GroupCollapsingEventHandler handler = (GroupCollapsingEventHandler)base.Events[ EVENT_GROUPCOLLAPSING ];

			// Cancelable args here and plain GroupEventArgs in OnGroupCollapsed; this method stops
			// nothing itself, it only hands the args to subscribers.
			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupCollapsed event.
		/// </summary>
		protected virtual void OnGroupCollapsed( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			GroupCollapsedEventHandler handler = (GroupCollapsedEventHandler)base.Events[ EVENT_GROUPCOLLAPSED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupDragging event.
		/// </summary>
		protected virtual void OnGroupDragging( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Handlers receive the same CancelableGroupEventArgs type as the adding, removing,
			// expanding and collapsing raisers; only the key separates GroupDragging subscribers
			// from theirs.
			GroupDraggingEventHandler handler = (GroupDraggingEventHandler)base.Events[ EVENT_GROUPDRAGGING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupDragOver event.
		/// </summary>
		protected virtual void OnGroupDragOver( GroupDragOverEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Has its own GroupDragOverEventArgs type; the method returns nothing, so any result a
			// subscriber sets goes back to the caller through that same args object.
			GroupDragOverEventHandler handler = (GroupDragOverEventHandler)base.Events[ EVENT_GROUPDRAGOVER ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupDropped event.
		/// </summary>
		protected virtual void OnGroupDropped( GroupDroppedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// The dropped args are passed through unchanged; whatever subscribers set on them
			// stays visible to the caller.
			GroupDroppedEventHandler handler = (GroupDroppedEventHandler)base.Events[ EVENT_GROUPDROPPED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupEnteringEditMode event.
		/// </summary>
		protected virtual void OnGroupEnteringEditMode( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) ) );

			// Entering and entered edit mode use separate keys and args types, so a handler
			// attached to one is not called by the other method.
			GroupEnteringEditModeEventHandler handler = (GroupEnteringEditModeEventHandler)base.Events[ EVENT_GROUPENTERINGEDITMODE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupEnteredEditMode event.
		/// </summary>
		protected virtual void OnGroupEnteredEditMode( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) ) );

			GroupEnteredEditModeEventHandler handler = (GroupEnteredEditModeEventHandler)base.Events[ EVENT_GROUPENTEREDEDITMODE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupExitingEditMode event.
		/// </summary>
		protected virtual void OnGroupExitingEditMode( CancelableGroupExitingEditModeEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Takes CancelableGroupExitingEditModeEventArgs, a type specific to leaving edit mode,
			// whereas the entering raiser uses the general CancelableGroupEventArgs.
			GroupExitingEditModeEventHandler handler = (GroupExitingEditModeEventHandler)base.Events[ EVENT_GROUPEXITINGEDITMODE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupExitedEditMode event.
		/// </summary>
		protected virtual void OnGroupExitedEditMode( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			GroupExitedEditModeEventHandler handler = (GroupExitedEditModeEventHandler)base.Events[ EVENT_GROUPEXITEDEDITMODE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupExpanding event.
		/// </summary>
		protected virtual void OnGroupExpanding( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// The expanding and expanded raisers follow the same split as collapsing and
			// collapsed: cancelable args before, GroupEventArgs after.
			GroupExpandingEventHandler handler = (GroupExpandingEventHandler)base.Events[ EVENT_GROUPEXPANDING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupExpanded event.
		/// </summary>
		protected virtual void OnGroupExpanded( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			GroupExpandedEventHandler handler = (GroupExpandedEventHandler)base.Events[ EVENT_GROUPEXPANDED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupRemoving event.
		/// </summary>
		protected virtual void OnGroupRemoving( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Removal subscribers are called in the order they were added, since a combined
			// delegate runs its invocation list front to back.
			GroupRemovingEventHandler handler = (GroupRemovingEventHandler)base.Events[ EVENT_GROUPREMOVING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the GroupRemoved event.
		/// </summary>
		protected virtual void OnGroupRemoved( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			GroupRemovedEventHandler handler = (GroupRemovedEventHandler)base.Events[ EVENT_GROUPREMOVED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemAdding event.
		/// </summary>
		protected virtual void OnItemAdding( CancelableItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// The item raisers mirror the group ones, using CancelableItemEventArgs and
			// ItemEventArgs in place of the group args types.
			ItemAddingEventHandler handler = (ItemAddingEventHandler)base.Events[ EVENT_ITEMADDING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemAdded event.
		/// </summary>
		protected virtual void OnItemAdded( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			ItemAddedEventHandler handler = (ItemAddedEventHandler)base.Events[ EVENT_ITEMADDED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemCheckStateChanging event.
		/// </summary>
		protected virtual void OnItemCheckStateChanging( CancelableItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Receives the same CancelableItemEventArgs type as OnItemAdding and OnItemRemoving;
			// what tells the events apart is only the key that subscribers registered under.
			ItemCheckStateChangingEventHandler handler = (ItemCheckStateChangingEventHandler)base.Events[ EVENT_ITEMCHECKSTATECHANGING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemCheckStateChanged event.
		/// </summary>
		protected virtual void OnItemCheckStateChanged( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			ItemCheckStateChangedEventHandler handler = (ItemCheckStateChangedEventHandler)base.Events[ EVENT_ITEMCHECKSTATECHANGED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemClick event.
		/// </summary>
		protected virtual void OnItemClick( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// The class's DefaultEvent attribute names ItemClick, so double-clicking the control
			// in the Windows Forms designer generates a handler for the event raised here.
			ItemClickEventHandler handler = (ItemClickEventHandler)base.Events[ EVENT_ITEMCLICK ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemDoubleClick event.
		/// </summary>
		protected virtual void OnItemDoubleClick( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Separate from OnItemClick: this method raises only ItemDoubleClick, so ItemClick
			// subscribers are not called from here.
			ItemDoubleClickEventHandler handler = (ItemDoubleClickEventHandler)base.Events[ EVENT_ITEMDOUBLECLICK ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemDragging event.
		/// </summary>
		protected virtual void OnItemDragging( CancelableItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			ItemDraggingEventHandler handler = (ItemDraggingEventHandler)base.Events[ EVENT_ITEMDRAGGING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemDragOver event.
		/// </summary>
		protected virtual void OnItemDragOver( ItemDragOverEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Uses its own ItemDragOverEventArgs type, so any result subscribers set travels back
			// to the caller in that object.
			ItemDragOverEventHandler handler = (ItemDragOverEventHandler)base.Events[ EVENT_ITEMDRAGOVER ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemDropped event.
		/// </summary>
		protected virtual void OnItemDropped( ItemDroppedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// ItemDroppedEventArgs is passed as received; this method neither inspects nor changes
			// it.
			ItemDroppedEventHandler handler = (ItemDroppedEventHandler)base.Events[ EVENT_ITEMDROPPED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemEnteringEditMode event.
		/// </summary>
		protected virtual void OnItemEnteringEditMode( CancelableItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) ) );

			ItemEnteringEditModeEventHandler handler = (ItemEnteringEditModeEventHandler)base.Events[ EVENT_ITEMENTERINGEDITMODE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemEnteredEditMode event.
		/// </summary>
		protected virtual void OnItemEnteredEditMode( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) ) );

			// Like every raiser here, it returns only after all subscribers have run, so the
			// caller sees their combined effect on the args.
			ItemEnteredEditModeEventHandler handler = (ItemEnteredEditModeEventHandler)base.Events[ EVENT_ITEMENTEREDEDITMODE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemExitingEditMode event.
		/// </summary>
		protected virtual void OnItemExitingEditMode( CancelableItemExitingEditModeEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Takes CancelableItemExitingEditModeEventArgs, specific to leaving edit mode,
			// matching the group version's separate exiting args type.
			ItemExitingEditModeEventHandler handler = (ItemExitingEditModeEventHandler)base.Events[ EVENT_ITEMEXITINGEDITMODE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemExitedEditMode event.
		/// </summary>
		protected virtual void OnItemExitedEditMode( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			ItemExitedEditModeEventHandler handler = (ItemExitedEditModeEventHandler)base.Events[ EVENT_ITEMEXITEDEDITMODE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemRemoving event.
		/// </summary>
		protected virtual void OnItemRemoving( CancelableItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			ItemRemovingEventHandler handler = (ItemRemovingEventHandler)base.Events[ EVENT_ITEMREMOVING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the ItemRemoved event.
		/// </summary>
		protected virtual void OnItemRemoved( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// The removed event takes plain ItemEventArgs, the same type used by the added,
			// clicked and changed item events.
			ItemRemovedEventHandler handler = (ItemRemovedEventHandler)base.Events[ EVENT_ITEMREMOVED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the NavigationContextMenuInitializing event.
		/// </summary>
		protected virtual void OnNavigationContextMenuInitializing( CancelableNavigationContextMenuInitializingEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Separate from OnContextMenuInitializing, with its own args type and key, so handlers
			// of one are not called when the other is raised here.
			NavigationContextMenuInitializingEventHandler handler = (NavigationContextMenuInitializingEventHandler)base.Events[ EVENT_NAVIGATIONCONTEXTMENUINITIALIZING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the NavigationOptionsDialogDisplaying event.
		/// </summary>
		protected virtual void OnNavigationOptionsDialogDisplaying( CancelableNavigationOptionsDialogDisplayingEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Uses CancelableNavigationOptionsDialogDisplayingEventArgs; any outcome a subscriber
			// records is left on that object for the caller.
			NavigationOptionsDialogDisplayingEventHandler handler = (NavigationOptionsDialogDisplayingEventHandler)base.Events[ EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the OpenInNewWindow event.
		/// </summary>
		protected virtual void OnOpenInNewWindow( OpenInNewWindowEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// OpenInNewWindowEventArgs has its own delegate type, so the cast here must match what
			// was stored under this key.
			OpenInNewWindowEventHandler handler = (OpenInNewWindowEventHandler)base.Events[ EVENT_OPENINNEWWINDOW ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the SelectedGroupChanging event.
		/// </summary>
		protected virtual void OnSelectedGroupChanging( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// Selection uses its own Changing and Changed pair, kept apart from the ActiveGroup
			// pair by separate keys and methods.
			SelectedGroupChangingEventHandler handler = (SelectedGroupChangingEventHandler)base.Events[ EVENT_SELECTEDGROUPCHANGING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the SelectedGroupChanged event.
		/// </summary>
		protected virtual void OnSelectedGroupChanged( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_24" ) );

			// As with the other raisers, an override that does not call the base keeps
			// SelectedGroupChanged subscribers from being notified.
			SelectedGroupChangedEventHandler handler = (SelectedGroupChangedEventHandler)base.Events[ EVENT_SELECTEDGROUPCHANGED ];

			if ( handler != null )
				handler( this, e );
		}

		#endregion // Event Raising Methods
	}

	#endregion // UltraExplorerBar Class

}
