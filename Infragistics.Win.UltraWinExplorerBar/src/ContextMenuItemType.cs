namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies the type of the context menu item that is being initialized by the UltraExplorerBar control.
	/// </summary>
	/// <remarks>
	/// <p class="body">When you get a <see cref="UltraExplorerBar.ContextMenuInitializing"/> event notification, 
	/// you can use the <see cref="ContextMenuInitializingEventArgs.ItemType"/> property to determine the type of the context menu
	/// item being initialized.</p>
	/// <p class="body">The ContextMenuItemType enumeration contains members that specify the type of the context menu items, that are 
	///	displayed by the UltraExplorerBar for the end user. These include menu items related to modifying UltraExplorerBarGroup and UltraExplorerBarItem objects
	///	and also additional items to determine the item style.
	///	</p>
	/// </remarks>
	public enum ContextMenuItemType
	{
		/// <summary>
		/// Unknown context menu item type. Context menu items that the UltraExplorerBar control does not know
		/// about have this type.
		/// </summary>
		UnknownOrUserDefined = 0,

		/// <summary>
		/// Specifies that context menu item is of Add Group type.
		/// </summary>
		AddGroup = 1,

		/// <summary>
		/// Specifies that context menu item is of Remove Group type.
		/// </summary>
		RemoveGroup = 2,

		/// <summary>
		/// Specifies that context menu item is of Rename Group type.
		/// </summary>
		RenameGroup = 3,

		/// <summary>
		/// Specifies that context menu item is of Add Item type.
		/// </summary>
		AddItem = 4,

		/// <summary>
		/// Specifies that context menu item is of Remove Item type.
		/// </summary>
		RemoveItem = 5,

		/// <summary>
		/// Specifies that context menu item is of Rename Item type.
		/// </summary>
		RenameItem = 6,

		/// <summary>
		/// Specifies that context menu item is of Small Images type.
		/// </summary>
		SmallImages = 7,

		/// <summary>
		/// Specifies that context menu item is of Small Images With Text type.
		/// </summary>
		SmallImagesWithText = 8,

		/// <summary>
		/// Specifies that context menu item is of Large Images type.
		/// </summary>
		LargeImages = 9,

		/// <summary>
		/// Specifies that context menu item is of Large Images With Text type. 
		/// </summary>
		LargeImagesWithText = 10,

		/// <summary>
		/// Specifies that context menu item is of Large Images With Text Below type.
		/// </summary>
		LargeImagesWithTextBelow = 11,

		/// <summary>
		/// Specifies that context menu item is of Show More Buttons type (used internally for toolbar overflow button).
		/// </summary>
		ShowMoreButtons = 12,

		/// <summary>
		/// Specifies that context menu item is of Show Fewer Buttons type (used internally for toolbar overflow button).
		/// </summary>
		ShowFewerButtons = 13,

		/// <summary>
		/// Specifies that context menu item is of NavigationPaneOptions type.
		/// </summary>
		NavigationPaneOptions = 14,

		/// <summary>
		/// Specifies that context menu item is of Add or Remove buttons menu type (used internally for toolbar overflow button).
		/// </summary>
		AddOrRemoveButtons = 15,

		/// <summary>
		/// Specifies that context menu item is of OpenInNewWindow type
		/// </summary>
		OpenInNewWindow = 16		
	}
}
