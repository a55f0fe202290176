/*
 * Paints an analog clock face inside the element's borders and can keep it current. With
 * autoUpdate, each tick of the shared TimerManager stores the current time and invalidates the
 * element. The Time property sets a time directly and repaints only on change. DrawImage hands the
 * stored time to DrawClockImage, which fills a circle, marks the twelve hours and draws the minute
 * and hour hands.
 */
namespace Infragistics.Win.UltraWinStatusBar
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Infragistics.Win;
	using Infragistics.Shared;  

	/// <summary>
	/// Class for Clock UIElement
	/// </summary>
	public class ClockUIElement : UIElement
	{
		#region Constants

		/// <summary>
		/// Pixels of face per unit of pen width. A 40-pixel face gives 40 / 16 = 2, and anything
		/// under 32 pixels gives 1.
		/// </summary>
		private const int DEFAULT_SIZE				= 16;
		#endregion Constants

		#region Variables
		/// <summary>
		/// Starts at construction time, so the first paint shows a real time before any tick or
		/// Time assignment.
		/// </summary>
		private DateTime time = DateTime.Now;
		#endregion Variables
		
		#region Constructor

		/// <summary>
		/// Constructor for ClockUIElement
		/// </summary>
		/// <param name="autoUpdate">True to update the time as the timer elapses</param>
		/// <param name="parent">Parent UIElement</param>
		public ClockUIElement( bool autoUpdate, UIElement parent ) : base(parent)
		{
			if ( autoUpdate )
			{
				TimerManager.TimeElapsed += new EventHandler(this.OnTimeElapsed);
			}
		}
		
		#endregion Constructor

		#region Properties

		#region Time
		/// <summary>
		/// Time displayed by the clock
		/// </summary>
		public DateTime Time 
		{
			get 
			{
				return this.time;
			}

			set 
			{ 
				if (value == this.time) 
					return;

				this.time = value;

				if ( !this.IsDrawing )
					this.Invalidate();
			}
		}
		#endregion Time
	
		#endregion Properties

		#region Methods

		#region OnTimeElapsed
		private void OnTimeElapsed(object sender, EventArgs e)
		{
			this.time = DateTime.Now;

			// The field is written without comparison, so each tick invalidates. This is skipped
			// during a draw or once this element or its control element is disposed.
			if ( !this.IsDrawing && !this.Disposed && !this.ControlElement.Disposed )
				this.Invalidate();
		}
		#endregion OnTimeElapsed

		#region DrawImage

		/// <summary>
		/// DrawImage override
		/// </summary>
		/// <param name="drawParams">Current draw params</param>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			this.DrawClockImage (ref drawParams, this.time);
		}

		#endregion DrawImage

		#region DrawClockImage
		/// <summary>
		/// Draws the clock image
		/// </summary>
		/// <param name="drawParams">Current draw params</param>
		/// <param name="time">Time to be used for painting the clock</param>
		public  void DrawClockImage( ref UIElementDrawParams drawParams, DateTime time )
		{
			// calculate starting point
			Rectangle rectInsideBorders		= this.RectInsideBorders;
			Point startingPoint				= rectInsideBorders.Location;

			int length						= Math.Min ( rectInsideBorders.Width, rectInsideBorders.Height);

			double penWidth					= Math.Max( length / DEFAULT_SIZE, 1);

			Color backColor					= drawParams.AppearanceData.GetBackColor(Enabled);
			Color foreColor					= drawParams.AppearanceData.GetForeColor(Enabled);

			// Transparent appearance colors fall back to the system window colors so the face and
			// marks stay visible.
			if ( backColor.Equals( Color.Transparent ) )
				backColor = SystemColors.Window;

			if ( foreColor.Equals( Color.Transparent ) )
				foreColor = SystemColors.WindowText;

			SolidBrush brush				= null;
			
			SolidBrush dotBrush				= null;
			
			Pen pen							= null;

			Graphics graphics				= drawParams.Graphics;

			// Even sizes lose half a pixel so the diameter is odd. Length 20 gives radius 9.5 and
			// a 19-pixel circle; length 21 gives 10.5 and 21 pixels.
			double radius					= length/2.0 - (length + 1) % 2 / 2.0;

			// Hours 0 to 11 draw the back color as the fill with fore-colored lines. From noon the
			// two colors swap, marking the afternoon.
			if ( time.Hour < 12 )
			{
				brush						= drawParams.CreateSolidBrush( backColor );
				pen							= drawParams.GetPen( DrawCache.PenType.Solid, foreColor );
			}
			else
			{
				brush						= drawParams.CreateSolidBrush( foreColor );
				pen							= drawParams.GetPen( DrawCache.PenType.Solid, backColor );
			}

			PixelOffsetMode originalMode	= graphics.PixelOffsetMode;

			graphics.PixelOffsetMode		= PixelOffsetMode.HighQuality;
			graphics.FillEllipse( brush, startingPoint.X, startingPoint.Y, (int)(radius * 2), (int)(radius * 2) );

			graphics.DrawEllipse( pen, startingPoint.X, startingPoint.Y, (int)(radius * 2), (int)(radius * 2) );
			
			int cX, cY;

			cX = cY							= (int)radius;

			if (penWidth <= 1.5)
			{
				dotBrush						= new SolidBrush( pen.Color );
			}

			double angle, angle180;

			// Each step adds 30 degrees clockwise from 12 o'clock. x uses sine and y uses cosine
			// subtracted from the center, so i = 3 lands at the right edge and i = 12 at the top.
			for ( int i = 1; i <= 12; i++)
			{
				angle						= i/6.0;

				int x, y;

				x							= (int)(radius * Math.Sin( angle * Math.PI ));
				y							= (int)(radius * Math.Cos( angle * Math.PI ));

				// Pens of 2 pixels or more draw a tick from radius minus pen width out to the rim.
				// Thinner pens plot a single pixel.
				if ( penWidth > 1.5 )
				{
					int deltaX, deltaY;

					deltaX					= (int)((radius - penWidth) * Math.Sin ( angle * Math.PI ));
					deltaY					= (int)((radius - penWidth) * Math.Cos ( angle * Math.PI ));
					
					graphics.DrawLine(pen, cX + deltaX + startingPoint.X, 
						cY - deltaY + startingPoint.Y , cX + x + startingPoint.X, 
						cY - y + startingPoint.Y );
				}
				else
				{
					int dotX				= cX + x + startingPoint.X;
					int dotY				= cY - y + startingPoint.Y;
					
					// Use FillRectangle to get faster drawing for lines thinner than 1.5 pixels
					graphics.FillRectangle(dotBrush, dotX, dotY, 1, 1);
				}
			}

			// Shrinking the radius by one keeps the hands inside the outline.
			radius--;

			// Minute / 30 half-turns, so minute 15 gives 0.5 pi and points right.
			angle180						= time.Minute / 30.0;

			if ( penWidth < 1.5) //reduce the thickness of pen to avoid displaying beyond ellipse rect
			{
				cX							= cY = cY + 1;
			}

			int x180, y180;
			
			x180							= (int)(radius * Math.Sin( angle180 * Math.PI ));
			y180							= (int)(radius * Math.Cos( angle180 * Math.PI ));

			graphics.DrawLine(pen, cX + startingPoint.X, cY + startingPoint.Y, cX + x180 + startingPoint.X, 
				cY - y180 + startingPoint.Y  );

			
			// Uses whole hours only, at 0.7 of the radius. Hour 3 and hour 15 both point right.
			angle180						= time.Hour / 6.0;

			x180							= (int)(radius * 0.7 * Math.Sin( angle180 * Math.PI ));
			y180							= (int)(radius * 0.7 * Math.Cos( angle180 * Math.PI ));

			graphics.DrawLine(pen, cX + startingPoint.X, cY + startingPoint.Y, cX + x180 + startingPoint.X, 
				cY - y180 + startingPoint.Y  );

			brush.Dispose();

			if (dotBrush != null)
				dotBrush.Dispose();

			graphics.PixelOffsetMode		= originalMode;
		}

		#endregion DrawClockImage


		#endregion Methods
	}
}
