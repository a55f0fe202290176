using System.Windows.Forms;
using Infragistics.Shared;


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
	internal enum ItemAppearanceResolutionPhase
	{
		/// <summary>
		/// Earlier phases win. The edit and hot-track looks override the checked and item looks,
		/// which in turn override the group and control looks.
		/// </summary>
		Edit = 0,
		HotTrack = 1,
		Active = 2,
		Checked = 3,
		Item = 4,
		Group = 5,
		Control = 6,
		Final = 7,
	}
}
