using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region AddRemoveButtonsUIElement Class

	/// <summary>
	/// Element that displays the item opening the add/remove buttons menu.
	/// </summary>
	public class AddRemoveButtonsUIElement : PopupMenuItemUIElement
	{
		/// <summary>
		/// Set by OnMouseEnter and cleared by OnMouseLeave, so BorderStyle can draw the hover
		/// border.
		/// </summary>
		private bool	mouseOverElement = false;

		internal AddRemoveButtonsUIElement (UIElement parent, AddRemoveButtonsMenuItem	menuItem) : base (parent, menuItem)
		{
		}

		/// <summary>
		/// Office2003 draws no border. In Default style, while the add/remove menu is open, the
		/// side facing the dropdown is left open so the element and the menu read as one shape.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				if (this.ToolbarsManager.Style == ToolbarStyle.Office2003)
					return 0;

				QuickCustomizeTool quickCustomizeTool = this.Toolbar.QuickCustomizeTool;

				// Only the null check on quickCustomizeTool guards this branch; BorderStyle below
				// reads QuickCustomizeTool without one.
				if (quickCustomizeTool != null && this.Toolbar.QuickCustomizeTool.IsAddRemoveButtonsMenuOpen && 
					quickCustomizeTool.ToolbarsManager.Style == ToolbarStyle.OfficeXP)
				{
					switch (quickCustomizeTool.DropDownLocation)
					{
						case DropDownLocation.Below:
							return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right;
						case DropDownLocation.Above:
							return Border3DSide.Left | Border3DSide.Bottom | Border3DSide.Right;
						case DropDownLocation.Left:
							return Border3DSide.Bottom | Border3DSide.Top | Border3DSide.Right;
						case DropDownLocation.Right:
							return Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom;
						default:
							return base.BorderSides;
					}
				}

				return Border3DSide.All;
			}
		}

		/// <summary>
		/// Specifies the border style of this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			// An open menu takes precedence over the hover state: Office2000 insets while the
			// add/remove menu is open, and other styles change while the toolbar picker menu is
			// open.
			get
			{
				if (this.ToolbarsManager.Style == ToolbarStyle.Office2000)
				{
					if (this.Toolbar.QuickCustomizeTool.IsAddRemoveButtonsMenuOpen)
						return UIElementBorderStyle.InsetSoft;
				}
				else
				{
					if (this.ToolbarsManager.Style == ToolbarStyle.OfficeXP &&
						this.Toolbar.QuickCustomizeTool.IsToolbarPickerMenuOpen)
						return UIElementBorderStyle.None;
					else if (this.ToolbarsManager.Style == ToolbarStyle.Office2003 && 
						this.Toolbar.QuickCustomizeTool.IsToolbarPickerMenuOpen)
						return UIElementBorderStyle.Solid;
				}

				// Hover or keyboard activation gives an inset border in Office2000 and a solid one
				// in every other style.
				if (this.mouseOverElement || this.MenuItem.DrawAsActive)
				{
					if (this.ToolbarsManager.Style == ToolbarStyle.Office2000)
						return UIElementBorderStyle.InsetSoft;
					else
						return UIElementBorderStyle.Solid;
				}

				return UIElementBorderStyle.None;
			}
		}

		#region PerformAction Overrides

		/// <summary>
		/// This method is called after this UIElement receives a DoubleClick event.
		/// </summary>
		/// <param name="adjustableArea">True if the element got a DoubleClick in it's adjustable area. This is a no-op in this class.</param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			// Do nothing here to avoid the popup being closed when double-clicking
		}
		#endregion // PerformAction Overrides

		#region Mouse-Over Overrides

		protected override void OnMouseEnter()
		{
			base.OnMouseEnter ();

			this.mouseOverElement = true;
		}

		protected override void OnMouseLeave()
		{
			base.OnMouseLeave ();

			this.mouseOverElement = false;
		}
		#endregion // Mouse-Over Overrides

		#region Helper Methods

		/// <summary>
		/// Null when the primary context is not an AddRemoveButtonsMenuItem; BorderSides and
		/// BorderStyle dereference it without a check.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get
			{
				if (this.PrimaryContext is AddRemoveButtonsMenuItem)
					return ((AddRemoveButtonsMenuItem)this.PrimaryContext).Toolbar;
				
				return null;
			}
		}
		#endregion // Helper Methods
	}
	#endregion // AddRemoveButtonsUIElement Class
}
