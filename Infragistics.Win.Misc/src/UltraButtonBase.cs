using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// An abstract class that defines generic button behavior.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "These classes/type names are actually used in other namespaces to avoid collisions.")]
	public abstract class UltraButtonBase : AutoSizeControlBase, IButtonControl
	{
		#region Constants

		private const UIElementButtonStyle ButtonStyleDefault = UIElementButtonStyle.VerticalSmartTag;
		private const bool					AcceptsFocusDefault = true;
		private const bool					ShowFocusRectDefault = true;
		private const DialogResult			DialogResultDefault = DialogResult.None;
		private const bool ShowOutlineDefault = true;

		#endregion Constants

		#region Member Variables
 
		// private instance data...
		private UIElementButtonStyle	buttonStyle = UIElementButtonStyle.Default;
		private AppearanceHolder		pressedAppearanceHolder = null;
        private bool					acceptsFocus = UltraButtonBase.AcceptsFocusDefault;
        private bool					showFocusRect = UltraButtonBase.ShowFocusRectDefault;  
        private bool					isDefault = false;
		private DialogResult			dialogResult = UltraButtonBase.DialogResultDefault;

		private bool					isInClickEvent = false; // used to prevent rentrancy of OnClick

		private bool showOutline = UltraButtonBase.ShowOutlineDefault;

		#endregion Member Variables
		
		#region Constructor
	
		
		/// <summary>
		/// Constructor. Initializes a new instance of the <see cref="UltraButtonBase"/> class.
		/// </summary>
		protected UltraButtonBase()
		{
			// Click is raised by this class from mouse-up, key and mnemonic handling, so the base
			// Control must not raise its own standard click or double-click as well.
			this.SetStyle(ControlStyles.StandardDoubleClick, false);
            this.SetStyle(ControlStyles.UserMouse, true);
            // With StandardClick on, Control would raise Click on every mouse-up, on top of the
            // explicit OnClick calls, and clicks would be doubled.
            this.SetStyle(ControlStyles.StandardClick, false);
		}

		#endregion Constructor
        
        #region Base Class Overrides

		#region ImeMode

		/// <summary>
		/// Gets the default ImeMode for the Control.
		/// </summary>
        protected override ImeMode DefaultImeMode
		{ 
			// A button takes no text input, so the input method editor stays off while it has
			// focus.
			get { return ImeMode.Disable; }
		}

		#endregion //ImeMode

		#endregion Base Class Overrides
        
        #region ButtonStyle

		/// <summary>
		/// Returns or sets the <see cref="UIElementButtonStyle"/> for the button control.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property allows you to set determine how the button will be drawn. There are four button styles:
		/// </p>
		/// <p class="body">
		/// <style>
		///		table{background:#E7E7E7;}
		///		td{color:black;}
		///		.code{font-family:Courier New;white-space:pre;}
		/// </style>
		/// <table border="1" cellpadding="3" cellspacing="2">
		///		<tr style="background: lightsteelblue">
		///			<td><b>UIElementButtonStyle</b></td>
		///			<td><b>Description</b></td>
		///		</tr>
		///		<tr>
		///			<td>Button3D</td>
		///			<td>A button drawn with a 3D border.</td>
		///		</tr>
		///		<tr>
		///			<td>Button3DInBorder</td>
		///			<td>A button drawn with the entire button area emitted. The border of the button is a 3D border.</td>
		///		</tr>
		///		<tr>
		///			<td>Flat</td>
		///			<td>A button drawn with a flat border.</td>
		///		</tr>
		///		<tr>
		///			<td>FlatBorderless</td>
		///			<td>A button drawn with a flat, no-border/fill.</td>
		///		</tr>
		///	</table>
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraButtonBase_P_ButtonStyle")]
		[DefaultValue(UIElementButtonStyle.Default)]
		[RefreshProperties(RefreshProperties.Repaint)]	
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
	
			set
			{
				// Assigning the current value returns early, with no validation and no change
				// notification.
				if (this.buttonStyle != value)
				{
					// verify that it is a valid value
					//
					if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE__Exception_2"), (int)value, typeof(UIElementButtonStyle) );

					this.buttonStyle = value;
					
					// Notify property change
					NotifyPropChange( ButtonPropertyIds.ButtonStyle );
				}
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="UIElementButtonStyle"/> for the button control. If the ButtonStyle property
		/// is set to Default then the resolved value may be different depending on the current environment.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// By default, the <see cref="UltraButtonBase"/> control uses the <see cref="UIElementButtonStyle"/> defined by the <see cref="ButtonStyle"/> property. This property is set accordingly.
		/// If the ButtonStyle is set to Default, then this property will return a value dependent on what operating system the application is being run on or how the visual style of this control is set.
		/// </p>
		/// <seealso cref="UltraButtonBase.ButtonStyle"/>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				// When themes are supported and active, the themed look resolves a Default
				// ButtonStyle to Button3DInBorder.
				if (this.ButtonStyle == UIElementButtonStyle.Default && this.SupportThemes && XPThemes.IsThemeActive)
					return UIElementButtonStyle.Button3DInBorder;

				// if the ButtonStyle is set to the default then we need
				// to resolve the ButtonStyle now
				//
				if (this.ButtonStyle == UIElementButtonStyle.Default)
					return UIElementButtonStyle.Button3DInBorder;

				// Default also resolves to Button3DInBorder, so callers never get Default back.
				return this.ButtonStyle;
			}
		}
		#endregion ButtonStyle

		#region PressedAppearance

		/// <summary>
		/// Returns or sets the appearance object used to customize the visuals for the button when it is pressed.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When a button is pressed, it may be visually different than when it is not pressed (normal state). The PressedAppearance property allows
		/// you to customize the visuals of a button in its pressed state. If the PressedAppearance property has not been set then accessing its 
		/// value will result in the PressedAppearance automatically being created and initialized.
		/// </p>
		/// <p class="body">
		/// You can check if the PressedAppearance property has already been created by examinging the value of the <seealso cref="UltraButtonBase.HasPressedAppearance"/> property.
		/// This value is set to true only if the PressedAppearance property has been accessed at some point.
		/// </p>
		/// <p class="body">
		/// The UltraButtonBase control exposes the following properties to customize visuals of the control.
		/// </p>
        /// <table border="1" cellpadding="3" cellspacing="2">
		/// <tr>
		/// <td><b>Appearance</b></td>
		/// <td><b>PressedAppearance</b></td>
		/// <td><b>HotTrackAppearance</b></td>
		/// </tr>
		/// <tr>
		/// <td>
		/// The Appearance property is used to control the visual display of the button when it is in its normal state. That is it is enabled but not being pressed
		/// and is not the focused control, nor the mouse is hovering over it.
		/// </td>
		/// <td>
		/// The PressedAppearance property is used to control the visual display of the button when it is in its pressed state. That is the left mouse button is depressed
		/// over the button. This only applies to the primary mouse button. Any other mouse button will draw the button's annpressed appearance defined by the Appearance
		/// property.
		/// </td>
		/// <td>
		/// The HotTrackAppearance property is used to control the visual display of the button when the mouse is hovering over it and the UsedAppearance property is enabled.
		/// </td>
		/// </tr>
		/// </table>
		/// </remarks>
		/// <seealso cref="UltraButtonBase.Appearance"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="UltraButtonBase.HasPressedAppearance"/>
		/// <seealso cref="UltraButtonBase.HotTrackAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraButtonBase_P_PressedAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase PressedAppearance 
		{
			get 
			{ 
				// The holder is created once on first access, and the handler is attached only
				// there, so it is never subscribed twice.
				if( null == this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder = new AppearanceHolder( );
					this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Make sure the holder has the appearance collection
				// if it's null it gets the layout appearance
				//
				this.pressedAppearanceHolder.Collection = this.Appearances;

				// Reading this property is enough to create the holder, so HasPressedAppearance
				// can change from false to true after a plain read.
				return this.pressedAppearanceHolder.Appearance;
			}
			set
			{
				// The value is stored when there is no holder, when the holder has no appearance
				// yet, or when a different appearance is supplied; assigning the same appearance
				// again is a no-op.
				if( null == this.pressedAppearanceHolder || !this.pressedAppearanceHolder.HasAppearance || 
					value != this.pressedAppearanceHolder.Appearance )
				{
					if( null == this.pressedAppearanceHolder )
					{
						this.pressedAppearanceHolder = new AppearanceHolder( );
						this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// Make sure the holder has the appearance collection
					// if it's null it gets the layout appearance
					//
					this.pressedAppearanceHolder.Collection = this.Appearances;

					// Collection is assigned before Appearance so the holder resolves the new
					// value against this control's appearances.
					this.pressedAppearanceHolder.Appearance = value;

					this.NotifyPropChange( ButtonPropertyIds.PressedAppearance );
				}
			}
		}

		/// <summary>
		/// Determines if the <see cref="PressedAppearance"/> property has been created on the button control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// By accessing the PressedAppearance property if the object is not created it will be instantiated. This method provides you with the ability to
		/// check whether or not the object is instantiated. This can be used to determine whether or not any settings have been customized on the 
		/// PressedAppearance property. If the object is instantiated then at least one setting will be customized. If the object is not created the
		/// appearance will used the settings of the <seealso cref="UltraButtonBase.PressedAppearance"/> collection.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraButtonBase.PressedAppearance"/>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="AppearanceHolder"/>
		/// <seealso cref="UltraButtonBase.ResetPressedAppearance"/>
		/// <seealso cref="UltraButtonBase.ShouldSerializePressedAppearance"/>
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedAppearance
		{
			// This is false until the holder exists and holds an appearance; it never creates the
			// holder itself.
			get { return ( null != this.pressedAppearanceHolder && this.pressedAppearanceHolder.HasAppearance ); }
		}

		/// <summary>
		/// Returns true if the <see cref="UltraButtonBase.PressedAppearance"/> object has been accessed  and has been modified from its default 
		/// settings such that the property should be serialized by the windows forms designer.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method is used by the windows forms designer to determine if the <see cref="UltraButtonBase.PressedAppearance"/> property needs 
		/// to be serialized. This method is for internal use only.
		/// </p>
		/// <seealso cref="UltraButtonBase.PressedAppearance"/>
		/// <seealso cref="UltraButtonBase.ResetPressedAppearance"/>
		/// <seealso cref="AppearanceHolder"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)] 
		public bool ShouldSerializePressedAppearance()
		{
			// The HasPressedAppearance check comes first and guards the holder dereference when
			// the appearance was never created.
			return HasPressedAppearance && this.pressedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to its default setting. This method will also trigger a change notification.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method will reset the <see cref="UltraButtonBase.PressedAppearance"/> to it default setting.
		/// </p>
		/// <seealso cref="UltraButtonBase.ShouldSerializePressedAppearance"/>
		/// <seealso cref="UltraButtonBase.PressedAppearance"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearance()
		{
			// Resetting a pressed appearance that was never created does nothing and raises no
			// notification.
			if( this.HasPressedAppearance )
			{ 
				this.pressedAppearanceHolder.Reset();

				// Notify property change
				//
				this.NotifyPropChange( ButtonPropertyIds.PressedAppearance );
			}
		}

		#endregion PressedAppearance

		#region AcceptsFocus

		/// <summary>
		/// Gets/Sets if the button can receive focus via the keyboard.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Set this property to true to allow the button to receive focus via the keyboard.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraButtonBase.ShowFocusRect"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraButtonBase_P_AcceptsFocus")]
		[DefaultValue(UltraButtonBase.AcceptsFocusDefault)]
		[RefreshProperties(RefreshProperties.Repaint)]	
		public bool AcceptsFocus
		{
			get
			{
				return this.acceptsFocus;
			}

			set
			{
				if (this.acceptsFocus != value)
				{
					this.acceptsFocus = value;
					// The Selectable style is what lets keyboard navigation stop on the button.
					this.SetStyle(ControlStyles.Selectable, this.acceptsFocus);

					// UpdateStyles needs a window handle; before the handle exists, the style set
					// above is picked up when the handle is created.
					if (this.IsHandleCreated)
					{
						this.UpdateStyles();
						// Focus affects the preferred size, which reserves 4 pixels for the focus
						// rectangle only while AcceptsFocus is true.
						this.UpdateAutoSize();
					}

					// Notify property change
					this.NotifyPropChange( ButtonPropertyIds.AcceptsFocus );
				}
			}
		}
		#endregion AcceptsFocus

		#region ShowFocusRect

		/// <summary>
		/// Returns or sets a value indicating if the focus rect should be drawn around the button when it is in focus.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property controls if the focus rect is drawn around the button when it is in focus.
		/// </p>
		/// <p class="body">
		/// The focus rect will only apply if the button's <see cref="UltraButtonBase.AcceptsFocus"/> property is set to true.
		/// </p>
		/// <seealso cref="UltraButtonBase.AcceptsFocus"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraButtonBase_P_ShowFocusRect")]
		[DefaultValue(UltraButtonBase.ShowFocusRectDefault)]
		[RefreshProperties(RefreshProperties.Repaint)]	
		public bool ShowFocusRect 
		{
			get { return this.showFocusRect; }

			set
			{
				if (this.showFocusRect != value)
				{
					// Only a repaint is needed here; the elements are not rebuilt.
					this.showFocusRect = value;

					this.ControlUIElement.Invalidate( );

					// Notify property change
					this.NotifyPropChange( ButtonPropertyIds.ShowFocusRect );
				}
			}
		}
		#endregion ShowFocusRect

		#region ReserveImageShadowSpace

		// Returns true if image shadow space should be reserved
		// in the required image size.
		//
		internal protected override bool ReserveImageShadowSpace
		{
			get
			{
				// Smart-tag styles always reserve shadow space, and other styles defer to the base
				// rule.
				UIElementButtonStyle buttonStyle = this.ButtonStyleResolved;
				return UIElementButtonStyle.VerticalSmartTag == buttonStyle 
					|| UIElementButtonStyle.HorizontalSmartTag == buttonStyle
					|| base.ReserveImageShadowSpace;
			}
		}

		#endregion // ReserveImageShadowSpace

		#region IsDefault

		/// <summary>
		/// Determines if the button is the default button for its container.
		/// </summary>
		/// <seealso cref="IButtonControl"/>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsDefault
		{
			get { return this.isDefault; }
		}

		#endregion IsDefault

		#region ImeMode

		/// <summary>
		/// Determines the IME (Input Method Editor) status of a control.
		/// </summary>
		/// <remarks>
		/// Disabled for compatibility with the System.Windows.Forms.
		/// <seealso cref="System.Windows.Forms.Control.ImeMode"/>
		/// </remarks>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new ImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}
			set
			{
				base.ImeMode = value;
			}
		}

		#endregion ImeMode

		#region ShowOutline
 
		/// <summary>
		/// Returns or sets a value indicating if the margins of the outline should be drawn.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property controls if an outline is drawn around the button.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraButtonBase_P_ShowOutline")]
		[DefaultValue(UltraButtonBase.ShowOutlineDefault)]
		[RefreshProperties(RefreshProperties.Repaint)]	
		public bool ShowOutline 
		{
			get { return this.showOutline; }
			set
			{
				if (value != this.showOutline)
				{
					this.showOutline = value;
					// The outline changes the layout of the child elements, so they are marked
					// dirty, not just repainted.
					this.ControlUIElement.DirtyChildElements(true);

					// Notify property change
					this.NotifyPropChange( ButtonPropertyIds.ShowOutline );
				}
			}
		}
		#endregion ShowOutline

		#region IsValidationCancelled

		/// <summary>
		/// This flag is static, so one failed reflection read turns the lookup off for every
		/// instance for the rest of the process.
		/// </summary>
		private static bool canAccessValidationCancelled = true;

		internal bool IsValidationCancelled
		{
			get
			{
				// Once the lookup is off, validation is always reported as not cancelled.
				if ( !UltraButtonBase.canAccessValidationCancelled )
					return false;

				try
				{
					// The permission is asserted so the non-public member can be read in
					// partial-trust callers.
					ReflectionPermission permission = new ReflectionPermission( ReflectionPermissionFlag.TypeInformation | ReflectionPermissionFlag.MemberAccess );
					permission.Assert( );

					BindingFlags bindingFlags = BindingFlags.NonPublic | BindingFlags.Instance;
					// This reads the non-public ValidationCancelled property of
					// System.Windows.Forms.Control. If it is not found, propInfo is null and the
					// call below throws into the catch.
					PropertyInfo propInfo = typeof( System.Windows.Forms.Control ).GetProperty( "ValidationCancelled", bindingFlags );

					return (bool)propInfo.GetValue( this, bindingFlags, null, null, null );
				}
				catch
				{
					// Any failure, including a missing property or a denied permission, disables
					// further attempts.
					UltraButtonBase.canAccessValidationCancelled = false;
				}

				return false;
			}
		}
		#endregion // IsValidationCancelled
		
        #region CalculatePreferredSize
		/// <summary>
		/// Every addition here must be matched by a subtraction in CalculateWidthAvailable. For
		/// example, a 50x15 image and text area gives 54x19 with the focus rectangle, 56x21 with
		/// the outline and 58x23 with the shadow; 2-pixel borders on each side then make it 62x27.
		/// </summary>
		protected override Size CalculatePreferredSize() 
		{			
			
			// Calculate the minimum size needed for the text and any images
			// that are contained in this button
			//
			Size preferredSize = this.RequiredImageAndTextSize;

			// Add space for the focus rect
			//
			if ( this.AcceptsFocus && this.ShowFocusRect )
			{
				// This is 2 pixels on each side for the focus rectangle, and it applies only when
				// the button can take focus and shows the rectangle.
				preferredSize.Width += 4;
				preferredSize.Height += 4;
			}

			// Add space for the button style
			//
			if ( this.ShowOutline )
			{
				preferredSize.Width += 2;
				preferredSize.Height += 2;
			}

			// If the image area is going to contain a shadow then reserve space for it. Otherwise
			// the shadow will be clipped.
			//
			if ( this.ReserveImageShadowSpace )
			{
				preferredSize.Width += 2;
				preferredSize.Height += 2;
			}

			// Calculate the borders
			//
			UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths( 
				this.ButtonStyleResolved,
				UIElementButtonState.Normal,
				Border3DSide.All,
				this.ControlUIElement,
				true ); 

			// Border widths are taken for the Normal state, so the pressed state does not change
			// the preferred size.
			preferredSize.Width += borderWidths.Left + borderWidths.Right;
			preferredSize.Height += borderWidths.Top + borderWidths.Bottom;

			return preferredSize;
		}
		#endregion
		
		#region CalculateWidthAvailable
		/// <summary>
		/// This reverses the horizontal parts of CalculatePreferredSize in the same order. For
		/// example, a width of 100 with the focus rectangle, outline, shadow and 2-pixel borders
		/// gives 100-4-2-2-4 = 88. The result can be negative for very narrow widths.
		/// </summary>
		protected override int CalculateWidthAvailable( int width )
		{
			// Update as the autosize value is calculated
			//
			if ( this.AcceptsFocus && this.ShowFocusRect )
			{   
				width -= 4;
			}

			// Add space for the button style
			//
			if ( this.ShowOutline )
			{
				width -= 2;
			}

			if ( this.ReserveImageShadowSpace )
				width -= 2;

			// Calculate the borders
			//
			UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths( 
				this.ButtonStyleResolved,
				UIElementButtonState.Normal,
				Border3DSide.All,
				this.ControlUIElement,
				true ); 

			width -= borderWidths.Left + borderWidths.Right;

			return width;
		}
		#endregion

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance of the button
		/// </summary>
		/// <param name="buttonState">Action the button is performing</param>
		/// <param name="appearance">Appearance to resolve (this appearance will be assumed as the control's default appearance)</param>
		/// <param name="requestedProps">Requested appearance properties</param>
		[ SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands") ]
		protected internal virtual void ResolveAppearance( UIElementButtonState buttonState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// These are bit flags, so a state can be MouseDown and MouseOverEnabled at once.
			bool isMouseDown = 0 != ( buttonState & UIElementButtonState.MouseDown );
            bool isOver = 0 != ( buttonState & UIElementButtonState.MouseOverEnabled );

			// If the mouse is down see if we have a Pressed appearance, if so merge it
			//
			if ( isMouseDown )
			{ 
				// The pressed look applies only while the pointer is both down and over the
				// button; if it is dragged off while held, the button shows its normal look.
				if ( isOver && this.HasPressedAppearance )
				{
					this.PressedAppearance.MergeData( ref appearance, ref requestedProps );
				}
			}
			

			// If the mouse is over the button (and the mouse button has been captured) and HotTrackAppearance
			// should be used, merge in its settings.
			//
			if ( this.HotTracking )
			{ 
				// If the mouse button is down obviously we have moved off the button
				//
				if ( isOver && !isMouseDown )
				{
					if ( this.HasHotTrackAppearance )
					{
						this.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
					}
				}
			}
			
			// The plain Appearance is merged after the state appearances, so the pressed and
			// hot-track settings are applied first.
			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			// Add the defaults 
			//
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) && ( AppearancePropFlags.Empty != ( requestedProps & AppearancePropFlags.TextHAlign ) ) )
			{
				// Center the text horizontally
				// 
				appearance.TextHAlign = HAlign.Center;

				// We're done with this one
				//
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			// Each default applies only when no merged appearance set the property and the caller
			// asked for it; the flag is then cleared so later resolvers do not set it again.
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) && ( AppearancePropFlags.Empty != ( requestedProps & AppearancePropFlags.TextVAlign ) ) )
			{
				// Center the text vertically
				// 
				appearance.TextVAlign = VAlign.Middle;

				// We're done with this one
				//
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			// The image defaults to the left, while the text defaults to the center.
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) && ( AppearancePropFlags.Empty != ( requestedProps & AppearancePropFlags.ImageHAlign ) ) )
			{
				// Align the image to the left
				// 
				appearance.ImageHAlign = HAlign.Left;

				// We're done with this one
				//
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) && ( AppearancePropFlags.Empty != ( requestedProps & AppearancePropFlags.ImageVAlign ) ) )
			{
				// Center the image vertically
				// 
				appearance.ImageVAlign = VAlign.Middle;

				// We're done with this one
				//
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

		}
		#endregion ResolveAppearance

		#region OnSubObjectPropChange
 
		/// <summary>
		/// This method gets called when a Sub object is changed. 
		/// </summary>
		/// <param name="propChangeInfo">Provides information about the property change</param>
		protected override void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
		{
			// The base runs first so it can handle its own appearances; this override reacts only
			// to the pressed appearance.
			base.OnSubObjectPropChange (propChangeInfo);

			// Only changes from the pressed appearance's root reach this branch.
			if ( this.HasPressedAppearance && this.pressedAppearanceHolder.RootAppearance == propChangeInfo.Source )
			{
				// update the autosize value
				//
				if ( !this.DesignMode )
				{
					// Outside the designer, a changed pressed appearance can change the preferred
					// size, so the size is updated and the elements rebuilt.
					this.UpdateAutoSize( );
					this.ControlUIElement.DirtyChildElements();
				}

				// The notification is raised in design mode too, so the designer still sees the
				// change.
				this.NotifyPropChange( ButtonPropertyIds.PressedAppearance );
			}			
		}
		#endregion OnSubObjectPropChange
		
		#region ProcessMnemonic
		protected override bool ProcessMnemonic(char charCode) 
		{
			// A disabled or hidden button, or one with UseMnemonic off, never consumes a mnemonic
			// and never clicks.
			if (this.UseMnemonic == false || !this.Enabled || !this.Visible)
			{
				return false;
			}

			if (UltraButtonBase.IsMnemonic(charCode, this.Text)) 
			{
				// PerformClick applies the CanSelect and validation checks, so a mnemonic click
				// obeys the same rules as a programmatic one.
				this.PerformClick();
				return true;
			}

			return base.ProcessMnemonic(charCode);
        }
		#endregion ProcessMnemonic

        #region ButtonKeyDown
		/// <summary>
		/// This is an empty hook, called after the base key handling so that KeyDown handlers have
		/// already had a chance to set Handled.
		/// </summary>
		protected virtual void ButtonKeyDown( KeyEventArgs e )
		{
		}
		#endregion ButtonKeyDown
		
		#region ButtonKeyUp
		protected virtual void ButtonKeyUp( KeyEventArgs e )
		{
		}
		#endregion ButtonKeyUp

		#region Dispose
		protected override void Dispose(bool disposing)	
		{
			if ( disposing )
			{
				if ( null != this.pressedAppearanceHolder )
				{
					// The handler is detached so the holder keeps no reference to this disposed
					// control.
					this.pressedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.pressedAppearanceHolder = null;
				}
			}
			
			base.Dispose (disposing);
		}
		#endregion Dispose

		#region OnKeyDown
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);

			// The base runs first so user KeyDown handlers see the key before the button logic and
			// can mark it handled.
			this.ButtonKeyDown(e);
		}
		#endregion
       
		#region OnKeyUp
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp (e);

			this.ButtonKeyUp(e);
		}
		#endregion

		#region OnGotFocus
		protected override void OnGotFocus(EventArgs e)
		{			
			// Since we are overriding OnPaint and only paint the main element which doesn't paint
			// the focus rect and the border, explicitly invalidate the whole control. The control
			// element itself will paint the focus rect and border.
			//
			this.Invalidate( );
            
			// The whole control is invalidated, not just the main element, so the focus rectangle
			// and border drawn by the control element are repainted.
			base.OnGotFocus (e);
		}

		#endregion

		#region OnClick

		// The DialogResult is set on the form whenever the click is invoked, so that
		// clicks caused through the keyboard set it as well.
		//
		protected override void OnClick( EventArgs e )
		{
			// Used to prevent re-entrancy of this event
			//
			if ( this.isInClickEvent )
				return;

			try
			{
				// The flag blocks nested clicks, for example a Click handler that calls
				// PerformClick on this same button, and the finally block always clears it.
				this.isInClickEvent = true;

				// Set the DialogResult on the form itself.
				// 
				Form form = null;
				try
				{
					// Any exception from FindForm is swallowed, and a null form simply skips
					// setting the dialog result.
					form = this.FindForm( );
				}
				catch {}

				// The form's result is set before Click fires. In Windows Forms, a non-None result
				// on a modal form closes it once the handlers return.
				if ( null != form )
					form.DialogResult = this.DialogResult;

				// Call the base class OnClick which will fire the event if appropriate
				//
				base.OnClick( EventArgs.Empty );
			}
			finally
			{
				// Clearing the flag in finally keeps the button clickable after a Click handler
				// throws.
				isInClickEvent = false;
			}
		}

		#endregion // OnClick

		#region DoubleClick

		/// <summary>
		/// Occurs when the button control is double-clicked (hides the inherited DoubleClick event on the Control class).
		/// </summary>
		/// <seealso cref="UltraButton.OnClick"/>
		[SuppressMessage("Microsoft.Maintainability", "CA1801:ReviewUnusedParameters")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
        new public event EventHandler DoubleClick 
		{
			// Hide the DoubleClick event, since this control doesn't know how to handle it in a useful way
			add 
			{ 
				// Although we're hiding it we should respect the call, since
				// other controls may listen to the DoubleClick event.
				//
				base.DoubleClick += value;
			}
			remove 
			{ 
				// Removal is forwarded to the base event, just like add.
				base.DoubleClick -= value;
			}
		}
		#endregion DoubleClick
		
		#region PerformClick
		public virtual void PerformClick() 
		{
			// A button that cannot be selected, for example one that is disabled or hidden, is
			// never clicked by this method.
			if ( this.CanSelect ) 
			{
				// validate before firing click
				//
				if (this.CausesValidation && !this.Focused) 
				{
					// When the button is not focused, no focus change has validated the current
					// control, so the container is validated explicitly; a failed validation
					// cancels the click.
					ContainerControl c = null;
					try
					{
						c = this.GetContainerControl() as ContainerControl;
					}
					catch{}

					if (c != null && !c.Validate()) 
					{
						return;
					}
				}

				// After validation fails through focus change, the click is suppressed here as
				// well.
				if ( !this.IsValidationCancelled )
				{
					// clients can use the ValidationCancelled event to determine whether 
					// validation was canceled
					//
					OnClick( EventArgs.Empty ); 
				}
			}
		}
		#endregion PerformClick

		#region DialogResult
		/// <summary>
		/// Gets/Sets the dialog result sent to the form when the button is clicked.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraButtonBase_P_DialogResult")]
		[DefaultValue(UltraButtonBase.DialogResultDefault)]
		public DialogResult DialogResult 
		{ 
			get{ return this.dialogResult; }
			set
			{
				if (this.dialogResult != value)
				{
					this.dialogResult = value;
					this.ControlUIElement.DirtyChildElements();

					// Notify property change
					this.NotifyPropChange( ButtonPropertyIds.DialogResult );
				}
			}
		}

		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool")]
		DialogResult IButtonControl.DialogResult
		{
			// The explicit interface member goes through the public property, so the dirtying and
			// notification still happen.
			get { return this.DialogResult; }
			set { this.DialogResult = value; }
		}

		#endregion DialogResult
		
		#region NotifyDefault
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool")]
		public virtual void NotifyDefault(bool value) 
		{
			// The form calls this to mark or unmark the button as its default, and the look
			// depends on it.
			this.isDefault = value;

			// Synchronize the UIElement data structure with the style if it
			// has already been generated and the image needs changing.
			//
			if ( this.IsHandleCreated )
			{
				// No need to rebuild the collection, just mark the objects within it dirty.
				//
				this.ControlUIElement.DirtyChildElements( false );

				// BeginInvoke needs a window handle, which is why this is inside the
				// IsHandleCreated check; the repaint runs later on the UI thread, after the
				// current message.
				this.BeginInvoke( new System.Windows.Forms.MethodInvoker( this.Invalidate ) );
			}
		}
		#endregion NotifyDefault
    }
}
