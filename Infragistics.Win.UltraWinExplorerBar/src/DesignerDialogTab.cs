namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies the property tab to show first for UltraExplorerBarDesignerDialog.
	/// </summary>
	enum DesignerDialogTab
	{
		/// <summary>
		/// Default tab
		/// </summary>
		Default = 0,

		/// <summary>
		/// Control Style tab
		/// </summary>
		ControlStyle,

		/// <summary>
		/// Groups And Items tab
		/// </summary>
		GroupsAndItems,

		/// <summary>
		/// Spacing And Margins tab
		/// </summary>
		SpacingAndMargins,

		/// <summary>
		/// Load-Save Layout tab
		/// </summary>
		LoadSaveLayout,

		/// <summary>
		/// Import Listbar Layout tab
		/// </summary>
		ImportListbar
	}
}
