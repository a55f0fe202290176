namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The actions that the key action mappings of the explorer bar perform.
	/// </summary>
	public enum UltraExplorerBarAction
	{
		/// <summary>ActivateFirstGroup</summary>
		ActivateFirstGroup,
		/// <summary>ActivateFirstItemInActiveGroup</summary>
		ActivateFirstItemInActiveGroup,
		/// <summary>ActivateFirstItemInFirstGroup</summary>
		ActivateFirstItemInFirstGroup,
		/// <summary>ActivateFirstItemInNextGroup</summary>
		ActivateFirstItemInNextGroup,
		/// <summary>ActivateFirstItemInPreviousGroup</summary>
		ActivateFirstItemInPreviousGroup,
		/// <summary>ActivateFirstItemInSameGroup</summary>
		ActivateFirstItemInSameGroup,
		/// <summary>ActivateGroupContainingActiveItem</summary>
		ActivateGroupContainingActiveItem,
		/// <summary>ActivateLastGroup</summary>
		ActivateLastGroup,
		/// <summary>ActivateLastItemInActiveGroup</summary>
		ActivateLastItemInActiveGroup,
		/// <summary>ActivateLastItemInLastGroup</summary>
		ActivateLastItemInLastGroup,
		/// <summary>ActivateLastItemInNextGroup</summary>
		ActivateLastItemInNextGroup,
		/// <summary>ActivateLastItemInPreviousGroup</summary>
		ActivateLastItemInPreviousGroup,
		/// <summary>ActivateLastItemInSameGroup</summary>
		ActivateLastItemInSameGroup,
		/// <summary>ActivateNextGroup</summary>
		ActivateNextGroup,
		/// <summary>ActivateNextGroupOrItem</summary>
		ActivateNextGroupOrItem,
		/// <summary>ActivateNextItem</summary>
		ActivateNextItem,
		/// <summary>ActivatePreviousGroup</summary>
		ActivatePreviousGroup,
		/// <summary>ActivatePreviousGroupOrItem</summary>
		ActivatePreviousGroupOrItem,
		/// <summary>ActivatePreviousItem</summary>
		ActivatePreviousItem,
		/// <summary>ActivateQuickCustomizeButton</summary>
		ActivateQuickCustomizeButton,
		/// <summary>ActivateFirstGroupOrItem</summary>
		ActivateFirstGroupOrItem,
		/// <summary>ActivateLastGroupOrItem</summary>
		ActivateLastGroupOrItem,
		/// <summary>ActivateFirstCurrentlyVisibleGroupOrItem</summary>
		ActivateFirstCurrentlyVisibleGroupOrItem,
		/// <summary>ActivateLastCurrentlyVisibleGroupOrItem</summary>
		ActivateLastCurrentlyVisibleGroupOrItem,
		/// <summary>TabNextFromActiveGroupOrItem</summary>
		TabNextFromActiveGroupOrItem,
		/// <summary>TabPreviousFromActiveGroupOrItem</summary>
		TabPreviousFromActiveGroupOrItem,
		/// <summary>ClickActiveGroup</summary>
		ClickActiveGroup,
		/// <summary>ClickActiveItem</summary>
		ClickActiveItem,
		/// <summary>EditActiveGroup</summary>
		EditActiveGroup,
		/// <summary>EditActiveItem</summary>
		EditActiveItem,
		/// <summary>ExitEditMode</summary>
		ExitEditMode,
		/// <summary>ScrollPageDown</summary>
		ScrollPageDown,
		/// <summary>ScrollPageUp</summary>
		ScrollPageUp,
		/// <summary>ScrollToBottom</summary>
		ScrollToBottom,
		/// <summary>ScrollToTop</summary>
		ScrollToTop,
		/// <summary>ActivateFirstCurrentlyVisibleItem</summary>
		ActivateFirstCurrentlyVisibleItem,
		/// <summary>ActivateLastCurrentlyVisibleItem</summary>
		ActivateLastCurrentlyVisibleItem,
		/// <summary>DisplayQuickCustomizeMenu</summary>
		DisplayQuickCustomizeMenu,
		/// <summary>DoNothing</summary>
		DoNothing,
	}
}
