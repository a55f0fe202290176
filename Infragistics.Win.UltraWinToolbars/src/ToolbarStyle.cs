namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Specifies the look of the ToolbarsManager and its associated tools.
	/// </summary>
	public enum ToolbarStyle
	{
		/// <summary>
		/// Specifies that the Toolbar should appear in the same way as a Microsoft Office XP toolbar.
		/// </summary>
		OfficeXP		= 0,

		/// <summary>
		/// Specifies that the Toolbar should appear in the same way as a Microsoft Office 2000 toolbar.
		/// </summary>
		Office2000		= 1,

		/// <summary>
		/// Specifies that the Toolbar should appear in the same way as a Microsoft Office 2003 toolbar.
		/// </summary>
		Office2003		= 2,
	}
}
