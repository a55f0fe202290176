/*
 * Provides the shared behavior of items in a popup menu. Each item finds its MenuAgentBase through
 * the MenuItemsCollection that holds it, and reaches the ToolbarsManager through that agent, so an
 * item outside a collection has no agent and no manager. Virtual members with neutral defaults
 * (enabled, no image list, not a popup, empty text) let subclasses describe themselves, and Size
 * combines their answers with the agent's metrics to lay out the item. The item caches the
 * UIElement it last produced and a lazily created accessibility object, and the nested
 * MenuItemAccessibleObject forwards accessibility queries back to the item. The
 * parameterless-position DropDown works out a screen position beside the item's element and passes
 * it to the abstract overload that subclasses implement.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using WinControl = System.Windows.Forms.Control;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Abstract base clas for menu items.
	/// </summary>
	internal abstract class MenuItemBase : KeyedSubObjectBase
	{
		#region Private Variables

		/// <summary>
		/// The element last returned by GetMenuUIElement. The UIElement getter drops it once it has
		/// been disposed.
		/// </summary>
		private UIElement uiElement = null;
        /// <summary>
        /// Created on first use by AccessibilityObject and kept for later calls.
        /// </summary>
        private AccessibleObject accessibleObject;
		
		#endregion // Private Variables

		#region Constructor

		internal MenuItemBase() : base() {}

		#endregion Constructor

		#region Base Class Overrides

		#region AccessibleRole

		internal virtual AccessibleRole AccessibleRole 
		{
			get 
			{			
				return AccessibleRole.MenuItem;
			}
		}

		#endregion AccessibleRole

		#region AccessibleState

		/// <summary>
		/// Flags are combined as follows: Unavailable when disabled, otherwise Focusable; Checked
		/// when IsCheckedAsVisible; Focused only when this is the agent's active item and the
		/// agent's popup is the manager's current popup control. This reads MenuAgent without a
		/// null check, so the item must be in a collection.
		/// </summary>
		internal virtual AccessibleStates AccessibleState 
		{
			get 
			{
				AccessibleStates states = AccessibleStates.None;

				if (!this.Enabled)
					states |= AccessibleStates.Unavailable;
				else
					states |= AccessibleStates.Focusable;

				if (IsCheckedAsVisible)
					states |= AccessibleStates.Checked;

				if (this == this.MenuAgent.ActiveMenuItem && this.MenuAgent.PopupControl == this.MenuAgent.ToolbarsManager.CurrentPopupControl)
					states |= AccessibleStates.Focused;

				return states;
			}            
		}

		#endregion AccessibleState

		#region AccessibleValue

        /// <summary>
        /// The first access calls CreateAccessibilityInstance, and every later access returns that
        /// same object.
        /// </summary>
        internal AccessibleObject AccessibilityObject
        {
            get
            {
                if (this.accessibleObject == null)
                    this.accessibleObject = this.CreateAccessibilityInstance();

                return this.accessibleObject;
            }
        }
        
        /// <summary>
        /// By default there is no value, and writes are ignored.
        /// </summary>
        protected virtual string AccessibleValue
		{
			get {return null;}
			set {}
		}

		#endregion // AccessibleValue	
    
		#region Bounds

		/// <summary>
		/// The element's rectangle is converted from its control's client coordinates to screen
		/// coordinates. The result is Rectangle.Empty when there is no live element or the element
		/// has no control.
		/// </summary>
		internal virtual Rectangle Bounds 
		{
			get 
			{
				UIElement element = this.UIElement;
				if (element != null)
				{
					Control ctrl = element.Control;
					if (ctrl != null)
						return ctrl.RectangleToScreen(element.Rect);
				}

				// Return an empty rect here.
				// 
				return Rectangle.Empty;
			}			
		}

		#endregion Bounds

		#region CanActivate

		protected internal virtual bool CanActivate 
		{
			get 
			{
				return true;
			}
		}

		#endregion CanActivate

        #region DefaultAction

        /// <summary>
        /// Returns null for a disabled item. A popup item reports the opened or closed action text
        /// depending on IsOpen, and any other item reports the plain menu-item action. All strings
        /// come from SR resources.
        /// </summary>
        internal virtual string DefaultAction
        {
            get
            {
                if (!this.Enabled)
                    return null;

                if (this.IsPopup)
                {
                    if (IsOpen)
                        return SR.GetString("DefaultAction_Popup_Opened");
                    else
                        return SR.GetString("DefaultAction_Popup_Closed");
                }

                return SR.GetString("DefaultAction_Item_On_Menu");
            }
        }

        #endregion DefaultAction

  		#region DisplayImage

		protected internal virtual bool DisplayImage 
		{
			get 
			{
				return true;
			}
		}

		#endregion DisplayImage

		#region DisplayText

		protected internal virtual bool DisplayText 
		{
			get 
			{
				return true;
			}
		}

		#endregion DisplayText

		#region DrawAsActive

		/// <summary>
		/// If this property returns true, when the item is drawn as if it is highlighted.
		/// </summary>
		protected internal virtual bool DrawAsActive
		{
			get
			{
				return false;
			}
		}

		#endregion DrawAsActive

		#region DrawAsPressed

		/// <summary>
		/// If this property returns true, when the item is drawn as if it is in a
		/// pressed state.
		/// </summary>
		protected internal virtual bool DrawAsPressed
		{
			get
			{
				return false;
			}
		}

		#endregion DrawAsPressed

		#region DrawStateUsingCheckmark

		/// <summary>
		/// Inidicates the type of state suppored by the tool. When this property returns true, the tool (if it supports state) will use checkmark to indicate its state.
		/// </summary>
		protected internal virtual bool DrawStateUsingCheckmark
		{
			get
			{
				return false;
			}
		}

		#endregion DrawStateUsingCheckmark

		#region Editor
		/// <summary>
		/// Returns the associated editor.
		/// </summary>
		protected internal virtual EmbeddableEditorBase Editor
		{
			get
			{
				return null;
			}
		}
		#endregion //Editor

		#region Enabled

		protected internal virtual bool Enabled 
		{
			get 
			{
				return true;
			}
		}

		#endregion Enabled

		#region ImageList

		protected internal virtual System.Windows.Forms.ImageList ImageList 
		{
			get 
			{
				return null;
			}
		}

		#endregion ImageList

		#region IsBeingCustomized

		protected internal virtual bool IsBeingCustomized 
		{
			get 
			{
				return false;
			}
			set 
			{
				
			}
		}

		#endregion IsBeingCustomized

		#region IsCheckedAsVisible

		protected internal virtual bool IsCheckedAsVisible 
		{
			get 
			{
				return false;
			}
		}

		#endregion IsCheckedAsVisible

		#region IsMnemonic

		/// <summary>
		/// Determines if the given char camparison is for the items mnemonic.
		/// </summary>
		/// <param name="charCode">The char to compare to the item</param>
		/// <returns>True if the mnemonic camps</returns>
        protected internal virtual bool IsMnemonic(char charCode)
        {
            // A disabled item, an item that cannot activate, or an item whose text is hidden never
            // matches. Otherwise Control.IsMnemonic compares charCode with the &-marked character
            // in Text.
            if (!this.Enabled || !this.CanActivate || !this.DisplayText)
                return false;

            return WinControl.IsMnemonic(charCode, this.Text);
        }

		#endregion IsMnemonic

		#region IsOpen

		protected internal virtual bool IsOpen 
		{
			get 
			{
				return false;
			}
		}
		#endregion IsOpen

		#region IsPopup

		protected internal virtual bool IsPopup 
		{
			get 
			{
				return false;
			}
		}
		#endregion IsPopup

		#region IsFirstInGroup

		/// <summary>
		/// Identifies if the tool is the first in it's group.
		/// </summary>
		protected internal virtual bool IsFirstInGroup
		{
			get
			{
				return true;
			}
		}

		#endregion IsFirstInGroup
	
		#region KeyboardShortcut

        /// <summary>
        /// Returns the first letter or digit that follows an &amp;. Each search restarts two
        /// characters past the last &amp;, so an escaped "&amp;&amp;" is skipped. For example,
        /// "&amp;&amp;Copy &amp;Now" has length 11 and endIndex 9: the &amp; at 0 is followed by
        /// '&amp;', the next &amp; is found at 7, and 'N' is returned. The result is null when the
        /// item is disabled or has no usable marker.
        /// </summary>
        internal virtual string KeyboardShortcut
        {
            get
            {
                if (!this.Enabled)
                    return null;

                string text = this.Text;
                int mnemonicIndex = text.IndexOf('&');

                if (mnemonicIndex < 0)
                    return null;

                int endIndex = text.Length - 2;

                while (mnemonicIndex < endIndex)
                {
                    char mnemonic = text[mnemonicIndex + 1];
                    if (char.IsLetterOrDigit(mnemonic))
                    {
                        return new string(mnemonic, 1);
                    }

                    int previousIndex = mnemonicIndex;
                    mnemonicIndex = text.IndexOf('&', previousIndex + 2);
                    // IndexOf returns -1 when no further & exists, which is always at or below
                    // previousIndex, so the loop stops.
                    if (mnemonicIndex <= previousIndex)
                        break;
                }

                return null;
            }
        }

		#endregion KeyboardShortcut

		#region Padding

		/// <summary>
		/// The space between the outside border of the item and the content of the item.
		/// </summary>
		protected internal virtual Size Padding 
		{
			get 
			{
				return Size.Empty;
			}
		}

		#endregion Padding

		#region RecentlyUsed

		/// <summary>
		/// Indicates if the tool has been used recently (true) or not (false).
		/// </summary>
		protected internal virtual bool RecentlyUsed 
		{
			get 
			{
				return true;
			}
		}

		#endregion RecentlyUsed

		#region ShortcutText

		protected internal virtual string ShortcutText 
		{
			get 
			{ 
				return string.Empty;
			}
		}
    
		#endregion ShortcutText

		#region Size

		/// <summary>
		/// Width is built from: the text left padding and twice the padding around the item; the
		/// image width plus twice the image padding when images are shown; the side strip when it
		/// is visible; 2 pixels for XP/2003 or the raised border widths otherwise; the check column
		/// plus 2 when the agent shows it; and finally the text area width.
		/// </summary>
		protected internal virtual Size Size 
		{
			get 
			{
				Size itemSize = new Size(0, 0);
				Size imageSize = this.MenuAgent.ImageSize;

				itemSize.Width = this.MenuAgent.Metrics.MenuitemTextPaddingLeft + 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;

				if (this.MenuAgent.ShowImages)
					itemSize.Width +=
						imageSize.Width + 
						2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight;

				if (this.MenuAgent.IsSideStripVisible)
					itemSize.Width += this.MenuAgent.SideStripWidth;

                // XP and 2003 styles add a flat 2 pixels. Other styles add the left and right
                // widths of a raised 3D border.
                if (this.ToolbarsManager.IsXpOr2003Style)
                {
                    itemSize.Width += 2;                    
                }
                else
                {                    
                    UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(UIElementBorderStyle.Raised, Border3DSide.All);
                    itemSize.Width += borders.Left + borders.Right;
                }

				Size size = this.TextAreaSize;

				Size checkMarkAreaSize;

				if (this.MenuAgent.ShowAddRemoveCheckColumn)
				{
					checkMarkAreaSize = this.ToolbarsManager.CheckMarkElementSize;
					itemSize.Width += checkMarkAreaSize.Width + 2;
				}
				else
				{
					checkMarkAreaSize = new Size(0, 0);
				}

				// The height is the larger of the content box and the check-mark area. For
				// example, text 13, image 16, top/bottom padding 2 and border 1 give 16 + 4 + 2 =
				// 22; against a check area 18 high, the height is 22.
				itemSize.Height +=
					Math.Max(
						Math.Max(size.Height, imageSize.Height)
							+ 2 * this.MenuAgent.Metrics.MenuitemPaddingTopBottom
							+ 2 * this.MenuAgent.Metrics.MenuItemBorderThickness,
						checkMarkAreaSize.Height);

				// If this is the first item in the menu, we do not show the separator bar.
				if (this.IsFirstInGroup && this != this.MenuAgent.MenuItems.GetNextMenuItem(null, false, this.MenuAgent.HideNonRecentlyUsedItems, false))
					itemSize.Height += this.MenuAgent.Metrics.MenuitemSeparatorHeight;

				itemSize.Width += size.Width;

				return itemSize;
			}
		}

		#endregion Size

		#region Text

		protected internal virtual string Text 
		{
			get 
			{
				return string.Empty;
			}
		}

		#endregion Text

		#region TextAreaSize

		/// <summary>
		/// The font is resolved through ResolveAppearance with the current DrawAsActive state, and
		/// the text is measured with GetTextSize(appearance). The arrow area width is always added.
		/// The shortcut width and the text-to-shortcut spacing are added only when ShortcutText is
		/// not empty.
		/// </summary>
		protected internal virtual Size TextAreaSize 
		{
			get 
			{
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.FontHeight;

				this.ResolveAppearance(ref appearance, ref requestedProps, this.DrawAsActive);

				Size textSize = this.GetTextSize(appearance);
				Size shortcutSize = Size.Empty;
				string shortcutText = this.ShortcutText;

				if (null != shortcutText && shortcutText != string.Empty)
					shortcutSize = this.ToolbarsManager.MeasureString(appearance, null, shortcutText);

				// Add enough padding for the arrow at the left.
				textSize.Width += this.MenuAgent.Metrics.MenuitemArrowAreaWidth;

				// Add enough padding for the right of the text and the shortcut.
				if (shortcutSize.Width > 0)
					textSize.Width += this.MenuAgent.Metrics.MenuitemTextToShortcutPadding + shortcutSize.Width;

				return textSize;
			}
		}

		#endregion TextAreaSize

		#region Tool

		protected internal virtual ToolBase Tool 
		{
			get 
			{
				return null;
			}
		}

		#endregion Tool

		#endregion Base Class Overrides

		#region Infragistics.Win.IUIElementProvider Methods

		#region UIElement
		/// <summary>
		/// Returns the UIElement associated with this tool. Returns null if an
		/// associated UIElement doesn't exist.
		/// </summary>
		internal UIElement UIElement
		{
			get
			{
				// A disposed cached element is forgotten, so callers get null rather than a
				// disposed element.
				if (this.uiElement != null && this.uiElement.Disposed)
					this.uiElement = null;

				return this.uiElement;
			}
		}
		#endregion UIElement

		#endregion Infragistics.Win.IUIElementProvider Methods

		#region Internal Properties

		#region Index
		/// <summary>
		/// Returns the index of this Item within its owning Collection.
		/// Returns -1 if it does not have an owning collecion.
		/// </summary>
		internal int Index
		{
			get
			{
				// Returns the position from the owning collection's IndexOf, or -1 when the item
				// has no collection.
				if (this.ParentCollection != null)
					return this.ParentCollection.IndexOf(this);

				return -1;
			}
		}
		#endregion Index

		#region IsInEditMode

		internal bool IsInEditMode
		{
			get
			{
				// False when there is no manager or no editor. Otherwise it reports the editor's
				// own edit-mode flag.
				if (this.ToolbarsManager == null)
					return false;

				return (null != this.Editor && this.Editor.IsInEditMode);
			}
			// Does nothing without an editor or when the value is unchanged. To enter edit mode,
			// the tool is made active first; the setter stops if activation is refused or the tool
			// has no element, and otherwise the editor enters edit mode on the first
			// EmbeddableUIElementBase descendant it finds. Leaving edit mode calls
			// ExitEditMode(false, true).
			set
			{
				if (this.Editor == null)
					return;

				if (this.IsInEditMode != value)
				{
					if (value == true)
					{
						this.Tool.IsActiveTool = true;

						if (this.Tool.IsActiveTool == false)
							return;

						UIElement element = this.Tool.UIElement;

						if (null == element)
							return;

						//Look for an editable element
						if (null != element)
							element = element.GetDescendant(typeof(EmbeddableUIElementBase));

						if (null != element)
							this.Editor.EnterEditMode((element as EmbeddableUIElementBase));
					}
					else
						this.Editor.ExitEditMode(false, true);
				}
			}
		}
		#endregion //IsInEditMode

		#region MenuAgent

		/// <summary>
		/// Null when the item is not held by a MenuItemsCollection. Every agent-dependent member
		/// goes through this property.
		/// </summary>
		internal MenuAgentBase MenuAgent
		{
			get
			{
				if (null == this.ParentCollection)
					return null;

				return this.ParentCollection.MenuAgent;
			}
		}

		#endregion MenuAgent

		#region MenuItemsCollection

		internal MenuItemsCollection ParentCollection
		{
			// The 'as' cast means a primary collection of any other type counts as no collection.
			get { return (this.PrimaryCollection as MenuItemsCollection); }
		}

		#endregion MenuItemsCollection

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get 
			{				
				MenuAgentBase menuAgent = this.MenuAgent;
				if (null == menuAgent)
					return null;
 
				return menuAgent.ToolbarsManager;
			}
		}

		#endregion ToolbarsManager

		#region UIElement

		/// <summary>
		/// The current cached element, or null if it was disposed, is passed so a subclass can
		/// reuse it, and the returned element becomes the new cache.
		/// </summary>
		internal UIElement GetMenuUIElement(UIElement parentElement)
		{
			this.uiElement = this.GetMenuUIElement(parentElement, this.UIElement);

			return this.uiElement;
		}
		#endregion UIElement

		#endregion Internal Properties

		#region Internal Methods

		/// <summary>
		/// Returns without acting when the item has no collection, the agent's popup is missing or
		/// disposed, the item has no element, or the element's control is disposed. Right-aligned
		/// menus open from the item's left edge with LeftCornerOfControl, and all others open from
		/// its right edge with RightCornerOfControl. For example, a screen rect at X 100, width
		/// 150, Y 200 gives the location (250, 200), or (100, 200) when right-aligned.
		/// </summary>
		internal void DropDown(bool delay, bool closeIfAlreadyOpen, bool autocloseDropdown)
		{
			if (this.ParentCollection == null)
				return;

			PopupControlBase menu = this.MenuAgent.PopupControl;
			if ( menu == null || menu.IsDisposed || menu.Disposing )
				return;

			UIElement element = this.UIElement;
            if (null == element)
				return;

			Rectangle itemRectangle = element.Rect;
            
			PopupMenuControlUIElement popupMenuControlUIElement;
            // In XP/2003 style, inside a PopupMenuControlUIElement, the rectangle takes the
            // ancestor's bounds at the item's Y. This widens the exclusion area to the whole menu.
            if (this.ToolbarsManager.IsXpOr2003Style && null != (popupMenuControlUIElement = element.GetAncestor(typeof(PopupMenuControlUIElement)) as PopupMenuControlUIElement))
            {
                itemRectangle = popupMenuControlUIElement.Rect;
                itemRectangle.Y = element.Rect.Y;

                // Because we don't do any border drawing in the PopupMenuControlUIElement, we need to deflate it by 1
                // so we don't try to draw on top of the borders.
                itemRectangle.Inflate(-1, -1);
            }

            Control parent = element.Control;
			if ( parent == null || parent.IsDisposed || parent.Disposing )
				return;

			Rectangle itemScreenRect = parent.RectangleToScreen(itemRectangle);
			Rectangle exclusionRect = itemScreenRect; // We want the width of the item, so we don't overlap it.

			bool alignRight = this.ToolbarsManager.RightAlignedMenusResolved;

			// If the menu is right aligned, we want right edge.
			Point location;
            if (alignRight)
                location = new Point( exclusionRect.Left, itemScreenRect.Top );
			else
				location = new Point(exclusionRect.Right, itemScreenRect.Top );

			this.DropDown(
				menu,
				location, 
				exclusionRect,
				alignRight ? DropDownPosition.LeftCornerOfControl : DropDownPosition.RightCornerOfControl,
				delay, 
				closeIfAlreadyOpen, 
				alignRight,
				autocloseDropdown);
		}

		#endregion Internal Methods

		#region AccessibleObjectWrapper Classes

		/// <summary>
		/// An accessibility wrapper that forwards bounds, actions, role, state, value and shortcut
		/// to the item. It reports no children, no navigation targets and no selection.
		/// </summary>
		internal class MenuItemAccessibleObject : AccessibleObjectWrapper
		{
			private MenuItemBase menuItem;

			public MenuItemAccessibleObject(MenuItemBase menuItem)
			{
				this.menuItem = menuItem;
			}

			public override Rectangle Bounds 
			{
				get 
				{
					return this.menuItem.Bounds;
				}
			}

			public override string DefaultAction 
			{
				get 
				{
					return this.menuItem.DefaultAction;
				}
			}

			public override string Description 
			{
				get 
				{
					return null;
				}
			}

			public override void DoDefaultAction() 
			{
				this.menuItem.DoDefaultAction();
			}

			public override AccessibleObject GetChild(int index) 
			{
				return null;
			}

			public override int GetChildCount() 
			{
				return 0;
			}

			public override AccessibleObject GetFocused() 
			{
				return null;
			}

			/// <summary>
			/// Accessibility calls are marshalled through the manager's DockWithinContainer.
			/// </summary>
			protected override WinControl GetMarshallingControl() 
			{							
				return this.menuItem.ToolbarsManager.DockWithinContainer;
			}

			public override AccessibleObject GetSelected() 
			{
				return null;
			}

			public override AccessibleObject HitTest(int x, int y) 
			{
				return base.HitTest( x,  y);
			}

			public override string KeyboardShortcut 
			{
				get 
				{
					return this.menuItem.KeyboardShortcut;
				}
			}

			/// <summary>
			/// A name set explicitly wins. Otherwise the name is the item's Text with its mnemonic
			/// markers removed.
			/// </summary>
			public override string Name 
			{
				get 
				{
					string name = base.Name;

					if (name != null && name.Length > 0)
						return name;

					return Utilities.StripMnemonics(this.menuItem.Text);
				}
				set 
				{
					base.Name = value;
				}
			}

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				return null;
			}

			/// <summary>
			/// The parent is the accessibility object of the agent's popup tool, or null when there
			/// is no agent or no popup tool.
			/// </summary>
			public override AccessibleObject Parent 
			{
				get 
				{
					MenuAgentBase menuAgent = this.menuItem.MenuAgent;
					if (menuAgent != null)
					{
						PopupToolBase popupTool = menuAgent.PopupTool;
						if (popupTool != null)
							return popupTool.AccessibilityObject;
					}

					return null;
				}
			}

			public override AccessibleRole Role 
			{
				get 
				{
					return this.menuItem.AccessibleRole;
				}
			}

			public override void Select(AccessibleSelection flags) 
			{
			}

			public override AccessibleStates State 
			{
				get 
				{
					return this.menuItem.AccessibleState;
				}
			}

			public override string Value 
			{
				get 
				{
					return this.menuItem.AccessibleValue;
				}
				set 
				{
					this.menuItem.AccessibleValue = value;
				}
			}
		}

		#endregion // AccessibleObjectWrapper Classes

		#region Methods

		#region Virtual Methods

		/// <summary>
		/// Closes only through a popup tool whose menu agent has already been created. When the
		/// agent has not been created yet, nothing is closed.
		/// </summary>
		protected internal virtual void CloseDropDown(bool delay) 
		{
			PopupToolBase popupTool = null;

			if (null != this.Tool)
				popupTool = this.Tool.PopupTool;

			if (null != popupTool && popupTool.IsMenuAgentCreated)
				popupTool.MenuAgent.CloseDropDown(delay);
		}

        protected internal virtual AccessibleObject CreateAccessibilityInstance()
        {
            // The accessible object returned is the one held by a new MenuItemAccessibleObject
            // wrapper.
            return new MenuItemAccessibleObject(this).AccessibleObject;
        }

        protected internal virtual void DisplayCustomizeContextMenu(Point location) {}

		protected internal virtual System.Drawing.Size GetTextSize()
		{
			return Size.Empty;
		}

		/// <summary>
		/// The agent is notified and then the child elements are dirtied so the highlight is
		/// redrawn. This requires a MenuAgent, whereas Deactivate tolerates a missing one.
		/// </summary>
		protected internal virtual void Activate() 
		{
            this.MenuAgent.OnMenuItemActivated(this);
			UIElement element = this.UIElement;
			if (element != null)
				element.DirtyChildElements();
		}
		
		protected internal virtual void Deactivate() 
		{
            if (null != this.MenuAgent)
			    this.MenuAgent.OnMenuItemDeactivated(this);
		
			UIElement element = this.UIElement;
			if (element != null)
				element.DirtyChildElements();
		}

		#endregion // Virtual Methods

		#region Abstract Methods

        /// <summary>
        /// A disabled item ignores the default action. An enabled one treats it as a click.
        /// </summary>
        internal virtual void DoDefaultAction()
        {
            if (!this.Enabled)
                return;

            this.OnClick();
        }

		protected internal abstract Type GetMenuUIElementType();

		protected abstract UIElement GetMenuUIElement(
			UIElement parentElement,
			UIElement previousElement);

		protected internal abstract void DropDown(
			WinControl owningControl, 
			Point point, 
			Rectangle exclusionRect,
			DropDownPosition dropDownPosition,
			bool delay,
			bool closeIfAlreadyOpen,
			bool alignRight,
			bool autocloseDropdown);

		#endregion // Abstract Methods

		#endregion // Methods

		#region Virtual Methods

		/// <summary>
		/// Called when a mnemonic has been pressed.
		/// </summary>
		protected internal virtual void OnMnemonicPressed()
		{
			// By default a mnemonic press is handled as a click.
			this.OnClick();
		}

		/// <summary>
		/// Indicates that the item has been clicked. For example, when a mnemonic has been pressed.
		/// <seealso cref="OnMnemonicPressed"/>
		/// </summary>
        protected internal virtual void OnClick()
        {
        }

		/// <summary>
		/// The default implementation keeps no click count and returns 0.
		/// </summary>
		protected internal virtual int IncrementClickCount() { return 0; }

		/// <summary>
		/// Exposed to allow any item to return a semi-calculated size. 
		/// This is useful when finding the widest element.
		/// This is also useful to reduce redundent calculations when
		/// calculating the size that might occur when ResolveAppearance is called.
		/// </summary>
		/// <param name="appearance"/>
		/// <returns>The text size</returns>
		protected internal virtual System.Drawing.Size GetTextSize(AppearanceData appearance)
		{
			return Size.Empty;
		}

        #endregion // Virtual Methods

        #region Methods

        #region ProcessEnterKey

        /// <summary>
        /// A non-popup item is deactivated and every popup is closed before OnClick runs. A popup
        /// item keeps the menus open. The method always returns true, so the key counts as handled.
        /// </summary>
        protected internal virtual bool ProcessEnterKey()
        {
			if (!this.IsPopup)
			{
				this.Deactivate();
				this.ToolbarsManager.PopupManager.CloseAllPopups();                
			}

            this.OnClick();
            return true;
        }

		#endregion // ProcessEnterKey

		#region RepositionDropdown

		protected internal virtual void RepositionDropDown(Point newLocation, Rectangle newExclusionRect)
		{
			// Only an open popup item is repositioned. The call is forwarded to the tool's popup
			// tool, if the item has one.
			if (this.IsPopup == false || this.IsOpen == false)
			    return;

			// We only want to reposition the dropdown if it is open.
			PopupToolBase popupTool = null;

			if (null != this.Tool)
				popupTool = this.Tool.PopupTool;

			if (null != popupTool)
				popupTool.RepositionDropDown(newLocation, newExclusionRect);
		}

		#endregion RepositionDropdown

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance for an element.
		/// </summary>
		/// <param name="appearance">Appearance list.</param>
		/// <param name="requestedProps">Appearance properties.</param>
		/// <param name="drawAsActive">True indicating the itme should be drawn as active.</param>
		protected internal virtual void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{
		}

		#endregion ResolveAppearance

		#region GetImageRect

		/// <summary>
		/// The image rectangle comes from the agent and depends on the item's current DrawAsActive
		/// state.
		/// </summary>
		internal Rectangle GetImageRect(UIElement element)
		{
			return this.MenuAgent.GetImageRect(element, this.DrawAsActive);
		}

		#endregion // GetImageRect

        #endregion // Methods
    }
}
