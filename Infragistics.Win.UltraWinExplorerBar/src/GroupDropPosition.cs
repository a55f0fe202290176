namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies the position of the group being moved relative to the target group when the group is dropped
	/// (and move operation succeeds).
	/// </summary>
	/// <remarks>
	/// <p class="body">The GroupDropPosition enumeration contains members that specify whether a group being
	/// dragged will be placed before or after the target group after a move completes.</p>
	/// </remarks>
	public enum GroupDropPosition
	{
		/// <summary>
		/// Specifies that the moved group will be placed before the target group.
		/// </summary>
		Before = 0,

		/// <summary>
		/// Specifies that the moved group will be placed after the target group.
		/// </summary>
		After = 1
	
	}
}
