using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Represents the primary button portion of a split button.
    /// </summary>
    public class SplitButtonUIElement : Infragistics.Win.ButtonUIElementBase
    {
		private ImageAndTextUIElementEx imageAndTextElement = null;		

		/// <summary>
		/// Creates a new instance of the SplitButtonUIElement class.
		/// </summary>
		/// <param name="parent">The parent of the element.</param>
		public SplitButtonUIElement( Infragistics.Win.DropDownButtonControlUIElement parent ) 
			: base( parent )
        {   
        }

		/// <summary>
		/// Returns the button style for this element.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get { return this.SplitButton.ButtonStyleResolved; }		
		}

		private Infragistics.Win.Misc.UltraDropDownButton SplitButton
		{
			get { return this.Control as Infragistics.Win.Misc.UltraDropDownButton; }
		}

		private UIElementButtonState ButtonDisplayState
		{
			get
			{
                Infragistics.Win.DropDownButtonControlUIElement ctlElement = this.ControlElement as
                    Infragistics.Win.DropDownButtonControlUIElement;

				if (ctlElement == null)
					return this.ButtonState;

				return ctlElement.GetPrimaryButtonState(this.ButtonState);
			}
		}

		/// <summary>
		/// Returns the image and text element used to position the image and text.
		/// </summary>
		public Infragistics.Win.ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				if (this.imageAndTextElement == null)
				{
					this.imageAndTextElement = new Infragistics.Win.ImageAndTextUIElementEx( this );
				}

				return this.imageAndTextElement;
			}
		}

		/// <summary>
		/// Returns true if the element draws a focus rect. 
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get 
			{
				UltraDropDownButton button = this.SplitButton;

				// The focus rectangle is drawn only when the owning control has focus and allows
				// it; without an owner the base rule applies.
				if (button != null)
					return button.Focused && button.ShowFocusRect;

				return base.DrawsFocusRect; 
			}
		}

		/// <summary>
		/// The color used if BackColor is not set. 
		/// </summary>
		protected override System.Drawing.Color DefaultBackColor
		{
			get { return this.SplitButton.BackColor; }
		}

		/// <summary>
		/// The color used if ForeColor is not set. 
		/// </summary>
		protected override System.Drawing.Color DefaultForeColor
		{
			get { return this.SplitButton.ForeColor; }
		}

		/// <summary>
		/// Draws the element's borders.
		/// </summary> 
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawButtonBorders(this.ButtonStyle, this.ButtonDisplayState, this.BorderSides, this.Rect, drawParams.InvalidRect, this.IsDefaultButton);
		}

		/// <summary>
		/// Draws the element using theme colors if possible.
		/// </summary>
		/// <param name="drawParams">The draw parameters for painting the element.</param>
		/// <returns>True if the element was successfully painted; false otherwise.</returns>
		/// <remarks>When the return value is false, the element will be painted using the element's properties.</remarks>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			bool success;

			// In split mode the theme draws the left half of a split toolbar button; otherwise it
			// draws one whole drop-down button.
			if (this.SplitButton.HasSplitDropDownButton)
				success = XPThemes.ToolBar.DrawToolbarButton(
					true,	// drawSplitButton
					false,	// drawAsPushedDropDown
					this.ButtonDisplayState,
					ref drawParams, 
					this.Rect, 
					drawParams.InvalidRect );
			else
			{
				success = XPThemes.ToolBar.DrawToolbarButton(
					false,	// drawSplitButton
					true,	// drawAsPushedDropDown
					this.ButtonDisplayState,
					ref drawParams, 
					this.Rect, 
					drawParams.InvalidRect );

				// A whole themed drop-down button needs the arrow drawn here as well, because
				// DrawForeground is what paints the arrow in plain mode.
				if (success)
					this.DrawForeground( ref drawParams );
			}

			return success;
		}

		/// <summary>
		/// Invalidates the cashed appearance data when the button state changes.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange();

            Infragistics.Win.DropDownButtonControlUIElement ctlElement = this.ControlElement as
                Infragistics.Win.DropDownButtonControlUIElement;
			
			if ( ctlElement != null )
			{
				ctlElement.NotifyButtonStateChanged( this );
			}
		}
		
		/// <summary>
		/// Called when the control needs to convert a request for focus into a more specific element (or set of elements).
		/// </summary>
		/// <param name="controlElement">A reference to the element that should receive focus.</param>
		protected override void OnControlFocus(ref Infragistics.Win.ControlUIElementBase controlElement)
		{
			// do nothing - let the control element receive focus
		}
		
		/// <summary>
		/// Called when a mouse button has been pressed down while the mouse is over this element
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		/// <param name="adjustableArea">Indicates if this element falls within the resizable area of the
		/// element just above it. When true, the grid is now waiting to see if the user is going to begin
		/// a resize operation rather than a select operation</param>
		/// <param name="captureMouseForElement">A reference to an element which will capture the remaining 
		/// mouse events until MouseUp.</param>
		/// <returns>true if this mouse event should cause the ControlUIElement to capture the mouse.</returns>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{            
			bool retValue = base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
				
			// When the control is one plain drop-down button this part opens the popup on mouse
			// down; as a split button the press is left to OnMouseUp, which raises Click.
			if (!this.SplitButton.HasSplitDropDownButton)
			{
				// Capture is dropped so the popup, not this element, gets the rest of the mouse
				// input.
				if ( captureMouseForElement == this )
					captureMouseForElement = null;

				if ( this.CanClickButton && e.Button == MouseButtons.Left )
				{
					this.SplitButton.DropDown();
                    this.ResetButtonState();
				}
			}
			return retValue;
		}
		
		/// <summary>
		/// Initializes the <see cref="AppearanceData"/> object used by the element.
		/// </summary>
		/// <param name="appearance">AppearanceData object to initializes</param>
		/// <param name="requestedProps">The appearance properties to resolve.</param>
		protected override void InitAppearance(
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps) 
		{
			// The display state stands in for the stored state only for this call and is restored
			// in the finally block.
			UIElementButtonState saveButtonState = this.buttonStateValue;

			try
			{
				this.buttonStateValue = this.ButtonDisplayState;            
				
				this.SplitButton.ResolveAppearance(
					this.ButtonState, ref appearance, ref requestedProps );

				// now let the base class apply any properties that weren't already set.
				base.InitAppearance (ref appearance, ref requestedProps);
			}
			finally
			{
				this.buttonStateValue = saveButtonState;
			}			
		}

		/// <summary>
		/// Positions the button's child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Children are rebuilt on every layout pass; the image and text element is created
			// once and reused.
			this.ChildElements.Clear();

			UltraDropDownButton splitButton = this.SplitButton;
			
			if (splitButton == null)
				return;

			Infragistics.Win.ImageAndTextUIElementEx imageTextElement = this.ImageAndTextElement;

			imageTextElement.Text				= splitButton.Text;
			imageTextElement.DrawsImageBackground = false;
			imageTextElement.DrawsBackColor		= false;
			imageTextElement.HotkeyPrefix		= splitButton.HotkeyStyle;
			imageTextElement.UseTextPlacement	= false;
			imageTextElement.WrapText			= splitButton.WrapText;
			imageTextElement.MultiLine			= true;
			imageTextElement.ReserveShadowSpace = splitButton.ReserveImageShadowSpace;

			UIElementButtonState drawState		= this.ButtonDisplayState; 

			// This is true only when MouseOver is set and Pressed is not, so the image shadow is
			// drawn on hover but not while pressed.
			bool isEnabled						= (drawState & UIElementButtonState.Pressed) == UIElementButtonState.MouseOver;

			imageTextElement.ShadowImage		=	imageTextElement.ReserveShadowSpace && isEnabled;

			// Since we are going to pass the appearance settings to the 
			// image and text element padding the side where our
			// arrow drawn ourselves
			imageTextElement.Padding = splitButton.Padding;

			AppearanceData appearance = new AppearanceData();

			//Use a local variable instead of just casting since we need
			//to cast to an int64 to get the proper bits
			AppearancePropFlags requestedProps = (AppearancePropFlags)0x3FFFFFFFFL;

			this.InitAppearance (ref appearance, ref requestedProps);
            

			imageTextElement.ImageElement.ColorMaps = splitButton.GetImageColorMapTable(appearance.Image);						
			
			imageTextElement.ImageHAlign		= appearance.ImageHAlign;
			imageTextElement.ImageVAlign		= appearance.ImageVAlign;
			imageTextElement.TextHAlign			= appearance.TextHAlign;
			imageTextElement.TextVAlign			= appearance.TextVAlign;
			imageTextElement.Image				= appearance.GetImage( splitButton.ImageList );
			imageTextElement.ScaledImageSize	= splitButton.GetImageSize(ref appearance);			
			imageTextElement.ScaleImage			= Infragistics.Win.ScaleImage.Always;

			// position the element leaving room for the border
			Rectangle rect = this.RectInsideButtonBorders;
			
			// adjust the rect by taking off the width of the 
			// arrow indicator because we will be drawing it 
			// manually
			//
			if (splitButton.AcceptsFocus && splitButton.ShowFocusRect)
				rect.Inflate( -2, -2 );

			// In plain drop-down mode this element draws its own arrow at the right edge, so the
			// content loses that arrow width.
			if (!splitButton.HasSplitDropDownButton)
				rect.Width -= UltraDropDownButton.SplitButtonWidthDefault;

			// position the element
			imageTextElement.Rect = rect;

			this.ChildElements.Add( imageTextElement );
		}
	
		/// <summary>
		/// Draws the element's focus rect
		/// </summary> 
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			// Buttons shaped by an image region use the base focus drawing; rectangular ones draw
			// it one pixel inside the border.
			if ((this.ImageRegion != null) && (this.ImageRegion.Region != null))			
			{
				base.DrawFocus( ref drawParams );
				return;
			}
			
			Rectangle rect = this.RectInsideButtonBorders;

			rect.Inflate(-1,-1);

			drawParams.DrawFocusRectangle( rect );

		}
		
		/// <summary>
		/// Called when mouse is up.
		/// </summary>
		/// <param name="e">MouseEventArgs.</param>
		/// <returns>true if handled.</returns>
		protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e)
		{
			// Pressed-and-over and enabled are read before the base call, because the base
			// handling can reset the button state.
			bool isDown = this.IsMouseDownAndOver;
			bool enabled = this.Enabled;
			bool retVal = base.OnMouseUp(e);

			// Click is raised only when the press both started and ended over this part, and only
			// in split mode; in plain drop-down mode mouse down has already opened the popup.
			if (enabled && isDown && this.SplitButton.HasSplitDropDownButton)
			{
				this.SplitButton.InvokeClick();
				return true;
			}

			// dirty the child element since the button state may have
			// caused the image to be invalid.
			this.DirtyChildElements();
 
			// A disabled element reports the base result; an enabled one always reports handled.
			return enabled ? true : retVal;
		}

        /// <summary>
        /// Resets the button state to normal.  Code in this class uses this method, but you might need it if you are handling mouse or keyboard events externally
        /// </summary>
        public void Reset()
        {
            this.ResetButtonState();
        }

        /// <summary>
        /// Draws the element's foreground.
        /// </summary> 
        /// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            // position the element leaving room for the border	
            Rectangle rect = this.RectInsideButtonBorders;
            UltraDropDownButton splitButton = this.SplitButton;

            // The arrow is drawn here only in plain drop-down mode; in split mode the separate
            // drop-down element draws it.
            if (splitButton == null || splitButton.HasSplitDropDownButton == true)
                return;

            if (splitButton.AcceptsFocus)
                rect.Inflate(-2, -2);

            // The arrow box is the rightmost SplitButtonWidthDefault pixels; for example a 100 px
            // content area starting at 0 gives X = 87 and Width = 13.
            rect.X = rect.Right - UltraDropDownButton.SplitButtonWidthDefault;
            rect.Width = UltraDropDownButton.SplitButtonWidthDefault;

            Size imageOffset = Infragistics.Win.DrawCache.GetButtonImageOffset(this.ButtonDisplayState,
                this.ButtonStyle, this.ButtonType);

            drawParams.DrawArrowIndicator(ScrollButton.Down,
                rect,
                rect.Size,
                imageOffset,
                false,
                false,
                false);
        }
    }
}
