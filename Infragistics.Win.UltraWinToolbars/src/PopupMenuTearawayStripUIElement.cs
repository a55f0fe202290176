using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// PopupMenuTearawayStripUIElement class.
	/// </summary>
	public class PopupMenuTearawayStripUIElement : UIElement
	{
		private bool mouseInElement = false; 

		private bool toolTipDisplayed = false;

		/// <summary>
		/// Initializes a new <see cref="PopupMenuTearawayStripUIElement"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		public PopupMenuTearawayStripUIElement( UIElement parent ) : base( parent )
		{
		}
		
		#region BorderStyle

		/// <summary>
		/// Returns the border style for this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Office 2000 draws no border; every other style draws a solid one, which
				// DrawBorders only paints while the strip is active.
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					return UIElementBorderStyle.None;

				return UIElementBorderStyle.Solid;
			}
		}

		#endregion // BorderStyle

		#region Cursor

		/// <summary>
		/// Returns the cursor to display when the mouse is over the element.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				// The move cursor signals that the strip can be dragged; while customizing, the
				// base cursor is kept because no drag is started then.
				if ( ! this.ToolbarsManager.Customizing )
					return Cursors.SizeAll;

				return base.Cursor;
			}
		}

		#endregion // Cursor

		#region DrawBorders

		/// <summary>
		/// Provides custom drawing of the border
		/// </summary>
		/// <param name="drawParams">
		/// <see cref="UIElementDrawParams"/> object containing parameters to be passed to the draw methods.
		/// </param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( this.DrawAsActive )
			{
				AppearanceData appearance = new AppearanceData();
				
				AppearancePropFlags flags = AppearancePropFlags.BorderColor;

				this.InitAppearance( ref appearance, ref flags );

				Pen mousePen = drawParams.GetPen( DrawCache.PenType.Normal, appearance.BorderColor );

				// Width and height are reduced by one so the outline stays inside the element's
				// rectangle.
				Rectangle rectangle = new Rectangle( this.Rect.X, this.Rect.Y, this.Rect.Width - 1, this.Rect.Height - 1 );

				drawParams.Graphics.DrawRectangle( mousePen,  rectangle );
			}
		}

		#endregion // DrawBorders

		#region DrawForeground
	
		/// <summary>
		/// Provides custom drawing of the foreground
		/// </summary>
		/// <param name="drawParams">
		/// <see cref="UIElementDrawParams"/> object containing parameters to be passed to the draw methods.
		/// </param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// Office 2000 shows only the background colour, with no grip drawn.
			if (ToolbarsManager.Style == ToolbarStyle.Office2000)
				return;

			if (ToolbarsManager.Style == ToolbarStyle.OfficeXP) 
				this.DrawForegroundOfficeXP(drawParams);
			else
				this.DrawForegroundOffice2003(drawParams);

		}

		#endregion // DrawForeground

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> for the popup menu tear-away strip</param>
		/// <param name="requestedProps">
		/// Flags used to determine which properties are to
		/// be resolved, which in turn tells the resolve method when it can stop resolving an individual
		/// property as well as the entire <see cref="AppearanceData"/>
		/// </param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{		
			// Set the background color based on whether or not we are in
			// the element area (mouse is over)
			//
			if (ToolbarsManager.Style == ToolbarStyle.OfficeXP ) 
			{
				// Control-container menus use a darkened control colour instead of the menu icon
				// area colour.
				if ( this.DrawAsActive )
					appearance.BackColor = Infragistics.Shared.XPItemColor.HighlightMouseOver;
				else if ( this.MenuAgent.IsControlContainer )
					appearance.BackColor = UltraToolbarsManager.DarkenColor( SystemColors.Control, 20 );
				else
					appearance.BackColor = Infragistics.Shared.XPItemColor.MenuIconArea;
			}
			else if (ToolbarsManager.Style == ToolbarStyle.Office2003)
			{
				if (this.DrawAsActive)
					appearance.BackColor = Office2003Colors.HighlightPopupMenuItem;
				else
					appearance.BackColor = Office2003Colors.TearawayStrip;
			}
			else
			{
				if ( this.DrawAsActive )
					appearance.BackColor = SystemColors.Highlight;
				else
					appearance.BackColor = UltraToolbarsManager.DarkenColor( SystemColors.Control, 20 );
			}

			// Return the background color
			//
			requestedProps = requestedProps & ~AppearancePropFlags.BackColor;

			// Return the foregound color
			//
			requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			appearance.ForeColor = this.ToolbarsManager.DefaultForeColor;

			// Return the border color
			//
			requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
		
			if ( this.DrawAsActive && ToolbarsManager.Style == ToolbarStyle.OfficeXP)
				appearance.BorderColor = Infragistics.Shared.XPItemColor.HighlightBorder;
			else if (this.DrawAsActive && ToolbarsManager.Style == ToolbarStyle.Office2003)
				appearance.BorderColor = Office2003Colors.ToolBorder;
			else
				appearance.BorderColor = this.ToolbarsManager.DefaultForeColor;
		}

		#endregion // InitAppearance

		#region OnMouseEnter

		/// <summary>
		/// Overridden. Called when the mouse enters the element's rectangle.
		/// </summary>
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();

			this.mouseInElement = true;

			this.DisplayToolTip();

			// Make it repaint
			//
			this.DirtyChildElements();
		}

		#endregion //OnMouseEnter

		#region OnMouseHover

		/// <summary>
		/// Overrides OnMouseHover to show the tooltip without the initial delay if the mouse
		/// is already hovering over the pointer.
		/// </summary>
		protected override void OnMouseHover()
		{
			// Turning on immediate mode first lets the following call show the tooltip at once.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
			this.DisplayToolTip(); 
		}

		#endregion // OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Overridden. Called when the mouse leaves the element's rectangle.
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave ();

			this.mouseInElement = false;

			this.HideToolTip();

			// Make it repaint
			//
			this.DirtyChildElements();
		}
		#endregion //OnMouseLeave

		#region OnMouseDown

		/// <summary>
		/// Called when a mouse down occures on the element's rectangle.
		/// </summary>
		/// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/></param>
		/// <param name="adjustableArea">True if point is in a adjustable area.</param>
		/// <param name="captureMouseForElement"><returns>True if we want MouseHover notification.</returns></param>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// A drag starts only with the left button and outside customize mode; other presses
			// fall through to the base handler.
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left 
				&& ! this.ToolbarsManager.Customizing )
			{
				PopupControlBase popupControl = this.PopupControl;

				// A popup that is missing or being disposed cannot start a drag, so the press is
				// reported as unhandled without taking capture.
				if ( null == popupControl || popupControl.IsDisposed || popupControl.Disposing )
					return false;

				// Capture is taken before the drag begins so later moves and the release keep
				// reaching this element even when hit testing no longer finds it.
				captureMouseForElement = this;

				// Hide the tooltip
				//
				this.HideToolTip( );

				// Get the mouse position
				Point mouseInControlClient = Control.MousePosition;
				mouseInControlClient = popupControl.PointToClient( mouseInControlClient );

				// Use a narrower rect so we don't drop onto ourselves
				// when the tool is dropped vertically
				//
				Rectangle ptInWindowRect = new Rectangle( 0, mouseInControlClient.Y - 16, popupControl.Width, 32 );
				Rectangle adjustToolScreenRect = popupControl.RectangleToScreen( ptInWindowRect );

				// Let the toolbars manager know the tear-away strip is being dragged
				//
				this.ToolbarsManager.OnDragTearawayBegin( this.MenuAgent.TearawayTool, mouseInControlClient, adjustToolScreenRect);

				// Returning true reports the press as handled after the drag has been started.
				return true;
			}
		
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion //OnMouseDown

		#region OnMouseMove
		
		/// <summary>
		/// Called when the mouse moves in the tooltip area.
		/// </summary>
		/// <param name="e"><see cref="MouseEventArgs"/></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Outside a tear-away drag, moves only keep the tooltip up and follow the base
			// behaviour.
			if ( this.ToolbarsManager.IsTearawayBeingDragged( this.MenuAgent.TearawayTool ) )
			{
                // We should use the element that has mouse capture because we can not rely on hit tests
                // in this case due to us entering into the customization mode and the hit tests being
                // disabled.
                // 
				if ( this.PopupControl.ControlElement.ElementWithMouseCapture == this )
				{
					// Drag the tearaway tool.
					//
					this.ToolbarsManager.OnDragTearawayMove();
				}
				else
				{
					// If dragging is being aborted by hitting ESC then this will make sure
					// the backend clears out the drag specific fields.
					//
					this.ToolbarsManager.OnDragTearawayEnd();
				}
			}
			else
			{
				this.DisplayToolTip();

				base.OnMouseMove(e);
			}
		}
		#endregion //OnMouseMove

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse goes up
		/// </summary>
		/// <param name="e">
		/// <see cref="System.Windows.Forms.MouseEventArgs"/>
		/// </param>
		/// <remarks>
		/// <p class="body">The base class implementation is being called so if you override this method be 
		/// sure to invoke your base class' implementation using 'base.OnMouseUp(e)'.</p>
		/// </remarks>
		protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			// Releasing the button ends any drag of this menu's tear-away tool before the base
			// handler runs.
			if ( this.ToolbarsManager.IsTearawayBeingDragged( this.MenuAgent.TearawayTool ) )
			{
				this.ToolbarsManager.OnDragTearawayEnd();
			}

			return base.OnMouseUp( e );
		}
		#endregion //OnMouseUp

		#region WantsMouseHoverNotification
		
		/// <summary>
		/// Overridden. Returns true if the element wants to be notified about mouse hover.
		/// </summary>
		/// <value>true if we want WantsMouseHoverNotification notification.</value>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}
		#endregion //WantsMouseHoverNotification

		#region DrawAsActive

		/// <summary>
		/// Gets a value indicating whether the item is drawn as hot tracked
		/// </summary>
		protected internal virtual bool DrawAsActive
		{
			get
			{
				// Hot tracking is suppressed in customize mode even while the mouse is over the
				// strip.
				return this.mouseInElement && ! this.ToolbarsManager.Customizing;
			}
		}

		#endregion //DrawAsActive

		#region MenuAgent

		/// <summary>
		/// Returns the <see cref="MenuAgentBase"/> for this element
		/// </summary>
		internal MenuAgentBase MenuAgent
		{
			get
			{
				return this.PopupControl.MenuAgent;
			}
		}

		#endregion //MenuAgent

		#region PopupControl

		/// <summary>
		/// Returns the <see cref="PopupControlBase"/> that the element is displayed in
		/// </summary>
		internal PopupControlBase PopupControl
		{
			get
			{
				// Null when the element is hosted in something other than a PopupControlBase;
				// MenuAgent and ToolbarsManager then throw a NullReferenceException.
				return this.Control as PopupControlBase;
			}
		}

		#endregion //PopupControl

		#region ToolbarsManager

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/>
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.PopupControl.ToolbarsManager;
			}
		}


		#endregion //ToolbarsManager

		#region GetImageElement
		
		protected internal virtual ImageUIElementBase GetImageElement ( UIElementsCollection oldElements, 
			Rectangle rectParent )
		{
			// This element has no image, so it always returns null.
			return null;
		}
		#endregion //GetImageElement

		#region PositionChildElements

		/// <summary>
		/// Causes the child elements to be positioned.
		/// </summary>
		protected override void PositionChildElements()
		{
			// We currently don't have any child elements to position
		}


		#endregion //PositionChildElements		


		#region DrawForegroundOffice2003

		private void DrawForegroundOffice2003( UIElementDrawParams drawParams)
		{
			// Get our rectangle
			Rectangle r = this.Rect;

			// Create solid brush to draw the dots
			Brush dotBrush = null;

			// Set color for the dots
			dotBrush = Utilities.CreateSolidBrush( Office2003Colors.GrabHandleDarkSquare );

			Brush whiteBrush = Brushes.White;


			// Any element that draws on two sets of alternating rows should
			// have the dimension as a multiple of 4.
			//
			int dimension = 72;
			
			// If the scroll area is too small then reduce
			// the dimension so it fits
			//
			if (dimension > r.Width)
				dimension = r.Width / 2;

			// Compute starting x-coordinate
			//
			int left = r.X + (r.Width - dimension) / 2;

			// Set the starting y-coordinate
			//
			int top = r.Y + 2;
			
			// Horizontal bars
			// Office 2003 draws horizontal bars using two dots that are on alternate rows.
			int dots = (dimension + 1) / 4;

			for (int i = 0; i < dots; i++) 
			{
				drawParams.Graphics.FillRectangle(whiteBrush,   left + 1, top + 1,  2, 2);
				drawParams.Graphics.FillRectangle(dotBrush,     left,     top,      2, 2);

				left += 4;
			}

			// Clean up the fill brush resource
			//
			dotBrush.Dispose();
		}

		#endregion // DrawForegroundOffice2003

		#region DrawForegroundOfficeXP

		private void DrawForegroundOfficeXP( UIElementDrawParams drawParams)
		{
			// Get our rectangle
			Rectangle r = this.Rect;

			// The dimension of the tearaway is always 32 because the array we
			// are drawing is 32 pixels in width.
			//
			int dimension = 32;
			
			// If the scroll area is too small then reduce
			// the dimension so it fits
			//
			if (dimension > r.Width)
				dimension = r.Width / 2;

			// Compute starting x-coordinate
			//
			int left = r.X + (r.Width - dimension) / 2;

			// Set the starting y-coordinate
			//
			int top = 0;

			// If the item is being hot tracked (selected), change
			// the foreground color and set top and line properties
			//
			if ( this.DrawAsActive )
			{
				// Set the starting y-coordinate
				top = r.Y + 2;

				// The hot-tracked grip is two lines, at top and top + 2.
				for (int i = 0; i < 3; i += 2) 
				{
					drawParams.Graphics.DrawLine(drawParams.GetPen(DrawCache.PenType.Normal, SystemColors.ControlText), 
						new Point(left, top + i),
						new Point(left + dimension, top + i));
				}
			}
			else
			{
				// Set the starting y-coordinate
				top = r.Y;

				// The idle grip is three lines, at top, top + 2 and top + 4.
				for (int i = 0; i < 5; i += 2) 
				{
					drawParams.Graphics.DrawLine(drawParams.GetPen(DrawCache.PenType.Shade1Pt, SystemColors.ControlDark), 
						new Point(left, top + i),
						new Point(left + dimension, top + i));
				}
			}
		}

		#endregion // DrawForegroundOfficeXP
		
		#region DisplayToolTip

		private void DisplayToolTip()
		{
			// The tooltip only appears once immediate display mode is on, which the hover handler
			// sets; entering or moving alone does not show it until a hover has occurred.
			if ( ! this.toolTipDisplayed && this.ToolbarsManager.ImmediateToolTipDisplayMode )
			{
				this.ToolbarsManager.DisplayToolTip( 
					Shared.SR.GetString("TearawayToolTip") );

				this.toolTipDisplayed = true;
			}
		}

		#endregion // DisplayToolTip

		#region HideToolTip

		private void HideToolTip()
		{
			// Close the tooltip control if it is currently being displayed
			//
			if ( this.toolTipDisplayed )
			{
				this.ToolbarsManager.HideToolTip();

				this.toolTipDisplayed = false;
			}

			// Immediate mode is cleared even when no tooltip was shown, so the next entry waits
			// for a fresh hover.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
		}

		#endregion // HideToolTip
	}
}
