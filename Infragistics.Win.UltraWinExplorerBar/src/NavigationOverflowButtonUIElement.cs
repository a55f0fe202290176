/*
 * Draws a flat button for one navigation pane group in the overflow area and sends clicks on it to
 * that group. Painting looks up the image from the resolved appearance through the group's
 * overflow image list and falls back to the control's default overflow image. The image is then
 * shrunk to fit inside the borders and centred. A click activates the group when it can be
 * activated and then runs the group's header click. A right button release outside design mode
 * opens the group header context menu, and accessibility is handed to the group's own accessible
 * object.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The button of a group whose header does not fit in the navigation pane: it shows the group's image
	/// in the overflow button area, and a click on it selects the group.
	/// </summary>
	public class NavigationOverflowButtonUIElement : ButtonUIElementBase
	{
		private UltraExplorerBarGroup group;

		internal NavigationOverflowButtonUIElement( UIElement parent, UltraExplorerBarGroup group ) : base( parent )
		{
			this.group = group;
		}

		/// <summary>
		/// Points this element at another group; every member reads the group through this field.
		/// </summary>
		internal void Initialize( UltraExplorerBarGroup group )
		{
			this.group = group;
		}

		/// <summary>The group the button stands for.</summary>
		public UltraExplorerBarGroup Group { get { return this.group; } }

		public override object PrimaryContext { get { return this.group; } }

		public override UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Flat; }
		}

		public override bool Enabled
		{
			get { return this.group != null && this.group.EnabledResolved; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.group.ResolveNavigationOverflowButtonAppearance( ref appearance, ref requestedProps );
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// The image list is consulted only when the appearance has an Image setting; otherwise
			// the control's default image is used.
			object imageSetting = drawParams.AppearanceData.Image;
			Image image = imageSetting != null ? drawParams.AppearanceData.GetImage( this.group.NavigationOverflowButtonImageList ) : null;

			if ( image == null )
				image = this.group.ExplorerBar.DefaultNavigationOverflowButtonImage;

			if ( image == null )
				return;

			Rectangle rect = this.RectInsideBorders;
			Size size = image.Size;
			// Each side is clamped on its own: a 32x32 image in a 24x40 rect becomes 24x32 and is
			// drawn with offsets 0 and 4.
			if ( size.Width > rect.Width || size.Height > rect.Height )
				size = new Size( System.Math.Min( size.Width, rect.Width ), System.Math.Min( size.Height, rect.Height ) );

			Rectangle imageRect = new Rectangle( rect.X + ( rect.Width - size.Width ) / 2, rect.Y + ( rect.Height - size.Height ) / 2, size.Width, size.Height );
			drawParams.DrawImage( image, imageRect, true, null );
		}

		/// <summary>Selects the group, as a click on its header does.</summary>
		protected override void OnClick()
		{
			if ( this.group == null || this.group.ExplorerBar == null )
				return;

			if ( this.group.IsActivateable )
				this.group.ExplorerBar.ActiveGroup = this.group;

			// Marks the header as last pressed with the left button before DoHeaderClick runs,
			// which gives the overflow click the same path as a left click on the header.
			this.group.lastMouseButtonDownOnHeader = MouseButtons.Left;
			this.group.DoHeaderClick();
		}

		protected override bool OnMouseUp( MouseEventArgs e )
		{
			// Returning true reports the release as handled, so the base handler is skipped
			// whenever the menu is shown.
			if ( ( e.Button & MouseButtons.Right ) == MouseButtons.Right && this.group != null && !this.group.ExplorerBar.IsDesignMode )
			{
				this.group.ExplorerBar.ShowGroupHeaderContextMenu( this.group, ClickArea.GroupHeader );
				return true;
			}

			return base.OnMouseUp( e );
		}

		public override bool IsAccessibleElement { get { return true; } }

		public override AccessibleObject AccessibilityInstance
		{
			get { return this.group == null ? null : this.group.AccessibilityObject; }
		}
	}
}
