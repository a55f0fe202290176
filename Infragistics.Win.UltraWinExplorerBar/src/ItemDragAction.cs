using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies the action associated with a drag and drop operation.
	/// </summary>
	/// <remarks>
	/// <p class="body">The ItemDragAction enumeration contains members that specify whether items being dragged
	/// are moved or copied when they are dropped. Specifically you will use the values of this enumeration with the 
	/// <see cref="ItemDragOverEventArgs.Action"/> property in handlers of the <see cref="UltraExplorerBar.ItemDragOver"/> event.
	/// </p>
	/// </remarks>
	public enum ItemDragAction
	{
		/// <summary>
		/// Specifies that items being dragged and dropped will be copied to the new location.
		/// </summary>
		Copy = 0,

		/// <summary>
		/// Specifies that items being dragged and dropped will be moved to the new location.
		/// </summary>
		Move = 1,
	}
}
