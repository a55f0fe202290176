using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The UI Container for the UltraTreeNode.
	/// </summary>
	public class PreNodeAreaUIElement : UIElement
	{
		/// <summary>
		/// Initializes a new instance of <see cref="PreNodeAreaUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		public PreNodeAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Called when the element's main appearance needs to be retrieved.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Returning early leaves the border color unset, so the connector draws with whatever
			// color the appearance already held.
			UltraTree tree = this.Control as UltraTree;

			// If we don't have a tree, just return
			if ( tree == null )
				return;

			appearance.BorderColor = tree.NodeConnectorColor;
		}

		/// <summary>
		/// Returns the UltraTreeNode associated with this element.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return (UltraTreeNode)this.GetContext( typeof( UltraTreeNode ) ); }
		}

		/// <summary>
		/// Overriden property. Returns the node associated with this UIElement.
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			// Only in full-row-select mode does a click on the connector area select the node;
			// otherwise this element is not a selection target.
			get 
			{ 
				// Unlike the other members, this does not check for a null tree, so it assumes the
				// element always sits inside an UltraTree.
				UltraTree tree = this.Control as UltraTree;
		
				// we'll only select the node if the tree is in fullrowselect mode
				if ( tree.IsInFullRowSelectMode )
					return this.Node;
            
				return null;
			}
		}


		/// <summary>
		/// Called to position elements that need custom positioning.
		/// </summary>
		protected override void PositionChildElements()
		{
			// if there is no expansion indicator clear the child elements and return
			if ( !this.Node.HasExpansionIndicator )
			{
				// Dropping a leftover indicator here keeps a node that lost its expand button from
				// still showing or hit-testing one.
				if ( null != this.childElementsCollection && 
					0 < this.childElementsCollection.Count )
					this.childElementsCollection.Clear();

				return;
			}

			// An existing indicator is reused rather than recreated on each layout pass, so its
			// state survives repositioning.
			ExpansionIndicatorUIElement exIndicator = null;

			// Only bother extracting from the array if it's not empty.
			//
			if ( null != this.childElementsCollection && 
				0 < this.childElementsCollection.Count )
				exIndicator = (ExpansionIndicatorUIElement)UIElement.ExtractExistingElement( this.childElementsCollection,
					typeof( ExpansionIndicatorUIElement ), false );

			if ( null == exIndicator )
			{
				exIndicator = new ExpansionIndicatorUIElement( this );
				this.ChildElements.Add( exIndicator );
			}

			// Calculate the center of the node connector area
			//
			Rectangle rect = this.Rect;

			// Need to move up a pixel for odd rows
			//
			int top = rect.Top + 1 + (rect.Height - UltraTreeNode.EXPANSION_INDICATOR_WIDTH)/2;

			// Dotted connector lines alternate pixels, so rows starting on an odd Y are shifted up
			// one pixel to keep the dots aligned from row to row.
			if ( rect.Top % 2 > 0 )
				top--;

			// The indicator is a square centered horizontally in the element. For example, Left 0
			// and Width 19 with a width constant of 9 give X = 0 + 9 - 4 = 5.
			exIndicator.Rect = new Rectangle( rect.Left + rect.Width/2 - UltraTreeNode.EXPANSION_INDICATOR_WIDTH/2,
				top,
				UltraTreeNode.EXPANSION_INDICATOR_WIDTH, UltraTreeNode.EXPANSION_INDICATOR_WIDTH ); 
		}

		/// <summary>
		/// Called to cause the element to draw its general backcolor. 
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// We need to specifically override to not draw anything.
			//
		}

		/// <summary>
		/// Called to draw the background image. 
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// We need to specifically override to not draw anything.
			//
		}

		/// <summary>
		/// Draws the node connector lines.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraTree tree = this.Control as UltraTree;

			// If we don't have a tree, just return
			if ( tree == null )
				return;

			if ( !tree.ShowLines )
				return;

			// if the rect doesn't need to be drawn because its clipped, return
			if ( !drawParams.InvalidRect.IntersectsWith( this.Rect ) )
				return;

			// To draw the connector, all we need to do is draw the top border of a
			// one pixel high rectangle at the vertical midpoint of the element
			//

			Rectangle rect = this.Rect;

			// Get the midpoints of the element
			//
			int verticalMidpoint = ( rect.Top + rect.Bottom + 1 )/2;

			// Need to move up a pixel for odd rows
			//
			if ( rect.Top % 2 > 0 )
				verticalMidpoint--;

			// The line starts at the horizontal center, or at the right edge of the expand button
			// when there is one, so it never crosses the button.
			int centerPos;

			centerPos = rect.Left + rect.Width/2;

			if ( this.Node.HasExpansionIndicator )
				centerPos += UltraTreeNode.EXPANSION_INDICATOR_WIDTH/2;

			rect.X = centerPos;
			// The width runs from the start point to one pixel past the element's right edge,
			// joining the line to the node content beside it.
			rect.Width = 1 + this.Rect.Right - rect.Left;
			// draw a horizontal line at the vertical midpoint that extends to the right of the node
			//
			rect.Y = verticalMidpoint;
			rect.Height = 1;

			Border3DSide sideSelect = Border3DSide.Top;

			// Dotted and dashed styles draw a two-pixel-high rectangle with both top and bottom
			// borders. Dashed also moves up one pixel so the pair stays centered on the midpoint.
			switch ( tree.NodeConnectorBorderStyle )
			{
				case UIElementBorderStyle.Dotted:
					rect.Height += 1;
					sideSelect |= Border3DSide.Bottom;
					break;
				case UIElementBorderStyle.Dashed:
					rect.Y -= 1;
					rect.Height += 1;
					sideSelect |= Border3DSide.Bottom;
					break;
			}

			drawParams.DrawBorders( tree.NodeConnectorBorderStyle,
				sideSelect,
				drawParams.AppearanceData.BorderColor, rect, drawParams.InvalidRect );
		}

		/// <summary>
		/// Gets the style of the element's border
		/// </summary>
		/// <returns></returns>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The element draws no border of its own; the connector is drawn explicitly in
				// DrawForeground.
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Gets which sides of the border should be drawn
		/// </summary>
		/// <returns></returns>
		public override Border3DSide BorderSides
		{
			get
			{
				return 0;
			}
		}
	}
}
