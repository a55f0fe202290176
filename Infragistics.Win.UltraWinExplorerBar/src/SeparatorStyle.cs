namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The direction in which a separator item is drawn.
	/// </summary>
	public enum SeparatorStyle
	{
		/// <summary>The default for the group.</summary>
		Default = 0,
		/// <summary>A horizontal line.</summary>
		Horizontal = 1,
		/// <summary>A vertical line.</summary>
		Vertical = 2,
	}
}
