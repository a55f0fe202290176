using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Used to group appearance properties by group 
	/// header appearance resolution phase.
	/// </summary>
	internal enum GroupHeaderAppearanceResolutionPhase
	{
		/// <summary>
		/// Lower values are resolved first, so the edit state takes precedence over the states that
		/// follow.
		/// </summary>
		Edit = 0,
		HotTrack = 1,
		Active = 2,
		Selected = 3,
		Header = 4,
		Control = 5,
		Final = 6,
	}
}
