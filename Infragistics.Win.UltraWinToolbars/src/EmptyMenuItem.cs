using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Empty menu used for nested popup menu tool when there are no tools contained
	/// in the popup tool.
	/// </summary>
	internal class EmptyMenuItem : MenuItemBase
	{
		// ---------------------------------------------------------------------
		#region PopupMenuTool

		private PopupMenuTool owningMenuTool = null;

		/// <summary>
		/// Owning popup menu tool.
		/// </summary>
		internal PopupMenuTool PopupMenuTool
		{
			// This is the popup whose empty contents this placeholder stands for. The customize
			// info reports it as the owning menu.
			get{ return this.owningMenuTool; }
		}

		#endregion // PopupMenuTool
		// ---------------------------------------------------------------------

		#region Constructor

		public EmptyMenuItem( PopupMenuTool owningMenuTool )
		{
			this.owningMenuTool = owningMenuTool;
		}

		#endregion // Constructor

		#region Overrides

		/// <summary>
		/// Indicates whether the item can be activated or not.		
		/// </summary>
		protected internal override bool CanActivate
		{
			// The placeholder can never be activated, enabled, clicked or dropped down. It only
			// marks an empty submenu, so it can serve as a drag-and-drop target.
			get{ return false; }
		}

		/// <summary>
		/// Indicates whether the item displays image or not.
		/// </summary>
		protected internal override bool DisplayImage
		{
			get{ return false; }
		}

		/// <summary>
		/// Indicates whether the item displays text or not.
		/// </summary>
		protected internal override bool DisplayText
		{
			get{ return false; }
		}

		/// <summary>
		/// Indicates whether the item can draw in an active state.
		/// </summary>
		protected internal override bool DrawAsActive
		{
			get{ return false; }
		}

		/// <summary>
		/// Indicates whether the item can draw is a pressed state or not.
		/// </summary>
		protected internal override bool DrawAsPressed
		{
			get{ return false; }
		}

		/// <summary>
		/// Indicates whether the item should draw state by drawing a checkmark 
		/// arounf the image
		/// </summary>
		protected internal override bool DrawStateUsingCheckmark
		{
			get{ return false; }
		}

		/// <summary>
		/// Drops down the submenu of the current item if it has one.
		/// </summary>
		protected internal override void DropDown( System.Windows.Forms.Control owningControl, System.Drawing.Point point, 
			Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown )
		{
			// Do nothing
		}

		/// <summary>
		/// Resoves the enabled state of the item.
		/// </summary>
		protected internal override bool Enabled
		{
			get{ return false; }
		}

		/// <summary>
		/// Causes the instance to fire the Click event which in association with DoClick
		/// should equate to the action taken when the instance is clicked by the user.
		/// </summary>
		protected internal override void OnClick()
		{
			// Do nothing			
		}

		/// <summary>
		/// return the type to use for the associated ui element
		/// </summary>
		/// <returns></returns>
		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			// When there are no items, create a EmptyMenuItemUIElement instead of ToolbarToolUIElement.
			// 
			// --------------------------------------------------------------------------
			if ( null == previousElement )
				return new EmptyMenuItemUIElement( parentElement, this.ToolbarsManager, this );			
			else
			{
				((EmptyMenuItemUIElement)previousElement).InitializeElement( this );
				// A reused element must already be an EmptyMenuItemUIElement; the cast throws for
				// any other element type. The element is re-pointed at this item rather than being
				// rebuilt.
				return previousElement;
			}
			// --------------------------------------------------------------------------
		}

		/// <summary>
		/// Returns the type to use for the associated UIElement
		/// </summary>
		protected internal override Type GetMenuUIElementType()
		{
			// When there are no items, create a EmptyMenuItemUIElement instead of ToolbarToolUIElement.
			// 
			return typeof( EmptyMenuItemUIElement );
		}


		/// <summary>
		/// Indicates whether the item is the first over a separator.
		/// </summary>
		protected internal override bool IsFirstInGroup
		{
			get{ return false; }
		}

		/// <summary>
		/// Indicates whether this is a Recently Used Item of a Command MenuTool on a PopupMenuTool.
		/// </summary>
		protected internal override bool RecentlyUsed
		{
			// The placeholder reports itself as recently used so that it is always shown, rather
			// than hidden among the less-used items of a personalized menu.
			get{ return true; }
		}

		/// <summary>
		/// Resolves the appearance for the current item.
		/// </summary>
		protected internal override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive	)
		{
			// When there are no items, resolve the appearance using the popup agent's appearance properties
			// instead of the owning control.
			// 
			this.ToolbarsManager.ResolvePopupAppearance( this.MenuAgent.TearawayTool, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Returns the shortcut text for the tool being used.
		/// </summary>
		protected internal override string ShortcutText
		{
			get{ return string.Empty; }
		}

		/// <summary>
		/// Returns the size of the tool.
		/// </summary>
		protected internal override Size Size
		{
			// The width holds only padding, the image column and the border, because there is no
			// text. The height equals that of an image row, so the empty entry is as tall as a
			// normal menu item.
			get
			{
				// --------------------------------------------------------------------------
				Size size = new Size( 0, 0 );

				Size imageSize = this.MenuAgent.ImageSize;

				// --------------------------------
				// Image and text stuff
				//

				size.Width = this.MenuAgent.Metrics.MenuitemTextPaddingLeft + 
					// Padding around menuitems on the left and right side of the menuitems.
					2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
				// The image column is reserved only when the menu shows images, which keeps the
				// placeholder aligned with its sibling items.
				if ( this.MenuAgent.ShowImages )
					size.Width += imageSize.Width + 2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight;							

				if ( this.ToolbarsManager.IsXpOr2003Style )
				{
					// In XP and 2003 style, two pixels are added for the rounded edges. Other
					// styles add the left and right widths of a raised 3D border instead.
					size.Width += 2 + // Compensate for rounded edges
						0; // Menuitem has track width of 2 in XP/2003.
				}
				else
				{
					UIElementBorderWidths borderwidths = DrawUtility.CalculateBorderWidths(
						UIElementBorderStyle.Raised, Border3DSide.All );
					size.Width += borderwidths.Left + borderwidths.Right;
				}

				// Height
				//
				size.Height += imageSize.Height + 2 * this.MenuAgent.Metrics.MenuitemPaddingTopBottom + 
					2 * this.MenuAgent.Metrics.MenuItemBorderThickness;

				return size;
				// --------------------------------------------------------------------------
			}
		}

		/// <summary>
		/// returns the text of the tool being used.
		/// </summary>
		protected internal override string Text
		{
			// Return empty string.
			// 
			get{ return string.Empty; }
		}

		/// <summary>
		/// Returns the size of the tool text.
		/// </summary>
		protected internal override System.Drawing.Size TextAreaSize
		{
			get
			{
				// Return empty size.
				// 
				return Size.Empty;
			}
		}

		#endregion // Overrides
	}
}
