namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies the type of load-save layout dialog box.
	/// </summary>
	internal enum LoadSaveDialogType
	{
		/// <summary>
		/// Load layout dialog
		/// </summary>
		Load = 0,

		/// <summary>
		/// Save layout dialog
		/// </summary>
		Save
	}
}
