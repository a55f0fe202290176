namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The style of the UltraExplorerBar: how its groups are arranged and shown.
	/// </summary>
	public enum UltraExplorerBarStyle
	{
		/// <summary>Groups are stacked and expand or collapse in place.</summary>
		ExplorerBar = 0,
		/// <summary>One group at a time is selected and fills the area between the headers.</summary>
		Listbar = 1,
		/// <summary>Like the listbar, with items shown in the toolbox manner.</summary>
		Toolbox = 2,
		/// <summary>The selected group fills the pane above a stack of headers and a row of overflow buttons.</summary>
		OutlookNavigationPane = 3,
	}
}
