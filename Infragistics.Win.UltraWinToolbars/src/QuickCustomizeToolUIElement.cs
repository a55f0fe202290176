using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UI element for the Quick Customize tool.
	/// </summary>
	public class QuickCustomizeToolUIElement : UIElement
	{
		#region Private Members

		/// <summary>
		/// Set on a left press while the menu is already open, so the following left release over
		/// this element closes the menu instead of leaving it open.
		/// </summary>
		private bool popupAlreadyOpen = false;

		private ChevronUIElement chevronElement = null;
		private ArrowUIElement arrowElement = null;

		private QuickCustomize2003UIElement  quickCustomize2003Element = null;
		private QuickCustomizeBumped2003UIElement  quickCustomizeBumped2003Element = null;
		#endregion Private Members

		#region Constructor

		/// <summary>
		/// The element's context is the toolbar's quick customize tool, and every other member
		/// reaches the toolbar and manager through it, so a toolbar without that tool leaves this
		/// element with no toolbar.
		/// </summary>
		internal QuickCustomizeToolUIElement( UIElement parent, UltraToolbar toolbar ) : base( parent )
		{
			this.PrimaryContext = toolbar.QuickCustomizeTool;
		}
		#endregion Constructor

		#region BorderSides

		/// <summary>
		/// Returns the sides to which this element renders its border.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// Only an open tool in XP or 2003 style drops the border side that touches the
				// popup, so element and menu read as one shape; otherwise the base sides apply.
				QuickCustomizeTool quickCustomizeTool = this.Toolbar.QuickCustomizeTool;
				if( 
					quickCustomizeTool != null && 
					quickCustomizeTool.IsOpen &&
					quickCustomizeTool.ToolbarsManager.IsXpOr2003Style )
				{
					Control control = this.Control;
					// Returning no sides while the host control or popup is gone or being disposed
					// keeps RectangleToScreen from being called on a dead handle.
					if( control == null ||
						control.IsDisposed ||
						control.Disposing )
						return 0;

					Control popUp = quickCustomizeTool.MenuAgent.PopupControl;
					if( popUp == null ||
						popUp.IsDisposed ||
						popUp.Disposing )
						return 0;

					// Both rectangles are turned to screen coordinates because the element and the
					// popup live in different controls.
					Rectangle element = control.RectangleToScreen( this.Rect );
					Rectangle popupRect = popUp.Bounds;

					switch( quickCustomizeTool.DropDownLocation )
					{
						case DropDownLocation.Below:
						{
							// The element grows one pixel toward the popup before the test, so a
							// popup that sits right against the edge counts as touching. For
							// example, an element ending at y=20 and a popup starting at y=20
							// share no pixel until the height grows by one.
							element.Height += 1;
							// With no overlap the popup is not attached to this side, so all four
							// sides are drawn.
							if( !element.IntersectsWith( popupRect ) )
								return 
                                    Border3DSide.Left |
                                    Border3DSide.Top |
                                    Border3DSide.Right |
                                    Border3DSide.Bottom;
							return 
                                Border3DSide.Left |
                                Border3DSide.Top |
                                Border3DSide.Right;
						}
						case DropDownLocation.Above:
						{
							// Same one-pixel probe, this time upward, since the popup opens above.
							element.Y -= 1;
							if( !element.IntersectsWith( popupRect ) )
								return 
                                    Border3DSide.Left |
                                    Border3DSide.Top |
                                    Border3DSide.Right |
                                    Border3DSide.Bottom;
							return 
                                Border3DSide.Left |
                                Border3DSide.Right |
                                Border3DSide.Bottom;
						}
						case DropDownLocation.Left:
						{
							// Same one-pixel probe toward the left.
							element.X -= 1;
							if( !element.IntersectsWith( popupRect ) )
								return 
                                    Border3DSide.Left |
                                    Border3DSide.Top | 
                                    Border3DSide.Bottom |
                                    Border3DSide.Right;
							return 
                                Border3DSide.Top |
                                Border3DSide.Right |
                                Border3DSide.Bottom;
						}	
						case DropDownLocation.Right:
						{
							// Same one-pixel probe toward the right.
							element.Width += 1;
							if( !element.IntersectsWith( popupRect ) )
								return 
                                    Border3DSide.Top |
                                    Border3DSide.Bottom |
                                    Border3DSide.Right |
                                    Border3DSide.Left;
							return 
                                Border3DSide.Top |
                                Border3DSide.Bottom |
                                Border3DSide.Left;
						}	
					}
				}

				return base.BorderSides;
			}
		}

		#endregion BorderSides

		#region BorderStyle

		/// <summary>
        /// Specifies how the element's borders are drawn when drawFocus=false.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get 
			{
				// In Office 2003 the border only shows as hot-tracking on a floating caption;
				// docked 2003 tools get their look from the corner shadows and images instead.
				if( this.ToolbarsManager.Style == ToolbarStyle.Office2003 )
				{
					// Show Hottracking if the tool is active.
					if( this.Parent is FloatingToolbarCaptionAreaUIElement )
					{
						if( this.Toolbar.QuickCustomizeTool.IsActiveTool ||
							this.Toolbar.QuickCustomizeTool.IsOpen )
							return UIElementBorderStyle.Solid;
					}

					return UIElementBorderStyle.None;
				}

				// In other styles an open menu shows a pressed border, and hot-tracking shows a
				// raised one, except on a floating caption in Office 2000, which shows none.
				if (this.Toolbar.QuickCustomizeTool.IsOpen)
				{
					if( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					{
						// If we are in a caption area, we won't show the pressed borders.
						if( this.Parent is FloatingToolbarCaptionAreaUIElement )
							return UIElementBorderStyle.None;

						return UIElementBorderStyle.InsetSoft;
					}
					else
						return UIElementBorderStyle.Solid;
				}
				else if( this.ActiveBorders && 
					this.Toolbar.QuickCustomizeTool.IsActiveTool )
				{
					if( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					{
						// If we are in a caption area, we won't show the hottracking borders.
						if( this.Parent is FloatingToolbarCaptionAreaUIElement )
							return UIElementBorderStyle.None;

						return UIElementBorderStyle.RaisedSoft;
					}
					else
						return UIElementBorderStyle.Solid;
				}

				return UIElementBorderStyle.None;
			}
		}
		#endregion BorderStyle

		#region ClipSelf

		/// <summary>
		/// Returns true to clip the element's region.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// Clip off the corner shadows.
				if( this.ToolbarsManager.Style == ToolbarStyle.Office2003 &&
					this.Toolbar.DockedPosition != DockedPosition.Floating )
					return true;

				return base.ClipSelf;
			}
		}

		#endregion ClipSelf

		#region DrawBackColor

		/// <summary>
		/// Draws the elements background.
		/// </summary>
		/// <param name="drawParams">Drawing parameters.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// Draw the background first.
			base.DrawBackColor (ref drawParams);

            // Corner shadows are drawn only for docked 2003 toolbars, the same condition that
            // clips the region.
            if (this.ToolbarsManager.Style == ToolbarStyle.Office2003 && 
                this.Toolbar.DockedPosition != DockedPosition.Floating )
            {
				// Need to clip to just the element for the corners shadows drawing.
				Region clipRegion = new Region( this.Rect );
				// The old clip is put back after drawing so later painting with the same Graphics
				// is not limited to this element.
				Region oldClipRegion = drawParams.Graphics.Clip;
				drawParams.Graphics.Clip = clipRegion;

				Rectangle rect = this.Rect;

				Pen regularPen   = Utilities.CreatePen( Office2003Colors.ToolbarCornerShadowMedium );
				Pen darkPen      = Utilities.CreatePen( Office2003Colors.ToolbarCornerShadowDark );
				
				// Each corner gets a one-pixel diagonal; which corners use the dark pen depends on
				// whether the toolbar's bars run vertically or horizontally.
				if( this.Toolbar.IsVertical )	// Draw corners with vertical bars.
				{
					// Upper left corner.
					drawParams.Graphics.DrawLine( regularPen, 
						new Point( rect.Left, rect.Top ), 
						new Point( rect.Left + 1, rect.Top + 1 ) );

					// Lower left corner.
					drawParams.Graphics.DrawLine( regularPen, 
						new Point( rect.Left, rect.Bottom - 2 ), 
						new Point( rect.Left + 1, rect.Bottom - 1 ) );

					// Upper right.
					drawParams.Graphics.DrawLine( darkPen,
						new Point( rect.Right - 2, rect.Top + 1 ),
						new Point( rect.Right - 1, rect.Top ) );

					// Lower right.
					drawParams.Graphics.DrawLine( darkPen,
						new Point( rect.Right - 2, rect.Bottom - 1 ),
						new Point( rect.Right - 1, rect.Bottom - 2) );
				}
				else						// Draw corners with horizontal bars.
				{
					// Upper left corner.
					drawParams.Graphics.DrawLine( regularPen, 
						new Point( rect.Left, rect.Top ), 
						new Point( rect.Left + 1, rect.Top + 1 ) );
					
					// Lower left corner.
					drawParams.Graphics.DrawLine( darkPen, 
						new Point( rect.Left, rect.Bottom - 1 ), 
						new Point( rect.Left + 1, rect.Bottom - 2 ) );

					// Upper right.
					drawParams.Graphics.DrawLine( regularPen,
						new Point( rect.Right - 2, rect.Top ),
						new Point( rect.Right - 1, rect.Top + 1) );

					// lower right.
					drawParams.Graphics.DrawLine( darkPen,
						new Point( rect.Right - 2, rect.Bottom - 1 ),
						new Point( rect.Right - 1, rect.Bottom - 2) );	
				}
				
				// Cleanup.
				darkPen.Dispose();
				// Pens made here are owned by this method and disposed before it returns.
				regularPen.Dispose();

				drawParams.Graphics.Clip = oldClipRegion;
			}
		}
		#endregion DrawBackColor

		#region InitAppearance
		/// <summary>
        /// Resolves the appearance that the element will use.
		/// </summary>
        /// <param name="appearance">Reference to the object that stores appearance properties.</param>
        /// <param name="requestedProps">Which properties are being requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			bool isHighlighted = false;

			// Only highlighted if the tool is the active tool.
			if( this.Toolbar.QuickCustomizeTool.IsActiveTool &&
				!this.Toolbar.QuickCustomizeTool.IsOpen && 
				this.ActiveBorders )
				isHighlighted = true;
			
			if( this.Parent is FloatingToolbarCaptionAreaUIElement )
			{
				// On a floating caption some appearance properties are taken out of the request
				// before the tool resolves it, so the tool does not fill them.
				requestedProps &= ~(AppearancePropFlags)4630544384L;
			}

			// Have the tool fill in the appearance information as it normally would.
			this.Toolbar.QuickCustomizeTool.ResolveAppearance( ref appearance, ref requestedProps, isHighlighted, false );
			
			// After resolving, caption-area colors are cleared unless XP or 2003 style is
			// highlighted or open, so the caption's own colors show through.
			if( this.Parent is FloatingToolbarCaptionAreaUIElement )
			{
				// If we are in a XP or 2003 style, just use the palette for borders, etc;
				// otherwise, clear them out.
				if( !this.ToolbarsManager.IsXpOr2003Style ||
					( !isHighlighted && 
					  !this.Toolbar.QuickCustomizeTool.IsOpen ) )
				{
					requestedProps |= AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
					appearance.BackColor = Color.Empty;
					appearance.ForeColor = Color.Empty;
				}
			}
		}
		#endregion InitAppearance

		#region OnDoubleClick
		/// <summary>
		/// Double-clicks are swallowed so a fast second click does not reach base handling.
		/// </summary>
		protected override void OnDoubleClick( bool adjustableArea )
		{
		}
		#endregion OnDoubleClick

		#region OnMouseEnter

		/// <summary>
		/// Sends notifications to everyone that we got the mouse. Subclassed from UIElement
		/// </summary>
		protected override void OnMouseEnter() 
		{
			// No hover behavior while customizing or while a tool is being edited.
			if( this.ToolbarsManager.Customizing ||
                this.ToolbarsManager.ToolBeingEdited != null )
				return;

            #region Corrected Tooltips

            // No tooltip while the menu is open, since it would cover the menu.
            if (!this.Toolbar.QuickCustomizeTool.IsOpen)
                this.Toolbar.QuickCustomizeTool.DisplayToolTip();

            #endregion Corrected Tooltips

			base.OnMouseEnter();

			// highlight the tool
			if ( this.ActiveBorders )
				this.ToolbarsManager.InternalSetActiveTool( this.Toolbar.QuickCustomizeTool, true, true );
			
			// When this toolbar holds capture, which means menu navigation, entering here closes
			// any other open submenu. Capture release is blocked meanwhile, so closing those menus
			// does not drop the toolbar's capture; the finally block always restores it.
			if ( this.Toolbar.Equals( ToolbarsManager.ToolbarWithCapture ) )
			{
				// If an active tool is already set close its popup and unhighlight it.
				//
				ToolbarsManager.AllowToolbarCaptureRelease = false;
				try
				{
					this.Toolbar.CancelPendingSubmenuDropDowns( );
					this.Toolbar.CloseOpenSubmenuTools( this.Toolbar.QuickCustomizeTool );
				}
				finally
				{
					ToolbarsManager.AllowToolbarCaptureRelease = true;
				}

				// If AutoDropDownMode is on then drop down the menu
				if ( this.Toolbar.AutoDropDownMode )
				{
					// Delayed drop-down, so just moving across the tool in auto drop-down mode
					// opens the menu.
					this.DropDownPopupMenu( true, false );
				}
			}
			
			if( this.ActiveBorders )
				this.Invalidate( true );
		}
		#endregion OnMouseEnter

		#region OnMouseHover
		/// <summary>
		/// Called when the mouse is hovering over this element and the ToolTipDelay has elapsed
		/// </summary>
		protected override void OnMouseHover()
		{
            // No hover tooltip while this toolbar holds capture.
            if (this.Toolbar == this.ToolbarsManager.ToolbarWithCapture)
                return;

            #region Corrected Tooltips
			
			// Immediate mode makes later tooltips show without delay until the mouse leaves.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
			this.Toolbar.QuickCustomizeTool.DisplayToolTip();

            #endregion Corrected Tooltips
		}
		#endregion OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Indicates a MouseLeave notification following an earlier MouseEnter. Subclassed from UIElement
		/// </summary>
		protected override void OnMouseLeave()
		{
			if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
				return;

			this.Toolbar.QuickCustomizeTool.HideToolTip(); 
			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
			
			base.OnMouseLeave();

			// The quick customize tool is not in the tools collection, so it has to be cleared as
			// the active tool here, or it would stay highlighted.
			if ( this.ActiveBorders )
			{
				//since the quick customize tool isn't part of the tools
				//collection, we need to explicitly unhighlight it. Note
				//that it wouldn't unhighlight if it was the active tool
				//if we don't do this.
				//
				if ( this.ToolbarsManager.ActiveTool == this.Toolbar.QuickCustomizeTool )
					this.ToolbarsManager.InternalSetActiveTool( this.Toolbar.QuickCustomizeTool, false, false );


				this.Invalidate( true );
			}
		}
		#endregion OnMouseLeave

		#region OnMouseDown
		/// <summary>
		/// Notifies the element that the user has pressed a mouse button
		/// </summary>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (this.ToolbarsManager.Customizing)
				return true;

			// The button is masked because more than one button may be down; only the left button
			// opens the menu or grabs capture.
			if ( MouseButtons.Left == ( e.Button & MouseButtons.Left ) )
			{
				if ( this.Toolbar.QuickCustomizeTool.IsOpen )
					this.popupAlreadyOpen = true;
				else
				{
					// IgnoreNextMouseClick keeps the dock area from running its own drop-down for
					// this same click.
					this.DropDownPopupMenu( false, false );

					// Set the IgnoreNextMouseClick property to true so
					// DockAreaUIElement won't also do a drop down
					UltraToolbarsDockArea area = this.Control as UltraToolbarsDockArea;

					if ( area != null )
						area.IgnoreNextMouseClick = true;
				}

				// Taking capture makes sure the matching mouse-up comes here, where
				// popupAlreadyOpen is acted on.
				captureMouseForElement = this;
				return true;
			}

			this.popupAlreadyOpen = false;
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion OnMouseDown
		#region OnMouseUp
		/// <summary>
		/// Notifies the element that the user has released a mouse button
		/// </summary>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if ( this.ToolbarsManager.Customizing )
				return true;
		
			// The menu closes only if the press started while it was open and the release lands
			// inside this element; a drag out of it leaves the menu open.
			if ( this.popupAlreadyOpen )
			{
				this.popupAlreadyOpen = false;
                Point point = new Point(e.X, e.Y);

                if (this.Rect.Contains(point))
                {
                    this.Toolbar.QuickCustomizeTool.CloseToolbarPickerMenu();
                    this.Toolbar.QuickCustomizeTool.MenuAgent.CloseDropDown(false);  
                }
			}

			return base.OnMouseUp( e );
		}		
		#endregion OnMouseUp

		#region Region

		/// <summary>
		/// Returns the region for the element given its rect. Subclassed from UIElement.
		/// </summary>
		public override Region Region
		{
			get
			{
				if( this.ToolbarsManager.Style == ToolbarStyle.Office2003 && 
					this.Toolbar.DockedPosition != DockedPosition.Floating )
				{
					// Corner shadows in 2003 style.
					Rectangle rect = this.Rect;

					// Remove the corners.
					Region region = base.Region;

					// Vertical toolbars lose a two-pixel strip along the top and horizontal ones a
					// two-pixel strip along the left, inset one pixel from each end; this lines up
					// with the corner shadow lines.
					if( this.Toolbar.IsVertical ) // vertical corners.
						region.Exclude    (new Region(new Rectangle( rect.Left + 1, rect.Top, rect.Width - 2, 2)));
					else //horizontal corners.
						region.Exclude( new Region(new Rectangle( rect.Left, rect.Top + 1, 2, rect.Height - 2)));

					return region;
				}
				else
					return base.Region;
			}
		}
		#endregion Region

		#region WantsMouseHoverNotification

		/// <summary>
		/// Returns true if the element wants mouse hover notifications to be sent to it
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
					return false;

				return true;
			}
		}
		#endregion WantsMouseHoverNotification

		#region Private methods
		/// <summary>
		/// Method that positions the elements with in the Quickcustomize tool.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rectClient = this.Rect;
			Rectangle rect = new Rectangle( 0, 0, 0, 0 ), rect1 = new Rectangle( 0, 0, 0, 0 );

			// Children are rebuilt on every layout because style, orientation and bumped state can
			// change between passes.
			this.ChildElements.Clear();

			ImageUIElementBase element; // work for both arrowElement and quickCustomizeElement.
			// Docked 2003 uses its own image element; every other case uses the arrow.
			if( this.ToolbarsManager.Style == ToolbarStyle.Office2003 &&
				this.Toolbar.DockedPosition != DockedPosition.Floating )
				element = this.QuickCustomize2003Element;
			else
				element = this.ArrowElement;

			rect.Size = element.Image.Size;

			if( this.Toolbar.IsVertical )
			{
				// Position the down arrow on the left.
				if( this.ToolbarsManager.Style == ToolbarStyle.Office2003 && 
					this.Toolbar.DockedPosition != DockedPosition.Floating )
				{
					// Pixel offsets differ for large and small images so the image stays centered
					// on the 2003 background. For example, a client height of 24 and an image
					// height of 8 give top + 8 + 1 for large images and top + 10 for small.
					if( this.ToolbarsManager.UseLargeImagesOnToolbarResolved )
						rect.Offset( rectClient.Right - rect.Width - 3, rectClient.Top + (( rectClient.Height - rect.Height ) / 2) + 1); 
					else
						rect.Offset( rectClient.Right - rect.Width - 3, rectClient.Top + (( rectClient.Height - rect.Height ) / 2) + 2); 
				}
				else
					rect.Offset( rectClient.Left + 5, rectClient.Top + (( rectClient.Height - rect.Height ) / 2) );
			}
			else
			{
				// Position the arrow on the bottom.
				if( this.ToolbarsManager.Style == ToolbarStyle.Office2003 && 
					this.Toolbar.DockedPosition != DockedPosition.Floating )
				{
					if( this.ToolbarsManager.UseLargeImagesOnToolbarResolved )
						rect.Offset( rectClient.Left + (( rectClient.Width - rect.Width ) / 2) + 1, rectClient.Bottom - (5 + rect.Height) );
					else
						rect.Offset( rectClient.Left + (( rectClient.Width - rect.Width ) / 2) + 2, rectClient.Bottom - (3 + rect.Height) );
				}
				else
					rect.Offset( rectClient.Left + (( rectClient.Width - rect.Width ) / 2), rectClient.Bottom - ( 5 + rect.Height) );

				// When floating in XP or 2003 style, move the arrow up one pixel so it
				// lines up with the menu.
				if(this.ToolbarsManager.IsXpOr2003Style && Toolbar.DockedPosition == DockedPosition.Floating )
					rect.Offset( 0, -1);
			}

			element.Rect = rect;
			this.ChildElements.Add( element );

			// add the bumped indicator (chevron) now if tools have been bumped
			if( this.Toolbar.ToolsHaveBeenBumped )
			{
				ImageUIElementBase imageElement;
				if( this.ToolbarsManager.Style == ToolbarStyle.Office2003 && 
					this.Toolbar.DockedPosition != DockedPosition.Floating )
					imageElement = this.QuickCustomizeBumped2003Element;
				else
					imageElement = this.ChevronElement;

				rect1.Size = imageElement.Image.Size;

				if( this.Toolbar.IsVertical )
				{
					// position it on the left
					if( this.ToolbarsManager.Style == ToolbarStyle.Office2003 && 
						this.Toolbar.DockedPosition != DockedPosition.Floating )
					{
						if( this.ToolbarsManager.UseLargeImagesOnToolbarResolved )
							rect1.Offset( rectClient.Left + 5, rectClient.Top + (( rectClient.Height - rect1.Height ) / 2) + 1);
						else
							rect1.Offset( rectClient.Left + 3, rectClient.Top + (( rectClient.Height - rect1.Height ) / 2) + 1);
					}
					else
						rect1.Offset( rectClient.Right - (rect1.Width + 5), rectClient.Top + ( ( rectClient.Height + 1 - rect1.Height ) / 2) );
				}
				else
				{
					// position it on the top
					if( this.ToolbarsManager.Style == ToolbarStyle.Office2003 && 
						this.Toolbar.DockedPosition != DockedPosition.Floating )
					{
						if( this.ToolbarsManager.UseLargeImagesOnToolbarResolved )
							rect1.Offset( rectClient.Left + (( rectClient.Width - rect1.Width ) / 2) + 1, rectClient.Top + 5);
						else
							rect1.Offset( rectClient.Left + (( rectClient.Width - rect1.Width ) / 2) + 1, rectClient.Top + 3);
					}
					else
					{
						rect1.Offset( rectClient.Left + ( ( rectClient.Width + 1 - rect1.Width ) / 2 ), rectClient.Top + 5);

						// Style is always non-2003 or floating here, so this holds only for a
						// floating 2003 toolbar.
						if( this.ToolbarsManager.Style == ToolbarStyle.Office2003 )
						{
							if( this.ToolbarsManager.UseLargeImagesOnToolbarResolved )
								rect1.Offset( 1, 0 );
							else
								rect1.Offset( 1, -2 );
						}
					}
				}
	
				imageElement.Rect = rect1;
				this.ChildElements.Add( imageElement ); 
			}


			// also scroll the popup menu if it is open in order to keep
			// them lined up
			//
			if ( this.QuickCustomizeTool.IsOpen )
			{
				Control control = this.Control;

				// Without a live host control no screen position can be worked out, so the popup
				// is left as it is.
				if( control == null ||
					control.IsDisposed ||
					control.Disposing )
					return;

				this.QuickCustomizeTool.MenuAgent.ExclusionRect = control.RectangleToScreen( this.Rect );
				this.QuickCustomizeTool.MenuAgent.PositionSupplementalShadows( );

				// Make sure the popup re-draws
				this.QuickCustomizeTool.MenuAgent.PopupControl.ControlElement.DirtyChildElements();
				this.QuickCustomizeTool.MenuAgent.PopupControl.Refresh( );
			}
		}
		
		/// <summary>
		/// Returns the toolbar that owns the Quick Customize tool.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get
			{
				return this.QuickCustomizeTool.Toolbar;
			}
		}

		/// <summary>
		/// Returns the toolbars manager of the owning toolbar.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{ 
				return this.Toolbar.ToolbarsManager;
			}
		}

		/// <summary>
		/// Returns true if borders should be drawn around the tool.
		/// </summary>
		internal protected virtual bool ActiveBorders
		{
			get
			{
				// No active borders while a tool is being edited. When a toolbar holds capture,
				// only that toolbar gets them; with no capture, every toolbar does.
				if ( null != this.ToolbarsManager.ToolBeingEdited )
					return false;

				// We should also provide active borders to the active toolbar.
				if ( this.ToolbarsManager.ToolbarWithCapture == this.Toolbar )
					return true;


				return this.ToolbarsManager.ToolbarWithCapture == null;
			}
		}

		internal ArrowUIElement ArrowElement
		{
			get
			{
				// The arrow is created once and then re-initialized each time it is read, so
				// orientation and size follow the current docking and image-size settings.
				ArrowUIElement.ArrowOrientation orientation;

				if( this.Toolbar.IsVertical )
					orientation = ArrowUIElement.ArrowOrientation.Left;
				else
					orientation = ArrowUIElement.ArrowOrientation.Down;

				ArrowUIElement.ArrowSize size;
				// Floating always uses the medium arrow, whatever the large-image setting.
				if( this.Toolbar.DockedPosition == DockedPosition.Floating )
					size = ArrowUIElement.ArrowSize.Medium;
				else if( this.ToolbarsManager.UseLargeImagesOnToolbarResolved )
					size = ArrowUIElement.ArrowSize.ExtraLarge;
				else
					size = ArrowUIElement.ArrowSize.Small;

				if( this.arrowElement == null )
					this.arrowElement = new ArrowUIElement( this, this.Toolbar.ToolbarsManager, orientation, size );
				else
					this.arrowElement.Initialize( orientation, size );

				return this.arrowElement;
			}
		}

		internal ChevronUIElement ChevronElement
		{
			get
			{
				if( this.chevronElement == null )
					this.chevronElement = new ChevronUIElement( this, this.ToolbarsManager.GetChevronBitmap( true, this.Toolbar.IsVertical ) );

				return this.chevronElement;
			}
		}

		internal ImageUIElementBase QuickCustomize2003Element
		{
			get
			{
				if( this.quickCustomize2003Element == null )
					this.quickCustomize2003Element = new QuickCustomize2003UIElement( this, this.Toolbar );
				else
					this.quickCustomize2003Element.Initialize( this.Toolbar );

				return this.quickCustomize2003Element;
			}
		}

		internal ImageUIElementBase QuickCustomizeBumped2003Element
		{
			get
			{
				if( this.quickCustomizeBumped2003Element == null )
					this.quickCustomizeBumped2003Element = new QuickCustomizeBumped2003UIElement( this, this.Toolbar );
				else
					this.quickCustomizeBumped2003Element.Initialize( this.Toolbar );

				return this.quickCustomizeBumped2003Element;
			}
		}

		internal QuickCustomizeTool QuickCustomizeTool
		{
			get { return this.PrimaryContext as QuickCustomizeTool; }
		}

		/// <summary>
		/// Reuses this element for another toolbar. The cached arrow and chevron are dropped
		/// because they were built for the old toolbar; the 2003 elements are re-initialized when
		/// read.
		/// </summary>
		internal void InitializeElement( UltraToolbar toolbar )
		{
			this.PrimaryContext = toolbar.QuickCustomizeTool;
			this.chevronElement = null;
			this.arrowElement = null;
		}

		#endregion Private methods

		#region Private/Internal Methods

		private void DropDownPopupMenu( bool delay, bool closeIfAlreadyOpen )
		{
			Control control = this.Control;

			// Without a live host control no screen position can be worked out, so nothing drops
			// down.
			if( control == null ||
				control.IsDisposed ||
				control.Disposing )
				return;

			Rectangle clientScreen = control.RectangleToScreen( this.Rect );
			DropDownPosition position;

			if( this.Toolbar.IsVertical )
			{
				position = DropDownPosition.Right;
			}
			else 
			{
				position = DropDownPosition.Below;
			}

			// A vertical toolbar opens the menu to the right, anchored at the top-left corner; a
			// horizontal one opens it below, anchored at the bottom-right.
			Point point = position == DropDownPosition.Right ?
				control.PointToScreen( new Point( this.Rect.Left, this.Rect.Top ) )
				: control.PointToScreen( new Point( this.Rect.Right, this.Rect.Bottom ) );
            bool isHoriz = position != DropDownPosition.Right;
			Toolbar.QuickCustomizeTool.DropDown( Control, point, clientScreen, 
				position, delay, closeIfAlreadyOpen, isHoriz, true, null );		
		}

		#endregion Private/Internal Methods
	}
}
