#region Using directives

using System.Drawing;
using System.Drawing.Drawing2D;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;


#endregion // Using directives
namespace Infragistics.Win.UltraWinToolbars
{
	#region GrabHandleUIElement class

	/// <summary>
	/// Used to represent the grab handle area in an <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbar"/>
	/// </summary>
	public class GrabHandleUIElement : UIElement
	{
		#region Private Members

		/// <summary>
		/// Used only for IsVertical, which picks the direction the grab marks run.
		/// </summary>
		private UltraToolbarsDockArea ultraToolbarsDockArea = null;
		private UltraToolbar toolbar = null;
		
		#endregion Private Members
		
		#region Constructor

		internal GrabHandleUIElement( UIElement parent, UltraToolbar toolbar, UltraToolbarsDockArea ultraToolbarsDockArea )
			: base( parent ) 
		{
			this.toolbar = toolbar;
			this.ultraToolbarsDockArea = ultraToolbarsDockArea;
		}

		#endregion Constructor

		#region BorderStyle

		/// <summary>
		/// Returns the Border Style.
		/// </summary>
		/// <remarks>
		/// <p class="body">Always returns None.</p>
		/// </remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle

		#region Cursor

		/// <summary>
		/// Gets/sets the <see cref="System.Windows.Forms.Cursor"/> used when the mouse is over this element or any of its non-special descendents. 
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns the Cursors.SizeAll (the 4 point ARROW) if the toolbar is moveable.</p>
		/// </remarks>
		public override System.Windows.Forms.Cursor Cursor
		{
			// SizeAll is shown only when the toolbar can be moved: not locked, not inherited, and
			// the manager is enabled or in design mode.
			get
			{
				// If the toolbar is inherited or if the manager is not enabled at run-time, then
				// just use the base cursor.
				// 
				if ( this.ToolbarsManager.LockToolbars || this.Toolbar.Inherited 
					|| ( ! this.ToolbarsManager.Enabled && ! this.ToolbarsManager.IsDesignMode ) )
					return base.Cursor; 
				else                     
					return System.Windows.Forms.Cursors.SizeAll;
			}
		}

		#endregion Cursor

		#region DrawForeground

		/// <summary>
		/// Draws the grab handle.
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			#region Office XP

			// The three style checks are independent; a style matching none of them draws nothing.
			if ( this.Toolbar.SettingsResolved.GrabHandleStyleResolved == GrabHandleStyle.OfficeXP )
			{
				this.DrawGrabHandleStyleOfficeXP( drawParams );
			}

			#endregion // Office XP

			#region Office 2000

			if ( this.Toolbar.SettingsResolved.GrabHandleStyleResolved == GrabHandleStyle.Office2000 )
			{
				this.DrawGrabHandleStyleOffice2000( drawParams );
			}

			#endregion // Office 2000

			#region Office 2003

			if ( this.Toolbar.SettingsResolved.GrabHandleStyleResolved == GrabHandleStyle.Office2003 )
			{
				this.DrawGrabHandleStyleOffice2003( drawParams );
			}
			#endregion Office 2003
		}

		#endregion DrawForeground

		#region DrawImageBackground

