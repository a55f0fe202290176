namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// A value that indicates which property of an object has changed.
    /// </summary>
	public enum UltraTabControlPropertyId
	{
		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.AllowMoving"/> property.
		/// </summary>
		AllowMoving = 1,

        /// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.AllowTabMoving"/> property.
		/// </summary>
		AllowTabMoving = 2,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.Appearance"/> property.
		/// </summary>
		Appearance = 3,

        /// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.Appearances"/> property.
		/// </summary>
		Appearances = 4,

        /// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.DataMember"/> property.
		/// </summary>
		DataMember = 5,

        /// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.DataSource"/> property.
		/// </summary>
		DataSource = 6,

        /// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.Enabled"/> property.
		/// </summary>
		Enabled = 7,
        
        /// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.ExcludedSharedControls"/> property.
		/// </summary>
		ExcludedSharedControls = 8,		
		
        /// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.HotTrack"/> property.
		/// </summary>
		HotTrack = 9,
		
		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.HotTrackAppearance"/> property.
		/// </summary>
		HotTrackAppearance = 10,
		
		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.Key"/> property.
		/// </summary>
		Key = 11,
		
		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.ImageList"/> property.
		/// </summary>
		ImageList = 12,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.ImageSize"/> property.
		/// </summary>
		ImageSize = 13,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.ImageTransparentColor"/> property.
		/// </summary>
		ImageTransparentColor = 14,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.MaxVisibleTabRows"/> property.
		/// </summary>
		MaxVisibleTabRows = 15,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.MultiRowSelectionStyle"/> property.
		/// </summary>
		MultiRowSelectionStyle = 16,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.ScrollTrackExtent"/> property.
		/// </summary>
		ScrollTrackExtent = 17,
		
		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.ScrollButtonTypes"/> property.
		/// </summary>
		ScrollButtonTypes = 18,
		
		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.SelectedAppearance"/> property.
		/// </summary>
		SelectedAppearance = 19,
		
		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.SelectedTabAppearance"/> property.
		/// </summary>
		SelectedTabAppearance = 20,
		
		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.SharedControls"/> property.
		/// </summary>
		SharedControls = 21,
		
		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.ShowToolTips"/> property.
		/// </summary>
		ShowToolTips = 22,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.Style"/> property.
		/// </summary>
		Style = 23,
		
		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.TabKeyMember"/> property.
		/// </summary>
		TabKeyMember = 24,
		
		/// <summary>
		/// Indicates the TabLayoutStyle property.
		/// </summary>
		TabLayoutStyle = 25,
		
		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.TabOrientation"/> property.
		/// </summary>
		TabOrientation = 26,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.TabPadding"/> property.
		/// </summary>
		TabPadding = 27,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.TabPageMargins"/> property.
		/// </summary>
		TabPageMargins = 28,
    		
		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.Tabs"/> property.
		/// </summary>
		Tabs = 29,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.TabPageSize"/> property.
		/// </summary>
		TabPageSize = 30,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.TabSize"/> property.
		/// </summary>
		TabSize = 31,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.TabTextMember"/> property.
		/// </summary>
		TabTextMember = 32,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.Text"/> property.
		/// </summary>
		Text = 33,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.TextOrientation"/> property.
		/// </summary>
		TextOrientation = 34,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.ToolTipText"/> property.
		/// </summary>
		ToolTipText = 35,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.ToolTipTextMember"/> property.
		/// </summary>
		ToolTipTextMember = 36,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.UseMnemonics"/> property.
		/// </summary>
		UseMnemonics = 37,

		/// <summary>
		/// Indicates the <see cref="UltraWinTabControl.UltraTabControlBase.Visible"/> property.
		/// </summary>
		Visible = 38,

        /// <summary>
        /// Indicates the SortDirection property.
        /// </summary>
		SortDirection = 39,

        /// <summary>
        /// Indicates the SortMember property.
        /// </summary>
		SortMember = 40,

        /// <summary>
        /// Indicates the FixedWidth property.
        /// </summary>
		FixedWidth = 41,

        /// <summary>
        /// Indicates the MaxTabWidth property.
        /// </summary>
		MaxTabWidth = 42,

        /// <summary>
        /// Indicates the AutoSelect property.
        /// </summary>
		AutoSelect = 43,

        /// <summary>
        /// Indicates the AutoSelectDelay property.
        /// </summary>
		AutoSelectDelay = 44,

        /// <summary>
        /// Indicates the ScrollButtons property.
        /// </summary>
		ScrollButtons = 45,

        /// <summary>
        /// Indicates the TabsPerRow property.
        /// </summary>
		TabsPerRow = 46,

        /// <summary>
        /// Indicates the InterRowSpacing property.
        /// </summary>
		InterRowSpacing = 47,

        /// <summary>
        /// Indicates the InterTabSpacing property.
        /// </summary>
		InterTabSpacing = 48,

        /// <summary>
        /// Indicates the ScaleImages property.
        /// </summary>
		ScaleImages = 49,

        /// <summary>
        /// Indicates the ScrollButtonStyle property.
        /// </summary>
		ScrollButtonStyle = 50,
		
        /// <summary>
        /// Indicates the ShowButtonSeparators property.
        /// </summary>
		ShowButtonSeparators = 51,
		
        /// <summary>
        /// Indicates the TabButtonStyle property.
        /// </summary>
		TabButtonStyle = 52,
		
        /// <summary>
        /// Indicates the NavigationStyle property.
        /// </summary>
		NavigationStyle = 53,

		/// <summary>
		/// Indicates the ActiveAppearance property.
		/// </summary>
		ActiveAppearance = 54,

		/// <summary>
		/// Indicates the ActiveTabAppearance property.
		/// </summary>
		ActiveTabAppearance = 55,

		/// <summary>
		/// Indicates the ScrollArrowStyle property.
		/// </summary>
		ScrollArrowStyle = 56,

		/// <summary>
		/// Indicates the MinTabWidth property.
		/// </summary>
		MinTabWidth = 57,

		/// <summary>
		/// Indicates the ScrollButtonAppearance property.
		/// </summary>
		ScrollButtonAppearance = 58,

		/// <summary>
		/// Indicates the ScrollTrackAppearance property.
		/// </summary>
		ScrollTrackAppearance = 59,

		/// <summary>
		/// Indicates the TabHeaderAreaAppearance property.
		/// </summary>
		TabHeaderAreaAppearance = 60,

		/// <summary>
		/// Indicates the ClientAreaAppearance property.
		/// </summary>
		ClientAreaAppearance = 61,
	}
}
