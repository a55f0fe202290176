/*
 * Supplies the pixel paddings and sizes used to lay out group headers, and computes a header's
 * height from its resolved appearance, font, image and button borders. Each padding is built on
 * first read from the owning explorer bar's style flags and then cached in a field.
 * ResetCachedMetrics sets those fields back to null and marks the groups' cached header heights
 * dirty, so both are rebuilt from the current style. GetHeight reads its padding totals through
 * the explorer bar's own header metrics and combines them with the measured text and image.
 * Padding is a read-only four-sided value used by all the metrics classes here.
 */
using System;
using System.Text;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Keeps a reference to one explorer bar; each style-dependent value is chosen from that bar's
    /// flags when it is first read after construction or a reset.
    /// </summary>
    internal class HeaderMetrics
    {
        #region Private Vars

        private UltraExplorerBar explorerBar = null;
        /// <summary>
        /// Null means the value is not yet computed for the current style; ResetCachedMetrics
        /// returns these to null.
        /// </summary>
        private Padding focusRectPadding = null;
        private Padding imagePadding = null;
        private Padding textPadding = null;
        private Padding paddingBetweenTextAndImage = null;
        /// <summary>
        /// Built with a single fixed value regardless of style, so keeping it cached across a reset
        /// changes no result.
        /// </summary>
        private Padding expandButtonPadding = null;

        #endregion // Private Vars

        /// <summary>
        /// Shared zero values returned for styles other than the explorer bar style, so those
        /// styles reserve no room for an expand button; that style gets the 12 by 12 button.
        /// </summary>
        private Padding expandButtonPaddingZero = new Padding(0, 0, 0, 0);
        /// <summary>
        /// Used in place of TextPadding when measuring a navigation pane header, with 1 pixel on
        /// each side.
        /// </summary>
        private Padding textPaddingNavigationPaneHeader = null;
        private Size expandButtonSize = new Size(12, 12);
        private Size expandButtonSizeZero = new Size(0, 0);

        internal HeaderMetrics(UltraExplorerBar explorerBar)
        {
            this.explorerBar = explorerBar;
        }


        #region ExpandButtonPadding

        internal Padding ExpandButtonPadding
        {
            get
            {
                // The style test runs before the cache is read, so a style change is seen on the
                // next read even though the cached instance is kept.
                if (!this.explorerBar.IsExplorerBarStyle)
                    return this.expandButtonPaddingZero;

                if (null == this.expandButtonPadding)
                    this.expandButtonPadding = new Padding(1, 2, 4, 2);

                return this.expandButtonPadding;
            }
        }

        /// <summary>
        /// Example: in the explorer bar style this is 1 + 4 = 5; in any other style it is 0.
        /// </summary>
        internal int ExpandButtonPaddingHorzTotal
        {
            get { return this.ExpandButtonPadding.Left + this.ExpandButtonPadding.Right; }
        }
        #endregion // ExpandButtonPadding

        #region ExpandButtonSize

        /// <summary>
        /// Only the explorer bar style shows an expand button, so other styles reserve no room.
        /// </summary>
        internal Size ExpandButtonSize
        {
            get { return this.explorerBar.IsExplorerBarStyle ? this.expandButtonSize : this.expandButtonSizeZero; }
        }
        #endregion // ExpandButtonSize

        #region FocusRectPadding

        internal Padding FocusRectPadding
        {
            get
            {
                if (null == this.focusRectPadding)
                {
                    // The view style is consulted only when the cache is empty, so a later view
                    // style change is picked up only after ResetCachedMetrics.
                    if (this.explorerBar.IsViewStyleExplorerBar)
                        this.focusRectPadding = new Padding(2, 2, 2, 0);
                    else
                        this.focusRectPadding = new Padding(3, 3, 3, 2);
                }

                return this.focusRectPadding;
            }
        }
        #endregion // FocusRectPadding

        #region ImagePadding

        internal Padding ImagePadding
        {
            get
            {
                if (null == this.imagePadding)
                {
                    if (this.explorerBar.IsViewStyleExplorerBar)
                        this.imagePadding = new Padding(1, 1, 1, 1);
                    else
                        this.imagePadding = new Padding(3, 3, 3, 3);
                }

                return this.imagePadding;
            }
        }

        /// <summary>
        /// Example: with the explorer-bar view style this is 1 + 1 = 2, otherwise 3 + 3 = 6.
        /// </summary>
        internal int ImagePaddingHorzTotal
        {
            get { return this.ImagePadding.Left + this.ImagePadding.Right; }
        }

        internal int ImagePaddingVertTotal
        {
            get { return this.ImagePadding.Top + this.ImagePadding.Bottom; }
        }
        #endregion // ImagePadding

        #region PaddingBetweenTextAndImage

        internal Padding PaddingBetweenTextAndImage
        {
            get
            {
                if (null == this.paddingBetweenTextAndImage)
                    this.paddingBetweenTextAndImage = new Padding(3, 3, 3, 3);

                return this.paddingBetweenTextAndImage;
            }
        }
        #endregion // PaddingBetweenTextAndImage

        #region TextPadding

        internal Padding TextPadding
        {
            get
            {
                if (null == this.textPadding)
                {
                    // The checks run in order, so the toolbox style takes precedence: a toolbox
                    // bar in the explorer-bar view style still gets 3,1,3,1.
                    if (this.explorerBar.IsToolboxStyle)
                        this.textPadding = new Padding(3, 1, 3, 1);
                    else
                    if (this.explorerBar.IsViewStyleExplorerBar)
                        this.textPadding = new Padding(11, 6, 1, 5);
                    else
                    if (this.explorerBar.IsViewStyleOffice2003)
                        this.textPadding = new Padding(3, 5, 3, 5);
                    else
                        this.textPadding = new Padding(3, 3, 3, 3);
                }

                return this.textPadding;
            }
        }

        internal int TextPaddingHorzTotal
        {
            get { return this.TextPadding.Left + this.TextPadding.Right; }
        }

        /// <summary>
        /// Example: the explorer-bar view style (not toolbox) gives 6 + 5 = 11, and the final
        /// fallback gives 3 + 3 = 6.
        /// </summary>
        internal int TextPaddingVertTotal
        {
            get { return this.TextPadding.Top + this.TextPadding.Bottom; }
        }
        #endregion // TextPadding

        #region TextPaddingNavigationPaneHeader

        internal Padding TextPaddingNavigationPaneHeader
        {
            get
            {
                if (null == this.textPaddingNavigationPaneHeader)
                    this.textPaddingNavigationPaneHeader = new Padding(1, 1, 1, 1);

                return this.textPaddingNavigationPaneHeader;
            }
        }
        internal int TextPaddingHorzTotalNavigationPaneHeader
        {
            get { return this.TextPaddingNavigationPaneHeader.Left + this.TextPaddingNavigationPaneHeader.Right; }
        }
        internal int TextPaddingVertTotalNavigationPaneHeader
        {
            get { return this.TextPaddingNavigationPaneHeader.Top + this.TextPaddingNavigationPaneHeader.Bottom; }
        }
        #endregion //TextPaddingNavigationPaneHeader

        #region GetHeight

        /// <summary>
        /// Measures an ordinary group header, using TextPadding rather than the navigation pane
        /// header padding.
        /// </summary>
        internal int GetHeight(UltraExplorerBarGroup group, int width)
        {
            return this.GetHeight(group, width, false);
        }

        /// <summary>
        /// Returns the larger of the padded text block and the padded image, plus the top and
        /// bottom button borders. It returns 0 when the group has no explorer bar, when its header
        /// is hidden, or, for a navigation pane header, when the bar hides that header; a null
        /// group throws.
        /// </summary>
        internal int GetHeight(UltraExplorerBarGroup group, int width, bool isNavigationPaneHeader)
        {
            if (null == group)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_22"));

            UltraExplorerBar explorerBar = group.ExplorerBar;
            
            // If the explorer bar is null return 0
            //
            if (null == explorerBar)
                return 0;

            if (!group.SettingsResolved.HeaderVisible)
                return 0;

            if (isNavigationPaneHeader && !explorerBar.NavigationCurrentGroupAreaHeaderVisible)
                return 0;

            int textHeight = 0;
            int totalHeight = 0;

            // Requests a set of appearance properties through a combined flag value; the resolved
            // appearance depends on the group's edit, hot-track, active and selected state, so the
            // height can change with that state.
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = (AppearancePropFlags)65012040L;
            group.ResolveHeaderAppearance(ref appData, ref flags,
                group.IsInEditMode,
                group.IsHeaderHotTracking,
                group.Active,
                group.Selected
                , group.IsDisplayingLargeHeaderImages
                , isNavigationPaneHeader);

            // Starts from the control's font and switches to a font built from the appearance when
            // it carries font data; only that created font is disposed afterwards.
            Font currentTextFont = explorerBar.Font;

            Font newFont = null;

            if (appData.HasFontData)
            {
                newFont = appData.CreateFont(currentTextFont);

                if (null != newFont)
                    currentTextFont = newFont;
            }

            // The cached Graphics is released once both measurements are done, before the image
            // and border arithmetic.
            Graphics graphics = DrawUtility.GetCachedGraphics(explorerBar);

            // A null or empty text is measured as a short sample string, so an untitled header
            // still gets the height of one line in the resolved font.
            string text = group.Text == null || group.Text.Length == 0 ? "Wj" : group.Text;

            Size singleLineSize = graphics.MeasureString(text, currentTextFont).ToSize();

            if (group.SettingsResolved.MaxLines > 1 && null != group.Text && group.Text.Length > 0)
            {
                int availableWidth;

                availableWidth = UltraExplorerBarUtility.GetWidthAvailableForHeaderText(group, width, ref appData, isNavigationPaneHeader);

                Size textSize = graphics.MeasureString(group.Text, currentTextFont, availableWidth).ToSize();;

                textHeight = Math.Min(singleLineSize.Height * group.SettingsResolved.MaxLines, textSize.Height);
            }
            else
                textHeight = singleLineSize.Height;

            // Navigation pane headers add the 1 + 1 padding; other headers add
            // TextPaddingVertTotal.
            if (isNavigationPaneHeader)
                textHeight += explorerBar.Metrics.Header.TextPaddingVertTotalNavigationPaneHeader;
            else
                textHeight += explorerBar.Metrics.Header.TextPaddingVertTotal;

            DrawUtility.ReleaseCachedGraphics(graphics);

            if (null != newFont)
                newFont.Dispose();

            int imageHeight = 0;
            // The image counts toward the height unless the bar is in the explorer bar style with
            // the explorer-bar view style and large group header images all at once; in that
            // combination only text and borders set the height.
            if (null != appData.Image)
            {
                if (!explorerBar.IsExplorerBarStyle || !explorerBar.IsViewStyleExplorerBar || !explorerBar.UseLargeGroupHeaderImagesResolved)
                    imageHeight = explorerBar.GroupHeaderImageSize.Height + explorerBar.Metrics.Header.ImagePaddingVertTotal;
            }

            // Example: text 15 + 6 padding = 21 and image 16 + 6 padding = 22 give 22 before the
            // borders are added.
            totalHeight = Math.Max(textHeight, imageHeight);

            int border3dSideWidths = 0;
            // Borders for the header button style in its pressed state are added, except when the
            // explorer-bar view style is drawn with themes active.
            if (!explorerBar.IsViewStyleExplorerBar || !explorerBar.ThemesActive)
            {
                UIElementBorderWidths buttonBorderWidths = DrawUtility.CalculateButtonBorderWidths(group.SettingsResolved.HeaderButtonStyle, UIElementButtonState.MouseDown);
                border3dSideWidths = buttonBorderWidths.Top + buttonBorderWidths.Bottom;
            }
            
            totalHeight += border3dSideWidths;
            return totalHeight;
        }
        #endregion // GetHeight

        #region ResetCachedMetrics

        /// <summary>
        /// Clears the style-dependent paddings so they are rebuilt on the next read and tells the
        /// groups to drop cached header heights derived from them; without this call a style change
        /// keeps the old paddings and heights.
        /// </summary>
        internal void ResetCachedMetrics()
        {
            this.imagePadding = null;
            this.textPadding = null;
            this.paddingBetweenTextAndImage = null;
            this.focusRectPadding = null;
            this.textPaddingNavigationPaneHeader = null;

            this.explorerBar.Groups.DirtyCachedHeaderHeights();
        }
        #endregion // ResetCachedMetrics
    }

    /// <summary>
    /// Four pixel insets fixed at construction with getters only, so one cached instance can be
    /// handed to many callers.
    /// </summary>
    internal class Padding
    {
        #region Private Vars

        private int left = 0;
        private int top = 0;
        private int right = 0;
        private int bottom = 0;

        #endregion // Private Vars

        #region Constructor
        internal Padding(int left, int top, int right, int bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
        #endregion // Constructor

        #region Properties

        internal int Left { get { return this.left; } }

        internal int Top { get { return this.top; } }

        internal int Right { get { return this.right; } }

        internal int Bottom { get { return this.bottom; } }
        #endregion //Properties
    }
}
