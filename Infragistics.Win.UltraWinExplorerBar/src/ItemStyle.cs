namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies the display style of a UltraExplorerBarItem in an UltraExplorerBarGroup.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="UltraExplorerBarItem.Style"/> property takes a value from this enumeration.</p>
	/// </remarks>
	/// <seealso cref="UltraExplorerBarItem.Style"/> 
	public enum ItemStyle
	{
		/// <summary>
		/// Specifies that the default display style should be used.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Specifies that item should be displayed as a button which when a mouse goes down on appears depressed and when the mouse
		/// is released appears raised.
		/// </summary>
		Button = 1,

		/// <summary>
		/// Specifies that item should be displayed as a state button which when a mouse goes down on appears depressed and when the mouse
		/// is released remains depressed.
		/// </summary>
		StateButton = 2,

		/// <summary>
		/// Specifies that item should be displayed as only a label.
		/// </summary>
		Label = 3,

		/// <summary>
		/// Specifies that item should be displayed as a separator.
		/// </summary>
		Separator = 4
	}
}
