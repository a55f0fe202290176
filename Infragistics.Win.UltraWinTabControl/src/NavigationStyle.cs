namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Enumerator for evaluating desired tab switch style value.
	/// </summary>
	public enum NavigationStyle
	{
		/// <summary>
		/// Default. The active tab will become selected when the user clicks it.
		/// </summary>
		Default = 0,
		/// <summary>
		/// The active tab will become selected when the user clicks it.
		/// </summary>
		Activate = 1,
		/// <summary>
		/// Activating a tab will also change the SelectedTab (read the tab when it's active).
		/// </summary>
		AutoSelect = 2
	}
}
