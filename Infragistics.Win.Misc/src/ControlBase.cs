#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Control that suports mnemonics.
	/// </summary>
	public abstract class ControlBase : UltraControlBase, IImageListProvider
	{
		#region Constants

		private const bool HotTrackingDefault = false;
		private const bool WrapTextDefault = true;
		private const bool UseMnemonicDefault = true; 
		private static readonly Size ImageSizeDefault = Size.Empty;
		/// <summary>
		/// The default padding is 4 pixels horizontally and 3 vertically around text and image,
		/// inside the border.
		/// </summary>
		private static readonly Size PaddingDefault = new Size(4, 3);

		#endregion Constants
		
		#region Member variables
		
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
		private AppearancesCollection appearances = null;
		private AppearanceHolder appearanceHolder = null;
		private AppearanceHolder hotTrackAppearanceHolder = null;
		private bool hotTracking = HotTrackingDefault;
		private bool wrapText = WrapTextDefault;
		private Size imageSize = ImageSizeDefault;
		private ImageList imageList = null;
		private Color imageTransparentColor = Color.Transparent;
		private bool useMnemonic = UseMnemonicDefault;
		private Size padding = PaddingDefault;
		

		private bool isMouseOverControl = false;

		#endregion MemberVariables
		
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		protected ControlBase() : base()
		{
			// Our control paints itself and supports transparent background colors.
			//
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			// Painting only in WM_PAINT together with UserPaint lets the control draw its whole
			// surface itself.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}
		
		#endregion Constructor
		
		#region Base class overrides

		// Hide the BackgroundImage property from the WinForm designer. Base UltraControlBase.
		// BackgroundImage is browsable (has not been hidden from the designer). However
		// ultra control should use the Appearance for its background. Changing the
		// background image at design time doesn't update the Appearance which results
		// in the BackgroundImage perpetually changing back to as what the Appearance
		// has set it to.
		//
		/// <summary>
		/// Override of <see cref="UltraControlBase.BackgroundImage"/> property.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never), Browsable( false ) ]
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		// Hide the ForeColor property from the WinForm designer. Base UltraControlBase.
		// ForeColor is browsable (has not been hidden from the designer). However
		// ultra control should use the Appearance for its fore color. Changing the
		// fore color at design time doesn't update the Appearance which results
		// in the ForeColor perpetually changing back to as what the Appearance
		// has set it to.
		//
		/// <summary>
		/// Override of <see cref="UltraControlBase.ForeColor"/> property.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never), Browsable( false ) ]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		#endregion // Base class overrides

		#region Properties

		 #region Private/Internal Properties

		/// <summary>
		/// Returns the lazily created subobject prop change notification listener.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// The handler is created once and reused, so the same delegate instance both
				// subscribes and unsubscribes in Dispose.
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChange);

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion Private Properties
		
		#region Public Properties

		#region ImageList
		/// <summary>
		/// Returns or sets an ImageList object that contains images referenced by certain appearance properties such as BackgroundImage, ImageBackground etc.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is useful if one need to use a string to specify an appearance image at design time such as the designer does for appearance properties such as BackgroundImage and ImageBackground. Since the user can't enter a string for these appearance properties. This property allows the user to specify an ImageList. The string that designer sets for these appearance properties when the user chooses images for those appearance properties are key indices into this image list. When the control performs image drawing based on the appearance properties, it look the images up from this image list.</p>
		/// </remarks>
		[ DefaultValue( null ), LocalizedDescription( "LD_ControlBase_P_ImageList" ), LocalizedCategory( "LC_Appearance" ) ]
		public ImageList ImageList
		{
			get{ return this.imageList; }
			set
			{
				if ( this.imageList == value )
					return;

				this.imageList = value;
				this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( ControlBasePropertyIds.ImageList );
			}
		}
		#endregion ImageList

		#region Appearances
		/// <summary>
		/// Returns an appearance collection.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" ), DesignerSerializationVisibility( DesignerSerializationVisibility.Content ), LocalizedDescription( "LD_ControlBase_P_Appearances" ) ]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{
					this.appearances = new AppearancesCollection( this );
					// Subscribes to the new collection so that changes to it reach
					// OnSubObjectPropChange.
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		/// <summary>
		/// Specifies whether to serialize the Appearances property. 
		/// </summary>
		/// <returns>True if the Appearances property has been set.</returns>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeAppearances( )
		{
			// Serializes the collection only when it exists and is not empty, so reading
			// Appearances just to check it is avoided.
			return null != this.appearances && this.appearances.Count > 0;
		}

		/// <summary>
		/// Clears the Appearances property.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void ResetAppearances( )
		{
			if ( null != this.appearances )
			{
				this.appearances.Clear( );
				this.NotifyPropChange( ControlBasePropertyIds.Appearances );
			}
		}

		#endregion Appearances
		
		#region Appearance
		/// <summary>
		/// Returns the appearance object for the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You can set the appearance properties that this control supports through this object.	Appearance object determine the visual aspects of the control. This is one of the elements that makes up Infragistics' Universal User Interface Engineered (UUIE) technology.
		/// </p>
		/// </remarks>
		[LocalizedDescription( "LD_ControlBase_P_Appearance" ), LocalizedCategory( "LC_Appearance" ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder's collection is reassigned on every access, because the Appearances
				// collection is created lazily and may appear after the holder.
				this.appearanceHolder.Collection = this.appearances;
				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assigning the appearance already held does nothing and raises no notification.
				if ( null != this.appearanceHolder && this.appearanceHolder.HasAppearance && value == this.appearanceHolder.Appearance )
					// Do nothing
					return;

				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Collection = this.appearances;
				this.appearanceHolder.Appearance = value;

				this.NotifyPropChange( ControlBasePropertyIds.Appearance );
			}
		}
		
		/// <summary>
		/// Returns true if the control has an Appearance object.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You can use this property to determine if the control already has an Appearance object. This is more efficient than checking whether the Appearance property is null, because if the Appearance doesn't exist, the control will create one.
		/// </p>
		/// </remarks>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Specifies whether to serialize the Appearance property. 
		/// </summary>
		/// <returns>True if the Appearance property has been set, false otherwise.</returns>
		/// <remarks>
		/// <p class="body">
		/// To save space in the serialized file, the control first checks if the Appearance object should be serialized before serializing it. The Appearance object should be serialized only when it has property values set. This method checks if the Appearance object has any property values set.
		/// </p>
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeAppearance( )
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Clears the Appearance property.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearance( )
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( ControlBasePropertyIds.Appearance );
			}
		}
		#endregion Appearance

		#region HotTrackAppearance
		/// <summary>
		/// Appearance when the mouse cursor hovers over the control.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedDescription("LD_ControlBase_P_HotTrackAppearance"), LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase HotTrackAppearance
		{
			get
			{
				if ( null == this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder( );
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.hotTrackAppearanceHolder.Collection = this.appearances;
				return this.hotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if ( null != this.hotTrackAppearanceHolder && this.hotTrackAppearanceHolder.HasAppearance && value == this.hotTrackAppearanceHolder.Appearance )
					// Do nothing
					return;

				if ( null == this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder( );
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.hotTrackAppearanceHolder.Collection = this.appearances;
				this.hotTrackAppearanceHolder.Appearance = value;

				this.NotifyPropChange( ControlBasePropertyIds.HotTrackAppearance );
			}
		}
		
		/// <summary>
		/// Specifies whether appearance object has been created.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) , Browsable( false ) ]
		public bool HasHotTrackAppearance
		{
			get
			{
				return null != this.hotTrackAppearanceHolder && this.hotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Specifies whether to serialize the HotTrackAppearance property. 
		/// </summary>
		/// <returns>True if the HotTrackAppearance property has been set, false otherwise.</returns>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeHotTrackAppearance( )
		{
			return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Clears the HotTrackAppearance property.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetHotTrackAppearance( )
		{
			if ( this.HasHotTrackAppearance )
			{
				this.hotTrackAppearanceHolder.Reset( );
				this.NotifyPropChange( ControlBasePropertyIds.HotTrackAppearance );
			}
		}
		#endregion HotTrackAppearance

		#region HotTracking
		/// <summary>
		/// Gets or sets the hot tracking property.
		/// </summary>
		[ LocalizedDescription("LD_ControlBase_P_HotTracking"), DefaultValue( HotTrackingDefault ), LocalizedCategory( "LC_Behavior" ) ]
		public bool HotTracking
		{
			get
			{
				return this.hotTracking;
			}
			set
			{
				if ( this.hotTracking == value )
					// Do nothing
					return;

				this.hotTracking = value;
				this.NotifyPropChange( ControlBasePropertyIds.HotTracking );
			}
		}
		#endregion HotTracking

		#region WrapText
		/// <summary>
		/// Determines whether the text will wrap text.
		/// </summary>
		[LocalizedDescription("LD_ControlBase_P_WrapText"), LocalizedCategory( "LC_Appearance" ), DefaultValue( WrapTextDefault ) ]
		public bool WrapText
		{
			get
			{
				return this.wrapText;
			}
			set
			{
				if ( this.wrapText == value )
					// Do nothing
					return;

				this.wrapText = value;
				this.NotifyPropChange( ControlBasePropertyIds.WrapText );
			}
		}
		#endregion WrapText

		#region ImageSize
		/// <summary>
		/// Provides ability for customization.
		/// </summary>
		/// <remarks>
		/// If this value is empty then the image size is taken from the image. 
		/// </remarks>
		[ LocalizedDescription("LD_ControlBase_P_ImageSize"), LocalizedCategory( "LC_Behavior" ) ]
		public Size ImageSize
		{
			get
			{
				return this.imageSize;
			}

			set
			{
				if ( value == this.imageSize )
					// Do nothing
					return;

				if ( this.imageSize.Width < 0 ||  this.imageSize.Height < 0 )
					throw new System.ArgumentOutOfRangeException( Shared.SR.GetString("LE__Exception_0"), Shared.SR.GetString("LE__Exception_1") );

				this.imageSize = value;
				this.NotifyPropChange( ControlBasePropertyIds.ImageSize );
			}
		}

		/// <summary>
		/// Determines whether to seralize the ImageSize property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeImageSize( )
		{
			return (this.imageSize != ImageSizeDefault);
		}


		/// <summary>
		///  Resets the value of ImageSize to it default value.
		/// </summary>
		public void ResetImageSize( )
		{
			this.ImageSize = ImageSizeDefault;
		}
		#endregion // ImageSize

		#region HotkeyStyle
		/// <summary>
		/// Hotkey style.
		/// </summary>
		protected internal virtual System.Drawing.Text.HotkeyPrefix HotkeyStyle
		{
			get
			{
				// With mnemonics off, an ampersand is drawn as a literal character instead of an
				// underline prefix.
				return this.UseMnemonic ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
			}
		}
		#endregion HotkeyStyle

		#region Text
		/// <summary>
		/// The text displayed by the control
		/// </summary>
		[EditorAttribute(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}
		#endregion Text

		#region ImageTransparentColor

		/// <summary>
		/// Color that is treated as transparent when setting ImageBackground appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to Color.Transparent and ImageList property hasn't been set, then no color is mapped to the transparent color when drawing ImageBackground.</p>
		/// <p class="body">If this property is set to Color.Transparent and ImageList property has been set, then the ImageList.TransparentColor is mapped to transparency for images that are represented as strings.</p>
		/// </remarks>
		[ LocalizedDescription("LD_ControlBase_P_ImageTransparentColor"), LocalizedCategory( "LC_Appearance" ) ]
		public Color ImageTransparentColor
		{
			get
			{
				return this.imageTransparentColor;
			}
			set
			{
				if ( value == this.imageTransparentColor )
					// Do nothing
					return;

				this.imageTransparentColor = value;

				// Repaints at once because the transparency mapping is applied while drawing.
				this.Invalidate( );

				this.NotifyPropChange( ControlBasePropertyIds.ImageTransparentColor );
			}
		}

		/// <summary>
		/// Specifies whether to serialize ImageTransparentColor property.
		/// </summary>
		/// <returns>true if ImageTransparentColor has been modified; otherwise false.</returns>
		protected bool ShouldSerializeImageTransparentColor( )
		{
			return this.ImageTransparentColor != Color.Transparent;
		}


		/// <summary>
		/// Resets the value of ImageTransparentColor property.
		/// </summary>
		public void ResetImageTransparentColor( )
		{
			this.ImageTransparentColor = Color.Transparent;
		}

		#endregion ImageTransparentColor

		#region UseMnemonic

		/// <summary>
		/// Indicates whether to display invalid mnemonic indicator.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" ), DefaultValue( UseMnemonicDefault ), LocalizedDescription( "LD_ControlBase_P_UseMnemonic" ) ]
		public bool UseMnemonic
		{
			get
			{
				return this.useMnemonic;
			}
			set
			{
				if ( this.useMnemonic == value )
					// Do nothing
					return;

				this.useMnemonic = value;
				this.NotifyPropChange( ControlBasePropertyIds.UseMnemonic );
			}
		}
		#endregion UseMnemonic

		#region Padding
		/// <summary>
		/// This property determines the padding added around text and image inside the border.
		/// </summary>
		[ LocalizedDescription("LD_ControlBase_P_Padding"), LocalizedCategory( "LC_Appearance" ) ]
		public Size Padding
		{
			get
			{
				return this.padding;
			}
			set
			{
				if ( this.padding == value )
					// Do nothing
					return;

				// Negative padding in either dimension throws, and the stored value stays
				// unchanged.
				if ( value.Width < 0 || value.Height < 0 )
					throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE__Exception_2"), value, Shared.SR.GetString("LE__Exception_3") );

				this.padding = value;

				this.NotifyPropChange( ControlBasePropertyIds.Padding );
			}
		}

		/// <summary>
		/// Resets the Padding property.
		/// </summary>
		public void ResetPadding( )
		{
			this.Padding = PaddingDefault;
		}

		/// <summary>
		/// Determines whether to serialize the Padding property.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializePadding( )
		{
			return this.Padding != PaddingDefault;
		}


		#endregion // Padding

		#endregion Public Properties
		
		#region Protected Properties

		/// <summary>
		/// Determines if the mouse is currenlty over the hot track area.
		/// </summary>
		protected virtual bool IsOverHotTrackArea
		{
			get
			{
				// Returns false during disposal, before MousePosition and PointToClient are used.
				if ( this.IsDisposed || this.Disposing )
					return false;

				if ( !this.isMouseOverControl )
					return false;

				// Screen coordinates are converted to client coordinates before the hit test.
				Point mousePos = Control.MousePosition;
				mousePos = this.PointToClient( mousePos );
				return this.ClientRectangle.Contains( mousePos );
			}
		}
		#endregion Protected Properties

		#endregion Properties

		#region Methods

		#region Private/Internal Methods

		#endregion Private/Internal Methods

		#region Public Methods

		#region Protected Methods

		#region OnSubObjectPropChange
		/// <summary>
		/// Called when a subobject has a property changes.
		/// </summary>
		/// <param name="propChangeInfo">Provides information about the sub object being changed.</param>
		/// <remarks>
		/// <p>The derived classes can overwrite this methods to perform additional. Derived classes must call the base class implementation so that the owner control's information is updated and subscribers to the PropertyChanged event of this class are notified.</p>
		/// </remarks>
		protected virtual void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			// Changes to the collection only raise a notification. Changes to either root
			// appearance also dirty the elements so they rebuild with the new values.
			if(propChangeInfo.Source == this.appearances)
			{
				// There is no reason to dirty the child elements or resort when
				// the collection changes. The elements and metrics hold on to their
				// own appearance data so any changes to the collection shouldn't
				// effect them until they are re-generated. That will happen 
				// implicitly when the appearance is changed for the object which
				// would cause the item to be dirtied.
				//
				this.NotifyPropChange( ControlBasePropertyIds.Appearances, propChangeInfo );
			}
			else
			{
				if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					this.ControlUIElement.DirtyChildElements( );

					this.NotifyPropChange( ControlBasePropertyIds.Appearance );
					
				}
				else if ( this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					this.ControlUIElement.DirtyChildElements( );

					this.NotifyPropChange( ControlBasePropertyIds.HotTrackAppearance );
				}				
			}
		}

		#endregion OnSubObjectPropChange

		#region ResolveAppearance

		
		/// <summary>
		/// Resolves the appearance.
		/// </summary>
		/// <param name="appearance">Appearance structure to resolve.</param>
		/// <param name="requestedProps">Properties requested.</param>
		/// <returns></returns>
		/// <remarks>
		/// <p>The code calling this method passes in a reference to an appearance structure that it wants to resolve.  That is, it wants all properties that have not been set in that structure to be resolved against any appearances active for the grid.  This method also takes another reference to property flags. This contains the property/properties that need to be resolved.</p>
		/// <p>If the control is being used in hot track style, this method checks first to see if the cursor is over a hot track area and if so  resolves appearance properties against the HotTrackAppearance for the control. If any property still remain unresolved, the appearance property is being used.</p>
		/// <p>Before returning to caller, method always resolves any unresolved properties against any Default appearances.</p>
		/// </remarks>
		public virtual void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Hot-track colors apply only at run time, on an enabled, visible control, with the
			// pointer inside the client area.
			if ( !this.DesignMode && this.Enabled && this.Visible && this.HotTracking && this.IsOverHotTrackArea )
			{
				if ( this.HasHotTrackAppearance )
					this.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );

				// When the hot-track appearance gives no fore color, the system hot-track color is
				// used, and the flag is cleared so the normal appearance cannot override it.
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && (requestedProps & AppearancePropFlags.ForeColor) != 0 )
				{
					appearance.ForeColor = SystemColors.HotTrack;
					requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
				}
			}

			// The normal appearance fills only the properties still requested after hot-tracking,
			// so hot-track values take precedence.
			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			// Defaults come last and fill only what no appearance has set.
			this.ResolveDefaultAppearance( ref appearance, ref requestedProps );

		}

		
		/// <summary>
		/// Resolves any unresolved properties against any Default appearances.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected virtual void ResolveDefaultAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Each default applies only if the property is still unset and still requested, and
			// then clears the request so later resolution leaves it alone.
			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) && ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) && ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				appearance.BorderColor = SystemColors.WindowFrame;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
		}

		#endregion ResolveAppearance

		/// <summary>
		/// Invoked when the text property of the control is changed
		/// </summary>
		/// <remarks>
		/// <p>If you override this in a derived class, be sure to call the base's OnTextChanged method.</p>
		/// </remarks>
		/// <param name="e"></param>
		protected override void OnTextChanged(EventArgs e)
		{
			this.ControlUIElement.DirtyChildElements( );

			base.OnTextChanged( e );
		}

		/// <summary>
		/// Returns the colormap table for the image based on the image and current settings (ImageList, ImageTransparentColor etc...)
		/// </summary>
		/// <param name="appearanceImage">The image for which colormap is required.</param>
		/// <returns>An array of colormap.</returns>
		protected internal virtual System.Drawing.Imaging.ColorMap[] GetImageColorMapTable( object appearanceImage )
		{
			System.Drawing.Color transparentColor = this.ImageTransparentColor;

			// Use transparent color of the image list for string images.
			// 
			if ( null != this.ImageList 
				&& this.ImageList.TransparentColor != System.Drawing.Color.Transparent
				&& null != appearanceImage && !( appearanceImage is System.Drawing.Image ) )
			{
				transparentColor = this.ImageList.TransparentColor;
			}

			// If no transparency color specified, then return null.
			// 
			if ( System.Drawing.Color.Transparent == transparentColor || System.Drawing.Color.Empty == transparentColor )
				return null;

			// A single entry maps the chosen color to fully transparent.
			System.Drawing.Imaging.ColorMap cm = new System.Drawing.Imaging.ColorMap();
			cm.NewColor = System.Drawing.Color.Transparent;
			cm.OldColor = transparentColor;

			return new System.Drawing.Imaging.ColorMap[] { cm };
		}

		#region MouseEnter/MouseLeave

		/// <summary>
		/// Called when the mouse enters the control.
		/// </summary>
		/// <param name="e">Event arguments associated with the event</param>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter( e );
			// IsOverHotTrackArea returns false until this flag is set, so hot-tracking depends on
			// receiving enter and leave events.
			this.isMouseOverControl = true;

			if ( this.HotTracking )
				this.ControlUIElement.DirtyChildElements( );
		}
		
		/// <summary>
		/// Called when the mouse leaves the control.
		/// </summary>
		/// <param name="e">Event arguments associated with the event</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);

			this.isMouseOverControl = false;

			// Clears the hot-tracked state of the first button element so it does not stay drawn
			// as hot after the pointer leaves.
			ButtonUIElementBase buttonElement = this.ControlUIElement.GetDescendant( typeof( ButtonUIElementBase ) ) as ButtonUIElementBase;

			if ( null != buttonElement )
				buttonElement.ButtonState &= ~UIElementButtonState.HotTracked;

			if ( this.HotTracking )
				this.ControlUIElement.DirtyChildElements( );
		}
		#endregion // MouseEnter/MouseLeave
		
		#endregion Protected Methods
		

		#endregion Public Methods


		#endregion Methods

		#region IImageListProvider Members

		System.Windows.Forms.ImageList IImageListProvider.ImageList
		{
			get { return this.ImageList; }
		}

		#endregion
		
		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="ControlBase" /> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Unregister on notifications for appearances. 
				// 
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder = null;
				}
				if ( null != this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.hotTrackAppearanceHolder = null;
				}
				if ( null != this.appearances )
				{
					this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearances = null;
				}
			}

			base.Dispose( disposing );
		}
	}

	#region AutoSizeControlBase
	/// <summary>
	/// A <see cref="ControlBase"/> derived class with support for auto sizing.
	/// </summary>
	[ Designer(typeof(Design.AutoSizeControlBaseDesigner)) ]
	public abstract class AutoSizeControlBase : ControlBase
	{
		#region Constants

		private const bool AutoSizeDefault = false;

		#endregion Constants

		#region Member Variables

		private bool autoSize;
		private Size nonAutoSize = new Size( -1, -1 );
		private Size preferredSize;
		private bool isPreferredSizeDirty;
		private bool isAutoSizePending;

		// These variables are used only when we autosize the height based on a given width.
		private bool inScaleBoundsCore;
		private int scaleBoundsWidth;

		private bool autoSizeHeightOnly;

		#endregion Member Variables

		#region Abstract Methods/Properties

		/// <summary>
		/// Calculates the preferred size for the control with regard to <see cref="AutoSize"/>.
		/// </summary>
		/// <returns>A <see cref="System.Drawing.Size">Size</see> structure containing the calculated width and height.</returns>
		protected abstract Size CalculatePreferredSize( );

		/// <summary>
		/// Calculates the width available for the image and text area when the control has the specified width.
		/// </summary>
		/// <param name="width">The width of the control.</param>
		/// <returns>The available width.</returns>
        protected abstract int CalculateWidthAvailable( int width );

        #endregion Abstract Methods/Properties

		#region Base Class Overrides

		#region AutoSize

		/// <summary>
		/// Indicates whether the control automatically resizes to fit its contents.
		/// </summary>
		[ RefreshProperties( RefreshProperties.Repaint ), LocalizedCategory( "LC_Behavior" ), LocalizedDescription( "LD_AutoSizeControlBase_P_AutoSize" ), DefaultValue( AutoSizeDefault ), Localizable( true ) ]
		public bool AutoSize
		{
			get
			{
				return this.autoSize;
			}
			set
			{
				if ( value == this.autoSize )
					// Do nothing
					return;

				this.autoSize = value;

				if ( value )
				{
					// Remember the previously set values only when the handle 
					// has been created. nonAutoSize is set to the previously
					// set size. If the value is (-1, -1) then the control didn't
					// have a valid Size when AutoSize = true was set. So just
					// leave it as (-1, -1).
					//
					if ( this.IsHandleCreated )
						this.nonAutoSize = this.Size;
				}
				else
				{
					// Reset the size to previously remembered value.
					//
					if ( this.nonAutoSize != new Size( -1, -1 ) )
						this.Size = this.nonAutoSize;
				}

				this.NotifyPropChange( ControlBasePropertyIds.AutoSize );
			}
		}

		#endregion AutoSize

		#region PreferredSize

		/// <summary>
		/// Returns the size the control needs to display its contents.
		/// </summary>
		[ Browsable(false) ]
		public Size PreferredSize
		{
			get
			{
				if ( this.isPreferredSizeDirty )
				{
					// The flag is cleared before calculating, so an exception from
					// CalculatePreferredSize leaves the old cached size marked as clean.
					this.isPreferredSizeDirty = false;
					this.preferredSize = this.CalculatePreferredSize( );
				}

				return this.preferredSize;
			}
		}
		#endregion // PreferredSize

		#region RequiredImageAndTextSize
		/// <summary>
		/// Returns the size of the image and text areas.
		/// </summary>
		protected internal Size RequiredImageAndTextSize
		{
			get
			{
				try
				{
					// Caching must always be paired with EndGraphicsCaching, so the finally block
					// closes it even when the calculation throws.
					DrawUtility.BeginGraphicsCaching( );
					// Uses the width passed to SetBoundsCore while a bounds change is in progress,
					// and the current client width otherwise.
					return this.inScaleBoundsCore 
						? this.CalculateRequiredImageAndTextSize( this.AutoSizeHeightOnly, this.scaleBoundsWidth ) 
						: this.CalculateRequiredImageAndTextSize( this.AutoSizeHeightOnly, this.ClientSize.Width );
				}
				finally
				{
					DrawUtility.EndGraphicsCaching( );
				}
			}
		}
		#endregion RequiredImageAndTextSize

		#region ReserveImageShadowSpace
		/// <summary>
		/// Provides access to the ReserveImageShadowSpace for derived controls
		/// </summary>
		protected internal virtual bool ReserveImageShadowSpace
		{
			get
			{
				// by default, reserve no space for an image shadow
				return false;
			}
		}
		#endregion //ReserveImageShadowSpace

		#region IsWidthResizeAllowed
		internal bool IsWidthResizeAllowed
		{
			// The width may be changed freely unless AutoSize is on and controls both width and
			// height.
			get { return false == this.autoSize || this.autoSizeHeightOnly; }	
		}
		#endregion // IsWidthResizeAllowed

		#endregion Base Class Overrides

		#region Properties

		#region AutoSizeHeightOnly

		/// <summary>
		/// Specifies whether the control only resizes its height to fit its contents.
		/// </summary>
		protected virtual bool AutoSizeHeightOnly
		{
			get
			{
				return this.autoSizeHeightOnly;
			}
			set
			{
				if ( value == this.autoSizeHeightOnly )
					return;

				this.autoSizeHeightOnly = value;
				// Switching modes changes how the preferred size is computed, so the control is
				// resized at once.
				this.UpdateAutoSize( );
			}
		}

		#endregion // AutoSizeHeightOnly

		#endregion Properties

		#region Methods

		#region Base Class Overrides

		#region SetBoundsCore

		/// <summary>
		/// This member overrides <see cref="Control.SetBoundsCore"/>.
		/// </summary>
		protected override void SetBoundsCore( int x, int y, int width, int height, BoundsSpecified specified )
		{
			// While auto-sizing, any requested width and height are replaced by the preferred
			// size. Location and the specified flags still pass through unchanged.
			if ( this.AutoSize && this.Created )
			{
				Size pref;
				try
				{
					// In height-only mode the cached preferred size is kept unless the width
					// changes, since PreferredSize is recomputed only when the size is marked dirty.
					if ( !this.AutoSizeHeightOnly || width != this.Width )
						this.isPreferredSizeDirty = true;

					// These two fields make RequiredImageAndTextSize measure against the width
					// being requested here instead of the current ClientSize. The finally block
					// clears the flag even if the calculation throws.
					this.inScaleBoundsCore = true;
					this.scaleBoundsWidth = width;
					pref = this.PreferredSize;

				}
				finally
				{
					this.inScaleBoundsCore = false;
				}

				width = pref.Width;
				height = pref.Height;
			}

			base.SetBoundsCore( x, y, width, height, specified );
		}
		#endregion // SetBoundsCore

		#region OnHandleCreated
		/// <summary>
		/// Called after the control's handle has been created
		/// </summary>
		/// <param name="e"></param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated( e );

			// Handle recreation keeps the existing size, so auto-size runs only on the first
			// creation.
			if ( this.AutoSize && !this.RecreatingHandle )
				this.UpdateAutoSize( );
		}
		#endregion //OnHandleCreated

		#region OnTextChanged

		/// <summary>
		/// Invoked when the text property of the control is changed
		/// </summary>
		/// <param name="e"></param>
		protected override void OnTextChanged(EventArgs e)
		{
			// Resizes before the base raises TextChanged, so handlers see the new size.
			this.UpdateAutoSize( );

			base.OnTextChanged( e );
		}
		#endregion OnTextChanged

		#region OnPropertyChanged
		/// <summary>
		///  Called when changes are made to a property of the control
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// Every property change may affect content size, so the size is updated first and the
			// elements are then dirtied before subscribers hear of the change.
			this.UpdateAutoSize( );
			
			this.ControlUIElement.DirtyChildElements( );

			base.OnPropertyChanged( e );
		}
		#endregion OnPropertyChanged

		#region EndUpdate
		/// <summary>
		/// Ends the update and applies any auto size that was postponed while updating.
		/// </summary>
		public override void EndUpdate( )
		{
			// Applies the auto size postponed by UpdateAutoSize before the base ends the update.
			if ( this.isAutoSizePending )
			{
				this.isAutoSizePending = false;
				this.Size = this.PreferredSize;
			}

			base.EndUpdate( );
		}
		#endregion EndUpdate

		#endregion Base Class Overrides

		#region Protected Methods

		#region UpdateAutoSize

		/// <summary>
		/// Updates the control size if the control is a auto size control.
		/// </summary>
		protected void UpdateAutoSize( )
		{
			// We need to invalidate the preferred size
			// when AutoSize is set to true but the control fails the validations
			// below so the PreferredSize is not used.
			// 
			this.isPreferredSizeDirty = true; 
			
			if ( !this.AutoSize 
				|| ! this.Created || this.IsDisposed || this.Disposing )
				return;

			// If the control is in the middle of a BeginUpdate / EndUpdate call, 
			// then only update the size once during the EndUpdate call.
			//
			if ( this.IsUpdating )
			{
				// Defers the resize so that many changes inside BeginUpdate and EndUpdate cause
				// one resize in EndUpdate.
				this.isAutoSizePending = true;
				return;
			}

			this.Size = this.PreferredSize;
		}
		#endregion UpdateAutoSize
		
		#endregion Protected Methods

		#region Internal Methods

		#region GetImageSize
		internal Size GetImageSize( ref AppearanceData appearance )
		{
			// With no image set, the image size is empty no matter what ImageSize says.
			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
				return Size.Empty;

			Size imageSize = this.ImageSize;

			// An empty ImageSize means the image's own size is used. A set image that cannot be
			// resolved through the ImageList counts as having no image.
			if ( imageSize.IsEmpty )
			{
				System.Drawing.Image image = appearance.GetImage( this.ImageList );

				if ( null != image )
					imageSize = image.Size;
				else
					return Size.Empty;
			}

			return imageSize;
		}
		#endregion GetImageSize

		#endregion Internal Methods

		#region Private Methods

		#region CalculateRequiredImageAndTextSize
		/// <summary>
		/// Measures image plus text with padding and no border. When only the height auto-sizes,
		/// the text is wrapped to the width left over inside the given control width, so the width
		/// stays fixed and only the height follows the text.
		/// </summary>
		private Size CalculateRequiredImageAndTextSize( bool autoSizeHeightOnly, int width )
		{
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			this.ResolveAppearance( ref appearance, ref requestedProps );

			System.Drawing.Text.HotkeyPrefix hotkeyPrefix = this.HotkeyStyle;
			Size imageSize = this.GetImageSize( ref appearance );

			// Leave room for the image shadow.
			//
			if ( this.ReserveImageShadowSpace && appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				imageSize.Width += 2;
				imageSize.Height += 2;
			}

			ContentAlignment imageAlignment = AppearanceData.ContentAlignmentFromHVAlign( appearance.ImageHAlign, appearance.ImageVAlign );
			string text = this.Text;
			Size textSize;

			// Empty or null text has nothing to wrap, so it takes the plain measurement even in
			// height-only mode.
			if ( !autoSizeHeightOnly || null == text || text.Length == 0 )
			{
				textSize = ImageAndTextUIElement.CalculateTextSize( text, hotkeyPrefix, false, this, ref appearance );
			}
			else
			{
				// Measure a sample text size to find out how much of the width
				// is taken by the image and the padding.
				//
				int textWidth = this.CalculateWidthAvailable( width );
				// The 100 by 100 sample only isolates the fixed overhead. Total width minus sample
				// text width is the room taken by the image and padding. For example, with a 16
				// pixel image and padding 4 on each side, a sample total of 124 leaves an overhead
				// of 24.
				Size sampleTextSize = new Size( 100, 100 );
				Size sampleSize = ImageAndTextUIElement.CalculateImageAndTextSize( imageSize, sampleTextSize, Size.Empty, Size.Empty, this.Padding, false, UIElementBorderStyle.None, 0, imageAlignment );
				// Subtracts that overhead from the available width. For example, 200 available
				// minus 24 of overhead leaves 176 for the text.
				textWidth -= sampleSize.Width - sampleTextSize.Width;

				// A narrow control can push the result to zero or below. Clamping it to 1 keeps
				// the measuring width positive, which forces one character per line instead of
				// failing.
				if ( textWidth <= 0 )
					textWidth = 1;

				AutoSizeHelper helper = new AutoSizeHelper( textWidth );
				textSize = ImageAndTextUIElement.CalculateTextSize( text, hotkeyPrefix, false, this, ref appearance, new ImageAndTextUIElement.MeasureStringDelegate( helper.MeasureStringHelper ) );
				// Reports the full wrapping width rather than the measured width, so the computed
				// width matches the control width and only the height changes.
				textSize.Width = textWidth;
			}

			return ImageAndTextUIElement.CalculateImageAndTextSize( imageSize, textSize, Size.Empty, Size.Empty, this.Padding, false, UIElementBorderStyle.None, 0, imageAlignment );
		}
		#endregion CalculateRequiredImageAndTextSize

		#endregion Private Methods

		#endregion Methods

		#region AutoSizeHelper Class

		/// <summary>
		/// Its measuring function wraps text at a fixed width, overriding any no-wrap setting in
		/// the format it receives.
		/// </summary>
		private class AutoSizeHelper
		{
			private int textWidth;

			internal AutoSizeHelper( int textWidth )
			{
				this.textWidth = textWidth;
			}

			internal Size MeasureStringHelper( Graphics g, Font f, StringFormat sf, string text )
			{
				// Wrapping must be allowed, or MeasureString with a width limit returns a single
				// line and the height never grows.
				sf.FormatFlags &= ~StringFormatFlags.NoWrap;

				return Size.Ceiling( g.MeasureString( text, f, this.textWidth, sf ) );
			}
		}

		#endregion // AutoSizeHelper Class
	}
	#endregion // AutoSizeControlBase
}
