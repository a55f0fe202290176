using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// A UIElement for displaying ExplorerBarItem's Image.
    /// </summary>
    public class ItemImageAreaUIElement : UIElement
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ItemImageAreaUIElement(ItemUIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Provides a reference to the item of the parent element.
        /// </summary>
        public UltraExplorerBarItem Item
        {
            get
            {
                ItemUIElement itemUIElem =
                    this.parentElement as ItemUIElement;
                // Assumes the parent is always an ItemUIElement, as the constructor requires.
                return itemUIElem.Item;
            }
        }

        #region DrawBackColor

        /// <summary>
        /// Draws the element's back color.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Checked items leave the back colour to the parent so it is not drawn twice.
            if (this.Item.CheckedResolved)
                return;

            // Fills only under image-only hot tracking while the mouse is over the item.
            if (false == this.Item.IsHotTracking ||
                this.Item.SettingsResolved.HotTrackStyle !=
                ItemHotTrackStyle.HighlightImage)
                return;

            base.DrawBackColor(ref drawParams);
        }

        #endregion // DrawBackColor

        #region DrawImageBackground

        /// <summary>
        /// Draw the background image.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // Left empty so the background image is drawn once by the parent, not again over the
            // image.
            return;
        }

        #endregion // DrawImageBackground

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements by ajusting their rect.
        /// </summary>
        protected override void PositionChildElements()
        {
            Rectangle rectInsideBorders = this.RectInsideBorders;

            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;


            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags =
                AppearancePropFlags.Image |
                AppearancePropFlags.ImageVAlign |
                AppearancePropFlags.ImageHAlign;

            this.InitAppearance(ref appData, ref flags);

            Padding imagePadding = null;

            // Get the image rect size
            if (this.Item.IsDisplayingLargeImages)
                imagePadding = this.Item.ExplorerBar.Metrics.Item.ImagePaddingLarge;
            else
                imagePadding = this.Item.ImagePaddingSmall;
            
            // Uses the same image lookup as the parent's layout, so the area and the image agree.
            Image image = this.ItemUIElement.GetImage(ref appData);
            ImageUIElement imageElement = this.GetImageUIElement(oldElements, image);
            // We need to update the image element every time
            // If there's no image. the imageElement will be null

            if (null == imageElement)
                return;

            this.InitializeImageUIElement(imageElement, ref appData);
            this.ChildElements.Add(imageElement);

        }

        /// <summary>
        /// Initializes the image element.
        /// </summary>
        /// <param name="imageElement"></param>
        private void InitializeImageUIElement(ImageUIElement imageElement, ref AppearanceData appData)
        {
            Rectangle rectInsideBorders = this.RectInsideBorders;
            Padding imagePadding = null;

            // Get the image rect size
            if (this.Item.IsDisplayingLargeImages)
                imagePadding = this.Item.ExplorerBar.Metrics.Item.ImagePaddingLarge;
            else
                imagePadding = this.Item.ImagePaddingSmall;

            int imageWidth = this.Item.ImageSize.Width;
            int imageHeight = this.Item.ImageSize.Height;
			

            // Apply transparent color
            Color color = this.Item.ExplorerBar.ImageTransparentColor;
            UltraExplorerBarUtility.ApplyTransparentColor(imageElement, color);

            // The image is marked scaled when its rectangle differs from the item's configured
            // ImageSize.
            if (imageElement.ImageRect.Size == this.Item.ImageSize)
                imageElement.Scaled = false;
            else
                imageElement.Scaled = true;

            imageElement.Enabled = this.Item.SettingsResolved.Enabled;
            imageElement.Shadowed = this.ShouldShadowImage;
            // XP style always reserves room for the hover shadow, even when none is shown.
            imageElement.ReserveShadowSpace = 
                this.Item.ExplorerBar.IsViewStyleXP ? true : false;

            // Calculate mouse down extra spacing for offset
            int mouseDownExtra = 0;
            // Office2000 press offset, matching the 1-pixel text shift in ItemUIElement.
            if (this.Item.ExplorerBar.IsViewStyleOffice2000 &&
                this.ItemUIElement.ShouldDrawPressed)
                mouseDownExtra = 1;

            // Center the image rect
            Size locationOffset = new Size(
                this.Rect.Width / 2 - imageWidth / 2,
                this.Rect.Height / 2 - imageHeight / 2);

            // Add two pixels for shadow space
            int shadowSpacing = 0;
            if (imageElement.ReserveShadowSpace)
                shadowSpacing = 2;

            imageElement.Rect = new Rectangle(
                this.Rect.Left + locationOffset.Width + mouseDownExtra,
                this.Rect.Top + locationOffset.Height + mouseDownExtra,
                imageWidth + shadowSpacing,
                imageHeight + shadowSpacing);
        }

        /// <summary>
        /// Returns an existing image ui element if there is one.
        /// </summary>
        /// <param name="oldElements"></param>
        /// <returns></returns>
        private ImageUIElement GetImageUIElement(UIElementsCollection oldElements, Image image)
        {
            // Make sure this element has an image to display
            if (null == image)
                return null;

            // See if there is an existing ImageUIElement that can be re-used
            ImageUIElement imageElement =
                UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true)
                as ImageUIElement;

            if (null == imageElement)
                imageElement = new ImageUIElement(this, image);
            else
            {
                // A reused element is reset to the new image, enabled and cleared of colour maps
                // before InitializeImageUIElement sets its state again.
                imageElement.Image = image;
                imageElement.Enabled = true;
                imageElement.ColorMaps = null;
            }

            return imageElement;
        }
        #endregion // PositionChildElements

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance.
        /// </summary>
        /// <param name="appearance">A point to the appearance used to format the text.</param>
        /// <param name="requestedProps">The properties requested in the appearance.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.Item == null || this.Item.ExplorerBar == null)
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
        #endregion // InitAppearance

        #region BorderStyle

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
                return this.Item.BorderStyleItemImageArea;
            }
        }

        #endregion // BorderStyle

        #region Helper functions & Properties

        internal bool ShouldResolveBackgroundAsHotTracking
        {
            get
            {
                // Background is resolved as hot only under the image-only hot-track style.
                return (this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightImage);
            }
        }

        #endregion // Helper functions & Properties

        #region OnMouseEnter

        /// <summary>
        /// Called when mouse enters an element. Base class implemnetation displays a ToolTipInfo.
        /// </summary>
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            this.ItemUIElement.RefreshItemAreaDisplay();
        }

        #endregion // OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Called when mouse leaves an element. Base class implemnetation hides the ToolTipInfo it displayed when mouse has entered.
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            this.ItemUIElement.RefreshItemAreaDisplay();
        }

        #endregion // OnMouseLeave

        #region Helper Properties

        internal ItemUIElement ItemUIElement
        {
            get
            {
                return this.parentElement as ItemUIElement;
            }
        }

        #region ShouldShadowImage

        internal bool ShouldShadowImage
        {
            get
            {
                // XP drops the shadow while the item is pressed, so the image looks pushed in.
                return this.Enabled &&
                    this.Item.ExplorerBar.IsViewStyleXP &&
                    this.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.NoHighlight &&
                    this.Item.IsHotTracking &&
                    ! this.ItemUIElement.ShouldDrawPressed;
            }
        }

        #endregion // ShouldShadowImage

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

                ItemUIElement itemUIElem = this.parentElement as ItemUIElement;

                return this.Item.SettingsResolved.HotTracking &&
                    this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightImage &&
                    itemUIElem.IsMouseOver;
            }
        }
        #endregion // ShouldHighlight

        #region IsMouseOver

        internal bool IsMouseOver
        {
            get
            {
                Point pt = Control.PointToClient(Cursor.Position);
                return (Rect.Contains(pt));
            }
        }
        #endregion // IsMouseOver

        #region IsMouseDown

        internal bool IsMouseDown
        {
            get
            {
                return (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left;
            }
        }
        #endregion // IsMouseDown

        #endregion // Helper Properties
    }
}
