namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The keys under which the control's event handlers are stored, and the constants its parts share.
	/// </summary>
	public partial class UltraExplorerBar
	{
		internal static readonly object EVENT_ACTIVEGROUPCHANGED = new object();
		internal static readonly object EVENT_ACTIVEGROUPCHANGING = new object();
		internal static readonly object EVENT_ACTIVEITEMCHANGED = new object();
		internal static readonly object EVENT_ACTIVEITEMCHANGING = new object();
		internal static readonly object EVENT_CONTEXTMENUINITIALIZING = new object();
		internal static readonly object EVENT_GROUPADDED = new object();
		internal static readonly object EVENT_GROUPADDING = new object();
		internal static readonly object EVENT_GROUPCLICK = new object();
		internal static readonly object EVENT_GROUPCOLLAPSED = new object();
		internal static readonly object EVENT_GROUPCOLLAPSING = new object();
		internal static readonly object EVENT_GROUPDRAGGING = new object();
		internal static readonly object EVENT_GROUPDRAGOVER = new object();
		internal static readonly object EVENT_GROUPDROPPED = new object();
		internal static readonly object EVENT_GROUPENTEREDEDITMODE = new object();
		internal static readonly object EVENT_GROUPENTERINGEDITMODE = new object();
		internal static readonly object EVENT_GROUPEXITEDEDITMODE = new object();
		internal static readonly object EVENT_GROUPEXITINGEDITMODE = new object();
		internal static readonly object EVENT_GROUPEXPANDED = new object();
		internal static readonly object EVENT_GROUPEXPANDING = new object();
		internal static readonly object EVENT_GROUPREMOVED = new object();
		internal static readonly object EVENT_GROUPREMOVING = new object();
		internal static readonly object EVENT_ITEMADDED = new object();
		internal static readonly object EVENT_ITEMADDING = new object();
		internal static readonly object EVENT_ITEMCHECKSTATECHANGED = new object();
		internal static readonly object EVENT_ITEMCHECKSTATECHANGING = new object();
		internal static readonly object EVENT_ITEMCLICK = new object();
		internal static readonly object EVENT_ITEMDOUBLECLICK = new object();
		internal static readonly object EVENT_ITEMDRAGGING = new object();
		internal static readonly object EVENT_ITEMDRAGOVER = new object();
		internal static readonly object EVENT_ITEMDROPPED = new object();
		internal static readonly object EVENT_ITEMENTEREDEDITMODE = new object();
		internal static readonly object EVENT_ITEMENTERINGEDITMODE = new object();
		internal static readonly object EVENT_ITEMEXITEDEDITMODE = new object();
		internal static readonly object EVENT_ITEMEXITINGEDITMODE = new object();
		internal static readonly object EVENT_ITEMREMOVED = new object();
		internal static readonly object EVENT_ITEMREMOVING = new object();
		internal static readonly object EVENT_NAVIGATIONCONTEXTMENUINITIALIZING = new object();
		internal static readonly object EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING = new object();
		internal static readonly object EVENT_OPENINNEWWINDOW = new object();
		internal static readonly object EVENT_SELECTEDGROUPCHANGED = new object();
		internal static readonly object EVENT_SELECTEDGROUPCHANGING = new object();

		// Merge orders of the context menu items: the item types count up from MENUITEM_ID_BASE, the
		// groups of the Add or Remove Buttons submenu from GROUP_MENUITEM_ID_BASE and the groups bumped
		// out of the overflow area from BUMPED_GROUP_MENUITEM_ID_BASE, so the three ranges never meet.
		internal const int MENUITEM_ID_BASE = 1000;
		internal const int GROUP_MENUITEM_ID_BASE = 2000;
		internal const int BUMPED_GROUP_MENUITEM_ID_BASE = 3000;

		// The height of the bands at the top and bottom in which a drag scrolls the groups, and the
		// intervals of the drag hover and drag scroll timers, in milliseconds.
		internal const int DRAG_SCROLL_AREA_HEIGHT = 16;
		internal const int DRAG_HOVER_TIMER_INTERVAL = 500;
		internal const int DRAG_SCROLL_TIMER_INTERVAL = 100;

		// The amount one click on the scroll bar arrows scrolls the groups, in pixels.
		internal const int SCROLLBAR_SMALL_CHANGE = 10;

		// The least height of the current group area of the navigation pane.
		internal const int DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT = 50;
	}
}
