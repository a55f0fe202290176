using System;
using System.Windows.Forms;
using System.Drawing; 
using System.ComponentModel;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A control that acts as a command button that can be clicked through the mouse or keyboard. 
	/// Used to initiate an action in your code.
	/// </summary>
	[DefaultProperty("Text")]
	[DefaultEvent("Click")]
	[ToolboxBitmap(typeof(UltraPopupControlContainer), "Button.UltraButton.bmp")]
    [UltraLicense("UltraButton")]
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    public class UltraButton : UltraButtonBase, Infragistics.Shared.IUltraLicensedComponent
    {
        #region Constants
		private const bool AutoRepeatDefault = false;
		/// <summary>
		/// Both timing defaults are in milliseconds.
		/// </summary>
		private const int AutoRepeatDelayDefault = 250;
		private const int AutoRepeatIntervalDefault = 100;
		#endregion  Constants

		UltraLicense license = null;

		#region Member Variables
		// Add members to this class instead od UltraButtonUIElement
		private bool					autoRepeat = UltraButton.AutoRepeatDefault;
		private int						autoRepeatDelay = UltraButton.AutoRepeatDelayDefault;
		private int						autoRepeatInterval = UltraButton.AutoRepeatIntervalDefault;
		private UltraButtonControlUIElement controlElement = null;
		/// <summary>
		/// DateTime.MinValue marks "no space key-down seen yet", which makes the first press click
		/// at once.
		/// </summary>
		private DateTime				lastKeyDown = System.DateTime.MinValue;
		private bool					passedAutoRepeatDelay = false;

		// Used to specify a shape image for a button control.
		//
		private System.Drawing.Image shapeImage = null;
		private ImageRegion imageRegion = null;

		#endregion Member Variables
		
		#region Constructor

		public UltraButton()
		{
            // Licensing is checked on every construction.
            this.license = Utilities.ValidateLicense(typeof(UltraButton), this);
		}

		#endregion Constructor
		
		#region Base class properties

        #region AutoRepeat

		/// <summary>
		/// Returns or set a bool indicating if spacebar holding enables auto repeat.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property determines if holding the spacebar will automatically repeat clicking the button. 
		/// The delay between repeated clicks can be controlled with the <see cref="UltraButton.AutoRepeatDelay"/> 
		/// and <see cref="UltraButton.AutoRepeatInterval"/> properties.
		/// </p>
		/// <seealso cref="UltraButton.AutoRepeatDelay"/>
		/// <seealso cref="UltraButton.AutoRepeatInterval"/>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraButton_P_AutoRepeat")]
		[DefaultValue(UltraButton.AutoRepeatDefault)]	
		public bool AutoRepeat
		{
			get { return this.autoRepeat; }
			set
			{
				if (this.autoRepeat != value)
				{
					this.autoRepeat = value;

					// Notify property change
					this.NotifyPropChange( ButtonPropertyIds.AutoRepeat );
				}
			}
		}
		#endregion AutoRepeat

		#region AutoRepeatDelay

		/// <summary>
		/// Returns or sets how long in milliseconds to wait prior to auto repeating spacebar
		/// clicks when the user holds down the spacebar.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Set the property to the delay in millisconds before repeated spacebar clicks will repeat the 
		/// button click. Repeated clicks are controlled based upon a combination of the <see cref="UltraButton.AutoRepeatDelay"/> 
		/// and <see cref="UltraButton.AutoRepeatInterval"/>. Defaults to 250 milliseconds. 
		/// </p>
		/// <seealso cref="UltraButton.AutoRepeatDelay"/>
		/// <seealso cref="UltraButton.AutoRepeatInterval"/>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraButton_P_AutoRepeatDelay")]
		[DefaultValue(UltraButton.AutoRepeatDelayDefault)]	
		public int AutoRepeatDelay
		{
			get { return this.autoRepeatDelay; }
			set
			{
				if (this.autoRepeatDelay != value)
				{
					// Negative values are rejected; 0 means there is no initial wait before
					// repeating.
					if ( value < 0 ) 
						throw new ArgumentOutOfRangeException( SR.GetString("LE__Exception_2"), value, SR.GetString("LE__Exception_4") );

					this.autoRepeatDelay = value;

					// Notify property change
					this.NotifyPropChange( ButtonPropertyIds.AutoRepeatDelay );
				}
			}
		}
		#endregion AutoRepeatDelay

		#region AutoRepeatInterval

		/// <summary>
		/// Returns or sets the time in millisons to wait when auto repeating spacebar clicks.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The time in milliseconds to wait when auto repeating clicks with the spacebar.
		/// Repeated clicks are controlled based upon a combination of the <see cref="UltraButton.AutoRepeatDelay"/> 
		/// and <see cref="UltraButton.AutoRepeatInterval"/>. Defaults to 100 milliseconds.
		/// </p>
		/// <seealso cref="AutoRepeatDelay"/>
		/// <seealso cref="AutoRepeat"/>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraButton_P_AutoRepeatInterval")]
		[DefaultValue(UltraButton.AutoRepeatIntervalDefault)]	
		public int AutoRepeatInterval
		{
			get { return this.autoRepeatInterval; }
			set
			{
				if (this.autoRepeatInterval != value)
				{
					// -1 is allowed and means that after the first delayed click no further repeat
					// clicks occur, because ButtonKeyDown skips the interval branch when the
					// interval is -1.
					if ( value < -1 ) 
						throw new ArgumentOutOfRangeException( SR.GetString("LE__Exception_2"), value, SR.GetString("LE__Exception_5") );

					this.autoRepeatInterval = value;

					// Notify property change
					this.NotifyPropChange( ButtonPropertyIds.AutoRepeatInterval );
				}
			}
		}
		#endregion AutoRepeatInterval

		#region ControlUIElement
		protected override ControlUIElementBase ControlUIElement 
		{
			get
			{
				// A disposed element is replaced, so callers always get a live element.
				if ( null == this.controlElement || this.controlElement.Disposed ) 
				{
					this.controlElement = new UltraButtonControlUIElement(this);
				}

				return this.controlElement;
			}
		}
		#endregion

		#region ShapeImage

		/// <summary>
		/// Returns or sets the image to use as the shape of the UltraButton control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use the ShapeImage property to specify an image that determines the shape of the UltraButton control thereby overriding its default
		/// rectangular look. Any colored pixels in the ShapeImage will set the corresponding pixels the
		/// UltraButton control itself and make the pixels visible (irrespective of the <see cref="UltraButton.BackColor"/>). Any empty pixels
		/// similarly in the ShapeImage will set the corresponding pixels of the UltraButton control
		/// to be transparent so the area of the control parent that was behind the pixels will show through. This allows
		/// you to create UltraButton controls of any shape e.g. you can create a UltraButton control
		/// that's shaped like a pencil or something.
		/// </p>
        /// <p class="body">If a ShapeImage is set to a setting other than null, its values are used rather than the predefined characteristics of the specified button type. For example, 
        /// setting this property to <see cref="UIElementButtonStyle.VerticalSmartTag"/> will have no effect if the ShapeImage has a value other than null. 
        /// </p> 
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraButton_P_ShapeImage")]
		[DefaultValue(null)]
		public System.Drawing.Image ShapeImage
		{
			get 
			{ 
				return this.shapeImage;
			}

			set
			{ 
				if ( this.shapeImage != value )
				{
					this.shapeImage = value;

					// When no region exists yet, it is created later from the current shapeImage,
					// so only an existing one needs updating.
					if ( null != this.imageRegion )
						this.ImageRegion.ShapeImage = value;

					// Since we may need to regenerate the UIElements, dirty the entire tree. This will
					// ensure that the region regenerated into the UIElements will be recalculated.
					//
					this.ControlUIElement.DirtyChildElements( true );

					// Notify property change
					this.NotifyPropChange( ButtonPropertyIds.ShapeImage );
				}
			}
		}

		#endregion // ShapeImage

		#region ImageRegion

		internal protected ImageRegion ImageRegion 
		{
			get
			{
				if ( null == this.imageRegion )
				{
					// The region starts with the current shape image and size; the handlers below
					// keep the control's Region in step with it.
					this.imageRegion = new ImageRegion( this.shapeImage, this.Size );

					this.imageRegion.RegionCreated += new EventHandler( this.OnImageRegionCreated );
					this.imageRegion.RegionDestroyed += new EventHandler( this.OnImageRegionDestroyed ); 
				}

				return this.imageRegion;
			}
		}

		#endregion // ImageRegion

		#region ButtonStyleResolved

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public override UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				// If the shape image is not null then we can't use themes to render UltraButton.
				//
				if ( this.ButtonStyle == UIElementButtonStyle.Default && this.SupportThemes && XPThemes.IsThemeActive && null == this.ShapeImage )
					return UIElementButtonStyle.Button3DInBorder;

				// if the ButtonStyle is set to the default then we need
				// to resolve the ButtonStyle now
				//
				if ( this.ButtonStyle == UIElementButtonStyle.Default )
					return UIElementButtonStyle.Button3DInBorder;

				return this.ButtonStyle;
			}
		}
		#endregion ButtonStyleResolved

		#endregion Base class properties
        
		#region Base class overrides

		#region DefaultSize
		protected override Size DefaultSize 
		{
			get
			{
				return new Size( 75, 23 );
			}
		}
		#endregion DefaultSize
	
		#region ButtonKeyDown
		/// <summary>
		/// Auto-repeat example with delay 250 and interval 100: the first space key-down clicks at
		/// once, because lastKeyDown is MinValue. Key repeats under 250 ms do nothing. The first
		/// one at 250 ms or later clicks and enters interval mode. After that, a click comes at
		/// most once per 100 ms. A delay of 0 or less enters interval mode on the first press.
		/// </summary>
		protected override void ButtonKeyDown(KeyEventArgs e)
		{
			if (!e.Handled && e.KeyCode == Keys.Space)
			{
				UltraButtonUIElement buttonElement = this.ControlUIElement.GetDescendant ( typeof(UltraButtonUIElement) ) as UltraButtonUIElement;

				if ( null != buttonElement ) 
				{
					// Only change the state when the button element doesn't have the mouse capture.
					if ( this.ControlUIElement.ElementWithMouseCapture != buttonElement )
					{
						// The children are dirtied only when moving out of the up state, so an
						// already pressed element is not rebuilt again on each key repeat.
						if ( !buttonElement.IsMouseDown )
							buttonElement.DirtyChildElements(true);

						// While the mouse holds capture, the mouse owns the visual state and the
						// space key leaves it alone.
						buttonElement.ButtonState = UIElementButtonState.MouseDown | UIElementButtonState.MouseOverEnabled;
					}
				}

				// Implements the auto repeat and delay support
				if (this.AutoRepeat)
				{
					// get the time of this last key down message
					//
					DateTime keyDownTime = DateTime.Now;

					// calculate the time difference between this and the last one
					//
					TimeSpan span = keyDownTime.Subtract(this.lastKeyDown);
					
					// see if we have reached the next interval
					//
					if ((this.passedAutoRepeatDelay && this.AutoRepeatInterval != -1 && span.TotalMilliseconds >= this.AutoRepeatInterval) ||
						(!this.passedAutoRepeatDelay && span.TotalMilliseconds >= this.AutoRepeatDelay))
					{
						// if this is the first delay message then set our flag
						// and wait for the repeat interval
						//
						if (!this.passedAutoRepeatDelay)
						{
							// If the delay is 0 or less, then no need for the 'first delay' -
							// just go to the repeat interval mode.
							if ( lastKeyDown != DateTime.MinValue || this.AutoRepeatDelay <= 0 )
								this.passedAutoRepeatDelay = true;
						}

						// save the time of this last key down message
						// 
						this.lastKeyDown = keyDownTime;

						// generate the click
						//
						this.OnClick( EventArgs.Empty );
					}
				}
			
			
			}
		}
		#endregion ButtonKeyDown

		#region ButtonKeyUp
		/// <summary>
		/// Releasing space always clears the auto-repeat timing, so the next press starts again
		/// with an immediate click.
		/// </summary>
		protected override void ButtonKeyUp(KeyEventArgs e)
		{
			// do a click if no repeat 
			//
			if (e.KeyCode == Keys.Space)
			{
				UltraButtonUIElement buttonElement = this.ControlUIElement.GetDescendant ( typeof(UltraButtonUIElement) ) as UltraButtonUIElement;

				if ( null != buttonElement ) 
				{
					// Only reset the state when the button element doesn't have the mouse capture.
					if ( this.ControlUIElement.ElementWithMouseCapture != buttonElement )
					{
						if ( !buttonElement.IsMouseDown )
							buttonElement.DirtyChildElements(true);

						// Reset is skipped while the mouse holds capture, so a button pressed by
						// the mouse stays pressed.
						buttonElement.Reset();
					}
				}
				this.ControlUIElement.DirtyChildElements(true);

				// reset the autorepeat logic
				//
				this.ResetAutoRepeatKeyInfo();

				// Only call OnClick if the message hasn't been handled. This can happen
				// if we are on a smart tag in which case the UltraPopupControlContainer
				// handles the message and displays the popup.
				//
				if ( !e.Handled && !this.AutoRepeat )
				{
					// With AutoRepeat on, the clicks were already raised on key-down, so key-up
					// does not add another.
					this.OnClick( EventArgs.Empty );
					e.Handled = true;
				}
			}
		}
		#endregion ButtonKeyUp

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance of the button
		/// </summary>
		/// <param name="appearance">Appearance to resolve (this appearance will be assumed as the control's default appearance)</param>
		/// <param name="requestedProps">Requested appearance properties</param>
		public override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps ) 
		{
			// Determine the current state of the button
			//
			UltraButtonUIElement buttonElement = this.ControlUIElement.GetDescendant ( typeof(UltraButtonUIElement) ) as UltraButtonUIElement;

			if ( null != buttonElement ) 
			{
				// The pressed or hover look follows the live state of the button element; without
				// one, the Normal state is used.
				this.ResolveAppearance( buttonElement.ButtonState, ref appearance, ref requestedProps );
			}
			else
			{
				this.ResolveAppearance( UIElementButtonState.Normal, ref appearance, ref requestedProps );
			}
		}
		#endregion 

		#region CalculatePreferredSize
		protected override Size CalculatePreferredSize() 
		{			
			// A shape image fixes the preferred size to the image size, ignoring text, focus
			// rectangle and borders.
			if ( null != this.ShapeImage )
				return this.ShapeImage.Size;

			return base.CalculatePreferredSize();
		}
		#endregion

        #region EventHandlers

		private void OnImageRegionDestroyed( object sender, EventArgs e ) 
		{
			// destroy the region
			//
			this.Region = null;
		}

		private void OnImageRegionCreated( object sender, EventArgs e ) 
		{
			// The control gets its own copy, so it does not share the region object held by the
			// ImageRegion.
			if ( null != this.ImageRegion.Region )
				this.Region = imageRegion.Region.Clone( );
		}

		#endregion EventHandlers

        #region OnMouseUp

		// The click is implemented on mouse up.
		//
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// A mouse click needs the left button, capture still held, and the release inside the
			// display rectangle. With AutoRepeat on, mouse-up never raises a click here.
			if ( ( ( MouseButtons.Left & e.Button ) != 0 ) && this.Capture && !this.AutoRepeat && 
				this.DisplayRectangle.Contains( new Point( e.X, e.Y ) ) 
				&& !this.IsValidationCancelled )
			{
				this.OnClick( EventArgs.Empty );
			}

			// Call the base at the end.
			//
			base.OnMouseUp (e);
		}
		#endregion OnMouseUp

		#region OnSizeChanged
		/// <summary>
		/// Reading ImageRegion here creates the region on the first size change, even when there is
		/// no shape image.
		/// </summary>
		protected override void OnSizeChanged( EventArgs e ) 
		{
			// update the imagepart
			//
			this.ImageRegion.ShapeSize = this.Size;

			// call the base implementation
			base.OnSizeChanged( e );
		}
		#endregion OnSizeChanged

		#region OnLostFocus
		protected override void OnLostFocus(EventArgs e)
		{
			// call the base implementation
			//
			base.OnLostFocus(e);

			// reset any info used in the auto repeat logic
			//
			this.ResetAutoRepeatKeyInfo();

			UltraButtonUIElement buttonElement = this.ControlUIElement.GetDescendant ( typeof(UltraButtonUIElement) ) as UltraButtonUIElement;

			if ( null != buttonElement ) 
			{
				buttonElement.Reset();
			}
		}
		#endregion OnLostFocus
		#endregion // base overrides

		#region Methods
		/// <summary>
		/// Programmatically generates a click event if the UltraButton is enabled and visible.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Programmatically generates a click event. 
		/// This method does nothing if the UltraButton is not enabled and visible.
		/// </p>
		/// <seealso cref="AutoSizeControlBase.OnClick"/>
		/// <seealso cref="AutoSizeControlBase.Click"/>
		/// <seealso cref="AutoSizeControlBase.PerformClick"/>
		/// </remarks>
		internal void InvokeClick() 
		{
			// This skips the CanSelect and validation checks of PerformClick, but still goes
			// through the re-entrancy guard and sets the dialog result.
			this.OnClick( EventArgs.Empty ); 
		}
		#endregion Methods

		#region Private Methods

		private void ResetAutoRepeatKeyInfo()
		{
			// Both fields go back together; MinValue again means the next key-down clicks
			// immediately.
			this.passedAutoRepeatDelay = false;
			this.lastKeyDown = DateTime.MinValue;
		}
		#endregion Private Methods

		#region About
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden  ) ]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignOnly( true )]
		[ParenthesizePropertyName( true )]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		[MergableProperty(false)]
		[LocalizedDescription("LD_UltraButton_P_About")]
		[LocalizedCategory("LC_Design")]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Using a property here for VS integration.")]
		public object About { get { return null; } }
		#endregion About

		#region IUltraLicensedComponent implementation

		UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return this.license; }
		}


		#endregion
    }
}
