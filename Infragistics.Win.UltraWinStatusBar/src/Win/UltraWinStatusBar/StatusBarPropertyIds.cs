namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Property identifiers for UltraStatusBar
	/// </summary>
	public enum StatusBarPropertyIds
	{
		/// <summary>
		/// Appearance property id
		/// </summary>
		Appearance,
		/// <summary>
		/// BorderStyle property id
		/// </summary>
		BorderStyle,
		/// <summary>
		/// BorderStylePanel property id
		/// </summary>
		BorderStylePanel,
		/// <summary>
		/// Text property id
		/// </summary>
		Text,
		/// <summary>
		/// PanelAppearance property id
		/// </summary>
		PanelAppearance,
		/// <summary>
		/// ResizeStyle property id
		/// </summary>
		ResizeStyle,
		/// <summary>
		/// PanelsVisible property id
		/// </summary>
		PanelsVisible,
		/// <summary>
		/// SizeGripVisible property id
		/// </summary>
		SizeGripVisible,
		/// <summary>
		/// ButtonStyle property id
		/// </summary>
		ButtonStyle,
		/// <summary>
		/// Panels property id
		/// </summary>
		Panels,
		/// <summary>
		/// Panel property id
		/// </summary>
		Panel,
		/// <summary>
		/// Width property id
		/// </summary>
		Width,
		/// <summary>
		/// MinWidth property id
		/// </summary>
		MinWidth,
		/// <summary>
		/// ToolTipText property id
		/// </summary>
		ToolTipText,
		/// <summary>
		/// Style property id
		/// </summary>
		Style,
		/// <summary>
		/// Control property id
		/// </summary>
		Control,
		/// <summary>
		/// Enabled property id
		/// </summary>
		Enabled,
		/// <summary>
		/// Visible property id
		/// </summary>
		Visible,
		/// <summary>
		/// SizingMode property id
		/// </summary>
		SizingMode,
		/// <summary>
		/// ImageList property id
		/// </summary>
		ImageList,
		/// <summary>
		/// DateTimeFormat property id
		/// </summary>
		DateTimeFormat,
		/// <summary>
		/// ScaleImages property id
		/// </summary>
		ScaleImages,
		/// <summary>
		/// MarqueeStyle property id
		/// </summary>
		MarqueeStyle,
		/// <summary>
		/// Direction property id
		/// </summary>
		Direction,
		/// <summary>
		/// ScrollAmount property id
		/// </summary>
		ScrollAmount,
		/// <summary>
		/// Delay property id
		/// </summary>
		Delay,
		/// <summary>
		/// InterPanelSpacing property id
		/// </summary>
		InterPanelSpacing,
		/// <summary>
		/// ScaledImageSize property id
		/// </summary>
		ScaledImageSize,
		/// <summary>
		/// ProgressBarInfo property id
		/// </summary>
		ProgressBarInfo,
		/// <summary>
		/// CursorPositionFormat property id
		/// </summary>
		CursorPositionFormat,
		/// <summary>
		/// CharacterPositionFormat property id
		/// </summary>
		CharacterPositionFormat,

		/// <summary>
		/// The identifiers from here on have no explicit values, so each takes its position in the
		/// list. Append new ones at the end; inserting or reordering would shift every following
		/// value.
		/// </summary>
		Left,
		Right,
		Top,
		Bottom,
		Padding,

		/// <summary>
		/// Key identifies a panel by key, separate from its position, which is reported through
		/// Index.
		/// </summary>
		Key,

        /// <summary>
        /// The OnText, OffText and DisplayStyle identifiers pair with the StateButton and KeyState
        /// panel settings.
        /// </summary>
        OnText,
		OffText,
		DisplayStyle,
		KeyStateInfo,
		ShowToolTips,

		Index,

		/// <summary>
		/// Checked and KeyStateToggled are separate identifiers, so a listener can tell a button's
		/// checked state from a key's toggle state.
		/// </summary>
		Checked,
		KeyStateToggled,

		Appearances,

		/// <summary>
		/// The identifiers from here to the end are still implicit, so the same rule applies: new
		/// values go after MarqueeInfo.
		/// </summary>
		ImageTransparentColor,
		
		UseMnemonic,
		WrapText,
		FormatInfo,
		MarqueeInfo
	}
}
