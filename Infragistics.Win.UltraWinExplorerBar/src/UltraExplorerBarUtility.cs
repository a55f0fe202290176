/*
 * Static helpers shared by the explorer bar control and its groups and items. Context menu item
 * types are turned into menu merge orders and back by adding or subtracting
 * UltraExplorerBar.MENUITEM_ID_BASE. Default item, hot-track and group styles are chosen from the
 * control's Style, and theme colors fall back to system colors. The AppearanceData setters fill a
 * property only when it is both requested and not yet set, then drop it from the requested flags.
 * The layout helpers measure item text and work out the width left for item and header text.
 * Measuring borrows a cached Graphics from DrawUtility and releases it, and disposes any font
 * built from the appearance data.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Soap;
using System.Drawing.Imaging;




#endregion // Using directives

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// This class should not be used directly by client code.
	/// Internal utility class that contains shared methods for the UltraExplorerBar controls
	/// </summary>
	internal class UltraExplorerBarUtility
	{
		/// <summary>
		/// The constructor does nothing, and every other member is static.
		/// </summary>
		internal UltraExplorerBarUtility()
		{
		}


		/// <summary>
		/// Each handled type maps to its own enum value plus MENUITEM_ID_BASE, so RenameGroup (3)
		/// becomes 3 + MENUITEM_ID_BASE. MergeOrderToContextMenuItemType undoes this by subtracting
		/// the same base, so the two methods must keep the same offsets.
		/// </summary>
		internal static int ContextMenuItemTypeToMergeOrder( ContextMenuItemType contextMenuItemType )
		{
			switch ( contextMenuItemType )
			{
				// add 1 because process menu merging orders (using the 
				// UltraWinToolbars Menu Core item/tool container for the contextmenu ) 
				// from smallest to largest, but 0 has the special meaning 
				// of "add me to the end", so you don't want a menu item ever 
				// to have a merge order of 0
				//
				case ContextMenuItemType.AddGroup:
					return 1 + UltraExplorerBar.MENUITEM_ID_BASE;

				case ContextMenuItemType.RemoveGroup:
					return 2 + UltraExplorerBar.MENUITEM_ID_BASE;

				case ContextMenuItemType.RenameGroup:
					return 3 + UltraExplorerBar.MENUITEM_ID_BASE;

				case ContextMenuItemType.AddItem:
					return 4 + UltraExplorerBar.MENUITEM_ID_BASE;

				case ContextMenuItemType.RemoveItem:
					return 5 + UltraExplorerBar.MENUITEM_ID_BASE;

				case ContextMenuItemType.RenameItem:
					return 6 + UltraExplorerBar.MENUITEM_ID_BASE;

				case ContextMenuItemType.SmallImages:
					return 7 + UltraExplorerBar.MENUITEM_ID_BASE;

				case ContextMenuItemType.SmallImagesWithText:
					return 8 + UltraExplorerBar.MENUITEM_ID_BASE;

				case ContextMenuItemType.LargeImages:
					return 9 + UltraExplorerBar.MENUITEM_ID_BASE;

				case ContextMenuItemType.LargeImagesWithText:
					return 10 + UltraExplorerBar.MENUITEM_ID_BASE;

				case ContextMenuItemType.LargeImagesWithTextBelow:
					return 11 + UltraExplorerBar.MENUITEM_ID_BASE;

				case ContextMenuItemType.NavigationPaneOptions:
					return 14 + UltraExplorerBar.MENUITEM_ID_BASE;

				case ContextMenuItemType.OpenInNewWindow:
					return 16 + UltraExplorerBar.MENUITEM_ID_BASE;

				// UnknownOrUserDefined, ShowMoreButtons, ShowFewerButtons and AddOrRemoveButtons
				// land here. They assert in debug builds and get the bare base, which maps back to
				// 0, that is UnknownOrUserDefined.
				default:
					Debug.Assert( false );
					return UltraExplorerBar.MENUITEM_ID_BASE;
			}
		}


		/// <summary>
		/// Subtracts amount from each of R, G and B, clamping at 0 and keeping alpha. For example,
		/// (200, 30, 100) darkened by 50 gives (150, 0, 50). The amount should be non-negative: a
		/// negative one can push a channel above 255, which Color.FromArgb rejects with an
		/// ArgumentException.
		/// </summary>
		internal static Color DarkenColor( Color color, int amount )
		{
			
			return Color.FromArgb( color.A,
			    Math.Max(color.R - amount, 0),
			    Math.Max(color.G - amount, 0),
				Math.Max(color.B - amount, 0));
		}


		/// <summary>
		/// The item itself must be non-null, because it is dereferenced. A detached item gets
		/// NoHighlight. Otherwise the ExplorerBar style gives NoHighlight, Listbar and
		/// OutlookNavigationPane give HighlightImage, and Toolbox gives HighlightEntireItem.
		/// </summary>
		internal static ItemHotTrackStyle GetDefaultItemHotTrackStyle( UltraExplorerBarItem item )
		{
			if ( item.ExplorerBar == null )
				return ItemHotTrackStyle.NoHighlight;

			switch ( item.ExplorerBar.Style )
			{
				case UltraExplorerBarStyle.ExplorerBar:
					return ItemHotTrackStyle.NoHighlight;

				case UltraExplorerBarStyle.Listbar:
				case UltraExplorerBarStyle.OutlookNavigationPane:
					return ItemHotTrackStyle.HighlightImage;

				case UltraExplorerBarStyle.Toolbox:
					return ItemHotTrackStyle.HighlightEntireItem;

				default:
					Debug.Assert( false );
					return ItemHotTrackStyle.NoHighlight;
			}
		}


		/// <summary>
		/// Only Toolbox style yields StateButton; every other known style, and a detached item,
		/// yields Button. The item must be non-null.
		/// </summary>
		internal static ItemStyle GetDefaultItemStyle( UltraExplorerBarItem item )
		{
			if ( item.ExplorerBar == null )
				return ItemStyle.Button;
			
			switch ( item.ExplorerBar.Style )
			{
				case UltraExplorerBarStyle.ExplorerBar:
				case UltraExplorerBarStyle.Listbar:
				case UltraExplorerBarStyle.OutlookNavigationPane:
					return ItemStyle.Button;

				case UltraExplorerBarStyle.Toolbox:
					return ItemStyle.StateButton;

				default:
					Debug.Assert( false );
					return ItemStyle.Button;
			}
		}


		/// <summary>
		/// Uses the same mapping as the item overload, but takes the control directly and tolerates
		/// a null control by returning Button.
		/// </summary>
		internal static ItemStyle GetDefaultItemStyle( UltraExplorerBar explorerBar )
		{
			if ( explorerBar == null )
				return ItemStyle.Button;
			
			switch ( explorerBar.Style )
			{
				case UltraExplorerBarStyle.ExplorerBar:
				case UltraExplorerBarStyle.Listbar:
				case UltraExplorerBarStyle.OutlookNavigationPane:
					return ItemStyle.Button;

				case UltraExplorerBarStyle.Toolbox:
					return ItemStyle.StateButton;

				default:
					Debug.Assert( false );
					return ItemStyle.Button;
			}
		}


		/// <summary>
		/// Listbar groups default to large images with text below. ExplorerBar, Toolbox,
		/// OutlookNavigationPane and detached groups all default to SmallImagesWithText.
		/// </summary>
		internal static GroupStyle GetDefaultGroupStyle( UltraExplorerBarGroup group )
		{
			if ( group.ExplorerBar == null )
				return GroupStyle.SmallImagesWithText;

			switch ( group.ExplorerBar.Style )
			{
				case UltraExplorerBarStyle.Listbar:
					return GroupStyle.LargeImagesWithTextBelow;

				case UltraExplorerBarStyle.ExplorerBar:
				case UltraExplorerBarStyle.Toolbox:
					return GroupStyle.SmallImagesWithText;

				case UltraExplorerBarStyle.OutlookNavigationPane:
					return GroupStyle.SmallImagesWithText;

				default:
					Debug.Assert( false );
					return GroupStyle.SmallImagesWithText;
			}
		}


		internal static GroupUIElement GetGroupUIElement( UltraExplorerBarGroup group )
		{
			if ( group == null || group.ExplorerBar == null )
				return null;
			
			// In the Outlook navigation pane style, the selected group is shown in the control's
			// current-group area. That area element is returned instead of the group's own
			// UIElement, so callers measure and draw the visible element.
			if ( group.ExplorerBar.IsOutlookNavigationPaneStyle && group.Selected )
				return group.ExplorerBar.NavigationCurrentGroupAreaUIElement;
			else
				return group.UIElement;
		}


		/// <summary>
		/// This and the seven GetThemed methods after it follow one pattern. When ThemesActive is
		/// true they return the XP Explorer theme color; otherwise they return a fixed SystemColors
		/// value. explorerBar must be non-null.
		/// </summary>
		internal static Color GetThemedActiveGroupHeaderColor(UltraExplorerBar explorerBar)
		{
			if (explorerBar.ThemesActive)
				return XPThemes.Explorer.ActiveGroupHeaderColor;

			return SystemColors.ControlText; //fallback if not themes and no app settings
		}

		internal static Color GetThemedActiveSpecialGroupHeaderColor(UltraExplorerBar explorerBar)
		{
			if (explorerBar.ThemesActive)
				return XPThemes.Explorer.ActiveSpecialGroupHeaderColor;

			return SystemColors.ControlText; //fallback if not themes and no app settings
		}

		internal static Color GetThemedBackgroundGradient(UltraExplorerBar explorerBar)
		{
			if (explorerBar.ThemesActive)
				return XPThemes.Explorer.BackgroundGradient;

			return SystemColors.Window; //fallback if not themes and no app settings
		}

		internal static Color GetThemedBackgroundGradient2(UltraExplorerBar explorerBar)
		{
			if (explorerBar.ThemesActive)
				return XPThemes.Explorer.BackgroundGradient2;

			return SystemColors.Window; //fallback if not themes and no app settings
		}

		internal static Color GetThemedGroupBorderColor(UltraExplorerBar explorerBar)
		{
			if (explorerBar.ThemesActive)
				return XPThemes.Explorer.GroupBorderColor;

			return SystemColors.Control; //fallback if not themes and no app settings
		}

		internal static Color GetThemedGroupFillColor(UltraExplorerBar explorerBar)
		{
			if (explorerBar.ThemesActive)
				return XPThemes.Explorer.GroupFillColor;

			return SystemColors.Window; //fallback if not themes and no app settings
		}

		internal static Color GetThemedGroupHeaderColor(UltraExplorerBar explorerBar)
		{
			if (explorerBar.ThemesActive)
				return XPThemes.Explorer.GroupHeaderColor;

			return SystemColors.ControlText; //fallback if not themes and no app settings
		}

		internal static Color GetThemedSpecialGroupHeaderColor(UltraExplorerBar explorerBar)
		{
			if (explorerBar.ThemesActive)
				return XPThemes.Explorer.SpecialGroupHeaderColor;

			return SystemColors.ControlText; //fallback if not themes and no app settings
		}



		/// <summary>
		/// Mirrors DarkenColor: it adds amount to R, G and B, clamping at 255 and keeping alpha.
		/// For example, (220, 100, 0) lightened by 50 gives (255, 150, 50). A negative amount can
		/// drive a channel below 0, which Color.FromArgb rejects.
		/// </summary>
		internal static Color LightenColor( Color color, int amount )
		{

			return Color.FromArgb( color.A,
									Math.Min(color.R + amount, 255),
									Math.Min(color.G + amount, 255),
									Math.Min(color.B + amount, 255));

		}


		internal static ContextMenuItemType MergeOrderToContextMenuItemType( int mergeOrder )
		{
			// The cast accepts any integer. A value that matches none of the cases below, whether
			// from a user-defined menu item or a valid but unhandled member such as
			// ShowMoreButtons (base + 12), falls through to UnknownOrUserDefined.
			ContextMenuItemType asContextMenuItemType = (ContextMenuItemType)( mergeOrder - UltraExplorerBar.MENUITEM_ID_BASE );

			switch ( asContextMenuItemType )
			{
				case ContextMenuItemType.AddGroup:
					return ContextMenuItemType.AddGroup;
				
				case ContextMenuItemType.RemoveGroup:
					return ContextMenuItemType.RemoveGroup;

				case ContextMenuItemType.RenameGroup:
					return ContextMenuItemType.RenameGroup;

				case ContextMenuItemType.AddItem:
					return ContextMenuItemType.AddItem;

				case ContextMenuItemType.RemoveItem:
					return ContextMenuItemType.RemoveItem;

				case ContextMenuItemType.RenameItem:
					return ContextMenuItemType.RenameItem;

				case ContextMenuItemType.SmallImages:
					return ContextMenuItemType.SmallImages;

				case ContextMenuItemType.SmallImagesWithText:
					return ContextMenuItemType.SmallImagesWithText;

				case ContextMenuItemType.LargeImages:
					return ContextMenuItemType.LargeImages;

				case ContextMenuItemType.LargeImagesWithText:
					return ContextMenuItemType.LargeImagesWithText;

				case ContextMenuItemType.LargeImagesWithTextBelow:
					return ContextMenuItemType.LargeImagesWithTextBelow;

				case ContextMenuItemType.NavigationPaneOptions:
					return ContextMenuItemType.NavigationPaneOptions;

				case ContextMenuItemType.OpenInNewWindow:
					return ContextMenuItemType.OpenInNewWindow;

				default:
					return ContextMenuItemType.UnknownOrUserDefined;
			}
		}


		/// <summary>
		/// Moves the origin right and down by the left and top margins, and shrinks the size by the
		/// combined margins, clamping width and height at 0. For example, (10, 10, 100, 20) with
		/// left 5, right 5, top 4 and bottom 30 gives (15, 14, 90, 0).
		/// </summary>
		internal static Rectangle RectMinusMargins( Rectangle rect, Margins margins )
		{
			return new Rectangle( rect.Left + margins.Left,
				rect.Top + margins.Top,
				Math.Max(0, rect.Width - (margins.Left + margins.Right)),
				Math.Max(0, rect.Height - (margins.Top + margins.Bottom)));
		}


		/// <summary>
		/// Does the same as RectMinusMargins for a Padding value, with the same clamping to 0.
		/// </summary>
		internal static Rectangle RectMinusPadding( Rectangle rect, Padding padding )
		{
			return new Rectangle( rect.Left + padding.Left,
				rect.Top + padding.Top,
				Math.Max(0, rect.Width - (padding.Left + padding.Right)),
				Math.Max(0, rect.Height - (padding.Top + padding.Bottom)));
		}


		/// <summary>
		/// Resolves a default boolean value
		/// </summary>
		/// <param name="primaryBool">Style value of the element</param>
		/// <param name="secondaryBool">Style value of the parent element</param>
		/// <param name="defaultBool">Value used when both style values are Default</param>
		internal static bool ResolveDefaultableBoolean(
			DefaultableBoolean primaryBool,
			DefaultableBoolean secondaryBool,
			bool defaultBool)
		{
			// A True on the element wins outright. Default defers to the parent: a parent True
			// gives true, a parent Default gives defaultBool, and a parent False gives false. So
			// (Default, Default, true) gives true, while (Default, False, true) gives false.
			switch (primaryBool)
			{
				case DefaultableBoolean.True:
					return true;

				case DefaultableBoolean.Default:
					switch (secondaryBool)
					{
						case DefaultableBoolean.True:
							return true;

						case DefaultableBoolean.Default:
							return defaultBool;
					}
					// Reached when the primary value is Default and the parent value is False.
					return false;
			}

			// Reached when the primary value is False.
			return false;
		}


		internal static void SetAppearanceHAlign( ref AppearanceData appData, ref AppearancePropFlags requestedProps,
		                                          AppearancePropFlags propertyToSet, HAlign hAlign )
		{
			// The value is written only if the caller still requests this property and appData has
			// not already set it. Afterwards the flag is cleared from requestedProps, so a later
			// call for the same flag writes nothing. propertyToSet should be one flag. If appData
			// already holds the property, nothing changes and the flag stays requested.
			if ( (requestedProps & propertyToSet) != 0 &&
				 false == appData.HasPropertyBeenSet( propertyToSet ) )
			{
				switch ( propertyToSet )
				{
					case AppearancePropFlags.TextHAlign:
						appData.TextHAlign = hAlign;
						break;

					case AppearancePropFlags.ImageHAlign:
						appData.ImageHAlign = hAlign;
						break;
				}

				requestedProps &= ~propertyToSet;
			}
		}


		internal static void SetAppearanceVAlign( ref AppearanceData appData, ref AppearancePropFlags requestedProps,
		                                          AppearancePropFlags propertyToSet, VAlign vAlign )
		{
			// Uses the same gate and flag clearing as SetAppearanceHAlign, for TextVAlign and
			// ImageVAlign.
			if ( (requestedProps & propertyToSet) != 0 &&
				 false == appData.HasPropertyBeenSet( propertyToSet ) )
			{
				switch ( propertyToSet )
				{
					case AppearancePropFlags.TextVAlign:
						appData.TextVAlign = vAlign;
						break;

					case AppearancePropFlags.ImageVAlign:
						appData.ImageVAlign = vAlign;
						break;
				}

				requestedProps &= ~propertyToSet;
			}
		}


		internal static void SetAppearanceAlpha( ref AppearanceData appData, ref AppearancePropFlags requestedProps,
		                                          AppearancePropFlags propertyToSet, Alpha alpha )
		{
			// Uses the same gate and flag clearing as SetAppearanceHAlign. It covers the six alpha
			// flags; any other flag is cleared without a value being written.
			if ( (requestedProps & propertyToSet) != 0 &&
				 false == appData.HasPropertyBeenSet( propertyToSet ) )
			{
				switch ( propertyToSet )
				{
					case (AppearancePropFlags.BackColorAlpha):
						appData.BackColorAlpha = alpha;
						break;

					case (AppearancePropFlags.ForegroundAlpha):
						appData.ForegroundAlpha = alpha;
						break;

					case (AppearancePropFlags.BorderAlpha):
						appData.BorderAlpha = alpha;
						break;

					case (AppearancePropFlags.ImageAlpha):
						appData.ImageAlpha = alpha;
						break;

					case (AppearancePropFlags.ImageBackgroundAlpha):
						appData.ImageBackgroundAlpha = alpha;
						break;
					case (AppearancePropFlags.ThemedElementAlpha):
						appData.ThemedElementAlpha = alpha;
						break;
				}

				requestedProps &= ~propertyToSet;
			}
		}


		internal static void SetAppearanceColor( ref AppearanceData appData, ref AppearancePropFlags requestedProps,
		                                         AppearancePropFlags propertyToSet, Color color )
		{
			// Uses the same gate and flag clearing as SetAppearanceHAlign. It covers the back,
			// border and fore colors, including their disabled and second-gradient variants.
			if ( (requestedProps & propertyToSet) != 0 &&
				 false == appData.HasPropertyBeenSet( propertyToSet ) )
			{
				switch ( propertyToSet )
				{
					case (AppearancePropFlags.BackColor):
						appData.BackColor = color;
						break;

					case (AppearancePropFlags.BackColor2):
						appData.BackColor2 = color;
						break;

					case (AppearancePropFlags.BackColorDisabled):
						appData.BackColorDisabled = color;
						break;

					case (AppearancePropFlags.BackColorDisabled2):
						appData.BackColorDisabled2 = color;
						break;

					case (AppearancePropFlags.BorderColor):
						appData.BorderColor = color;
						break;

					case (AppearancePropFlags.BorderColor3DBase):
						appData.BorderColor3DBase = color;
						break;

					case (AppearancePropFlags.ForeColor):
						appData.ForeColor = color;
						break;

					case (AppearancePropFlags.ForeColorDisabled):
						appData.ForeColorDisabled = color;
						break;
				}

				requestedProps &= ~propertyToSet;
			}
		}


		/// <summary>
		/// Takes the width limit from GetWidthAvailableForItemText and the line height from
		/// GetSingleLineItemTextSize. Wrapped text is measured only when more than one line is
		/// allowed. The result is capped at MaxLines line heights: with a 15-pixel line, MaxLines
		/// of 2 and a 45-pixel wrapped measure, it returns 30. A null or detached item returns 0.
		/// </summary>
		internal static int GetItemTextHeight( UltraExplorerBarItem item, int itemAreaWidth, ref AppearanceData appData )
		{
			if ( item == null || item.ExplorerBar == null )
				return 0;

			int maxWidth = GetWidthAvailableForItemText( item, ref appData ) ;

			
			Font font = item.ExplorerBar.Font;
			Font newFont = null;
			if ( appData.HasFontData )
			{
				newFont = appData.CreateFont( font );
				if ( newFont != null )
					font = newFont;
			}

			Graphics g = DrawUtility.GetCachedGraphics( item.ExplorerBar );
			Size sizeOfOneLine = GetSingleLineItemTextSize( item, ref appData );

			int fullHeight = 0;
			// Wrapping is tried only when the one-line width, which already includes 4 extra
			// pixels, is at least the available width. Null or empty text always takes the
			// single-line height.
			bool doMultiline = item.SettingsResolved.MaxLines > 1 && false == ( sizeOfOneLine.Width < maxWidth );
			if ( doMultiline && item.Text != null && item.Text.Length > 0 )
			{
				Size multiLineSize = g.MeasureString( item.Text, font, maxWidth ).ToSize();
				fullHeight = Math.Min( sizeOfOneLine.Height * item.SettingsResolved.MaxLines, multiLineSize.Height );
			}
			else
				fullHeight = sizeOfOneLine.Height;
			
			// The borrowed Graphics must go back to DrawUtility. Only a font created from appData
			// is disposed; the control's own Font is left alone.
			DrawUtility.ReleaseCachedGraphics( g );

			if ( newFont != null )
				newFont.Dispose();

			return fullHeight;
		}


		internal static Size GetSingleLineItemTextSize( UltraExplorerBarItem item, ref AppearanceData appData )
		{
			if ( item == null || item.ExplorerBar == null )
				return Size.Empty;

			Font font = item.ExplorerBar.Font;
			Font newFont = null;
			if ( appData.HasFontData )
			{
				newFont = appData.CreateFont( font );
				if ( newFont != null )
					font = newFont;
			}

			Graphics g = DrawUtility.GetCachedGraphics( item.ExplorerBar );

			// A null or empty text is measured as a fixed sample string, so an empty item still
			// gets a real line height.
			string text;
			if ( null == item.Text || 0 == item.Text.Length )
				text = "Wj";
			else
				text = item.Text;

			Size textSizeOuter = g.MeasureString( text, font ).ToSize();
			DrawUtility.ReleaseCachedGraphics( g );

			if ( newFont != null )
				newFont.Dispose();

			// Adds 4 pixels to the measured width; the height is used as measured.
			Size textSize = new Size( textSizeOuter.Width + 4, textSizeOuter.Height );

			return textSize;
		}


		internal static int GetWidthAvailableForItemText( UltraExplorerBarItem item, ref AppearanceData appData )
		{
			if ( item == null || item.ExplorerBar == null )
				return 0;

			// item.Group must be non-null; only item and ExplorerBar are checked above.
			int startWidth = item.Group.ItemAreaWidth;

			bool hasImage = true;
			// No image space is reserved when text sits below a large image, when the item shows
			// neither an image nor the default image, or when the image is centered.
			if ( item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow ||
				 ( false == item.SettingsResolved.UseDefaultImage &&
				   null == appData.Image ) ||
				 appData.ImageHAlign == HAlign.Center )
			{
				hasImage = false;
			}

			int maxWidth = startWidth;
			// subtract text padding from the maxWidth
			//
			maxWidth -= item.ExplorerBar.Metrics.Item.TextPaddingHorzTotal;

			// subtract the indent from maxWidth
			//
			maxWidth -= item.SettingsResolved.Indent;

			if ( hasImage )
			{
				// reduce the maxWidth by the size of the image
				//
				maxWidth -= item.ImageSize.Width;

				// reduce the maxWidth by the total image padding
				//
				maxWidth -= item.ImagePadding.Left + item.ImagePadding.Right;

				// reduce the maxWidth by the PaddingBetweenTextAndImage member
				//
				int paddingBetweenImageAndText = ( appData.ImageHAlign == HAlign.Left ) ?
					item.ExplorerBar.Metrics.Item.PaddingBetweenTextAndImage.Left :
					item.ExplorerBar.Metrics.Item.PaddingBetweenTextAndImage.Right;
				// A left-aligned image uses the Left side of PaddingBetweenTextAndImage; any other
				// alignment uses the Right side.
				maxWidth -= paddingBetweenImageAndText;
			}

			// The result is not clamped, so a narrow group can give zero or a negative width. For
			// example, width 200 minus text padding 4, indent 10, image 16, image padding 2 + 2
			// and gap 3 gives 163.
			return maxWidth;
		}


		/// <summary>
		/// Starts from startWidth, a value the caller supplies. It subtracts a side image with its
		/// padding, the expansion button with its padding in ExplorerBar style when the indicator
		/// shows, and then one text spacing. A null or detached group returns 0.
		/// </summary>
		internal static int GetWidthAvailableForHeaderText( UltraExplorerBarGroup group, int startWidth, ref AppearanceData appData,
			                                                bool isNavigationPaneHeader )
		{
			if ( group == null || group.ExplorerBar == null )
				return 0;

			int maxWidth = startWidth;
			
			// reduce the maxWidth by the size of the image, if there is one.
			//
			if ( null != appData.Image )
			{
				if ( appData.ImageHAlign == HAlign.Left || appData.ImageHAlign == HAlign.Right )
					maxWidth -= group.ExplorerBar.GroupHeaderImageSize.Width + group.ExplorerBar.Metrics.Header.ImagePaddingHorzTotal;
			}

			// reduce the maxWidth by the size of the expansion indicator, if there is one.
			//
			if ( group.ExplorerBar.IsExplorerBarStyle && group.SettingsResolved.ShowExpansionIndicator )
			{
				maxWidth -= group.ExplorerBar.Metrics.Header.ExpandButtonSize.Width + group.ExplorerBar.Metrics.Header.ExpandButtonPaddingHorzTotal;
			}


			// reduce the maxWidth by the proper text padding
			//
			int spaceBetweenTextAndImage 
				= isNavigationPaneHeader ? 
				  group.ExplorerBar.Metrics.Header.TextPaddingHorzTotalNavigationPaneHeader :
				  group.ExplorerBar.Metrics.Header.TextPaddingHorzTotal;

			// With a left or right image, the text-to-image gap replaces the text padding chosen
			// above rather than being added to it. Note that a centered image reserves no width at
			// all.
			if ( null != appData.Image && appData.ImageHAlign == HAlign.Left )
				spaceBetweenTextAndImage = group.ExplorerBar.Metrics.Header.PaddingBetweenTextAndImage.Left;
			else if ( null != appData.Image && appData.ImageHAlign == HAlign.Right )
				spaceBetweenTextAndImage = group.ExplorerBar.Metrics.Header.PaddingBetweenTextAndImage.Right;

			maxWidth -= spaceBetweenTextAndImage;

			return maxWidth;
		}


		/// <summary>
		/// Installs one ColorMap that turns every pixel of transparentColor into Color.Transparent.
		/// Any ColorMaps already on the element are replaced.
		/// </summary>
		internal static void ApplyTransparentColor( ImageUIElement imageElement, Color transparentColor )
		{
			// if the transparentColor is Color.Transparent, then we don't have to adjust
			// the alpha values in any pixels.
			//
			if ( Color.Transparent != transparentColor )
			{
				ColorMap map = new ColorMap();
				map.NewColor = Color.Transparent;
				map.OldColor = transparentColor;

				imageElement.ColorMaps = new ColorMap[] { map };
			}
		}


		internal static System.Windows.Forms.Form GetParentForm( System.Windows.Forms.Control control )
		{
			// A control with no Parent yields null, even when the control is a Form itself.
			if ( null == control || null == control.Parent )
				return null ;
				
			try
			{
				// make sure we have permissions to get a parentform - or it will throw an unexpected error
				//
				UIPermission uiPermission = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
 
				// The assert lets FindForm run without the UI permission demand failing higher up
				// the stack. Any exception still yields null, and the finally block removes the
				// assert when the call ends.
				uiPermission.Assert();
 
				return control.FindForm();
			}
			catch ( System.Exception  )
			{
				return null;
			}
			finally
			{
				CodeAccessPermission.RevertAssert();
			}
		}


		internal static Color XPHighlightLightColor
		{
			get
			{
				// Recomputed from the current system Highlight color on every read. Hue is
				// multiplied by 0.87, brightness divided by 0.67 and saturation multiplied by
				// 0.167, so a brightness of 0.5 becomes about 0.746.
				return Infragistics.Shared.XPItemColor.ColorFromHLS( SystemColors.Highlight.GetHue() * .87f,
					SystemColors.Highlight.GetBrightness() / .67f,
					SystemColors.Highlight.GetSaturation() * .167f );
			}
		}


		internal static bool IsControlKeyDown
		{
			get
			{
				// Reads the live modifier state at call time. The result is true whenever Ctrl is
				// held, even if Shift or Alt is held as well.
				return ( Control.ModifierKeys & Keys.Control ) == Keys.Control ;
			}
		}
	}
}
