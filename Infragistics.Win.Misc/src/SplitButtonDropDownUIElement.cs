using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Represents the drop-down arrow portion of a split button.
    /// </summary>
    public class SplitButtonDropDownUIElement : Infragistics.Win.ButtonUIElementBase
    {
		/// <summary>
		/// All sides are drawn by default; the setter lets the parent choose which sides to draw
		/// when the arrow sits beside the primary part.
		/// </summary>
		private Border3DSide		sides = Border3DSide.Left |
											Border3DSide.Middle | 
											Border3DSide.Right | 
											Border3DSide.Bottom | 
											Border3DSide.Top;	
		
		/// <summary>
		/// Creates a new instance of the SplitButtonDropDownUIElement class.
		/// </summary>
		/// <param name="parent">The parent of the element.</param>
		public SplitButtonDropDownUIElement( Infragistics.Win.DropDownButtonControlUIElement parent ) 
			: base( parent )
        {   
        }

		/// <summary>
		/// Returns the button style for this element.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			// The style is always taken from the owning control, so both halves of the split
			// button draw alike.
			get { return this.SplitButton.ButtonStyleResolved; }		
		}

		private Infragistics.Win.Misc.UltraDropDownButton SplitButton
		{
			get { return this.Control as Infragistics.Win.Misc.UltraDropDownButton; }
		}

		/// <summary>
		/// The state to draw comes from the control element, which combines this element's own
		/// state with the primary part's state; without a DropDownButtonControlUIElement parent the
		/// raw state is used.
		/// </summary>
		private UIElementButtonState ButtonDisplayState
		{
			get
			{
                Infragistics.Win.DropDownButtonControlUIElement ctlElement = this.ControlElement as
                    Infragistics.Win.DropDownButtonControlUIElement;

				if (ctlElement == null)
					return this.ButtonState;

				return ctlElement.GetDropDownButtonState(this.ButtonState);
			}
		}

		/// <summary>
		/// Gets/Sets the sides where the element border should be drawn.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return this.sides; }
			set { this.sides = value; }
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
            // Drawn as the drop-down half of a themed split toolbar button; when this returns
            // false the element is painted from its own properties instead.
            return XPThemes.ToolBar.DrawToolbarButton(
                true, true, this.ButtonDisplayState,
                ref drawParams, this.Rect, drawParams.InvalidRect);
    }

		/// <summary>
		/// Draws the element's foreground.
		/// </summary> 
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Size imageOffset = Infragistics.Win.DrawCache.GetButtonImageOffset(this.ButtonDisplayState, 
				this.ButtonStyle, this.ButtonType);
			
			// The down arrow fills the whole element, moved by the same offset the style applies
			// to a pressed button image.
			drawParams.DrawArrowIndicator(  ScrollButton.Down, 
				this.Rect, 
				this.Rect.Size,
				imageOffset,
				false,
				false, 
				false );
		}

		/// <summary>
		/// Invalidates the cashed appearance data when the button state changes.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange();

			// The control element is told about the change so it can also dirty the primary part,
			// because the two halves are drawn from one combined state.
			Infragistics.Win.DropDownButtonControlUIElement ctlElement = this.ControlElement as
				Infragistics.Win.DropDownButtonControlUIElement;

			// notify the control element that the state has changed so it can dirty the split 
			// button element.
			if (ctlElement != null)
			{
				ctlElement.NotifyButtonStateChanged(this);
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
			// The base call may claim mouse capture for this element; the capture is dropped
			// because the popup takes over input once it opens.
			bool retValue = base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
				
			if ( captureMouseForElement == this )
				captureMouseForElement = null;

			// Only a left press on a clickable arrow opens the popup; other buttons get only the
			// base handling.
			if ( this.CanClickButton && e.Button == MouseButtons.Left )
			{
				this.SplitButton.DropDown();
                // The pressed state is cleared right after dropping down, so the arrow does not
                // stay drawn as pressed while the popup is open.
                this.ResetButtonState();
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
			// The stored state is swapped for the display state so the base appearance resolution
			// sees the state the arrow is drawn in; the finally block always restores it, even if
			// resolution throws.
			UIElementButtonState saveButtonState = this.buttonStateValue;

			try
			{
				this.buttonStateValue = this.ButtonDisplayState;
                
				// The control resolves with ButtonState, which during this call reads the swapped
				// display state, so both resolution steps agree on one state.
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
    }
}
