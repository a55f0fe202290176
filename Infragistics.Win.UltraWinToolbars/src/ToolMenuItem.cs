/*
 * Adapts a ToolBase for display on a popup menu by forwarding most MenuItemBase queries, such as
 * enabled state, caption, images, appearance, editor and popup state, to the wrapped tool.
 * Activation and deactivation of the item also make the tool the manager's active tool, unless a
 * subclass turns this off through ActivatesTool. AddRemoveToolMenuItem is the variant used on the
 * add/remove buttons menu. It is always enabled and never a popup, and it tracks its own highlight
 * flag. Clicking it flips the tool's visibility instead of running the tool. For
 * AddRemoveToolMenuItem and ListToolMenuItem, the accessibility members fall back to the base menu
 * item, so the shared tool is not exposed for them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Menu item that represents a tool on a popup menu.
	/// </summary>
	internal class ToolMenuItem : MenuItemBase
	{
		/// <summary>
		/// The wrapped tool that nearly every override reads from; it is assigned once, in the
		/// constructor.
		/// </summary>
		private ToolBase tool		= null;

		public ToolMenuItem (ToolBase tool)
		{
			this.tool = tool;
		}

		#region Base class overrides

		#region Accessibility Related

		internal override AccessibleRole AccessibleRole
		{
			get
			{
                // AddRemoveToolMenuItem and ListToolMenuItem use the base menu item's role; every
                // other item reports the tool's resolved role.
                return this is AddRemoveToolMenuItem || this is ListToolMenuItem ? base.AccessibleRole : this.tool.AccessibleRoleResolved;
			}
		}

		internal override AccessibleStates AccessibleState
		{
			get
			{
                return this is AddRemoveToolMenuItem || this is ListToolMenuItem ? base.AccessibleState : this.tool.AccessibleState;
			}
		}

		protected override string AccessibleValue
		{
			get
			{
                return this is AddRemoveToolMenuItem || this is ListToolMenuItem ? base.AccessibleValue : this.tool.AccessibleValue;
			}
			set
			{
				tool.AccessibleValue = value;
			}
		}
		#endregion //Accessibility Related

		#region MenuItemBase Members

		protected internal override void Activate()
		{
			base.Activate();

			// Base activation always runs first. The tool becomes the manager's active tool only
			// if the item is enabled, the tool can activate and ActivatesTool is true, so an
			// AddRemoveToolMenuItem never changes the active tool.
			if (this.Enabled && this.CanActivate && this.ActivatesTool)
				this.ToolbarsManager.InternalSetActiveTool(this.Tool, true, false);
		}

		protected internal override bool CanActivate
		{
			get
			{
				return this.tool.CanActivate;
			}
		}

		protected internal override AccessibleObject CreateAccessibilityInstance()
		{
			// don't want the tool itself being the accesibility object - the tool is shared between toolbar window and palette!
			return this.tool == null || this is AddRemoveToolMenuItem || this is ListToolMenuItem ? base.CreateAccessibilityInstance() : tool.AccessibilityObject;
		}

		protected internal override void Deactivate()
		{
			// Nothing happens when the item is disabled, there is no manager, or this tool is the
			// manager's ToolBeingEdited; otherwise base deactivation runs and, when ActivatesTool
			// is true, the tool is passed to InternalSetActiveTool with false.
			if (this.Enabled && this.ToolbarsManager != null &&
				this.Tool != this.ToolbarsManager.ToolBeingEdited)
			{
				base.Deactivate();

				if (this.ActivatesTool)
					this.ToolbarsManager.InternalSetActiveTool(this.Tool, false, false);
			}
		}

		internal override string DefaultAction
		{
			get
			{
				return this.tool.DefaultActionInternal;
			}
		}


		protected internal override void DisplayCustomizeContextMenu(Point location)
		{
			// Does nothing when no customize dialog is open.
			if (this.ToolbarsManager.CustomizeDialog != null)
				this.ToolbarsManager.CustomizeDialog.DisplayToolContextMenu(this.Tool, location);
		}

		protected internal override bool DisplayImage
		{
			get
			{
				return Tool.InstanceDisplaysImage;
			}
		}

		protected internal override bool DisplayText
		{
			get
			{
				return Tool.InstanceDisplaysText;
			}
		}

		internal override void DoDefaultAction()
		{
			if (!this.Enabled)
				return;

			this.tool.DoDefaultActionInternal();
		}

		protected internal override bool DrawAsActive
		{
			get
			{
				return Tool.DrawAsActive;
			}
		}

		protected internal override bool DrawAsPressed
		{
			get
			{
				// Draws pressed only when the underlying tool is a checked StateButtonTool; all
				// other tool types never draw pressed.
				return (this.Tool != null && this.Tool.UnderlyingTool is StateButtonTool && ((StateButtonTool)this.Tool.UnderlyingTool).Checked);
			}
		}

		protected internal override bool DrawStateUsingCheckmark
		{
			get
			{
				return (this.Tool != null && this.Tool.UnderlyingTool is StateButtonTool && ((StateButtonTool)this.Tool.UnderlyingTool).MenuDisplayStyle == StateButtonMenuDisplayStyle.DisplayCheckmark);
			}
		}

		/// <summary>
		/// Forwards to the tool's popup tool with a null final argument; it is a no-op when there
		/// is no tool or the tool has no popup.
		/// </summary>
		protected internal override void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition,
			bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
		{
			PopupToolBase popupTool = null;

			if (this.Tool != null)
				popupTool = this.Tool.PopupTool;

			if (popupTool != null)
				popupTool.DropDown(owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown, null);
		}

		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				return Tool.Editor;
			}
		}

		protected internal override bool Enabled
		{
			get
			{
				return Tool.EnabledResolved;
			}
		}

		internal override string KeyboardShortcut
		{
			get
			{
				return this.tool.KeyboardShortcut;
			}
		}		
		protected internal override void OnClick()
		{
			this.Tool.OnToolClick();
		}

		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			// A previous element is reused by re-initializing it with this item. The cast relies
			// on it being the PopupMenuItemUIElement type that GetMenuUIElementType reports.
			if (previousElement == null)
			{
				return new PopupMenuItemUIElement (parentElement, this);
			}

			((PopupMenuItemUIElement)previousElement).InitializeElement (this);
			return previousElement;
		}
        
		protected internal override Type GetMenuUIElementType()
		{
			return typeof (PopupMenuItemUIElement);
		}

		protected internal override Size GetTextSize()
		{
			// Resolves only fore color and font into a fresh AppearanceData, using the current
			// DrawAsActive state, then measures the caption with them through the overload below.
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags nonThemedFlags = AppearancePropFlags.ForeColor | AppearancePropFlags.FontData;
			ResolveAppearance(ref appearance, ref nonThemedFlags, this.DrawAsActive);
			return this.GetTextSize(appearance);
		}			

		protected internal override Size GetTextSize(AppearanceData appearance)
		{
			return this.ToolbarsManager.MeasureString(appearance, null, Tool.CaptionResolved);
		}
		
		protected internal override System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return this.Tool.ImageList;
			}
		}

		protected internal override int IncrementClickCount()
		{
			return this.Tool.IncrementClickCount();
		}

		protected internal override bool IsBeingCustomized
		{
			get
			{
				// Without a manager, no tool counts as being customized.
				if (this.ToolbarsManager == null)
					return false;

				return this.ToolbarsManager.CustomizingTool(this.Tool);
			}
			set
			{
				// Setting true makes this tool the manager's ToolBeingCustomized; setting false
				// stores null.
				if (this.ToolbarsManager != null)
					this.ToolbarsManager.ToolBeingCustomized = value ? this.Tool : null;
			}
		}

		protected internal override bool IsFirstInGroup
		{
			get
			{
				// Items on an add/remove buttons menu never report themselves as first in a group.
				if (this.MenuAgent is AddRemoveButtonsAgent)
					return false;

				return Tool.IsFirstInGroupResolved;
			}
		}

	
		protected internal override bool IsOpen
		{
			get
			{
				// Only popup items can be open; the result then mirrors the popup tool's IsOpen.
				if (!this.IsPopup)
					return false;

				PopupToolBase popupTool = null;

				if (this.Tool != null)
					popupTool = this.Tool.PopupTool;

				return popupTool != null && popupTool.IsOpen;
			}
		}

		protected internal override bool IsPopup
		{
			get
			{
				return this.Tool != null && this.Tool.PopupTool != null;
			}
		}

		
		protected internal override bool ProcessEnterKey()
		{
			// Enter on a tool with an editor that is not yet editing looks up the first
			// EmbeddableUIElementBase under the tool's element and starts editing in it, returning
			// true. If no such element exists, it returns false without consulting the base. An
			// editor already in edit mode, or no editor at all, leaves the key to the base.
			if (this.tool != null &&
				this.tool.Editor != null)
			{
				if (!this.tool.Editor.IsInEditMode)
				{
					UIElement toolUIElement = this.tool.UIElement;

					if (toolUIElement != null)
					{
						EmbeddableUIElementBase embeddableUIElement = toolUIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

						if (embeddableUIElement != null)
						{
							this.tool.Editor.EnterEditMode(embeddableUIElement);
							return true;
						}
					}
				}
				else
					return base.ProcessEnterKey ();

				return false;

			}
			else
				return base.ProcessEnterKey ();			
		}

		protected internal override bool RecentlyUsed
		{
			get 
			{
				return this.Tool.RecentlyUsedResolved;
			}
		}

		protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{
			// Passes DrawAsPressed so a checked state button resolves its pressed appearance.
			Tool.ResolveAppearance(ref appearance, ref requestedProps, drawAsActive, this.DrawAsPressed);
		}

		protected internal override string ShortcutText
		{
			get
			{
				return this.Tool.SharedProps.ShortcutString;
			}
		}

		protected internal override string Text
		{
			get
			{
                // List tool captions are wrapped in parentheses; for example, a caption of
                // "Recent" displays as "(Recent)".
                if (this.tool.UnderlyingTool != null && this.tool.UnderlyingTool is ListTool)
                    return "(" + this.tool.CaptionResolved + ")";

				return Tool.CaptionResolved;
			}
		}

        protected internal override Size TextAreaSize
        {
            get
            {
                // For tools whose width can be set, except on the add/remove menu, the text area
                // is the tool's logical size. The width is replaced by WidthResolved when
                // InstanceProps exist. For example, a calculated 80x22 size with a WidthResolved
                // of 120 yields 120x22.
                if (!(this is AddRemoveToolMenuItem) && this.tool.CanSetToolWidth)
                {
                    Size calculatedSize = this.tool.CalculateLogicalSizeOfToolInstance();
                    
                    if (this.tool.InstanceProps != null)
                        calculatedSize.Width = this.tool.WidthResolved;
                  
                    return calculatedSize;
                }

                return base.TextAreaSize;
            }
        }

		protected internal override ToolBase Tool
		{
			get
			{
				return this.tool;
			}
		}

		/// <summary>
		/// Hook read by Activate and Deactivate; returning false keeps the item's highlighting from
		/// changing the manager's active tool.
		/// </summary>
		protected virtual bool ActivatesTool
		{
			get
			{
				return true;
			}
		}
		#endregion //MenuItemBase Members

		#endregion //Base class overrides

	}

	#region AddRemoveToolMenuItem

	/// <summary>
	/// Menu item that shows or hides a tool from the add/remove buttons menu.
	/// </summary>
	internal class AddRemoveToolMenuItem : ToolMenuItem
	{
		/// <summary>
		/// Highlight flag returned by DrawAsActive. It is set by Activate and cleared by
		/// Deactivate, independently of the manager's active tool.
		/// </summary>
		private bool activated = false;

		internal AddRemoveToolMenuItem (ToolBase tool) : base (tool)
		{
		}
	
		#region Base class overrides

		#region MenuItemBase Members

		protected internal override void Activate()
		{
			base.Activate();

			// With this class's Enabled and CanActivate both returning true, the flag is set on
			// every activation.
			if (this.Enabled && this.CanActivate)
				this.activated = true;
		}

		protected override bool ActivatesTool
		{
			get
			{
				return false;
			}
		}

		protected internal override bool CanActivate
		{
			get
			{
				return true;
			}
		}

		protected internal override void Deactivate()
		{
			// The flag is cleared even when the base skips its work because the tool is being
			// edited.
			base.Deactivate();
			this.activated = false;
		}

		internal override string DefaultAction
		{
			get
			{
				return this.Enabled ? SR.GetString ("DefaultAction_Item_On_Menu") : null;
			}
		}

		internal override void DoDefaultAction()
		{
			if (!this.Enabled)
				return;

			// The accessible default action goes through OnClick, so it toggles visibility exactly
			// as a click does.
			this.OnClick ();
		}

		protected internal override bool DrawAsActive
		{
			get
			{
				return this.activated;
			}
		}

		protected internal override bool DrawStateUsingCheckmark
		{
			get
			{
				return false;
			}
		}

		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				return null;
			}
		}

		protected internal override bool Enabled
		{
			get
			{
				return true;
			}
		}

		protected internal override void OnClick()
		{
			if (this.ToolbarsManager.IsDesignMode)
			{
				// In design mode, the target state is the opposite of VisibleWhenFloating.
				// InstanceProps.Visible becomes Default when SharedProps.Visible already equals
				// that target, and an explicit False or True otherwise. For example, a tool shown
				// while shared-visible gets False, and one hidden while shared-visible gets
				// Default.
				if (this.Tool.VisibleWhenFloating)
				{
					if (this.Tool.SharedProps.Visible)
						this.Tool.InstanceProps.Visible = DefaultableBoolean.False;
					else
						this.Tool.InstanceProps.Visible = DefaultableBoolean.Default;
				}
				else
				{
					if (this.Tool.SharedProps.Visible)
						this.Tool.InstanceProps.Visible = DefaultableBoolean.Default;
					else
						this.Tool.InstanceProps.Visible = DefaultableBoolean.True;
				}
			}
			else
			{
				// At run time, only CustomizedVisible changes, set to the opposite of
				// VisibleWhenFloating.
				if (this.Tool.VisibleWhenFloating)
					this.Tool.CustomizedVisible = DefaultableBoolean.False;
				else
					this.Tool.CustomizedVisible = DefaultableBoolean.True;
			}
		}

		protected internal override int IncrementClickCount()
		{
			// A tool from the AddRemove menu should not increment it's ClickCount.
			//
			return 0;
		}

		protected internal override bool IsCheckedAsVisible
		{
			get
			{
				// The checkmark reflects VisibleWhenFloating, the same value OnClick inverts.
				return this.Tool.VisibleWhenFloating;
			}
		}

		protected internal override bool IsOpen
		{
			get
			{
				return false;
			}
		}

		protected internal override bool IsPopup
		{
			get
			{
				return false;
			}
		}
		
		protected internal override bool RecentlyUsed
		{
			get 
			{
				return true;
			}
		}

		protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{
			// Alignment defaults to left and middle when requested and not already set. The bits
			// are then removed so later resolution cannot override them.
			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 && !appearance.HasPropertyBeenSet (AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 && !appearance.HasPropertyBeenSet (AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			// Resolve those appearance properties from the PopupItem AppearanceData.
			//
			AppearancePropFlags propsLeft = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.ForeColor | AppearancePropFlags.FontData;
			// The popup item appearance resolves colors and font first, leaving in propsLeft what
			// it could not supply. For the four color and font bits, requestedProps keeps only
			// those still unresolved, and BackColor2 is always dropped. For example, a request of
			// BackColor, BackColor2 and ForeColor with BackColor left unresolved becomes BackColor
			// alone.
			if ((requestedProps & propsLeft) != 0)
			{
				this.ToolbarsManager.ResolvePopupItemAppearance (null, ref appearance, ref propsLeft, drawAsActive);
				requestedProps = requestedProps & (~(AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.ForeColor | AppearancePropFlags.FontData) | (propsLeft & ~AppearancePropFlags.BackColor2));
			}

			// Put these in back to resolve the Tool's class-level appearance overrides.
			// Note the Backcolor2 is intentionally ignored in this call because we only
			// wanted its opposite color in the above.
			//
			this.Tool.ResolveAppearanceHelper (false, false, ref appearance, ref requestedProps, drawAsActive, this.DrawAsPressed, false);

			// Since the Tool isn't flat, it isn't using it's own resolution to get the colors.
			// We should set the appearance by hand for the Office2003 style like other items.
			//
			if (drawAsActive && this.ToolbarsManager.Style == ToolbarStyle.Office2003)
			{
				// For the active Office2003 look, back and border colors are emptied and
				// re-requested so the second helper call, with its first argument true, supplies
				// them. Gradient, hatch and background image are then removed so the plain
				// resolved colors show.
				appearance.BackColor = Color.Empty;
				appearance.BorderColor = Color.Empty;

				requestedProps = requestedProps | AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor;
				this.Tool.ResolveAppearanceHelper (true, false, ref appearance, ref requestedProps, drawAsActive, this.DrawAsPressed, false);

				appearance.BackGradientStyle = GradientStyle.None;
				appearance.BackHatchStyle = BackHatchStyle.None;
				appearance.ImageBackground = null;
			}
		}
		#endregion //MenuItemBase Members

		#endregion //Base class overrides

	}
	#endregion //AddRemoveToolMenuItem
}
