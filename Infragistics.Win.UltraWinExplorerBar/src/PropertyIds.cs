namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Identifies the properties of the explorer bar and its objects in property change notifications.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>AcceptsFocus</summary>
		AcceptsFocus,
		/// <summary>Active</summary>
		Active,
		/// <summary>ActiveAppearance</summary>
		ActiveAppearance,
		/// <summary>ActiveGroup</summary>
		ActiveGroup,
		/// <summary>ActiveHeaderAppearance</summary>
		ActiveHeaderAppearance,
		/// <summary>ActiveItem</summary>
		ActiveItem,
		/// <summary>AllowDrag</summary>
		AllowDrag,
		/// <summary>AllowDragCopy</summary>
		AllowDragCopy,
		/// <summary>AllowDragMove</summary>
		AllowDragMove,
		/// <summary>AllowEdit</summary>
		AllowEdit,
		/// <summary>AllowItemDrop</summary>
		AllowItemDrop,
		/// <summary>AllowItemUncheck</summary>
		AllowItemUncheck,
		/// <summary>AnimationEnabled</summary>
		AnimationEnabled,
		/// <summary>AnimationSpeed</summary>
		AnimationSpeed,
		/// <summary>Appearance</summary>
		Appearance,
		/// <summary>Appearances</summary>
		Appearances,
		/// <summary>AppearancesLarge</summary>
		AppearancesLarge,
		/// <summary>AppearancesSmall</summary>
		AppearancesSmall,
		/// <summary>BorderStyle</summary>
		BorderStyle,
		/// <summary>BorderStyleItemArea</summary>
		BorderStyleItemArea,
		/// <summary>Checked</summary>
		Checked,
		/// <summary>CheckedAppearance</summary>
		CheckedAppearance,
		/// <summary>CheckedItem</summary>
		CheckedItem,
		/// <summary>ColumnCount</summary>
		ColumnCount,
		/// <summary>ColumnSpacing</summary>
		ColumnSpacing,
		/// <summary>ColumnsSpanned</summary>
		ColumnsSpanned,
		/// <summary>ContainerHeight</summary>
		ContainerHeight,
		/// <summary>EditAppearance</summary>
		EditAppearance,
		/// <summary>Editor</summary>
		Editor,
		/// <summary>EditorControl</summary>
		EditorControl,
		/// <summary>Enabled</summary>
		Enabled,
		/// <summary>Expanded</summary>
		Expanded,
		/// <summary>GroupSettings</summary>
		GroupSettings,
		/// <summary>GroupSpacing</summary>
		GroupSpacing,
		/// <summary>Groups</summary>
		Groups,
		/// <summary>HeaderAppearance</summary>
		HeaderAppearance,
		/// <summary>HeaderButtonStyle</summary>
		HeaderButtonStyle,
		/// <summary>HeaderHotTrackAppearance</summary>
		HeaderHotTrackAppearance,
		/// <summary>HeaderVisible</summary>
		HeaderVisible,
		/// <summary>Height</summary>
		Height,
		/// <summary>HotTrackAppearance</summary>
		HotTrackAppearance,
		/// <summary>HotTrackBorderStyle</summary>
		HotTrackBorderStyle,
		/// <summary>HotTrackStyle</summary>
		HotTrackStyle,
		/// <summary>HotTracking</summary>
		HotTracking,
		/// <summary>ImageListLarge</summary>
		ImageListLarge,
		/// <summary>ImageListSmall</summary>
		ImageListSmall,
		/// <summary>ImageSizeLarge</summary>
		ImageSizeLarge,
		/// <summary>ImageSizeSmall</summary>
		ImageSizeSmall,
		/// <summary>ImageTransparentColor</summary>
		ImageTransparentColor,
		/// <summary>Indent</summary>
		Indent,
		/// <summary>ItemAreaAppearance</summary>
		ItemAreaAppearance,
		/// <summary>ItemAreaInnerMargins</summary>
		ItemAreaInnerMargins,
		/// <summary>ItemAreaOuterMargins</summary>
		ItemAreaOuterMargins,
		/// <summary>ItemSettings</summary>
		ItemSettings,
		/// <summary>ItemSort</summary>
		ItemSort,
		/// <summary>ItemSortComparer</summary>
		ItemSortComparer,
		/// <summary>Items</summary>
		Items,
		/// <summary>Margins</summary>
		Margins,
		/// <summary>MaxLines</summary>
		MaxLines,
		/// <summary>NavigationAllowGroupReorder</summary>
		NavigationAllowGroupReorder,
		/// <summary>NavigationAllowHide</summary>
		NavigationAllowHide,
		/// <summary>NavigationCurrentGroupAreaHeaderVisible</summary>
		NavigationCurrentGroupAreaHeaderVisible,
		/// <summary>NavigationCurrentGroupAreaMinHeight</summary>
		NavigationCurrentGroupAreaMinHeight,
		/// <summary>NavigationMaxGroupHeaders</summary>
		NavigationMaxGroupHeaders,
		/// <summary>NavigationOverflowButtonAppearance</summary>
		NavigationOverflowButtonAppearance,
		/// <summary>NavigationOverflowButtonAreaAppearance</summary>
		NavigationOverflowButtonAreaAppearance,
		/// <summary>NavigationOverflowButtonHotTrackAppearance</summary>
		NavigationOverflowButtonHotTrackAppearance,
		/// <summary>NavigationOverflowButtonSelectedAppearance</summary>
		NavigationOverflowButtonSelectedAppearance,
		/// <summary>NavigationPaneHeaderAppearance</summary>
		NavigationPaneHeaderAppearance,
		/// <summary>NavigationSplitterAppearance</summary>
		NavigationSplitterAppearance,
		/// <summary>ReserveImageSpace</summary>
		ReserveImageSpace,
		/// <summary>ScrollBarLook</summary>
		ScrollBarLook,
		/// <summary>ScrollButtonAppearance</summary>
		ScrollButtonAppearance,
		/// <summary>ScrollButtonHotTrackAppearance</summary>
		ScrollButtonHotTrackAppearance,
		/// <summary>Scrollbars</summary>
		Scrollbars,
		/// <summary>Selected</summary>
		Selected,
		/// <summary>SelectedAppearance</summary>
		SelectedAppearance,
		/// <summary>SelectedGroup</summary>
		SelectedGroup,
		/// <summary>SelectedHeaderAppearance</summary>
		SelectedHeaderAppearance,
		/// <summary>SeparatorStyle</summary>
		SeparatorStyle,
		/// <summary>Settings</summary>
		Settings,
		/// <summary>ShowDefaultContextMenu</summary>
		ShowDefaultContextMenu,
		/// <summary>ShowExpansionIndicator</summary>
		ShowExpansionIndicator,
		/// <summary>ShowToolTips</summary>
		ShowToolTips,
		/// <summary>StateButtonCheckStyle</summary>
		StateButtonCheckStyle,
		/// <summary>Style</summary>
		Style,
		/// <summary>Text</summary>
		Text,
		/// <summary>ToolTipText</summary>
		ToolTipText,
		/// <summary>UseDefaultImage</summary>
		UseDefaultImage,
		/// <summary>UseLargeGroupHeaderImages</summary>
		UseLargeGroupHeaderImages,
		/// <summary>UseLargeNavigationOverflowButtonImages</summary>
		UseLargeNavigationOverflowButtonImages,
		/// <summary>UseMnemonics</summary>
		UseMnemonics,
		/// <summary>ViewStyle</summary>
		ViewStyle,
		/// <summary>Visible</summary>
		Visible,
	}
}
