namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The states of the explorer bar that key action mappings require or disallow; CurrentState combines them.
	/// </summary>
	[System.Flags]
	public enum UltraExplorerBarStates : long
	{
		/// <summary>No state</summary>
		None = 0,
		/// <summary>ActiveGroupExists</summary>
		ActiveGroupExists = 1L << 0,
		/// <summary>ActiveGroupExpanded</summary>
		ActiveGroupExpanded = 1L << 1,
		/// <summary>ActiveGroupIsFirstGroup</summary>
		ActiveGroupIsFirstGroup = 1L << 2,
		/// <summary>ActiveGroupIsLastGroup</summary>
		ActiveGroupIsLastGroup = 1L << 3,
		/// <summary>ActiveItemExists</summary>
		ActiveItemExists = 1L << 4,
		/// <summary>ActiveItemIsFirstItemInGroup</summary>
		ActiveItemIsFirstItemInGroup = 1L << 5,
		/// <summary>ActiveItemIsLastItemInGroup</summary>
		ActiveItemIsLastItemInGroup = 1L << 6,
		/// <summary>ActiveItemIsInLastGroup</summary>
		ActiveItemIsInLastGroup = 1L << 7,
		/// <summary>ActiveItemIsInFirstGroup</summary>
		ActiveItemIsInFirstGroup = 1L << 8,
		/// <summary>ActiveGroupOrItemExists</summary>
		ActiveGroupOrItemExists = 1L << 9,
		/// <summary>ActiveGroupOrItemIsFirst</summary>
		ActiveGroupOrItemIsFirst = 1L << 10,
		/// <summary>ActiveGroupOrItemIsLast</summary>
		ActiveGroupOrItemIsLast = 1L << 11,
		/// <summary>GroupPreceedingActiveGroupExpanded</summary>
		GroupPreceedingActiveGroupExpanded = 1L << 12,
		/// <summary>GroupPreceedingActiveItemGroupExpanded</summary>
		GroupPreceedingActiveItemGroupExpanded = 1L << 13,
		/// <summary>GroupPreceedingActiveGroupSelected</summary>
		GroupPreceedingActiveGroupSelected = 1L << 14,
		/// <summary>GroupFollowingActiveGroupExpanded</summary>
		GroupFollowingActiveGroupExpanded = 1L << 15,
		/// <summary>GroupFollowingActiveItemGroupExpanded</summary>
		GroupFollowingActiveItemGroupExpanded = 1L << 16,
		/// <summary>ListbarMode</summary>
		ListbarMode = 1L << 17,
		/// <summary>ExplorerBarMode</summary>
		ExplorerBarMode = 1L << 18,
		/// <summary>InEditMode</summary>
		InEditMode = 1L << 19,
		/// <summary>OutlookNavigationPaneMode</summary>
		OutlookNavigationPaneMode = 1L << 20,
		/// <summary>ActiveGroupIsSelected</summary>
		ActiveGroupIsSelected = 1L << 21,
		/// <summary>VisibleGroupExists</summary>
		VisibleGroupExists = 1L << 22,
		/// <summary>LastGroupIsSelected</summary>
		LastGroupIsSelected = 1L << 23,
		/// <summary>IsMultiColumn</summary>
		IsMultiColumn = 1L << 24,
		/// <summary>CanTabNextFromActiveGroupOrItem</summary>
		CanTabNextFromActiveGroupOrItem = 1L << 25,
		/// <summary>CanTabPreviousFromActiveGroupOrItem</summary>
		CanTabPreviousFromActiveGroupOrItem = 1L << 26,
		/// <summary>ActivateableGroupOrItemExists</summary>
		ActivateableGroupOrItemExists = 1L << 27,
		/// <summary>ActiveItemIsLastCurrentlyVisibleItemInGroup</summary>
		ActiveItemIsLastCurrentlyVisibleItemInGroup = 1L << 28,
		/// <summary>ActiveItemIsFirstCurrentlyVisibleItemInGroup</summary>
		ActiveItemIsFirstCurrentlyVisibleItemInGroup = 1L << 29,
		/// <summary>ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem</summary>
		ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem = 1L << 30,
		/// <summary>ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem</summary>
		ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem = 1L << 31,
		/// <summary>ActiveGroupOrItemIsEditable</summary>
		ActiveGroupOrItemIsEditable = 1L << 32,
		/// <summary>QuickCustomizeButtonActive</summary>
		QuickCustomizeButtonActive = 1L << 33,
		/// <summary>ActiveGroupInOverflowArea</summary>
		ActiveGroupInOverflowArea = 1L << 34,
		/// <summary>ActiveGroupIsFirstActivateableOverflowGroup</summary>
		ActiveGroupIsFirstActivateableOverflowGroup = 1L << 35,
		/// <summary>ActiveGroupIsLastActivateableGroup</summary>
		ActiveGroupIsLastActivateableGroup = 1L << 36,
	}
}
