using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    #region MonthHeaderAreaUIElement Class

    /// <summary>
    /// The header area for a month in a UltraMonthViewMulti
    /// </summary>
    public class MonthHeaderAreaUIElement : HeaderUIElementBase
    {
        private UltraMonthViewMultiBase monthViewMulti = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="MonthHeaderAreaUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public MonthHeaderAreaUIElement(UIElement parent)
            : base(parent, false, false)
        {
            this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
        }

        #region BorderStyle

        /// <summary>
        /// Determines the border style to use for this element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // do border resolution
                return this.monthViewMulti.BorderStyleMonthHeaderResolved;
            }
        }
        #endregion //BorderStyle	

        #region VisibleMonth
        private VisibleMonth VisibleMonth
        {
            get
            {
                return this.GetContext(typeof(VisibleMonth), true) as VisibleMonth;
            }
        }
        #endregion //VisibleMonth

        #region DrawTheme
        /// <summary>
        /// Invoked to allow the control element to draw its theme. True should be returned of the method if the theme was not drawn. 
        /// </summary>
        /// <param name="drawParams"></param>
        /// <returns>False if themes are not used for the current view style.</returns>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            // the month header doesn't use themes in office 2003 mode
            if (this.monthViewMulti.CalendarLook.ViewStyle == ViewStyle.Office2003)
                return false;

            return base.DrawTheme(ref drawParams);
        }
        #endregion // DrawTheme

        #region InitAppearance

        /// <summary>
        /// Invoked by the control element to set the appearance.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The final false argument is passed on to the header appearance resolution; its
            // meaning belongs to the callee.
            this.monthViewMulti.ResolveMonthHeaderAppearance(this.VisibleMonth, ref appearance, ref requestedProps, false);
        }
        #endregion //InitAppearance	

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = this.ChildElements;

            // reset the array of child elements
            //
            this.childElementsCollection = null;

            VisibleMonth visibleMonth = this.VisibleMonth;

            // Without a month in the context there is nothing to lay out, and the header is left
            // with no children.
            if (visibleMonth == null)
                return;

            Size monthDimensions = this.monthViewMulti.MonthDimensionsResolved;

            UltraMonthViewMultiBase.MetricInfo info = this.monthViewMulti.MonthSizeInfo;


            int xPadding = info.MonthHeaderPadding.Width;
            int yPadding = info.MonthHeaderPadding.Height;

            Rectangle area = this.RectInsideBorders;
            area.Inflate(-xPadding, -yPadding);

            // reduce the width of the area if drawing the scroll button
            if (this.monthViewMulti.ScrollButtonsVisible)
            {
                // set the scroll button size to be square to the smaller dimension of our area
                int squareSize = Math.Min(area.Height, area.Width);

                Size buttonSize = new Size(squareSize, squareSize);

                // reduce the width of the area if drawing the scroll button
                if (visibleMonth.Col == 0 && visibleMonth.Row == 0)
                {
                    // The top-left month has its button on the left, so the caption is shifted
                    // right as well as narrowed.
                    area.Width -= squareSize;
                    area.Offset(squareSize, 0);
                }

                // reduce the width of the area if drawing the scroll button
                if (visibleMonth.Row == 0 && visibleMonth.Col == monthDimensions.Width - 1)
                    area.Width -= squareSize;
            }


            // extract the appearance
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.AllRender;
            // The appearance is resolved here only to find the image and the alignment for the
            // caption.
            this.InitAppearance(ref appearance, ref flags);

            // If we have an image, draw it	
            if (appearance.Image is Image && appearance.Image != null)
            {
                ImageUIElement element = (ImageUIElement)ExtractExistingElement(oldElements, typeof(ImageUIElement), true);

                Image image = appearance.Image as Image;

                if (element == null)
                    element = new ImageUIElement(this, image);
                else
                    element.Image = image;

                // The incoming image might be bigger than the area of the element
                // Align it the same way the text is aligned
                Rectangle textRect = area;

                GraphicsUnit unit = GraphicsUnit.Pixel;
                // The image bounds are measured in pixels and rounded up, then aligned inside the
                // caption area using the image alignment settings.
                Rectangle imgBounds = Rectangle.Ceiling(image.GetBounds(ref unit));
                DrawUtility.AdjustHAlign(appearance.ImageHAlign, ref imgBounds, textRect);
                DrawUtility.AdjustVAlign(appearance.ImageVAlign, ref imgBounds, textRect);

                element.Rect = imgBounds;
                this.ChildElements.Add(element);
            }

            // This indexes MonthsOfYear by the month number directly, so that collection's
            // indexing has to agree with the month numbers used here.
            string caption = this.monthViewMulti.GetMonthCaption(
                this.monthViewMulti.CalendarInfo.MonthsOfYear[visibleMonth.Month.MonthNumber], 
                visibleMonth.Month.Year.YearNumber);

            TextUIElement textElement = (TextUIElement)ExtractExistingElement(oldElements, typeof(TextUIElement), true);

            if (textElement == null)
            {
                textElement = new TextUIElement(this, caption);
            }
            else
            {
                textElement.Text = caption;
            }

            textElement.TextHAlign = appearance.TextHAlign;
            textElement.TextVAlign = appearance.TextVAlign;

            textElement.Rect = area;
            this.ChildElements.Add(textElement);
        }
        #endregion //PositionChildElements	

        #region OnMouseDown
        
        /// <summary>
        /// Called when a mouse is pressed within this element.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="adjustableArea"></param>
        /// <param name="captureMouseForElement"></param>
        /// <returns>True if the mouse down was handled.</returns>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // do the default processing if the popup isn't allowed
            if ( this.monthViewMulti.AllowMonthPopup == false ||
                 (e.Button & MouseButtons.Right) != MouseButtons.Right)
            {	
                return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
            }

            // display the popup when the right mouse button is pressed within the element.
            UltraMonthViewMultiBase.MetricInfo info = this.monthViewMulti.MonthSizeInfo;
            Size buttonSize = info.ScrollButtonSize;
            Rectangle rect = this.RectInsideBorders;

            // if the point is within the rect of the elements, eat this mouse down
            if (e.X > (rect.X + buttonSize.Width) && e.X < (rect.Right - buttonSize.Width))
            {
                this.monthViewMulti.ShowMonthPopup(this.VisibleMonth, this);
                return true;
            }

            // otherwise we will pass it onto the annotations below
            return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Invoked to draw the children of this element.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawChildElements(ref UIElementDrawParams drawParams)
        {
            if (this.monthViewMulti.OverrideFontSettings)
            {
                // The font override is applied to the draw appearance before the children draw, so
                // the caption picks it up.
                { AppearanceData fontOverride = drawParams.AppearanceData; this.monthViewMulti.InitializeFontOverride( ref fontOverride ); drawParams.AppearanceData = fontOverride; }
            }

            base.DrawChildElements(ref drawParams);
        }
        #endregion //OnMouseDown
    }
    #endregion // MonthHeaderAreaUIElement Class
}
