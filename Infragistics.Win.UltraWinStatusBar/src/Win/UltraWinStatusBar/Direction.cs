namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Specifies the direction in which a Marquee panel scrolls its text.
	/// </summary>
	/// <remarks>These values are used by the <see cref="PanelStyle"/> Marquee.</remarks>
	public enum Direction
	{
		/// <summary>
		/// The text displayed in the panel is scrolled from
		/// left to right (the value is LeftToRight).
		/// </summary>
		LeftToRight = 0,

		/// <summary>
		/// The text displayed in the panel is scrolled from
		/// right to left (the value is RightToLeft).
		/// </summary>
		RightToLeft = 1,

		/// <summary>
		/// The text displayed in the panel is scrolled from
		/// top to bottom (the value is TopToBottom).
		/// </summary>
		TopToBottom = 2,

		/// <summary>
		/// The text displayed in the panel is scrolled from
		/// bottom to top (the value is BottomToTop).
		/// </summary>
		BottomToTop = 3
	}
}
