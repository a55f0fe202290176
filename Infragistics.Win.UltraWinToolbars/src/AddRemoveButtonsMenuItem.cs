/*
 * Represents the single add/remove-buttons entry on a quick-customize menu. The entry never shows
 * an image or a shortcut, is always enabled and always counts as recently used. Its text is
 * ToolbarsManager.AddRemoveButtonsLiteral. Dropping it down opens the tool's add/remove buttons
 * menu in Office2000 style and the tool's toolbar picker menu in any other style, and IsOpen
 * checks the same split. Activation makes the tool the manager's active tool and sets a local flag
 * that DrawAsActive reads; Deactivate clears that flag. Appearance resolution fills in alignment
 * and style-specific back colors before passing the rest to the manager's popup item appearance.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class AddRemoveButtonsMenuItem : MenuItemBase
	{
		#region Private Variables

        /// <summary>
        /// The owning quick-customize tool. Tool, Toolbar and both drop-down paths go through it.
        /// </summary>
        private QuickCustomizeTool tool = null;
		/// <summary>
		/// Set only when an enabled item activates successfully, and cleared by Deactivate.
		/// DrawAsActive reads it to decide on the highlight.
		/// </summary>
		private bool activated = false;

		#endregion Private Variables

		#region Constructor

        internal AddRemoveButtonsMenuItem(QuickCustomizeTool tool) : base()
		{
			this.tool = tool;
		}

		#endregion Constructor

		#region Base Class Overrides

		#region Activate

		/// <summary>
		/// Base activation runs first: it notifies the agent and dirties the child elements. The
		/// tool then becomes the manager's active tool only if Enabled is true, which this class
		/// always returns.
		/// </summary>
		protected internal override void Activate() 
		{
			if (this.CanActivate)
			{
				base.Activate();
				if (this.Enabled)
				{
					this.ToolbarsManager.InternalSetActiveTool(this.Tool, true, true);
					this.activated = true;
				}
			}
		}
	
		#endregion Activate

        #region CanActivate

        /// <summary>
        /// Activation is refused while the manager has a tool being edited. When there is no
        /// manager, activation is allowed.
        /// </summary>
        protected internal override bool CanActivate 
		{
			get 
			{
                if (null != this.ToolbarsManager && null != this.ToolbarsManager.ToolBeingEdited)
                    return false;

				return true;
			}
		}

		#endregion CanActivate

		#region CloseDropDown

        /// <summary>
        /// The delay argument is ignored and the toolbar picker menu is closed through the agent.
        /// An agent that is not a QuickCustomizeAgent only trips the debug assertion and closes
        /// nothing.
        /// </summary>
        protected internal override void CloseDropDown(bool delay) 
		{
			QuickCustomizeAgent agent = this.MenuAgent as QuickCustomizeAgent;
			if (null != agent)
                agent.QuickCustomizeTool.CloseToolbarPickerMenu();
			else
				Debug.Assert(false, "Menu Agent is not QuickCustomizeAgent in AddRemoveButtonsMenuItem.");

		}
	
		#endregion CloseDropDown

		#region Deactivate

		/// <summary>
		/// Base deactivation runs first. Clearing the flag afterwards means DrawAsActive highlights
		/// the item only while its menu is still open.
		/// </summary>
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

		/// <summary>
		/// The item is highlighted when it is activated, no tool is being edited, and either no
		/// tool is active or this item's tool is the active one. Otherwise it is highlighted only
		/// while its menu is open. For example, if the item is activated but another tool has since
		/// become active, the result falls through to IsOpen.
		/// </summary>
		protected internal override bool DrawAsActive 
		{
			get 
			{
                if (this.activated && null == this.ToolbarsManager.ToolBeingEdited)
                {
                    if (null == this.ToolbarsManager.ActiveTool || (this.ToolbarsManager.ActiveTool == this.Tool))
                        return true;
                }

                return this.IsOpen;				
			}
		}
	
		#endregion DrawAsActive

		#region DropDown

		/// <summary>
		/// The manager's active tool is cleared before either menu opens. Position, delay and close
		/// flags pass through unchanged, but alignRight is always sent as false.
		/// </summary>
		protected internal override void DropDown(
			Control owningControl, 
			Point point, 
			Rectangle exclusionRect,
			DropDownPosition dropDownPosition,
			bool delay,
			bool closeIfAlreadyOpen,
			bool alignRight,
			bool autocloseDropdown)
		{
            this.ToolbarsManager.InternalSetActiveTool(null, false, true);
            if (this.ToolbarsManager.Style == ToolbarStyle.Office2000)
			    this.tool.DropDownAddRemoveButtonsMenu( 
				    this.Toolbar, owningControl, point, exclusionRect, dropDownPosition, delay, 
				    closeIfAlreadyOpen, false, autocloseDropdown);
            else
                this.tool.DropDownToolbarPickerMenu(
                    owningControl, point, exclusionRect, dropDownPosition, delay,
                    closeIfAlreadyOpen, false, autocloseDropdown);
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

		#region OnClick

		/// <summary>
		/// A click only clears the manager's active tool. Opening the menu goes through DropDown.
		/// </summary>
		protected internal override void OnClick() 
		{
            this.ToolbarsManager.InternalSetActiveTool(null, false, true);
		}
	
		#endregion OnClick

		#region GetMenuUIElement

		/// <summary>
		/// The previous element is reused only when its runtime type is exactly
		/// AddRemoveButtonsUIElement; a derived type is replaced. In either case InitializeElement
		/// binds the element to this item again.
		/// </summary>
		protected override UIElement GetMenuUIElement(
			UIElement parentElement, 
			UIElement previousElement)
		{
			AddRemoveButtonsUIElement element = null;

			if (null != previousElement && previousElement.GetType() == typeof(AddRemoveButtonsUIElement))
				element = previousElement as AddRemoveButtonsUIElement;

			if (null == element)
				element = new AddRemoveButtonsUIElement(parentElement, this);

            element.InitializeElement(this);

			return element;
		}
	
		#endregion GetMenuUIElement

		#region GetMenuUIElementType

		protected internal override Type GetMenuUIElementType() 
		{
			return typeof(AddRemoveButtonsUIElement);
		}
	
		#endregion GetMenuUIElementType

		#region GetTextSize
		/// <summary>
		/// Only font data and font height are resolved, using the current DrawAsActive state, and
		/// then Text is measured with that font.
		/// </summary>
		protected internal override System.Drawing.Size GetTextSize()
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.FontHeight;

			this.ResolveAppearance(ref appearance, ref requestedProps, this.DrawAsActive);

			return this.GetTextSize(appearance);
		}

		protected internal override System.Drawing.Size GetTextSize(AppearanceData appearance)
		{
			string text = this.Text;
			return this.ToolbarsManager.MeasureString(appearance, null, text);
		}
		#endregion GetTextSize

		#region ImageList

		protected internal override System.Windows.Forms.ImageList ImageList 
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
				return true;
			}
		}
		#endregion IsFirstInGroup

		#region IsOpen

		protected internal override bool IsOpen 
		{
			get 
			{
                if (this.ToolbarsManager.Style == ToolbarStyle.Office2000)
                    return this.tool.IsAddRemoveButtonsMenuOpen;
                else
                    return this.tool.IsToolbarPickerMenuOpen;
			}
		}
	
		#endregion IsOpen

		#region IsPopup

		protected internal override bool IsPopup 
		{
			get 
			{
				return true;
			}
		}
	
		#endregion IsPopup

        #region Padding

        protected internal override Size Padding
        {
            get
            {
                // The toolbar picker area is extended by 2 in the Office2000 case.
                //
                if (this.ToolbarsManager.Style == ToolbarStyle.Office2000)
                    return new Size( 2, 1);

                return base.Padding;
            }
        }

        #endregion Padding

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
		/// Empty on purpose: this item's drop-down is never moved. The base version forwards to the
		/// popup tool when the item is open.
		/// </summary>
		protected internal override void RepositionDropDown(Point newLocation, Rectangle newExclusionRect)
		{
			
		}
	
		#endregion RepositionDropDown
        
		#region ResolveAppearance

		protected internal override void ResolveAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, bool drawAsActive)
		{
			// In Office2000 style, when the item is drawn active and BackColor2 is requested, the
			// popup tool's non-active item back colors are resolved first. If that call leaves
			// backColorProps as None, both back-color flags are removed from the request so later
			// steps do not overwrite the colors.
			if (drawAsActive							&& 
				this.ToolbarsManager.Style == ToolbarStyle.Office2000	&& 
				0 != (requestedProps & AppearancePropFlags.BackColor2))
			{
				AppearancePropFlags backColorProps = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2;

				// This menu item requests the Menu selected appearance info. We want to.
				// honor the user settings if they have defined it rather than fall back on the defaults.
				this.ToolbarsManager.ResolvePopupItemAppearance(this.Tool != null ? this.Tool.PopupTool : null, ref appearance, ref backColorProps, false);

				if (backColorProps == AppearancePropFlags.None)
					requestedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2);
			}

			// The TextHorizontalAlign and TextVerticalAlign have to be set so the item
			// shows in the options menu in office 2003.
			//
			if (0 != (requestedProps & AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = Infragistics.Win.HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if (0 != (requestedProps & AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

            // Back color is chosen in this order. Office2000 with the menu open uses the fixed
            // MenuIconArea color. Office2003 when open or active uses the open highlight or the
            // hover highlight, but only if no back color has been set yet. Each branch clears the
            // BackColor flag so the final resolve keeps its choice.
            if ((0 != (requestedProps & AppearancePropFlags.BackColor)) &&
                (this.ToolbarsManager.Style == ToolbarStyle.Office2000 && this.IsOpen))
            {
                appearance.BackColor = Infragistics.Shared.XPItemColor.MenuIconArea;
                requestedProps &= ~(AppearancePropFlags.BackColor);
            }
            else if (this.ToolbarsManager.Style == ToolbarStyle.Office2003 && (this.IsOpen || drawAsActive))
			{
				if (0 != (requestedProps & AppearancePropFlags.BackColor) &&
					!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)	)
				{
					Color backColor;
					if (this.IsOpen)
						backColor = Office2003Colors.AddRemoveOpenHighlight;
					else
						backColor = Office2003Colors.AddRemoveHighlight;
					appearance.BackColor = backColor;

					requestedProps &= ~(AppearancePropFlags.BackColor);
				}				
			}			

			// This menu item requests the Menu.* appearance info
			bool wasOpen = this.ToolbarsManager.IsXpOr2003Style && this.IsOpen;
			// In XP or 2003 style an open item is resolved as not active. For example, with
			// Office2003, drawAsActive true and the menu open, isActive becomes false.
			bool isActive = wasOpen ? false : drawAsActive;

            // Whatever flags remain are resolved from the tool's popup tool, or with a null tool
            // when this item has none.
            this.ToolbarsManager.ResolvePopupItemAppearance( this.Tool != null ? this.Tool.PopupTool : null, ref appearance, ref requestedProps, isActive);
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

		protected internal override string Text 
		{
			get 
			{
				return ToolbarsManager.AddRemoveButtonsLiteral;
			}
		}
	
		#endregion Text

		#region Tool

		protected internal override ToolBase Tool 
		{
			get 
			{
                return this.tool;
			}
		}

		#endregion Tool

		#endregion Base Class Overrides

		#region Properties

		#region Toolbar
		/// <summary>
		/// The owning tool's toolbar. It is passed to DropDownAddRemoveButtonsMenu in Office2000
		/// style.
		/// </summary>
		internal UltraToolbar Toolbar
		{
			get
			{
                return this.tool.Toolbar;
			}
		}
		#endregion Toolbar

		#endregion Properties
	}
}
