namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The phases in which the appearance of a listbar scroll button is resolved.
	/// </summary>
	internal enum ScrollButtonAppearanceResolutionPhase
	{
		HotTrack = 0,
		ScrollButton = 1,
		Header = 2,
		Control = 3,
		Final = 4
	}
}
