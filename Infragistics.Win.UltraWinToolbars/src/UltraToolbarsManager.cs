using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Collections;
using System.IO;
using System.Text;
using System.Security;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;


using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Shared;

using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Component used to display toolbars, menus, status bars, and system menus for an application.
	/// </summary>
	[DefaultProperty("DockWithinContainer")]
	[LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) )]
	[DefaultEvent("ToolClick")]
	[ProvideProperty("ContextMenuUltra", typeof(System.ComponentModel.Component))]
	[UltraLicense("UltraToolbarsManager")]
	[ToolboxBitmap(typeof(UltraToolbarsManager))]
    [ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
	[Designer(typeof(UltraToolbarsManagerDesigner))]
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider
	{		
		#region Private Vars

		private FormWindowState  cachedFormWindowState;
		private FormWindowState  cachedMdiChildWindowState;
		private IntPtr cachedParentMenu;

		/// <summary>
		/// The instance of a mouse hook delegate.
		/// </summary>
		private static MouseHookEventHandler mouseHookDelegate;

		/// <summary>
		/// The instance of our mouse hook procedure.
		/// </summary>
		private static MouseHookManager mouseHookManager = null;

		/// <summary>
		/// The caption font is read once for the whole type, at type initialization. Later changes
		/// to the system caption font are not picked up by this field.
		/// </summary>
		internal static Font FloatingCaptionFont = SystemFonts.CaptionFont;
		private int floatingCaptionFontTextHeight;

		private Image[] cachedBitmaps = null;

		private Stream[] cachedBitmapStreams = null;

		/// <summary>
		/// The collection of context menu ultras.
		/// </summary>
		private Hashtable contextMenuUltras;

		/// <summary>
		/// Becomes true if "Shift + F10" is detected. This property is used in conjunction with RightToLeft property of Form control.
		/// </summary>
		private bool contextMenuShiftF10KeyPending;

		/// <summary>
		/// Flag that is true if we are in the middle of initialization.
		/// </summary>
		private bool initializing;

		/// <summary>
		/// Flag that specifies whether the IComponentChangeService has been hooked already.
		/// </summary>
		private bool hookedIntoComponentChangeService;

		/// <summary>
		/// Flag indicating whether we are in the process of customizing.
		/// </summary>
		private bool customizing;

		/// <summary>
		/// Flag indicating whether we are in the process of displaying floating windows.
		/// </summary>
		private bool showingFloatingWindows;

		/// <summary>
		/// Boolean flag that controls the locking of all toolbars managed by this instance of the manager.
		/// </summary>
		private bool lockToolbars;

		/// <summary>
		/// Flag that controls whether or not the quick customize button is presented on toolbars that are open
		/// and display a menu.
		/// </summary>
		private bool showQuickCustomizeButton;

		/// <summary>
		/// Flag that controls whether or not we show accelerator keys in tooltips.
		/// </summary>
		private bool showShortcutsInToolTips;

		/// <summary>
		/// Flag which controls whether we show tooltips for our toolbars.
		/// </summary>
		private bool showToolTips = true;

		/// <summary>
		/// A flag that determines whether we use the standard size or the large size bitmaps when displayed
		/// in the menus.
		/// </summary>
		private bool useLargeImagesOnMenu;

		/// <summary>
		/// A flag that determines whether we use the standard size or the large size bitmaps when displayed
		/// in the toolbars and status bars.
		/// </summary>
		private bool useLargeImagesOnToolbar;

		/// <summary>
		/// A flag that allows an application to only show recently used menu items initially. The remaining items
		/// can be seen by expanding the menu.
		/// </summary>
		private bool hideNonRecentlyUsedItems;

		/// <summary>
		/// A flag that determines whether the toolbars can release mouse capture while a dropdown has been closed
		/// up because the mouse was moved ot another toolbar.
		/// </summary>
		private bool allowToolbarCaptureRelease;

		/// <summary>
		/// A flag that determines how menus with hidden items display initially. If true, they always display the
		/// full list of menu items. Otherwise, it displays with some delay:
		///  * right click - no delay
		///  * down arrow pressed - no delay
		///  * other cases - controlled by ShowFullMenusDelay property in MenuSettings.
		/// </summary>
		private bool alwaysShowFullMenus;

		/// <summary>
		/// A flag that determines how tooltips are displayed. If this flag is true they are always
		/// displayed without delay. Otherwise the standard delay is used.
		/// </summary>
		private bool immediateToolTipDisplayMode;

		/// <summary>
		/// Flag that determines whether we should show font names using their own typeface in
		/// the UltraFontNameList.
		/// </summary>
		private bool showFontNamesInFont = false;

		/// <summary>
		/// Message filter activity flag.
		/// </summary>
		private bool messageFilterActive = false;

		/// <summary>
		/// Boolean that indicates whether the alt key is pending.
		/// </summary>
		private bool altKeyPending = false;

		/// <summary>
		/// Flag that is true when menu animation is enabled. This allows us to enable menu
		/// animation only when a popup menu is actually open, and not when a menu in a popup
		/// is opened.
		/// </summary>
		private bool menuAnimationEnabled = false;

		/// <summary>
		/// A boolean flag that indicates whether the editorOwner for an editor. needed to handle keydown below. When
		/// a keydown is received by the editor we need to look at whether this flag is true and if so, we don't pass
		/// the keydown onto our manager.
		/// </summary>
		private bool editorWantedLastKeyDown = false;

		/// <summary>
		/// A boolean flag that indicates whether we are in our OnActivationChanged event.
		/// </summary>
		private bool inOnActivationChanged;

		/// <summary>
		/// Flag that controls whether all of the managed toolbars should be hidden.
		/// </summary>
		private bool hideToolbars;

		/// <summary>
		/// Flag that indicates whether a call to base.WndProc was called from our
		/// WM_SYSCOMMAND case to allow all appropriate system commands to get through.
		/// </summary>
		private bool processingSysCommand;


		/// <summary>
		/// To help us determine when to update the state of our toolbars, we record the last
		/// value of the hideToolbars setting.
		/// </summary>
		private bool lastHideToolbarsSetting = false;

		/// <summary>
		/// A flag that can be used by the developer to indicate that this manager may be merged into
		/// the parent MDI Form's manager when the mdi child forms open.
		/// </summary>
		private bool mdiMergeable;

		/// <summary>
		/// A flag that indicates whether this manager has been merged at least once.
		/// </summary>
		private bool hasBeenMergedAtLeastOnce;

		/// <summary>
		/// Flag that determines whether we have already hooked into the FormEvent.
		/// </summary>
		private bool formEventsAlreadyHooked;

		/// <summary>
		/// Flag that controls whether we are in the process of loading our saved layout.
		/// </summary>
		private bool loading;

		/// <summary>
		/// Flag that indicates that we have initialized the docking and floating or any inherited
		/// dock area toolbars.
		/// </summary>
		private bool dockAreaToolbarsInitialized;

		/// <summary>
		/// Flag that is true when user clicked on the menu item. This flag is used to determine
		/// whether we need to close all tearaway hold toolbars when one of these hold toolbars become
		/// active.
		/// </summary>
		private bool leftButtonDownOnMenuItem;

		/// <summary>
		/// Timer that is used for fading in and out floating toolbars.
		/// </summary>
		private	System.Windows.Forms.Timer floatingToolbarFadeTimer = null;

		/// <summary>
		/// Value that is used for determining whether we should apply shadows to menus.
		/// </summary>
		private DefaultableBoolean showMenuShadows = DefaultableBoolean.Default;

		/// <summary>
		/// Length of timer for fading in or out menu items.
		/// </summary>
		private	int floatingToolbarFadeDelay = 50;

		/// <summary>
		/// A flag that determines how menus with hidden items display initially. Menus always display
		/// the full list of menu items if set to false. Otherwise it displays with some delay:
		///  * right click - no delay
		///  * down arrow pressed - no delay
		///  * other cases - controlled by ShowFullMenusDelay property in MenuSettings class.
		/// </summary>
		private int showFullMenusDelay = 0;

		/// <summary>
		/// An data member used to serialization
		/// </summary>
		private int settingsSequence = 0;

		/// <summary>
		/// The size of the large bitmap to use for toolbars and menus
		/// </summary>
		private Size imageSizeLarge = new Size(32, 32);

		/// <summary>
		/// The size of the small bitmap to use for toolbars and menus
		/// </summary>
		private Size imageSizeSmall = new Size(16, 16);

		#endregion

		#region Private Vars: supporting private and internal members

		// the container that holds this component
		//
		private IContainer container;

		private AppearanceHolder appearanceHolder;

		// the collection of appearances
		//
		private AppearancesCollection appearances;

		// appearance for dock areas
		//
		private AppearanceHolder		dockAreaAppearanceHolder;
		private AppearanceHolder		dockAreaVerticalAppearanceHolder;

		
		private EditorOwner editorOwner;	// listens for events related to embeded combos, edits, etc.


		// Implements event manager for UltraToolbarsManager.
		//
		private ToolbarsEventManager eventManager;


		// the tools collection
		//
		private RootToolsCollection			tools;
		private MergedToolsCollection		mergedTools;

		// the toolbars collection
		//
		private ToolbarsCollection			toolbars;

		// tool currently being edited. We only allow editings a single tool at a time,
		// since we have only one embeddable editor that is used for all the tools.
		//
		private ToolBase toolBeingEdited = null;

		// references the toolbar that is being dragged
		//
		private UltraToolbar toolbarBeingDragged = null;

		/// <summary>
		/// The toolbar with the captured mouse, or null if no toolbar has captured the mouse.
		/// </summary>
		private UltraToolbar toolbarWithCapture = null;

		/// <summary>
		/// The origin point that was used when mouse capture was set.
		/// </summary>
		private Point toolbarCapturePoint = Point.Empty;

		/// <summary>
		/// Point that represents the original capture point. Needed to initiate
		/// a start drag event after the floating toolbar has been created.
		/// </summary>
		private Point originalCapturePoint = Point.Empty;

		/// <summary>
		/// The point that is the amount that the dragging point is offset from
		/// the upper left corner of the toolbar being dragged
		/// </summary>
		private Point toolbarDragOffset = Point.Empty;

		/// <summary>
		/// The last point that we set the location of our toolbar while 
		/// dragging
		/// </summary>
		private Point toolbarLastDragPoint = Point.Empty;

		/// <summary>
		/// A flag that indicates to use 4-way navigation when a toolbar is being dragged outside
		/// its dockarea
		/// </summary>
		private bool toolbarDragTypeFourWay = false;

		/// <summary>
		/// When the mouse is down, but is not yet in a drag, this flag indicates whether
		/// <B>The</B> ToolbarDrag is pending for a particular point
		/// </summary>
		private bool toolbarDragTypePending = false;

		/// <summary>
		/// For systems without floating windows, we must simulate the drag events. This boolean flag tracks
		/// whether we are in a drag or not.
		/// </summary>
		private bool toolbarDragStartDragEventFired = false;

		/// <summary>
		/// The floating toolbar window object that is being dragged
		/// </summary>
		private FloatingToolbarWindowBase floatingWindowBeingDragged;

		/// <summary>
		/// The tool option sets collection.
		/// </summary>
		private OptionSetsCollection optionSets;

		// the dockwithinContainer that we are an ancestor of, which specifies
		// where the dockareas are going to be
		//
		private Control dockWithinContainer;

		// collection of FloatingToolbarWindows
		//
		private ArrayList		floatingWindows;

		/// <summary>
		/// A collection of the popup controls that are currently open.
		/// </summary>
		private ArrayList		popupControls;
		
		private UltraToolbarsDockArea[] dockAreas;
		private ArrayList cachedDockAreas;

		// menu settings
		//
		private MenuSettings menuSettings;

		// toolbar settings
		//
		private	ToolbarSettings toolbarSettings;

		// tool style
		//
		private ToolbarStyle style;

		// the tool that is currently active (only 1 at a time). This only
		// applies to the toolbars managed directly by this manager -- not the ones
		// that are merged.
		//
		private ToolBase activeTool;

		// the tool being customized if the customizing of this manager
		//
		private ToolBase toolBeingCustomized;

		// the menu item being customized if the customizing of this manager
		//
		private MenuItemBase menuItemBeingCustomized;
		
		// the toolbar list menu agent
		//
		private ToolbarListMenuAgent toolbarListMenuAgent;

		// the text editor embeddable control
		//
		private EditorWithText				textEditor;

		// combo embeddable control
		//
		private EditorWithCombo				editorWithCombo;

		// font name editor
		//
		private FontNameEditor				fontEditor;

		// the image list which contains the images for the small icons
		//
		private ImageList						imageListSmall;		// small image list

		// the image list which contains the images for the large icons
		//
		private ImageList						imageListLarge;		// big image list

		/// <summary>
		/// The kind of animation to be used when showing menus
		/// </summary>
		private MenuAnimationStyle menuAnimationStyle = MenuAnimationStyle.Slide;

		/// <summary>
		/// The color that is to be made "transparent"
		/// </summary>
		private Color imageTransparentColor = Color.Empty;
		

		// a member variable that contains the popup manager. the popup manager is a
		// global object
		//
		/// <summary>
		/// Instance of our popup manager class.
		/// </summary>
		private PopupManager popupManager;

		// the popup menu metrics associated with this toolbar manager
		//
		private PopupMenuMetrics     metrics;

		private UltraToolbarsManager mdiParentManager;
		private UltraToolbarsManager activeMdiChildManager = null;		// active MDI child

		/// <summary>
		/// When an Mdi child form is activated, we set this reference to the manager that's doing
		/// the work on behalf of the mdichild.
		/// </summary>
		private UltraToolbarsManager		newMdiChildInitializing = null;

		/// <summary>
		/// Reference to our MdiClientSubClasser object.
		/// </summary>
		private object			   mdiClientSubClasser = null;

		/// <summary>
		/// Reference to our MdiParentSubClasser object.
		/// </summary>
		private object			   mdiParentSubClasser = null;

		/// <summary>
		/// Private flag that is used for preventing multiple Redraw operations caused by Windows messages being processed/translated sequentially.
		/// </summary>
		private bool setRedrawPending = false;
		
		/// <summary>
		/// ToolTip used for displaying tooltips on tools.
		/// </summary>
		private ToolTip toolTip;

		/// <summary>
		/// Timer used to delay the display of tooltips.
		/// </summary>
		private System.Windows.Forms.Timer toolTipDisplayModeDelayTimer = null;
		
		/// <summary>
		/// The current non-managed active MDI child form if we are hosted by a MDI form.
		/// </summary>
		private Form nonManagedActiveMdiChildForm = null;

		Random randomNumber = new Random();

		#region Tearaway Members



		/// <summary>
		/// Tearaway that is being dragged, because the form doesn't support capturing
		/// the mouse. If mouse capture was supported, the toolbar capture members :
		/// toolbarBeingDragged, toolbarWithCapture, toolbarCapturePoint, etc.,
		/// would have been modified.
		/// </summary>
		private TearawayToolBase tearawayBeingDragged = null;
		#endregion

		#region System Menu Tool Members

		private SystemMenuTool systemMenu = null;

		/// <summary>
		/// System menu image in the menu bar. This is cached to optimize the drawing operations.
		/// </summary>
		private Image systemMenuImage = null;

		private Stream systemMenuImageStream = null;
		#endregion

		#region Misc structures
		/// <summary>
		/// Point used for capturing toolbar move and resize operations.
		/// </summary>
		private Point tearawayCapturePoint = Point.Empty;

		/// <summary>
		/// Used to compute drag offset.
		/// </summary>
		private Point tearawayDragOffset = Point.Empty;


		/// <summary>
		/// Rectangle representing the area around the captured point in which to ignore mouse a move
		/// operation. This is so that the user has some room for making mouse errors before we go
		/// into the tearaway drag mode.
		/// </summary>
		private Rectangle tearawayDragThreshholdRect = Rectangle.Empty;

		/// <summary>
		/// Flag that determines if we are dragging a popup tool, cancel on deactivate is set to true
		/// and we are pending a drag operation, but are not yet in a drag operation.
		/// </summary>
		private bool tearawayDragIsPending = false;

		private UltraToolbar holdToolbarWithCapture = null;
		#endregion

		#region Menu Animation And Activation Members

		private DropdownCloseupManager dropdownCloseupManager;

		#endregion

		#region Customize Runtime Dialog Related Members

		//a reference to Customize Runtime Dialog.
		//
		private CustomizeDialog customizeDialog = null;

		//custom cursors needed within the dialog
		//
		private Cursor customizeToolCopyCursor;
		private Cursor customizeToolMoveCursor;
		private Cursor customizeToolNoDropCursor;
		private Cursor customizeToolResizeCursorEW;
		private Cursor customizeToolResizeCursorNS;
			
		#endregion //Customize Runtime Dialog Related Members

		#region Drag/Resize Members

		private ToolBase toolBeingDragged = null;
		private Point toolCapturePoint = Point.Empty;
		private bool toolDragIsPending = false;
		private ToolDragPointInfo toolDragPointInfo = null;

		private ToolBase toolBeingResized = null;
		private Rectangle toolResizeLastRect = Rectangle.Empty;
		private Rectangle toolResizeInitialRect = Rectangle.Empty;
		private ToolResizeEdges toolResizeInitialEdge = ToolResizeEdges.Undefined;

		/// <summary>
		/// Whether mouse is down on the toolbars customization dialog.
		/// </summary>
		private bool customizeDialogHasCapture = false;
		#endregion //Drag/Resize Members

		#region Cached Tools Collections

		//this collection is a helper collection which is used to get a list of all
		//the tools in all the toolbars together( as a convenience )
		//
		private ArrayList cachedTools;

		/// <summary>
		/// The last known version of manager's tools collection presented by the cachedTools member
		/// </summary>
		private int cachedToolsVersion;
		#endregion //Cached Tools Collections

		#region Reset Toolbars Members

		/// <summary>
		/// Flag that determines whether we are subscribed to the ITransaction close event.
		/// </summary>
		private bool designerHostTransactionCloseHooked = false;

		#endregion Reset Toolbars Members

		#region MenuFont

		/// <summary>
		/// Font to be used by all the menu tools.
		/// </summary>
		private Font menuFont;

		#endregion //MenuFont

		#region User Preference Changed

		/// <summary>
		/// Our handler for the UserPreferenceChanged event of the SystemEvents class.
		/// </summary>
		private UserPreferenceChangedEventHandler userPreferenceChangedHandler = null;

		#endregion //User Preference Changed

		/// <summary>
		/// Form that owns us. It can be different from TopLevelControl in case when we are embedded inside a form.
		/// </summary>
		private Form onParentChangedForm;

		/// <summary>
		/// A boolean indicating whether the hookEventsIfNeeded needs to be done in UltraToolbarsDockArea's EndInit.
		/// </summary>
		private bool isHookFormEventsPending = false;

		/// <summary>
		/// Index of the toolbar that is about to created if the dock area has 
		/// a specified toolbar that it expects to be present but isn't created
		/// yet because the form didn't load yet.
		/// </summary>
		private int holdToolbarTargetPositionInDockRow = -1;

		/// <summary>
		/// Boolean flag that's set to true when we set View menu items ([Visible] [un]checked state)
		/// based on the parent form's ControlAdded events.
		/// </summary>
		private bool containerSetOnAncestorForm = false;

		/// <summary>
		/// We don't want to call designerHost.BeginTransaction until designer host
		/// calls our InitializeComponents. While parsing a form from designer,
		/// the ISupportInitialize.BeginInit method is called prior to InitializeComponents
		/// being called therefore the check UltraTabStrip makes of it being in one designer
		/// host in a transaction to call BeginTransaction fails (at least in Whidbey b1) because
		/// Form hasn't been initialized yet. So we just set this flag based on whether BeginInit
		/// was called or not to determine whether to call BeginTransaction from our InitializeComponent
		/// or not.
		/// </summary>
		private bool designModeBeginInitCalled = false;

		// Added functionality to be able to disable toolbars that are not in this row. This way the developer
		// can provide separate 'Standard' and 'Debugging' toolbars without having the user of the app being
		// able to configure these toolbars.
		//
		private bool hasInheritedToolbars = false;
		private bool hasInheritedTools = false;
		private bool hasInheritedOptionSets = false;

		private bool formLoadProcessingDone = false;

		private Image menuExpandButton2003;

		#region RightAlignedMenus

		/// <summary>
		/// Specifies whether the menus are right aligned in their parent MenuBar
		/// </summary>
		private DefaultableBoolean rightAlignedMenus = DefaultableBoolean.Default;

		#endregion //RightAlignedMenus

		#region Tool Types

		// Specifies  tool type. used to set tags for all the requests to create 
		//
		private static Hashtable toolTypes = new Hashtable();

		// Tool provider is used to set tags for all the requests to create a tool
		//
		private static ToolProvider toolProvider = new ToolProvider();

		#endregion

		/// <summary>
		/// Whether we are unhiding tearaway dropdown that was previously hidden after Escape when drag/tearaway is defined.
		/// </summary>
		private bool isUnhidingTearawayDropdown = false;


		/// <summary>
		/// Whether we are currently hooked into the active mdi child form's WndProc.
		/// </summary>
		private Form hookedActiveMdiChild;

		/// <summary>
		/// Currently active owned form.
		/// </summary>
		private Form activeOwnedForm;


		private bool isInMdiChildActivate;


		/// <summary>
		/// This is used to strip the suffix(-) from the dock area
		/// </summary>
		internal static readonly string DOCK_AREA_NAME_SUFFIX = "-UltraToolbarsDockArea";

        internal static readonly string REG_KEY = @"CLSID\{0AF983C3-D2DB-11D0-B334-00C04FB6DED6}\InprocServer32";

		#region Tool Category type guids

		// Keep Categories in alphabetic order to match the order as defined by the ToolType enum
		// and its parallel guid eqivalents category type guid
		//
		internal static readonly Guid BUTTON_TOOLID						=	ToolBase.BUTTON_TOOLBASE_CATEGORY_TYPE;
		internal static readonly Guid COMBOBOX_TOOLID					=	ToolBase.COMBOBOX_TOOLBASE_CATEGORY_TYPE;
		internal static readonly Guid CONTROLCONTAINER_TOOLID			=	ToolBase.Control_TOOLBASE_CATEGORY_TYPE;
		internal static readonly Guid FONTLIST_TOOLID					=	ToolBase.FONTLIST_TOOLBASE_CATEGORY_TYPE;
		internal static readonly Guid LABEL_TOOLID						=	ToolBase.LABEL_TOOLBASE_CATEGORY_TYPE;
		internal static readonly Guid LIST_TOOLID						=	ToolBase.LIST_TOOLBASE_CATEGORY_TYPE;
		internal static readonly Guid MDIWINDOWLIST_TOOLID				=	ToolBase.MDIWINDOWLIST_TOOLBASE_CATEGORY_TYPE;
		internal static readonly Guid POPUPCOLORLIST_TOOLID				=	ToolBase.POPUPCOLORLIST_TOOLBASE_CATEGORY_TYPE;
		internal static readonly Guid POPUPCONTROLCONTAINER_TOOLID		=	ToolBase.POPUPCONTROLCONTAINER_TOOLBASE_CATEGORY_TYPE;
		internal static readonly Guid POPUPMENU_TOOLID					=	ToolBase.POPUPMENU_TOOLBASE_CATEGORY_TYPE;
		internal static readonly Guid STATEBUTTON_TOOLID				=	ToolBase.STATEBUTTON_TOOLBASE_CATEGORY_TYPE;
		internal static readonly Guid TEXTBOX_TOOLID					=	ToolBase.TEXTBOX_TOOLBASE_CATEGORY_TYPE;

		#endregion                       

		#endregion

		#region Constants
		private static readonly object EVENT_AFTERCOMPONENTRESET = new object();
		private static readonly object EVENT_AFTERCUSTOMIZEDIALOGCLOSED = new object();
		private static readonly object EVENT_AFTERTOOLACTIVATE = new object();
		private static readonly object EVENT_AFTERTOOLCLOSEUP = new object();
		private static readonly object EVENT_AFTERTOOLDROPDOWN = new object();
		private static readonly object EVENT_AFTERTOOLDEACTIVATE = new object();
		private static readonly object EVENT_AFTERTOOLBARRESET = new object();
		private static readonly object EVENT_BEFORECOMPONENTRESET = new object();
		private static readonly object EVENT_BEFOREDISPLAYCUSTOMIZEDIALOG = new object();
		private static readonly object EVENT_BEFOREDISPLAYMOREITEMSDIALOG = new object();
		private static readonly object EVENT_BEFORETOOLACTIVATE = new object();
		private static readonly object EVENT_BEFORETOOLBARLISTDROPDOWN = new object();
		private static readonly object EVENT_BEFORETOOLBARRESET = new object();
		private static readonly object EVENT_BEFORETOOLDROPDOWN = new object();
		private static readonly object EVENT_TEARAWAYTOOLBARCREATED = new object();
		private static readonly object EVENT_TOOLBARMODIFIED = new object();
		private static readonly object EVENT_TOOLCLICK = new object();
		private static readonly object EVENT_TOOLDOUBLECLICK = new object();
		private static readonly object EVENT_TOOLKEYDOWN = new object();
		private static readonly object EVENT_TOOLKEYPRESS = new object();
		private static readonly object EVENT_TOOLKEYUP = new object();
		private static readonly object EVENT_TOOLVALUECHANGED = new object();
		private static readonly object EDITOR_EVENT_KEYDOWN = new object();
		private static readonly object EDITOR_EVENT_KEYPRESS = new object();
		private static readonly object EDITOR_EVENT_KEYUP = new object();
		private static readonly object EVENT_BEFORESHORTCUTKEYPROCESSED = new object();
		#endregion //Constants

		#region Property Change Handlers

		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private SubObjectPropChangeEventHandler childToolbarPropChangeHandler;

		#endregion //Property Change Handlers

		#region Constructor

		/// <summary>
		/// Creates a new instance of the manager.
		/// </summary>
		public UltraToolbarsManager()
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraToolbarsManager ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			// One slot per DockedPosition; OnControlAdded fills them as the dock areas are added.
			this.dockAreas = new UltraToolbarsDockArea[ 4 ];
			this.cachedBitmaps = new Image[ (int)CachedBitmapIndex.NextIndex ];
			this.cachedBitmapStreams = new Stream[ (int)CachedBitmapIndex.NextIndex ];
			this.mdiMergeable = true;
			this.showQuickCustomizeButton = true;
			this.metrics = new PopupMenuMetrics( this );
		}

		/// <summary>
		/// Creates a new instance of the manager and adds it to the specified container.
		/// </summary>
		/// <param name="container">Container that the manager is added to.</param>
		public UltraToolbarsManager( IContainer container ) : this()
		{
			// The container is kept for later use, and the manager joins it only when one is
			// supplied. A null container leaves the manager unregistered.
			this.container = container;

			if ( this.container != null )
				this.container.Add( this );
		}

		#endregion //Constructor

		#region MouseHook

		/// <summary>
		/// Event raised by the mouse hook. The hook is set when a handler is added
		/// and released when the last handler is removed.
		/// </summary>
		internal static event MouseHookEventHandler MouseHook
		{
			add
			{
				// The hook delegate and its manager are static and shared by every toolbars
				// manager. Adding and removing must therefore hold the same lock.
				lock ( typeof( DropDownManager ) )
				{
					// The first subscriber becomes the delegate itself, and later subscribers are
					// combined into it.
					if ( mouseHookDelegate == null )
						mouseHookDelegate = value;
					else
						mouseHookDelegate += value;

					// A single MouseHookManager is created lazily on first subscription. It is
					// reused after the hook is released.
					if ( mouseHookManager == null )
						mouseHookManager = new MouseHookManager();

					// SetHook is called on every add, not only the first one.
					mouseHookManager.SetHook();
				}
			}
			remove
			{
				lock ( typeof( DropDownManager ) )
				{
					// Removing a handler that was never added leaves the delegate unchanged.
					if ( mouseHookDelegate != null )
						mouseHookDelegate -= value;

					// The hook is released only once the last handler is gone and the combined
					// delegate becomes null.
					if ( mouseHookDelegate == null && mouseHookManager != null )
						mouseHookManager.ReleaseHook();
				}
			}
		}

		#endregion //MouseHook

		#region Public Events

		#region AfterComponentReset

		/// <summary>
		/// Event that is invoked after components have been reset.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterComponentReset") ]
		public event EventHandler AfterComponentReset
		{
			add	
			{ 
				Events.AddHandler( EVENT_AFTERCOMPONENTRESET, value );
			}
			remove	
			{
				Events.RemoveHandler( EVENT_AFTERCOMPONENTRESET, value );
			}
		}

		#endregion //AfterComponentReset


		#region AfterCustomizeDialogClosed

		/// <summary>
		/// Occurs after the Customization dialog closes.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterCustomizeDialogClosed") ]
		public event EventHandler AfterCustomizeDialogClosed
		{
			add	
			{ 
				Events.AddHandler( EVENT_AFTERCUSTOMIZEDIALOGCLOSED, value );
			}
			remove	
			{
				Events.RemoveHandler( EVENT_AFTERCUSTOMIZEDIALOGCLOSED, value );
			}
		}

		#endregion //AfterCustomizeDialogClosed


		#region AfterToolActivate

		/// <summary>
		/// Event is invoked when tool is activated.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolActivate") ]
		public event ToolEventHandler AfterToolActivate
		{
			add	
			{ 
				Events.AddHandler( EVENT_AFTERTOOLACTIVATE, value );
			}
			remove	
			{
				Events.RemoveHandler( EVENT_AFTERTOOLACTIVATE, value );
			}
		}

		#endregion //AfterToolActivate


		#region AfterToolCloseup

		/// <summary>
		/// Occurs when a tool with a dropdown is closed up.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolCloseup") ]
		public event ToolDropdownEventHandler AfterToolCloseup
		{
			add	
			{ 
				Events.AddHandler( EVENT_AFTERTOOLCLOSEUP, value );
			}
			remove	
			{
				Events.RemoveHandler( EVENT_AFTERTOOLCLOSEUP, value );
			}
		}
		#endregion //AfterToolCloseup


		#region AfterToolDeactivate

		/// <summary>
		/// Event is invoked when tool is deactivated.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDeactivate") ]
		public event ToolEventHandler AfterToolDeactivate
		{
			add	
			{ 
				Events.AddHandler( EVENT_AFTERTOOLDEACTIVATE, value );
			}
			remove	
			{
				Events.RemoveHandler( EVENT_AFTERTOOLDEACTIVATE, value );
			}
		}

		#endregion //AfterToolDeactivate

		#endregion //Public Events

		#region Private Events

		#region OnDesignerHostTransactionClose

		private void OnDesignerHostTransactionClose(object sender, DesignerTransactionCloseEventArgs e)
		{
			// Rolled-back designer transactions are ignored, so only committed changes reattach
			// dock areas.
			if (!e.TransactionCommitted)
				return;

			// if we don't have a dockWithinContainer specified, then
			// we shouldn't have had any dockAreas created. If we don't
			// check that we have a dockWithinContainer as we change the 
			// collection, we'll get an exception since the collection
			// can't handle adds prior to having a dockWithinContainer
			//
			if ( this.dockWithinContainer == null)
				return;

			// loop through the controls that are still currently on the data source
			// making sure that the manager is still assigned correctly to the
			// dockAreas
			//
			foreach(Control ctrl in dockWithinContainer.Controls)
			{
				UltraToolbarsDockArea dockArea = ctrl as UltraToolbarsDockArea;
				if (dockArea != null && dockArea.ToolbarsManager == null)
					dockArea.ToolbarsManager = this;

				// Elements are dirtied so that dock areas just given a manager repaint with it.
				this.DirtyAllElements();
			}
		}

		#endregion //OnDesignerHostTransactionClose





		#region OnTearawayToolbarCreated

		/// <summary>
		/// Event triggered after a toolbar has been dragged out from its parent menu to
		/// become a free-floating toolbar.
		/// </summary>
		/// <param name="e">Instance of <see cref="TearawayToolbarCreatedEventArgs"/> class.</param>
		protected virtual void OnTearawayToolbarCreated( TearawayToolbarCreatedEventArgs e )
		{
			// A null argument is rejected before any subscriber is invoked.
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			// Events returns null when nobody has subscribed, so the null check is what makes
			// raising with no listeners a no-op.
			TearawayToolbarCreatedEventHandler eventCharacteristics = (TearawayToolbarCreatedEventHandler)Events[ EVENT_TEARAWAYTOOLBARCREATED ];

			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );
		}

		#endregion //OnTearawayToolbarCreated


		#region OnToolbarModified

		/// <summary>
		/// Fires when given properties of toolbars are modified.
		/// </summary>
		/// <param name="e">Instance of <see cref="ToolbarModifiedEventArgs"/> object.</param>
		protected virtual void OnToolbarModified( ToolbarModifiedEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			ToolbarModifiedEventHandler eventCharacteristics = (ToolbarModifiedEventHandler)Events[ EVENT_TOOLBARMODIFIED];

			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );
		}

		#endregion //OnToolbarModified


		#region OnToolClick
		
		/// <summary>
		/// Fires when a tool is clicked.
		/// </summary>
		/// <param name="e">Instance of <see cref="ToolClickEventArgs"/> object.</param>
		protected virtual void OnToolClick( ToolClickEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			ToolClickEventHandler eventCharacteristics = (ToolClickEventHandler)Events[ EVENT_TOOLCLICK];

			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );

			// The tool's own handler runs after the public subscribers. It also requires e.Tool to
			// be non-null.
			e.Tool.OnToolClick(e);
		}

		#endregion //OnToolClick


		#region OnToolDoubleClick

		/// <summary>
		/// Fires when a tool receives a double-click.
		/// </summary>
		/// <param name="e">Instance of <see cref="ToolEventArgs"/> instance.</param>
		protected virtual void OnToolDoubleClick( ToolEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			ToolEventHandler eventCharacteristics = (ToolEventHandler)Events[ EVENT_TOOLDOUBLECLICK ];

			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );

			// Public handlers run first, then the tool itself is notified.
			e.Tool.OnToolDoubleClick(e);
		}
		#endregion //OnToolDoubleClick


		#region OnToolKeyDown

		/// <summary>
		/// Fires when a tool receives the KeyDown event.
		/// </summary>
		/// <param name="e">Instance of <see cref="ToolKeyEventArgs"/> object.</param>
		protected virtual void OnToolKeyDown( ToolKeyEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			ToolKeyEventHandler eventCharacteristics = (ToolKeyEventHandler)Events[ EVENT_TOOLKEYDOWN ];

			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );

			e.Tool.OnToolKeyDown(e);
		}
		#endregion //OnToolKeyDown


		#region OnToolKeyPress

		/// <summary>
		/// Fires when a tool receives the KeyPress event.
		/// </summary>
		/// <param name="e">Instance of <see cref="ToolKeyPressEventArgs"/> object.</param>
		protected virtual void OnToolKeyPress( ToolKeyPressEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			ToolKeyPressEventHandler eventCharacteristics = (ToolKeyPressEventHandler)Events[ EVENT_TOOLKEYPRESS ];

			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );

			e.Tool.OnToolKeyPress(e);
		}
		#endregion //OnToolKeyPress

		#region OnToolKeyUp

		/// <summary>
		/// Fires when a tool receives the KeyUp event.
		/// </summary>
		/// <param name="e">Instance of <see cref="ToolKeyEventArgs"/> object.</param>
		protected virtual void OnToolKeyUp( ToolKeyEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			ToolKeyEventHandler eventCharacteristics = (ToolKeyEventHandler)Events[ EVENT_TOOLKEYUP ];

			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );

			e.Tool.OnToolKeyUp(e);
		}
		#endregion //OnToolKeyUp

		#region OnToolValueChanged

		/// <summary>
		/// Fires when a tool's value changes.
		/// </summary>
		/// <param name="e">Instance of <see cref="ToolEventArgs"/> object.</param>
		protected virtual void OnToolValueChanged( ToolEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			ToolEventHandler eventCharacteristics = (ToolEventHandler)Events[ EVENT_TOOLVALUECHANGED ];

			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );

			e.Tool.OnToolValueChanged( e );
		}

		#endregion

		#endregion //Private Events

        #region Main FireEvent

		/// <summary>
		/// Occurs when a particular toolbar component directs us to perform some 
		/// as a result of a user initiated action.
		/// </summary>
		/// <param name="id">Identifier of the event fired.</param>
		/// <param name="e">Instance of <see cref="EventArgs"/> that cotains event arguments.</param>
		internal void FireEvent( ToolbarEventIds id, EventArgs e )
		{
			PopupToolBase quickCustomizePopupTool = null;
			// The quick customize dropdown is noted before any handler runs, because a ToolClick
			// handler may change the toolbar with capture. The finally block then closes the
			// dropdown whether the event fired, returned early or threw.
			if ( id == ToolbarEventIds.ToolClick && this.ToolbarWithCapture != null && this.ToolbarWithCapture.QuickCustomizeTool.IsOpen )
				quickCustomizePopupTool = this.ToolbarWithCapture.QuickCustomizeTool;
			
			try
			{
				ToolBase tool = null;
				bool isToolMissing = true;
				// The first matching argument type supplies the tool. Arguments that carry no
				// tool, such as plain EventArgs, skip all the tool checks below and go straight to
				// the event manager checks.
				if ( e is CancelableToolEventArgs )
					tool = ( (CancelableToolEventArgs)e ).Tool;
				else if ( e is ToolEventArgs )
					tool = ( (ToolEventArgs)e ).Tool;
				else if ( e is ToolKeyEventArgs )
					tool = ( (ToolKeyEventArgs)e ).Tool;
				else if ( e is ToolKeyPressEventArgs )
					tool = ( (ToolKeyPressEventArgs)e ).Tool;
				else
					isToolMissing = false;

				// A tool-based event is dropped when the tool is null, not owned by any manager,
				// special, or a merged MDI copy. This covers a tool that no longer fits in a
				// dropdown resized too small.
				if ( isToolMissing )
				{
					// If the tool is null then we don't want to fire the
					// events. For example, the user could have resized
					// a dropdown toolbar too small for the tool to fit.
					// Toolbar tools which are no longer in any managed toolbar's tools collections
					// should not fire any events.
					//
					if ( tool == null || tool.ToolbarsManager == null || tool.IsSpecialTool )
						return;

					// Check to see if this is a merged tool or not
					if ( tool.IsMdiMergeTool )
						return;

					// Handle routing of tool events from MdiChildManager to MdiParentManager
					if (tool.ToolbarsManager != this)
					{
						// The MdiChildManager should check the EventManager setting, then fire the Mdi Parent's event
						// The check happens down below after the event id has been validated
						if (this.ActiveMdiChildManager != tool.ToolbarsManager)
							return;

						// Re-entering FireEvent on the owning manager applies that manager's own
						// EventManager checks and handlers. The event is not raised a second time
						// here.
						tool.ToolbarsManager.FireEvent(id, e);
						return;
					}
				}

				// don't fire if the EventManager's 'AllEvents' property isn't enabled
				//
				if ( !this.EventManager.CanFireEvent( id ) )
					return;

				// Unknown ids are ignored rather than thrown on. This keeps an undefined value
				// from reaching the switch with the in-progress count raised.
				if ( !Enum.IsDefined( typeof( ToolbarEventIds ), id ) )
					return;

				// Every increment is matched by the decrement in the finally below. If a handler
				// throws, the event is still not left marked as in progress.
				this.EventManager.IncrementInProgress( id );
				try
				{
					// find out which event to invoke, given our id
					//
					switch (id)
					{
						case ToolbarEventIds.AfterComponentReset:
							this.OnAfterComponentReset( e );
							break;

						case ToolbarEventIds.AfterCustomizeDialogClosed:
							this.OnAfterCustomizeDialogClosed( e );
							break;

						case ToolbarEventIds.AfterToolActivate:
							this.OnAfterToolActivate( e as ToolEventArgs );
							break;

						case ToolbarEventIds.AfterToolDeactivate:
							this.OnAfterToolDeactivate( e as ToolEventArgs );
							break;

						case ToolbarEventIds.AfterToolbarReset:
							this.OnAfterToolbarReset( e as ToolbarEventArgs );
							break;

						case ToolbarEventIds.AfterToolCloseup:
							this.OnAfterToolCloseup( e as ToolDropdownEventArgs );
							break;

						case ToolbarEventIds.AfterToolDropdown:
							this.OnAfterToolDropdown( e as ToolDropdownEventArgs );
							break;

						case ToolbarEventIds.BeforeComponentReset:
							this.OnBeforeComponentReset( e as CancelEventArgs );
							break;

						case ToolbarEventIds.BeforeDisplayCustomizeDialog:
							this.OnBeforeDisplayCustomizeDialog( e as BeforeDisplayCustomizeDialogEventArgs );
							break;

						case ToolbarEventIds.BeforeDisplayMoreItemsDialog:
							this.OnBeforeDisplayMoreItemsDialog( e as CancelableToolEventArgs );
							break;

						case ToolbarEventIds.BeforeToolActivate:
							this.OnBeforeToolActivate( e as CancelableToolEventArgs );
							break;

						case ToolbarEventIds.BeforeToolbarListDropdown:
							this.OnBeforeToolbarListDropdown( e as BeforeToolbarListDropdownEventArgs );
							break;

						case ToolbarEventIds.BeforeToolbarReset:
							this.OnBeforeToolbarReset( e as CancelableToolbarEventArgs );
							break;

						case ToolbarEventIds.BeforeToolDropdown:
							this.OnBeforeToolDropdown( e as BeforeToolDropdownEventArgs );
							break;

						// Element mouse enter and leave are routed to the base class handlers.
						// They do not go through this class's event table.
						case ToolbarEventIds.MouseEnterElement:
							base.OnMouseEnterElement( e as UIElementEventArgs );
							break;

						case ToolbarEventIds.MouseLeaveElement:
							base.OnMouseLeaveElement( e as UIElementEventArgs );
							break;

						case ToolbarEventIds.TearawayToolbarCreated:
							this.OnTearawayToolbarCreated( e as TearawayToolbarCreatedEventArgs );
							break;

						case ToolbarEventIds.ToolbarModified:
							this.OnToolbarModified( e as ToolbarModifiedEventArgs );
							break;

						case ToolbarEventIds.ToolClick:
							this.OnToolClick( e as ToolClickEventArgs );
							break;

						case ToolbarEventIds.ToolDoubleClick:
							this.OnToolDoubleClick( e as ToolEventArgs );
							break;

						case ToolbarEventIds.ToolKeyDown:
							this.OnToolKeyDown( e as ToolKeyEventArgs );
							break;

						case ToolbarEventIds.ToolKeyPress:
							this.OnToolKeyPress( e as ToolKeyPressEventArgs );
							break;

						case ToolbarEventIds.ToolKeyUp:
							this.OnToolKeyUp( e as ToolKeyEventArgs );
							break;

						case ToolbarEventIds.ToolValueChanged:
							this.OnToolValueChanged( e as ToolEventArgs );
							break;

						case ToolbarEventIds.BeforeShortcutKeyProcessed:
							this.OnBeforeShortcutKeyProcessed( e as BeforeShortcutKeyProcessedEventArgs );
							break;
					}
				}
				finally
				{
					this.EventManager.DecrementInProgress( id );
				}
			}
			finally
			{
				// If we are doing a quick customize and one of the tool is executed then close up the drop down.
				//
				if ( null != quickCustomizePopupTool && ! quickCustomizePopupTool.Disposed && null != quickCustomizePopupTool.MenuAgent )
					quickCustomizePopupTool.MenuAgent.CloseDropDown( false );
			}
		}

		#endregion //Main FireEvent

		#region Invoke and Virtual  Handlers

		#region OnAfterComponentReset

		/// <summary>
		/// Invokes any delegates that are listening to the AfterComponentReset event.
		/// </summary>
		/// <param name="e">Instance of <see cref="EventArgs"/> object.</param>
		protected virtual void OnAfterComponentReset( EventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			EventHandler eventCharacteristics = (EventHandler)Events[ EVENT_AFTERCOMPONENTRESET ];

			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );
		}
		#endregion //OnAfterComponentReset

		#region OnAfterCustomizeDialogClosed

		/// <summary>
		/// Invokes any delegates that are listening to the AfterCustomizeDialogClosed event.
		/// </summary>
		/// <param name="e">Instance of <see cref="EventArgs"/> object.</param>
		protected virtual void OnAfterCustomizeDialogClosed( EventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			EventHandler eventCharacteristics = (EventHandler)Events[ EVENT_AFTERCUSTOMIZEDIALOGCLOSED ];

			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );
		}
		#endregion //OnAfterCustomizeDialogClosed

		#region OnAfterToolActivate

		/// <summary>
		/// Invokes any delegates that are listening to the AfterToolActivate event.
		/// </summary>
		/// <param name="e">Instance of <see cref="ToolEventArgs"/> object.</param>
		protected virtual void OnAfterToolActivate( ToolEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			ToolEventHandler  eventCharacteristics = (ToolEventHandler)Events[ EVENT_AFTERTOOLACTIVATE ];
			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );

			// The tool receives the activation only after all external listeners have seen it.
			e.Tool.OnAfterToolActivate(e);
		}
		#endregion //OnAfterToolActivate

		#region OnAfterToolCloseup

		/// <summary>
		/// Invokes any delegates that are listening to the AfterToolCloseup event.
		/// </summary>
		/// <param name="e">Instance of <see cref="ToolDropdownEventArgs"/> object.</param>
		protected virtual void OnAfterToolCloseup( ToolDropdownEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			ToolDropdownEventHandler  eventCharacteristics = (ToolDropdownEventHandler)Events[ EVENT_AFTERTOOLCLOSEUP ];
			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );

			e.Tool.OnAfterToolCloseup(e);
		}
		#endregion //OnAfterToolCloseup

		#region OnAfterToolDeactivate

		/// <summary>
		/// Invokes any delegates that are listening to the AfterToolDeactivate event.
		/// </summary>
		/// <param name="e">Instance of <see cref="ToolEventArgs"/> object.</param>
		protected virtual void OnAfterToolDeactivate( ToolEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			ToolEventHandler  eventCharacteristics = (ToolEventHandler)Events[ EVENT_AFTERTOOLDEACTIVATE ];
			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );

			e.Tool.OnAfterToolDeactivate(e);
		}
		#endregion //OnAfterToolDeactivate

		#region OnAfterToolDropdown

		/// <summary>
		/// Invokes any delegates that are listening to the AfterToolDropdown event.
		/// </summary>
		/// <param name="e">Instance of <see cref="ToolDropdownEventArgs"/> object.</param>
		protected virtual void OnAfterToolDropdown( ToolDropdownEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			ToolDropdownEventHandler  eventCharacteristics = (ToolDropdownEventHandler)Events[ EVENT_AFTERTOOLDROPDOWN ];
			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );

			e.Tool.OnAfterToolDropdown(e);
		}
		#endregion //OnAfterToolDropdown

		#region OnAfterToolbarReset

		/// <summary>
		/// Invokes any delegates that are listening to the AfterToolbarReset event.
		/// </summary>
		/// <param name="e">Instance of <see cref="ToolbarEventArgs"/> object.</param>
		protected virtual void OnAfterToolbarReset( ToolbarEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			ToolbarEventHandler eventCharacteristics = (ToolbarEventHandler)Events[ EVENT_AFTERTOOLBARRESET ];
			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );
		}

		#endregion //OnAfterToolbarReset

		#region OnBeforeComponentReset

		/// <summary>
		/// Invokes any delegates that are listening to the BeforeComponentReset event.
		/// </summary>
		/// <param name="e">Instance of <see cref="CancelEventArgs"/> object.</param>
		protected virtual void OnBeforeComponentReset( CancelEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			CancelEventHandler eventCharacteristics = (CancelEventHandler)Events[ EVENT_BEFORECOMPONENTRESET ];
			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );
		}
		#endregion //OnBeforeComponentReset

		#region OnBeforeDisplayCustomizeDialog

		/// <summary>
		/// Invokes any delegates that are listening to the BeforeDisplayCustomizeDialog event.
		/// </summary>
		/// <param name="e">Instance of <see cref="BeforeDisplayCustomizeDialogEventArgs"/> 
		/// object.</param>
		protected virtual void OnBeforeDisplayCustomizeDialog( BeforeDisplayCustomizeDialogEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			BeforeDisplayCustomizeDialogEventHandler eventCharacteristics = (BeforeDisplayCustomizeDialogEventHandler)Events[ EVENT_BEFOREDISPLAYCUSTOMIZEDIALOG ];
			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );
		}
		#endregion //OnBeforeDisplayCustomizeDialog

		#region OnBeforeDisplayMoreItemsDialog

		/// <summary>
		/// Invokes any delegates that are listening to the BeforeDisplayMoreItemsDialog event.
		/// </summary>
		/// <param name="e">Instance of <see cref="CancelableToolEventArgs"/> object.</param>
		protected virtual void OnBeforeDisplayMoreItemsDialog( CancelableToolEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			CancelableToolEventHandler eventCharacteristics = (CancelableToolEventHandler)Events[ EVENT_BEFOREDISPLAYMOREITEMSDIALOG ];
			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );
		}
		#endregion //OnBeforeDisplayMoreItemsDialog

		#region OnBeforeShortcutKeyProcessed

		/// <summary>
		/// Invokes any delegates that are listening to the BeforeShortcutKeyProcessed event.
		/// </summary>
		/// <param name="e">Instance of <see cref="BeforeShortcutKeyProcessedEventArgs"/>.</param>
		protected virtual void OnBeforeShortcutKeyProcessed( BeforeShortcutKeyProcessedEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			BeforeShortcutKeyProcessedEventHandler eventCharacteristics = (BeforeShortcutKeyProcessedEventHandler)Events[ EVENT_BEFORESHORTCUTKEYPROCESSED ];
			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );
		}
		#endregion //OnBeforeShortcutKeyProcessed

		#region OnBeforeToolActivate

		/// <summary>
		/// Invokes any delegates that are listening to the BeforeToolActivate event.
		/// </summary>
		/// <param name="e">Instance of <see cref="CancelableToolEventArgs"/> object.</param>
		protected virtual void OnBeforeToolActivate( CancelableToolEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			CancelableToolEventHandler  eventCharacteristics = (CancelableToolEventHandler)Events[ EVENT_BEFORETOOLACTIVATE ];
			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );

			// The tool's handler runs after the subscribers, so it can see a Cancel value they
			// set.
			e.Tool.OnBeforeToolActivate(e);
		}
		#endregion //OnBeforeToolActivate

        #region OnBeforeToolDropdown

        /// <summary>
        /// Invokes any delegates that are listening to the BeforeToolDropdown event.
        /// </summary>
        /// <param name="e">Instance of <see cref="BeforeToolDropdownEventArgs"/> object.</param>
        protected virtual void OnBeforeToolDropdown(BeforeToolDropdownEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_95"));

            BeforeToolDropdownEventHandler eventCharacteristics = (BeforeToolDropdownEventHandler)Events[EVENT_BEFORETOOLDROPDOWN];
            if (eventCharacteristics != null)
                eventCharacteristics(this, e);

            // As with activation, the tool sees the event after user handlers have had the chance
            // to cancel or change it.
            e.Tool.OnBeforeToolDropdown(e);
        }
        #endregion //OnBeforeToolDropdown


		#region OnBeforeToolbarListDropdown

		/// <summary>
		/// Invokes any delegates that are listening to the BeforeToolbarListDropdown event.
		/// </summary>
		/// <param name="e">Instance of <see cref="BeforeToolbarListDropdownEventArgs"/> object.</param>
		protected virtual void OnBeforeToolbarListDropdown( BeforeToolbarListDropdownEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			BeforeToolbarListDropdownEventHandler eventCharacteristics = (BeforeToolbarListDropdownEventHandler)Events[ EVENT_BEFORETOOLBARLISTDROPDOWN ];
			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );
		}
		#endregion //OnBeforeToolbarListDropdown

		#region OnBeforeToolbarReset

		/// <summary>
		/// Invokes any delegates that are listening to the BeforeToolbarReset event.
		/// </summary>
		/// <param name="e">Instance of <see cref="CancelableToolbarEventArgs"/> object.</param>
		protected virtual void OnBeforeToolbarReset( CancelableToolbarEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_95") );

			CancelableToolbarEventHandler eventCharacteristics = (CancelableToolbarEventHandler)Events[ EVENT_BEFORETOOLBARRESET ];
			if ( eventCharacteristics != null )
				eventCharacteristics( this, e );
		}
		#endregion //OnBeforeToolbarReset


		#endregion //Invoke and Virtual Handlers
	}
}
