using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// MenuAgentBase
	/// </summary>
	internal abstract class MenuAgentBase : Infragistics.Shared.SubObjectBase
	{
		internal static readonly int AUTODROPDOWN_DELAY = 500;

		internal static readonly int SCROLL_DELAY_INITIAL     = 100;
		internal static readonly int SCROLL_DELAY_SUBSEQUENT  = 50;

		#region Private Members

		private UltraToolbarsManager	toolbarsManager		= null;

		private Control				owningControlForDropDown = null;

		private PopupControlBase	popupControl			= null;

		private MenuItemsCollection	menuItems				= null;

		private MenuItemBase		activeMenuItem			= null;

		private EventHandler		closeUpEventHandler     = null;

		private ShadowManager		shadowManager			= null;
		private ShadowManager		shadowManagerSupplemental = null;

		private System.Windows.Forms.Timer			scrollTimer				= null;
		private System.Windows.Forms.Timer			showFullMenusTimer		= null;
		private ScrollDirection		scrollDirection			= ScrollDirection.ScrollNone;

		private int					firstItemIndex			= 0;

		private bool				displayMoreItemsChevron = false;

		private bool				showFullMenuTimerExpired = false;

		private bool menuItemsActivated						= false;

		private bool dropDownHidden							= false;
		#endregion // Private Members

		#region Constructor

		internal MenuAgentBase( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}

		#endregion // Constructor

		#region GetPopupControl

		protected internal abstract PopupControlBase GetPopupControl( );

		#endregion // GetPopupControl

		#region OnDispose

		/// <summary>
		/// The timers are disabled and unhooked before disposal so that no Tick reaches this object
		/// after disposal.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			DestroyDropShadows();

			if ( null != this.scrollTimer ) 
			{
				this.scrollTimer.Enabled = false;
				this.scrollTimer.Tick -= new EventHandler( this.ScrollTimerExpired );
				this.scrollTimer.Dispose();
				this.scrollTimer = null;
			}

			if ( null != this.showFullMenusTimer )
			{
				this.showFullMenusTimer.Enabled = false;
				this.showFullMenusTimer.Tick -= new EventHandler( this.ShowFullMenusTimerExpired );
				this.showFullMenusTimer.Dispose();
				this.showFullMenusTimer = null;
			}
		}

		#endregion // OnDispose

		#region ActiveMenuItem

		internal MenuItemBase ActiveMenuItem { get { return this.activeMenuItem; } }

		#endregion // ActiveMenuItem

		#region IsDropDownHidden

		internal bool IsDropDownHidden { get { return this.dropDownHidden; } }

		#endregion // IsDropDownHidden

		#region DropDownRect

		internal Rectangle DropDownRect
		{
			get
			{
				return DropDownManager.GetDropDownScreenRect( this.OwningControlForDropDown );
			}
		}

		#endregion // DropDownRect

		#region FirstItemIndex

		internal int FirstItemIndex
		{
			get
			{
				return this.firstItemIndex;
			}
			set
			{
				this.firstItemIndex = value;
			}

		}

		#endregion // FirstItemIndex

		#region ImageSize

		internal Size ImageSize
		{
			get
			{
				Size size = this.ImageBaseSize;

				// XP and Office 2003 styles reserve 2 extra pixels in each direction around
				// images, for example 16x16 becomes 18x18.
				if ( this.ToolbarsManager.IsXpOr2003Style )
				{
					size.Width += 2;
					size.Height += 2;
				}

				return size;
			}
		}

		#endregion // ImageSize

		#region IsOpen

		internal bool IsOpen
		{
			//
			// Checks if the popup is currently displayed.
			//
			get
			{
				if ( null == this.popupControl )
					return false; 

				return DropDownManager.IsDroppedDown( this.OwningControlForDropDown );
			}
		}

		#endregion // IsOpen

		#region IsShowFullMenuTimerExpired

		internal bool IsShowFullMenuTimerExpired { get { return this.showFullMenuTimerExpired; } }

		#endregion // IsShowFullMenuTimerExpired

		#region LastItemIndex

		internal int LastItemIndex
		{
			get
			{
				// The indexer may return null, for example when firstItemIndex is past the end;
				// the null check below covers that case.
				MenuItemBase firstItem = this.MenuItems[ this.firstItemIndex ];

				// If there are no visible or selectable items then return last index.
				//
				if ( null == firstItem || null == firstItem.UIElement )
					return this.VisibleMenuItemCount - 1;

				// Walk the laid-out child elements from the bottom and return the menu index of
				// the last real item element, skipping chevron, scroll and separator elements.
				UIElementsCollection coll = firstItem.UIElement.Parent.ChildElements;
				if ( null != coll )
				{
					for ( int i = coll.Count - 1; i >= 0; i-- )
					{
						if ( ! ( coll[ i ] is PopupMenuChevronItemUIElement || coll[ i ] is PopupMenuScrollItemUIElement || coll[ i ] is PopupMenuSeparatorItemUIElement ) )
						{
							// The search only goes down to firstItemIndex because items above the
							// first visible one have no element in this layout.
							for ( int j = this.MenuItems.Count - 1; j >= this.firstItemIndex; j-- )
							{
								if ( coll[ i ] == this.MenuItems[ j ].UIElement )
									return j;
							}
						}
					}
				}
				// With no matching element, every item from firstItemIndex on is taken as visible.
				return this.MenuItems.Count - 1;
			}
		}

		#endregion // LastItemIndex

		#region MenuItems

		internal MenuItemsCollection MenuItems 
		{ 
			get 
			{
				// Created on first access, with the change handler attached exactly once.
				if ( null == this.menuItems )
				{
					this.menuItems = new MenuItemsCollection( this );

					this.menuItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.menuItems; 
			}
		}

		#endregion // MenuItems

		#region MenuItemsActivated

		internal bool MenuItemsActivated
		{
			get
			{
				return this.menuItemsActivated;
			}
			set
			{
				this.menuItemsActivated = value;
			}
		}

		#endregion // MenuItemsActivate

		#region Metrics

		internal PopupMenuMetrics Metrics
		{
			get
			{
				return this.ToolbarsManager.Metrics;
			}
		}
		#endregion // Metrics

		#region OwningControlForDropDown

		internal Control OwningControlForDropDown
		{
			get
			{
				return this.owningControlForDropDown;
			}
			set
			{
				this.owningControlForDropDown = value;
			}
		}
		#endregion // OwningControlForDropDown

		#region PopupControl

		protected internal PopupControlBase PopupControl 
		{ 
			get 
			{ 
				return this.popupControl; 
			} 

			set 
			{ 
				this.popupControl = value; 
			} 
		}

		#endregion // PopupControl 

		#region ScrollDirection

		internal ScrollDirection ScrollDirection { get { return this.scrollDirection; } set { this.scrollDirection = value; } }

		#endregion // ScrollDirection

		#region ShowFullMenuDelayShort

		internal int ShowFullMenuDelayShort
		{
			get
			{
				return this.ToolbarsManager.ShowFullMenusDelay;
			}
		}

		#endregion // ShowFullMenuDelayShort

		#region ShowFullMenuDelayLong

		internal int ShowFullMenuDelayLong
		{
			get
			{
				// The long delay is ten times the manager's delay; for example a value of 500
				// gives 5000 ms.
				return ShowFullMenuDelayShort * 10;
			}
		}

		#endregion // ShowFullMenuDelayLong

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager { get { return this.toolbarsManager; } }

		#endregion // ToolbarsManager

		#region VisibleMenuItemCount

		internal int VisibleMenuItemCount
		{
			get
			{
				int count = 0;

				foreach ( MenuItemBase menuItem in this.MenuItems )
				{
					// Counts only the items shown while filtering is on; with filtering off, every
					// item counts.
					if ( !this.HideNonRecentlyUsedItems || menuItem.RecentlyUsed )
						count++;
				}

				return count;
			}
		}
		#endregion // VisibleMenuItemCount

		#region PrivateInstances

		private System.Windows.Forms.Timer ShowFullMenusTimer
		{
			get
			{
				if ( null == this.showFullMenusTimer )
				{
					// Use Utilities' function for creating timers.
					//
					this.showFullMenusTimer = Utilities.CreateTimer( );
					
					this.showFullMenusTimer.Enabled = false;
					this.showFullMenusTimer.Tick += new EventHandler( this.ShowFullMenusTimerExpired );
				}
				return this.showFullMenusTimer;
			}
		}

		private System.Windows.Forms.Timer ScrollTimer 
		{ 
			get 
			{ 
				if ( null == this.scrollTimer )
				{
					// Use Utilities' function for creating timers.
					//
					this.scrollTimer = Utilities.CreateTimer( );
					
					this.scrollTimer.Enabled = false;
					this.scrollTimer.Tick += new EventHandler( this.ScrollTimerExpired ); 
				}

				return this.scrollTimer;
			} 
		} 

		#endregion // PrivateInstances

		#region Virtual Intrinsic Property overrides

		/// <summary>
		/// Gets a value indicating whether the user can tear the popup off the control
		/// and display it as a floating window.
		/// </summary>
		protected internal virtual bool AllowTearaway { get { return false; } }

		/// <summary>
		/// Gets the toolbar used for "bumped" tools.
		/// </summary>
		protected internal virtual UltraToolbar BumpedToolsToolbar { get { return null; } }

		/// <summary>
		/// Gets a value indicating whether the drop down can be resized.
		/// </summary>
		protected internal virtual bool CanResize { get { return true; } }

		/// <summary>
		/// Returns the hosting control for MenuTool and DockableWindows
		/// </summary>
		protected internal virtual Control ContainedControl { get { return null; } }

		/// <summary>
		/// Indicates whether there might be interrupted borders on the popup (e.g. the MRU popup)
		/// </summary>
		protected internal virtual bool DrawInterruptedBorders { get { return false; } }

		/// <summary>
		/// Determines whether IsVisible property of the tools is taken into account when determining
		/// what tools to show in the popup.
		/// </summary>
		protected internal virtual bool EnforceIsVisibleOnMenus { get { return true; } }

		/// <summary>
		/// Exclusion rectangle in screen coordinates. The popup menu will not be positioned in the exclusion rectangle.
		/// </summary>
		protected internal virtual Rectangle ExclusionRect 
		{ 
			get 
			{ 
				return DropDownManager.GetExclusionScreenRect( this.OwningControlForDropDown ); 
			} 
			set 
			{ 
				DropDownManager.SetExclusionScreenRect( this.OwningControlForDropDown, value );
			} 
		}

		/// <summary>
		/// Indicates whether to show recently used items first. If this property is true
		/// then the popup menus first show recently used items followed by more items chevron.
		/// </summary>
		protected internal virtual bool HideNonRecentlyUsedItems { get { return this.ToolbarsManager.HideNonRecentlyUsedItems; } }

		/// <summary>
		/// The image list that this menu agent is associated with
		/// </summary>
		protected internal virtual ImageList ImageList { get { return null; } }

		/// <summary>
		/// Returns the size of the images displayed next to the menu items.
		/// </summary>
		protected internal virtual Size ImageBaseSize
		{
			get
			{
				if (this.PopupTool is SystemMenuTool)
					return new Size(10, 12);
				else
					return ShowImages ? this.ToolbarsManager.ImageSizeMenuResolved : this.ToolbarsManager.ImageSizeSmall;
			}
		}

		/// <summary>
		/// Indicates whether the popup hosts a control.
		/// </summary>
		protected internal virtual bool IsControlContainer { get { return false; } }

		/// <summary>
		/// Indicates whether a menu animation is currently active.
		/// </summary>
		protected internal virtual bool IsMenuAnimationActive { get { return true; } set{} }

		/// <summary>
		/// Indicates whether the side strip should be rendered as part of the popup menu.
		/// </summary>
		protected internal virtual bool IsSideStripVisible { get { return false; } }

		/// <summary>
		/// Returns a boolean value indicating whether the popup menu has content to display.
		/// </summary>
		protected internal virtual bool OkToDropDown
		{
			get
			{
				return this.MenuItems.Count > 0;
			}
		}

		/// <summary>
		/// Returns PopupStyle.Menu indicating that the popup is displayed as a regular menu.
		/// </summary>
		protected internal virtual PopupStyle PopupStyle { get { return PopupStyle.Menu; } }

		/// <summary>
		/// Returns the associated PopupToolBase instance.
		/// </summary>
		protected internal virtual PopupToolBase PopupTool { get { return null; } }

		/// <summary>
		/// How much padding should be left around the side strip image
		/// </summary>
		protected internal virtual int SideStripImagePadding { get { return 0; } }

		/// <summary>
		/// text to display in the side strip
		/// </summary>
		protected internal virtual string SideStripText { get { return string.Empty; } }

		/// <summary>
		/// how wide the side strip should be
		/// </summary>
		protected internal virtual int SideStripWidth { get { return 0; } }

		/// <summary>
		/// Indicates whether the column for add/remove buttons rendered.
		/// </summary>
		protected internal virtual bool ShowAddRemoveCheckColumn { get { return false; } }

		/// <summary>
		/// Indicates whether to draw the drop shadows around the menus.
		/// </summary>
		protected virtual bool ShowDropShadows { get { return this.ToolbarsManager.ShowMenuShadowsResolved; } }

		/// <summary>
		/// Indicates whether the image is to be drawn next to the menu items.
		/// </summary>
		protected internal virtual bool ShowImages { get { return true; } }

		/// <summary>
		/// Indicates whether to show supplemental drop shadows around the exclusion rectangle.
		/// </summary>
		protected virtual bool ShowSupplementalDropShadows { get { return this.ShowDropShadows; } }

		/// <summary>
		/// Returns the TearawayToolBase instance that's associated with a tearaway menu.
		/// </summary>
		protected internal virtual TearawayToolBase TearawayTool { get { return null; } }

		#endregion // Virtual Intrinsic Property overrides

		#region Methods

		#region Public
		#region CalculateRequiredDropDownSize

		/// <summary>
		/// Returns the size required to display all members in this <see cref="T:Infragistics.Win.UltraWinToolbars.MenuTool"/>.
		/// </summary>
		/// <returns>A <b>Size</b> instance.</returns>
		/// <seealso cref="T:Infragistics.Win.UltraWinToolbars.MenuTool"/>
		internal virtual Size CalculateRequiredDropDownSize()
		{
			// Height is vertical padding plus borders (2 in XP/2003 style, else the raised 3D
			// border), plus a scroll entry when scrolled, a tearaway strip, the items from
			// FirstItemIndex on, and the chevron. For example, padding 2, XP style and three items
			// of 20 tall with padding 1 give 4 + 2 + 66 = 72.
			Size menuSize = new Size(0,0);

			//set initial height
			menuSize.Height += 2 * this.Metrics.PaddingAroundMenuitem;       
			if ( this.ToolbarsManager.IsXpOr2003Style )
				menuSize.Height += 2;
			else
			{
				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( UIElementBorderStyle.Raised, Border3DSide.All );
				menuSize.Height += borderWidths.Top + borderWidths.Bottom;
			}

			//add scroll entries to the height
			if ( this.FirstItemIndex != 0 )
				menuSize.Height += this.Metrics.MinimumScrollItemHeight;

			//add tearaway entry to the height
			if ( this.AllowTearaway )
				menuSize.Height += this.Metrics.TearawayStripHeight + Metrics.PaddingAroundMenuitem;

			//add the height and width of all items - we need this infor for calculating the height of the drop down
			//and to determine, what items will be placed on the MoreItems "popdown"
			int widestItemWidth = 0;

			//first find the widest item
			int recentlyUsedItemsCount = 0;
			// The width covers only the recently used items when they are filtered, so the
			// collapsed menu is not as wide as its hidden items.
			for ( int i = 0; i < this.MenuItems.Count; i++ )
			{
                MenuItemBase item = this.MenuItems[ i ];
				if ( !this.HideNonRecentlyUsedItems || item.RecentlyUsed )
                {
					recentlyUsedItemsCount++;
					Size itemSize = item.Size;
					itemSize.Width += 2 * item.Padding.Width;

					widestItemWidth = Math.Max( widestItemWidth, itemSize.Width );
                }
			}


			// if no recently used items, then use All
			if ( 0 == recentlyUsedItemsCount )
			{ 
				foreach ( MenuItemBase item in this.MenuItems )
				{
					Size itemSize = item.Size;
					itemSize.Width += 2 * item.Padding.Width;

					widestItemWidth = Math.Max( widestItemWidth, itemSize.Width );
				}
			}

			//now that we know the widest width - calc the height of the drop down
			this.displayMoreItemsChevron = false;
			for ( int i = this.FirstItemIndex; i < this.MenuItems.Count; i++ )
			{
                MenuItemBase item = this.MenuItems[ i ];
				// Items hidden by the most-recently-used filter add no height; they only cause the
				// more-items chevron to be shown.
				if (this.HideNonRecentlyUsedItems && !item.RecentlyUsed)
                {
					this.displayMoreItemsChevron = true;
                }
				else
				{
					Size itemSize = item.Size;    
					itemSize.Height += 2 * item.Padding.Height;

					menuSize.Height += itemSize.Height;                
				}
			}
			
			menuSize.Width = widestItemWidth;	

			//add the "more items" chevron height   
			if ( this.displayMoreItemsChevron )
				menuSize.Height += this.Metrics.MoreItemsChevronHeight + 2 * this.Metrics.MenuItemBorderThickness; // margin

			return menuSize;
		}
		#endregion //CalculateRequiredDropDownSize

		#region CancelPendingDropDown

		internal void CancelPendingDropDown( )
		{
			this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this );
		}
		#endregion // CancelPendingDropDown


		#region CancelPendingFullMenuDisplay

		internal void CancelPendingFullMenuDisplay( )
		{
			if ( null != this.showFullMenusTimer )
			{
				this.showFullMenusTimer.Enabled = false;
			}
		}

		#endregion // CancelPendingFullMenuDisplay

		#region CancelPendingSubmenuDropDowns

		internal void CancelPendingSubmenuDropDowns( )
		{
			foreach ( MenuItemBase menuItem in this.MenuItems )
			{
				PopupToolBase subMenuTool = null;

				if ( null != menuItem.Tool )
					subMenuTool = menuItem.Tool as PopupToolBase;

				if ( null != subMenuTool && subMenuTool.IsMenuAgentCreated )
				{
					subMenuTool.MenuAgent.CancelPendingDropDown( );
				}
			}
		}

		#endregion // CancelPendingSubmenuDropDowns

		#region CloseOpenSubmenuTools

		internal void CloseOpenSubmenuTools( MenuItemBase excludeMenuItem, bool delay )
		{
			foreach ( MenuItemBase menuItem in this.MenuItems )
			{
				if ( null != excludeMenuItem && menuItem.Equals( excludeMenuItem ) )
					continue;

				menuItem.CloseDropDown( delay );
			}
		}

		#endregion // CloseOpenSubmenuTools

		#region CloseDropDown

		internal void CloseDropDown( bool delay )
		{
			if ( !this.IsOpen )
				return;

			// If we are in edit mode, then we need to cancel the edit mode when we are
			// closing the drop down.
			//
			if ( null != this.toolbarsManager && this.ToolbarsManager.IsInEditMode )
			{
				this.ToolbarsManager.ForceExitEditMode( false );

				delay = true;
			}

			if ( delay )
			{
				this.ToolbarsManager.DropdownCloseupManager.AddCloseupRequest( this );
			}
			else 
			{
				if ( null != this.OwningControlForDropDown )
					DropDownManager.CloseDropDown( this.OwningControlForDropDown );
			}
		}

		#endregion // CloseDropDown

		#region DropDown
		/// <summary>
		/// Checks run in this order: null owner throws, disposed owner returns, already open closes
		/// or returns, no content returns, delayed requests are queued, then the popup is shown
		/// now.
		/// </summary>
		internal void DropDown( Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
		{
			if ( null == owningControl )
			{
				throw new NullReferenceException(SR.GetString("LE_V2_Exception_28"));
			}

			// Verify that the control is not disposing or disposed. This can happen when
			// a delayed drop down request arrives while the owning form is closing.
			//
			if ( owningControl.Disposing || owningControl.IsDisposed )
				return;

			if ( this.IsOpen )
			{
				if (closeIfAlreadyOpen)
					DropDownManager.CloseDropDown(owningControl);

				return;
			}
			if (!OkToDropDown)
				return;

			if ( delay )
			{
				DropDownRequest request = new DropDownRequest( this, owningControl, point, exclusionRect, dropDownPosition, closeIfAlreadyOpen, alignRight, autocloseDropdown );
				this.ToolbarsManager.DropdownCloseupManager.AddDropdownRequest( request );
				return;
			}

			// Any queued delayed request for this agent is dropped so that it does not reopen the
			// popup after this immediate drop down.
			this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this );

			bool cancel = false;

			this.BeforeDropDown(ref cancel);
			if ( cancel )
				return;

			this.OwningControlForDropDown = owningControl;

			PopupControlBase posc = this.GetPopupControl();
			this.PopupControl = posc;

			// DropDownBegin registers the popup as opened; if showing it throws, DropDownFailed
			// undoes that registration and the popup reference is cleared.
			this.DropDownBegin();

			try
			{
				DropDownManager.DropDown( owningControl, posc, null, this.CloseUpEventHandler, exclusionRect, posc.InitialSize, point, alignRight, false, autocloseDropdown, true, dropDownPosition, false );

				this.dropDownHidden = false;

				// Explicitly paint the popup without triggering the paint of the owning form.
				// This will help prevent flicker.
				//
				this.PopupControl.Update( );

				this.AfterDropDown( );
			}
			catch
			{
				this.DropDownFailed();
				this.PopupControl = null;
			}
		}
		#endregion //DropDown

		#region HideDropDown
		/// <summary>
		/// Hiding keeps the popup logically open (IsOpen stays true) but removes the shadows and
		/// stops both timers; UnHideDropDown restores the shadows.
		/// </summary>
		internal void HideDropDown( ) 
		{
			if ( !this.IsOpen )
				return;

			if ( null != this.OwningControlForDropDown )
			{
				DropDownManager.HideDropDown( this.OwningControlForDropDown );
				this.dropDownHidden = true;
				this.DestroyDropShadows();
				this.DeactivateTimers();
			}
		}
		#endregion //HideDropDown

		#region GetImageRect

		internal Rectangle GetImageRect( UIElement element, bool drawAsActive )
		{
			if ( !this.ShowImages && !this.ShowAddRemoveCheckColumn )
				return Rectangle.Empty;

			// Work around for a ClearType issue where borders are being drawn with anti-aliasing
			Rectangle elementRect = drawAsActive ? element.Rect : element.RectInsideBorders;
			Rectangle imageRect = elementRect;

			Size imageSize      = this.ImageSize;

			// vertically center the image in the rect
			imageRect.Y += (elementRect.Height - imageSize.Height) / 2;
			imageRect.X += this.Metrics.MenuitemImagePaddingLeftRight;
			imageRect.Size = this.ImageBaseSize;

			if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
			{
				if ( drawAsActive && ! this.ShowAddRemoveCheckColumn )
					imageRect.Inflate( 1, 1 );
			}

			if ( !this.ShowImages )
			{
				imageRect.Width = 0;
			}
			else if ( this.ToolbarsManager.IsXpOr2003Style )
			{
				// In XP or Office2003 style, we have to add pixels in both width and height
				// before drawing checked items' image highlight.
				//
				imageRect.Height += 2;
				imageRect.Width += 2;
			}

			// if the column for add/remove buttons is rendered, we need to do two things
			// 1. adjust the width of the imageRect to take into account the width of the add/remove column
			// 2. adjust the height of the rect to account for the height of the add/remove check images
			//
			if ( this.ShowAddRemoveCheckColumn ) 
			{
				Size checkedImageSize = this.ToolbarsManager.CheckMarkElementSize;

				// increase the width of the rect to account for the width of the add/remove column
				imageRect.Width += checkedImageSize.Width + 1;

				if ( this.ToolbarsManager.IsXpOr2003Style )
				{
					imageRect.Width += 1;
				}

				// increase the height of the rect to accomodate the verticle height of the add/remove column
				imageRect.Height = Math.Max( imageRect.Height, checkedImageSize.Height );
			}

			return imageRect;
		}

		#endregion // GetImageRect

		#region GetMenuItemFromTool

		internal MenuItemBase GetMenuItemFromTool( ToolBase item )
		{
			foreach ( MenuItemBase menuItem in this.MenuItems )
			{
				if ( menuItem.Tool.Equals( item ) )
					return menuItem;
			}

			return null;
		}

		#endregion // GetMenuItemFromTool

		#region GetMenuItemWidthDelta

		internal int GetMenuItemWidthDelta( MenuItemBase menuItem )
		{
			int maxWidth = 0;			

			for ( int i = 0; i < this.MenuItems.Count; i++ )
			{				
				maxWidth = Math.Max( maxWidth, this.MenuItems[i].Size.Width );
			}
			return maxWidth - menuItem.Size.Width;
		}

		#endregion // GetMenuItemWidthDelta

		#region OnMenuItemActivated

		protected internal virtual void OnMenuItemActivated( MenuItemBase item )
		{
			if ( null != this.activeMenuItem )
				this.activeMenuItem.Deactivate( );
			
			this.activeMenuItem = item;

			this.menuItemsActivated = true;

			this.toolbarsManager.NotifyAccessibilityFocusChange();
			
		}
		#endregion //OnMenuItemActivated

		#region OnMenuItemDeactivated

		protected internal virtual void OnMenuItemDeactivated( MenuItemBase item )
		{
			if ( item == this.activeMenuItem )
				this.activeMenuItem = null;
		}
		#endregion //OnMenuItemDeactivated

		#region OnPendingDropDownCancelled

		protected internal virtual void OnPendingDropDownCancelled( )
		{
			
		}
		#endregion OnPendingDropDownCancelled

		#region PositionSupplementalShadows

		/// <summary>
		/// Supplemental shadows are drawn only for popups opened from a toolbar or with no popup
		/// tool, after the main shadow exists.
		/// </summary>
		internal void PositionSupplementalShadows( )
		{
			if ( null != this.PopupTool && !this.PopupTool.OwnerIsToolbar )
				return;

			if ( ! this.ShowSupplementalDropShadows )
				return;

			if ( null == this.shadowManager )
				return;

			if ( null == this.popupControl )
				return;

			Rectangle exclusionRect = this.ExclusionRect;
			// An empty exclusion rectangle means nothing sits beside the popup to shadow, so any
			// existing supplemental shadow is hidden.
			if ( exclusionRect.IsEmpty )
			{
				if ( null != this.shadowManagerSupplemental )
					this.shadowManagerSupplemental.Hide( );

				return;
			}

			try
			{
				Form form = this.popupControl.FindForm( );
				if ( null == form )
					return;

				Rectangle rect = this.DropDownRect;

				// The shadow and exclusion rectangles are passed in swapped roles: the shadow
				// falls on the exclusion area and excludes the popup's own rectangle.
				if ( null == this.shadowManagerSupplemental )
					this.shadowManagerSupplemental = new ShadowManager( form, exclusionRect, rect, true, true );
				else
				{
					this.shadowManagerSupplemental.ShadowRect = exclusionRect;
					this.shadowManagerSupplemental.ExclusionRect = rect;
				}

				this.shadowManagerSupplemental.Show( );
			}
			catch
			{
			}
		}
		#endregion // PositionSupplementalShadows

		#region RecalculateDropdownSize

		internal void RecalculateDropdownSize()
		{
			if ( !this.IsOpen || null == this.OwningControlForDropDown
				|| ! this.CanResize )
			{
				return;
			}

			Rectangle requestedRect = DropDownManager.GetOriginalRequestedScreenRect( this.OwningControlForDropDown );

			// calculate new height
			Size size = this.CalculateRequiredDropDownSize( );

			// The drop down is only resized when the size differs, which avoids needless
			// repositioning and re-shadowing.
			if ( requestedRect.Size != size )
			{
				Rectangle sizeOnlyRect = new Rectangle( requestedRect.Location, size );
				DropDownManager.ResetDropDownPositionAndSize( this.OwningControlForDropDown, sizeOnlyRect, Rectangle.Empty );

				this.PositionSupplementalShadows( );
			}
		}
		#endregion //RecalculateDropdownSize

		#region RefreshDropShadows

		internal void RefreshDropShadows()
		{
		}

		#endregion //RefreshDropShadows		

		#region ResizeDropDown
		internal void ResizeDropDown( Size newSize )
		{
			if ( !this.IsOpen || null == this.OwningControlForDropDown )
				return;

			Rectangle requestedRect = DropDownManager.GetOriginalRequestedScreenRect( this.OwningControlForDropDown );

			// An empty requested rectangle means no position is known, so no resize or move is
			// made.
			if ( requestedRect != Rectangle.Empty )
			{
				Rectangle sizeOnlyRect = new Rectangle( requestedRect.Location, newSize );
				DropDownManager.ResetDropDownPositionAndSize( this.OwningControlForDropDown, sizeOnlyRect, Rectangle.Empty );

				this.PositionSupplementalShadows( );
			}
		}

		#endregion // ResizeDropDown

		#region ResolveIconAreaAppearance

		protected internal virtual void ResolveIconAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isExpanded )
		{
			if ( ! this.ToolbarsManager.IsXpOr2003Style )
				return;

			if ( isExpanded )
			{
				if ( this.ToolbarsManager.MenuSettings.HasIconAreaExpandedAppearance )
					this.ToolbarsManager.MenuSettings.IconAreaExpandedAppearance.MergeData( ref appearance, ref requestedProps );

				if ( this.ToolbarsManager.MenuSettings.HasIconAreaAppearance )
					this.ToolbarsManager.MenuSettings.IconAreaAppearance.MergeData( ref appearance, ref requestedProps );
			}
			else
			{
				if ( this.ToolbarsManager.MenuSettings.HasIconAreaAppearance )
					this.ToolbarsManager.MenuSettings.IconAreaAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( this.ToolbarsManager.Style == ToolbarStyle.Office2003 )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor )
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					if ( isExpanded )
						appearance.BackColor = Office2003Colors.MenuIconAreaExpandedGradientLight;
					else
						appearance.BackColor = Office2003Colors.MenuIconAreaGradientLight;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 )
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
				{
					if ( isExpanded )
						appearance.BackColor2 = Office2003Colors.MenuIconAreaExpandedGradientDark;
					else
						appearance.BackColor2 = Office2003Colors.MenuIconAreaGradientDark;

					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle )
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}
			else
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor )
					&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					if ( isExpanded )
						appearance.BackColor = Infragistics.Shared.XPItemColor.MenuIconAreaExpanded;
					else
						appearance.BackColor = Infragistics.Shared.XPItemColor.MenuIconArea;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

		}

		#endregion // ResolveIconAreaAppearance

		#region RepositionDropDown
		internal void RepositionDropDown( Point newLocation, Rectangle newExclusionRect )
		{
			if ( !this.IsOpen || null == this.OwningControlForDropDown )
				return;

			Rectangle requestedRect = DropDownManager.GetOriginalRequestedScreenRect( this.OwningControlForDropDown );

			if ( requestedRect != Rectangle.Empty )
			{
				Rectangle sizeOnlyRect = new Rectangle( newLocation, requestedRect.Size );
				DropDownManager.ResetDropDownPositionAndSize( this.OwningControlForDropDown, sizeOnlyRect, newExclusionRect );

				this.PositionSupplementalShadows( );
			}
		}
		#endregion //RepositionDropDown

		#region ResizeAndRepositionDropDown
		internal void ResizeAndRepositionDropDown( Point newLocation, Size newSize, Rectangle newExclusionRect )
		{
			if ( !this.IsOpen || null == this.OwningControlForDropDown )
				return;

			Rectangle requestedRect = DropDownManager.GetOriginalRequestedScreenRect( this.OwningControlForDropDown );

			if ( requestedRect != Rectangle.Empty )
			{
				Rectangle sizeOnlyRect = new Rectangle( newLocation, newSize );
				DropDownManager.ResetDropDownPositionAndSize( this.OwningControlForDropDown, sizeOnlyRect, newExclusionRect );

				this.PositionSupplementalShadows( );
			}
		}
		#endregion //ResizeAndRepositionDropDown

		#region ShowFullMenu
		internal void ShowFullMenu( int delay )
		{
			if ( this.dropDownHidden )
				return;
						
			// A delay of 0 expands at once, without the timer; any other value arms the timer, or
			// retimes it when it is already running.
			if ( 0 == delay )
			{
				this.showFullMenuTimerExpired = true;

				if (!this.MenuItemsActivated)
				{
					this.ResizeDropdownAndShowFullMenu();
				}
				else
				{
					if ( null != this.PopupControl )
						this.PopupControl.ControlElement.DirtyChildElements(true);
				}

				return;
			}

			if ( ! this.ShowFullMenusTimer.Enabled )
			{
				// The expired flag is cleared only when a new countdown starts, so retiming a
				// running timer does not reset it.
				this.showFullMenuTimerExpired = false;

				this.ShowFullMenusTimer.Enabled = true;
				// A Windows Forms timer's Interval can be set after Enabled; a change to the
				// interval restarts the countdown.
				this.ShowFullMenusTimer.Interval = delay;
			}
			else if ( this.ShowFullMenusTimer.Interval != delay )
				this.ShowFullMenusTimer.Interval = delay;
		}
		#endregion // ShowFullMenu

		#region StartScroll( ScrollDirection scrollDirection )
		internal void StartScroll( ScrollDirection scrollDirection )
		{
			this.scrollDirection = scrollDirection;

			if ( ! this.ScrollTimer.Enabled )
			{
				this.ScrollTimer.Enabled = true;
				this.ScrollTimer.Interval = SCROLL_DELAY_INITIAL;  
			}
		}
		#endregion // StartScroll

		#region StopScroll

		internal void StopScroll( )
		{
			this.ScrollTimer.Enabled = false;
			this.scrollDirection = ScrollDirection.ScrollNone;
		}

		#endregion // StopScroll

		#region UnHideDropDown
		internal void UnHideDropDown( ) 
		{
			if ( !this.IsOpen )
				return;

			if ( null != this.OwningControlForDropDown )
			{
				DropDownManager.UnHideDropDown( this.OwningControlForDropDown );

				this.dropDownHidden = false;

				this.CreateDropShadows( );
			}
		}
		#endregion //UnHideDropDown

		#endregion // Public
		#region Private
		private void DeactivateTimers()
		{
			if ( null != this.scrollTimer )
			{
				this.scrollTimer.Enabled = false;
			}

			if ( null != this.showFullMenusTimer )
			{
				this.showFullMenusTimer.Enabled = false;
			}
		}

		/// <summary>
		/// Ticks that arrive after the timer was disabled are ignored, so a cancelled full-menu
		/// expansion never runs late.
		/// </summary>
		private void ShowFullMenusTimerExpired(object source, System.EventArgs e)
		{
			if ( ! this.ShowFullMenusTimer.Enabled )
				return;

			this.ShowFullMenusTimer.Enabled = false;

			// The expired flag is set even while the drop down is hidden, so key handling does not
			// restart the delay.
			this.showFullMenuTimerExpired = true;

			if ( this.dropDownHidden )
				return;

			// Before the user has activated an item, the popup grows to hold every item; after
			// activation only the elements are rebuilt.
			if (!this.MenuItemsActivated)
			{
				this.ResizeDropdownAndShowFullMenu();				
			}
			else
			{
				if ( null != this.PopupControl )
					this.PopupControl.ControlElement.DirtyChildElements(true);
			}
		}

		/// <summary>
		/// The first tick comes after SCROLL_DELAY_INITIAL (100 ms), and later ticks repeat every
		/// SCROLL_DELAY_SUBSEQUENT (50 ms) while the scroll direction stays set.
		/// </summary>
		private void ScrollTimerExpired(object source, System.EventArgs e)
		{
			if ( ! this.ScrollTimer.Enabled )
				return;

			if ( ScrollDirection.ScrollNone == this.scrollDirection )
			{
				this.ScrollTimer.Enabled = false;
				return;
			}

			this.ScrollTimer.Interval = SCROLL_DELAY_SUBSEQUENT;

			this.DoScroll( this.scrollDirection == ScrollDirection.ScrollDown, false );

			this.PopupControl.ControlElement.DirtyChildElements( true );
		}

		private void DoScroll( bool scrollDown, bool selectableItemsOnly )
		{
			// A null item here, for example with an empty collection, makes the scroll a no-op.
			MenuItemBase firstItem = this.MenuItems[ this.firstItemIndex ];

			if ( null == firstItem )
				return;

			if ( scrollDown )
			{
				// Moving down takes the next item after the current first one, skipping hidden
				// non-recently-used items; at the end of the list the index stays unchanged.
				MenuItemBase item = this.MenuItems.GetNextMenuItem( firstItem, selectableItemsOnly, this.HideNonRecentlyUsedItems, false );
				if ( null != item )
				{
					this.firstItemIndex = item.Index;
				}
			}
			else
			{
				// When scrolling up, the first item is set to the previous item only if another
				// item lies above it; otherwise the index snaps to 0, so the top scroll entry
				// disappears once a single item remains above.
				MenuItemBase firstVisibleItem = this.MenuItems.GetPreviousMenuItem( firstItem, selectableItemsOnly, this.HideNonRecentlyUsedItems, false );

				//	Need to set initial value to topmost
				this.firstItemIndex = 0;

				if ( null != firstVisibleItem )
				{
					if ( null != this.MenuItems.GetPreviousMenuItem( firstVisibleItem, selectableItemsOnly, this.HideNonRecentlyUsedItems, false ) )
						this.firstItemIndex = firstVisibleItem.Index;
				}

				// If we are at the top index, then stop the scrolling.
				if ( this.firstItemIndex < 1 )
				{
					this.ScrollTimer.Enabled = false;
				}
			}
		}

		private bool ForwardNavigateToToolbarTool( Keys keyCode )
		{
			// If this menu agent is that of a menu tool on a toolbar, then forward this
			// navigation key to the toolbar (because left and up keys are disabled for
			// the menus.
			//
			ToolBase tool = null;

			if ( this is PopupMenuAgent )
				tool = ((PopupMenuAgent)this).PopupMenuTool;
			else if (this is QuickCustomizeAgent)
				tool = ((QuickCustomizeAgent)this).QuickCustomizeTool;
			else 
				tool = this.TearawayTool;

			// Find the toolbar tool
			//
			if ( null != tool )
			{
				// Climb nested menus to the top-level tool; only a tool that sits on a toolbar can
				// handle the navigation key.
				while ( tool.OwnerIsMenu )
					tool = tool.OwningMenu;

				if ( tool.OwnerIsToolbar )
				{
					return tool.OwningToolbar.ProcessNavigationKey( tool, keyCode );
				}
			}

			return false;
		}

		
		private void ResizeDropdownAndShowFullMenu()
		{
			if (! this.CanResize)
				return;

			// This turns off the manager-wide most-recently-used filtering, not just the filtering
			// for this menu, so every menu then shows all items.
			this.ToolbarsManager.HideNonRecentlyUsedItems = false;

			// Even though the item that has the focus may not be visible (because its not
			// recently used and hence not previously visible) we want to keep it active.
			// 
			this.ToolbarsManager.InternalSetActiveTool( this.ToolbarsManager.ActiveTool, false, false );

			Size size = this.CalculateRequiredDropDownSize();							
			this.ResizeDropDown(size);
			this.PopupControl.ControlElement.DirtyChildElements(true);
		}

		#endregion // Private

		#region Protected

		// Uses an already created delegate for the close up event handler.
		//
		internal EventHandler CloseUpEventHandler
		{
			get
			{
				if ( null == this.closeUpEventHandler )
				{
					this.closeUpEventHandler = new EventHandler( this.OnPopupClosed );
				}

				return this.closeUpEventHandler;
			}
		}

		#endregion // Protected

		#region OnPopupClosed

		/// <summary>
		/// Accessibility MenuEnd is raised only when no toolbar holds capture and this is the
		/// current popup; MenuPopupEnd is always raised for menu tools.
		/// </summary>
		protected internal virtual void OnPopupClosed(object sender, System.EventArgs e)
		{
			PopupControlBase popupControlBase = this.PopupControl;
			if ( null != popupControlBase && this.PopupTool is PopupMenuTool )
			{
				if ( this.toolbarsManager.ToolbarWithCapture == null && this.toolbarsManager.CurrentPopupControl == popupControlBase )
					popupControlBase.AccessibilityNotifyClientsInternal( AccessibleEvents.SystemMenuEnd, -1 );

				popupControlBase.AccessibilityNotifyClientsInternal( AccessibleEvents.SystemMenuPopupEnd, -1 );
			}

			this.ToolbarsManager.PopupManager.PopupClosed( this, this.PopupTool );

			this.CancelPendingSubmenuDropDowns();

			this.DestroyDropShadows();

			if ( null != this.popupControl )
			{
				this.popupControl.Dispose();
			}

			this.PopupControl = null;
			this.DeactivateTimers( );

			// The scroll position is reset so that the next opening starts at the top.
			this.firstItemIndex = 0;

			if (this.PopupStyle == PopupStyle.Toolbar )
			{
				ToolBase activetool = this.ToolbarsManager.ActiveTool;

				// After a tearaway toolbar closes, its tool becomes active again; capture goes
				// back to the tool's own toolbar only if the torn-away toolbar held it.
				if ( null != activetool && activetool.OwnerIsToolbar && activetool.OwningToolbar.TearawayToolOwner == this.PopupTool )
				{
					// Only reset the tool capture if the toolbar of the tool that was
					// torn away from became the capture owner.
					// 
					if ( this.ToolbarsManager.ToolbarWithCapture == activetool.OwningToolbar )
					{
						if ( this.PopupTool.OwnerIsToolbar )
							this.ToolbarsManager.ToolbarWithCapture = this.PopupTool.OwningToolbar;
						else
							this.ToolbarsManager.ToolbarWithCapture = null;
					}

					this.ToolbarsManager.InternalSetActiveTool( this.PopupTool, true, false );
				}
			}

			this.toolbarsManager.NotifyAccessibilityFocusChange();
		}
		#endregion // OnPopupClosed

		#region AfterDropDown

		/// <summary>
		/// When the chevron is shown, full-menu expansion is armed with the long delay of ten times
		/// ShowFullMenusDelay.
		/// </summary>
		protected internal virtual void AfterDropDown( )
		{
			if ( this.displayMoreItemsChevron )
				this.ShowFullMenu( this.ShowFullMenuDelayLong );

			PopupControlBase popupControlBase = this.PopupControl;
			if ( null != popupControlBase && this.PopupTool is PopupMenuTool )
			{
				popupControlBase.AccessibilityNotifyClientsInternal( AccessibleEvents.SystemMenuPopupStart, -1 );

				if ( this.toolbarsManager.ToolbarWithCapture == null )
				{
					// MenuStart is raised only for the first popup in a chain, meaning none is
					// current yet or this one is current.
					if ( this.toolbarsManager.CurrentPopupControl == null || this.toolbarsManager.CurrentPopupControl == popupControlBase )
						popupControlBase.AccessibilityNotifyClientsInternal( AccessibleEvents.SystemMenuStart, -1 );
				}
			}

			this.toolbarsManager.NotifyAccessibilityFocusChange();
		}

		#endregion // AfterDropDown

		#region BeforeDropDown

		protected internal virtual void BeforeDropDown( ref bool cancel )
		{
			this.FirstItemIndex = 0;
			this.MenuItemsActivated = false;
		}

		#endregion // BeforeDropDown

		#region CreateDropShadows

		protected internal virtual void CreateDropShadows( )
		{
			// At most one shadow manager exists; a second call while shadows exist does nothing.
			if ( ! this.ShowDropShadows || null != this.shadowManager )
				return;

			if ( null == this.popupControl )
				return;

			try
			{
				Form form = this.popupControl.FindForm( );
				if ( null == form )
					return;

				Rectangle exclusionRect = this.ExclusionRect;

				this.shadowManager = new ShadowManager( form, exclusionRect );

				this.shadowManager.Show( );

				this.PositionSupplementalShadows( );
			}
			catch
			{
				// Creating the shadow forms can fail, e.g. while painting.
			}
		}
		#endregion // CreateDropShadows

		#region DestroyDropShadows
		
		protected virtual void DestroyDropShadows( )
		{
			if ( null != this.shadowManagerSupplemental )
			{
				this.shadowManagerSupplemental.Hide( );
				this.shadowManagerSupplemental.Dispose( );
				this.shadowManagerSupplemental = null;
			}

			if ( null != this.shadowManager )
			{
				this.shadowManager.Hide();
				this.shadowManager.Dispose();
				this.shadowManager = null;
			}
		}
		#endregion //DestroyDropShadows

		#region DropDownBegin
		protected virtual void DropDownBegin()
		{
			// Prevents recursive dropdowns from getting displayed concurrently.
			//
			this.ToolbarsManager.PopupManager.PopupOpened( this, null );
		}
		#endregion //DropDownBegin

		#region DropDownFailed
		protected virtual void DropDownFailed()
		{
			this.ToolbarsManager.PopupManager.PopupClosed( this, null );
		}
		#endregion //DropDownFailed

		#region ReInitialize

		protected internal virtual void ReInitialize( )
		{
			// The menuItems field is checked so that no empty collection is created just to clear
			// it.
			if ( null != this.menuItems )
				this.MenuItems.Clear( );

			if ( null != this.scrollTimer )
                this.scrollTimer.Enabled = false;

			if ( null != this.showFullMenusTimer )
                this.showFullMenusTimer.Enabled = false;

			this.activeMenuItem		= null;
			this.menuItemsActivated = false;
			this.firstItemIndex		= 0;
		}

		#endregion // ReInitialize

		#region ProcessLeftArrowKey

		protected internal virtual bool ProcessLeftArrowKey()
		{
			// On a vertical toolbar, Left closes this popup and puts focus back on its tool;
			// otherwise the key is forwarded to the owning toolbar.
			if ( this.PopupTool != null && this.PopupTool.OwnerIsToolbar && this.PopupTool.OwningToolbar.IsVertical )
			{
				this.CloseDropDown( false );
				this.ToolbarsManager.ToolbarWithCapture = this.PopupTool.OwningToolbar;
				this.ToolbarsManager.InternalSetActiveTool( this.PopupTool, true, true );
				this.PopupTool.DirtyOwnerElements( );
			}
			else
			{
				this.ForwardNavigateToToolbarTool( Keys.Left );
				return true;
			}

			return true;
		}

		#endregion // ProcessLeftArrowKey

		#region ProcessMnemonic

		/// <summary>
		/// A single match is activated and then run with Enter; several matches are cycled through
		/// on repeated presses, and the search wraps to the first match after the last one.
		/// </summary>
		protected internal virtual bool ProcessMnemonic(char charCode)
		{
			// Force MRU list to be shown fully if it hasn't been already and the user
			// presses a mnemonic key.
			//
			if ( this.HideNonRecentlyUsedItems && !this.IsShowFullMenuTimerExpired )
			{
				this.CancelPendingFullMenuDisplay( );
				this.ShowFullMenu( this.ShowFullMenuDelayLong );
			}

			if ( null != this.menuItems && this.menuItems.Count > 0 )
			{
				ArrayList menuItemsWithCharAsMnemonic = new ArrayList();

				// get a complete list of all menu items that have this character as mnemonic.
				foreach ( MenuItemBase menuItem in this.MenuItems )
				{
					if ( menuItem.IsMnemonic( charCode ) )
						menuItemsWithCharAsMnemonic.Add( menuItem );
				}

				if ( menuItemsWithCharAsMnemonic.Count > 0 )
				{	
					if ( menuItemsWithCharAsMnemonic.Count == 1 )
					{
						if ( this.activeMenuItem != (MenuItemBase)menuItemsWithCharAsMnemonic[ 0 ] )
						{
							if ( null != this.activeMenuItem )
								this.activeMenuItem.Deactivate( );

							((MenuItemBase)menuItemsWithCharAsMnemonic[ 0 ]).Activate( );

							// If activation did not take, for example because the item refused
							// focus, the Enter action is not run.
							if ( this.activeMenuItem != (MenuItemBase)menuItemsWithCharAsMnemonic[ 0 ] )
								return false;
						}

						((MenuItemBase)menuItemsWithCharAsMnemonic[ 0 ]).ProcessEnterKey( );
						return true;
					}

					// There are multiple menu items with the same mnemonic character, so activate the next one.
					int objectToActivateIndex = 0;
					if ( this.activeMenuItem != null )
					{
						// The loop stops one before the end, so when the last match is active the
						// index stays 0 and the selection wraps.
						for ( int i = 0; i < menuItemsWithCharAsMnemonic.Count -1; i++ )
						{
							if ( menuItemsWithCharAsMnemonic[ i ] == this.activeMenuItem )
							{
								objectToActivateIndex = i + 1;
								break;
							}
						}
					}

					MenuItemBase menuItemToActivate = (MenuItemBase)menuItemsWithCharAsMnemonic[ objectToActivateIndex ];
				
					if ( this.activeMenuItem != menuItemToActivate )
					{
						if ( null != this.activeMenuItem )
							this.activeMenuItem.Deactivate( );

						menuItemToActivate.Activate( );
					}

					return true;
				}
			}
			return false;
		}

		#endregion // ProcessMnemonic

		#region ProcessNavigationKey

		protected internal virtual bool ProcessNavigationKey(Keys keyCode)
		{
			// Force MRU list to be shown fully if it hasn't been already and the user
			// presses a navigation key.
			//
			if ( this.HideNonRecentlyUsedItems && ! this.IsShowFullMenuTimerExpired )
			{
				this.CancelPendingFullMenuDisplay( );
				this.ShowFullMenu( this.ShowFullMenuDelayLong );
			}

			// Ctrl-Down arrow should force the drop down of MRU list to the regular drop down
			// (which show all the items).
			//
			if ( Keys.Down == keyCode && ( Keys.Control & Control.ModifierKeys ) == Keys.Control )
			{
				if ( this.HideNonRecentlyUsedItems )
				{
					this.ShowFullMenu( 0 );
					return true;
				}
				return false;
			}

			// The elements must be current before navigation, because LastItemIndex and scrolling
			// read the laid-out elements.
			this.PopupControl.ControlElement.VerifyChildElements(true);

			// Convert tab keys to down and up arrow keys.
			if ( Keys.Tab == keyCode )
			{
				if ( ( Keys.Shift & Control.ModifierKeys ) == Keys.Shift )
					keyCode = Keys.Up;
				else
					keyCode = Keys.Down;

				// We need to terminate editing when the user navigates with tab and
				// shift-tab keys.
				//
				if ( null != this.activeMenuItem && this.activeMenuItem.IsInEditMode )
				{
					MenuItemBase ami = this.activeMenuItem;
					
					// Leaving edit mode may itself move the active item; only when nothing changed
					// and editing ended does Tab go on to normal navigation.
					ami.IsInEditMode = false;
					
					// If active menu item changed then we did something successfully
					// otherwise if we are still in edit mode then nothing happened so
					// navigate the menu normally.
					//
					if ( ami != this.activeMenuItem || ami.IsInEditMode )
						return true;
				}
			}

			MenuItemBase nextMenuItem = null;

			switch ( keyCode )
			{
				case Keys.Enter:

					if ( null != this.activeMenuItem && this.activeMenuItem.Enabled )
					{
						return this.activeMenuItem.ProcessEnterKey( );
					}
					break;
				case Keys.Right:
				{
					// if the tool is allowed to drop down (ie has anything in its popup or a control is attached)
					if ( null != this.activeMenuItem && this.activeMenuItem.IsPopup && this.activeMenuItem.Enabled )
					{
						this.activeMenuItem.DropDown( false, false, true );

						// If currently open popup does not belong to this menu agent,
						// then select the first menu item.
						//
						PopupControlBase currPopup = this.ToolbarsManager.CurrentPopupControl;
						// A submenu that opened synchronously is owned by another agent, and its
						// first selectable item is activated there.
						if ( null != currPopup && currPopup.MenuAgent != this )
						{
							MenuItemsCollection _menuItemCollection = currPopup.MenuAgent.MenuItems;

							if ( null != _menuItemCollection && _menuItemCollection.Count > 0 )
							{
								MenuItemBase menuItem = _menuItemCollection.GetNextMenuItem( null, true, this.HideNonRecentlyUsedItems, false );
				
								if ( null != menuItem )
									menuItem.Activate( );
							}
						}

						return true;
					}
					else
					{
						// Cannot navigate Right or Left in a menu, forward to parent if available
						this.ForwardNavigateToToolbarTool( keyCode );
						return true;
					}
				}
				case Keys.Left:

					return this.ProcessLeftArrowKey( );

				case Keys.Up:

					if ( null != this.menuItems )
					{
						nextMenuItem = this.menuItems.GetPreviousMenuItem( this.activeMenuItem, true, this.HideNonRecentlyUsedItems, false );

						// At the top, Up moves to the bumped-tools toolbar if it has tools;
						// otherwise it wraps to the last item.
						if ( nextMenuItem == null )
						{
							// From the topmost item we move up to the Bumped items if present
							//
							if ( this.BumpedToolsToolbar != null && this.BumpedToolsToolbar.Tools.Count > 0 )
							{
								// Deactivate the current item if it is not a bumped item
								//
								if ( this.activeMenuItem != null &&
									this.activeMenuItem.ParentCollection != null )
									this.activeMenuItem.Deactivate( );

								this.ToolbarsManager.ToolbarWithCapture = this.BumpedToolsToolbar;

								this.ToolbarsManager.InternalSetActiveTool(BumpedToolsToolbar.Tools.GetPreviousTool( null, true, true, false, false ), true, false );

								return true;
							}

							// Otherwise wrap to the last item.
							nextMenuItem = this.menuItems.GetPreviousMenuItem( null, true, this.HideNonRecentlyUsedItems, false );
						}
					}
					break;

				case Keys.Down:

					if ( null != this.menuItems )
					{
						// get the next menu item in the popup
						nextMenuItem = this.menuItems.GetNextMenuItem( this.activeMenuItem, true, this.HideNonRecentlyUsedItems, false );

						if ( nextMenuItem == null )
						{
							// From the bottom-most item we move down to the Bumped items if present
							//
							if ( this.BumpedToolsToolbar != null && this.BumpedToolsToolbar.Tools.Count > 0 )
							{
								// Deactivate the current item if it is not a bumped item
								//
								if ( this.activeMenuItem != null &&
									this.activeMenuItem.ParentCollection != null )
									this.activeMenuItem.Deactivate( );

								this.ToolbarsManager.ToolbarWithCapture = this.BumpedToolsToolbar;

								this.ToolbarsManager.InternalSetActiveTool(BumpedToolsToolbar.Tools.GetNextTool( null, true, true, false, false ), true, false );

								return true;
							}

							// At the bottom of a filtered menu, Down expands the full menu at once
							// and then continues past the current item instead of wrapping.
							if ( this.HideNonRecentlyUsedItems )
							{
								this.ShowFullMenu( 0 );
								nextMenuItem = this.menuItems.GetNextMenuItem( this.activeMenuItem, true, this.HideNonRecentlyUsedItems, true );
							}
							else
							{
								nextMenuItem = this.menuItems.GetNextMenuItem( null, true, this.HideNonRecentlyUsedItems, false );
							}
						}
					}
					
					break;
			}
			
			if ( null != nextMenuItem && nextMenuItem != this.activeMenuItem )
			{
				if ( null != this.activeMenuItem && this.activeMenuItem.ParentCollection != null )
					this.activeMenuItem.Deactivate( );

				// only activate it if it belongs to a collection
				if ( null != nextMenuItem.ParentCollection )
				{
					nextMenuItem.Activate( );

					if ( nextMenuItem.Index < this.firstItemIndex )
					{
						// Scroll up one item at a time until the target item becomes the first
						// visible item or lies below it.
						while ( nextMenuItem.Index < this.firstItemIndex )
							this.DoScroll( false, true );
                        
						this.PopupControl.ControlElement.DirtyChildElements( true );
					}
					else
					{            
						int lastIndex = this.LastItemIndex;
						if ( nextMenuItem.Index > lastIndex )
						{
							// Scroll down until the target item's index is within the visible
							// range; LastItemIndex is recomputed after each scroll because it
							// depends on the rebuilt child elements.
							for ( ; nextMenuItem.Index > lastIndex; lastIndex = this.LastItemIndex )
							{
								//To prevent an infinite loop...
								int currentFirstItemIndex = this.firstItemIndex;
								this.DoScroll( true, true );
								// DoScroll leaves firstItemIndex unchanged when no next item
								// exists, so an unchanged value means no further progress is
								// possible and the loop must end.
								if ( currentFirstItemIndex == this.firstItemIndex )
								{
									break;
								}
                            
								// The child elements are rebuilt here so that the next
								// LastItemIndex read sees the layout for the new first item.
								this.PopupControl.ControlElement.DirtyChildElements( true );
								this.PopupControl.ControlElement.VerifyChildElements( true );
							}
						}
					}

					return true;
				}
			}

			return false;
		}

		#endregion // ProcessNavigationKey

		#region ResolveMenuAppearance

		protected internal virtual void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		#endregion // ResolveMenuAppearance

		#region ResolveSideStripAppearance

		protected internal virtual void ResolveSideStripAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		#endregion // ResolveSideStripAppearance

		#endregion // Methods

	}

}
