namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Specifies how text moves across the panel.
	/// </summary>
	/// <remarks>
	/// These values are used by the <see cref="PanelStyle"/> Marquee.
	/// </remarks>
	public enum MarqueeStyle
	{
		/// <summary>
		/// The text will move across the panel.  When the text reaches the end of the panel,
		/// it will start from the beginning of the panel again.
		/// </summary>
		Scrolling = 0,

		/// <summary>
		/// The text will move across the panel.  When the text reaches the end of the panel,
		/// it will start from the beginning of the panel again.
		/// </summary>
		Sliding = 1,

		/// <summary>
		/// The text will move across the panel and will bounce off of the edges of the panel.
		/// </summary>
		Bouncing = 2,

		/// <summary>
		/// The text will scroll across the panel and will maintain spacing between the text
		/// and any edges it bounces off of.
		/// </summary>
		Typing = 3,

		/// <summary>
		/// The text is not scrolled.
		/// </summary>
		Flashing = 4
	}
}
