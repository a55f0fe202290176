/*
 * Computes the navigation pane layout for the explorer bar: how many group headers fit, their
 * total height, the height left for the current group area, and how many overflow buttons fit
 * across the bottom strip. VerifyMetrics computes these values together. Every getter for them
 * calls it first, and it does nothing until ResetCachedMetrics marks the data dirty. The strip
 * height and button widths are derived on each read from paddings that are cached lazily and
 * cleared by each recalculation. Header heights come from the bar's header metrics.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
    #region NavigationPaneMetrics Class

    internal class NavigationPaneMetrics
    {
        #region Private Vars

        /// <summary>
        /// Fixed splitter height in pixels, subtracted from the pane before headers are fitted.
        /// </summary>
        static readonly int DEFAULT_SPLITTER_HEIGHT = 7;

        private UltraExplorerBar explorerBar = null;
        /// <summary>
        /// Starts true so the first read computes the layout; after that only ResetCachedMetrics
        /// sets it again.
        /// </summary>
        private bool metricsDirty = true;
        private int currentGroupAreaHeight = 0;
        private int navigationGroupHeaderAreaHeight = 0;
        private int navigationGroupHeaderCount = 0;
        private int navigationOverflowButtonCount = 0;
        private Padding navigationOverflowButtonPadding = null;
        private Padding navigationOverflowButtonImagePadding = null;
        private Padding navigationOverflowQuickCustomizeButtonPadding = null;

        #endregion // Private Vars

        #region Constructor

        internal NavigationPaneMetrics(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;
		}
        #endregion //Constructor

        #region Properties

        #region CurrentGroupAreaHeight

        /// <summary>
        /// Returns the height of the current group area
        /// </summary>
        internal int CurrentGroupAreaHeight
        {
            get
            {
                this.VerifyMetrics();
                return this.currentGroupAreaHeight;
            }
        }
        #endregion //CurrentGroupAreaHeight

        #region NavigationGroupHeaderAreaHeight

        /// <summary>
        /// Returns the height of the navigation group header area
        /// </summary>
        internal int NavigationGroupHeaderAreaHeight
        {
            get
            {
                this.VerifyMetrics();
                return this.navigationGroupHeaderAreaHeight;
            }
        }
        #endregion //NavigationGroupHeaderAreaHeight

        #region NavigationGroupHeaderCount

        /// <summary>
        /// Returns the number of group headers that can be displayed in the navigation area.
        /// </summary>
        internal int NavigationGroupHeaderCount
        {
            get
            {
                this.VerifyMetrics();
                return this.navigationGroupHeaderCount;
            }
        }
        #endregion //NavigationGroupHeaderCount

        #region NavigationOverflowButtonAreaHeight

        /// <summary>
        /// Returns the height of the navigation overflow button area
        /// </summary>
        internal int NavigationOverflowButtonAreaHeight
        {
            get
            {
                // Computed on each read rather than through VerifyMetrics. Example with a 16 pixel
                // image: IsViewStyleOffice2000 gives 2 + 8 + 4 + 16 = 30, IsViewStyleXP gives 0 +
                // 14 + 4 + 16 = 34, and other styles give 0 + 14 + 0 + 16 = 30.
                int border3DSidesHeightVertTotal = (this.explorerBar.IsViewStyleOffice2000) ? 2 : 0;

                return border3DSidesHeightVertTotal +
                    this.NavigationOverflowButtonPaddingVertTotal +
                    this.NavigationOverflowButtonImagePaddingVertTotal +
                    this.explorerBar.NavigationOverflowButtonImageSize.Height;
            }
        }
        #endregion //NavigationOverflowButtonAreaHeight

        #region NavigationOverflowButtonCount

        /// <summary>
        /// Counted from the first visible group without a header, up to as many buttons as fit
        /// beside the customize button.
        /// </summary>
        internal int NavigationOverflowButtonCount
        {
            get
            {
                this.VerifyMetrics();
                return this.navigationOverflowButtonCount;
            }
        }
        #endregion //NavigationOverflowButtonCount

        #region NavigationOverflowButtonPadding
        /// <summary>
        /// Returns the padding of a navigation overflow button.
        /// </summary>
        internal Padding NavigationOverflowButtonPadding
        {
            get
            {
                // Cached on first read; VerifyMetrics clears it so it is rebuilt from the current
                // view style.
                if (null == this.navigationOverflowButtonPadding)
                {
                    if (this.explorerBar.IsViewStyleOffice2000)
                        this.navigationOverflowButtonPadding = new Padding(2, 4, 2, 4);
                    else
                        this.navigationOverflowButtonPadding = new Padding(2, 7, 2, 7);
                }

                return this.navigationOverflowButtonPadding;
            }
        }

        /// <summary>
        /// The horizontal total of the padding left and right.
        /// </summary>
        internal int NavigationOverflowButtonPaddingHorzTotal
        {
            get { return this.NavigationOverflowButtonPadding.Left + this.NavigationOverflowButtonPadding.Right; }
        }

        /// <summary>
        /// The vertical total of the padding top and bottom.
        /// </summary>
        internal int NavigationOverflowButtonPaddingVertTotal
        {
            get { return this.NavigationOverflowButtonPadding.Top + this.NavigationOverflowButtonPadding.Bottom; }
        }
        #endregion //NavigationOverflowButtonPadding

        #region NavigationOverflowButtonImagePadding
        /// <summary>
        /// Returns the padding around the image of a navigation overflow button.
        /// </summary>
        internal Padding NavigationOverflowButtonImagePadding
        {
            get
            {
                if (null == this.navigationOverflowButtonImagePadding)
                {
                    if (this.explorerBar.IsViewStyleOffice2000 || this.explorerBar.IsViewStyleXP)
                        this.navigationOverflowButtonImagePadding = new Padding(2, 2, 2, 2);
                    else
                        this.navigationOverflowButtonImagePadding = new Padding(0, 0, 0, 0);
                }

                return this.navigationOverflowButtonImagePadding;
            }
        }

        /// <summary>
        /// The horizontal total of the image padding left and right.
        /// </summary>
        internal int NavigationOverflowButtonImagePaddingHorzTotal
        {
            get { return this.NavigationOverflowButtonImagePadding.Left + this.NavigationOverflowButtonImagePadding.Right; }
        }

        /// <summary>
        /// The vertical total of the image padding top and bottom.
        /// </summary>
        internal int NavigationOverflowButtonImagePaddingVertTotal
        {
            get { return this.NavigationOverflowButtonImagePadding.Top + this.NavigationOverflowButtonImagePadding.Bottom; }
        }
        #endregion //NavigationOverflowButtonImagePadding

        #region NavigationOverflowButtonWidth

        internal int NavigationOverflowButtonWidth
        {
            get 
            {
                // With no bar the width is 0. Example: small image width 16, padding 2 + 2 and
                // image padding 0 give 20.
                if (null != this.explorerBar)
                {
                    if (this.explorerBar.UseLargeNavigationOverflowButtonImages)
                        return this.explorerBar.ImageSizeLarge.Width +
                            this.NavigationOverflowButtonPaddingHorzTotal +
                            this.NavigationOverflowButtonImagePaddingHorzTotal;
                    else
                        return this.explorerBar.ImageSizeSmall.Width +
                            this.NavigationOverflowButtonPaddingHorzTotal +
                            this.NavigationOverflowButtonImagePaddingHorzTotal;
                }

                return 0;
            }
        }
        #endregion //NavigationOverflowButtonWidth

        #region NavigationOverflowQuickCustomizeButtonPadding
        /// <summary>
        /// Returns the padding of the quick customize button.
        /// </summary>
        internal Padding NavigationOverflowQuickCustomizeButtonPadding
        {
            get
            {
                if (null == this.navigationOverflowQuickCustomizeButtonPadding)
                {
                    if (this.explorerBar.IsViewStyleOffice2000)
                        this.navigationOverflowQuickCustomizeButtonPadding = new Padding(2, 4, 2, 4);
                    else
                        this.navigationOverflowQuickCustomizeButtonPadding = new Padding(1, 7, 1, 7);
                }

                return this.navigationOverflowQuickCustomizeButtonPadding;
            }
        }

        /// <summary>
        /// The horizontal total of the padding left and right.
        /// </summary>
        internal int NavigationOverflowQuickCustomizeButtonPaddingHorzTotal
        {
            get { return this.NavigationOverflowQuickCustomizeButtonPadding.Left + this.NavigationOverflowQuickCustomizeButtonPadding.Right; }
        }

        /// <summary>
        /// The vertical total of the padding top and bottom.
        /// </summary>
        internal int NavigationOverflowQuickCustomizeButtonPaddingVertTotal
        {
            get { return this.NavigationOverflowQuickCustomizeButtonPadding.Top + this.NavigationOverflowQuickCustomizeButtonPadding.Bottom; }
        }
        #endregion //NavigationOverflowQuickCustomizeButtonPadding

        #region NavigationQuickCustomizeButtonWidth
        internal int NavigationQuickCustomizeButtonWidth
        {
            get 
            {
                // Example: image width 8, padding 1 + 1 and the overflow button image padding 2 +
                // 2 give 14.
                return this.explorerBar.NavigationOverflowQuickCustomizeImage.Width +
                    this.NavigationOverflowQuickCustomizeButtonPaddingHorzTotal +
                    this.NavigationOverflowButtonImagePaddingHorzTotal;
            }
        }
        #endregion //NavigationQuickCustomizeButtonWidth

        #region SplitterHeight

        /// <summary>
        /// Returns the height of the splitter between the group area and the navigation area
        /// </summary>
        internal int SplitterHeight
        {
            get { return DEFAULT_SPLITTER_HEIGHT; }
        }
        #endregion //SplitterHeight

        #endregion Properties

        #region Methods

        #region ResetCachedMetrics

        /// <summary>
        /// This method is called whenever a cached metric needs to be reset so it
        /// can be recalculated the next time its value is needed.
        /// </summary>
        internal void ResetCachedMetrics()
        {
            // Only sets the flag; the values are recalculated on the next read of a getter that
            // calls VerifyMetrics.
            this.metricsDirty = true;
        }
        #endregion //ResetCachedMetrics

        #region VerifyMetrics

        /// <summary>
        /// This method is called when any property is called that may require recalculation
        /// </summary>
        private void VerifyMetrics()
        {
            if (this.metricsDirty == false)
                return;

            // Counts and heights are zeroed before being accumulated, and the padding caches are
            // cleared so the strip height read below uses the current view style.
            this.currentGroupAreaHeight = 0;
            this.navigationGroupHeaderAreaHeight = 0;
            this.navigationGroupHeaderCount = 0;
            this.navigationOverflowButtonCount = 0;
            this.navigationOverflowButtonPadding = null;
            this.navigationOverflowButtonImagePadding = null;
            this.navigationOverflowQuickCustomizeButtonPadding = null;

            // Works in the bar's inside-border rectangle minus its resolved margins.
            Rectangle virtualRect = UltraExplorerBarUtility.RectMinusMargins(this.explorerBar.UIElement.RectInsideBorders, this.explorerBar.MarginsResolved);

            int remainingHeight = virtualRect.Height;
            remainingHeight -= this.SplitterHeight;
            // The splitter and the overflow strip are taken first. Example: height 300, splitter 7
            // and strip 30 leave 263 for the headers and the current group area. If that is at or
            // below the minimum, it is raised to the minimum.
            remainingHeight -= this.NavigationOverflowButtonAreaHeight;

            if (remainingHeight <= this.explorerBar.NavigationCurrentGroupAreaMinHeight)
                remainingHeight = this.explorerBar.NavigationCurrentGroupAreaMinHeight;

            int maxGroupHeaders = 0;

            // A value of -1 means no limit, so every visible group may get a header.
            if (this.explorerBar.NavigationMaxGroupHeaders == -1)
                maxGroupHeaders = this.explorerBar.VisibleGroups.Count;
            else
                maxGroupHeaders = Math.Min(this.explorerBar.NavigationMaxGroupHeaders, this.explorerBar.VisibleGroups.Count);

            for (int i = 0; i < maxGroupHeaders; ++i)
            {
                int headerHeight = this.explorerBar.Metrics.Header.GetHeight(this.explorerBar.VisibleGroups[i], virtualRect.Width);

                // We need to leave 1 pixel at the bottom for the group header of the group
                // above.
                //
                if (this.explorerBar.IsViewStyleExplorerBar)
                    headerHeight += 1;

                // A header is added only if the current group area keeps more than its minimum.
                // Example: 263 remaining, minimum 100, 32 pixel headers: five fit, leaving 103,
                // and a sixth would leave 71, so the loop stops; later headers are not tried.
                if (remainingHeight - headerHeight <= this.explorerBar.NavigationCurrentGroupAreaMinHeight)
                    break;

                ++this.navigationGroupHeaderCount;
                this.navigationGroupHeaderAreaHeight += headerHeight;
                remainingHeight -= headerHeight;
            }

            // Whatever the headers did not take becomes the current group area, which is at least
            // the minimum.
            this.currentGroupAreaHeight = remainingHeight;

            if (this.navigationGroupHeaderCount < this.explorerBar.VisibleGroups.Count)
            {
                // Buttons share the width left after the customize button and are added one per
                // remaining group while the next one fits. Example: width 200, customize 14,
                // buttons 20 leave 186, which fits 9 buttons if that many groups remain.
                int availableForButtons = virtualRect.Width - this.NavigationQuickCustomizeButtonWidth;

                int minimumRequiredWidth = 0;

                for (int i = this.navigationGroupHeaderCount; i < this.explorerBar.VisibleGroups.Count; ++i)
                {
                    if (minimumRequiredWidth + this.NavigationOverflowButtonWidth <= availableForButtons)
                    {
                        minimumRequiredWidth += this.NavigationOverflowButtonWidth;
                        ++this.navigationOverflowButtonCount;
                    }
                    else
                        break;
                }
            }
        }
        #endregion //VerifyMetrics

        #endregion Methods
    }
    #endregion //NavigationPaneMetrics Class
}
