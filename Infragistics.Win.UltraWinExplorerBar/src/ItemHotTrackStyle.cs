namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies the highlight style of a UltraExplorerBarItem.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="UltraExplorerBarItem.HotTrackStyle"/> property takes a value from this enumeration.</p>
	/// </remarks>
	/// <seealso cref="UltraExplorerBarItem.HotTrackStyle"/>
	public enum ItemHotTrackStyle
	{
		/// <summary>
		/// Specifies that the default item highlight style should be used.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Specifies that only the image of the item should be highlighted when the mouse hovers over the item.
		/// </summary>
		HighlightImage = 1,

		/// <summary>
		/// Specifies that only the text part of the item should be highlighted when the mouse hovers over the item.
		/// </summary>
		HighlightText = 2,

		/// <summary>
		/// Specifies that the whole item including its image and text should be highlighted when the mouse hovers over the item.
		/// </summary>
		HighlightEntireItem = 3,

		/// <summary>
		/// Specifies that no highlighting should be used in response to mouse hovering over the item.
		/// </summary>
		NoHighlight = 4
	}
}
