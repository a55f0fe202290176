using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Fills the gap between the image area and the text area of an item, so the gap belongs to the
	/// item element like the areas beside it.
	/// </summary>
	public class BetweenTextAndImageUIElement : UIElement
	{
		internal BetweenTextAndImageUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Places the element between its image and text area siblings, over the height of the item.
		/// </summary>
		internal void SetRect()
		{
			UIElement parent = this.Parent;
			UIElement image = parent.GetDescendant( typeof( ItemImageAreaUIElement ) );
			UIElement text = parent.GetDescendant( typeof( ItemTextAreaUIElement ) );

			if ( image == null || text == null )
			{
				this.Rect = Rectangle.Empty;
				return;
			}

			Rectangle inside = parent.RectInsideBorders;
			int left = System.Math.Min( image.Rect.Right, text.Rect.Right );
			int right = System.Math.Max( image.Rect.Left, text.Rect.Left );

			this.Rect = right > left ? new Rectangle( left, inside.Top, right - left, inside.Height ) : Rectangle.Empty;
		}

		protected override bool DrawsBackColor { get { return false; } }

		protected override bool DrawsImageBackground { get { return false; } }
	}
}
