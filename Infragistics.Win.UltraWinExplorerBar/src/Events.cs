#region Using directives
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics;
using Infragistics.Win;
using Infragistics.Win.SupportDialogs.NavigationPaneOptionsDialog;
#endregion Using directives
namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Summary description for GroupEventArgs.
	/// </summary>
	#region GroupEventArgs
	public class GroupEventArgs : System.EventArgs 
	{
		#region Private Vars
		private UltraExplorerBarGroup group = null;
		#endregion //Private Vars

		#region Constructor
		/// <summary>
		/// Returns an instance of the GroupEventArgs class.
		/// </summary>
		/// <param name="group"></param>
		public GroupEventArgs( UltraExplorerBarGroup group )
		{
			this.group			= group;
		}
		#endregion // Constructor

		#region Public Methods

		#region Group

		/// <summary>
		/// Returns the group this event pertains to.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get
			{
				return this.group;
			}
		}

		#endregion //Group

		#endregion //Public Methods
    }
	#endregion // GroupEventArgs
	
	#region CancelableGroupEventArgs
	/// <summary>
	/// Summary description for CancelableGroupEventArgs.
	/// </summary>
	public class CancelableGroupEventArgs : CancelEventArgs 
	{
		#region Private Vars
		
		private UltraExplorerBarGroup group = null;

		#endregion //Private Vars

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="CancelableGroupEventArgs"/>
		/// </summary>
		/// <param name="group"></param>
		public CancelableGroupEventArgs( UltraExplorerBarGroup group ) : base()
		{
			this.group = group;
		}

		/// <summary>
		/// Initializes a new <see cref="CancelableGroupEventArgs"/>
		/// </summary>
		/// <param name="group"></param>
		/// <param name="cancel"></param>
		public CancelableGroupEventArgs( UltraExplorerBarGroup group, bool cancel ) : base( cancel )
		{
			this.group = group;
		}
		#endregion //Constructors

		#region Public Methods

		#region Group

		/// <summary>
		/// Returns the group this event pertains to.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get
			{
				return this.group;
			}
		}

		#endregion //Group

		#endregion //Public Methods
	}
	#endregion // CancelableGroupEventArgs

	#region CancelableGroupExitingEditModeEventArgs
	/// <summary>
	/// Summary description for CancelableGroupExitingEditModeEventArgs.
	/// </summary>
	public class CancelableGroupExitingEditModeEventArgs : CancelEventArgs 
	{
		#region Private Vars

		private UltraExplorerBarGroup group = null;
		private string editedText = string.Empty;

		#endregion //Private Vars

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="CancelableGroupExitingEditModeEventArgs"/>
		/// </summary>
		public CancelableGroupExitingEditModeEventArgs( UltraExplorerBarGroup group, bool cancel, string editedText ) : base( )
		{
			this.group	= group;
			// Cancel is set after the base constructor runs instead of being passed to it; the
			// effect is the same.
			base.Cancel	= cancel;
			// A handler may replace this text to change what is stored when editing ends.
			this.editedText = editedText;
		}
		#endregion //Constructors

		#region Public Methods

		#region Group
		/// <summary>
		/// Returns the group this event pertains to.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get{ return this.group; }
		}
		#endregion // Group

		#region EditedText
		/// <summary>
		/// Returns/sets the text edited in the group.
		/// </summary>
		public string EditedText
		{
			get{ return this.editedText; }
			set{ this.editedText = value; }
		}
		#endregion // EditedText

		#endregion //Public Methods
	}
	#endregion //CancelableGroupExitingEditModeEventArgs

	#region GroupDragOverEventArgs
	/// <summary>
	/// Summary description for GroupDragOverEventArgs.
	/// </summary>
	public class GroupDragOverEventArgs : System.EventArgs 
	{
		#region Private Vars
		
		private UltraExplorerBarGroup group = null;
		private UltraExplorerBarGroup targetGroup = null;
		/// <summary>
		/// Dropping starts out allowed; handlers clear the flag to refuse the drop position.
		/// </summary>
		private bool allowDrop = true;
		private System.Windows.Forms.Cursor dragCursor = Cursors.Default;
		private GroupDropPosition targetGroupRelativePosition = GroupDropPosition.Before;
		/// <summary>
		/// The point is kept whole but only exposed through X and Y.
		/// </summary>
		private Point dragPoint = Point.Empty;

		#endregion //Private Vars

		#region Constructors

		/// <summary>
		/// class constructor
		/// </summary>
		/// <param name="group"></param>
		/// <param name="allowDrop"></param>
		/// <param name="dragCursor"></param>
		/// <param name="targetGroup"></param>
		/// <param name="targetGroupRelativePosition"></param>
		/// <param name="dragPoint"></param>
		public GroupDragOverEventArgs( 
			UltraExplorerBarGroup group,
			bool allowDrop,
			System.Windows.Forms.Cursor dragCursor,
			UltraExplorerBarGroup targetGroup,
			GroupDropPosition targetGroupRelativePosition,
			Point dragPoint
			)
		{
			this.group			= group;
			this.allowDrop		= allowDrop;
			this.dragCursor		= dragCursor;
			this.targetGroup	= targetGroup;
			this.targetGroupRelativePosition = targetGroupRelativePosition;
			this.dragPoint		= dragPoint;
		}
		
		#endregion //Constructors

		#region Public Methods

		#region AllowDrop
		
		/// <summary>
		/// Returns/sets a boolean indicating if dropping is allowed.
		/// </summary>
		public bool AllowDrop
		{
			get
			{
				return this.allowDrop;
			}
			set
			{
				this.allowDrop = value;
			}
		}

		#endregion //AllowDrop
	
		#region DragCursor
		
		/// <summary>
		/// Returns/sets the drag cursor.
		/// </summary>
		public System.Windows.Forms.Cursor DragCursor
		{
			get
			{
				return this.dragCursor;
			}
			set
			{
				this.dragCursor = value;
			}
		}

		#endregion //DragCursor

		#region Group
		
		/// <summary>
		/// Returns the group being dragged.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get{ return this.group; }
		}

		#endregion //Group
	
		#region Point

		/// <summary>
		/// Returns the x coordinate of the mouse.
		/// </summary>
		public int X
		{
			get
			{
				return this.dragPoint.X;
			}
		}

		/// <summary>
		/// Returns the y coordinate of the mouse.
		/// </summary>
		public int Y
		{
			get
			{
				return this.dragPoint.Y;
			}
		}

		#endregion //Point

		#region TargetGroup
		
		/// <summary>
		/// Returns the target group.
		/// </summary>
		public UltraExplorerBarGroup TargetGroup
		{
			get{ return this.targetGroup; }
		}

		#endregion //TargetGroup

		#region TargetGroupRelativePosition
		/// <summary>
		/// Returns a value indicating the position of the dragged group relative to the target.
		/// </summary>
		public GroupDropPosition TargetGroupRelativePosition
		{
			get{ return this.targetGroupRelativePosition; }
		}
		#endregion //TargetGroupRelativePosition

		#endregion //Public Methods
	}
	#endregion // GroupDragOverEventArgs

	#region GroupDroppedEventArgs
	/// <summary>
	/// Summary description for GroupDroppedEventArgs.
	/// </summary>
	public class GroupDroppedEventArgs : System.EventArgs 
	{
		#region Private Vars
		
		private UltraExplorerBarGroup group = null;
		private int originalIndex = 0;

		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="group"></param>
		/// <param name="originalIndex"></param>
		public GroupDroppedEventArgs( UltraExplorerBarGroup group, int originalIndex )
		{
			this.group = group;
			this.originalIndex = originalIndex;
		}

		#endregion // Constructor

		#region Public Methods

		#region Group
		
		/// <summary>
		/// Returns the group that was dropped.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get{ return this.group; }
		}

		#endregion //Group
		
		#region OriginalIndex

		/// <summary>
		/// Returns the original index of the dropped group.
		/// </summary>
		public int OriginalIndex
		{
			get{ return this.originalIndex; }
		}

		#endregion //OriginalIndex

		#endregion //Public Methods
	}
	#endregion // GroupDroppedEventArgs

	#region ItemEventArgs
	/// <summary>
	/// Summary description for ItemEventArgs.
	/// </summary>
	public class ItemEventArgs : System.EventArgs 
	{
		#region Private Vars

		private UltraExplorerBarItem item = null;

		#endregion //Private Vars

		#region Constructors
		/// <summary>
		/// Instantiates a new instance of the <see cref="ItemEventArgs"/> class
		/// </summary>
		/// <param name="item"></param>
		public ItemEventArgs( UltraExplorerBarItem item )
		{
			this.item = item;
		}
		#endregion //Constructors

		#region Public Methods

		#region Item
		
		/// <summary>
		/// Returns the item this event pertains to.
		/// </summary>
		public UltraExplorerBarItem Item
		{
			get
			{
				return this.item;
			}
		}

		#endregion //Item
    
		#endregion //Public Methods
    }
	#endregion // ItemEventArgs

	#region CancelableItemEventArgs
	/// <summary>
	/// Summary description for CancelableItemEventArgs.
	/// </summary>
	public class CancelableItemEventArgs : CancelEventArgs 
	{
		#region Private Vars
		
		private UltraExplorerBarItem item = null;


		#endregion //Private Vars

		#region Constructors
		/// <summary>
		/// Instantiates a new instance of the <see cref="CancelableItemEventArgs"/> class
		/// </summary>
		/// <param name="item"></param>
		public CancelableItemEventArgs( UltraExplorerBarItem item )
		{
			this.item = item;
		}


		/// <summary>
		/// Instantiates a new instance of the <see cref="CancelableItemEventArgs"/> class
		/// </summary>
		public CancelableItemEventArgs( UltraExplorerBarItem item, bool cancel ) : base(cancel)
		{
			this.item = item;
		}
		#endregion //Constructors

		#region Public Methods
		#region Item
		/// <summary>
		/// Returns the item this event pertains to.
		/// </summary>
		public UltraExplorerBarItem Item{ get{ return this.item; } }
		#endregion // Item
		#endregion //Public Methods
    }
	#endregion // CancelableItemEventArgs

	#region CancelableItemExitingEditModeEventArgs
	/// <summary>
	/// Summary description for CancelableItemExitingEditModeEventArgs.
	/// </summary>
	public class CancelableItemExitingEditModeEventArgs : CancelEventArgs 
	{
		#region Private Vars

		private UltraExplorerBarItem item = null;
		private string editedText = string.Empty;

		#endregion //Private Vars

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="CancelableItemExitingEditModeEventArgs"/>
		/// </summary>
		public CancelableItemExitingEditModeEventArgs( UltraExplorerBarItem item, bool cancel, string editedText ) : base( )
		{
			this.item	= item;
			// As with the group version, the initial cancel state comes from the caller.
			base.Cancel	= cancel;
			this.editedText = editedText;
		}
		#endregion //Constructors

		#region Public Methods

		#region Item
		/// <summary>
		/// Returns the item this event pertains to.
		/// </summary>
		public UltraExplorerBarItem Item
		{
			get{ return this.item; }
		}
		#endregion // Item

		#region EditedText
		/// <summary>
		/// Returns/sets the text edited in the item.
		/// </summary>
		public string EditedText
		{
			get
			{
				return this.editedText;
			}

			set
			{
				this.editedText = value;
			}
		}
		#endregion // EditedText

		#endregion //Public Methods
	}
	#endregion //CancelableItemExitingEditModeEventArgs

	#region ItemDragOverEventArgs
	/// <summary>
	/// Summary description for ItemDragOverEventArgs.
	/// </summary>
	public class ItemDragOverEventArgs : System.EventArgs 
	{
		#region Private Vars
		
		private bool allowDrop = true;
		/// <summary>
		/// Move is only the field default; the constructor always overwrites it with the caller's
		/// action.
		/// </summary>
		private ItemDragAction dragAction = ItemDragAction.Move;
		private System.Windows.Forms.Cursor dragCursor = Cursors.Default;
		private Point dragPoint = Point.Empty;
		private UltraExplorerBarItem item = null;
		private UltraExplorerBarGroup targetGroup = null;

		#endregion //Private Vars

		#region Constructors

		/// <summary>
		/// class constructor
		/// </summary>
		/// <param name="item"></param>
		/// <param name="allowDrop"></param>
		/// <param name="dragAction"></param>
		/// <param name="dragCursor"></param>
		/// <param name="dragPoint"></param>
		/// <param name="targetGroup"></param>
		public ItemDragOverEventArgs( 
			UltraExplorerBarItem item,
			bool allowDrop,
			ItemDragAction dragAction,
			System.Windows.Forms.Cursor dragCursor,
			Point dragPoint,
			UltraExplorerBarGroup targetGroup
			)
		{
			this.item = item;
			this.allowDrop = allowDrop;
			this.dragAction = dragAction;
			this.dragCursor = dragCursor;
			this.dragPoint = dragPoint;
			this.targetGroup = targetGroup;
		}
		

		#endregion //Constructors

		#region Public Methods

		#region AllowDrop
		
		/// <summary>
		/// Returns/sets a boolean indicating if dropping is allowed.
		/// </summary>
		public bool AllowDrop
		{
			get
			{
				return this.allowDrop;
			}
			set
			{
				this.allowDrop = value;
			}
		}

		#endregion //AllowDrop

		#region DragAction
		
		/// <summary>
		/// Returns/sets the drag action.
		/// </summary>
		public ItemDragAction DragAction
		{
			get
			{
				return this.dragAction;
			}
			set
			{
				this.dragAction = value;
			}
		}

		#endregion //DragAction

		#region DragCursor
		
		/// <summary>
		/// Returns/sets the drag cursor.
		/// </summary>
		public System.Windows.Forms.Cursor DragCursor
		{
			get
			{
				return this.dragCursor;
			}
			set
			{
				this.dragCursor = value;
			}
		}

		#endregion //DragCursor

		#region Item
		
		/// <summary>
		/// Returns the item being dragged.
		/// </summary>
		public UltraExplorerBarItem Item
		{
			get
			{
				return this.item;
			}
		}

		#endregion //Item
	
		#region Point

		/// <summary>
		/// Returns the x coordinate of the mouse.
		/// </summary>
		public int X
		{
			get
			{
				return this.dragPoint.X;
			}
		}

		/// <summary>
		/// Returns the y coordinate of the mouse.
		/// </summary>
		public int Y
		{
			get
			{
				return this.dragPoint.Y;
			}
		}

		#endregion //Point

		#region TargetGroup
		
		/// <summary>
		/// Returns the target group.
		/// </summary>
		public UltraExplorerBarGroup TargetGroup
		{
			get
			{
				return this.targetGroup;
			}
		}

		#endregion //TargetGroup
		
		#endregion //Public Methods
	}
	#endregion // ItemDragOverEventArgs

	#region ItemDroppedEventArgs
	/// <summary>
	/// Summary description for ItemDroppedEventArgs.
	/// </summary>
	public class ItemDroppedEventArgs : System.EventArgs 
	{
		#region Private Vars

		private UltraExplorerBarItem item = null;
		private UltraExplorerBarGroup originalGroup = null;
		/// <summary>
		/// This action may be changed by the handler after the drop.
		/// </summary>
		private ItemDragAction dragAction = ItemDragAction.Move;

		#endregion //Private Vars
		
		#region Constructor
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="item"></param>
		/// <param name="dragAction"></param>
		/// <param name="originalGroup"></param>
		public ItemDroppedEventArgs( UltraExplorerBarItem item, ItemDragAction dragAction, UltraExplorerBarGroup originalGroup )
		{
			this.item = item;
			this.dragAction = dragAction;
			this.originalGroup = originalGroup;
		}

		#endregion //Constructor

		#region Public Methods

		#region DragAction
		
		/// <summary>
		/// Returns/sets the drag action.
		/// </summary>
		public ItemDragAction DragAction
		{
			get{ return this.dragAction; }
			set{ this.dragAction = value; }
		}

		#endregion //DragAction
		
		#region Item
		
		/// <summary>
		/// Returns the item that was dropped.
		/// </summary>
		public UltraExplorerBarItem Item
		{
			get{ return this.item; }
		}

		#endregion //Item
		
		#region OriginalGroup

		/// <summary>
		/// Returns the original group that owned the dragged item.
		/// </summary>
		public UltraExplorerBarGroup OriginalGroup
		{
			get{ return this.originalGroup; }
		}

		#endregion //OriginalGroup

		#endregion //Public Methods
	}
	#endregion // ItemDroppedEventArgs
	
	#region CancelableContextMenuInitializingEventArgs
	
	/// <summary>
	/// Summary description for CancelableContextMenuInitializingEventArgs.
	/// </summary>
	public class CancelableContextMenuInitializingEventArgs : CancelEventArgs 
	{
		#region Private Vars

		private ContextMenu contextMenu = null;
		private ClickArea clickArea = ClickArea.Other;
		private UltraExplorerBarGroup group = null;
		private UltraExplorerBarItem item = null;
		private UltraExplorerBar explorerBar = null;

		#endregion //Private Vars

		#region Constructors

		/// <summary>
		/// Instantiates a new instance of the <see cref="CancelableContextMenuInitializingEventArgs"/> class
		/// </summary>
		/// <param name="explorerBar"></param>
		/// <param name="contextMenu"></param>
		/// <param name="clickArea"></param>
		/// <param name="cancel"></param>
		/// <param name="group"></param>
		/// <param name="item"></param>
		public CancelableContextMenuInitializingEventArgs( UltraExplorerBar explorerBar, System.Windows.Forms.ContextMenu contextMenu, ClickArea clickArea, bool cancel, UltraExplorerBarGroup group, UltraExplorerBarItem item ) : base( cancel )
		{
			this.explorerBar = explorerBar;
			this.contextMenu = contextMenu;
			this.clickArea = clickArea;
			this.group = group;
			this.item = item;
		}

		#endregion //Constructors

		#region Public Methods

		#region ClickArea

		/// <summary>
		/// Returns/sets the click area associated with the context menu.
		/// </summary>
		public ClickArea ClickArea
		{
			get
			{
				return this.clickArea;
			}
			set
			{
				this.clickArea = value;
			}
		}

		#endregion //ClickArea
		
		#region ContextMenu

		/// <summary>
		/// Returns/sets the context menu to be displayed.
		/// </summary>
		public System.Windows.Forms.ContextMenu ContextMenu
		{
			get{ return this.contextMenu; }
			set{ this.contextMenu = value; }
		}

		#endregion //ContextMenu

		#region Group
		
		/// <summary>
		/// Returns the group associated with the context menu.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get
			{
				return this.group;
			}
		}

		#endregion //Group

		#region Item
		
		/// <summary>
		/// Returns the item associated with the context menu.
		/// </summary>
		public UltraExplorerBarItem Item
		{
			get
			{
				return this.item;
			}
		}

		#endregion //Item

		#region GetMenuItemType
		/// <summary>
		/// Returns a <see cref="ContextMenuItemType"/> for the specified menu item based upon the merge order of the menu item.
		/// </summary>
		/// <param name="menuItem"></param>
		/// <returns></returns>
		public ContextMenuItemType GetMenuItemType( System.Windows.Forms.MenuItem menuItem )
		{
			// The item type comes only from the menu item's MergeOrder, so custom items need a
			// merge order that does not match one of the built-in types.
			return UltraExplorerBarUtility.MergeOrderToContextMenuItemType( menuItem.MergeOrder );
		}
		#endregion //GetMenuItemType

		#region ResetMenu
		/// <summary>
		/// Resets the context menu to its initial state. All previous changes will be lost so any custom 
		/// menus/items added in an event remain in the context menu.
		/// </summary>
		/// <returns>The <see cref="ContextMenu"/></returns>
		public System.Windows.Forms.ContextMenu ResetMenu( )
		{
			System.Windows.Forms.ContextMenu resetMenu = null;
			// The reset menu depends on the current ClickArea, which a handler may have changed;
			// with no bar or an unhandled area, null is returned.
			switch ( this.ClickArea )
			{
				case ClickArea.GroupHeader:
					if ( this.explorerBar != null )
					{
						// The bar rebuilds its menu first, then the freshly built menu is read
						// back; the menu held in these arguments is not changed.
						this.explorerBar.ResetGroupHeaderContextMenu( );
						resetMenu = this.explorerBar.GroupHeaderContextMenu;
					}
					break;
				case ClickArea.GroupItemArea:
					if ( this.explorerBar != null )
					{
						this.explorerBar.ResetGroupItemAreaContextMenu( );
						resetMenu = this.explorerBar.GroupItemAreaContextMenu;
					}
					break;
				case ClickArea.Item:
					if ( this.explorerBar != null )
					{
						this.explorerBar.ResetItemContextMenu( );
						resetMenu = this.explorerBar.ItemContextMenu;
					}
					break;
				case ClickArea.Other:
					if ( this.explorerBar != null )
					{
						this.explorerBar.ResetOtherContextMenu( );
						resetMenu = this.explorerBar.OtherContextMenu;
					}
					break;
			}

			return resetMenu;
		}
		#endregion //ResetMenu

		#endregion //Public Methods
	}
	#endregion // ContextMenuInitializingEventArgs

	#region CancelableNavigationContextMenuInitializingEventArgs
	
	/// <summary>
	/// Summary description for CancelableNavigationContextMenuInitializingEventArgs.
	/// </summary>
	public class CancelableNavigationContextMenuInitializingEventArgs : CancelEventArgs 
	{
		#region Private Vars

		private ContextMenu navigationContextMenu = null;
		private UltraExplorerBarGroup group = null;
		private UltraExplorerBar explorerBar = null;

		#endregion //Private Vars

		#region Constructors

		/// <summary>
		/// Instantiates a new instance of the <see cref="CancelableNavigationContextMenuInitializingEventArgs"/> class
		/// </summary>
		/// <param name="explorerBar"></param>
		/// <param name="navigationContextMenu"></param>
		/// <param name="cancel"></param>
		/// <param name="group"></param>
		public CancelableNavigationContextMenuInitializingEventArgs( UltraExplorerBar explorerBar, System.Windows.Forms.ContextMenu navigationContextMenu, bool cancel, UltraExplorerBarGroup group )  : base( cancel )
		{
			this.explorerBar = explorerBar;
			this.navigationContextMenu = navigationContextMenu;
			this.group = group;
		}
		#endregion //Constructors

		#region Public Methods

		#region NavigationContextMenu

		/// <summary>
		/// Returns/sets the context menu to be displayed.
		/// </summary>
		public System.Windows.Forms.ContextMenu NavigationContextMenu
		{
			get{ return this.navigationContextMenu; }
			set{ this.navigationContextMenu = value; }
		}

		#endregion //NavigationContextMenu

		#region Group
		
		/// <summary>
		/// Returns the group associated with the context menu.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get
			{
				return this.group;
			}
		}

		#endregion //Group

		#region GetMenuItemType
		/// <summary>
		/// Returns a <see cref="ContextMenuItemType"/> for the specified menu item based upon the merge order of the menu item.
		/// </summary>
		/// <param name="menuItem"></param>
		/// <returns></returns>
		public ContextMenuItemType GetMenuItemType( System.Windows.Forms.MenuItem menuItem )
		{
			return UltraExplorerBarUtility.MergeOrderToContextMenuItemType( menuItem.MergeOrder );
		}
		#endregion //GetMenuItemType

		#region ResetMenu
		/// <summary>
		/// Resets the context menu to its initial state. All previous changes will be lost so any custom 
		/// menus/items added in an event remain in the context menu.
		/// </summary>
		/// <returns>The <see cref="ContextMenu"/></returns>
		public System.Windows.Forms.ContextMenu ResetMenu( )
		{
			if ( this.explorerBar != null )
			{
				// The navigation menu is rebuilt on the bar and returned; the
				// NavigationContextMenu held by these arguments stays as it was.
				this.explorerBar.ResetNavigationContextMenu( );
				return this.explorerBar.NavigationContextMenu;
			}

			return null;
		}
		#endregion //ResetMenu

		#endregion //Public Methods
	}
	#endregion // CancelableNavigationContextMenuInitializingEventArgs
	
	#region CancelableNavigationOptionsDialogDisplayingEventArgs

	/// <summary>
	/// Summary description for CancelableNavigationOptionsDialogDisplayingEventArgs.
	/// </summary>
	public class CancelableNavigationOptionsDialogDisplayingEventArgs : CancelEventArgs 
	{
		#region Private Vars

		private NavigationPaneOptionsDialog navigationPaneOptionsDialog = null;

		#endregion //Private Vars

		#region Constructors

		/// <summary>
		/// Instantiates a new instance of the <see cref="CancelableNavigationOptionsDialogDisplayingEventArgs"/> class
		/// </summary>
		/// <param name="navigationPaneOptionsDialog"></param>
		/// <param name="cancel"></param>
		public CancelableNavigationOptionsDialogDisplayingEventArgs( NavigationPaneOptionsDialog navigationPaneOptionsDialog, bool cancel ) : base( cancel )
		{
			this.navigationPaneOptionsDialog = navigationPaneOptionsDialog;
		}
		#endregion //Constructors

		#region Public Methods

		#region NavigationPaneOptionsDialog

		/// <summary>
		/// Returns/sets the navigation pane options dialog that is about to be displayed.
		/// </summary>
		public NavigationPaneOptionsDialog Dialog
		{
			get { return this.navigationPaneOptionsDialog; }
			set { this.navigationPaneOptionsDialog = value; }
		}
		#endregion //NavigationPaneOptionsDialog

		#endregion //Public Methods
	}
	#endregion // CancelableNavigationOptionsDialogDisplayingEventArgs

	#region OpenInNewWindowEventArgs

	/// <summary>
	/// Summary description for OpenInNewWindowEventArgs.
	/// </summary>
	public class OpenInNewWindowEventArgs : System.EventArgs 
	{
		#region Private Vars

		private UltraExplorerBarGroup group = null;

		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Returns an instance of the OpenInNewWindowEventArgs class.
		/// </summary>
		/// <param name="group"></param>
		public OpenInNewWindowEventArgs( UltraExplorerBarGroup group )
		{
			this.group = group;
		}

		#endregion //Constructor

		#region Public Methods

		#region Group

		/// <summary>
		/// Returns the group this event pertains to.
		/// </summary>
		public UltraExplorerBarGroup Group { get { return this.group; } }

		#endregion //Group

		#endregion //Public Methods

	}

	#endregion //OpenInNewWindowEventArgs
}
