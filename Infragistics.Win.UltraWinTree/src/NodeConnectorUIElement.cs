using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// UIElement for drawing node connectors
	/// </summary>
	public class NodeConnectorUIElement : UIElement
	{

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		public NodeConnectorUIElement( UIElement parent ) : base( parent )
		{
		}


		/// <summary>
		/// Initializes appearance attributes.
		/// </summary>
		/// <param name="appearance">Updated with resolved appearance properties.</param>
		/// <param name="requestedProps">Appearance properties required by the draw implementation.</param>
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			appearance.BorderColor = this.TreeControl.NodeConnectorColor;
		}


        #region Draw Functions

		/// <summary>
		/// Draws the background of the element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			// don't call base
		}

		/// <summary>
		/// Draws the image of the background.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			// don't call base
		}
		
		/// <summary>
		/// Draws the connector line as a border side in the middle of the element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			// Skips drawing when the element lies outside the region being repainted.
			if ( false == drawParams.InvalidRect.IntersectsWith( this.Rect ) )
				return;

			Rectangle renderRect = this.Rect;

			// The line is one pixel wide at the horizontal centre of the indent-wide element.
			// Height grows by one so touching segments overlap and leave no gap.
			renderRect.X = (renderRect.Left + renderRect.Right) / 2;
			renderRect.Width = 1;
            renderRect.Height += 1;
            
			Border3DSide borderSides = Border3DSide.Left;

			UIElementBorderStyle borderStyle = this.TreeControl.NodeConnectorBorderStyle;

			switch( borderStyle )
			{
				// Dotted and dashed lines are snapped to an even start and an even length, so the
				// dot pattern stays in phase across segments.
				case UIElementBorderStyle.Dotted:
				case UIElementBorderStyle.Dashed:
					// force the rect to use even numbers
					if(renderRect.Y % 2 > 0)
						renderRect.Y -= 1;
					if(renderRect.Height % 2 > 0)
						renderRect.Height -= 1;
					
					break;

				// Soft styles need two pixels, the left and right sides, to show both the light
				// and the dark edge.
				case UIElementBorderStyle.InsetSoft:
					borderSides |= Border3DSide.Right;
					renderRect.Width++;
					break;
					
				case UIElementBorderStyle.RaisedSoft:
					borderSides = Border3DSide.Left | Border3DSide.Right;
					renderRect.X -= 1;
					renderRect.Width += 1;
					break;
			}

			// finally draw the border side
			drawParams.DrawBorders( borderStyle, borderSides, 
				drawParams.AppearanceData.BorderColor, renderRect, drawParams.InvalidRect );
		}

	    #endregion Draw Functions


		/// <summary>
		/// Returns the tree control
		/// </summary>
		/// <remarks>
		/// <b>NOTE:</b> This.Control will not work for this element so we will lookup
		/// the context for it.
		/// </remarks>
		public UltraTree TreeControl { get { return (UltraTree)this.GetContext(typeof(UltraTree)); } }
	}
}
