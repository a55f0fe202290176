/*
 * Produces small "more items" bitmaps: a bordered 20×8 box with a filled triangle pointing up or
 * down and three dots. The three public overloads only choose the brushes and pen, from an
 * appearance, from explicit colors or from the defaults, and all draw through GetMoreItemsImage.
 * Default-colored images are built once and cached in static fields, so the same instance is
 * returned every time and must stay undisposed.
 */
using System;
using System.Drawing;
using Infragistics.Win; 

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Summary description for MoreActivityIndicator.
	/// </summary>
	internal class MoreActivityIndicator
	{
		/// <summary>
		/// Stay null until the bool overload first asks for that direction.
		/// </summary>
		private static Image DefaultUpIndicatorImage = null;
		private static Image DefaultDownIndicatorImage = null;
		/// <summary>
		/// Shared system brushes and pens; the Equals checks below keep them from being disposed.
		/// </summary>
		private static Brush DefaultBackColorBrush		= Brushes.LightYellow;
		private static Brush DefaultForeColorBrush		= Brushes.Black;
		private static Pen   DefaultForeColorPen		= Pens.Black;

		// Overload that takes in the appearance object.
		//
		public static Image GetMoreActivityIndicator( AppearanceData appearance, bool down )
		{
			#region Appearance Optimizations
			Pen forePen;
			Brush backBrush;
			// Only colors the appearance explicitly sets replace the defaults.
			if ( appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				backBrush = Utilities.CreateSolidBrush( appearance.BackColor );
			else
				backBrush = DefaultBackColorBrush;

			Brush foreBrush;
			if ( appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				foreBrush = Utilities.CreateSolidBrush( appearance.ForeColor );
				forePen = Utilities.CreatePen( appearance.ForeColor );
			}
			else
			{
				foreBrush = DefaultForeColorBrush;
				forePen = DefaultForeColorPen;
			}

			Image retValue = GetMoreItemsImage( backBrush, foreBrush, forePen, down );

			// Disposes only the objects created here; disposing a shared default would affect
			// every later call.
			if ( !backBrush.Equals( DefaultBackColorBrush ) )
				backBrush.Dispose( );

			if ( !foreBrush.Equals( DefaultForeColorBrush ) )
				foreBrush.Dispose( );

			if ( !forePen.Equals( DefaultForeColorPen ) )
				forePen.Dispose( );

			return retValue;
			#endregion
		}

        /// <summary>
        /// Returns an image representing the UltraSchedules appearance for the more indicators with the specified colors.
        /// </summary>
        /// <param name="forecolor">The forecolor</param>
        /// <param name="backcolor">The backcolor</param>
        /// <param name="down">Indicates whether to return the scroll up or scroll down image</param>
        public static Image GetMoreActivityIndicator( Color forecolor, Color backcolor, bool down )
		{
			Brush  backBrush			= Utilities.CreateSolidBrush( backcolor );
			Brush  foreBrush			= Utilities.CreateSolidBrush( forecolor );
			Pen    forePen				= Utilities.CreatePen( forecolor );
			// A new bitmap is drawn on each call and the caller owns it; the pen and brushes are
			// only needed while drawing.
			Image retValue				= GetMoreItemsImage( backBrush, foreBrush, forePen, down );
			backBrush.Dispose();
			foreBrush.Dispose();
			forePen.Dispose();
			return retValue;
		}

		public static Image GetMoreActivityIndicator( bool down )
		{
			Image retValue = null;
			// Cache image so we don't have to create a new one every time.
			//
			if ( down )
			{
				if ( null == DefaultDownIndicatorImage )
					DefaultDownIndicatorImage = GetMoreItemsImage( DefaultBackColorBrush, DefaultForeColorBrush, DefaultForeColorPen, down );

				retValue = DefaultDownIndicatorImage;
			}
			else
			{
				if ( null == DefaultUpIndicatorImage )
					DefaultUpIndicatorImage = GetMoreItemsImage( DefaultBackColorBrush, DefaultForeColorBrush, DefaultForeColorPen, down );
				retValue = DefaultUpIndicatorImage;
			}
			return retValue;
		}

		

		private static Image GetMoreItemsImage( Brush backColorBrush, Brush foreColorBrush, Pen foreColorPen, bool down )
		{
			Rectangle rect = new Rectangle(0,0,20,8);
			Bitmap bm = new Bitmap( rect.Width, rect.Height);
			Graphics g = Graphics.FromImage( bm );

 
			g.FillRectangle( backColorBrush, rect );
			// Width 19 and height 7, because a one-pixel pen outlines width+1 pixels; this keeps
			// the border on pixels 0..19 by 0..7.
			g.DrawRectangle( foreColorPen, 0,0,19,7 );
            
			Point[] pts;
			int ylinepos = 0;

			// Down puts the triangle's base at y=2 and its apex at (5,5); up mirrors this with
			// apex (5,2). Dots sit on row 2 or 4.
			if ( down )
			{
				ylinepos = 2;
				pts		= new Point[]{ new Point( 2,2 ), new Point( 8,2 ), new Point( 5,5 ) };
			}
			else
			{
				ylinepos = 4;
				pts		= new Point[]{ new Point( 2,5 ), new Point( 8,5 ), new Point( 5,2 ) };
			}

			g.FillPolygon( foreColorBrush, pts );
			g.DrawPolygon( foreColorPen, pts );
			// A 1×1 outline paints a 2×2 block, so dots at x=10, 13 and 16 leave one-pixel gaps.
			g.DrawRectangle( foreColorPen, 10, ylinepos, 1, 1);
			g.DrawRectangle( foreColorPen, 13, ylinepos, 1, 1);
			g.DrawRectangle( foreColorPen, 16, ylinepos, 1, 1);

			g.Dispose();

			return bm;
		}
	}
}
