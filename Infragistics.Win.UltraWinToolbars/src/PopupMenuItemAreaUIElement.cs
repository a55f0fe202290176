/*
 * Lays out and paints the item area of a popup menu. Everything is resolved through the menu
 * agent, which is reached from the hosting popup control. PositionChildElements rebuilds the
 * children on each call and reuses old children of a matching type. It stacks them top to bottom:
 * a scroll-up arrow when the agent's first item index is nonzero, then separators and item
 * elements, then a scroll-down arrow when items did not fit, and a chevron pinned to the bottom
 * when non-recently-used items are hidden. In the XP and 2003 styles the drawing overrides also
 * paint the icon column, whose rectangle comes from GetImageAreaRectForOfficeXP. The agent's
 * FirstItemIndex and ScrollDirection are shared with the scroll elements, and layout calls
 * StopScroll once a downward scroll no longer needs its arrow.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


using System.Collections;
using Infragistics.Win;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using System.Drawing.Imaging;
using Infragistics.Win.UltraWinToolbars;
using System.Security.Permissions;

using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Soap;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents an element that derives from UIElement class used to contain a popup menu item.
	/// </summary>
	/// <seealso cref="UIElement"/>

    public sealed class PopupMenuItemAreaUIElement : UIElement
    {
        #region Private Vars

        /// <summary>
        /// Created on the first AccessibilityInstance request and returned unchanged on every later
        /// one.
        /// </summary>
        private AccessibleObject accessibilityObject;

        #endregion //Private Vars

        #region Constructors

        internal PopupMenuItemAreaUIElement(UIElement parent, MenuAgentBase menuAgent)
            : base(parent)
        {
            // The agent passed here becomes PrimaryContext; the MenuAgent property reads the agent
            // from the popup control instead.
            this.InitializeElement(menuAgent);
        }

        #endregion //Constructors

        #region Base Class Overrides

        #region AccessibilityInstance

        /// <summary>
        /// Returns the accessible object for this element.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                if (this.accessibilityObject == null)
                {
                    // The role is Grouping because this element holds the menu's item elements.
                    UIElementAccessibleObject uiElementAccessibleObject = new UIElementAccessibleObject(this, AccessibleRole.Grouping);
                    this.accessibilityObject = uiElementAccessibleObject.AccessibleObject;
                }

                return this.accessibilityObject;
            }
        }

        #endregion // AccessibilityInstance

        #region DrawBackColor

        /// <summary>
        /// Draws the element's back color.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams used to draw the element.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // The whole area gets the menu back color first, and the icon column is painted over
            // it afterwards, so this call has to come first.
            base.DrawBackColor(ref drawParams);
            if (this.ToolbarsManager.IsXpOr2003Style)
            {
                // With neither images nor the add/remove check column shown, no icon column is
                // painted and the plain back color spans the full width.
                if ((this.MenuAgent.ShowImages) || (this.MenuAgent.ShowAddRemoveCheckColumn))
                {
                    AppearanceData imageAreaAppData = new AppearanceData();
                    AppearancePropFlags imageAreaAppRequest = (AppearancePropFlags)0x3ffffffffL;

                    this.MenuAgent.ResolveIconAreaAppearance(ref imageAreaAppData, ref imageAreaAppRequest, false);

                    Rectangle imageAreaRect = this.GetImageAreaRectForOfficeXP();
                    // The same rectangle is passed for both areas, so any gradient spans exactly
                    // the icon column.
                    drawParams.DrawBackColor(ref imageAreaAppData, imageAreaRect, imageAreaRect, true);
                }
            }

        }
        #endregion // DrawBackColor

        #region DrawImageBackground

        /// <summary>
        /// Draws the element's image background.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams used to draw the element.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // The base image background is drawn first so that the icon-area image background
            // lands on top of it.
            base.DrawImageBackground(ref drawParams);
            if (this.ToolbarsManager.IsXpOr2003Style)
            {
                // Draw the background for the image area in OfficeXP when the menu is displayed.
                //
                AppearanceData iconAreaAppData = new AppearanceData();
                AppearancePropFlags requestIconAppdata = (AppearancePropFlags)0x3c00L;
                this.MenuAgent.ResolveIconAreaAppearance(ref iconAreaAppData, ref requestIconAppdata, false);

                // Nothing extra is drawn when the icon area resolves no background image. Unlike
                // DrawBackColor, this path does not check ShowImages or the check column.
                if (iconAreaAppData.ImageBackground != null)
                {
                    Rectangle iconAreaRect = this.GetImageAreaRectForOfficeXP();

                    DrawUtility.DrawImageBackground(drawParams.Graphics,
                        ref iconAreaAppData,
                        this.ToolbarsManager.AlphaBlendMode,
                        iconAreaRect,
                        this.PopupControl,
                        iconAreaRect,
                        null);
                }
            }
        }
        #endregion // DrawImageBackground

        #region InitAppearance

        /// <summary>
        /// Resolves the PopupMenuItemAreaUIElements's AppearanceData.
        /// </summary>
        /// <param name="appearance">The AppearanceData struct to be resolved.</param>
        /// <param name="requestedProps">The properties that are requested to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The whole area takes the menu appearance from the agent.
            this.MenuAgent.ResolveMenuAppearance(ref appearance, ref requestedProps);
        }

        #endregion // InitAppearance

        #endregion //Base Class Overrides

        #region Properties

        #region IsAccessibleElement

        /// <summary>
        /// Overrides IsAccessibleElement that is used to determine if the element will create a automation object.
        /// </summary>
        public override bool IsAccessibleElement
        {
            // Always true, so the area always exposes the object built by AccessibilityInstance.
            get { return true; }
        }

        #endregion // IsAccessibleElement

        #region MenuAgent (Internal for Infragistics use only)

        internal MenuAgentBase MenuAgent
        {
            // Read through the popup control on every access, so the element is expected to be
            // hosted in a PopupControlBase.
            get { return this.PopupControl.MenuAgent; }
        }

        #endregion //MenuAgent

        #region PopupControl (Internal for Infragistics use only)

        internal PopupControlBase PopupControl
        {
            // The `as` cast yields null when the owning control is not a PopupControlBase, and
            // MenuAgent and ToolbarsManager dereference this result without checking.
            get { return this.Control as PopupControlBase; }
        }

        #endregion //PopupControl

        #region ToolbarsManager (Internal for Infragistics use only)

        internal UltraToolbarsManager ToolbarsManager
        {
            get { return this.PopupControl.ToolbarsManager; }
        }

        #endregion //ToolbarsManager

        #endregion //Properties

        #region Methods

        #region GetImageAreaRectForOfficeXP (Internal for Infragistics use only)

        /// <summary>
        /// The icon column starts at the inside left. Its width is image width, plus image padding
        /// on both sides, plus one PaddingAroundMenuitem, plus 2 and the check mark width when the
        /// check column shows, plus 1. It is inset vertically by PaddingAroundMenuitem. Example:
        /// image 16, image padding 2, padding 1 and no check column give 16+4+1+1 = 22; a 13-wide
        /// check mark adds 15 for 37. An inside height of 200 becomes Y+1 with height 198.
        /// </summary>
        internal Rectangle GetImageAreaRectForOfficeXP()
        {
            Rectangle rectToDraw = this.RectInsideBorders;
            rectToDraw.Width = this.MenuAgent.ImageSize.Width + 2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight;

			rectToDraw.Width += this.MenuAgent.Metrics.PaddingAroundMenuitem;

            if (this.MenuAgent.ShowAddRemoveCheckColumn)
            {
                Size checkMarkSize = this.ToolbarsManager.CheckMarkElementSize;
                rectToDraw.Width += 2 + checkMarkSize.Width;
            }

            rectToDraw.Width += 1;

            rectToDraw.Y += this.MenuAgent.Metrics.PaddingAroundMenuitem;
            rectToDraw.Height -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
            return rectToDraw;
        }
        #endregion //GetImageAreaRectForOfficeXP
        
        #region InitializeElement (Internal for Infragistics use only)

        internal void InitializeElement(MenuAgentBase menuAgent)
        {
            this.PrimaryContext = menuAgent;
        } 
        #endregion //InitializeElement
        
        #region PositionChildElements

        /// <summary>
        /// Positions the PopupMenuItemAreaUIElement's child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            Rectangle rectInsideBorders = this.RectInsideBorders;

            // The previous children are kept so they can be reused. Nulling the field makes the
            // children added below form a new list.
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            // This is the layout cursor. It starts one PaddingAroundMenuitem below the inside top
            // and moves down as each element is placed.
            int yPos = rectInsideBorders.Top + this.MenuAgent.Metrics.PaddingAroundMenuitem;

            // Check if there are menu items above and add the up arrow element.
            if (this.MenuAgent.FirstItemIndex != 0)
            {
                // An up arrow is needed only when items are scrolled off the top. A reused element
                // may have been a down arrow before, so its direction is reset.
                PopupMenuScrollItemUIElement upArrowElement = (PopupMenuScrollItemUIElement)ExtractExistingElement(oldElements, typeof(PopupMenuScrollItemUIElement), true);
                if (upArrowElement == null)
                {
                    upArrowElement = new PopupMenuScrollItemUIElement(this, ScrollDirection.ScrollUp);
                }
                else
                {
                    upArrowElement.InitializeElement(ScrollDirection.ScrollUp);
                }
                
                Rectangle upArrowRect = rectInsideBorders;
                upArrowRect.X += this.MenuAgent.Metrics.PaddingAroundMenuitem;
                upArrowRect.Width -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
                upArrowRect.Y = yPos;
                // The up arrow is inset horizontally by PaddingAroundMenuitem on each side and is
                // MinimumScrollItemHeight tall.
                upArrowRect.Height = this.MenuAgent.Metrics.MinimumScrollItemHeight;
                upArrowElement.Rect = upArrowRect;

                this.ChildElements.Add(upArrowElement);

                yPos += upArrowRect.Height;
            }

            // Iterate throug the MenuItems of the MenuItemAgent
            int count = 0;
            // Marks the top of the item list, below any up arrow, so the trimming pass can restart
            // from there.
            int savedYPos = yPos;
            bool useChevron = false;
            // Becomes false at the first item that does not fit. That choice selects the trimming
            // pass and adds the down arrow.
            bool drewAllItems = true;
            // Separators and items collect here in order. They go into ChildElements only once it
            // is known whether all of them fit.
            System.Collections.ArrayList  savedChildren = new System.Collections.ArrayList(this.MenuAgent.MenuItems.Count);

            // First find out if we will need to display the chevron due to hidden items because of recently used setting
            //
            for (int i = 0; i < this.MenuAgent.MenuItems.Count; i++)
            {
                // This scan runs from index 0 rather than FirstItemIndex, so a hidden item that is
                // scrolled off still turns the chevron on.
                MenuItemBase mi = this.MenuAgent.MenuItems[i];

                if (this.MenuAgent.HideNonRecentlyUsedItems && !mi.RecentlyUsed)
                {
                    useChevron = true;
                }
            }

            for (int i = this.MenuAgent.FirstItemIndex; i < this.MenuAgent.MenuItems.Count; i++)
            {
                MenuItemBase menuItem = this.MenuAgent.MenuItems[i];

                // Hidden items are skipped without advancing count, so they take no space and
                // never cause a separator.
                if (this.MenuAgent.HideNonRecentlyUsedItems && !menuItem.RecentlyUsed)
                    continue;

                PopupMenuSeparatorItemUIElement separatorElement = null;
                Rectangle separatorRect;

                // If this is the first item of a group then add the separator UIElement.
                //
                if (menuItem.IsFirstInGroup && count > 0)
                {
                    // A separator goes only above an item that starts a group and is not the first
                    // item placed (count > 0), so the list never begins with a separator.
                    separatorElement = (PopupMenuSeparatorItemUIElement)ExtractExistingElement(oldElements, typeof(PopupMenuSeparatorItemUIElement), true);
                    if (separatorElement == null)
                    {
                        separatorElement = new PopupMenuSeparatorItemUIElement(this);
                    }

                    separatorRect = rectInsideBorders;
                    separatorRect.Y = yPos;
                    separatorRect.Height = this.MenuAgent.Metrics.MenuitemSeparatorHeight;
                    separatorElement.Rect = separatorRect;
                }
                else
                {
                    // The empty rectangle makes the separator height 0 in all the arithmetic
                    // below.
                    separatorRect = new Rectangle(0, 0, 0, 0);
                }


                // Build an appearance object to check if the element will have any text or image.
                //

                AppearanceData data = new AppearanceData();
                AppearancePropFlags requestedData = (AppearancePropFlags)0x3e00008L;
                // Resolves the masked appearance for the item's current active state; GetTextSize
                // reads the result.
                menuItem.ResolveAppearance(ref data, ref requestedData, menuItem.DrawAsActive);

                UIElement uiElement = ExtractExistingElement(oldElements, menuItem.GetMenuUIElementType(), true);
                UIElement uiElementChild = menuItem.GetMenuUIElement(this);
                // An item that returns no menu element takes no space and is not counted.
                if (uiElementChild != null)
                {
                    uiElementChild.Enabled = menuItem.Enabled;
                    Rectangle menuItemRect = rectInsideBorders;
                    // Each row is inset horizontally by PaddingAroundMenuitem plus the item's own
                    // Padding.Width on each side.
                    menuItemRect.X += this.MenuAgent.Metrics.PaddingAroundMenuitem + menuItem.Padding.Width;
                    menuItemRect.Width -= 2 * (this.MenuAgent.Metrics.PaddingAroundMenuitem + menuItem.Padding.Width);

                    int minimumImageHeight = this.MenuAgent.ImageSize.Height;

                    Size checkMarkSize = Size.Empty;
                    if (this.MenuAgent.ShowAddRemoveCheckColumn)
                    {
                        checkMarkSize = this.ToolbarsManager.CheckMarkElementSize;
                    }

                    Size textSize = menuItem.GetTextSize(data);

                    // The row sits below its separator, if any, and below the item's top padding.
                    menuItemRect.Y = yPos + separatorRect.Height + menuItem.Padding.Height;

                    // The height is max(max(text, image) + 2·top/bottom padding + 2·border, check
                    // mark height). Example: text 15, image 16, padding 2 and border 1 give 16+4+2
                    // = 22; a 13-high check mark leaves it at 22.
                    menuItemRect.Height = Math.Max(Math.Max(textSize.Height, minimumImageHeight) + 2 * this.MenuAgent.Metrics.MenuitemPaddingTopBottom + 2 * this.MenuAgent.Metrics.MenuItemBorderThickness, checkMarkSize.Height);

                    // When a chevron will be drawn, its height is reserved below every row so the
                    // last row never overlaps it.
                    int chevronDisplayHeight= (useChevron) ? this.MenuAgent.Metrics.MoreItemsChevronHeight : 0;

					// Add the padding - not only to keep padding between each menu
					// item, but also to make sure we have sufficent height for 
					// resize handles scroll arrows and the chevron in case we get to the
					// bottom needing the scrollers and chevron.
					chevronDisplayHeight += menuItem.Padding.Height;


                    // Example: with yPos 180, a row of 22, a reserve of 10 and no separator, the
                    // sum is 212, which is past a bottom of 210, so the row is rejected.
                    if (yPos + menuItemRect.Height + chevronDisplayHeight + separatorRect.Height <= rectInsideBorders.Bottom )
                    {
                        uiElementChild.Rect = menuItemRect;

                        if (separatorElement != null)
                        {
                            // The separator is stored just before its item so the trimming pass
                            // can keep or drop the pair together.
                            savedChildren.Add(separatorElement);
                        }

                        savedChildren.Add(uiElementChild);
                        count++;

                        // Advances past the row, the separator and the item padding, so the next
                        // item starts below this one.
                        yPos += menuItemRect.Height + separatorRect.Height + menuItem.Padding.Height;
                    }
                    else
                    {
                        // Items after the first one that does not fit are not tried at all.
                        drewAllItems = false;
                        break;
                    }
                }
            }

            // See how many menu items we are going to display. If the savedChildren is empty then
            // there is no space to display these and need to place two scrollers and no chevron.
            //
            if (drewAllItems)
            {
                // Everything fit, so the saved elements are added in order and no down arrow is
                // needed.
                for (int i = 0; i < savedChildren.Count; i++)
                {
                    this.ChildElements.Add((UIElement)savedChildren[i]);
                }
            }
            else
            {
                // Trimming pass. It restarts at the list top and keeps rows only while a scroll
                // arrow and any chevron still fit below the last kept row.
                yPos = savedYPos;
                for (int i = 0; i < savedChildren.Count; i++)
                {
                    UIElement child = savedChildren[i] as UIElement;
                    int sepHeight = 0;
                    UIElement separatorChild = null;
                    // Here a separator is followed by its item, and the extra step of i moves on
                    // to that item so both are handled as one pair.
                    if (child is PopupMenuSeparatorItemUIElement)
                    {
                        sepHeight = child.Rect.Height;
                        separatorChild = child;

                        i++;

                        child = savedChildren[i] as UIElement;
                    }

					// Leave room for the scroll arrow and the chevron at the bottom.
					int chevronDisplayHeight = useChevron ? this.MenuAgent.Metrics.MoreItemsChevronHeight : 0;
					// Example: with a bottom of 210, a scroll height of 12 and a chevron of 10,
					// the last kept row must end at or above 188. The first row past that ends the
					// loop.
					chevronDisplayHeight += this.MenuAgent.Metrics.MinimumScrollItemHeight;


                    if (child.Rect.Bottom + chevronDisplayHeight > rectInsideBorders.Bottom )
                        break;

                    if (separatorChild != null)
                        this.ChildElements.Add(separatorChild);

                    this.ChildElements.Add(child);
                    // This advance matches the first pass: the separator and the item padding sit
                    // above the row, so the next position is the bottom of the kept row.
                    yPos = child.Rect.Bottom;
                }
            }

            // Check if there are menu items below
            //
            if (!drewAllItems)
            {
                // The down arrow runs from the bottom of the last kept row to the chevron top or
                // the inside bottom, so it takes up all the leftover space.
                PopupMenuScrollItemUIElement downArrowElement = (PopupMenuScrollItemUIElement)ExtractExistingElement(oldElements, typeof(PopupMenuScrollItemUIElement), true);
                if (downArrowElement == null)
                {
                    downArrowElement = new PopupMenuScrollItemUIElement(this, ScrollDirection.ScrollDown);
                }
                else
                {
                    downArrowElement.InitializeElement(ScrollDirection.ScrollDown);
                }

                Rectangle downArrowRect = rectInsideBorders;
                downArrowRect.X += this.MenuAgent.Metrics.PaddingAroundMenuitem;
                downArrowRect.Width -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
                downArrowRect.Y = yPos;
                if (useChevron)
                {
                    int chevronTop = rectInsideBorders.Bottom - this.MenuAgent.Metrics.MoreItemsChevronHeight - this.MenuAgent.Metrics.MenuItemBorderThickness;
                    downArrowRect.Height = chevronTop - downArrowRect.Y;
                }
                else
                {
                    downArrowRect.Height = rectInsideBorders.Bottom - downArrowRect.Y;
                }
                downArrowElement.Rect = downArrowRect;

                this.ChildElements.Add(downArrowElement);

                yPos += downArrowRect.Height;
            }
            else if (this.MenuAgent.ScrollDirection == ScrollDirection.ScrollDown)
            {
                // If we are scrolling down and no longer need the down arrow then stop scrolling.
                //
                this.MenuAgent.StopScroll();
            }


            // Check if there are hidden recently used items and add the chevron at the bottom.

            if (useChevron)
            {
                // The chevron is pinned to the bottom whatever yPos is.
                PopupMenuChevronItemUIElement chevronElement = (PopupMenuChevronItemUIElement)ExtractExistingElement(oldElements, typeof(PopupMenuChevronItemUIElement), true);
                if (chevronElement == null)
                {
                    chevronElement = new PopupMenuChevronItemUIElement(this);
                }

                Rectangle chevronRect = rectInsideBorders;
                chevronRect.X += this.MenuAgent.Metrics.PaddingAroundMenuitem;
                chevronRect.Width -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
                // Example: with a bottom of 210, a chevron of 10 and a border of 1, the chevron
                // gets Y 198 and height 12, ending exactly at 210.
                chevronRect.Y = rectInsideBorders.Bottom - this.MenuAgent.Metrics.MoreItemsChevronHeight - 2 * this.MenuAgent.Metrics.MenuItemBorderThickness;
                chevronRect.Height = this.MenuAgent.Metrics.MoreItemsChevronHeight + 2 * this.MenuAgent.Metrics.MenuItemBorderThickness;
                chevronElement.Rect = chevronRect;

                this.ChildElements.Add(chevronElement);
            }
        }
        #endregion // PositionChildElements

        #endregion //Methods
    }
}
