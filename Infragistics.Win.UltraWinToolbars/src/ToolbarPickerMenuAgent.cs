/*
 * Drives the quick-customize submenu that lists toolbars, where each entry opens the
 * add/remove-buttons menu for its own toolbar. The agent wraps one QuickCustomizeTool and relies
 * on it for images, for the animation setting (through the tool's owning toolbar or owning menu),
 * and for closing the picker menu when the popup closes or a pending drop-down is cancelled.
 * ToolbarPickerMenuControl lazily creates a single root element whose child capacity follows the
 * tool count of the tool's toolbar. Each ToolbarPickerMenuItem pairs the tool with one
 * UltraToolbar. An item counts as open while the tool's AddRemoveButtonsToolbar is that toolbar,
 * and it opens and closes its submenu through the tool.
 */
using System;
using System.Drawing;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class ToolbarPickerMenuAgent : MenuAgentBase
	{
		#region Private Members

		/// <summary>
		/// The QuickCustomizeTool this menu belongs to, set once by the constructor. The
		/// constructor reads ToolbarsManager from it before storing it, so a null tool throws at
		/// that point.
		/// </summary>
		private QuickCustomizeTool popupMenuTool = null;

		#endregion Private Members

		#region Constructor
		public ToolbarPickerMenuAgent
			( 
			QuickCustomizeTool		popupMenuTool 
			)
			: base( popupMenuTool.ToolbarsManager )
		{
			this.popupMenuTool = popupMenuTool;
		}		
		#endregion Constructor

		#region AfterDropDown

		/// <summary>
		/// Once opening, possibly animated, has finished, the child elements of the tool's
		/// MenuAgent popup are dirtied and refreshed so they are rebuilt and repainted. Only the
		/// tool and its MenuAgent are null-checked before this. The base handling runs last.
		/// </summary>
		protected internal override void AfterDropDown()
		{
			if ( null != this.QuickCustomizeTool && null != this.QuickCustomizeTool.MenuAgent )
			{
				// Force the popup control to redraw itself. The painting may have been
				// delayed if there was animation. After the menu has finished opening up,
				// redraw it.
				//
				this.QuickCustomizeTool.MenuAgent.PopupControl.ControlElement.DirtyChildElements( );
				this.QuickCustomizeTool.MenuAgent.PopupControl.Refresh( );
			}

			base.AfterDropDown( );
		}

		#endregion // AfterDropDown

		#region GetPopupControl
		/// <summary>
		/// As with the toolbar list, the control is sized from this agent's items before it is
		/// returned.
		/// </summary>
		protected internal override PopupControlBase GetPopupControl( )
		{
			ToolbarPickerMenuControl popup = new ToolbarPickerMenuControl( this );
			popup.Size = this.CalculateRequiredDropDownSize();
			return popup;
		}
		#endregion GetPopupControl		

		#region HideNonRecentlyUsedItems
		protected internal override bool HideNonRecentlyUsedItems
		{
			get
			{
				// hide items that have not been recently used
				return false;
			}
		}
		#endregion HideNonRecentlyUsedItems

		#region ImageList
		protected internal override ImageList ImageList
		{
			get
			{
				return this.QuickCustomizeTool.ImageList;
			}
		}
		#endregion ImageList

		#region ImageBaseSize
		/// <summary>
		/// Item images are based on the manager's small image size.
		/// </summary>
		protected internal override Size ImageBaseSize 
		{ 
			get 
			{ 
				return ToolbarsManager.ImageSizeSmall; 
			} 
		}
		#endregion //ImageBaseSize

		#region IsMenuAnimationActive

		/// <summary>
		/// The getter checks in order: Office2000 style forces true; a toolbar owner defers to that
		/// toolbar; a menu owner defers to that menu's submenu setting; otherwise true. The setter
		/// writes the value to whichever owner exists, and the value is dropped when the tool has
		/// neither owner.
		/// </summary>
		protected internal override bool IsMenuAnimationActive
		{
			get
			{
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					return true;				

				if ( this.QuickCustomizeTool.OwnerIsToolbar )
					return this.QuickCustomizeTool.OwningToolbar.IsMenuAnimationActive;			

				if ( this.QuickCustomizeTool.OwnerIsMenu )
					return this.QuickCustomizeTool.OwningMenu.IsSubMenuAnimationActive;

				return true;
			}
			set
			{
				if ( this.QuickCustomizeTool.OwnerIsToolbar )
				{
					this.QuickCustomizeTool.OwningToolbar.IsMenuAnimationActive = value;
					return;
				}

				if ( this.QuickCustomizeTool.OwnerIsMenu )
				{
					this.QuickCustomizeTool.OwningMenu.IsSubMenuAnimationActive = value;
				}
			}
		}

		#endregion IsMenuAnimationActive

		#region OkToDropDown
		/// <summary>
		/// An empty picker list never drops down.
		/// </summary>
		protected internal override bool OkToDropDown
		{
			get
			{
				return this.VisibleMenuItemCount != 0;
			}
		}
		#endregion OkToDropDown
				
		#region OnPendingDropDownCancelled
		/// <summary>
		/// A cancelled pending drop-down also closes the picker menu on the tool, so the tool does
		/// not keep it marked as pending or open.
		/// </summary>
		protected internal override void OnPendingDropDownCancelled()
		{
			this.QuickCustomizeTool.CloseToolbarPickerMenu();
		}
		#endregion OnPendingDropDownCancelled

		#region OnPopupClosed
		/// <summary>
		/// Submenu animation on the tool is switched back on before the base close handling runs,
		/// and the tool closes the picker menu only after the base has finished.
		/// </summary>
		protected internal override void OnPopupClosed(Object sender, System.EventArgs e)
		{
			this.QuickCustomizeTool.IsSubMenuAnimationActive = true;
			base.OnPopupClosed(sender, e);
			this.QuickCustomizeTool.CloseToolbarPickerMenu();
		}
		#endregion OnPopupClosed

		#region ProcessLeftArrowKey
		/// <summary>
		/// Returning true reports that the key was handled.
		/// </summary>
		protected internal override bool ProcessLeftArrowKey()
		{
			// close the menu and return focus to the item
			// which invoked it
			this.CloseDropDown( false );

			return true;
		}
		#endregion ProcessLeftArrowKey		

		#region ResolveMenuAppearance
		/// <summary>
		/// Unlike the toolbar list, the QuickCustomizeTool is passed, so the manager resolves the
		/// popup appearance for that tool.
		/// </summary>
		protected internal override void ResolveMenuAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ToolbarsManager.ResolvePopupAppearance( this.QuickCustomizeTool, ref appearance, ref requestedProps );
		}
		#endregion ResolveMenuAppearance

		#region ShowSupplementalDropShadows
		/// <summary>
		/// Specifies whether the drop shadow should extend beyond the border (as opposed to be offset by the border)
		/// </summary>
		protected override bool ShowSupplementalDropShadows
		{
			get
			{
				return false;
			}
		}
		#endregion //ShowSupplementalDropShadows

		#region QuickCustomizeTool
		/// <summary>
		/// The tool captured by the constructor; the control, the items' close logic and the
		/// appearance resolution all reach it through this property.
		/// </summary>
		internal QuickCustomizeTool QuickCustomizeTool
		{
			get
			{
				return this.popupMenuTool;
			}
		}
		#endregion //QuickCustomizeTool
	}

	#region ToolbarPickerMenuControl

	/// <summary>
	/// Popup control that hosts the picker list and reaches the toolbar through the agent's tool.
	/// </summary>
	internal sealed class ToolbarPickerMenuControl : PopupControlBase			
	{
		#region Private Members

		private ToolbarPickerMenuControlUIElement mainElement = null;

		#endregion Private Members

		#region Constructor
		internal ToolbarPickerMenuControl( ToolbarPickerMenuAgent agent ) : base (agent)
		{
		}
		#endregion Constructor	
	
		#region ToolbarPickerMenuAgent
		/// <summary>
		/// The 'as' cast yields null if the control was built around another kind of agent.
		/// </summary>
		internal ToolbarPickerMenuAgent ToolbarPickerMenuAgent
		{
			get
			{
				return this.MenuAgent as ToolbarPickerMenuAgent;
			}
		}
		#endregion ToolbarPickerMenuAgent

		#region Toolbar
		/// <summary>
		/// Follows the chain agent, then tool, then Toolbar, so it throws NullReferenceException
		/// when the agent is not a ToolbarPickerMenuAgent.
		/// </summary>
		internal UltraToolbar Toolbar
		{
			get
			{
				return this.ToolbarPickerMenuAgent.QuickCustomizeTool.Toolbar;		
			}
		}
		#endregion //Toolbar

		#region GetControlUIElement
		/// <summary>
		/// Creates the root element on first use and returns the same instance afterwards.
		/// </summary>
		protected internal override ControlUIElementBase GetControlUIElement()
		{
			if ( null == mainElement )
				mainElement = new ToolbarPickerMenuControlUIElement( this );

			return mainElement;
		}
		#endregion GetControlUIElement
	}
	#endregion  // ToolbarPickerMenuControl

	#region ToolbarPickerMenuControlUIElement
	public class ToolbarPickerMenuControlUIElement : PopupMenuControlUIElement  
	{
		internal ToolbarPickerMenuControlUIElement( ToolbarPickerMenuControl popupControl ) : base( popupControl ) 
		{}

		/// <summary>
		/// One slot per tool on the toolbar plus five more. Example: 8 tools give a capacity of 13.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get { return this.Toolbar.Tools.Count + 5; }
		}

		public UltraToolbar Toolbar
		{
			get 
			{
				return ((ToolbarPickerMenuControl)this.PopupControl).Toolbar;
			}
		}

		internal QuickCustomizeTool Tool
		{
			get
			{
				return this.Toolbar.QuickCustomizeTool;
			}
		}
	}
	#endregion ToolbarPickerMenuControlUIElement

	#region ToolbarPickerMenuItem
	
	/// <summary>
	/// Picker entry for one toolbar. Hovering or opening it shows the tool's add/remove-buttons
	/// submenu for that toolbar.
	/// </summary>
	internal class ToolbarPickerMenuItem : MenuItemBase
	{

		#region Private Members

		private QuickCustomizeTool tool = null;
		private UltraToolbar toolbar = null;
		/// <summary>
		/// Hot-tracking flag set by Activate, cleared by Deactivate, and combined with IsOpen in
		/// DrawAsActive.
		/// </summary>
		private bool activated = false;

		#endregion Private Members

		#region ToolbarItem Constructor
		internal ToolbarPickerMenuItem( QuickCustomizeTool tool, UltraToolbar toolbar )
		{
			this.tool = tool;
			this.toolbar = toolbar;
		}

		#endregion ToolbarItem Constructor

		#region Properties and Events
		#region Activate
		protected internal override void Activate()
		{
			base.Activate();

			// Enabled always returns true, so the flag is set on every call.
			if ( this.Enabled == true )
			{
				this.activated = true;
			}
		}
		#endregion Activate

		#region CanActivate
		protected internal override bool CanActivate
		{
			get
			{
				return true;
			}
		}
		#endregion CanActivate

		#region CloseDropDown
		/// <summary>
		/// Ignores delay and does not call the base. It closes the tool's add/remove-buttons menu
		/// only when the agent is a ToolbarPickerMenuAgent, and otherwise does nothing.
		/// </summary>
		protected internal override void CloseDropDown(bool delay)
		{
			ToolbarPickerMenuAgent wrapper = this.MenuAgent as ToolbarPickerMenuAgent;

			if ( wrapper != null )
				wrapper.QuickCustomizeTool.CloseAddRemoveButtonsMenu();
		}
		#endregion CloseDropDown

		#region Deactivate
		protected internal override void Deactivate()
		{
			base.Deactivate();

			this.activated = false;
		}
		#endregion Deactivate

		#region DisplayImage
		protected internal override bool DisplayImage
		{
			get
			{
				return false;
			}
		}
		#endregion DisplayImage

		#region DrawAsActive
		protected internal override bool DrawAsActive
		{
			get
			{
				// The item stays highlighted while its submenu is open, even after the pointer
				// moves into that submenu.
				return this.activated || this.IsOpen;
			}
		}
		#endregion DrawAsActive

		#region DropDown
		/// <summary>
		/// Forwards every argument to the tool along with this item's toolbar, except alignRight,
		/// which is always replaced by false.
		/// </summary>
		protected internal override void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
		{
			this.tool.DropDownAddRemoveButtonsMenu( this.Toolbar, owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, false, autocloseDropdown );
		}
		#endregion DropDown

		#region Enabled
		protected internal override bool Enabled
		{
			get
			{
				return true;
			}
		}
		#endregion Enabled

		#region GetMenuUIElement
		/// <summary>
		/// Reuses the previous element when it is a PopupMenuItemUIElement and creates one
		/// otherwise. Both paths then call InitializeElement, so even a fresh element is
		/// initialized with this item.
		/// </summary>
		protected override Infragistics.Win.UIElement GetMenuUIElement( Infragistics.Win.UIElement parentElement, Infragistics.Win.UIElement previousElement )
		{
			PopupMenuItemUIElement menuItemElement = previousElement as PopupMenuItemUIElement;

			if ( null == menuItemElement )
				menuItemElement = new PopupMenuItemUIElement(parentElement, this);

			menuItemElement.InitializeElement( this );

			return menuItemElement;
		}
		#endregion GetMenuUIElement

		#region GetMenuUIElementType
		protected internal override Type GetMenuUIElementType()
		{
			return typeof( PopupMenuItemUIElement );
		}
		#endregion GetMenuUIElementType

		#region GetTextSize
		/// <summary>
		/// Unlike the toolbar list item, appearance is resolved through this item's own
		/// ResolveAppearance with the current DrawAsActive value, so the highlighted appearance
		/// affects the measured font.
		/// </summary>
		protected internal override Size GetTextSize()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags				flags = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;

			// resolve the appearance for the item
			this.ResolveAppearance( ref appData, ref flags, this.DrawAsActive);

			return this.GetTextSize( appData );
		}
		#endregion GetTextSize

		#region GetTextSize2
		protected internal override Size GetTextSize(AppearanceData appearance)
		{
			string itemText = this.Text;
			return this.ToolbarsManager.MeasureString( appearance, null, itemText );
		}
		#endregion GetTextSize2

		#region ImageList
		protected internal override ImageList ImageList
		{
			get
			{
				return null;
			}
		}
		#endregion ImageList

		#region IsFirstInGroup
		protected internal override bool IsFirstInGroup
		{
			get
			{
				return false;
			}
		}
		#endregion IsFirstInGroup

		#region IsOpen
		protected internal override bool IsOpen
		{
			get
			{
				// This is a reference comparison: the entry counts as open only while the tool's
				// add/remove-buttons menu is showing this exact toolbar.
				return this.tool.AddRemoveButtonsToolbar == this.toolbar;
			}
		}
		#endregion IsOpen

		#region IsPopup
		protected internal override bool IsPopup
		{
			get
			{
				// Marks the entry as one that opens a submenu, which DropDown supplies.
				return true;
			}
		}
		#endregion IsPopup

		#region RecentlyUsed
		protected internal override bool RecentlyUsed
		{
			get
			{
				return true;
			}
		}
		#endregion RecentlyUsed

		#region RepositionDropDown
		/// <summary>
		/// Deliberately empty: the submenu is owned by the tool, so nothing is moved here.
		/// </summary>
		protected internal override void RepositionDropDown(Point newLocation, Rectangle newExclusionRect)
		{
		}
		#endregion RepositionDropDown

		#region ResolveAppearance
		protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{
			this.ToolbarsManager.ResolvePopupItemAppearance( null, ref appearance, ref requestedProps, drawAsActive );
		}
		#endregion ResolveAppearance

		#region ShortcutText
		protected internal override string ShortcutText
		{
			get
			{
				return string.Empty;
			}
		}
		#endregion ShortcutText

		#region Text
		/// <summary>
		/// Falls back to the toolbar's Key when its Text is null or empty.
		/// </summary>
		protected internal override string Text
		{
			get 
			{
				string toolText = this.Toolbar.Text;
				if ( toolText != null && toolText.Length > 0 )
					return toolText;
				return this.Toolbar.Key;
			}
		}
		#endregion Text

		#region Tool
		/// <summary>
		/// Exposes the QuickCustomizeTool as this item's tool.
		/// </summary>
		protected internal override ToolBase Tool
		{
			get
			{
				return this.tool;
			}
		}
		#endregion Tool

		#region Toolbar
		internal UltraToolbar Toolbar
		{
			get
			{
				return toolbar;
			}
		}
		#endregion Toolbar

		#endregion Properties and Events
	}
	#endregion ToolbarPickerMenuItem	
}
