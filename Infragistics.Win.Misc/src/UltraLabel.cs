using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The Label control is simple container of text. There are no mouse events associated with this control so it cannot be interected with
	/// </summary>    
	[LicenseProviderAttribute(typeof(UltraLicenseProvider)),
	UltraLicense("UltraLabel"),
	ToolboxBitmap( typeof(UltraPopupControlContainer), "Label.UltraLabel.bmp") ]
	public class UltraLabel : AutoSizeControlBase, IUltraLicensedComponent
	{
		#region Constants
		/// <summary>
		/// A zero size means no inner padding; ShouldSerializeInnerBorderPadding compares against
		/// it.
		/// </summary>
		private static readonly Size InnerBorderPaddingDefault = Size.Empty;

		private const UIElementBorderStyle	BorderStyleOuterDefault = UIElementBorderStyle.None;
		private const UIElementBorderStyle	BorderStyleInnerDefault = UIElementBorderStyle.None;
		#endregion // Constants

		#region Member Variables
		private UltraLicense						license = null;
		/// <summary>
		/// Both borders start as Default, which the Resolved properties turn into None.
		/// </summary>
		private UIElementBorderStyle				borderStyleOuter = UIElementBorderStyle.Default;
		private UIElementBorderStyle				borderStyleInner = UIElementBorderStyle.Default;

		private UltraLabelControlUIElement			controlElement = null;

		private Size								innerBorderPadding = UltraLabel.InnerBorderPaddingDefault;
		#endregion // Member Variables

		/// <summary>
		/// Creates an instance of a UltraLabel.
		/// </summary>
		public UltraLabel()
		{
			this.license = Utilities.ValidateLicense( typeof(UltraLabel), this );
			// The label cannot take focus, and TabStop is switched off to match.
			this.SetStyle( ControlStyles.Selectable, false );
			this.TabStop = false;
		}

		#region ControlUIElement

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The element is recreated after it has been disposed, so callers always get a
				// usable instance.
				if ( null == this.controlElement || this.controlElement.Disposed )
					this.controlElement = new UltraLabelControlUIElement( this );

				return this.controlElement;
			}
		}

		#endregion ControlUIElement

		#region BorderStyleInner

		/// <summary>
		/// Returns or sets the border style of the inner border. 
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraLabel_P_BorderStyleInner"),
		DefaultValue(UIElementBorderStyle.Default) ]
		public UIElementBorderStyle BorderStyleInner
		{
			get { return this.borderStyleInner; }

			set
			{
				if ( this.borderStyleInner != value )
				{
					// An unknown numeric value is rejected before the field changes; setting the
					// current value again neither validates nor notifies.
					if ( !Enum.IsDefined(typeof(UIElementBorderStyle), value) )
						throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(UIElementBorderStyle) );

					this.borderStyleInner = value;

					this.NotifyPropChange(LabelPropertyIds.BorderStyleInner);
				}
			}
		}

		/// <summary>
		/// Returns the inner border style (resolves Default setting).
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UIElementBorderStyle BorderStyleInnerResolved
		{
			get
			{
				UIElementBorderStyle borderStyle = this.BorderStyleInner;

				return borderStyle != UIElementBorderStyle.Default
							? borderStyle
							: UltraLabel.BorderStyleInnerDefault;
			}
		}
		#endregion // BorderStyleInner

		#region BorderStyleOuter

		/// <summary>
		/// Returns or sets the border style of the outer border. 
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraLabel_P_BorderStyleOuter"),
		DefaultValue(UIElementBorderStyle.Default) ]
		public UIElementBorderStyle BorderStyleOuter
		{
			get { return this.borderStyleOuter; }

			set
			{
				if ( this.borderStyleOuter != value)
				{
					if ( !Enum.IsDefined(typeof(UIElementBorderStyle), value) )
						throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(UIElementBorderStyle) );

					this.borderStyleOuter = value;

					this.NotifyPropChange(LabelPropertyIds.BorderStyleOuter);
				}
			}
		}

		/// <summary>
		/// Returns the outer border style (resolves Default setting).
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UIElementBorderStyle BorderStyleOuterResolved
		{
			get
			{
				UIElementBorderStyle borderStyle = this.BorderStyleOuter;

				return borderStyle != UIElementBorderStyle.Default
							? borderStyle
							: UltraLabel.BorderStyleOuterDefault;
			}
		}
		#endregion // BorderStyleOuter

		#region ProcessMnemonic
		/// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <param name="charCode">The character to process.  </param>
		/// <returns>true if the character was processed as a mnemonic by the control; otherwise, false.</returns>
		protected override bool ProcessMnemonic(char charCode)
		{
			// A mnemonic is ignored when mnemonics are turned off or the label is disabled or
			// hidden.
			if ( !this.UseMnemonic || !this.Enabled || !this.Visible)
				return false;

			if ( System.Windows.Forms.Control.IsMnemonic(charCode, this.Text) )
			{
				UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
				
				try
				{
					// Asserting the UI permission lets focus move to the next control from
					// partially trusted callers; a SecurityException is swallowed, and the key
					// still counts as handled.
					uiPermission.Assert();
					// Focus goes to the next selectable control after the label in tab order, the
					// usual mnemonic behaviour for a label.
					this.Parent.SelectNextControl( this, true, false, true, false);
				}
				catch (System.Security.SecurityException)
				{
					// Do nothing
				}
				return true;
			}

			return false;
		}
		#endregion ProcessMnemonic

		#region InnerBorderPadding

		/// <summary>
		/// Determines horizontal and vertical space between right/left and bottom/top edge of inner border. Default Size = 0,0.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_UltraLabel_P_InnerBorderPadding")	]
		public Size InnerBorderPadding
		{
			get { return this.innerBorderPadding; }

			set
			{
				if ( this.innerBorderPadding == value )
					return;

				// Negative padding is rejected because the layout subtracts twice the padding; for
				// example a width of -3 would grow the text area by 6.
				if( value.Width < 0 || value.Height < 0 )
					throw new ArgumentOutOfRangeException(SR.GetString("LE__Exception_2"), value, SR.GetString("LE__Exception_3") );
						
				this.innerBorderPadding = value;
				this.NotifyPropChange(LabelPropertyIds.InnerBorderPadding);
			}

		}

		/// <summary>
		/// determines if serialize must be called.
		/// </summary>
		protected bool ShouldSerializeInnerBorderPadding()
		{
			// Padding is serialized only when it differs from the zero default.
			return this.InnerBorderPadding != UltraLabel.InnerBorderPaddingDefault;
		}

		/// <summary>
		/// resets resets the InnerBorderPadding  to its default value.
		/// </summary>
		public void ResetInnerBorderPadding()
		{
			this.InnerBorderPadding = UltraLabel.InnerBorderPaddingDefault;
		}
		#endregion // InnerBorderPadding

		#region TabStop
		// hide and dissallow TabStop since the label will never take focus
		//
		/// <summary>
		/// Gets/ Sets a value indicating whether the user can give the focus to this control using the TAB key.
		/// </summary>
		[
		DefaultValue(false),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public new bool TabStop
		{
			get
			{
				// The property is hidden from the designer and from IntelliSense; the constructor
				// has already set it to false.
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}
		#endregion //TabStop

		#region ImeMode
		/// <summary>
		/// Gets the value contained in the ImeMode property.
		/// </summary>
		
		protected override ImeMode DefaultImeMode 
		{
			get 
			{
				// The label takes no text input, so IME is disabled by default.
				return ImeMode.Disable; 
			}
		}

		// Hide ImeMode property.
		//
		/// <summary>
		/// Gets or sets the IME mode of a control.
		/// </summary>
		
		[Browsable(false),
		EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public new ImeMode ImeMode 
		{
			get { return base.ImeMode; }
			set { base.ImeMode = value; }
		}
		#endregion //ImeMode

		#region DefaultSize
		/// <summary>
		/// Gets the default size for the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get	
			{ 
				// A new label is 100 by 23 pixels.
				return new Size(100, 23);
			}
		}
		#endregion // DefaultSize

		#region CalculatePreferredSize
		/// <summary>
		/// Returns the desired size of the control.
		/// </summary>
		protected override Size CalculatePreferredSize()
		{
			// Start with what is required for the image and text.
			Size preferredSize = this.RequiredImageAndTextSize;

			// Adjust it to include the space need for the outer border.
			UIElementBorderStyle borderStyle = this.BorderStyleOuterResolved;
			// The outer border widths are added on both sides; for example a 1-pixel border on
			// each edge adds 2 to the width and 2 to the height.
			if (borderStyle != UIElementBorderStyle.None)
			{
				// Calculate how thick the borders must be
				UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(borderStyle, Border3DSide.All, this.ControlUIElement);

				// Add the thickness to our preferred size. The 3 arg version of Inflate didn't work
				// so just add them the old fashion way.
				preferredSize.Width += widths.Left + widths.Right;
				preferredSize.Height += widths.Top + widths.Bottom;
			}

			// Adjust it to include space required for the inner border
			borderStyle = this.BorderStyleInnerResolved;
			// The inner border is added on top of the outer one because it is drawn inside it.
			if (borderStyle != UIElementBorderStyle.None)
			{
				UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(borderStyle, Border3DSide.All, this.ControlUIElement);

				preferredSize.Width += (widths.Left + widths.Right);
				preferredSize.Height += (widths.Top + widths.Bottom);
			}

			// Padding sits on both sides, so a padding of (4,2) adds 8 to the width and 4 to the
			// height.
			if ( !this.innerBorderPadding.IsEmpty )
			{
				preferredSize.Width	= preferredSize.Width + (this.innerBorderPadding.Width * 2);
				preferredSize.Height = preferredSize.Height + (this.innerBorderPadding.Height * 2);
			}

			return preferredSize;
		}
		#endregion // CalculatePreferredSize
		
		#region CalculateWidthAvailable
		/// <summary>
		/// We need to subtract borders and margins when calculating the width to be passed to
		/// our display host.
		/// </summary>
		protected override int CalculateWidthAvailable(int width)
		{
			// Adjust it for the space need for the outer border.
			UIElementBorderStyle borderStyle = this.BorderStyleOuterResolved;
			if (borderStyle != UIElementBorderStyle.None)
			{
				// Calculate how thick the borders must be
				UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(borderStyle, Border3DSide.All, this.ControlUIElement);
				width -= (widths.Left + widths.Right);
			}

			// Adjust it for the space need for the inner border
			borderStyle = this.BorderStyleInnerResolved;
			if (borderStyle != UIElementBorderStyle.None)
			{
				// Calculate how thick the borders must be
				UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(borderStyle, Border3DSide.All, this.ControlUIElement);
				width -= (widths.Left + widths.Right);
			}

			if ( !this.innerBorderPadding.IsEmpty )
			{
				width -=  (this.innerBorderPadding.Width * 2);
			}

			return width;
		}
		#endregion // CalculateWidthAvailable
	
		#region ResolveDefaultAppearance
		/// <summary>
		/// Supplies the defaults for an AppearanceData structure for this control.
		/// </summary>
		/// <param name="appearance">AppearanceData structure to be initialized.</param>
		protected override void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Left and top alignment is supplied only when the appearance has not set it and the
			// caller asked for it; clearing the flag keeps the base class from replacing the
			// value.
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) &&
				0 != (AppearancePropFlags.TextHAlign & requestedProps) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) &&
				0 != (AppearancePropFlags.TextVAlign & requestedProps) )
			{
				appearance.TextVAlign = VAlign.Top;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			base.ResolveDefaultAppearance (ref appearance, ref requestedProps);
		}
		#endregion // ResolveDefaultAppearance

	


		#region About

		/// <summary>
		/// Returns class version (Design Time Only).
		/// </summary>
		[ LocalizedCategory("LC_Design"), 
		  LocalizedDescription("LD_UltraLabel_P_About"),
		  DesignOnly(true),
		  Editor( typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor) ),
		  EditorBrowsable( EditorBrowsableState.Never ),
		  ParenthesizePropertyName(true),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  MergableProperty(false)]
		public object About
		{
			get
			{
				return null;
			}
		}

		#endregion // About

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
	}

	#region UltraLabelControlUIElement
	/// <summary>
	/// UIElement that contains UltraLabelUIElement
	/// </summary>
	public class UltraLabelControlUIElement : ControlUIElementBase
	{
		private ImageAndTextUIElementEx	imageAndTextElement = null;

		public UltraLabelControlUIElement( UltraLabel label ) : base( label, label )
		{
		}

		#region Label

		/// <summary>
		/// Returns the associated label (if any).
		/// </summary>
		public UltraLabel Label
		{
			get { return this.Control is UltraLabel ? (UltraLabel)this.Control : null; }
		}

		#endregion Label

		#region ImageAndTextElement

		/// <summary>
		/// Returns the text and image element.
		/// </summary>
		public ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				if ( null == this.imageAndTextElement )
				{
					// Create the ImageUIElement and add it as a child
					this.imageAndTextElement = new ImageAndTextUIElementEx( this);
				}

				return this.imageAndTextElement;
			}
		}

		#endregion ImageAndTextElement

		#region RectInsideBorders

		/// <summary>
		/// Returns the rectangle excluding the borders and padding.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				// This is the area inside the outer border, from which the inner border and the
				// padding are taken off next.
				Rectangle rect = base.RectInsideBorders;

				// Apply adjustment for inner border
				//
				UIElementBorderStyle innerBorderStyle = this.BorderStyleInner;
				UltraLabel label = this.Label;

				if ( label != null && 
					innerBorderStyle != UIElementBorderStyle.None)
				{
					UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(innerBorderStyle, Border3DSide.All, this);

					rect.X += widths.Left;
					rect.Width -= widths.Right + widths.Left;
					rect.Y += widths.Top;
					rect.Height -= widths.Bottom + widths.Top;
				}

				// The padding is applied even when there is no inner border.
				rect.Inflate( - label.InnerBorderPadding.Width, - label.InnerBorderPadding.Height );

				return rect;
			}
		}

		/// <summary>
		/// Returns the outer border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraLabel label = this.Label;
				return label != null
					? label.BorderStyleOuterResolved
					: UIElementBorderStyle.None;
			}
		}
		#endregion //RectInsideBorders

		#region BorderStyleInner

		/// <summary>
		/// Returns the inner border style.
		/// </summary>
		private UIElementBorderStyle BorderStyleInner
		{
			get
			{
				UltraLabel label = this.Label;
				return label != null
					? label.BorderStyleInnerResolved
					: UIElementBorderStyle.None;
			}
		}
		#endregion BorderStyleInner
		

		#region PositionChildElements

		/// <summary>
		/// Positions all child elements within the control
		/// </summary>
		protected override void PositionChildElements()
		{
			// The child list is rebuilt on every layout; the one image-and-text element is reused
			// and added again at the end.
			this.ChildElements.Clear();

			UltraLabel label = this.Label;
			if ( label == null )
				return;

			ImageAndTextUIElementEx	imageAndTextElement = this.ImageAndTextElement;

			// Use the label's Text property
			imageAndTextElement.Text = ((Control)label).Text; 

			// Pass along label HotKeyPrefix property so that we honor it.
			imageAndTextElement.HotkeyPrefix = label.HotkeyStyle;

			// Override these so that the layout remains the same as for label (we use it for button as well).
			imageAndTextElement.UseTextPlacement = false;

			// We are wrapping text and allowing multiline so it fills a multiple rows
			imageAndTextElement.WrapText = label.WrapText;
			// Multiple lines are always allowed; WrapText decides whether long lines are wrapped.
			imageAndTextElement.MultiLine = true;
			imageAndTextElement.Padding = label.Padding;

			// Initialize position and visible UIElement properties
			AppearanceData inheritedAppearanceData = new AppearanceData( );
			// The image is resolved with the rest; below it is used directly or through an image list.
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			// Use the InitAppearance method to obtain the resolved appearance.
			// 
			this.InitAppearance( ref inheritedAppearanceData, ref flags );

			imageAndTextElement.ImageHAlign = inheritedAppearanceData.ImageHAlign;
			imageAndTextElement.ImageVAlign = inheritedAppearanceData.ImageVAlign;
			imageAndTextElement.TextHAlign = inheritedAppearanceData.TextHAlign;
			imageAndTextElement.TextVAlign = inheritedAppearanceData.TextVAlign;

			// Set the color maps.
			// 
			imageAndTextElement.ImageElement.ColorMaps = label.GetImageColorMapTable( inheritedAppearanceData.Image );
			
			// The appearance image is either an Image or something resolved against an image list.
			if ( inheritedAppearanceData.Image is Image )
			{
				imageAndTextElement.Image = (Image)inheritedAppearanceData.Image;
			}
			else
			{
				ControlUIElementBase controlElement = this.ControlElement;

				if ( controlElement != null )
				{
					if ( controlElement.Control is IImageListProvider )
						imageAndTextElement.Image = inheritedAppearanceData.GetImage( ((IImageListProvider)this.Control).ImageList );
					else if ( controlElement.UltraControl is IImageListProvider )
						imageAndTextElement.Image = inheritedAppearanceData.GetImage( ( ( IImageListProvider ) controlElement.UltraControl ).ImageList );
				}
				else
				{
					imageAndTextElement.Image = null;
				}
			}
	
			// The image is scaled to the size the label reports for it.
			imageAndTextElement.ScaledImageSize = label.GetImageSize( ref inheritedAppearanceData );
			imageAndTextElement.ScaleImage = ScaleImage.Always;

			// The element fills the area inside both borders and the padding.
			imageAndTextElement.Rect = this.RectInsideBorders;
			
			this.ChildElements.Add( imageAndTextElement );
		}

		#endregion PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Override to supply custom default appearances for the label.
		/// </summary>
		/// <remarks>
		/// <p class="body">Resolves the appearance being passed in to find out the settings for the appearance properties being requested. </p>
		/// </remarks>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The label properties are held in the appearances.
			// 
			if ( null != this.Label )
				this.Label.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region DrawBorders

		/// <summary>
		/// Override for custom border drawing.
		/// </summary>
		/// <param name="drawParams">Draw parameters.</param>
		/// <remarks>
		/// <p class="body">Derived classes can override this method to implement a custom border drawing.</p>
		/// <seealso cref="UIElement.OutsideRect"/>
		/// <seealso cref="UIElement.RectInsideBorders"/>
		/// <seealso cref="UIElement.CalculateBorderWidths()"/>
		/// <seealso cref="UIElement.BorderStyle"/>
		/// </remarks>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			base.DrawBorders( ref drawParams );

			// Apply adjustment for inner border
			//
			UIElementBorderStyle innerBorderStyle = this.BorderStyleInner;

			if ( innerBorderStyle == UIElementBorderStyle.None )
				return;

			// The inner border is drawn inside the outer one, inset by the padding, which matches
			// the layout in RectInsideBorders.
			Rectangle innerRect = base.RectInsideBorders;
			Color borderColor;

			switch ( innerBorderStyle )
			{
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Dashed:
				// Flat styles use the plain border color; 3D styles use the 3D base color, or the
				// back color when that is empty.
				case UIElementBorderStyle.Dotted:
				{
					borderColor = drawParams.AppearanceData.BorderColor;
					break;
				}
				default:
				{
					borderColor = drawParams.AppearanceData.BorderColor3DBase;
					
					if ( borderColor == Color.Empty )
						borderColor = drawParams.AppearanceData.GetBackColor( this.Enabled );
					break;
				}
			}

			UltraLabel label = this.Label;
			
			if ( label != null && innerBorderStyle != UIElementBorderStyle.None)
			{
				innerRect.Inflate( - label.InnerBorderPadding.Width, - label.InnerBorderPadding.Height);
			}
						
			drawParams.DrawBorders( innerBorderStyle,  Border3DSide.All, borderColor, innerRect, drawParams.InvalidRect);
		}

		#endregion // DrawBorders
	}
	#endregion // UltraLabelControlUIElement

	/// <summary>
	/// Layout item wrapper for a control
	/// </summary>
	public class ControlLayoutItem : Infragistics.Win.Layout.ILayoutItem
	{
		internal const bool IncludeInLayoutDefault = true;

		private System.Windows.Forms.Control control;
		private System.Drawing.Size minimumSize;
		private System.Drawing.Size preferredSize;
		private bool includeInLayout;
		private object constraint;

		/// <summary>
		/// Wraps a control; its sizes are automatic and it is included in the layout.
		/// </summary>
		/// <param name="control">The control to wrap</param>
		public ControlLayoutItem( System.Windows.Forms.Control control )
		{
			this.control = control;
			this.minimumSize = new Size( -1, -1 );
			this.preferredSize = new Size( -1, -1 );
			this.includeInLayout = IncludeInLayoutDefault;
		}

		/// <summary>
		/// The wrapped control
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.Control Control
		{
			get { return this.control; }
		}

		#region MinimumSize
		/// <summary>
		/// Returns the minimum size
		/// </summary>
		public System.Drawing.Size MinimumSize
		{
			get
			{
				// A width or height of -1 means automatic: the value then comes from the control
				// if it is an ILayoutItem, otherwise it is empty.
				if ( -1 == this.minimumSize.Width || -1 == this.minimumSize.Height)
				{
					if ( this.Control is Infragistics.Win.Layout.ILayoutItem)
						return ((Infragistics.Win.Layout.ILayoutItem)this.Control).MinimumSize;

					return System.Drawing.Size.Empty;
				}

				return this.minimumSize;
			}
			set
			{
				this.minimumSize= value;
			}
		}

		/// <summary>
		/// Returns true if the MinimumSize should be serialized
		/// </summary>
		/// <returns>True if the size should be serialized</returns>
		public bool ShouldSerializeMinimumSize()
		{
			// Serialized unless both parts are -1, that is unless the value is automatic.
			return -1 != this.minimumSize.Width || -1 != this.minimumSize.Height;
		}
	
		/// <summary>
		/// Resets the minimum size to auto.
		/// </summary>
		public void ResetMinimumSize()
		{
			this.MinimumSize = new Size(-1,-1);
		}
		#endregion //MinimumSize

		#region PreferredSize
		/// <summary>
		/// Returns or sets the desired size of the control when autosizing
		/// </summary>
		public System.Drawing.Size PreferredSize
		{
			get
			{
				if ( -1 == this.preferredSize.Width || -1 == this.preferredSize.Height)
				{
					if ( this.Control is Infragistics.Win.Layout.ILayoutItem)
						return ((Infragistics.Win.Layout.ILayoutItem)this.Control).PreferredSize;

					// In automatic mode a control that is not an ILayoutItem uses its current
					// size.
					return this.Control.Size;
				}

				return this.preferredSize;
			}
			set
			{
				this.preferredSize= value;
			}
		}

		/// <summary>
		/// Returns true if the PreferredSize should be serialized
		/// </summary>
		/// <returns>True if the size should be serialized</returns>
		public bool ShouldSerializePreferredSize()
		{
			return -1 != this.preferredSize.Width || -1 != this.preferredSize.Height;
		}
		/// <summary>
		/// Resets the preferred size to auto.
		/// </summary>
		public void ResetPreferredSize()
		{
			this.PreferredSize = new Size(-1,-1);
		}
		#endregion //PreferredSize

		#region IncludeInLayout
		/// <summary>
		/// Returns or sets a value indicating whether the control should be included in the layout process. The control will be treated as invisible if this is set to false.
		/// </summary>
		[DefaultValue(ControlLayoutItem.IncludeInLayoutDefault)]
		public bool IncludeInLayout
		{
			get { return this.includeInLayout; }
			set
			{
				if (this.includeInLayout == value)
					return;

				this.includeInLayout = value;
			}
		}
		#endregion //IncludeInLayout

		#region Constraint

		/// <summary>
		/// Returns or sets the constraint applied to unmanaged items
		/// </summary>
		public object Constraint
		{
			get { return this.constraint; }
			set { this.constraint = value; }
		}
		#endregion //Constraint

		#region Explicit Interface Members
		
		#region ILayoutItem.MinimumSize
		System.Drawing.Size Infragistics.Win.Layout.ILayoutItem.MinimumSize
		{
			get
			{
				return this.MinimumSize;
			}
		}
		#endregion //ILayoutItem.MinimumSize
		
		#region ILayoutItem.PreferredSize
		System.Drawing.Size Infragistics.Win.Layout.ILayoutItem.PreferredSize
		{
			get
			{
				return this.PreferredSize;
			}
		}
		#endregion //ILayoutItem.PreferredSize
		
		#region ILayoutItem.IsVisible
		/// <summary>
		/// An item counts as visible only when it is included, not disposed, visible, not docked
		/// and not dropped down; after that an ILayoutItem control decides for itself.
		/// </summary>
		bool Infragistics.Win.Layout.ILayoutItem.IsVisible
		{
			get
			{
				if (!this.IncludeInLayout)
					return false;

				if (this.Control.IsDisposed || this.Control.Disposing)
					return false;

				if (!this.Control.Visible)
					return false;

				// Docked controls are laid out by the docking logic, so they are left out of this
				// layout.
				if (this.Control.Dock != System.Windows.Forms.DockStyle.None)
					return false;

				if (DropDownManager.IsDroppedDown(this.Control))
					return false;

				if ( this.Control is Infragistics.Win.Layout.ILayoutItem)
					return ((Infragistics.Win.Layout.ILayoutItem)this.Control).IsVisible;

				return true;
			}
		}
		#endregion //ILayoutItem.IsVisible
		
		#endregion //Explicit Interface Members
	}
}
