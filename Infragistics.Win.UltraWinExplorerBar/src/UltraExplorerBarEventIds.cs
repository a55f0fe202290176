namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Identifies the events of the UltraExplorerBar. The values index the event manager's flags and its
	/// before and after event lists.
	/// </summary>
	public enum UltraExplorerBarEventIds
	{
		/// <summary>MouseEnterElement</summary>
		MouseEnterElement = 0,
		/// <summary>MouseLeaveElement</summary>
		MouseLeaveElement = 1,
		/// <summary>ActiveGroupChanging</summary>
		ActiveGroupChanging = 2,
		/// <summary>ActiveGroupChanged</summary>
		ActiveGroupChanged = 3,
		/// <summary>ActiveItemChanging</summary>
		ActiveItemChanging = 4,
		/// <summary>ActiveItemChanged</summary>
		ActiveItemChanged = 5,
		/// <summary>ContextMenuInitializing</summary>
		ContextMenuInitializing = 6,
		/// <summary>GroupAdding</summary>
		GroupAdding = 7,
		/// <summary>GroupAdded</summary>
		GroupAdded = 8,
		/// <summary>GroupClick</summary>
		GroupClick = 9,
		/// <summary>GroupCollapsing</summary>
		GroupCollapsing = 10,
		/// <summary>GroupCollapsed</summary>
		GroupCollapsed = 11,
		/// <summary>GroupDragging</summary>
		GroupDragging = 12,
		/// <summary>ItemClick</summary>
		ItemClick = 13,
		/// <summary>GroupDropped</summary>
		GroupDropped = 14,
		/// <summary>GroupEnteringEditMode</summary>
		GroupEnteringEditMode = 15,
		/// <summary>GroupExitedEditMode</summary>
		GroupExitedEditMode = 16,
		/// <summary>GroupExpanding</summary>
		GroupExpanding = 17,
		/// <summary>GroupExpanded</summary>
		GroupExpanded = 18,
		/// <summary>GroupRemoving</summary>
		GroupRemoving = 19,
		/// <summary>GroupRemoved</summary>
		GroupRemoved = 20,
		/// <summary>ItemAdding</summary>
		ItemAdding = 21,
		/// <summary>ItemAdded</summary>
		ItemAdded = 22,
		/// <summary>ItemCheckStateChanging</summary>
		ItemCheckStateChanging = 23,
		/// <summary>ItemCheckStateChanged</summary>
		ItemCheckStateChanged = 24,
		/// <summary>ItemDoubleClick</summary>
		ItemDoubleClick = 25,
		/// <summary>GroupDragOver</summary>
		GroupDragOver = 26,
		/// <summary>ItemDragging</summary>
		ItemDragging = 27,
		/// <summary>ItemDragOver</summary>
		ItemDragOver = 28,
		/// <summary>ItemDropped</summary>
		ItemDropped = 29,
		/// <summary>ItemEnteringEditMode</summary>
		ItemEnteringEditMode = 30,
		/// <summary>ItemExitedEditMode</summary>
		ItemExitedEditMode = 31,
		/// <summary>ItemRemoving</summary>
		ItemRemoving = 32,
		/// <summary>ItemRemoved</summary>
		ItemRemoved = 33,
		/// <summary>OpenInNewWindow</summary>
		OpenInNewWindow = 34,
		/// <summary>SelectedGroupChanged</summary>
		SelectedGroupChanged = 35,
		/// <summary>GroupEnteredEditMode</summary>
		GroupEnteredEditMode = 36,
		/// <summary>GroupExitingEditMode</summary>
		GroupExitingEditMode = 37,
		/// <summary>ItemEnteredEditMode</summary>
		ItemEnteredEditMode = 38,
		/// <summary>ItemExitingEditMode</summary>
		ItemExitingEditMode = 39,
		/// <summary>NavigationContextMenuInitializing</summary>
		NavigationContextMenuInitializing = 40,
		/// <summary>NavigationOptionsDialogDisplaying</summary>
		NavigationOptionsDialogDisplaying = 41,
		/// <summary>SelectedGroupChanging</summary>
		SelectedGroupChanging = 42,
	}
}
