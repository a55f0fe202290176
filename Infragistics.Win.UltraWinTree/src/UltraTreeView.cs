using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The area the tree shows its nodes in, finding the node at a point, and scrolling.
	/// </summary>
	public partial class UltraTree
	{
		#region ViewableArea

		/// <summary>
		/// The rectangle the nodes are shown in: the inside of the borders less the scroll bars that
		/// are showing.
		/// </summary>
		internal Rectangle ViewableArea
		{
			get
			{
				Rectangle rect = ((IScrollableControl)this).RectInsideBorders;

				if ( this.ScrollbarControl.VScrollVisible )
					rect.Width = Math.Max( 0, rect.Width - SystemInformation.VerticalScrollBarWidth );

				if ( this.ScrollbarControl.HScrollVisible )
					rect.Height = Math.Max( 0, rect.Height - SystemInformation.HorizontalScrollBarHeight );

				return rect;
			}
		}

		#endregion ViewableArea

		#region IsNodeInFullView

		/// <summary>
		/// Whether the whole height of the node is inside the viewable area; no node counts as in
		/// view, so that nothing scrolls for it.
		/// </summary>
		internal bool IsNodeInFullView( UltraTreeNode node )
		{
			if ( null == node )
				return true;

			if ( node.VisibleIndex < 0 || null == this.TopNode || node.VisibleIndex < this.TopNode.VisibleIndex )
				return false;

			Rectangle bounds = node.Bounds;
			Rectangle viewable = this.ViewableArea;
			return bounds.Top >= viewable.Top && bounds.Bottom <= viewable.Bottom;
		}

		#endregion IsNodeInFullView

		#region GetNodeFromPoint

		/// <summary>
		/// Returns the node whose element is at the point (client coordinates), or null.
		/// </summary>
		public UltraTreeNode GetNodeFromPoint( Point point )
		{
			UIElement element = this.UIElement.ElementFromPoint( point );

			if ( null == element )
				return null;

			TreeNodeUIElement nodeElement = element.GetAncestor( typeof( TreeNodeUIElement ) ) as TreeNodeUIElement;
			return null != nodeElement ? nodeElement.Node : null;
		}

		/// <summary>
		/// Returns the node whose element is at the point (client coordinates), or null.
		/// </summary>
		public UltraTreeNode GetNodeFromPoint( int x, int y )
		{
			return this.GetNodeFromPoint( new Point( x, y ) );
		}

		#endregion GetNodeFromPoint

		#region ContinueScrolling

		/// <summary>
		/// Whether a drag scroll goes on: the left button is still down. The pointer's place in
		/// client coordinates is handed back.
		/// </summary>
		internal bool ContinueScrolling( out Point mouseLoc )
		{
			mouseLoc = this.PointToClient( Control.MousePosition );
			return ( Control.MouseButtons & MouseButtons.Left ) != 0 && this.IsHandleCreated;
		}

		#endregion ContinueScrolling

		#region ScrollControl

		/// <summary>
		/// Moves the contents of <paramref name="scrollRect"/> by the given offsets within
		/// <paramref name="clipRect"/>. The element tree paints the moved contents again, so the
		/// rectangle is invalidated; the area uncovered is reported back.
		/// </summary>
		internal void ScrollControl( int dx, int dy, Rectangle scrollRect, Rectangle clipRect, ref Rectangle updateRect,
			bool eraseBackground, bool invalidate, bool scrollChildren, short flags )
		{
			Rectangle uncovered = scrollRect;
			if ( dy < 0 )
			{
				uncovered.Y = scrollRect.Bottom + dy;
				uncovered.Height = -dy;
			}
			else if ( dy > 0 )
				uncovered.Height = dy;

			updateRect = Rectangle.Intersect( uncovered, scrollRect );

			if ( invalidate )
				this.Invalidate( scrollRect );
		}

		#endregion ScrollControl
	}
}
