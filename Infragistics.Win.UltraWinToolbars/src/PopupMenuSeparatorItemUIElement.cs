/*
 * Draws the line between groups in a popup menu and has no children. In the XP and 2003 styles it
 * continues the icon column's back color and optional background image through its height, so the
 * column looks unbroken, and draws one line starting to the right of that column. In other styles
 * it draws a two-tone line inset by the 2000 padding metric on both sides. The menu agent and
 * toolbars manager come from the hosting control through a direct cast to PopupControlBase.
 */
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents an element that derives from UIElement class which is displayed as the separator in a popup menu.
	/// </summary>
	/// <seealso cref="UIElement"/>
	public class PopupMenuSeparatorItemUIElement : UIElement
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The UIElement containing this element.</param>
        public PopupMenuSeparatorItemUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion //Constructors

        #region Base Class Overrides

        #region DrawBackColor

        /// <summary>
        /// Draws the element's back color.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams zero, used to draw the element.</param>

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // The base color is drawn first, and the icon column is painted over it.
            base.DrawBackColor(ref drawParams);

            
            if (this.ToolbarsManager.IsXpOr2003Style)
            {
                // We only want to draw the background in the image area if
                // the images or the check column are shown.
                if (this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn)
                {
                    // Draw the background for the separed
                    //
                    Rectangle imageAreaRect = this.GetImageAreaRectForOfficeXP();

                    AppearanceData iconAreaAppData = new AppearanceData();
                    AppearancePropFlags requestIconAppdata = (AppearancePropFlags) 0x3ffffffffL;

                    this.MenuAgent.ResolveIconAreaAppearance(ref iconAreaAppData, ref requestIconAppdata, false);

                    Rectangle backRect = this.Parent.RectInsideBorders;
                    // Starts at the parent's inside left and extends one PaddingAroundMenuitem
                    // past the icon column. For example, a column width of 30 with padding 1 gives
                    // 31.
                    backRect.Width = imageAreaRect.Width + this.MenuAgent.Metrics.PaddingAroundMenuitem ;
                    drawParams.DrawBackColor(ref iconAreaAppData, backRect, imageAreaRect, true);
                }

            }

        }

        #endregion //DrawBackColor

        #region DrawForeground

        /// <summary>
        /// Draws the menuitem separator element.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams used to draw the element.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            Rectangle rectInsideBorders = this.RectInsideBorders;

            if (this.ToolbarsManager.IsXpOr2003Style)
            {
                // Draw the line separator between the image and description areas.
                //
                Rectangle sepRect = this.RectInsideBorders;

                Point ptStart = Point.Empty;
                Point ptEnd = Point.Empty;
                if (this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn)
                {
                    // The line starts past the image rectangle plus the text left padding, and
                    // also the image padding when images show. Example: left 2, image right 20,
                    // text padding 8 and image padding 2 give a width of 18+8+4 = 30, so the line
                    // starts at X 32.
                    Rectangle imageRect = this.MenuAgent.GetImageRect(this, false);
                    sepRect.Width = imageRect.Right - sepRect.Left + this.MenuAgent.Metrics.MenuitemTextPaddingLeft;

                    if (this.MenuAgent.ShowImages)
                    {
                        sepRect.Width += 2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight;
                    }


                    ptStart.X = sepRect.Right;
                    ptEnd.X = rectInsideBorders.Right - 1;
                }
                else
                {
                    // With no icon column, the line spans from one pixel inside the left edge to
                    // one pixel inside the right edge.
                    ptStart.X = rectInsideBorders.X + 1;
                    ptEnd.X = rectInsideBorders.Right - 1;
                }

                // The line is horizontal, one pixel below the inside top.
                ptStart.Y = rectInsideBorders.Y + 1;
                ptEnd.Y = ptStart.Y;


                Pen borderPen;
                // OfficeXP uses the control color darkened by 35; other XP-family styles use the
                // 2003 dark separator color.
                if (this.ToolbarsManager.Style == ToolbarStyle.OfficeXP)
                {
                    borderPen = drawParams.GetPen(DrawCache.PenType.Solid, UltraToolbarsManager.DarkenColor(SystemColors.Control,35));
                }
                else
                {
                    borderPen = drawParams.GetPen(DrawCache.PenType.Solid, Office2003Colors.SeparatorDark);
                }

                drawParams.Graphics.DrawLine(borderPen, ptStart, ptEnd);

            }
            else
            {
                // The classic style draws two lines one pixel apart, starting 4 pixels below the
                // top: a dark line over a light one.
                int lineX1 = rectInsideBorders.X + this.MenuAgent.Metrics.MenuitemSeparatorPaddingLeftRight2000;

                int lineY = this.RectInsideBorders.Y + 4;

                drawParams.Graphics.DrawLine(drawParams.GetPen((DrawCache.PenType)10,SystemColors.ControlDark), new Point(lineX1,lineY),new Point(rectInsideBorders.Right - this.MenuAgent.Metrics.MenuitemSeparatorPaddingLeftRight2000, lineY));
                drawParams.Graphics.DrawLine(drawParams.GetPen((DrawCache.PenType)9,SystemColors.ControlLightLight), new Point(lineX1,lineY + 1), new Point(rectInsideBorders.Right - this.MenuAgent.Metrics.MenuitemSeparatorPaddingLeftRight2000, lineY + 1));
            }
        }

        #endregion //DrawForeground
        
        #region DrawImageBackground

        /// <summary>
        /// Draws the element's image background.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams used to draw the element.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // Mirrors DrawBackColor: the base image background is drawn first, and the icon column
            // only when images or the check column show.
            base.DrawImageBackground(ref drawParams);

            if (this.ToolbarsManager.IsXpOr2003Style)
            {
                if (this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn)
                {
                    // Draw the background for the image area in OfficeXP when the menu is displayed.
                    //
                    AppearanceData iconAreaAppData = new AppearanceData();
                    AppearancePropFlags requestIconAppdata = (AppearancePropFlags)0x3c00L;
                    this.MenuAgent.ResolveIconAreaAppearance(ref iconAreaAppData, ref requestIconAppdata, false);

                    // The image background is drawn only when the icon area resolves one.
                    if (iconAreaAppData.ImageBackground != null)
                    {
                        Rectangle iconAreaRect = this.GetImageAreaRectForOfficeXP();

                        // Uses the same width rule as DrawBackColor, so both layers cover the same
                        // area.
                        Rectangle backRect = this.Parent.RectInsideBorders;
                        backRect.Width = iconAreaRect.Width + this.MenuAgent.Metrics.PaddingAroundMenuitem ;

                        DrawUtility.DrawImageBackground(drawParams.Graphics,
                            ref iconAreaAppData,
                            this.ToolbarsManager.AlphaBlendMode,
                            iconAreaRect,
                            this.PopupControlBase,
                            backRect,
                            null);
                    }
                }
            }
        }
        #endregion // DrawImageBackground

        #region InitAppearance

        /// <summary>
        /// Resolves the PopupMenuSeparatorItemUIElement's AppearanceData.
        /// </summary>
        /// <param name="appearance">The AppearanceData struct to be resolved.</param>
        /// <param name="requestedProps">The properties that are requested to be resolved.</param>
        /// <call>Element.InitAppearance</call>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Uses the same menu appearance as the item area.
            this.MenuAgent.ResolveMenuAppearance(ref appearance, ref requestedProps);
        }
        #endregion // InitAppearance


        #endregion //Base Class Overrides

        #region Properties

        #region MenuAgent (Internal for Infragistics use only)

        internal MenuAgentBase MenuAgent
        {
            get { return this.PopupControlBase.MenuAgent; }
        }

        #endregion //MenuAgent

        #region PopupControlBase

        internal PopupControlBase PopupControlBase
        {
            // This is a direct cast, so a control that is not a PopupControlBase throws
            // InvalidCastException instead of yielding null.
            get { return (PopupControlBase)this.Control; }
        }

        #endregion //PopupControlBase

        #region ToolbarsManager (Internal for Infragistics use only)

        internal UltraToolbarsManager ToolbarsManager
        {
            get { return this.PopupControlBase.ToolbarsManager; }
        }

        #endregion //ToolbarsManager

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Built from the element's own Rect at full height, not from the inside borders. The width
        /// runs from its left edge to the agent's image rectangle right edge, plus image padding on
        /// both sides when images show. Example: left 2, image right 20 and padding 2 give 18+4 =
        /// 22.
        /// </summary>
        private Rectangle GetImageAreaRectForOfficeXP()
        {
            Rectangle rectToDraw = this.Rect;

            rectToDraw.Width = 
                this.MenuAgent.GetImageRect(this, false).Right - rectToDraw.Left;

            if (this.MenuAgent.ShowImages)
            {
                rectToDraw.Width += 2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight;
            }

            return rectToDraw;
        }


        /// <summary>
        /// Overrides the default positions the child tool elements for this MenuItemUIElement.
        /// </summary>
        protected override void PositionChildElements()
        {
        }
        #endregion //Methods

    }
}
