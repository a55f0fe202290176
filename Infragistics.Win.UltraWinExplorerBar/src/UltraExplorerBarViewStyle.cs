namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The look in which the UltraExplorerBar is drawn.
	/// </summary>
	public enum UltraExplorerBarViewStyle
	{
		/// <summary>The default look for the style.</summary>
		Default = 0,
		/// <summary>A flat, classic look.</summary>
		Office2000 = 1,
		/// <summary>The XP look.</summary>
		XP = 2,
		/// <summary>The XP explorer bar look.</summary>
		XPExplorerBar = 3,
		/// <summary>The 2003 look, with gradients.</summary>
		Office2003 = 4,
	}
}
