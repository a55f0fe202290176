namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Defines possible styles for rendering a MdiWindowListCommand.
	/// </summary>
	public enum MdiWindowListCommandDisplayStyle
	{
		/// <summary>
		/// Indicates that the window list tool isn't visible .
		/// </summary>
		Hide = 0,

		/// <summary>
		/// Indicates that the toolbars manager should display a MDI child form list below        
		/// the separator defined by this command on pop-up menus. The list will be automatically
		/// populate with the names of the open MDI child windows.
		/// </summary>
		DisplayOnMenu = 1,

		/// <summary>
		/// Indicates that the toolbars manager should display the full window list command dialog
		/// displaying a window list with this style.
		///  The list will be automatically populate with the file name 
		/// and path for MDI child windows.
		/// </summary>
		DisplayOnDialog = 2,

		/// <summary>
		/// Indicates that the tool should be displayed on pop-up menu and the window list
		/// dialog.
		/// </summary>
		DisplayOnMenuAndDialog = 3
	}
}
