namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies the area of the UltraExplorerBar control.
	/// </summary>
	/// <remarks>
	/// <p class="body">The ClickArea enumeration contains members that specify the various areas that the mouse
	/// may hit test to while over an UltraExplorerBar control. Programmatically performing
	/// hit testing on an UltraExplorerBar control is useful for determining what the user is currently clicking 
	/// on and for determining whether to take some action.
	/// </p>
	/// </remarks>
	public enum ClickArea
	{
		/// <summary>
		/// No part of the UltraExplorerBar control is involved.
		/// </summary>
		Other = 3,

		/// <summary>
		/// The mouse is over the group header area.
		/// </summary>
		GroupHeader = 0,

		/// <summary>
		/// The mouse is over the item area of the group, but not over the item itself.
		/// </summary>
		GroupItemArea = 1,

		/// <summary>
		/// The mouse is over the item.
		/// </summary>
		Item = 2
	}
}
