namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Used to determine the order in which we will
	/// resolve references to appearance containers.
	/// We need to resolve it at the same time for
	/// all ultraexplorerbar elements or run the risk
	/// of having drawing problems because we have
	/// modified the appearancedata object and not reset it appropriately.
	/// </summary>
	internal enum NavigationOverflowButtonAppearanceResolutionPhase
	{
		/// <summary>
		/// The order here is the order of resolution. Each phase fills only the properties that
		/// earlier phases left unset.
		/// </summary>
		HotTrack = 0,
		Active = 1,
		Selected = 2,
		Button = 3,
		Control = 4,
		Final = 5
	}
}
