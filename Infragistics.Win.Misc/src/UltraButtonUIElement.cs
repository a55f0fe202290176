using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The ui element for an Ultra Button.
	/// </summary>
	public class UltraButtonUIElement : ScrollButtonUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public UltraButtonUIElement( UltraButtonControlUIElement parent ) : base( parent, ScrollButton.Up )
		{
		}

		/// <summary>
		/// The style of the button. This property is overriden. Use UltraButtonUIElement.Style to get the 
		/// actual style of the UltraButton.
		/// </summary>
		public override Infragistics.Win.UIElementButtonStyle ButtonStyle { get { return Style; } }

		UIElementButtonStyle style;

		/// <summary>
		/// Determines the button style; set by parent.
		/// </summary>
		public UIElementButtonStyle Style
		{
			get { return this.style; }

			set
			{
				if ( this.style != value )
				{
					this.style = value;
					// Skipped while drawing because dirtying the children in the middle of a paint
					// would rebuild the element tree being drawn; the new style takes effect on
					// the next layout pass.
					if ( !this.IsDrawing )
						this.DirtyChildElements();
				}
			}
		}

		ImageAndTextUIElementEx imageAndTextElement = null;

		/// <summary>
		/// Child element:  Image and text element
		/// </summary>
		public ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				// Created lazily and then reused, so the same child instance is cleared and
				// re-added on every PositionChildElements call.
				if ( this.imageAndTextElement == null )
					this.imageAndTextElement = new ImageAndTextUIElementEx(this);

				return this.imageAndTextElement;
			}
		}

		/// <summary>
		/// Returns the UltraButton for this UI element:  Convenience function.
		/// </summary>
		public UltraButton Button	
		{
			get
			{
				return this.Control as UltraButton;
			}
		}


		#region Base Class Overrides

		#region DrawsFocusRect

		/// <summary>
		/// Returns true if focus rect is drawn inside border. Overridden to determine whether to draw button size focus rect.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				// Without an owning UltraButton the base rule decides; with one, the rect is drawn
				// only while the button is focused and ShowFocusRect is on.
				UltraButton button = this.Button;
				if ( button != null )
					return button.Focused && button.ShowFocusRect;

				return base.DrawsFocusRect;
			}
		}

		#endregion // DrawsFocusRect

		#region DefaultBackColor

		/// <summary>
		/// Returns back color her need be.
		/// </summary>
		protected override Color DefaultBackColor
		{
			get
			{
				// Assumes the element is hosted by an UltraButton; if Control is not one, Button
				// is null and this throws.
				return this.Button.BackColor;
			}
		}

		#endregion // DefaultBackColor

		#region DefaultForeColor

		/// <summary>
		/// Returns fore color as needed.
		/// </summary>
		protected override Color DefaultForeColor
		{
			get
			{
				return this.Button.ForeColor;
			}
		}
		#endregion // DefaultForeColor
		
		#region PositionChildElements

		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Children are rebuilt from scratch each pass; any early return below leaves the
			// element with no children.
			this.ChildElements.Clear();

			UltraButton ub = this.Button;
			if (ub == null)
				return;

			// set our properties
			//
			ImageAndTextUIElementEx iate = this.ImageAndTextElement;

			this.AutoScrollEnabled	= ub.AutoRepeat;

			// ShowOutline controls both the space reserved for the default outline and whether the
			// default look is drawn, so a default button without an outline is drawn as an
			// ordinary one.
			this.ReserveDefaultButtonArea = ub.ShowOutline;
			this.IsDefaultButton	= ub.IsDefault && ub.ShowOutline;
			this.ImageRegion		= ub.ImageRegion;

			this.AutoRepeatDelay = ub.AutoRepeatInterval;

			// Set before the appearance is resolved so the resolved style is current when the
			// button state and appearance are read below.
			this.Style = ub.ButtonStyleResolved;

			iate.Text						= ub.Text;
			
			this.InitialAutoRepeatDelay = ub.AutoRepeatDelay;
				
			iate.DrawsImageBackground	= false;
			iate.DrawsBackColor			= false;

			iate.HotkeyPrefix		= ub.HotkeyStyle;
			iate.UseTextPlacement	= false;
			iate.WrapText			= ub.WrapText;
			iate.MultiLine			= true;
			iate.ReserveShadowSpace = ub.ReserveImageShadowSpace;
			// The image shadow is drawn only while hovering without pressing, and only if shadow
			// space is reserved.
			iate.ShadowImage		= iate.ReserveShadowSpace && this.IsMouseOver && !this.IsMouseDown;
			iate.Padding			= ub.Padding;

			// appearance
			AppearanceData appData = new AppearanceData();
			// Appearance is resolved first because the image, its color map and the alignments all
			// come from the resolved data.
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.InitAppearance( ref appData, ref flags );
			iate.ImageElement.ColorMaps = ub.GetImageColorMapTable(appData.Image);

			iate.ImageHAlign = appData.ImageHAlign;
			iate.ImageVAlign = appData.ImageVAlign;

			iate.TextHAlign = appData.TextHAlign;
			iate.TextVAlign = appData.TextVAlign;

			// An Image object is used directly; any other value is treated as an index or key into
			// an image list.
			if (appData.Image is Image)
				iate.Image = (Image) appData.Image;
			else
			{
				ControlUIElementBase cue = this.ControlElement;

				// Check whether the control or the owning ultra control
				// implements the IImageListProvider interface. If either
				// does, use appData.GetImage() to find the corresponding
				// image.
				//
				if ( cue != null )
				{
					// The cast uses this.Control although the test was on cue.Control; both refer
					// to the same control here.
					if (cue.Control is IImageListProvider)
						iate.Image = appData.GetImage(((IImageListProvider)this.Control).ImageList);
					else if (cue.UltraControl is IImageListProvider)
						iate.Image = appData.GetImage(((IImageListProvider)this.ControlElement.UltraControl).ImageList);
				}
				else
					iate.Image = null;
			}

			// The image is always scaled to the size the button computes, so the source image size
			// does not decide the layout.
			iate.ScaledImageSize = ub.GetImageSize(ref appData);
			iate.ScaleImage = ScaleImage.Always;


			Rectangle rectInsideBorders = this.RectInsideButtonBorders;

			// if we have focus rect, inflate
			if (ub.AcceptsFocus && ub.ShowFocusRect)
				rectInsideBorders.Inflate(-2, -2);

			iate.Rect = rectInsideBorders;
			this.ChildElements.Add( iate );
		}
		#endregion // PositionChildElements

		#region DrawTheme

		/// <summary>
		/// Draws button's background using visual styles.
		/// </summary>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Do not draw visual styles for image buttons.
			//
			if ( this.ImageRegion != null && this.ImageRegion.Region != null )
				return false;

			// Copied to a local so the hot-tracking mask below does not change the element's own
			// state.
			UIElementButtonState theState = this.ButtonState;

			UltraButton ub = this.Button;

			// if we're not doing hot tracking, don't let the hot tracking flag be set
			if ( null != ub && !ub.HotTracking && !this.IsMouseDown )
				theState &= ~UIElementButtonState.MouseOver;

			return XPThemes.Button.DrawPushButton(ref drawParams, this.Rect, drawParams.InvalidRect, theState, this.IsDefaultButton );
		}
		#endregion // DrawTheme

		#region DrawForeground

		/// <summary>
		/// In theme-ready environments, no foreground should be drawn.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// NO-OP.
		}
		#endregion // DrawForeground
		
		#region DrawsImageBackground

		/// <summary>
		/// Indicates if this element draws its own image background. Always returns true.
		/// </summary>
		protected override bool DrawsImageBackground 
		{ 
			get { return true; }
		}
		#endregion // DrawsImageBackground

		#region InitAppearance

		/// <summary>
		/// Overridden. Initializes the appearance object
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// init button app
			if ( this.Button != null )
				this.Button.ResolveAppearance(this.ButtonState, ref appearance, ref requestedProps);

			// do base behavior (this will not do anything if they're already set)
			base.InitAppearance(ref appearance, ref requestedProps );
		}
		#endregion // InitAppearance

		#region OnClick

		/// <summary>
		/// Handles a click, called from OnMouseUp.
		/// </summary>
		protected override bool ButtonClick( )
		{
			if ( this.Button == null )
				return false;

			this.Button.InvokeClick();

			return true;
		}
		#endregion // OnClick

		#region DrawFocus
		/// <summary>
		/// Draws a focus rect around the button rect.
		/// </summary>
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			// Image region buttons that show focus rect.
			//
			if ( this.ImageRegion != null && this.ImageRegion.Region != null )
			{
				// Do not draw focus rectangle if the imageAndTextElement does not exist.
				//
				if ( !this.ChildElements.Contains( this.ImageAndTextElement ) )
					return;

				Rectangle textBounds;

				// Prefer text rect for focus, but fallback on the image rect.
				//
				if ( this.imageAndTextElement.Text != null && this.imageAndTextElement.Text.Length > 0 )
					textBounds = this.ImageAndTextElement.TextElement.TextArea;
				else if ( this.imageAndTextElement.Image != null )
					textBounds = this.ImageAndTextElement.ImageElement.Rect;
				else
					return ;

				// Grows the outline 1 pixel each way so it surrounds the text or image without
				// overlapping it.
				textBounds.Inflate(1, 1);
				drawParams.DrawFocusRectangle( textBounds );
			}
			else // Regular visual style buttons that show focus rect.
			{
				// inset the rectangle inside the button borders.
				Rectangle fr = this.RectInsideButtonBorders;
				fr.Inflate( -1, -1 );
				drawParams.DrawFocusRectangle( fr );
			}
		}
		#endregion // DrawFocus

		#endregion // Base Class Overrides

		#region Methods

		#region Reset

		/// <summary>
		/// Resets the state of the button.
		/// </summary>
		public void Reset()
		{
			this.ResetButtonState();
		}
		#endregion // Reset

		#endregion // Methods

		#region Properties

		#region IsButtonStyleMouseActive

		/// <summary>
		/// Returns true if button style is MouseActive or MouseActiveRecursive.
		/// </summary>
		protected override bool IsButtonStyleMouseActive 
		{
			get
			{
				return true; 
			}
		}
		#endregion // IsButtonStyleMouseActive

		#endregion // Properties

		#region Overrides

		#region OnControlFocus

		/// <summary>
		/// Overridden. Does not change the focus.
		/// </summary>
		/// <param name="controlElement">The control element.</param>
		protected override void OnControlFocus(ref ControlUIElementBase controlElement)
		{
		}
		#endregion // OnControlFocus

		#region OnMouseUp

		/// <summary>
		/// Invaidated the view area when mouse up is called to restore the button to it's normal state.
		/// </summary>
		/// <param name="e">The mouse event arguments.</param>
		protected override bool OnMouseUp( MouseEventArgs e ) 
		{
			bool isEnabled = this.Enabled;

			// call base class' method
			//
			bool result = base.OnMouseUp( e );
	
			// Reposition the child elements so the button is restored to its normal state.
			//
			this.DirtyChildElements();

			// An element that was enabled before the base call always reports the mouse-up as
			// handled, even if the base returned false.
			return isEnabled ? true : result;
		}

		#endregion // OnMouseUp
		#endregion // Overrides
	}
}
