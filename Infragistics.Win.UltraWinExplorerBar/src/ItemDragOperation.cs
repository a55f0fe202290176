using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies the drag state of the mouse with respect
	/// to dragging items across and within groups.
	/// </summary>
	internal enum ItemDragOperation
	{
		/// <summary>
		/// NotDragging must stay 0 so that the default value means no drag is in progress.
		/// </summary>
		NotDragging = 0,
		Move = 1,
		Copy = 2
	}
}
