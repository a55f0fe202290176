/*
 * Draws the flat button at the right of the overflow area and opens the quick customize menu when
 * it is clicked. The owning control is found through this.Control cast to UltraExplorerBar. When
 * the cast yields null, the button draws an arrow, does nothing on click and exposes no accessible
 * object. The control's quick customize image is clamped and centred the same way as on the group
 * overflow buttons.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The button at the right of the navigation pane's overflow button area that opens the quick
	/// customize menu.
	/// </summary>
	public class NavigationOverflowQuickCustomizeButtonUIElement : ButtonUIElementBase
	{
		internal NavigationOverflowQuickCustomizeButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		internal UltraExplorerBar ExplorerBar
		{
			get { return this.Control as UltraExplorerBar; }
		}

		public override UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Flat; }
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			Image image = explorerBar == null ? null : explorerBar.NavigationOverflowQuickCustomizeImage;
			Rectangle rect = this.RectInsideBorders;

			if ( image != null )
			{
				// Each side is clamped on its own, so a 20x20 image in a 16x24 rect is drawn at
				// 16x20, 2 pixels down.
				Size size = new Size( System.Math.Min( image.Width, rect.Width ), System.Math.Min( image.Height, rect.Height ) );
				drawParams.DrawImage( image, new Rectangle( rect.X + ( rect.Width - size.Width ) / 2, rect.Y + ( rect.Height - size.Height ) / 2, size.Width, size.Height ), true, null );
			}
			else
				drawParams.DrawArrowIndicator( ScrollButton.Right, rect, this.ButtonState );
		}

		/// <summary>Opens the quick customize menu.</summary>
		protected override void OnClick()
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;

			if ( explorerBar != null )
				explorerBar.ShowNavigationOverflowButtonAreaQuickCustomizeMenu();
		}

		public override bool IsAccessibleElement { get { return true; } }

		public override AccessibleObject AccessibilityInstance
		{
			get { return this.ExplorerBar == null ? null : this.ExplorerBar.QuickCustomizeButtonAccessibleObject; }
		}
	}
}
