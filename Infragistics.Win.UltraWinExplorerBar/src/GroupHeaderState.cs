using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Used to determine whether a group header gets more than 
	/// one look in its state and therefore 
	/// to determine how many times we need to
	/// call DrawBorders and DrawImageAndText
	/// </summary>
	internal enum GroupHeaderState
	{
		/// <summary>
		/// Each state listed here may add one more drawing pass for borders, image and text.
		/// </summary>
		HotTracking = 0,
		Active = 1,
		Selected = 2,
	}
}
