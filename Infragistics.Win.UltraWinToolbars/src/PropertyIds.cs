namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Property identifiers for ToolbarsCollectionBase-derived classes.
	/// </summary>
	public enum PropertyIds
	{
        /// <summary>
		/// Appearance property.
		/// </summary>
		Appearance = 1,

		/// <summary>
		/// Key property.
		/// </summary>
		Key = 2,

		/// <summary>
		/// Tools property.
		/// </summary>
		Tools = 3,

		/// <summary>
		/// Toolbar property.
		/// </summary>
		Toolbar = 4,

		/// <summary>
		/// Toolbars property.
		/// </summary>
		Toolbars = 5,

		/// <summary>
		/// Category property.
		/// </summary>
		Category = 6,

		/// <summary>
		/// Description
		/// </summary>
		CustomizerDescription = 7,

		/// <summary>
		/// DisplayStyle property.
		/// </summary>
		DisplayStyle = 8,

		/// <summary>
		/// Enabled property.
		/// </summary>
		Enabled = 9,

		/// <summary>
		/// HotTrackAppearance property.
		/// </summary>
		HotTrackAppearance = 10,

		/// <summary>
		/// PressedAppearanceInMenus property.
		/// </summary>
        PressedAppearanceOnMenu = 11,

		/// <summary>
		/// MinWidth property.
		/// </summary>
		MinWidth = 12,

		/// <summary>
		/// Width property.
		/// </summary>
		Width = 13,

		/// <summary>
		/// Shortcut property.
		/// </summary>
		Shortcut = 14,

		/// <summary>
		/// Spring property.
		/// </summary>
		Spring = 15,

		/// <summary>
		/// Text property.
		/// </summary>
		Text = 16,

		/// <summary>
		/// ToolTipText property.
		/// </summary>
		ToolTipText = 17,

		/// <summary>
		/// Visible property.
		/// </summary>
		Visible = 18,

		/// <summary>
		/// BeginsNewGroup
		/// </summary>
		IsFirstInGroup = 19,

		/// <summary>
		/// MergeOrder property.
		/// </summary>
		MergeOrder = 20,

		/// <summary>
		/// MergeStyle property.
		/// </summary>
		MergeType = 21,

		/// <summary>
		/// RecentlyUsed property.
		/// </summary>
		RecentlyUsed = 22,

		/// <summary>
		/// AllowTearaway property.
		/// </summary>
		AllowTearaway = 23,

		/// <summary>
		/// BorderStyle property.
		/// </summary>
		BorderStyle = 24,

		/// <summary>
		/// PopupForeAppearance property.
		/// </summary>
		PopupAppearance = 25,

		/// <summary>
		/// DockedColumn property.
		/// </summary>
		DockedColumn = 26,

		/// <summary>
		/// DockedRow property.
		/// </summary>
		DockedRow = 27,

		/// <summary>
		/// FloatingLocation property.
		/// </summary>
		FloatingLocation = 28,

		/// <summary>
		/// FloatingSize property.
		/// </summary>
		FloatingSize = 29,


		/// <summary>
		/// IsMainMenuBar property.
		/// </summary>
		IsMainMenuBar = 31,

		/// <summary>
		/// DockedPosition property.
		/// </summary>
		DockedPosition = 33,

		/// <summary>
		/// ShowInToolbarList property.
		/// </summary>
		ShowInToolbarList = 34,

		/// <summary>
		/// AllowCustomize property.
		/// </summary>
		AllowCustomize = 35,

		/// <summary>
		/// AllowDocking property.
		/// </summary>
		AllowDockTop = 36,

		/// <summary>
		/// AllowDocking property.
		/// </summary>
		AllowDockBottom = 37,

		/// <summary>
		/// AllowDocking property.
		/// </summary>
		AllowDockLeft = 38,

		/// <summary>
		/// AllowDocking property.
		/// </summary>
		AllowDockRight = 39,

		/// <summary>
		/// AllowFloating property.
		/// </summary>
		AllowFloating = 40,

		/// <summary>
		/// AllowHiding property.
		/// </summary>
		AllowHiding = 41,

		/// <summary>
		/// Gets/sets the BorderStyle when the toolbar is docked.
		/// </summary>
		BorderStyleDocked = 42,

		/// <summary>
		/// DockedAppearance property.
		/// </summary>
		DockedAppearance = 43,

		/// <summary>
		/// GrabHandleStyle property.
		/// </summary>
		GrabHandleStyle = 44,

		/// <summary>
		/// PaddingTop property.
		/// </summary>
		PaddingTop = 45,

		/// <summary>
		/// PaddingAfterToolGroup property.
		/// </summary>
		PaddingBottom = 46,

		/// <summary>
		/// PaddingLeft property.
		/// </summary>
		PaddingLeft = 47,

		/// <summary>
		/// PaddingRight property.
		/// </summary>
		PaddingRight = 48,

		/// <summary>
		/// CaptionPlacement property.
		/// </summary>
		CaptionPlacement = 49,

		/// <summary>
		/// ToolAppearance property.
		/// </summary>
		ToolAppearance = 50,

		/// <summary>
		/// ToolSpacing property.
		/// </summary>
		ToolSpacing = 51,

		/// <summary>
		/// EditAppearance property.
		/// </summary>
		EditAppearance = 52,

		/// <summary>
		/// FillEntireRow property.
		/// </summary>
		FillEntireRow = 53,

		/// <summary>
		/// FloatingAppearance property.
		/// </summary>
		FloatingAppearance = 54,

		/// <summary>
		/// OptionSets property.
		/// </summary>
		OptionSets = 56,

		/// <summary>
		/// AllowAllUp property.
		/// </summary>
		AllowAllUp = 57,

		/// <summary>
		/// Checked property.
		/// </summary>
		Checked = 58,

		/// <summary>
		/// OptionSets property.
		/// </summary>
		OptionSet = 59,

		/// <summary>
		/// IsSideStripVisible property.
		/// </summary>
		IsSideStripVisible = 60,

		/// <summary>
		/// SideStripText property.
		/// </summary>
		SideStripText = 61,

		/// <summary>
		/// SideStripWidth property.
		/// </summary>
		SideStripWidth = 62,

		/// <summary>
		/// SelectedToolAppearance property.
		/// </summary>
		SelectedToolAppearance = 63,

		/// <summary>
		/// SideStripAppearance property.
		/// </summary>
		SideStripAppearance = 64,

		/// <summary>
		/// Value property.
		/// </summary>
		Value = 65,

		/// <summary>
		/// ListToolItems property.
		/// </summary>
		ListToolItems = 66,

		/// <summary>
		/// DockWithinContainer property.
		/// </summary>
		DockWithinContainer = 67,

		/// <summary>
		/// MaxWidth property.
		/// </summary>
		MaxWidth = 68,

		/// <summary>
		/// MaxItemsToDisplay property.
		/// </summary>
		MaxItemsToDisplay = 69,

		/// <summary>
		/// MoreItemsText property.
		/// </summary>
		MoreItemsText = 70,

		/// <summary>
		/// Control property.
		/// </summary>
		Control = 71,

		/// <summary>
		/// Locked property.
		/// </summary>
		Locked = 73,			// private bool

		/// <summary>
		/// MaxLength property.
		/// </summary>
		MaxLength = 74,			// private int

		/// <summary>
		/// PasswordChar property.
		/// </summary>
		PasswordChar = 75,		// private char

		/// <summary>
		/// SelectionLength property.
		/// </summary>
		SelectionLength = 76,	// private int

		/// <summary>
		/// SelectionStart property.
		/// </summary>
		SelectionStart = 77,	// private int

		/// <summary>
		/// SelectedText property.
		/// </summary>
		SelectedText = 78,		// private string

		/// <summary>
		/// DropDownStyle property.
		/// </summary>
		DropDownStyle = 79,		// private DropDownListStyle

		/// <summary>
		/// SelectedIndex property.
		/// </summary>
		SelectedIndex = 80,		// private int

		/// <summary>
		/// SelectedItem property.
		/// </summary>
		SelectedItem = 81,		// private object

		/// <summary>
		/// ValueList property.
		/// </summary>
		ValueList = 82,			// private ValueList

		/// <summary>
		/// MruItems property.
		/// </summary>
		MruItems = 83,			// private ValueList

		/// <summary>
		/// Style property.
		/// </summary>
		Style = 84,

		/// <summary>
		/// Tool property.
		/// </summary>
		Tool = 85,

		/// <summary>
		/// FloatingToolbarFadeDelay property.
		/// </summary>
		FloatingToolbarFadeDelay = 86,

		/// <summary>
		/// ImageListSmall property.
		/// </summary>
		ImageListSmall = 87,

		/// <summary>
		/// ImageListLarge property.
		/// </summary>
		ImageListLarge = 88,

		/// <summary>
		/// ImageSizeLarge property.
		/// </summary>
		ImageSizeLarge = 89,

		/// <summary>
		/// ImageSizeSmall property.
		/// </summary>
		ImageSizeSmall = 90,

		/// <summary>
		/// LockToolbars property.
		/// </summary>
		LockToolbars = 91,

		/// <summary>
		/// MenuAnimationStyle property.
		/// </summary>
		MenuAnimationStyle = 92,

		/// <summary>
		/// ShowFullMenusDelay property.
		/// </summary>
		ShowFullMenusDelay = 93,

		/// <summary>
		/// ShowMenuShadows property.
		/// </summary>
		ShowMenuShadows  = 94,

		/// <summary>
		/// ShowQuickCustomizeButton property.
		/// </summary>
		ShowQuickCustomizeButton = 95,

		/// <summary>
		/// ShowShortcutsInToolTips property.
		/// </summary>
		ShowShortcutsInToolTips = 96,

		/// <summary>
		/// ShowToolTips property.
		/// </summary>
		ShowToolTips = 97,

		/// <summary>
		/// UseLargeImagesOnMenu property.
		/// </summary>
		UseLargeImagesOnMenu = 98,

		/// <summary>
		/// UseLargeImagesOnToolbar property.
		/// </summary>
		UseLargeImagesOnToolbar = 99,

		/// <summary>
		/// ToolDisplayStyle property.
		/// </summary>
		ToolDisplayStyle = 100,

		/// <summary>
		/// ImageTransparentColor property.
		/// </summary>
		ImageTransparentColor = 101,

		/// <summary>
		/// InstanceProps property.
		/// </summary>
		InstanceProps = 102,

		/// <summary>
		/// SharedProps property.
		/// </summary>
		SharedProps = 103,

		/// <summary>
		/// Priority property.
		/// </summary>
		Priority = 104,

		/// <summary>
		/// ToolbarSettings property.
		/// </summary>
		ToolbarSettings = 105,

		/// <summary>
		/// VerticalDisplayStyle property.
		/// </summary>
		VerticalDisplayStyle = 106,

		/// <summary>
		/// AlwaysShowFullMenus property.
		/// </summary>
		AlwaysShowFullMenus = 107,

		/// <summary>
		/// MenuItems property.
		/// </summary>
		MenuItems = 108,

		/// <summary>
		/// ShowFontNamesInFont property.
		/// </summary>
		ShowFontNamesInFont = 109,

		/// <summary>
		/// PopupStyle property.
		/// </summary>
		PopupStyle = 110,

		/// <summary>
		/// DropDownArrowStyle property.
		/// </summary>
		DropDownArrowStyle = 111,

		/// <summary>
		/// MenuDisplayStyle property.
		/// </summary>
		MenuDisplayStyle = 112,

		/// <summary>
		/// SelectedColor property.
		/// </summary>
		SelectedColor = 113,

		/// <summary>
		/// ReplaceableColor property.
		/// </summary>
		ReplaceableColor = 114,

		/// <summary>
		/// HotTrackAppearanceInMenu property.
		/// </summary>
		HotTrackAppearanceOnMenu = 115,

		/// <summary>
		/// HotTrackAppearanceInMenu property.
		/// </summary>
		HotTrackAppearanceOnToolbar = 116,

		/// <summary>
		/// Menu Settings.
		/// </summary>
		MenuSettings = 117,

		/// <summary>
		/// Appearance on Menu setting.
		/// </summary>
		AppearanceOnMenu = 118,

		/// <summary>
		/// Appearance on Toolbar setting.
		/// </summary>
		AppearanceOnToolbar = 119,

		/// <summary>
		/// HotTrackAppearanceInToolbar property.
		/// </summary>
		PressedAppearanceOnToolbar = 120,

		/// <summary>
		/// HotTrackAppearance property.
		/// </summary>
		PressedAppearance = 121,

		/// <summary>
		/// AllowMultipleInstances property.
		/// </summary>
		AllowMultipleInstances = 122,

		/// <summary>
		/// CustomizerCaption property.
		/// </summary>
		CustomizerCaption = 123,


        /// <summary>
        /// CanSetWidth property.
        /// </summary>
        CanSetWidth = 124,

        /// <summary>
        /// Caption property.
        /// </summary>
        Caption = 125,

        /// <summary>
        /// Appearances property.
        /// </summary>
        Appearances = 126,

		/// <summary>
		/// DisplayArrangeIconsCommand property.
		/// </summary>
		DisplayArrangeIconsCommand = 127,

		/// <summary>
		/// DisplayCascadeCommand property.
		/// </summary>
		DisplayCascadeCommand = 128,

		/// <summary>
		/// DisplayCloseWindowsCommand property.
		/// </summary>
		DisplayCloseWindowsCommand = 129,

		/// <summary>
		/// DisplayTileHorizontalCommand property.
		/// </summary>
		DisplayTileHorizontalCommand = 130,

		/// <summary>
		/// DisplayTileVerticalCommand property.
		/// </summary>
		DisplayTileVerticalCommand = 131,

		/// <summary>
		/// DisplayMinimizeCommand property.
		/// </summary>
		DisplayMinimizeCommand = 132,

		/// <summary>
		/// MergedTools property.
		/// </summary>
		MergedTools = 133,

		/// <summary>
		/// ListToolItem property.
		/// </summary>
		ListToolItem = 134,

		/// <summary>
		/// Mdi Mergeable property.
		/// </summary>
		MdiMergeable = 135,

		/// <summary>
		/// AppearancesSmall property.
		/// </summary>
		AppearancesSmall = 136,

		/// <summary>
		/// AppearancesLarge property.
		/// </summary>
		AppearancesLarge = 137,


    /// <summary>
    /// DisplayCheckmark property.
    /// </summary>
		DisplayCheckmark = 138,

        /// <summary>
        /// ShowInCustomizer property.
        /// </summary>
        ShowInCustomizer = 139,

        /// <summary>
        /// AutoComplete style property.
        /// </summary>
        AutoComplete = 140,

        /// <summary>
        /// CharacterCasing property.
        /// </summary>
        CharacterCasing = 141,

		/// <summary>
		/// Appearance property.
		/// </summary>
		IconAreaAppearance = 142,

		/// <summary>
		/// SelectedAppearance property.
		/// </summary>
		IconAreaExpandedAppearance = 143,

		/// <summary>
		/// SideStripImagePadding property.
		/// </summary>
		SideStripImagePadding = 144,

		/// <summary>
		/// Appearance property.
		/// </summary>
		DockAreaAppearance = 145,

		/// <summary>
		/// Appearance property.
		/// </summary>
		DockAreaVerticalAppearance = 146,

		/// <summary>
		/// RightAlignedMenus property.
		/// </summary>
		RightAlignedMenus = 147,

		/// <summary>
		/// Accessible name setting.
		/// </summary>
		AccessibleName = 148,

		/// <summary>
		/// Accessible description setting.
		/// </summary>
		AccessibleDescription = 148,

		/// <summary>
		/// Accessible role setting.
		/// </summary>
		AccessibleRole = 148,
    }

	/// <summary>
	/// Specifies what scroll option should be exposed.
	/// </summary>
	internal enum ScrollDirection
	{
        /// <summary>
        /// No scrolling.
        /// </summary>
        ScrollNone = 0,

        /// <summary>
        /// Scroll up.
        /// </summary>
        ScrollUp = 1,

        /// <summary>
        /// Scroll down.
        /// </summary>
        ScrollDown = 2
    }
}
