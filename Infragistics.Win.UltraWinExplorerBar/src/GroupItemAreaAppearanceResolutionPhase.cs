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
	internal enum GroupItemAreaAppearanceResolutionPhase
	{
		/// <summary>
		/// The order here is the order of resolution. SetAppearance* never overwrites a value that
		/// an earlier phase has already set.
		/// </summary>
		HotTrack = 0,
		Active = 1,
		Selected = 2,
		ItemArea = 3,
		Group = 4,
		Control = 5,
		Final = 6,
	}
}
