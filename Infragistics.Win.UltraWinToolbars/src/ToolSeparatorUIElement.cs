using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Separater UIElement
	/// </summary>
	public class ToolSeparatorUIElement : UIElement
	{									   
		private bool vertical				= false;
		private ToolbarStyle style;
										   			
		/// <summary>      
		/// Constructor 
		/// </summary>
		/// <param name="parentElement"></param>
		public ToolSeparatorUIElement( UIElement parentElement ) : base( parentElement )
		{
			
		}

		// AS 2/29/08 BR31010
		// Replaced DrawSeparator with the individual pieces.
		//
		/// <summary>
		/// For drawing background color.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// do nothing
		}

		// AS 2/29/08 BR31010
		// Replaced DrawSeparator with the individual pieces.
		//
		/// <summary>
		/// For drawing border.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			Rectangle rect		= this.Rect;

			// Calculate the start and end points of the separator
			Point startPoint				= Point.Empty;
			Point  endPoint					= Point.Empty;

			if ( this.vertical )
			{
				if (this.Style == ToolbarStyle.Office2003)
				{
					// Office2003 vertical lines span the middle half of the height; e.g. a 6x20
					// rect at 0,0 gives x=2 from y=4 to y=13.
					startPoint.X	= rect.Left + (rect.Width / 2) - 1;
					startPoint.Y	= rect.Top + (rect.Height / 4) - 1;
				
					endPoint.X		= startPoint.X;
					endPoint.Y		= rect.Bottom - (rect.Height / 4) - 2;
				}
				else
				{
					startPoint.X	= rect.Left + (rect.Width / 2) - 1;
					startPoint.Y	= rect.Top + 1;
				
					endPoint.X		= startPoint.X;
					endPoint.Y		= rect.Bottom - 1;
				}
			}
			else
			{
				if (this.Style == ToolbarStyle.Office2003)
				{
					startPoint.Y	= rect.Top + (rect.Height / 2) - 1;
					// Office2003 horizontal lines span the middle half of the width; e.g. a 20x6
					// rect at 0,0 gives y=2 from x=6 to x=14.
					startPoint.X	= rect.Left + (rect.Width / 4) + 1;

					endPoint.X = rect.Right - (rect.Width / 4) - 1;
					endPoint.Y = startPoint.Y;
				}
				else
				{
					startPoint.X	= rect.Left + 1;
					startPoint.Y	= rect.Top + (rect.Height / 2) - 1;

					endPoint.X		= rect.Right - 1;
					endPoint.Y		= startPoint.Y;
				}
			}

			// Do the drawing
			if ( this.Style == ToolbarStyle.Office2000 || this.Style == ToolbarStyle.Office2003 )
			{
				Pen darkPen, lightPen;

				if (this.Style == ToolbarStyle.Office2000 )
				{
					darkPen = drawParams.GetPen(
						DrawCache.PenType.SeparatorDark,  
						SystemColors.ControlDark 
						);

					lightPen = drawParams.GetPen(
						DrawCache.PenType.SeparatorLight,   
						SystemColors.ControlLightLight 
						);

				}
				else
				{
					// These pens are created per draw rather than taken from the draw cache, so
					// they are disposed after use below.
					darkPen = Utilities.CreatePen(Office2003Colors.SeparatorDark);
					lightPen = Utilities.CreatePen(Office2003Colors.SeparatorLight);
				}

				drawParams.Graphics.DrawLine( darkPen, startPoint, endPoint );

				// The light line sits one pixel from the dark one to give a two-tone etched look;
				// Office2003 also shifts it along the line.
				if ( this.vertical )
				{
					if ( this.Style == ToolbarStyle.Office2000 )
					{
						startPoint.X += 1;
						endPoint.X += 1;
					}
					else
					{
						startPoint.X += 1;
						startPoint.Y += 1;
						endPoint.X += 1;
						endPoint.Y += 1;
					}
				}
				else
				{
					if ( this.Style == ToolbarStyle.Office2000 )
					{
						startPoint.Y += 1;
						endPoint.Y += 1;
					}
					else
					{
						startPoint.X += 1;
						startPoint.Y += 1;
						endPoint.X += 1;
						endPoint.Y += 1;
					}
				}
			    
				drawParams.Graphics.DrawLine( lightPen, startPoint, endPoint );


				// JJD 12/19/01
				// Dispose non-cached pens
				if (this.Style == ToolbarStyle.Office2003 )
				{
					darkPen.Dispose();
					lightPen.Dispose();
				}
				

			}
			else
			{
				// Other styles draw a single dark line with a cached pen.
				Pen pen = drawParams.GetPen( DrawCache.PenType.Default,   SystemColors.ControlDark );

				drawParams.Graphics.DrawLine( pen, startPoint, endPoint );
			}
		}

		// AS 2/29/08 BR31010
		// Replaced DrawSeparator with the individual pieces.
		//
		/// <summary>
		/// For drawing image background.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// do nothing
		}

		internal ToolbarStyle Style
		{
			get { return this.style; }
		}

		// AS 2/29/08 BR31010
		/// <summary>
		/// Returns true if the separator is a vertical one.
		/// </summary>
		public bool Vertical
		{
			get { return this.vertical; }
		}

		/// <summary>
		/// Must be called before drawing; until then vertical is false and the style is the enum
		/// default.
		/// </summary>
		internal protected void Initialize(bool vertical, ToolbarStyle style)
		{
			this.vertical = vertical;
			this.style = style;
		}
	}
}
