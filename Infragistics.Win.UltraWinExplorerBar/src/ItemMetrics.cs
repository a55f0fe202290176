/*
 * Supplies the paddings for explorer bar items and computes an item's pixel height from its group
 * style, text, image, hot-track border and any custom editor. Paddings are created on first read
 * and cached until ResetCachedMetrics clears them; the reset also has the bar reset the small
 * image padding of every group. GetHeight uses GetImagePadding and GetTextPadding to pick per-item
 * paddings and a shared utility to measure the wrapped text within the group's item area width.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
    internal class ItemMetrics
    {
        #region Private Vars

        /// <summary>
        /// Height returned for a horizontal separator item, before any visibility or group check.
        /// </summary>
        static readonly int DEFAULT_SEPARATOR_HEIGHT = 5;

        private UltraExplorerBar explorerBar = null;		
		private Padding imagePaddingLarge = null;
		private Padding textPadding = null;
		private Padding paddingBetweenTextAndImage = null;

		#endregion // Private Vars

		#region Constructor

		internal ItemMetrics( UltraExplorerBar explorerBar )
		{
			this.explorerBar = explorerBar;
		}
		#endregion // Constructor

		#region ImagePadding

        /// <summary>
        /// Used around large item images; small image padding comes from the item itself through
        /// GetImagePadding.
        /// </summary>
        internal Padding ImagePaddingLarge
		{
			get
			{
				if( null == this.imagePaddingLarge )
                    this.imagePaddingLarge = new Padding(2, 2, 2, 2);
					
				return this.imagePaddingLarge;
			}
		}

        internal int ImagePaddingLargeVertTotal
		{
			get{ return this.ImagePaddingLarge.Top + this.ImagePaddingLarge.Bottom; }
		}
		#endregion // ImagePadding

		#region PaddingBetweenTextAndImage

        internal Padding PaddingBetweenTextAndImage
		{
			get
			{
				if( null == this.paddingBetweenTextAndImage )
                    this.paddingBetweenTextAndImage = new Padding(0, 2, 0, 2);
				return this.paddingBetweenTextAndImage;
			}
		}
		#endregion // PaddingBetweenTextAndImage

		#region TextPadding

        /// <summary>
        /// Chosen once from the view style: the explorer-bar view style gives 2,1,2,1, and every
        /// other view style 3,1,3,1.
        /// </summary>
        internal Padding TextPadding
		{
			get
			{
				if( null == textPadding )
				{
					if ( this.explorerBar.IsViewStyleExplorerBar )
                        this.textPadding = new Padding(2, 1, 2, 1);
					else
                        this.textPadding = new Padding(3, 1, 3, 1);
				}
				return this.textPadding;
			}
		}

		/// <summary>
		/// The horizontal total of the text padding left and right.
		/// </summary>
		internal int TextPaddingHorzTotal
		{
			get{ return this.TextPadding.Left + this.TextPadding.Right; }
		}

		/// <summary>
		/// The vertical total of the text padding top and bottom.
		/// </summary>
		internal int TextPaddingVertTotal
		{
			get{ return this.TextPadding.Top + this.TextPadding.Bottom; }
		}
		
		#endregion // TextPadding

		#region GetHeight

        /// <summary>
        /// Returns a fixed height for horizontal separators, and 0 for items with no bar or group,
        /// hidden items and control-container groups. Image-only groups give the image height plus
        /// its padding; text-bearing styles combine text, image and hot-track borders; a custom
        /// editor can raise the result.
        /// </summary>
        internal int GetHeight(UltraExplorerBarItem item)
		{
			if ( null == item )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_23"));

			if ( item.SettingsResolved.Style == ItemStyle.Separator &&
				item.SettingsResolved.SeparatorStyle == SeparatorStyle.Horizontal )
				return DEFAULT_SEPARATOR_HEIGHT;

			UltraExplorerBar explorerBar = item.ExplorerBar;			
			
			if ( null == explorerBar || null == item.Group )
				return 0;
            
            // Item text wraps within the group's item area width.
            int availableItemTextWidth = item.Group.ItemAreaWidth;

			if ( null == explorerBar )
				return 0;

			if ( !item.VisibleResolved )
				return 0;

			Padding item_imagePadding = this.GetImagePadding( item );

			// These style checks come after the visibility test, so hidden items other than
			// horizontal separators get 0, and before appearance is resolved, so image-only groups
			// skip text measuring.
			if ( item.Group.SettingsResolved.Style == GroupStyle.ControlContainer )
				return 0;
			if (item.Group.SettingsResolved.Style == GroupStyle.LargeImages )
				return item.ImageSize.Height + item_imagePadding.Top + item_imagePadding.Bottom;
			if (item.Group.SettingsResolved.Style == GroupStyle.SmallImages )
				return item.ImageSize.Height + item_imagePadding.Top + item_imagePadding.Bottom;

			int textHeight = 0;
			int imageHeight = 0;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = (AppearancePropFlags)65011976L;

			item.ResolveAppearance( ref appData, ref flags );

            textHeight = UltraExplorerBarUtility.GetItemTextHeight(item, availableItemTextWidth, ref appData);

			Padding item_textPadding = explorerBar.Metrics.Item.GetTextPadding( item );
			
			textHeight += item_textPadding.Top + item_textPadding.Bottom;

			// Room for an image is reserved when one resolved, or when the settings ask for a
			// default image or reserved image space even though no image resolved.
			if ( null != appData.Image ||
				 ( item.SettingsResolved.UseDefaultImage ||
				item.SettingsResolved.ReserveImageSpace ) )
			{
				imageHeight = item.ImageSize.Height;

				if( item.IsDisplayingLargeImages )
					imageHeight += this.ImagePaddingLargeVertTotal;
				else
                    imageHeight += item_imagePadding.Top + item_imagePadding.Bottom;
			}

			UIElementBorderWidths hottrackBorderWidths = DrawUtility.CalculateBorderWidths(item.SettingsResolved.GetHotTrackBorderStyle(true), Border3DSide.All);
			int border3dSideWidths = hottrackBorderWidths.Top + hottrackBorderWidths.Bottom;
			int totalHeight = 0;

			// Example: image 16 + 4 = 20 and text 13 + 2 = 15 with borders 1 + 1 give 22 side by
			// side. For the text-below style the heights stack: image 36, text 15, borders 2 and a
			// 2 pixel gap give 55.
			if (item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithText ||
				item.Group.SettingsResolved.Style == GroupStyle.SmallImagesWithText)
				totalHeight = Math.Max(imageHeight, textHeight) + border3dSideWidths;
			else if (item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow)
			{
				Padding item_imageTextPadding = this.PaddingBetweenTextAndImage;
				totalHeight = imageHeight + textHeight + border3dSideWidths + item_imageTextPadding.Bottom;
			}

            // An item with a custom editor is at least as tall as the editor's preferred height at
            // the standard text width, plus the inset.
            if (item.HasCustomEditor)
            {
                int standardWidthAvailableForItemText = UltraExplorerBarUtility.GetWidthAvailableForItemText(item, ref appData);
                int editorHeight = item.SettingsResolved.Editor.GetSize(item.ExplorerBar.EditorOwner, item, false, true, false, standardWidthAvailableForItemText).Height;
                // We need to add the top and bottom inset which are 2 per side
                editorHeight += 4;

                totalHeight = Math.Max(totalHeight, editorHeight);
            }

			return totalHeight;
		}
		#endregion // GetHeight

		#region GetImagePadding

        /// <summary>
        /// A null item yields a new zero padding instead of throwing.
        /// </summary>
        internal Padding GetImagePadding(UltraExplorerBarItem item)
		{
			if ( null != item )
				return item.IsDisplayingLargeImages ? this.ImagePaddingLarge : item.ImagePaddingSmall;
			else
                return new Padding(0, 0, 0, 0);
		}
		#endregion //GetImagePadding

		#region GetTextPadding

		/// <summary>
		/// Label items in the IsViewStyleOffice2003 style get a fixed 5,3,0,3 padding instead of
		/// the cached one; item is dereferenced at once, so a null item throws.
		/// </summary>
		internal Padding GetTextPadding( UltraExplorerBarItem item )
		{
			if ( item.IsLabel && null != item.ExplorerBar && item.ExplorerBar.IsViewStyleOffice2003 )
				return new Padding(5,3,0,3);

			return this.TextPadding;
		}
		#endregion // GetTextPadding

		#region GetDefaultIndentation

		/// <summary>
		/// Indentation applies only to side-by-side image-and-text groups. In the navigation pane
		/// with the IsViewStyleOffice2003 style, ordinary items get 10 pixels and labels and
		/// separators get 0, before the listbar test is reached; the listbar style gets 1, and
		/// everything else gets 0.
		/// </summary>
		internal int GetDefaultIndentation( UltraExplorerBarItem item )
		{
			if ( null == item.ExplorerBar || null == item.Group )
				return 0;

			if ( item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithText ||
				item.Group.SettingsResolved.Style == GroupStyle.SmallImagesWithText )
			{
				if ( item.ExplorerBar.IsViewStyleOffice2003 && item.ExplorerBar.IsOutlookNavigationPaneStyle )
				{
					if ( !item.IsLabelStyle && !item.IsSeparatorStyle )
						return 10;

					return 0;
				}

				if ( item.ExplorerBar.IsListbarStyle )
					return 1;
			}

			return 0;
		}
		#endregion // GetDefaultIndentation

        #region ResetCachedMetrics
        /// <summary>
        /// Resets the small image paddings kept per group before dropping this object's caches, so
        /// the next read rebuilds everything from the current style.
        /// </summary>
        internal void ResetCachedMetrics()
        {
            if (this.explorerBar != null)
                this.explorerBar.ResetAllGroupImagePaddingSmall();

            this.imagePaddingLarge = null;
            this.textPadding = null;
            this.paddingBetweenTextAndImage = null;
        }
        #endregion //ResetCachedMetrics
    }
}
