/*
 * Lays out one owner's header in the month or week view and serves as the owner of the control's
 * shared owner-swap drop-down list. PositionChildElements builds the children from the resolved
 * appearance. Left and right scroll buttons appear on the first and last visible headers when the
 * navigation style is ScrollButtons. An optional image and the owner's resolved name come next,
 * plus a drop-down button for the DropDown styles. Clicking that button calls DoDropDown, which
 * activates the list for this header; OnSelectionChangeCommitted then swaps the two owners, and
 * OnCloseUp resets the button, deactivates the list and refocuses the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    /// <summary>
    /// The MonthViewSingle OwnerHeaderUIElement for the MonthViewSingle control.
    /// </summary>
    public class OwnerHeaderUIElement : UIElement, IValueListOwner
    {
        #region Private Variables

        /// <summary>
        /// Set only through Initialize; PositionChildElements reads its NameResolved, so it must be
        /// non-null before the header is laid out.
        /// </summary>
        private Owner owner = null;
        /// <summary>
        /// Stays -1 until Initialize runs; 0 marks the first visible header and
        /// VisibleOwnerCountResolved - 1 marks the last, which decides the scroll buttons.
        /// </summary>
        int visiblePosition = -1;

        /// <summary>
        /// Filled lazily by the UltraMonthViewSingleBase property on first read.
        /// </summary>
        private UltraMonthViewSingleBase ultraMonthViewSingleBase = null;
        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// Initialize a new OwnerHeaderUIElement instance.
        /// </summary>
        /// <param name="parent">Parent UI Element.</param>
        /// <param name="owner">Owner</param>
        /// <param name="visiblePosition">The position of this header in its parent control's Owners collection that are currently visible.</param>
        public OwnerHeaderUIElement(UIElement parent, Owner owner, int visiblePosition) : base(parent)
        {
            // OwnerUIElement reuses an extracted header by calling Initialize instead of
            // constructing a new one, so both paths set the fields in one place.
            this.Initialize(owner, visiblePosition);
        }
        #endregion Constructor

        #region Protected/Virtual Methods

        #region PositionChildElements

        /// <summary>
        /// Position child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = this.childElementsCollection; // Get the current (old) element collection...
            this.childElementsCollection = null;   // We can't just use .ChildElements, because that'll cause a recursive loop

            // Every child rectangle below is computed from this inner area, so the border is never
            // overlapped.
            Rectangle rect = this.RectInsideBorders;

            // Resolve the appearance for this element

            AppearanceData appearance = new AppearanceData();
            // Image properties and text alignment are requested, since both are read later from
            // the same data.
            AppearancePropFlags propFlags = AppearancePropFlags.Image |
                                            AppearancePropFlags.ImageBackground |
                                            AppearancePropFlags.ImageBackgroundStyle |
                                            AppearancePropFlags.ImageHAlign |
                                            AppearancePropFlags.ImageVAlign |
                                            AppearancePropFlags.TextHAlign |
                                            AppearancePropFlags.TextVAlign;

            // InitAppearance forwards to the control's ResolveOwnerHeaderAppearance, so only the
            // flags requested above are filled in.
            this.InitAppearance(ref appearance, ref propFlags);
            
            // Left/Right Navigation Scroll Buttons...

            #region MonthViewSingle scroll buttons

            // Determine if the scroll buttons should be displayed
            bool shouldDisplayLeftScrollButton = this.ShouldDisplayLeftScrollButton; 
            bool shouldDisplayRightScrollButton = this.ShouldDisplayRightScrollButton;

            // Width reserved at the left edge (left button, then a left-aligned image) so that
            // left-aligned content is pushed past it; rightSpacer does the same for the right
            // edge.
            int horizontalButtonSpacer = 0;
            int rightSpacer = 0;
            if ( shouldDisplayLeftScrollButton || shouldDisplayRightScrollButton )
            {
                // Height of the button
                int height = 16;
                // The button is capped at 16 pixels but shrinks to leave one pixel above and
                // below: for a header 14 high, height becomes 12 and centerOffset is 7 - 6 = 1.
                if ( rect.Height < height + 2 )
                    height = rect.Height - 2;

                // Center the buttons vertically                
                int centerOffset = rect.Height/2 - height/2;
                
                if ( shouldDisplayLeftScrollButton )
                {
                    // An old scroll button is reused when found, otherwise one is created;
                    // Initialize resets the direction because the reused button may have been the
                    // other one.
                    OwnerHeaderScrollButtonUIElement hsbe = 
                                UIElement.ExtractExistingElement(oldElements, typeof(OwnerHeaderScrollButtonUIElement), true) as OwnerHeaderScrollButtonUIElement;
                    
                    if (hsbe == null)
                        hsbe = new OwnerHeaderScrollButtonUIElement(this, System.Windows.Forms.ScrollButton.Left);
                    else
                        hsbe.Initialize(System.Windows.Forms.ScrollButton.Left);

                    // Square button placed one pixel in from the left edge and centered
                    // vertically.
                    hsbe.Rect = new Rectangle(rect.Left + 1, rect.Top + centerOffset, height, height);
                    this.ChildElements.Add( hsbe );
                    // Runs after the button is added so it can reach the control; the left button
                    // is disabled when the scroll position equals MinHorzScrollPos.
                    hsbe.VerifyEnabledState();

                    // With a 16-pixel button this reserves 20 pixels, so left-aligned image or
                    // text starts 20 pixels in.
                    horizontalButtonSpacer = hsbe.Rect.Width + 4;
                }

                if ( shouldDisplayRightScrollButton )
                {
                    // Both buttons draw from the same pool of old elements, so a header that is
                    // both first and last reuses whichever buttons remain, and Initialize fixes
                    // each one's direction.
                    OwnerHeaderScrollButtonUIElement hsbe = 
                                UIElement.ExtractExistingElement(oldElements, typeof(OwnerHeaderScrollButtonUIElement), true) as OwnerHeaderScrollButtonUIElement;
                    
                    if (hsbe == null)
                        hsbe = new OwnerHeaderScrollButtonUIElement(this, ScrollButton.Right);
                    else
                        hsbe.Initialize(ScrollButton.Right);

                    // Force this button to be aligned with the parents right edge
                    hsbe.Rect = new Rectangle(rect.Right - height - 1 - 1, rect.Top + centerOffset, height, height);
                    this.ChildElements.Add( hsbe );
                    hsbe.VerifyEnabledState();

                    // Reserves the button width plus 4 pixels, which right-aligned image and text
                    // then step left past.
                    rightSpacer = hsbe.Rect.Width + 4;
                }
            }

            #endregion MonthViewSingle scroll buttons

            #region Image / Text Positioning

            // First, the Image
            ImageUIElement imageElement = null;

            // Only an actual Image instance is shown; any other value leaves the header without an
            // image element.
            if (appearance.Image != null && appearance.Image is Image )
            {
                Image image = appearance.Image as Image;

                imageElement = UIElement.ExtractExistingElement( oldElements, typeof(ImageUIElement), true ) as ImageUIElement;

                if (imageElement == null)
                    imageElement = new ImageUIElement(this, image);
                else
                    imageElement.Image = image;

                // Determine the aligned rectangle for the image
                Size scaledSize = new Size( image.Width, image.Height );
                // The image is first aligned inside the whole inner area, ignoring the buttons,
                // and then shifted below.
                Rectangle alignedRect = UltraMonthViewSingleBase.GetAlignedRectangle(
                    scaledSize, 
                    AppearanceData.ContentAlignmentFromHVAlign( appearance.ImageHAlign, appearance.ImageVAlign ), rect );

                // Adjust the coordinates accordingly
                if ( appearance.ImageHAlign == HAlign.Left )
                {
                    // Example: with spacer 20 and a 16-wide image, the image moves 20 right and
                    // the spacer grows to 36, so left-aligned text follows the image.
                    alignedRect.X += horizontalButtonSpacer;
                    horizontalButtonSpacer += alignedRect.Width;
                }
                else if ( appearance.ImageHAlign == HAlign.Right )
                {
                    // A 2-pixel gap plus the right-side reservation keeps the image clear of the
                    // right scroll button; the reservation then grows by the image width.
                    alignedRect.X -= 2;
                    alignedRect.X -= rightSpacer;
                    rightSpacer += alignedRect.Width;
                }

                imageElement.Rect = alignedRect;
                this.ChildElements.Add( imageElement );
            }

            // Next, the Text String
            TextUIElement textElement = null;
            // An empty name skips the text element and, because the drop-down code is nested
            // inside, the drop-down button as well.
            string textString = this.owner.NameResolved;

            if (textString.Length > 0)
            {
                textElement = UIElement.ExtractExistingElement( oldElements, typeof(TextUIElement), true ) as TextUIElement;

                if (textElement == null)
                    textElement = new TextUIElement(this, textString);
                else
                    textElement.Text = textString;

                // Measured with this element so its resolved font decides the size used for
                // alignment.
                Size textSize = this.UltraMonthViewSingleBase.MeasureString( textString, this );
                Rectangle alignedTextRect = UltraMonthViewSingleBase.GetAlignedRectangle(
                    textSize, AppearanceData.ContentAlignmentFromHVAlign( appearance.TextHAlign, appearance.TextVAlign ), rect );

                // Left-aligned text starts after the left button and any left-aligned image, both
                // counted in horizontalButtonSpacer.
                if (appearance.TextHAlign == HAlign.Left)
                    alignedTextRect.X += horizontalButtonSpacer;
                else if (appearance.TextHAlign == HAlign.Right)
                {
                    // Right-aligned text gets a 4-pixel margin plus the width reserved by the
                    // right button and any right-aligned image.
                    alignedTextRect.X -= 4;
                    alignedTextRect.X -= rightSpacer;
                }
                else if (imageElement != null && appearance.ImageHAlign == HAlign.Center)
                {
                    // Center the image and the text together
                    //
                    int mid = rect.Left + rect.Width/2;
                    // Example: inner area Left 0, Width 200 gives mid 100; a 16-wide image and
                    // 60-wide text give moveWidth 76, so the image goes to X 60 and the text to X
                    // 78, two pixels after the image.
                    int moveWidth = imageElement.Rect.Width + alignedTextRect.Width;
                    imageElement.Rect = new Rectangle(mid - moveWidth / 2 - 2, imageElement.Rect.Top, imageElement.Rect.Width, imageElement.Rect.Height);
                    alignedTextRect = new Rectangle(imageElement.Rect.Right + 2, alignedTextRect.Top, alignedTextRect.Width, alignedTextRect.Height);
                }

                // Add Dropdown Button
                if (this.ShouldDisplayDropDownButton)
                {
                    // Create the Dropdown Button
                    OwnerHeaderDropDownButtonUIElement dropDownElement = UIElement.ExtractExistingElement(oldElements, typeof(OwnerHeaderDropDownButtonUIElement), true) as OwnerHeaderDropDownButtonUIElement;  

                    // Unlike the scroll buttons, a reused drop-down button needs no
                    // re-initialization.
                    if (dropDownElement == null)
                        dropDownElement = new OwnerHeaderDropDownButtonUIElement(this);

                    // Same sizing rule as the scroll buttons: at most 16 pixels, with one pixel
                    // spare above and below.
                    int height = 16;
                    if ( rect.Height < height + 2 )
                        height = rect.Height - 2;
                    int centerOffset = rect.Height/2 - height/2;

                    // Right-aligned text steps left by the button width plus 4 so the button,
                    // placed after the text, still fits.
                    if ( appearance.TextHAlign == HAlign.Right )
                        alignedTextRect.X -= height+4;

                    // The button sits 2 pixels after the text's right edge; this rectangle is what
                    // DoDropDown later receives to size the list.
                    Rectangle tempDropDownButtonRect = new Rectangle(alignedTextRect.Right + 2, rect.Top + centerOffset, height, height);
                    dropDownElement.Rect = tempDropDownButtonRect;
                    this.ChildElements.Add( dropDownElement );
                }

                textElement.Rect = alignedTextRect;
                // Keeps the owner name on a single line so it does not grow into the button areas.
                textElement.WrapText = textElement.MultiLine = false;
                
                this.ChildElements.Add( textElement );
            }

            #endregion Image / Text Positioning
        }
        #endregion PositionChildElements

        #region InitAppearance

        /// <summary>
        /// Initializes appearance data for this element
        /// </summary>
        /// <param name="appearance">Appearance data to initialize</param>
        /// <param name="requestedProps">Properties that need values</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {         
            // The drop-down button resolves its appearance through the same call with this
            // header's owner.
            this.UltraMonthViewSingleBase.ResolveOwnerHeaderAppearance(this.Owner, ref appearance, ref requestedProps);
        }
        #endregion InitAppearance

        #region ClipChildren
        /// <summary>
        ///  Gets whether to clip the children
        /// </summary>
        protected override bool ClipChildren
        {
            get
            {
                // Children such as a long name or an image that extends past the header are
                // clipped to its bounds.
                return true;
            }
        }
        #endregion ClipChildren

        #endregion Protected/Virtual Methods

        #region Methods

        #region DoDropDown()

        /// <summary>
        /// Called from the drop-down button's mouse-down handler with the button's rectangle;
        /// nothing happens if the list is already dropped down or the control has no swap list.
        /// </summary>
        internal void DoDropDown(Rectangle dropdownButtonRect)
        {
            // Use the swap "dropdown"
            ValueList valueList = this.UltraMonthViewSingleBase.SwapDropDownList;
            // The same list viewed through IValueList, which carries the activate and drop-down
            // calls.
            IValueList owner = valueList;

            if (owner != null)
            {
                if (!owner.IsDroppedDown)
                {
                    // make sure the seleciton matches this value in our owner's Owners list
                    this.UltraMonthViewSingleBase.VerifySwapDropDownList();

                    // Makes this header the list's current owner, so the close-up and selection
                    // callbacks below come back to this header.
                    owner.Activate(this);  // Activate the list for this header

                    // Convert the local rect to screen coords
                    Rectangle rect = this.Rect;
                    // The list is shown in screen space, so the header's client rectangle is
                    // converted first.
                    rect = this.UltraMonthViewSingleBase.RectangleToScreen(rect);
                    valueList.DropDownListWidth = -1;
                    // The minimum width spans from the header's left edge to the button's right
                    // edge: header Left 100 and button Right 180 give 80.
                    valueList.DropDownListMinWidth = dropdownButtonRect.Right-this.Rect.Left;

                    // The current owner's name is passed along with the screen rectangle.
                    owner.DropDown(rect, -1, this.Owner.NameResolved);
                }
            }
        }
        #endregion DoDropDown()

        #region Initialize()
        /// <summary>
        /// Initializes the owner and visible position of this element.
        /// </summary>
        public void Initialize(Owner owner, int visiblePosition)
        {
            // Only stores the values; the new owner and position take effect when
            // PositionChildElements next runs.
            this.owner = owner;
            this.visiblePosition = visiblePosition;
        }
        #endregion Initialize()

        #endregion Methods

        #region Properties

        #region Owner
        /// <summary>
        /// Returns the Owner displayed in this UIElement.
        /// </summary>
        public Owner Owner
        {
            get
            {
                return this.owner;
            }
        }
        #endregion Owner

        #region IsFirstVisibleHeader
        /// <summary>
        /// Returns true if this is the first visible HeaderUIElement.
        /// </summary>
        public bool IsFirstVisibleHeader
        {
            get
            {
                return this.visiblePosition == 0;
            }
        }
        #endregion IsFirstVisibleHeader

        #region IsLastVisibleHeader
        /// <summary>
        /// Returns true if this is the last visible HeaderUIElement.
        /// </summary>
        public bool IsLastVisibleHeader
        {
            get
            {
                // With a single visible owner this and IsFirstVisibleHeader are both true, so that
                // header gets both scroll buttons.
                return this.visiblePosition == this.UltraMonthViewSingleBase.VisibleOwnerCountResolved - 1;
            }
        }
        #endregion IsLastVisibleHeader

        #region UltraMonthViewSingleBase
        /// <summary>
        /// Returns a reference to the <b>UltraMonthViewSingleBase</b> control.
        /// </summary>
        public UltraMonthViewSingleBase UltraMonthViewSingleBase
        {
            get
            {
                // The control is looked up once through Control and cached.
                if (this.ultraMonthViewSingleBase == null)
                    this.ultraMonthViewSingleBase = this.Control as UltraMonthViewSingleBase;

                return this.ultraMonthViewSingleBase;
            }
        }
        #endregion UltraMonthViewSingleBase

        #region VisiblePosition
        /// <summary>
        /// Returns an int representing the visible position of the owner contained in this UIElement.
        /// </summary>
        public int VisiblePosition
        {
            get
            {
                return this.visiblePosition;
            }
        }
        #endregion VisiblePosition

        #region ShouldDisplayLeftScrollButton
        /// <summary>
        /// The left button appears only for the ScrollButtons style on the first visible header.
        /// </summary>
        private bool ShouldDisplayLeftScrollButton
        {
            get
            {
                // Left scroll buttons normally only want to be displayed on
                // the first header
                return this.UltraMonthViewSingleBase.OwnerNavigationStyle == OwnerNavigationStyle.ScrollButtons &&
                       this.IsFirstVisibleHeader;
            }
        }
        #endregion ShouldDisplayLeftScrollButton

        #region ShouldDisplayRightScrollButton
        private bool ShouldDisplayRightScrollButton
        {
            get
            {
                // Right scroll buttons normally only want to be displayed on
                // the last header
                return this.UltraMonthViewSingleBase.OwnerNavigationStyle == OwnerNavigationStyle.ScrollButtons &&
                       this.IsLastVisibleHeader;
            }
        }
        #endregion ShouldDisplayRightScrollButton

        #region ShouldDisplayDropDownButton
        private bool ShouldDisplayDropDownButton
        {
            get
            {
                // DropDown and DropDownAndScrollbar show the button; the ScrollButtons style does
                // not.
                return this.UltraMonthViewSingleBase.OwnerNavigationStyle == OwnerNavigationStyle.DropDown ||
                       this.UltraMonthViewSingleBase.OwnerNavigationStyle == OwnerNavigationStyle.DropDownAndScrollbar;
            }
        }
        #endregion ShouldDisplayDropDownButton

        #region Base Class Overrides

        #region BorderStyle

        /// <summary>
        /// Indicates what type of border this element has.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.RaisedSoft;
            }
        }
        #endregion BorderStyle

        #endregion Base Class Overrides

        #endregion Properties

        #region IValueListOwner Members

        void IValueListOwner.OnCloseUp()
        {
            // Finds the header's drop-down button, which derives from DropDownButtonUIElement.
            DropDownButtonUIElement ddbUIElement = this.GetDescendant(typeof(DropDownButtonUIElement)) as DropDownButtonUIElement;

            if (ddbUIElement != null)
            {
                // After close-up the button is Hot if the cursor is still over it and Normal
                // otherwise, then repainted.
                Point mousePoint = this.UltraMonthViewSingleBase.PointToClient(Cursor.Position);
                bool isMouseInButton = ddbUIElement.Rect.Contains(mousePoint);
                ddbUIElement.ButtonState = isMouseInButton ?
                                            UIElementButtonState.Hot :
                                            UIElementButtonState.Normal;
                ddbUIElement.Invalidate(true);
            }

            ValueList valueList = this.UltraMonthViewSingleBase.SwapDropDownList;
            IValueList owner = valueList;

            if (owner != null)
            {
                // Pairs with the Activate call in DoDropDown.
                owner.DeActivate(this);
            }

            // Focus goes back to the schedule control once the list closes.
            this.UltraMonthViewSingleBase.Focus();
        }

        void IValueListOwner.OnSelectionChangeCommitted()
        {
            ValueList uveValueList = this.UltraMonthViewSingleBase.SwapDropDownList;
            // With no selected item, or an item whose DataValue is not an Owner, nothing changes.
            ValueListItem currentValueListItem = uveValueList.SelectedItem;

            if (currentValueListItem != null)
            {
                // Get the newly selected owner
                Owner newOwner = currentValueListItem.DataValue as Owner;

                // Choosing the owner already shown in this header does nothing.
                if (newOwner != null && newOwner != this.owner)
                {
                    Owner oldOwner = this.Owner;

                    if (oldOwner != null)
                    {
                        // Change the selected Owner
                        UltraCalendarInfo calInfo = this.UltraMonthViewSingleBase.CalendarInfo;
                        // Exchanges the chosen owner with this header's owner in the calendar's
                        // Owners collection, then makes the chosen owner active if it is not
                        // already.
                        calInfo.Owners.SwapOwners(newOwner, oldOwner);


                        if (this.UltraMonthViewSingleBase.ActiveOwner != newOwner)
                            this.UltraMonthViewSingleBase.ActiveOwner = newOwner;
                    }
                }
            }
        }

        void IValueListOwner.ResolveValueListAppearance(ref AppearanceData appData, AppearancePropFlags requestedProps)
        {
            // Each default applies only if the color is requested and not already set;
            // requestedProps is passed by value, so clearing a flag affects only the rest of this
            // method.
            if ((AppearancePropFlags.BackColor & requestedProps) == AppearancePropFlags.BackColor &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appData.BackColor = System.Drawing.SystemColors.Window;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((AppearancePropFlags.ForeColor & requestedProps) == AppearancePropFlags.ForeColor &&
                !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appData.ForeColor = System.Drawing.SystemColors.WindowText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
        }

        Control IValueListOwner.Control
        {
            get
            {
                // The list treats the schedule control as its host control.
                return this.UltraMonthViewSingleBase;
            }
        }

        Size IValueListOwner.SizeOfImages
        {
            get
            {
                // Images in the list are sized 16 by 16.
                return new Size(16, 16);
            }
        }

        bool IValueListOwner.IsDropDownList
        {
            get
            {
                // Marks the list as selection-only.
                return true;
            }
        }

        void IValueListOwner.OnListGotFocus()
        {
            // Nothing is done when the list gets focus.
            return;
        } 
       
        void IValueListOwner.OnSelectedItemChanged()
        {
            // Selection changes are handled only when committed, in OnSelectionChangeCommitted.
            return;
        }

        ImageList IValueListOwner.ImageList
        {
            get
            {
                // No image list is supplied, so list items carry no images from here.
                return null;
            }
        }

        Infragistics.Win.ValueListsCollection IValueListOwner.ValueLists
        {
            get
            {
                // No value lists collection is exposed.
                return null;
            }
        }

        Control IValueListOwner.EditControl
        {
            get
            {
                // No edit control is involved.
                return null;
            }
        }

        #endregion

    }
}
