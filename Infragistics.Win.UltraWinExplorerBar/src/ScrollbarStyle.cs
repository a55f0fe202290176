namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// When the UltraExplorerBar shows its scroll bar.
	/// </summary>
	public enum ScrollbarStyle
	{
		/// <summary>Only when the groups do not fit.</summary>
		Automatic = 0,
		/// <summary>Always.</summary>
		Always = 1,
		/// <summary>Never.</summary>
		Never = 2,
	}
}
