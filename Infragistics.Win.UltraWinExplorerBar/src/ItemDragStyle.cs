namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies whether UltraExplorerBarGroup objects support dragging its UltraExplorerBarItem objects within the same group
	/// or accross groups.
	/// </summary>
	/// <remarks>
	/// <p class="body">The ItemDragStyle enumeration contains members that specify whether items may be dragged
	/// and dropped, and whether they may be dropped within the same group only or in other groups as well.
	/// </p>
	/// </remarks>
	public enum ItemDragStyle
	{
		/// <summary>
		/// Specifies that the default drag style should be used.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Specifies that no dragging/dropping is allowed.
		/// </summary>
		None = 1,

		/// <summary>
		/// Specifies that dragging/dropping is only allowed within the same group.
		/// </summary>
		WithinGroupOnly = 2,

		/// <summary>
		/// Specifies that dragging/dropping is allowed within the same group or to another group.
		/// </summary>
		WithinAndAcrossGroups = 3
	}

}