		/// <summary>
		/// Draws a background over image and text areas.
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// because this element is spread across the entire toolbar, we don't want to 
			// paint the BackColor here
		}

		#endregion DrawImageBackground

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for this <see cref="UIElement"/>.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/></param>
		/// <param name="requestedProps"><see cref="AppearancePropFlags"/></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// This is mostly to override the background color coming from the toolbar.
			//
			appearance.BackColor = Color.Transparent;
			// Clearing the flag marks BackColor as resolved so later appearance resolution does
			// not replace the transparent color.
			requestedProps &= ~AppearancePropFlags.BackColor;

			// The Office XP grab handle fore color is some shade of the base color of
			// the toolbar. We don't have that color available so we'll just use 
			// ControlDark.
			//
			appearance.ForeColor = System.Drawing.SystemColors.ControlDark;
			// Same for ForeColor, fixing it at ControlDark.
			requestedProps &= ~AppearancePropFlags.ForeColor;
		}

		#endregion // InitAppearance

		#region Toolbar
		/// <summary>
		/// Returns the toolbar
		/// </summary>
		public UltraToolbar Toolbar
		{
			get{return this.toolbar;}
		}
		#endregion // Toolbar

		#region ToolbarsManager

		/// <summary>
		/// Returns a reference to the toolbars manager
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.toolbar.ToolbarsManager;
			}
		}

		#endregion // ToolbarsManager

		#region InitializeElement
		/// <summary>
		/// Lets a reused element be pointed at a different toolbar; the dock area stays as given to
		/// the constructor.
		/// </summary>
		internal void InitializeElement( UltraToolbar toolbar )
		{
			this.toolbar = toolbar;			
		}
		#endregion // InitializeElement

		#region DrawGrabHandleStyleOfficeXP

		private void DrawGrabHandleStyleOfficeXP( UIElementDrawParams drawParams )
		{
			Rectangle borderRect    = this.RectInsideBorders;
			Pen       controlDarkPen = drawParams.GetPen( DrawCache.PenType.Dark3DBorderPen, System.Drawing.SystemColors.ControlDark );

			int x = borderRect.X, y = borderRect.Y;
			
			// if the dock area is vertical
			if ( ultraToolbarsDockArea.IsVertical )
			{
				// Marks are 3-pixel segments every 2 pixels, so neighbours touch into dots; e.g.
				// from X 3 to Right-5 in steps of 2.
				x += 3;

				// do-while draws at least one mark even when the rectangle is too small for the
				// loop condition.
				do
				{
					drawParams.Graphics.DrawLine( 
						controlDarkPen, 
						new Point( x, y ), 
						new Point( x, y + 2 ) );

					x = x + 2;
				}
				while ( x <= borderRect.Right  - 5 );		
			}
			else
			{
				// Horizontal dock: the marks run down the handle, starting 3 pixels below the top.
				y += 3;

				do
				{
					drawParams.Graphics.DrawLine( 
						controlDarkPen, 
						new Point( x, y ), 
						new Point( x + 2, y ) );

					y += 2;
				}
				while ( y <= borderRect.Bottom - 5 );
			}
		}

		#endregion // DrawGrabHandleStyleOfficeXP

		#region DrawGrabHandleStyleOffice2000

		private void DrawGrabHandleStyleOffice2000( UIElementDrawParams drawParams )
		{
			Pen grabHandleDarkPen  = drawParams.GetPen( DrawCache.PenType.Dark3DBorderPen, System.Drawing.SystemColors.ControlDark );
			Pen grabHandleLightPen = drawParams.GetPen( DrawCache.PenType.Light3DBorderPen, System.Drawing.SystemColors.ControlLightLight ); 

			// Light top and left edges and dark right and bottom edges give a raised bevel;
			// Right-1 and Bottom-1 keep the lines inside the rectangle.
			Rectangle borderRect = this.RectInsideBorders;

			// draw the light bevel, then the dark bevel

			drawParams.Graphics.DrawLine( grabHandleLightPen, 
				new Point( borderRect.Left, borderRect.Bottom - 1 ), 
				new Point( borderRect.Left, borderRect.Top ) );

			

			drawParams.Graphics.DrawLine( grabHandleLightPen, 
				new Point( borderRect.Left, borderRect.Top ), 
				new Point( borderRect.Right  - 1, borderRect.Top ) );

			drawParams.Graphics.DrawLine( grabHandleDarkPen, 
				new Point( borderRect.Right  - 1, borderRect.Top  ), 
				new Point( borderRect.Right  - 1, borderRect.Bottom - 1 ) );

			drawParams.Graphics.DrawLine( grabHandleDarkPen, 
				new Point( borderRect.Right - 1, borderRect.Bottom - 1 ), 
				new Point( borderRect.Left, borderRect.Bottom - 1 ) );
		}

		#endregion // DrawGrabHandleStyleOffice2000 

		#region DrawGrabHandleStyleOffice2003

		/// <summary>
		/// This function will draw the new grab handle for office2003
		/// </summary>
		/// <param name="drawParams">Contains Params for drawing</param>
		private void DrawGrabHandleStyleOffice2003( UIElementDrawParams drawParams )
		{
			Rectangle borderRect    = this.RectInsideBorders;
			// Created per paint and disposed at the end; Brushes.White is a shared system brush
			// and must not be disposed.
			Brush grabHandleDarkSquare = Utilities.CreateSolidBrush( Office2003Colors.GrabHandleDarkSquare );
			Brush grabHandleLightSquare = Brushes.White;
			const int small  = 2;
			
			int x = borderRect.X, y = borderRect.Y;

			if ( this.ultraToolbarsDockArea.IsVertical )
			{
				// Squares are 2 pixels wide, placed every 4 pixels (e.g. X+2, X+6, X+10) while X
				// stays at most Right-5.
				x += small; // 2

				do
				{
					// Draw the light square offset behind the dark square
					//
					drawParams.Graphics.FillRectangle( grabHandleLightSquare, x+small/2, y+small/2, small, small );
					drawParams.Graphics.FillRectangle( grabHandleDarkSquare, x, y, small, small );
					x = x + 2*small; //4
				}
				while ( x <= borderRect.Right - 5 );		
			}
			else
			{
				// Horizontal: first square 4 pixels below the top, then every 4 pixels until
				// Bottom-5.
				y += 2*small; // 4

				do
				{					
					drawParams.Graphics.FillRectangle( grabHandleLightSquare, x+small/2, y+small/2, small, small );
					drawParams.Graphics.FillRectangle( grabHandleDarkSquare, x, y, small, small );
					y += 2*small; //4
				}
				while ( y <= borderRect.Bottom -5 );
			}
			
			// No try/finally, so an exception while drawing leaves this brush undisposed.
			grabHandleDarkSquare.Dispose();

		}
		#endregion
	}

	#endregion GrabHandleUIElement class
}
