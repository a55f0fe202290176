using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Describes a UIElement that draws the side strip of a popup menu.
	/// </summary>
	/// <seealso cref="UIElement"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.PopupMenuSideStripUIElement"/>
	public class PopupMenuSideStripUIElement : UIElement
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The UIElement containing this element.</param>
        public PopupMenuSideStripUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion //Constructors

        #region Base Class Overrides

        #region DrawBorders

        /// <summary>
        /// Draws the element's borders.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams zero, used to draw the element.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // We don't need any borders on this element. They will be drawn by the popup control itself
        }

        #endregion //DrawBorders

        #region InitAppearance

        /// <summary>
        /// Resolves the PopupMenuSideStripUIElement's AppearanceData.
        /// </summary>
        /// <param name="appearance">The AppearanceData struct to be resolved.</param>
        /// <param name="requestedProps">The properties that are requested to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The side strip's text, image and alignments all come from the menu agent's side
            // strip appearance.
            this.MenuAgent.ResolveSideStripAppearance(ref appearance, ref requestedProps);
        }
        #endregion // InitAppearance

        #endregion //Base Class Overrides

        #region Properties

        #region MenuAgent (Internal for Infragistics use only)

        internal MenuAgentBase MenuAgent
        {
            get { return this.PopupControl.MenuAgent; }
        }

        #endregion //MenuAgent

        #region PopupControl (Internal for Infragistics use only)

        internal PopupControlBase PopupControl
        {
            get { return (PopupControlBase)this.Control; }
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

        #region PositionChildElements

        /// <summary>
        /// Positions the PopupMenuSideStripUIElement's child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            Rectangle imageRect = new Rectangle(0,0,0,0);
            Rectangle textRect = new Rectangle(0, 0, 0, 0);

            // The padding is applied on the aligned side of the image and again between the image
            // and the text.
            int padding = this.MenuAgent.SideStripImagePadding;
            UIElementsCollection oldElements = this.ChildElements;
            // Children are rebuilt on every layout, reusing old elements by type.
            this.childElementsCollection = null;

            TextUIElement textElement = null;
            ImageUIElement imageElement = null;

            // Determine where we are going to draw the image and where we are going to draw the text.
            //
            AppearanceData data = new AppearanceData();
            AppearancePropFlags requestedData = (AppearancePropFlags)0x3e001f8L;

            this.InitAppearance(ref data, ref requestedData);


            // First add the text element.
            //
            textElement = (TextUIElement)ExtractExistingElement(oldElements, typeof(TextUIElement), true);
            if (textElement == null)
            {
                textElement = new TextUIElement(this, this.MenuAgent.SideStripText);
            }
            else
            {
                textElement.Text = this.MenuAgent.SideStripText;
            }

            // The strip is tall and narrow, so the text is set vertical and rotated to run along
            // it.
            textElement.Vertical = true;
            textElement.Rotated = true;

            Image image = null;
            // Determine if we need an image.
            //
            if (data.Image != null)
            {
                // If the appearance names an image that the image list cannot supply, the strip
                // shows text only.
                image = data.GetImage(this.MenuAgent.ImageList);

                if (image != null)
                {
                    imageElement = (ImageUIElement)ExtractExistingElement(oldElements, typeof(ImageUIElement), true);
                    if (imageElement == null)
                    {
                        imageElement = new ImageUIElement(this, image);
                    }
                    else
                    {
                        imageElement.Image = image;
                    }
                    // Image colors are remapped to transparency through the manager's table for
                    // this image.
                    imageElement.ColorMaps = this.ToolbarsManager.GetTransparentColorMapTable(data.Image, false);
                }
            }

            // Set the rect for the image and text.
            textRect = this.RectInsideBorders;

            if (image != null)
            {
                imageRect = this.RectInsideBorders;
                // The image is clipped to the strip. An image larger than the strip is given a
                // rectangle that fits inside it.
                imageRect.Width = Math.Min(image.Width, this.RectInsideBorders.Width);
                imageRect.Height = Math.Min(image.Height, this.RectInsideBorders.Height);

                int textOffset = 0;
                switch (data.ImageVAlign)
                {
                    // first, handle the image vertical alignment
                    case VAlign.Top:
                        imageRect.Offset(0, padding);

                        //  if image and the text are to be displayed in the same area, offset it
                        if (data.TextVAlign == VAlign.Top)
                        {
                            textOffset = imageRect.Bottom + padding - textRect.Top;
                            textRect.Y += textOffset;
                            textRect.Height -= textOffset;
                        }
                        break;

                    case VAlign.Middle:
                        // Centering happens only when the image is shorter than the strip.
                        // Otherwise it stays at the top, already clipped.
                        if (image.Height < this.RectInsideBorders.Height)
                        {
                            imageRect.Y = imageRect.Y + ((this.RectInsideBorders.Height - image.Height) / 2);
                        }
                        break;

                    case VAlign.Bottom:
                    // Any other alignment value is treated as bottom. The image sits one padding
                    // above the bottom.
                    default:
                        imageRect.Y = this.RectInsideBorders.Bottom - imageRect.Height - padding;

                        // if image and the text are to be displayed in the same area, offset it
                        if (data.TextVAlign == VAlign.Bottom)
                        {
                            // Bottom-aligned text is shortened so that it ends one padding above
                            // the image, and its top stays where it was.
                            textOffset = textRect.Bottom - imageRect.Top + padding;
                            textRect.Height -= textOffset;
                        }
                        break;
                }

                switch (data.ImageHAlign)
                {
                    // first, handle the image horizontal alignment
                    case HAlign.Left:
                        imageRect.Offset(padding, 0);

                        break;

                    // Default is treated as centered horizontally.
                    case HAlign.Default:
                    case HAlign.Center:
                        if (image.Width < this.RectInsideBorders.Width)
                        {
                            imageRect.X = imageRect.X + ((this.RectInsideBorders.Width - image.Width) / 2);
                        }
                        break;

                    case HAlign.Right:
                        imageRect.X = this.RectInsideBorders.Right - (imageRect.Width + padding);
                        break;
                }
            }



            // The text is added before the image, so the image is the later child of the two.
            textElement.Rect = textRect;
            if (imageElement != null)
            {
                imageElement.Rect = imageRect;
            }


            // Add them both.
            //
            this.ChildElements.Add(textElement);
            if (imageElement != null)
            {
                this.ChildElements.Add(imageElement);
            }

        }
        #endregion // PositionChildElements

        #endregion //Methods
    }
}
