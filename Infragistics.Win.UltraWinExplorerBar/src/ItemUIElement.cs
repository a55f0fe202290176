using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// A UIElement for a UltraExporerBarItem object.
    /// </summary>
    public class ItemUIElement : ItemUIElementBase
    {
        /// <summary>
        /// Records which button started the press; only assigned here, before the base handler
        /// runs.
        /// </summary>
        private MouseButtons lastButtonDown = MouseButtons.None;

        /// <summary>
        /// Initializes a new instance of ItemUIElement class.
        /// </summary>
        /// <param name="parent">The parent item area element.</param>
        /// <param name="item">The UltraExplorerBarItem this element is associated to.</param>
        public ItemUIElement(ItemAreaInnerUIElement parent, UltraExplorerBarItem item)
            : base(parent, item)
        {
        }

        /// <summary>
        /// Draws a UIElement's foreground.
        /// </summary>
        /// <param name="drawParams">A UIElementDrawParams structure.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            // Office2003 label items get a single rule line along their top edge, drawn in
            // BackColor2, instead of the normal foreground.
            if (this.ExplorerBar.IsViewStyleOffice2003 && this.Item.IsLabelStyle)
            {
                AppearanceData appData = new AppearanceData();
                AppearancePropFlags flags = AppearancePropFlags.BackColor2;

                this.InitAppearance(ref appData, ref flags);

                // The pen is built from the resolved colour each paint and disposed straight after
                // drawing, so no GDI handle outlives the call.
                Pen p = Utilities.CreatePen(appData.BackColor2);
                Rectangle rect = this.Rect;
                Point startPoint = new Point(rect.Left, rect.Top);
                // Right - 1 keeps the line's last pixel inside the element, since Rect.Right lies
                // one past the rightmost column.
                Point endPoint = new Point(rect.Right - 1, rect.Top);
                drawParams.Graphics.DrawLine(p, startPoint, endPoint);
                p.Dispose();
            }
            else
            {
                base.DrawForeground(ref drawParams);
            }
        }

        /// <summary>
        /// Gets a UIElementBorderStyle value indicating the border style used when drawing this UIElement. Default implementation
        /// returns UIElementBorderStyle.Default.
        /// </summary>
        /// <remarks>
        /// <para>To implement conditional border drawing override this property to return either an absolute border style value (i.e. Solid, 3D, Inset, etc.) 
        /// or Default. When Default is returned the element will be drawn without a border.</para>
        /// <para>By default element borders will use the foreground color of the parent element and to draw themselves. This can be overriden 
        /// by an element by implementing the IBorderColorProvider interface in its control.</para>
        /// </remarks>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.Item.BorderStyleItemArea;
            }
        }

        /// <summary>
        /// Returns the BorderSides used to draw the border for this element.
        /// </summary>
        /// <remarks>
        /// <para>Element borders use the sides specified by this property to decide which sides to draw. The default implementation 
        /// will return BorderSides.All. This can be overridden by an element by implementing the IBorderSidesProvider interface in the 
        /// element's control.</para>
        /// </remarks>
        public override Border3DSide BorderSides
        {
            get
            {
                if (this.ExplorerBar.IsViewStyleOffice2003 && this.Item.IsLabelStyle)
                {
                    // Pairs with the top line in DrawForeground: an Office2003 label shows only a
                    // bottom border, so it is framed above and below.
                    return Border3DSide.Bottom;
                }

                return base.BorderSides;
            }
        }

        /// <summary>
        /// Draws the focus rectangle if the element has focus.
        /// </summary>
        /// <param name="drawParams">A UIElementDrawParams structure.</param>
        protected override void DrawFocus(ref UIElementDrawParams drawParams)
        {
            // Inset 2 pixels inside the borders so the dotted focus rectangle does not overlap the
            // border lines.
            Rectangle r = RectInsideBorders;
            r.Inflate(-2, -2);
            drawParams.DrawFocusRectangle(r);
        }

        /// <summary>
        /// Returns true if the element draws a focus rect.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get
            {
                // ExplorerBar returns null when the item or its owning control is gone; without
                // this check, an element painted after detaching would throw.
                if (null == this.ExplorerBar)
                    return false;

                // Only the active item of a focused control shows a focus rectangle, so at most
                // one item per control draws one.
                return this.ExplorerBar.Focused && this.ExplorerBar.ActiveItem == this.Item;
            }
        }


        /// <summary>
        /// Initializes the appearance.
        /// </summary>
        /// <param name="appearance">A point to the appearance used to format the text.</param>
        /// <param name="requestedProps">The properties requested in the appearance.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // With no item or control the appearance is left as the caller built it, with nothing
            // resolved.
            if (this.Item == null || this.ExplorerBar == null)
            {
                return;
            }

            this.Item.ResolveAppearanceHelper(
                ref appearance,
                ref requestedProps,
                false,
                this.Item.IsHotTracking,
                this.Item.Active,
                this.Item.CheckedResolved,
                this.Item.IsDisplayingLargeImages,
                this.ShouldResolveBackgroundAsHotTracking);
        }

        #region OnMouseDown

        /// <summary>
        /// Processes mouse down event on an element.
        /// </summary>
        /// <param name="e">A MouseEventArgs object containing information about the event.</param>
        /// <param name="adjustableArea">True if element is in an adjustable area.</param>
        /// <param name="captureMouseForElement">In/Out parameter which can be set to capture mouse for the element. The expcetion to this is
        /// if element was responsible for element capture outside of this method.</param>
        /// <returns>True if base implementation will do its own movement and label editor processing.</returns>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Stored before the base handler runs, so the button is known during base processing.
            this.lastButtonDown = e.Button;

            bool ret = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            // The item is told after the base handler has done its capture and label-editor work.
            this.Item.DoMouseDown(e);

            return ret;
        }

        #endregion // OnMouseDown

        #region OnMouseUp

        /// <summary>
        /// Processes mouse up event on an element.
        /// </summary>
        /// <param name="e">A MouseEventArgs object containing information about the event.</param>
        /// <returns>True if event has been handled, false otherwise. If the event has been processed, it will not be processed any further.</returns>
        protected override bool OnMouseUp(MouseEventArgs e)
        {
            // Right-click opens the item context menu and consumes the event at run time only, so
            // the designer keeps its own right-click handling.
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right && this.ExplorerBar.IsDesignMode == false)
            {
                this.ExplorerBar.ShowItemContextMenu(this.Item);
                return true;
            }

            // Left release re-lays out children because pressed items offset their text and image
            // by one pixel.
            if (e.Button == MouseButtons.Left)
            {
                // Set the dirty flag on the child elements so they get
                // repositioned for the released state.
                //
                this.DirtyChildElements(true);
            }

            return base.OnMouseUp(e);
        }

        #endregion // OnMouseUp

        #region OnMouseEnter

        /// <summary>
        /// Called when mouse enters an element. Base class implemnetation displays a ToolTipInfo.
        /// </summary>
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            // Hover changes highlight and shadow state on sibling parts, so the whole item area is
            // re-laid out and repainted, not just this element.
            this.RefreshItemAreaDisplay();
        }

        #endregion // OnMouseEnter

        #region OnMouseLeave
        /// <summary>
        /// Called when mouse leaves an element. Base class implemnetation hides the ToolTipInfo it displayed when mouse has entered.
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            this.RefreshItemAreaDisplay();
    }
    #endregion // OnMouseLeave

        #region Helper functions & Properties

        #region ExplorerBar

        /// <summary>
        /// Provides a reference to the expolorer bar control.
        /// </summary>
        public UltraExplorerBar ExplorerBar
        {
            get
            {
                if (this.Item == null || this.Item.ExplorerBar == null)
                    return null;

                // Null when Control is not an UltraExplorerBar; callers such as DrawsFocusRect
                // guard for this.
                return this.Control as UltraExplorerBar;
            }
        }

        #endregion // ExplorerBar

        #region Group

        /// <summary>
        /// Provides a reference to the group object. 
        /// </summary>
        public UltraExplorerBarGroup Group
        {
            get
            {
                if (this.Item != null)
                    return this.Item.Group;
                return null;
            }
        }

        #endregion // Group

        #region IsMouseOver

        /// <summary>
        /// Returns true if mouse is currently over the element.
        /// </summary>		
        internal bool IsMouseOver
        {
            get
            {
                // Reads the live cursor position rather than event arguments, so it stays right
                // even when no mouse event is being handled.
                Point pt = Control.PointToClient(Cursor.Position);
                return (Rect.Contains(pt));
            }
        }

        #endregion // IsMouseOver

        #region IsLeftMouseButtonDown

        internal bool IsLeftMouseButtonDown
        {
            get
            {
                // Polls the global button state, so a press that started outside this element
                // still counts.
                return (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left;
            }
        }

        #endregion // IsLeftMouseButtonDown

        #region IsMouseDownAndOver

        internal bool IsMouseDownAndOver
        {
            get
            {
                return this.IsLeftMouseButtonDown &&
                    this.IsMouseOver;
            }
        }

        #endregion // IsMouseDownAndOver

        #region ShouldHighlight

        internal bool ShouldHighlight
        {
            get
            {
                // Don't highlight Items and ItemTextArea and ItemImageArea when the ExplorerBar 
                // is in edit mode.
                // 
                if (this.Item.ExplorerBar.IsInEditMode || this.Item.ExplorerBar.isInDragOperation)
                    return false;

                // The entire item highlights only with hot tracking on, whole-item style, and the
                // cursor inside its Rect.
                return this.Item.SettingsResolved.HotTracking &&
                    this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem &&
                    this.IsMouseOver;
            }
        }
        #endregion // ShouldHighlight

        #region IsStateButton

        internal bool IsStateButton
        {
            get
            {
                return this.Item.IsStateButtonStyle;
            }
        }

        #endregion // IsStateButton

        #region ShouldResolveBackgroundAsHotTracking

        internal bool ShouldResolveBackgroundAsHotTracking
        {
            get
            {
                // Must agree with InitAppearance, which passes this flag to the resolver.
                return (this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem) ||
                    (this.Item.CheckedResolved && this.Item.IsHotTracking);
            }
        }

        #endregion // ShouldResolveBackgroundAsHotTracking

        #region ShouldDrawPressed

        internal bool ShouldDrawPressed
        {
            get
            {
                // The ExplorerBar view style and label items never show a pressed look.
                if (this.ExplorerBar.IsViewStyleExplorerBar || this.Item.IsLabelStyle)
                    return false;

                // Don't draw the Item down if the item's click area is not pressed.
                //
                if ( false == this.Item.IsPointInClickArea( ) )
                    return false;
                
				// A drag in progress suppresses the pressed look even while the button is held
				// over the item.
				if ( this.ExplorerBar.IsDragging )
                    return false;

                // Checked items stay drawn pressed without any mouse input.
                return this.Item.CheckedResolved || this.IsMouseDownAndOver;
            }
        }

        #endregion // ShouldDrawPressed

        #region ShouldTextAreaUseAllAvailableSpace

        private bool ShouldTextAreaUseAllAvailableSpace
        {
            get
            {
                EmbeddableEditorBase editor = this.Item.SettingsResolved.Editor;
                EmbeddableEditorButtonBase buttonEditorBase = editor as EmbeddableEditorButtonBase;

                bool buttonEditorHasButtons = null != buttonEditorBase &&
                    (buttonEditorBase.HasButtonsLeft || buttonEditorBase.HasButtonsRight);

                // In these cases the text area takes the full remaining rectangle rather than
                // shrinking to the measured text, leaving room for the editor, its buttons or the
                // ink button.
                return this.Item.IsInEditMode ||
                    this.Item.HasCustomEditor ||
                    this.Item.IsDisplayingInkButton ||
                    buttonEditorHasButtons;
            }
        }
        #endregion // ShouldTextAreaUseAllAvailableSpace

        #region ItemAreaUIElement

        internal ItemAreaInnerUIElement ItemAreaUIElement
        {
            get
            {
                // Null when this element is not under an item area, for example while detached.
                return this.GetAncestor(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement;
            }
        }

        #endregion // ItemAreaUIElement

        #region RefreshItemAreaDisplay

        internal void RefreshItemAreaDisplay()
        {
            ItemAreaInnerUIElement itemAreaElem = this.ItemAreaUIElement;
            if (null != itemAreaElem)
            {
                // false re-marks only the direct children for positioning; Invalidate(true) then
                // repaints them.
                itemAreaElem.DirtyChildElements(false);

                itemAreaElem.Invalidate(true);
            }
        }
        #endregion // RefreshItemAreaDisplay

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements by ajusting their rect.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The previous children are kept so the Get...Element helpers can reuse them instead
            // of allocating new elements on each layout.
            UIElementsCollection oldElements = this.ChildElements;

            // Clearing the collection forces ChildElements to start empty, so only elements added
            // below remain.
            this.childElementsCollection = null;

            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = 
                AppearancePropFlags.FontData
                | AppearancePropFlags.ImageHAlign
                | AppearancePropFlags.ImageVAlign
                | AppearancePropFlags.Image
                | AppearancePropFlags.TextVAlign
                | AppearancePropFlags.TextHAlign;

            this.InitAppearance( ref appData, ref flags );

            // Despite its name this is true for both LargeImages and SmallImages groups; such
            // non-label items show only an image, no text.
            bool showLargeImages = (Item.Group.SettingsResolved.Style == GroupStyle.LargeImages ||
                Item.Group.SettingsResolved.Style == GroupStyle.SmallImages
                ) && (Item.SettingsResolved.Style != ItemStyle.Label);

            if ( showLargeImages )
            {
                this.PositionChildElements_ImagesOnly( oldElements, ref appData );
                return;
            }

            this.PositionChildElements_ImagesWithText( oldElements, ref appData );

            // The spacer between text and image is added last, after both parts are placed.
            if ( this.Item.IsDisplayingImage )
            {
                BetweenTextAndImageUIElement element = this.GetBetweenTextAndImageUIElement(oldElements);
                element.SetRect();
                this.ChildElements.Add(element);
            }
        }
        private void PositionChildElements_ImagesOnly(UIElementsCollection oldElements, ref AppearanceData appData)
        {
            Rectangle rectInsideBorders = this.RectInsideBorders;
            Padding imagePadding = null;

            // Get the image rect size
            if (this.Item.IsDisplayingLargeImages)
                imagePadding = this.ExplorerBar.Metrics.Item.ImagePaddingLarge;
            else
                imagePadding = this.Item.ImagePaddingSmall;

            ItemImageAreaUIElement imageAreaElement =
                this.GetItemImageAreaUIElement(oldElements);

            if (null == imageAreaElement)
                return;

            Size imageSize = this.Item.ImageSize;
            // The image area is the image plus padding on both sides; a 16x16 image with 2-pixel
            // padding all round gives 20x20.
            imageSize.Width += imagePadding.Left + imagePadding.Right;
            imageSize.Height += imagePadding.Top + imagePadding.Bottom;

            // In image-only groups the area sits at the item's top-left with no alignment applied.
            imageAreaElement.Rect = new Rectangle(this.Rect.Left, this.Rect.Top,
                imageSize.Width, imageSize.Height);

            this.ChildElements.Add(imageAreaElement);
        }
        private void PositionChildElements_ImagesWithText(UIElementsCollection oldElements, ref AppearanceData appData)
        {
            Rectangle rectInsideBorders = this.RectInsideBorders;
            Padding imagePadding = null;

            // Get the image rect size
            if (this.Item.IsDisplayingLargeImages)
                imagePadding = this.ExplorerBar.Metrics.Item.ImagePaddingLarge;
            else
                imagePadding = this.Item.ImagePaddingSmall;

            Image image = GetImage(ref appData);
            bool showImageArea = null != image ||
                this.Item.SettingsResolved.ReserveImageSpace;

            // These group styles always reserve the image area, even when there is no image and
            // ReserveImageSpace is off.
            if (this.Item.Group.SettingsResolved.Style == GroupStyle.LargeImages ||
                this.Item.Group.SettingsResolved.Style == GroupStyle.SmallImages ||
                this.Item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow)
                showImageArea = true;

            ItemImageAreaUIElement imageAreaElement = null;
            if (showImageArea)
            {
                imageAreaElement =
                    this.GetItemImageAreaUIElement(oldElements);

                if (null == imageAreaElement)
                    return;

                Size imageSize = this.Item.ImageSize;
                imageSize.Width += imagePadding.Left + imagePadding.Right;
                imageSize.Height += imagePadding.Top + imagePadding.Bottom;

                // Get the image alignment
                this.SizeAndPositionImageAreaElement(imageAreaElement,
                    ref appData, imagePadding);

                this.ChildElements.Add(imageAreaElement);
            }

            // Make sure text area and images show up next to each other
            UIElement textAreaElement =
                this.GetItemTextAreaUIElement(oldElements);

            bool textIsBelowImage = this.Item.Group.SettingsResolved.Style ==
                GroupStyle.LargeImagesWithTextBelow;

            this.PositionTextAreaElement(textAreaElement, ref appData, ref imageAreaElement, textIsBelowImage);

            this.ChildElements.Add(textAreaElement);
        }

        /// <summary>
        /// Sizes and positions the element.
        /// </summary>
        /// <param name="imageAreaElement"></param>
        /// <param name="imagePadding"></param>
        /// <param name="appData"></param>
        private void SizeAndPositionImageAreaElement(
            ItemImageAreaUIElement imageAreaElement,
            ref AppearanceData appData,
            Padding imagePadding)
        {
            if (null == imageAreaElement)
                return;

            Rectangle rectInsideBorders = this.RectInsideBorders;

            Size imageSize = this.Item.ImageSize;
            imageSize.Width += imagePadding.Left + imagePadding.Right;
            imageSize.Height += imagePadding.Top + imagePadding.Bottom;

            // Get the image alignment
            Rectangle rect = this.Rect;
            int x = rect.Left;
            if (appData.ImageHAlign == HAlign.Center)
                x = rect.Left + rect.Width / 2 - imageSize.Width / 2;
            else if (appData.ImageHAlign == HAlign.Right)
                x = rect.Right - imageSize.Width;

            int y = rect.Top;
            if (appData.ImageVAlign == VAlign.Middle)
                y = rect.Top + rect.Height / 2 - imageSize.Height / 2;
            else if (appData.ImageVAlign == VAlign.Bottom)
                y = rect.Bottom - imageSize.Height;

            // The element is always the padded image size; unrecognised alignments fall back to
            // the top or left edge.
            imageAreaElement.Rect = new Rectangle(x, y, imageSize.Width, imageSize.Height);
        }

        /// <summary>
        /// Gets or creates an image area ui element.
        /// </summary>
        /// <param name="oldElements"></param>
        /// <returns></returns>
        private ItemImageAreaUIElement GetItemImageAreaUIElement(UIElementsCollection oldElements)
        {
            // See if there is an existing ItemImageAreaUIElement that can be re-used
            ItemImageAreaUIElement newElement =
                UIElement.ExtractExistingElement(oldElements, typeof(ItemImageAreaUIElement), true)
                as ItemImageAreaUIElement;

            if (null == newElement)
                newElement = new ItemImageAreaUIElement(this);

            // Reused elements are refreshed too, so a change to the item's Enabled setting reaches
            // old children.
            newElement.Enabled = this.Item.SettingsResolved.Enabled;
            return newElement;
        }

        /// <summary>
        /// Gets or creates an item text area ui element.
        /// </summary>
        /// <param name="oldElements"></param>
        /// <returns></returns>
        private ItemTextAreaUIElement GetItemTextAreaUIElement(UIElementsCollection oldElements)
        {
            // See if there is an existing ItemTextAreaUIElement that can be re-used
            ItemTextAreaUIElement newElement =
                UIElement.ExtractExistingElement(oldElements, typeof(ItemTextAreaUIElement), true)
                as ItemTextAreaUIElement;

            if (null == newElement)
                newElement = new ItemTextAreaUIElement(this);

            newElement.Enabled = this.Item.SettingsResolved.Enabled;
            return newElement;
        }

        /// <summary>
        /// Gets or creates an BetweenTextAndImageUIElement.
        /// </summary>
        /// <param name="oldElements"></param>
        /// <returns></returns>
        private BetweenTextAndImageUIElement GetBetweenTextAndImageUIElement(UIElementsCollection oldElements)
        {
            // See if there is an existing BetweenTextAndImageUIElement that can be re-used
            BetweenTextAndImageUIElement newElement =
                UIElement.ExtractExistingElement(oldElements, typeof(BetweenTextAndImageUIElement), true)
                as BetweenTextAndImageUIElement;

            if (null == newElement)
                newElement = new BetweenTextAndImageUIElement(this);

            return newElement;
        }

        /// <summary>
        /// Sizes and positions the text area element.
        /// </summary>
        /// <param name="textAreaElement"></param>
        /// <param name="appData"></param>
        /// <param name="imageAreaElement"></param>
        /// <param name="textIsBelowImage"></param>
        private void PositionTextAreaElement(UIElement textAreaElement,
            ref AppearanceData appData,
            ref ItemImageAreaUIElement imageAreaElement,
            bool textIsBelowImage)
        {
            // Get the remainder of the space.

            // Start with the Rect and the TextPadding in the metrics
            Rectangle textArea = UltraExplorerBarUtility.RectMinusPadding(
                this.Rect, this.ExplorerBar.Metrics.Item.TextPadding);

            // The image area's presence is taken from the caller's element rather than recomputed.
            bool showImageArea = null != imageAreaElement;

            // Adjust for the actual size of the image area
            int imageAreaWidth = showImageArea ? imageAreaElement.Rect.Width : 0;
            int itemAreaWidth = this.Item.Group.ItemAreaWidth;
            int availableWidthForText = UltraExplorerBarUtility.GetWidthAvailableForItemText(this.Item, ref appData);
            int extraSpacing = 0;

            if (showImageArea)
            {
                if (appData.ImageHAlign != HAlign.Center)
                {
                    // The gap after the image uses the padding side matching the alignment;
                    // centred images add no gap.
                    extraSpacing = appData.ImageHAlign == HAlign.Left ?
                        this.ExplorerBar.Metrics.Item.PaddingBetweenTextAndImage.Left :
                        this.ExplorerBar.Metrics.Item.PaddingBetweenTextAndImage.Right;
                }
            }

            // With text below the image, the image takes no horizontal space from the text.
            int leftSpacing = textIsBelowImage ? 0 : imageAreaWidth + extraSpacing;
            // Text is shifted right only for left-aligned images; for other alignments it keeps
            // the full width.
            if (appData.ImageHAlign == HAlign.Left)
                textArea = new Rectangle(textArea.Left + leftSpacing, textArea.Top,
                    textArea.Width - leftSpacing, textArea.Height);

            int topSpacing;

            if (textIsBelowImage)
            {
                topSpacing = showImageArea ? imageAreaElement.Rect.Height : 0;
                // Text below the image starts under the image height plus the top gap; with no
                // image only the gap is applied.
                topSpacing += this.ExplorerBar.Metrics.Item.PaddingBetweenTextAndImage.Top;

                textArea = new Rectangle(
                    textArea.Left,
                    textArea.Top + topSpacing,
                    textArea.Width,
                    textArea.Height - topSpacing);
            }

            textAreaElement.Rect = new Rectangle(textArea.Left, textArea.Top, textArea.Width, textArea.Height);

            Size textSize;
            if (false == this.ShouldTextAreaUseAllAvailableSpace)
            {
                textSize = UltraExplorerBarUtility.GetSingleLineItemTextSize(this.Item, ref appData);
                // Two extra pixels are added to the measured single-line width before comparing it
                // with the available width.
                textSize.Width += 2;

                // Text that fits on one line is shrunk to its own size and then moved to match the
                // text alignment.
                if (textSize.Width < availableWidthForText)
                {
                    int sideSpacing = availableWidthForText - textSize.Width;

                    textAreaElement.Rect = new Rectangle(textArea.Left, textArea.Top,
                        textSize.Width, textSize.Height);

                    // Justify the text because its all in one line
                    this.AdjustPositionForTextAlignment(textArea, ref textAreaElement, ref appData, textIsBelowImage);
                }
                else
                {
                    // Text that does not fit keeps the full area, which AdjustForMaxLines may
                    // narrow in height.
                    this.AdjustForMaxLines(ref textAreaElement, textIsBelowImage);
                }

                // Adjust for pressed
                if (this.ExplorerBar.IsViewStyleOffice2000 && this.ShouldDrawPressed)
                {
                    if (this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem ||
                        this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightText)
                    {
                        textAreaElement.Rect = new Rectangle(textAreaElement.Rect.Left + 1,
                            textAreaElement.Rect.Top + 1,
                            textAreaElement.Rect.Width,
                            textAreaElement.Rect.Height);
                    }
                }
            }
        }
        private void AdjustPositionForTextAlignment(Rectangle textArea, ref UIElement textAreaElement, ref AppearanceData appData, bool textIsBelowImage)
        {
            // Top-left is already the default position, so no spacing needs computing.
            if (appData.TextHAlign == HAlign.Left && appData.TextVAlign == VAlign.Top)
                return;

            int rightSpacing = textArea.Width - textAreaElement.Rect.Width;
            int bottomSpacing = textArea.Height - textAreaElement.Rect.Height;

            int x = textAreaElement.Rect.Left;
            int y = textAreaElement.Rect.Top;

            if (appData.TextHAlign == HAlign.Right)
                x += rightSpacing;
            else if (appData.TextHAlign == HAlign.Center)
                x += rightSpacing / 2;

            // Bottom alignment is ignored when text sits below the image, so the text stays right
            // under it.
            if (appData.TextVAlign == VAlign.Bottom && textIsBelowImage == false)
                y += bottomSpacing;
            else if (appData.TextVAlign == VAlign.Middle)
                y += bottomSpacing / 2;

            textAreaElement.Rect = new Rectangle(x, y,
                textAreaElement.Rect.Width, textAreaElement.Rect.Height);
        }

        private void AdjustForMaxLines(ref UIElement textAreaElement, bool textIsBelowImage)
        {
            int maxLines = this.Item.SettingsResolved.MaxLines;

            // A limit below one line needs no change.
            if (maxLines < 1)
                return;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags =
				AppearancePropFlags.FontData |
				AppearancePropFlags.TextHAlign |
				AppearancePropFlags.TextVAlign;

			this.InitAppearance(ref appearance, ref flags);

			Font itemFont = this.ExplorerBar.Font;
			Font myFont = null;
            if (appearance.HasFontData)
            {
                // The control font is used unless the appearance supplies font data; a font built
                // here is disposed after measuring.
                myFont = appearance.CreateFont(itemFont);
                if (myFont != null)
                    itemFont = myFont;
            }

            Graphics g = DrawUtility.GetCachedGraphics(this.ExplorerBar);
            // The width is measured as one unbroken line; the caller compares it with the area
            // width to see whether the text wraps.
            Size textSize = g.MeasureString(this.Item.Text, itemFont).ToSize();

            DrawUtility.ReleaseCachedGraphics(g);
			if (myFont != null)
			{
				myFont.Dispose();
			}

            // Text that fits the width keeps the full area height.
            if (textSize.Width < textAreaElement.Rect.Width)
                return;

            int height = textSize.Height;
            // The block height is one measured line times MaxLines; a 15-pixel line with MaxLines
            // 3 gives 45.
            height *= maxLines;

            // The area only shrinks here, never grows; a taller block keeps the existing
            // rectangle.
            if (textAreaElement.Rect.Height > height)
            {
                int verticalShift = 0;

                if (appearance.TextVAlign == VAlign.Middle)
                    verticalShift = (textAreaElement.Rect.Height - height) / 2;
                else if (appearance.TextVAlign == VAlign.Bottom && textIsBelowImage == false)
                    verticalShift = (textAreaElement.Rect.Height - height);
                    
                textAreaElement.Rect = new Rectangle(
                    textAreaElement.Rect.Left,
                    textAreaElement.Rect.Top + verticalShift,
                    textAreaElement.Rect.Width,
                    height);
            }
        }

        internal Image GetImage(ref AppearanceData appData)
        {
            Image image = null;

            // An appearance image is looked up in the image list matching the current image size;
            // otherwise the default image is used if enabled, else null.
            if (appData.Image != null)
                image = appData.GetImage(this.ImageList);
            else if (this.Item.SettingsResolved.UseDefaultImage)
                image = this.Item.ExplorerBar.GetDefaultItemImage(this.Item);

            return image;
        }
        internal ImageList ImageList
        {
            get
            {
                // Large image list when displaying large images, otherwise the small list.
                if (this.Item.IsDisplayingLargeImages)
                    return this.Item.ExplorerBar.ImageListLarge;
                else
                    return this.Item.ExplorerBar.ImageListSmall;
            }
        }

        #endregion // PositionChildElements

        #endregion // Helper functions & Properties
    }
}
