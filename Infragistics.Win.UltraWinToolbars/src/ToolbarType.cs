namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Specifies the type of toolbar.
	/// </summary>
	internal enum ToolbarType
	{
		/// <summary>
		/// A normal toolbar.
		/// </summary>
		Standard		= 0,

		/// <summary>
		/// A toolbar based on menu items.
		/// </summary>
		Popup			= 1,

		/// <summary>
		/// A standard toolbar that was removed from its dock area.
		/// </summary>
		Tearaway		= 2
	}
}
