/*
 * Draws an item separator as a one-pixel line through the middle of the element's rectangle, in
 * the item's resolved fore color. The line is vertical or horizontal depending on the item's
 * resolved SeparatorStyle. DrawForeground asks InitAppearance for the fore color only, and
 * InitAppearance resolves the item's appearance with every state flag false except large images.
 * In the Office2000 and Office2003 view styles a second shadow line is drawn one pixel over,
 * unless the control is in flat mode. The image background is never drawn.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// A UIElement that draws an item separator line.
    /// </summary>
    public class SeparatorUIElement : ItemUIElementBase
    {
        /// <summary>
        /// Pixels trimmed from the line ends; the Office2003 view style uses zero instead.
        /// </summary>
        private static readonly int LINE_PADDING = 2;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SeparatorUIElement(ItemAreaInnerUIElement parent, UltraExplorerBarItem item)
            : base(parent, item)
        {
            this.InitializeElement(item);
        }


        #region DrawImageBackground

        /// <summary>
        /// Draw the background image.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            return;
        }

        #endregion // DrawImageBackground

        #region DrawForeground

        /// <summary>
        /// Draws a UIElement's foreground.
        /// </summary>
        /// <param name="drawParams">A UIElementDrawParams structure.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.ForeColor;

            this.InitAppearance(ref appData, ref flags);

            Pen p = Utilities.CreatePen(appData.ForeColor);
            Point startPoint = new Point(0, 0);
            Point endPoint = new Point(0, 0);
            
            bool isOffice2003 = this.Item.ExplorerBar.IsViewStyleOffice2003;

            int linePadding = isOffice2003 ? 0 : LINE_PADDING;

            if (this.Item.SettingsResolved.SeparatorStyle == SeparatorStyle.Vertical)
            {
                // The vertical line sits at the horizontal center: Left 10 and Width 7 give x 13.
                // It runs from Top plus the padding to Bottom minus the padding.
                startPoint = new Point(this.Rect.Left + this.Rect.Width / 2, this.Rect.Top + linePadding);
                endPoint = new Point(this.Rect.Left + this.Rect.Width / 2, this.Rect.Bottom - linePadding);
            }
            else
            {
                startPoint = new Point(this.Rect.Left + linePadding, this.Rect.Top + this.Rect.Height / 2);
                // Only the start of the horizontal line is inset by the padding; its end is Right
                // - 1, the last pixel column inside the rectangle.
                endPoint = new Point(this.Rect.Right - 1, this.Rect.Top + this.Rect.Height / 2);
            }

            drawParams.Graphics.DrawLine(p, startPoint, endPoint);
            p.Dispose();

            // If the control is not an UltraControlBase, baseControl is null and the shadow check
            // below skips the shadow.
            UltraControlBase baseControl = this.Control as UltraControlBase;

            // Draw a second line next to the first one as a shadow.
            Pen shadowPen;
            if (this.Item.ExplorerBar.IsViewStyleOffice2000 || isOffice2003)
            {
                // Do not draw the shadow if we are using a flatmode.
                if (baseControl != null && !baseControl.FlatMode)
                {
                    // Office2003 draws the shadow in the same fore color, and Office2000 draws it
                    // in SystemColors.ControlLightLight. The shadow is offset one pixel right for
                    // a vertical line or one pixel down for a horizontal one.
                    shadowPen = Utilities.CreatePen(isOffice2003 ? appData.ForeColor : SystemColors.ControlLightLight);
                    if (this.Item.SettingsResolved.SeparatorStyle == SeparatorStyle.Vertical)
                    {
                        startPoint = new Point(this.Rect.Left + this.Rect.Width / 2 + 1, this.Rect.Top + linePadding);
                        endPoint = new Point(this.Rect.Left + this.Rect.Width / 2 + 1, this.Rect.Bottom - linePadding);
                    }
                    else
                    {
                        startPoint = new Point(this.Rect.Left + linePadding, this.Rect.Top + this.Rect.Height / 2 + 1);
                        endPoint = new Point(this.Rect.Right - linePadding, this.Rect.Top + this.Rect.Height / 2 + 1);
                    }
                    drawParams.Graphics.DrawLine(shadowPen, startPoint, endPoint);
                    shadowPen.Dispose();
                }
            }
        }
        #endregion // DrawForeground

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance.
        /// </summary>
        /// <param name="appearance">A point to the appearance used to format the text.</param>
        /// <param name="requestedProps">The properties requested in the appearance.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Without an item or explorer bar, the appearance and flags are left as the caller
            // passed them.
            if (this.Item == null || this.Item.ExplorerBar == null)
            {
                return;
            }

            this.Item.ResolveAppearance(
                ref appearance, ref requestedProps, false,
                false,
                false,
                false,
                this.Item.IsDisplayingLargeImages);
        }
        #endregion // InitAppearance
    }
}
