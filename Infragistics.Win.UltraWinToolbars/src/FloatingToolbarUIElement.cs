using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Main element of a floating toolbar window.
	/// </summary>
	public class FloatingToolbarUIElement : ControlUIElementBase
	{
        private enum ResizeBorder 
        { 
            Top,
            Bottom,
            Left,
            Right 
        }

        private FloatingToolbarWindowBase floatingToolbarWindow;

        private FloatingToolbarCaptionAreaUIElement captionArea;

        private UltraToolbar.ToolbarMetrics resizeMetrics = null;
        private Point capturePointInScreenCoords = Point.Empty;
        private ResizeBorder resize;
        private Size lastSizeDelta = Size.Empty;

        /// <summary>
        /// Creates the main element of a floating toolbar window.
        /// </summary>
        public FloatingToolbarUIElement( FloatingToolbarWindowBase floatingToolbarWindow ) : base( floatingToolbarWindow, floatingToolbarWindow as IUltraControl )
        {
            this.floatingToolbarWindow = floatingToolbarWindow;
        }
        
        #region Adjustable

        /// <summary>
		/// Indicates whether the element is user adjustable.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Overridden. Returns <b>true</b>. The value will be used internally to determine if an element should fire a 
		/// MouseDown event in its area in which the window is adjustable.
		/// </para>
		/// </remarks>
		/// <value>Returns/Sets a flag indicating whether an element is adjustable.</value>
		public override bool Adjustable		{ get { return true; } }

		#endregion //Adjustable

		#region BorderStyle
			
		/// <summary>
		/// Returns the appropriate border style for this element (based on the toolbar style).
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				// Only Office2000 style uses the base raised border; other styles draw their own
				// in DrawBorders.
				if (ToolbarStyle.Office2000 == ToolbarsManager.Style)
					return Infragistics.Win.UIElementBorderStyle.Raised;
				return Infragistics.Win.UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle

		#region ChildElementArrayCapacity
			
		/// <summary>
		/// Returns a number indicating how large the child element array should be pre-allocated.
		/// </summary>
		protected override int ChildElementArrayCapacity 
		{
			// We only need 1 child element - the caption area element
			get { return 1; }
		}

		#endregion //ChildElementArrayCapacity

        #region DrawBorders

        /// <summary>
        /// Draws the borders.
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams structure that contains useful drawing info.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
			if ( ToolbarStyle.Office2000 == ToolbarsManager.Style )
			{
				base.DrawBorders (ref drawParams);
				return;
			}

			Pen lightPen;

			if ( ToolbarStyle.Office2003 == ToolbarsManager.Style )
				lightPen = drawParams.GetPen( DrawCache.PenType.Light, Office2003Colors.DockAreaGradientLight );
			else
				lightPen = drawParams.GetPen( DrawCache.PenType.Light, SystemColors.Control );

			Graphics g = drawParams.Graphics;
			Rectangle r = this.Rect;
		
			// This draws a light rectangle three pixels in from the edges and leaves the corners
			// open; it matches the three-pixel resize band.
			g.DrawLine( lightPen, 3, 2, r.Right - 4, 2 );
			g.DrawLine( lightPen, r.Right - 3, 3, r.Right - 3, r.Bottom - 4 );
			g.DrawLine( lightPen, r.Right - 4, r.Bottom - 3, 3, r.Bottom - 3 );
			g.DrawLine( lightPen, 2, r.Bottom - 4, 2, 3 );
        }

        #endregion // DrawBorders

        #region GetAdjustableCursor

        /// <summary>
        /// Returns the display cursor that should be used when the mouse is positioned over this element.
        /// </summary>
        /// <param name="point">Element-relative point</param>
        /// <returns>The display cursor for the point specified.</returns>
        public override Cursor GetAdjustableCursor(Point point)
        {
			Rectangle r = this.Rect;

			// A three-pixel band at each edge is the resize border. This must match
			// PointInAdjustableArea and the border test in OnMouseDown, or the cursor and the
			// resize would disagree.
			if (point.Y <= r.Top + 3 || point.Y >= r.Bottom - 3)
				return Cursors.SizeNS;

			if (point.X <= r.Left + 3 || point.X >= r.Right - 3)
				return Cursors.SizeWE;

			return null;
		}

		#endregion //GetAdjustableCursor

		#region InitAppearance

		/// <summary>
		/// Returns the resolved appearance to be used for rendering this element
		/// </summary>
		/// <param name="appearance">AppearanceData structure to return the resolved appearance in</param>
		/// <param name="requestedProps">Specifies which properties are being requested</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
			{
                if ( ToolbarStyle.Office2000 == ToolbarsManager.Style )
                    appearance.BackColor = SystemColors.Control;
				// Office2003 style support.
				// 
				else if ( ToolbarStyle.Office2003 == ToolbarsManager.Style )
					appearance.BackColor = Office2003Colors.FloatingToolbarCaption;
                else 
                    // The background color of the non-client area of the
                    // floating toolbars in the XP style is ControlDark.
                    //
					appearance.BackColor = SystemColors.ControlDark;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		#endregion //InitAppearance	

		#region OnCaptureAborted
		/// <summary>
		/// Called when the mouse capture is aborted.
		/// </summary>
		protected override void OnCaptureAborted()
		{
            this.resizeMetrics = null;
		
			base.OnCaptureAborted();
		}

		#endregion //OnCaptureAborted
			
		#region OnLostFocus
		/// <summary>
		/// Called when the control loses focus.
		/// </summary>
		protected override void OnLostFocus(object sender, System.EventArgs e)
		{
			// don't deactivate if we are dragging this floating toolbar
			if ( null != ToolbarsManager && ToolbarsManager.FloatingWindowBeingDragged == this.floatingToolbarWindow )
				return;

			base.OnLostFocus (sender, e);
		}

		#endregion //OnLostFocus	
			
		#region OnMouseDown
		/// <summary>
		/// Called when a mouse button is pressed over this element.
		/// </summary>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Show the toolbar list when right-clicking on a floating toolbar.
			if ( 0 != ( MouseButtons.Right & e.Button )
				&& !ToolbarsManager.Customizing
				&& !ToolbarsManager.IsDesignMode)
			{
				Point pt = new Point(e.X, e.Y);
				ToolbarsManager.ShowToolbarListPopup( this.Control.PointToScreen(pt));
				return true;
			}


            // Start resizing when the left button is pressed on a border.
            // ------------------------------------------------------------------------
            if ( adjustableArea && MouseButtons.Left == ( MouseButtons.Left & e.Button ) )
            {
                Rectangle rect = this.Rect;
                Point p = new Point( e.X, e.Y );

                // Top and bottom are tested before left and right, so in a corner the resize is
                // vertical, which matches the cursor from GetAdjustableCursor.
                if ( p.Y <= rect.Top + 3 )
                    this.resize = ResizeBorder.Top;
                else if ( p.Y >= rect.Bottom - 3 )
                    this.resize = ResizeBorder.Bottom;
                else if ( p.X <= rect.Left + 3 )
                    this.resize = ResizeBorder.Left;
                else if ( p.X >= rect.Right - 3 )
                    this.resize = ResizeBorder.Right;
                else
                    return false;

                // These metrics come from the floating size when the press happens, and each move
                // updates them. Capture abort and mouse up clear them, so a move only uses them
                // while capture is held.
                this.resizeMetrics = this.floatingToolbarWindow.Toolbar.GetMetrics( this.floatingToolbarWindow.Toolbar.FloatingSize, Size.Empty );
                this.capturePointInScreenCoords = this.floatingToolbarWindow.PointToScreen( p );

                captureMouseForElement = this;
                return true;
            }
            // ------------------------------------------------------------------------

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		#endregion OnMouseDown

        #region OnMouseMove

        /// <summary>
        /// Processes MouseMove notifications for this element.
        /// </summary>
        /// <remarks>
        /// Called when a mouse move message is sent to does not have capture or
        /// if it is the capturing element. Elements that need to process mouse move
        /// messages should implement this method instead of WndProc. The WantsMouseHoverNotification
        /// property should also be overridden to return true if the element wants to be notified 
        /// when the mouse hovers over it.
        /// <seealso cref="WantsMouseHoverNotification"/>
        /// </remarks>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if ( this == this.ControlElement.ElementWithMouseCapture )
            {
                Rectangle bounds;
                Point pt = Control.MousePosition;
			
                // If the pointer has not moved from the capture point, there is nothing to do.
                if ( pt == this.capturePointInScreenCoords )
                    return;

                // calculate the delta..
                // We only want to worry about the one dimension we care about since you cannot
                // resize both height and width with one adjustment.
                Size delta = Size.Empty;

                switch ( this.resize )
                {
                    case ResizeBorder.Top:
                        // After a vertical step, moves within the last delta plus 4 pixels of the
                        // edge are ignored, so the edge does not flip between two toolbar layouts.
                        if (this.lastSizeDelta.Height > 0)
                        {
                            bounds = this.floatingToolbarWindow.Bounds;
                            if (pt.Y > bounds.Top && pt.Y < bounds.Top + this.lastSizeDelta.Height + 4)
                                return;
                        }
                        else if (this.lastSizeDelta.Height < 0)
                        {
                            bounds = this.floatingToolbarWindow.Bounds;
                            if (pt.Y > bounds.Top - (4 - this.lastSizeDelta.Height) && pt.Y < bounds.Top )
                                return;
                        }
                        // Dragging the top edge up gives a positive delta, which means a taller
                        // toolbar. For example, a capture at Y 200 and a move to Y 190 gives a
                        // delta of +10.
                        delta.Height = this.capturePointInScreenCoords.Y - pt.Y;

                        break;
                    
                    case ResizeBorder.Bottom:
                        if (this.lastSizeDelta.Height > 0)
                        {
                            bounds = this.floatingToolbarWindow.Bounds;
                            if (pt.Y < bounds.Bottom && pt.Y > bounds.Bottom - (this.lastSizeDelta.Height + 4))
                                return;
                        }
                        else if (this.lastSizeDelta.Height < 0)
                        {
                            bounds = this.floatingToolbarWindow.Bounds;
                            if (pt.Y > bounds.Bottom && pt.Y < bounds.Bottom - (this.lastSizeDelta.Height + 4))
                                return;
                        }
                        delta.Height = pt.Y - this.capturePointInScreenCoords.Y;
                        break;
                    case ResizeBorder.Left:
                        delta.Width = this.capturePointInScreenCoords.X - pt.X;
                        break;

                    case ResizeBorder.Right:
                        delta.Width = pt.X - this.capturePointInScreenCoords.X;
                        break;
                }
	
                if ( delta.IsEmpty )
                    return;

                Size size = this.resizeMetrics.Size;
                // CalculateFloatingMetrics may snap to a size that fits the tool layout, so the
                // size it gives back can differ from size + delta, or not change at all.
                this.resizeMetrics.CalculateFloatingMetrics( size, delta );
                Size givenSize = this.resizeMetrics.Size;

                // If the size didn't change there is no point in going further..
                if ( givenSize == size)
                {
					// Even when the size does not change, the window size is set again from the
					// metrics, so the window matches the toolbar.
					this.floatingToolbarWindow.SetWindowSize( );
                    return;
                }

                // Otherwise calculate how much the size of the floating window needs to be changed by and
                // accordingly change the capture point so if subsequent mouse move messages come
                // through, they are accounted for..
                Point deltaLocation = Point.Empty;
                Size deltaSize = Size.Empty;
                deltaSize.Width  = givenSize.Width  - size.Width;
                deltaSize.Height = givenSize.Height - size.Height;

                switch ( this.resize )
                {
                    case ResizeBorder.Top:
                        // For the top and left edges the window origin moves opposite to the
                        // growth, so the bottom or right edge stays fixed. The capture point moves
                        // by the real change, not the mouse delta, so later deltas are measured
                        // from the snapped edge.
                        deltaLocation.Y = -deltaSize.Height;
                        this.capturePointInScreenCoords.Y += deltaLocation.Y;
                        break;
                    
                    case ResizeBorder.Left:
                        deltaLocation.X = -deltaSize.Width;
                        this.capturePointInScreenCoords.X += deltaLocation.X;
                        break;
                    
                    case ResizeBorder.Bottom:
                        this.capturePointInScreenCoords.Y += deltaSize.Height;
                        break;
                    
                    case ResizeBorder.Right:
                        this.capturePointInScreenCoords.X += deltaSize.Width;
                        break;
                }

                bounds = this.floatingToolbarWindow.Bounds;
                bounds.X += deltaLocation.X;
                bounds.Y += deltaLocation.Y;
                bounds.Width  += deltaSize.Width;
                bounds.Height += deltaSize.Height;

                // This is kept for the next move's dead-zone test on the top and bottom edges.
                this.lastSizeDelta = deltaSize;

                // Now that we know how much to resize the toolbar, calculate the new floating size.
                this.floatingToolbarWindow.Toolbar.InternalSetFloatingSize( givenSize );

                // Dirty all elements because the toolbar's size has changed.
                // We don't want fast move because there could be multi-row toolbars
                // and those always need to be fully recalculated.
                //
                this.DirtyChildElements( true );
                
                // Tell the floating window to adjust its size based on the calculated metrics.
                //
				this.floatingToolbarWindow.SetWindowSize( );
				this.floatingToolbarWindow.Update( );

                // Fire the modified event so the designer is notified..
                this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( this.floatingToolbarWindow.Toolbar, ToolbarChangeType.Resized ) );
            }
        }

        #endregion // OnMouseMove

		#region OnMouseUp
		/// <summary>
		/// Called when a mouse button is released over this element.
		/// </summary>
		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
            // Releasing the button ends any resize, whether or not one was running.
            this.resizeMetrics = null;
			
			return base.OnMouseUp (e);
		}

		#endregion //OnMouseUp
			
		#region PointInAdjustableArea

		/// <summary>
		/// Returns true if the point is in an area that can be user adjusted.
		/// </summary>
		/// <param name="point">Element-relative point in question</param>
		/// <returns>True if the point is in an adjustable part of the element</returns>
		public override bool PointInAdjustableArea( Point point )
		{
            // Tear-away toolbars of popup control container tools can't be resized.
            // --------------------------------------------------------------------------
            if ( null != this.floatingToolbarWindow.Toolbar.TearawayToolOwner
                && null != this.floatingToolbarWindow.Toolbar.TearawayToolOwner.UnderlyingTool
                && this.floatingToolbarWindow.Toolbar.TearawayToolOwner.UnderlyingTool is PopupControlContainerToolBase )
                return false;
            // --------------------------------------------------------------------------

			Rectangle r = this.Rect;

			if (point.Y <= r.Top + 3 || point.Y >= r.Bottom - 3)
				return true;

			if (point.X <= r.Left + 3 || point.X >= r.Right - 3)
				return true;

			return false;
        }

		#endregion //PointInAdjustableArea

		#region PositionChildElements
			
		/// <summary>
		/// Called by the various sizing and/or positioning methods to let the control realign its child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.Rect;

			this.ChildElements.Clear();
			
			// shrink the client rect to account for borders
			rect.Inflate( -3, -3 );

			// The caption height comes from the manager and is not clipped to the element, so a
			// very short window draws the caption past its bottom.
			rect.Height = this.ToolbarsManager.FloatingToolbarCaptionHeight;
			this.CaptionArea.Rect = rect;
			
			this.ChildElements.Add( this.CaptionArea );
		}
			
		#endregion // PositionChildElements

		#region ToolbarsManager

		/// <summary>
		/// Returns a reference to the Toolbar's ToolbarsManager
		/// </summary>
		public UltraToolbarsManager ToolbarsManager { get { return this.floatingToolbarWindow.Toolbar.ToolbarsManager; } }

		#endregion // ToolbarsManager

		#region CaptionArea

		private FloatingToolbarCaptionAreaUIElement CaptionArea
		{
			get
			{
				if ( null == this.captionArea )
					this.captionArea = new FloatingToolbarCaptionAreaUIElement( this, this.floatingToolbarWindow );

				return this.captionArea;
			}
		}

		#endregion // CaptionArea
	}
}
