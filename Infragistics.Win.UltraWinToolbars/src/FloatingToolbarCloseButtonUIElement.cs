using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Microsoft.Win32;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Close button in the caption of a floating toolbar.
	/// </summary>
	public class FloatingToolbarCloseButtonUIElement : ButtonUIElement
	{
		private UltraToolbarsManager manager;
		private bool toolTipDisplayed = false;
		
		internal FloatingToolbarCloseButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		#region Initialize

		/// <summary>
		/// Initializes the instance.
		/// </summary>
        protected internal void Initialize( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		#endregion //Initialize

		#region ButtonStyle

		/// <summary>
		/// Returns a UIElementButtonStyle indicating the 3d appearance of the button.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
                // The XP and Office2003 styles draw the button flat; any other style uses the XP
                // close button look.
                if ( this.manager.IsXpOr2003Style )
                    return UIElementButtonStyle.Flat;

				return UIElementButtonStyle.WindowsXPClose;
			}
		}

		#endregion //ButtonStyle
			
		#region DrawImage

		/// <summary>
		/// Draws the image or glyph inside the button.
		/// </summary>
		/// <param name="drawParams">An ButtonDrawParams structure that contains useful drawing info.</param>
		/// <remarks>
		/// <para class="body">
		/// Draws the close button bitmap of the toolbars manager centered in the button,
		/// with its magenta pixels remapped to the fore color.
		/// </para>
		/// </remarks>
		protected override void DrawImage( ref UIElementDrawParams	drawParams )
		{
			Image image = this.manager.FloatingToolbarCloseButtonBitmap;

			// If the manager has no close bitmap, only the button face is drawn.
			if (null == image)
				return;

			Rectangle rect = this.RectInsideButtonBorders;

			if (this.manager.IsXpOr2003Style)
			{
				// The glyph shifts right and down by one pixel in the flat styles. In the other
				// styles it shifts left one pixel, and moves back while pressed so the glyph looks
				// pushed in.
				rect.Offset(1,1);
			}
			else
			{
				rect.Offset(-1,0);
				if ( UIElementButtonState.MouseDownAndOver == ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) )
					rect.Offset(1,1);
			}
				
		
			ImageAttributes a = new ImageAttributes();
			Color foreColor = drawParams.AppearanceData.ForeColor;
			// Magenta pixels in the bitmap are remapped to the fore color. When the fore color is
			// magenta itself, no remap is needed.
			if (Color.Magenta != foreColor)
			{
				ColorMap[] remappedColor = new ColorMap[1];
	
				remappedColor[0] = new ColorMap();
				remappedColor[0].NewColor = foreColor;
				remappedColor[0].OldColor = Color.Magenta;
				a.SetRemapTable(remappedColor);
			}

			// center within the allotted space
			Rectangle srcRect = new Rectangle( new Point(0, 0), image.Size );
			Rectangle dstRect = srcRect;

			// This centers the image in the area. For a 16 pixel area and a 7 pixel image, the
			// offset is (16-7)/2 = 4. If the image is larger than the area, the offset is negative
			// and the image overhangs.
			dstRect.Offset(rect.Left + (rect.Width - image.Width) / 2,
				rect.Top + (rect.Height - image.Height) / 2);

			drawParams.DrawImage( image,
				dstRect,
				new Rectangle( srcRect.Location, dstRect.Size ),
				a );
		}

		#endregion //DrawImage

		#region DrawTheme

		/// <summary>
		/// Indicates if this element supports drawing using visual styles.
		/// This element never draws using visual styles.
		/// </summary>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return false;
		}

		#endregion // DrawTheme

		#region InitAppearance

		/// <summary>
		/// Returns the resolved appearance to be used for rendering this element
		/// </summary>
		/// <param name="appearance">AppearanceData structure to return the resolved appearance in</param>
		/// <param name="requestedProps">Specifies which properties are being requested</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
                if ( this.manager.IsXpOr2003Style )
                {
					// The whole MouseDownAndOver mask means pressed with the pointer over the
					// button; if only some of those bits are set, the hot color is used. With
					// neither, the back color is left for the base to resolve.
					if (UIElementButtonState.MouseDownAndOver == (this.ButtonState & UIElementButtonState.MouseDownAndOver))
					{
						if (ToolbarStyle.OfficeXP == this.manager.Style)
                            appearance.BackColor = XPItemColor.HighlightMouseDown;
						else
							appearance.BackColor = Office2003Colors.AddRemoveHighlight;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					else if (0 != (this.ButtonState & UIElementButtonState.MouseDownAndOver))
					{
						if (ToolbarStyle.OfficeXP == this.manager.Style)
							appearance.BackColor = XPItemColor.HighlightMouseOver;
						else
							appearance.BackColor = Office2003Colors.HighlightQuickCustomizeFloating;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
                }
                else
				{
					appearance.BackColor = SystemColors.Control;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

                if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
                {
                    if ( ToolbarStyle.Office2000 == this.manager.Style )
                    {
                        appearance.ForeColor = SystemColors.ControlText;

                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                    else if ( this.manager.IsXpOr2003Style && ( this.IsMouseOver ^ this.IsMouseDown ) )
                    {
						appearance.ForeColor = SystemColors.MenuText;
						requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                }

			// Only the flat styles get a border color; the other styles keep the base border.
			if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) 
				&& this.manager.IsXpOr2003Style )
			{
                if ( ToolbarStyle.OfficeXP == this.manager.Style )
                    appearance.BorderColor = XPItemColor.HighlightBorder;
				else
					appearance.BorderColor = Office2003Colors.PopupMenuBorder;

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		#endregion // InitAppearance

		#region OnMouseDown

		/// <summary>
		/// Called when the left mouse button is pressed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		/// <param name="adjustableArea">Returns true if the element point is not over an adjustable area</param>
		/// <param name="captureMouseForElement">Reference to a UIElement value that specifies if this 
		/// element should recieve future mouse messages such as OnMouseMove and OnMouseUp</param>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Hide the tooltip when the mouse gets pressed down.
			// 
			this.HideToolTip( );

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion
		
		#region OnMouseHover

				
		/// <summary>
		/// Called when the mouse hovers over the UI element.
		/// </summary>
		protected override void OnMouseHover()
		{
			// Hovering turns on immediate mode so DisplayToolTip shows the tip now, and later
			// moves keep it shown without another hover.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
			this.DisplayToolTip();
		}

		#endregion //OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse moves off an element (if WantsMouseMoveNotification == true).
		/// <seealso cref="WantsMouseMoveNotification" />
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			this.HideToolTip();
			this.DirtyChildElements();

		}

		#endregion //OnMouseLeave		
	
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
		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			this.DisplayToolTip();
			base.OnMouseMove(e);
		}

		#endregion //OnMouseMove		

		#region WantsMouseHoverNotification
		
		/// <summary>
		/// Indicates if this element wants mouse hover notification
		/// </summary>
		protected override bool WantsMouseHoverNotification { get { return true; } }

		#endregion // WantsMouseHoverNotification

		#region ToolbarsManager

		/// <summary>
		/// Returns a reference to the ToolbarsManager control
		/// </summary>
		public UltraToolbarsManager ToolbarsManager 
		{ 
			get 
			{ 
				return this.manager; 
			} 
		}
		#endregion //ToolbarsManager

		#region DisplayToolTip
		private void DisplayToolTip()
		{
			// The flag keeps OnMouseMove from showing the tooltip again on every move.
			if (this.toolTipDisplayed == false)
			{
				if (this.ToolbarsManager.ImmediateToolTipDisplayMode == true)
				{
					string tt;

					tt = this.ToolbarsManager.CloseWindowTooltip;

					// If the tooltip text is null or empty, nothing is shown and the flag stays
					// false.
					if (tt != null && tt.Length > 0)
					{
						this.ToolbarsManager.DisplayToolTip( tt );
						this.toolTipDisplayed = true;
					}
				}
			}
		}
		#endregion //DisplayToolTip
			
		#region HideToolTip
		private void HideToolTip()
		{
			if (this.toolTipDisplayed == true)
			{
				this.ToolbarsManager.HideToolTip();
				this.toolTipDisplayed = false;
			}

			// Immediate mode is always turned off, even when no tooltip was showing, so a press or
			// leave ends the hover state.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
		}
		#endregion //HideToolTip
	}

}
