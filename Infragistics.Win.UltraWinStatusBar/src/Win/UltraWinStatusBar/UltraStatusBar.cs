namespace Infragistics.Win.UltraWinStatusBar
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Drawing.Text;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Security;
	using System.Security.Policy;
	using System.Collections;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinDock;
	using Infragistics.Shared;
	using Infragistics.Win.UltraWinStatusBar;

	/// <summary>
	/// The UltraStatusBar control manages and displays information about the current state of an application.
	/// </summary>
	/// <remarks>
	/// <p>The status bar is divided into panels that can contain icons and text as well as user interface elements such as date/time panels, key state panels and buttons.</p>
	/// </remarks>
	[ToolboxBitmap(typeof(Infragistics.Win.UltraWinStatusBar.UltraStatusBar))]
	[DesignerAttribute(typeof(Infragistics.Win.UltraControlDesigner), typeof(System.ComponentModel.Design.IDesigner))]
	[DefaultProperty("Panels"), DefaultEvent("Click")]
	[ProvideProperty("StatusBarText", typeof(Component))]
    [UltraLicense("UltraStatusBar")]
    [System.ComponentModel.LicenseProvider(typeof(UltraLicenseProvider))]
	public class UltraStatusBar : UltraControlBase,
		IExtenderProvider,
		IUIElementImageAndTextProvider,
		IUIElementProvider,
		IDockingArea,
        IUltraLicensedComponent,
		IStatusBar,
        IImageListProvider
	{
        #region Private Vars

		private StatusBarEventManager				eventManager = null;
		private Infragistics.Shared.UltraLicense	license = null;
		
		private UltraStatusBarUIElement				controlElement = null;

		private	AppearancesCollection				appearances = null;
		private AppearanceHolder					appearanceHolder = null;
		private AppearanceHolder					panelAppearanceHolder = null;

		private	const	UIElementBorderStyle		BorderStyleDefault = UIElementBorderStyle.None;
		internal const	UIElementBorderStyle		BorderStylePanelDefault = UIElementBorderStyle.Solid;
		private	UIElementBorderStyle				borderStyle = UIElementBorderStyle.Default;
		private	UIElementBorderStyle				borderStylePanel = UIElementBorderStyle.Default;

		private	const	ResizeStyle					ResizeStyleDefault = ResizeStyle.Immediate;
		private	ResizeStyle							resizeStyle = ResizeStyle.Immediate;

		private	const	bool						PanelsVisibleDefault = true;
		private	bool								panelsVisible = true;

		private DefaultableBoolean					sizeGripVisible = DefaultableBoolean.Default;

		private	const	UIElementButtonStyle		ButtonStyleDefault = UIElementButtonStyle.WindowsXPCommandButton;
		private	UIElementButtonStyle				buttonStyle = UIElementButtonStyle.Default;

		internal const	PanelStyle					PanelStyleDefault = PanelStyle.Text;

		private	UltraStatusPanelsCollection			panels = null;
		private SubObjectPropChangeEventHandler		subObjectPropChangeHandler = null;
		
		private ImageList							imageList = null;

		private	const	ScaleImage					ScaleImagesDefault = ScaleImage.Always;
		private	ScaleImage							scaleImages = ScaleImage.Always;

		private	const	int							InterPanelSpacingDefault = 2;
		private	int									interPanelSpacing = InterPanelSpacingDefault;

		private	const	bool						ShowToolTipsDefault = true;
		private	const	bool						WrapTextDefault = true;
		private	const	bool						UseMnemonicDefault = true;

		private static	Size						ScaledImageSizeDefault = new Size(16, 16);
		private Size								scaledImageSize = ScaledImageSizeDefault;

		private System.Windows.Forms.ToolTip		toolTip = null;
		private	Infragistics.Win.ToolTip			toolTipEx = null;
		
		private static UIElementMargins				PaddingDefault = new UIElementMargins(2, 1, 2, 2);
		private	UIElementMargins					padding = null;

		private	bool								keyInfoIsAttached = false;
		private	KeyStateChangedEventHandler			keyStateChangedHandler = null;

		private bool								timerIsAttached = false;
		private System.EventHandler					timeElapsedHandler = null;

		private System.EventHandler					extenderMenuSelectHandler = null;
		private System.EventHandler					extenderMouseEnterHandler = null;
		private System.EventHandler					extenderMouseLeaveHandler = null;
		
		private	Microsoft.Win32.UserPreferenceChangedEventHandler
													userPreferenceChangedHandler = null;

		private System.Collections.Hashtable		statusBarTexts = null;

		private bool								showToolTips = true;

		private System.Windows.Forms.Form			parentForm = null;
		private System.EventHandler					mdiChildActivateEventHandler = null;

		private	bool								autoSense = true;
		private	string								internalStatusText = string.Empty;
		private	string								externalStatusText = string.Empty;
		private	string								lastStatusText = null;

		private	bool								wrapText = true;

		private	Color								imageTransparentColor = Color.Transparent;

		private	bool								useMnemonic = true;

		private bool								isDisposing = false;

        #endregion //Private Vars

        #region Private Events
        
		#region EventBeforeAutoSizePanel

		/// <summary>
		/// Each key is a unique static object in the Events list, so handlers for different events
		/// never collide.
		/// </summary>
		private	static readonly object				EventBeforeAutoSizePanel = new object();

		#endregion EventBeforeAutoSizePanel

		#region EventAfterAutoSizePanel

		private	static readonly object				EventAfterAutoSizePanel = new object();

		#endregion EventAfterAutoSizePanel

		#region EventBeforeDisplayCharacterPositionDialog

		private	static readonly object				EventBeforeDisplayCharacterPositionDialog = new object();

		#endregion EventBeforeDisplayCharacterPositionDialog

		#region EventAfterDisplayCharacterPositionDialog

		private	static readonly object				EventAfterDisplayCharacterPositionDialog = new object();

		#endregion EventAfterDisplayCharacterPositionDialog

		#region EventPanelDoubleClick

		private	static readonly object				EventPanelDoubleClick = new object();

		#endregion EventPanelDoubleClick

		#region EventButtonClick

		private	static readonly object				EventButtonClick = new object();

		#endregion EventButtonClick

		#region EventAfterDragResize

		private	static readonly object				EventAfterDragResize = new object();

		#endregion EventAfterDragResize

		#region EventBeforeDragResize
	
		private	static readonly object				EventBeforeDragResize = new object();

		#endregion EventBeforeDragResize

		#region EventBeforeDragSizeGrip

		private	static readonly object				EventBeforeDragSizeGrip = new object();

		#endregion EventBeforeDragSizeGrip

		#region EventPanelClick

		private	static readonly object				EventPanelClick = new object();

		#endregion EventPanelClick

		#endregion //Private Events

        #region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraStatusBar"/> class.
		/// </summary>
		public UltraStatusBar()
		{
			// Validation failing with FileNotFoundException is swallowed and leaves the license
			// null. Other exceptions propagate from the constructor.
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraStatusBar), this) as Infragistics.Shared.UltraLicense;
			}
			catch (FileNotFoundException)
			{
			}

			// Bottom matches the DefaultValue on Dock, so a default bar is not serialized with an
			// explicit Dock.
			this.Dock = DockStyle.Bottom;

			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.ContainerControl, false );
			this.SetStyle( ControlStyles.DoubleBuffer, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.StandardClick, true );
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			this.TabStop = false;

			try
			{
				// Subscribing to SystemEvents requires the window permission. If the assert fails,
				// the bar never hears preference changes.
				System.Security.Permissions.UIPermission perm =new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );
				perm.Assert();

                AttachUserPreferenceListener();
			}
			catch
			{
			}
		}

		#endregion Constructor

        #region IExtenderProvider Members

		/// <summary>
		/// Return true if the given control can be extended.
		/// </summary>
		/// <param name="extendee">Object to check for extendability.</param>
		/// <returns>
		/// <b>True</b> if object can be extended.
		/// </returns>
		bool IExtenderProvider.CanExtend(object extendee)
		{
			if ( extendee is Control )
				return true;

			if ( extendee is MenuItem )
				return true;
			
			return false;
		}

		#endregion //IExtenderProvider Members
		
		#region IUIElementProvider Members

		Border3DSide IUIElementProvider.GetBorderSides(Infragistics.Win.UIElement element)
		{
			return Border3DSide.All;
		}

		UIElementBorderStyle IUIElementProvider.GetBorderStyle(Infragistics.Win.UIElement element)
		{
			return Infragistics.Win.UIElementBorderStyle.None;
		}

		Cursor IUIElementProvider.GetCursor(Infragistics.Win.UIElement element)
		{
			return null;
		}

		void IUIElementProvider.InitElementAppearance(Infragistics.Win.UIElement element, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// Elements inside a panel resolve through the panel chain. All others use the control
			// appearance.
			if (element != null && element.GetAncestor(typeof(PanelUIElement)) != null)
			{
				this.ResolvePanelAppearance(element.GetContext(typeof(UltraStatusPanel)) as UltraStatusPanel, ref appearance, ref requestedProps);
				return;
			}

			this.ResolveAppearance(ref appearance,
								   ref requestedProps);
		}

		#endregion // IUIElementProvider Members

		#region IUIElementImageAndTextProvider Members

        // All of these return false/0/etc. because we handle the ImageSize and resolving
        // of that value before passing it to the element.  Therefore, we don't want any
        // re-scaling/adjustment/etc. to take place
		bool IUIElementImageAndTextProvider.UseTextPlacement(ImageAndTextUIElement element)
		{
			return false;
		}

		bool IUIElementImageAndTextProvider.ReserveShadowSpace(ImageAndTextUIElement element)
		{
			return false;
		}

		bool IUIElementImageAndTextProvider.ShadowImage(ImageAndTextUIElement element)
		{
			return false;
		}

		TextPlacement IUIElementImageAndTextProvider.GetTextPlacement(ImageAndTextUIElement element)
		{
			return TextPlacement.Default;
		}

		Size IUIElementImageAndTextProvider.GetScaledImageSize(ImageAndTextUIElement element)
		{
			return this.ScaledImageSize;
		}

		System.Drawing.Image IUIElementImageAndTextProvider.GetImage(ImageAndTextUIElement element)
		{
			// see if it's the image as part of an mdi child
			MDIButtonUIElement mdiButtonUIElement = element.GetAncestor(typeof(MDIButtonUIElement)) as MDIButtonUIElement;

			// if we found one then return its image, otherwise use the status bar's appearance
			if ( null != mdiButtonUIElement )
				return mdiButtonUIElement.FormImage;
			else
			{
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.Image;

				((IUIElementProvider)this).InitElementAppearance( element, ref appearance, ref requestedProps );

				return appearance.GetImage(this.ImageList);
			}
		}

		Size IUIElementImageAndTextProvider.GetImagePadding(ImageAndTextUIElement element)
		{
			return Size.Empty;
		}

		ScaleImage IUIElementImageAndTextProvider.ScaleImage(ImageAndTextUIElement element)
		{
			return this.ScaleImages;
		}

		void IUIElementImageAndTextProvider.AdjustTextDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect) 
		{
			DependentImageAndTextButtonUIElement buttonUIElement = element.GetAncestor(typeof(DependentImageAndTextButtonUIElement)) as DependentImageAndTextButtonUIElement;

			if ( null != buttonUIElement )
			{
				// The text shifts with the button state, so a pressed button's text appears to
				// move with the face.
				Size textOffset = DrawCache.GetButtonTextOffset( buttonUIElement.ButtonState, buttonUIElement.ButtonStyle, UIElementButtonType.Button );
				displayRect.Offset( textOffset.Width, textOffset.Height );
			}
		}

		void IUIElementImageAndTextProvider.AdjustImageDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect) 
		{
			DependentImageAndTextButtonUIElement buttonUIElement = element.GetAncestor(typeof(DependentImageAndTextButtonUIElement)) as DependentImageAndTextButtonUIElement;

			if ( null != buttonUIElement )
			{
				Size imageOffset = DrawCache.GetButtonImageOffset( buttonUIElement.ButtonState, buttonUIElement.ButtonStyle, UIElementButtonType.Button );
				displayRect.Offset( imageOffset.Width, imageOffset.Height );
			}
		}

		string IUIElementImageAndTextProvider.GetText(ImageAndTextUIElement element)
		{
			if ( element != null )
			{
				// if mdi button then return active form's text
				if ( null != element.GetAncestor(typeof(MDIButtonUIElement)) )
				{
					// An MDI button shows the caption of the form in its context, or an empty
					// string when there is none.
					Form form = element.GetContext( typeof(Form), true ) as Form;

					if ( null != form )
						return form.Text;
					else
						return string.Empty;
				}
				else if ( null != element.GetAncestor(typeof(PanelUIElement)) )
				{
					UltraStatusPanel panel = element.GetContext( typeof(UltraStatusPanel) ) as UltraStatusPanel;

					if ( null != panel )
						return panel.DisplayText;
				}

				return this.Text;
			}

			return string.Empty;
		}

		Size IUIElementImageAndTextProvider.GetTextPadding(ImageAndTextUIElement element)
		{
			return Size.Empty;
		}

		HotkeyPrefix IUIElementImageAndTextProvider.HotkeyPrefix(ImageAndTextUIElement element)
		{
			// Mnemonic underlines show only on Button and StateButton panels, and only while
			// UseMnemonic is on.
			if ( element != null && this.UseMnemonic)
			{
				UltraStatusPanel panel = element.GetContext( typeof(UltraStatusPanel) ) as UltraStatusPanel;

				if ( null != panel )
				{
					PanelStyle style = panel.Style;

					if ( PanelStyle.Button == style || PanelStyle.StateButton == style )
						return System.Drawing.Text.HotkeyPrefix.Show;
				}
			}

			return System.Drawing.Text.HotkeyPrefix.None;
		}

		bool IUIElementImageAndTextProvider.IsMultiLine(ImageAndTextUIElement element)
		{
			return false;
		}

		bool IUIElementImageAndTextProvider.IsVertical(ImageAndTextUIElement element)
		{
			return false;
		}

		bool IUIElementImageAndTextProvider.WrapText(ImageAndTextUIElement element)
		{
			if ( element != null )
			{
				UltraStatusPanel panel = element.GetContext( typeof(UltraStatusPanel) ) as UltraStatusPanel;

				if ( null != panel )
				{
					// A panel's True or False overrides the control setting. Default falls back to
					// the control's WrapText.
					switch ( panel.WrapText )
					{
						case DefaultableBoolean.True:
							return true;

						case DefaultableBoolean.False:
							return false;
					}
				}
			}

			return this.wrapText;
		}

		Size IUIElementImageAndTextProvider.GetPadding(ImageAndTextUIElement element)
		{
			return Size.Empty;
		}

		bool IUIElementImageAndTextProvider.RotateText(ImageAndTextUIElement element)
		{
			return false;
		}

		#endregion // IUIElementImageAndTextProvider

		#region IDockingArea Members

		/// <summary>
		/// Returns the priority level of the docking area. This number is used for 
		/// functions that use priority when operating on multiple docking 
		/// areas.
		/// </summary>
		int IDockingArea.PriorityLevel 
		{ 
			get 
			{
				return DockingAreaManager.PRIORITY_LEVEL_STATUSBAR; 
			}
		}

		#endregion IDockingArea Members

        #region IImageListProvider Members

		System.Windows.Forms.ImageList IImageListProvider.ImageList
		{
			get { return this.ImageList; }
		}
		#endregion //IImageListProvider Members
		
		#region About

		/// <summary>
		/// Displays the About dialog for the control at design time.
		/// </summary>
		[ LocalizedCategory("LC_Design") ]
		[ LocalizedDescription("LD_UltraStatusBar_P_About") ]
		[ ParenthesizePropertyName(true) ]
		[ DesignOnly(true) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public object About
		{
			get { return null; }
		}

		#endregion // About

		#region IUltraLicensedComponent Members

		/// <summary>
		/// Returns an instance of our structure that indicates what features are licensed
		/// </summary>
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return this.license;}
		}

		#endregion //IUltraLicensedComponent Members

        #region IStatusBar Members

		bool IStatusBar.AutoSense
		{
			get { return this.autoSense; }
			set
			{
				this.autoSense = value;
				this.UpdateStatusBarText();
			}
		}

		string IStatusBar.StatusText
		{
			get { return this.externalStatusText; }
			set
			{
				this.externalStatusText = value;
				this.UpdateStatusBarText();
			}
		}

		#endregion //IStatusBar Members

        #region Base Class Overrides

		#region BackColor

		/// <summary>
		/// Not applicable
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never),	Browsable(false) ]
		public override Color BackColor
		{
			get { return base.BackColor;}
			set { base.BackColor = value;}
		}
		#endregion //BackColor

		#region BackgroundImage

		/// <summary>
		/// Not applicable.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never),	Browsable(false) ]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage;}
			set { base.BackgroundImage = value;}
		}

		#endregion // BackgroundImage

		#region Font

		/// <summary>
		/// Not applicable.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never),	Browsable(false) ]

		public override Font Font
		{
			get { return base.Font;}
			set { base.Font = value; }
		}

		#endregion // Font

		#region ForeColor

		/// <summary>
		/// Not applicable
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never),	Browsable(false) ]
		public override Color ForeColor
		{
			get { return base.ForeColor;}
			set { base.ForeColor = value;}
		}

		#endregion // ForeColor

		#region Cursor

		/// <summary>
		/// Not applicable.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never),	Browsable(false) ]
		public override System.Windows.Forms.Cursor Cursor
		{
			get { return base.Cursor; }
			set { base.Cursor = value; }
		}

		#endregion // Cursor

		#region KeyDown, KeyUp, KeyPress Events

		/// <summary>
		/// Occurs when a key is pressed while the UltraStatusBar has focus.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event KeyEventHandler KeyDown
		{
			add
			{
				base.KeyDown += value;
			}
			remove
			{
				base.KeyDown -= value;
			}
		}
        
		/// <summary>
        /// Occurs when a key is released while the UltraStatusBar has focus.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event KeyEventHandler KeyUp
		{
			add
			{
				base.KeyUp += value;
			}
			remove
			{
				base.KeyUp -= value;
			}
		}

		/// <summary>
		/// Occurs when a character, space or backspace is entered while the UltraStatusBar has focus.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public new event KeyPressEventHandler KeyPress
		{
			add
			{
				base.KeyPress += value;
			}
			remove
			{
				base.KeyPress -= value;
			}
		}

		#endregion // KeyDown, KeyUp, KeyPress Events

		#region ControlUIElement

		/// <summary>
		/// Provides access to the root user interface element of the control
		/// </summary>
		/// <value>Returns the Statusbar control's root UI element</value>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			get
			{
				// A disposed element is replaced on access, so callers always get a live element.
				if ( null == this.controlElement || this.controlElement.Disposed )
					this.controlElement = new UltraStatusBarUIElement(this);

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement

		#region DefaultImeMode

		/// <summary>
		/// Returns a value representing the default ime mode of the control
		/// </summary>
		/// <value>Returns <b>ImeMode.Disable</b> by default</value>
		protected override ImeMode DefaultImeMode
		{
			get { return ImeMode.Disable; }
		}

		#endregion // DefaultImeMode

		#region ImeMode

		/// <summary>
		/// Not applicable
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never),	Browsable(false) ]
		public new ImeMode ImeMode
		{
			get { return base.ImeMode; }
			set { base.ImeMode = value; }
		}

		#endregion // ImeMode

		#region TabStop

		/// <summary>
		/// Indicates if the control is a tab stop.
		/// </summary>
		[ DefaultValue(false) ]
		public new bool TabStop
		{
			get { return base.TabStop; }

			set
			{
				base.TabStop = value;
			}
		}

		#endregion // TabStop

		#region DefaultSize (used in the designer)

		/// <summary>
		/// Returns the default size of the UltraStatusBar control
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{ 
			get 
			{ 
				return base.DefaultSize; 
			} 
		}

		#endregion // DefaultSize to be used in the designer

        #endregion //Base Class Overrides	
    
		#region Properties

		#region Public Properties

		#region Appearances

		/// <summary>
		/// Returns the collection of appearances that can be shared by the control and its panels.
		/// </summary>
		[ LocalizedDescription("LD_UltraStatusBar_P_Appearances") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{
					this.appearances = new AppearancesCollection( this );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Appearances"/> collection contains any items.
		/// </summary>
		protected bool ShouldSerializeAppearances()
		{
			return null != this.appearances && this.appearances.Count > 0;
		}

		/// <summary>
		/// Clears the <see cref="Appearances"/> collection.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearances()
		{
			if ( null != this.appearances )
				this.appearances.Clear();
		}

		#endregion // Appearances

		#region Appearance

		/// <summary>
		/// Gets/sets the appearance of the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraStatusBar_P_Appearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is re-pointed at the appearances collection on every read, so an
				// appearance stored by index resolves against the current collection.
				this.appearanceHolder.Collection = this.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The setter still runs for an equal value when no appearance exists yet, so the
				// holder gets created and linked.
				if ( null == this.appearanceHolder || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.Appearances;
					this.appearanceHolder.Appearance = value;

					this.ControlUIElement.Invalidate();

					this.NotifyPropChange( StatusBarPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether an appearance has been created for the control.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the <see cref="Appearance"/> needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> property.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.ControlUIElement.DirtyChildElements();
				this.NotifyPropChange( StatusBarPropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region PanelAppearance

		/// <summary>
		/// Gets/sets the default appearance of the panels.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraStatusBar_P_PanelAppearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase PanelAppearance
		{
			get
			{
				if ( null == this.panelAppearanceHolder )
				{
					this.panelAppearanceHolder = new AppearanceHolder();
					this.panelAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.panelAppearanceHolder.Collection = this.Appearances;

				return this.panelAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.panelAppearanceHolder || !this.panelAppearanceHolder.HasAppearance || value != this.panelAppearanceHolder.Appearance )
				{
					if ( null == this.panelAppearanceHolder )
					{
						this.panelAppearanceHolder = new AppearanceHolder();
						this.panelAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.panelAppearanceHolder.Collection = this.Appearances;
					this.panelAppearanceHolder.Appearance = value;

					this.ControlUIElement.Invalidate();

					this.NotifyPropChange( StatusBarPropertyIds.PanelAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether a panel appearance has been created.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasPanelAppearance
		{
			get { return null != this.panelAppearanceHolder && this.panelAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the <see cref="PanelAppearance"/> needs to be serialized.
		/// </summary>
		protected bool ShouldSerializePanelAppearance()
		{
			return this.HasPanelAppearance && this.panelAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="PanelAppearance"/> property.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetPanelAppearance()
		{
			if ( this.HasPanelAppearance )
			{
				this.panelAppearanceHolder.Reset();
				this.ControlUIElement.DirtyChildElements();
				this.NotifyPropChange( StatusBarPropertyIds.PanelAppearance );
			}
		}

		#endregion // PanelAppearance

		#region ResizeStyle

		/// <summary>
		/// Determines how the panels are redrawn while being resized.
		/// </summary>
		[ LocalizedDescription("LD_UltraStatusBar_P_ResizeStyle") ]
		[ DefaultValue(ResizeStyle.Immediate) ]
		[ LocalizedCategory("LC_Behavior") ]
		public ResizeStyle ResizeStyle
		{
			get { return this.resizeStyle; }
			set
			{
				if ( this.resizeStyle == value )
					return;

				if ( !Enum.IsDefined( typeof(ResizeStyle), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(ResizeStyle) );

				this.resizeStyle = value;
				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( StatusBarPropertyIds.ResizeStyle );
			}
		}

		#endregion // ResizeStyle

		#region BorderStyle

		/// <summary>
		/// Gets/sets the border style of the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraStatusBar_P_BorderStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(UIElementBorderStyle.Default) ]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( this.borderStyle == value )
					return;

				if ( !Enum.IsDefined( typeof(UIElementBorderStyle), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(UIElementBorderStyle) );

				this.borderStyle = value;
				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( StatusBarPropertyIds.BorderStyle );
			}
		}

		/// <summary>
		/// Returns the border style that is used by the control.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				UIElementBorderStyle style = this.borderStyle;

				if ( style == UIElementBorderStyle.Default )
					style = BorderStyleDefault;

				return DrawUtility.AdjustBorderStyle( style, this.ControlUIElement );
			}
		}

		#endregion // BorderStyle

		#region BorderStylePanel

		/// <summary>
		/// Gets/sets the default border style of the panels.
		/// </summary>
		[ DefaultValue(UIElementBorderStyle.Default) ]
		[ LocalizedDescription("LD_UltraStatusBar_P_BorderStylePanel") ]
		[ LocalizedCategory("LC_Appearance") ]
		public UIElementBorderStyle BorderStylePanel
		{
			get { return this.borderStylePanel; }
			set
			{
				if ( this.borderStylePanel == value )
					return;

				if ( !Enum.IsDefined( typeof(UIElementBorderStyle), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(UIElementBorderStyle) );

				this.borderStylePanel = value;
				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( StatusBarPropertyIds.BorderStylePanel );
			}
		}

		#endregion // BorderStylePanel

		#region PanelsVisible

		/// <summary>
		/// Determines whether the panels are displayed.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(true) ]
		[ LocalizedDescription("LD_UltraStatusBar_P_PanelsVisible") ]
		public bool PanelsVisible
		{
			get { return this.panelsVisible; }
			set
			{
				if ( this.panelsVisible == value )
					return;

				// The resolved state is captured first, so layout is dirtied only when the visible
				// result actually changes.
				bool wasVisible = this.PanelsVisibleResolved;

				this.panelsVisible = value;

				if ( this.PanelsVisible != wasVisible )
					this.ControlUIElement.DirtyChildElements();

				// The subscriptions depend on the resolved panel visibility, so they are
				// re-evaluated on every change.
				this.ManageKeyInfo();
				this.ManageTimer();

				this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder );

				this.NotifyPropChange( StatusBarPropertyIds.PanelsVisible );
			}
		}

		/// <summary>
		/// Returns true if the panels are visible and at least one panel is visible.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		public bool PanelsVisibleResolved
		{
			get
			{
				// This is false when there are no panels or all are hidden. In that case the
				// control Text is drawn instead.
				if ( !this.panelsVisible )
					return false;

				if ( null == this.panels )
					return false;

				foreach ( UltraStatusPanel panel in this.panels )
				{
					if ( panel.Visible )
						return true;
				}

				return false;
			}
		}

		#endregion // PanelsVisible

		#region SizeGripVisible

		/// <summary>
		/// Determines whether the size grip is displayed.
		/// </summary>
		[ LocalizedDescription("LD_UltraStatusBar_P_SizeGripVisible") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(DefaultableBoolean.Default) ]
		public DefaultableBoolean SizeGripVisible
		{
			get { return this.sizeGripVisible; }
			set
			{
				if ( this.sizeGripVisible == value )
					return;

				if ( !Enum.IsDefined( typeof(DefaultableBoolean), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(DefaultableBoolean) );

				this.sizeGripVisible = value;
				this.ControlUIElement.DirtyChildElements();

				this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder );

				this.NotifyPropChange( StatusBarPropertyIds.SizeGripVisible );
			}
		}

		/// <summary>
		/// Returns whether the size grip is displayed. By default it is shown when the control can resize its container form.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		public DefaultableBoolean SizeGripVisibleResolved
		{
			get
			{
				// An explicit True or False always wins. Only Default falls through to the
				// container test, which is evaluated again on every read.
				if ( this.sizeGripVisible != DefaultableBoolean.Default )
					return this.sizeGripVisible;

				if ( this.IsResizableFormContainer() )
					return DefaultableBoolean.True;

				return DefaultableBoolean.False;
			}
		}

		#endregion // SizeGripVisible

		#region ButtonStyle

		/// <summary>
		/// Gets/sets the style of the button panels.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(UIElementButtonStyle.Default) ]
		[ LocalizedDescription("LD_UltraStatusBar_P_ButtonStyle") ]
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set
			{
				if ( this.buttonStyle == value )
					return;

				if ( !Enum.IsDefined( typeof(UIElementButtonStyle), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(UIElementButtonStyle) );

				this.buttonStyle = value;
				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( StatusBarPropertyIds.ButtonStyle );
			}
		}

		/// <summary>
		/// Returns the button style that is used by the button panels.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				UIElementButtonStyle style = this.buttonStyle;

				if ( style == UIElementButtonStyle.Default )
					style = ButtonStyleDefault;

				return DrawUtility.AdjustedButtonStyle( style, this.ControlUIElement );
			}
		}

		#endregion // ButtonStyle

		#region Panels

		/// <summary>
		/// Returns the collection of panels displayed in the control.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraStatusBar_P_Panels") ]
		public UltraStatusPanelsCollection Panels
		{
			get
			{
				if ( null == this.panels )
				{
					this.panels = new UltraStatusPanelsCollection( this );
					this.panels.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.panels;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Panels"/> collection contains any items.
		/// </summary>
		protected bool ShouldSerializePanels()
		{
			return null != this.panels && this.panels.Count > 0;
		}

		/// <summary>
		/// Clears the <see cref="Panels"/> collection.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetPanels()
		{
			if ( null == this.panels )
				return;

			this.panels.Clear();
			this.ControlUIElement.DirtyChildElements();

			this.NotifyPropChange( StatusBarPropertyIds.Panels );
		}

		#endregion // Panels

		#region Text

		/// <summary>
		/// Gets/sets the text displayed when no panels are visible.
		/// </summary>
		[ LocalizedDescription("LD_UltraStatusBar_P_Text") ]
		[ LocalizedCategory("LC_Appearance") ]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				if ( value == base.Text )
					return;

				base.Text = value;

				// The control Text is drawn only when no panel is visible, so otherwise a change
				// needs no repaint.
				if ( !this.PanelsVisibleResolved )
					this.ControlUIElement.Invalidate();

				this.NotifyPropChange( StatusBarPropertyIds.Text );
			}
		}

		#endregion // Text

		#region UIElement

		/// <summary>
		/// Returns the main user interface element of the control.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		public UltraStatusBarUIElement UIElement
		{
			get { return this.ControlUIElement as UltraStatusBarUIElement; }
		}

		#endregion // UIElement

		#region Dock

		/// <summary>
		/// Gets/sets the edge of the container the control is docked to.
		/// </summary>
		[ LocalizedCategory("LC_Layout") ]
		[ LocalizedDescription("LD_UltraStatusBar_P_Dock") ]
		[ DefaultValue(DockStyle.Bottom) ]
		public override DockStyle Dock
		{
			get { return base.Dock; }
			set { base.Dock = value; }
		}

		#endregion // Dock

		#region ImageList

		/// <summary>
		/// Gets/sets the image list that provides the images of the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraStatusBar_P_ImageList") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(null) ]
		public System.Windows.Forms.ImageList ImageList
		{
			get { return this.imageList; }
			set
			{
				if ( this.imageList == value )
					return;

				this.imageList = value;
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( StatusBarPropertyIds.ImageList );
			}
		}

		#endregion // ImageList

		#region ScaleImages

		/// <summary>
		/// Determines when images are scaled to the <see cref="ScaledImageSize"/>.
		/// </summary>
		[ LocalizedDescription("LD_UltraStatusBar_P_ScaleImages") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(ScaleImage.Always) ]
		public ScaleImage ScaleImages
		{
			get { return this.scaleImages; }
			set
			{
				if ( this.scaleImages == value )
					return;

				if ( !Enum.IsDefined( typeof(ScaleImage), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(ScaleImage) );

				this.scaleImages = value;
				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( StatusBarPropertyIds.ScaleImages );
			}
		}

		#endregion // ScaleImages

		#region InterPanelSpacing

		/// <summary>
		/// Gets/sets the spacing between the panels.
		/// </summary>
		[ DefaultValue(2) ]
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraStatusBar_P_InterPanelSpacing") ]
		public int InterPanelSpacing
		{
			get { return this.interPanelSpacing; }
			set
			{
				if ( this.interPanelSpacing == value )
					return;

				// Zero is allowed and places panels edge to edge. Only negative values are
				// rejected.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_24") );

				this.interPanelSpacing = value;
				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( StatusBarPropertyIds.InterPanelSpacing );
			}
		}

		#endregion // InterPanelSpacing

		#region ScaledImageSize

		/// <summary>
		/// Gets/sets the size to which images are scaled.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraStatusBar_P_ScaledImageSize") ]
		public Size ScaledImageSize
		{
			get { return this.scaledImageSize; }
			set
			{
				if ( this.scaledImageSize == value )
					return;

				// A zero width or height is accepted. Only negative dimensions throw.
				if ( value.Width < 0 || value.Height < 0 )
					throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_25") );

				this.scaledImageSize = value;
				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( StatusBarPropertyIds.ScaledImageSize );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ScaledImageSize"/> differs from its default value.
		/// </summary>
		protected bool ShouldSerializeScaledImageSize()
		{
			return this.scaledImageSize != ScaledImageSizeDefault;
		}

		/// <summary>
		/// Resets the <see cref="ScaledImageSize"/> to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetScaledImageSize()
		{
			this.ScaledImageSize = ScaledImageSizeDefault;
		}

		#endregion // ScaledImageSize

		#region Padding

		/// <summary>
		/// Gets/sets the padding around the panels.
		/// </summary>
		[ LocalizedDescription("LD_UltraStatusBar_P_Padding") ]
		[ LocalizedCategory("LC_Appearance") ]
		public UIElementMargins Padding
		{
			get
			{
				if ( null == this.padding )
				{
					// A clone is used so edits through Padding never change the shared static
					// default.
					this.padding = (UIElementMargins)PaddingDefault.Clone();
					this.padding.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.padding;
			}
			set
			{
				// An equal value, or null replacing null, changes nothing. Otherwise the change
				// handler moves from the old margins object to the new one, so edits to a
				// discarded object are ignored.
				if ( ( null != this.padding && this.padding.Equals( value ) ) || ( null == this.padding && null == value ) )
					return;

				if ( null != this.padding )
					this.padding.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.padding = value;

				if ( null != this.padding )
					this.padding.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( StatusBarPropertyIds.Padding );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Padding"/> needs to be serialized.
		/// </summary>
		protected bool ShouldSerializePadding()
		{
			if ( null == this.padding )
				return true;

			return !this.padding.Equals( PaddingDefault );
		}

		/// <summary>
		/// Resets the <see cref="Padding"/> to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetPadding()
		{
			// A fresh clone again keeps the static default from being aliased.
			this.Padding = (UIElementMargins)PaddingDefault.Clone();
		}

		#endregion // Padding

		#endregion // Public Properties

		#region Protected Properties

		#region ToolTip

		/// <summary>
		/// Returns the tooltip used by the control.
		/// </summary>
		[ Obsolete("The 'ToolTip' property is no longer being used since the .Net ToolTip class may cause an inactive form to be brought to the front. An instance of the 'Infragistics.Win.ToolTip' class should be used instead.") ]
		protected System.Windows.Forms.ToolTip ToolTip
		{
			get
			{
				if ( null == this.toolTip )
					this.toolTip = new System.Windows.Forms.ToolTip();

				// These settings are reapplied on every read, so changes made through the returned
				// object do not persist.
				this.toolTip.AutomaticDelay = 0;
				this.toolTip.ShowAlways = true;

				return this.toolTip;
			}
		}

		#endregion // ToolTip

		#endregion // Protected Properties

		#region Private Properties

		#region ToolTipEx

		private Infragistics.Win.ToolTip ToolTipEx
		{
			get
			{
				if ( null == this.toolTipEx )
					this.toolTipEx = new Infragistics.Win.ToolTip( this );

				// A zero initial delay is forced on every read.
				this.toolTipEx.InitialDelay = 0;

				return this.toolTipEx;
			}
		}

		#endregion // ToolTipEx

		#region SubObjectPropChangeHandler

		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion // SubObjectPropChangeHandler

		#region TimeElapsedHandler

		private EventHandler TimeElapsedHandler
		{
			get
			{
				if ( null == this.timeElapsedHandler )
					this.timeElapsedHandler = new EventHandler( this.OnTimeElapsed );

				return this.timeElapsedHandler;
			}
		}
		#endregion // TimeElapsedHandler

		#region KeyStateChangedHandler

		private KeyStateChangedEventHandler KeyStateChangedHandler
		{
			get
			{
				if ( null == this.keyStateChangedHandler )
					this.keyStateChangedHandler = new KeyStateChangedEventHandler( this.OnKeyStateChanged );

				return this.keyStateChangedHandler;
			}
		}
		#endregion // KeyStateChangedHandler

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get { return base.DesignMode; }
		}

		#endregion // IsDesignMode

		#region StatusBarTexts

		private System.Collections.Hashtable StatusBarTexts
		{
			get
			{
				if ( null == this.statusBarTexts )
					this.statusBarTexts = new System.Collections.Hashtable(10);

				return this.statusBarTexts;
			}
		}
		#endregion // StatusBarTexts
		
		#region ExtenderMenuSelectHandler

		private System.EventHandler ExtenderMenuSelectHandler
		{
			get
			{
				if ( null == this.extenderMenuSelectHandler )
					this.extenderMenuSelectHandler =
						new System.EventHandler( this.OnExtenderMenuSelect );

				return this.extenderMenuSelectHandler;
			}
		}
		#endregion // ExtenderMenuSelectHandler

		#region ExtenderMouseEnterHandler

		private System.EventHandler ExtenderMouseEnterHandler
		{
			get
			{
				if ( null == this.extenderMouseEnterHandler )
					this.extenderMouseEnterHandler =
						new System.EventHandler( this.OnExtenderMouseEnter );

				return this.extenderMouseEnterHandler;
			}
		}
		#endregion // ExtenderMouseEnterHandler

		#region ExtenderMouseLeaveHandler

		private System.EventHandler ExtenderMouseLeaveHandler
		{
			get
			{
				if ( null == this.extenderMouseLeaveHandler )
					this.extenderMouseLeaveHandler =
						new System.EventHandler( this.OnExtenderMouseLeave );

				return this.extenderMouseLeaveHandler;
			}
		}
		#endregion // ExtenderMouseLeaveHandler

		#region UserPreferenceChangedHandler

		private Microsoft.Win32.UserPreferenceChangedEventHandler UserPreferenceChangedHandler
		{
			get
			{
				if ( null == this.userPreferenceChangedHandler )
					this.userPreferenceChangedHandler =
							new Microsoft.Win32.UserPreferenceChangedEventHandler( this.OnUserPreferenceChanged );

				return this.userPreferenceChangedHandler;
			}
		}
		#endregion // UserPreferenceChangedHandler

		#region ShowToolTips



		/// <summary>
        /// Indicates whether a ToolTip will be displayed when the mouse hovers over a panel in the UltraStatusBar (Default = true).
		/// </summary>
		/// <remarks>
        /// <p class="body">Sets or gets whether the panels in the bar will display Tooltips when the mouse hovers over them.  To set Tooltip text, set the <see cref="UltraStatusPanel.ToolTipText"/> property of a panel.</p>
		/// </remarks>
		/// <see cref="UltraStatusPanel.ToolTipText"/>
		[ LocalizedDescription("LD_UltraStatusBar_P_ShowToolTips")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue(true) ]
		public bool ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}

			set
			{
				if ( this.showToolTips != value )
				{
					this.showToolTips = value;

					if ( value == false )
						this.HidePanelToolTip();

					this.NotifyPropChange( StatusBarPropertyIds.ShowToolTips );
				}
			}
		}

		#endregion // ShowToolTips

		#region ParentForm

		/// <summary>
		/// Reads hook the form lazily. While no form is found, every read calls HookForm again.
		/// </summary>
		internal System.Windows.Forms.Form ParentForm
		{
			get
			{
				if ( null == this.parentForm )
					this.HookForm();

				return this.parentForm;
			}
		}
		#endregion // ParentForm

		#region MDIChildActivateHandler

		private System.EventHandler MDIChildActivateHandler
		{
			get
			{
				if ( null == this.mdiChildActivateEventHandler )
					this.mdiChildActivateEventHandler = new EventHandler( this.OnMDIChildActivate );

				return this.mdiChildActivateEventHandler;
			}
		}
		#endregion // MDIChildActivateHandler

		#region EventManager

		/// <summary>
		/// Exposes the <see cref="StatusBarEventManager"/> instance that is providing event 
		/// support for the control.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public StatusBarEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new StatusBarEventManager( this );

				return this.eventManager;
			}
		}

		#endregion // EventManager

		#region WrapText

		/// <summary>
        /// Determines if text in the UltraStatusBar wraps (Default =  true).
		/// </summary>
		/// <remarks>
        /// <p class="body">Indicates whether text in a Panel of an UltraStatusBar wraps when the text is not fully visible within the panel.  This property can be overridden at the <see cref="UltraStatusPanel"/> level.</p>
		/// </remarks>
		/// <seealso cref="UltraStatusPanel.WrapText"/>
		[ LocalizedDescription("LD_UltraStatusBar_P_WrapText") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(true) ]
		public bool WrapText
		{
			get
			{
				return this.wrapText;
			}

			set
			{
				if ( this.wrapText != value )
				{
					this.wrapText = value;
					this.Invalidate();

					this.NotifyPropChange( StatusBarPropertyIds.WrapText );
				}
			}
		}

		#endregion // WrapText

		#region ImageTransparentColor

		/// <summary>
        /// Gets/sets the color within the image that will be drawn as transparent (Default = Color.Transparent).
		/// </summary>
		/// <remarks>
        /// <p class="body">Specifies the color within an image that will be treated as transparent.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_UltraStatusBar_P_ImageTransparentColor") ]
		public	Color	ImageTransparentColor
		{
			get
			{
				return this.imageTransparentColor;
			}
			set
			{
				if ( this.imageTransparentColor != value )
				{
					this.imageTransparentColor = value;
					this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( StatusBarPropertyIds.ImageTransparentColor );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ImageTransparentColor"/> differs from its default value.
		/// </summary>
		protected	bool	ShouldSerializeImageTransparentColor()
		{
			return this.ImageTransparentColor != Color.Transparent;
		}

		/// <summary>
		/// Resets the <see cref="ImageTransparentColor"/> value back to its default value.
		/// </summary>
		public	void	ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
		}

		#endregion // ImageTransparentColor 

		#region UseMnemonic

		/// <summary>
        /// Indicates whether mnemonic sequences are converted into display strings (Default = true).
		/// </summary>
		/// <remarks>
        /// <p class="body">When this property is set to True, mnemonic sequences are converted into display strings.  Otherwise they are ignored.  An example of a mnemonic sequence would be &amp;Caption in which case 'C' would be a hotkey indicator.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraStatusBar_P_UseMnemonic") ]
		[ DefaultValue(true) ]
		public	bool	UseMnemonic
		{
			get { return this.useMnemonic; }
			set
			{	
				if ( this.useMnemonic != value )
				{
					this.useMnemonic = value;
					this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( StatusBarPropertyIds.UseMnemonic );
				}
			}
		}
		#endregion //UseMnemonic

		#region IsDisposing

		private bool IsDisposing
		{ 
			get { return this.isDisposing; }
		}

		#endregion // IsDisposing

		#endregion Private Properties

		#region Internal Properties

		/// <summary>
		/// Returns null, not an empty collection, when no text was ever registered.
		/// </summary>
		internal System.Collections.ICollection GetStatusBarTexts()
		{
			return null == this.statusBarTexts ? null : this.statusBarTexts.Values;
		}

		#endregion // Internal Properties

		#endregion // Properties

		#region Protected Methods
        
		
		#region Dispose

		/// <summary>
		/// Releases resources used by this instance; if called with 
		/// disposing set to true, also releases unmanaged resources 
		/// such as window handles. 
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Set before ManageTimer and ManageKeyInfo run, so both see IsDisposing and detach
				// from their static events.
				this.isDisposing = true;

				// call dispose on the main ui element
				this.ControlUIElement.Dispose();
				this.controlElement = null;

				if ( this.HasAppearance )
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder = null;
				}

				if ( this.HasPanelAppearance )
				{
					this.panelAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.panelAppearanceHolder = null;
				}

				if ( null != this.toolTip )
				{
					this.toolTip.Dispose();
					this.toolTip = null;
				}

				if ( null != this.toolTipEx )
				{
					this.toolTipEx.Hide();
					this.toolTipEx.Dispose();
					this.toolTipEx = null;
				}

				// Static timer and key-state subscriptions must be removed, or they would keep the
				// disposed control alive and keep calling it.
				this.ManageTimer();
				this.ManageKeyInfo();
                
				// SystemEvents is static too. Detaching needs the window permission assert, and a
				// failure is swallowed.
				try
				{
					System.Security.Permissions.UIPermission perm =new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );
					perm.Assert();

					this.DetachUserPreferenceListener();
				}
				catch
				{
				}

				// Every hooked menu item and control is unhooked before the table is dropped, so
				// their events no longer reach this control.
				if ( null != this.statusBarTexts )
				{
					ICollection keys =  this.StatusBarTexts.Keys;

					foreach ( object obj in keys )
					{
						this.UnhookExtenderComponent( obj as Component );
					}

					this.statusBarTexts.Clear();
					this.statusBarTexts = null;
				}

				// Panels and the collection are checked for prior disposal because disposal can be
				// reached more than once.
				if ( null != this.panels )
				{
					foreach ( UltraStatusPanel panel in this.panels )
					{
						if (!panel.Disposed)
							panel.Dispose();
					}

					if (!this.panels.Disposed)
						this.panels.Dispose();
				}

				// unhook from the form
				this.UnhookForm();
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region IsPointDesignTimeActive (also used in the designer)

		/// <summary>
		/// Determines whether or not the mouse operations at the 
		/// specified position (in control coordinates) are triggered 
		/// in designmode.
		/// </summary>
		/// <param name="pt">Point to hit test</param>
		/// <returns>True if the mouse operations at the specified point activate the designer, 
		/// false if they are ignored.</returns>
		protected override bool IsPointDesignTimeActive( System.Drawing.Point pt )
		{
			Infragistics.Win.UIElement element = this.ControlUIElement.ElementFromPoint( pt, false );
			
			if ( null != element && element.PointInAdjustableArea( pt ) )
				return true;

			return base.IsPointDesignTimeActive(pt);
		}
		#endregion // IsPointDesignTimeActive (also used in the designer)
        
		#region DisplayPanelToolTip

		/// <summary>
		/// Displays the tooltip of the specified panel.
		/// </summary>
		protected internal void DisplayPanelToolTip( UltraStatusPanel panel )
		{
			// No tooltip is shown at design time, for empty tooltip text, or when ShowToolTips is
			// off.
			if ( this.DesignMode == true )
				return;

			if ( panel.ToolTipText == null || panel.ToolTipText.Length == 0 || this.showToolTips == false )
				return;

			this.ToolTipEx.ToolTipText = panel.ToolTipText;
			this.ToolTipEx.Show(false);
			
		}
		#endregion // DisplayPanelToolTip

		#region HidePanelToolTip

		/// <summary>
		/// Hides the tooltip of the panels.
		/// </summary>
		protected internal void HidePanelToolTip()
		{
			if ( this.DesignMode == true )
				return;

			// The legacy tooltip is disposed, not just hidden. The obsolete property creates a new
			// one if it is read again.
			if ( null != this.toolTip )
			{
				this.toolTip.RemoveAll();
				this.toolTip.Dispose();
				this.toolTip = null;
			}

			if ( null != this.toolTipEx )
				this.ToolTipEx.Hide();
		}
		#endregion // HidePanelToolTip

		#region DisplayMDIPanelToolTip

		/// <summary>
		/// Displays the tooltip of an mdi panel.
		/// </summary>
		protected internal void DisplayMDIPanelToolTip( UltraStatusPanel panel, string text )
		{
			if ( this.DesignMode == true )
				return;

			if ( text == null || text.Length == 0 || this.showToolTips == false )
				return;

			this.ToolTipEx.ToolTipText = text;
			this.ToolTipEx.Show(false);
			
		}
		#endregion // DisplayMDIPanelToolTip

		#region OnDockChanged

		/// <summary>
		/// Raises the DockChanged event.
		/// </summary>
		protected override void OnDockChanged( System.EventArgs e )
		{
			// force a redraw of the size grip
			if ( SizeGripVisible == DefaultableBoolean.Default )
				this.ControlUIElement.DirtyChildElements();

			base.OnDockChanged (e);
		}

		#endregion // OnDockChanged

		#region OnLocationChanged

		/// <summary>
		/// Raises the LocationChanged event.
		/// </summary>
		protected override void OnLocationChanged(EventArgs e)
		{
			// force a redraw of the size grip
			if ( SizeGripVisible == DefaultableBoolean.Default )
				this.ControlUIElement.DirtyChildElements();

			base.OnLocationChanged (e);
		}

		#endregion // OnLocationChanged

		#region OnMDIChildActivate

		private void OnMDIChildActivate(object sender, EventArgs e)
		{
			// The panels may already be disposed while the form still raises MdiChildActivate
			// during teardown.
			if ( null == this.panels || this.panels.Disposed )
				return;

			// see if there are any mdilist panels
			bool hasMDIList = false;
			// Only a visible MDIList panel needs a relayout when the active child changes.
			foreach ( UltraStatusPanel panel in this.panels )
			{
				if ( panel.Style == PanelStyle.MDIList && panel.Visible == true )
					hasMDIList = true;
			}

			// if so then invalidate the UI
			if ( hasMDIList && false == this.ControlUIElement.IsDrawing )
				this.ControlUIElement.DirtyChildElements();
		}
		#endregion // OnMDIChildActivate

		#region HookForm

		private void HookForm()
		{
			// Unhooking first keeps the handler from being attached twice when the parent or
			// handle changes repeatedly.
			this.UnhookForm();

			// No new subscription is made while the control is being disposed. UnhookForm above
			// has already cleared any old one.
			if ( base.Disposing )
				return;

			try
			{
				System.Security.Permissions.UIPermission perm =new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );
				perm.Assert();

				// FindForm can return null, for example before the control is parented. In that
				// case nothing is hooked and parentForm stays null.
				this.GetParentForm( );

				
				if ( null != this.parentForm )
					this.parentForm.MdiChildActivate += this.MDIChildActivateHandler;

				// The assert is revoked as soon as the form is hooked, so it covers only the
				// FindForm call and the subscription.
				System.Security.CodeAccessPermission.RevertAssert();
			}
			catch
			{
			}
		}

		#endregion // HookForm

		#region GetParentForm

		private void GetParentForm( )
		{
			this.parentForm = this.FindForm( );
		}
		#endregion // GetParentForm

		#region UnhookForm

		private void UnhookForm()
		{
			if ( null == this.parentForm )
				return;

			try
			{
				System.Security.Permissions.UIPermission perm =new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );
				perm.Assert();

				this.parentForm.MdiChildActivate -= this.MDIChildActivateHandler;

				System.Security.CodeAccessPermission.RevertAssert();
			}
			catch
			{
			}

			// parentForm is cleared even if detaching threw, so the next HookForm starts clean.
			this.parentForm = null;
		}
		#endregion // UnhookForm

		#region OnParentChanged

		/// <summary>
		/// Raises the ParentChanged event.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged( e );
			// The base runs first so Parent is already updated when the form is looked up again.
			this.HookForm();
		}

		#endregion // OnParentChanged
		
		#region GetContainer

		internal System.Windows.Forms.Control GetContainer()
		{
			try
			{
				System.Security.Permissions.UIPermission perm =new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );
				perm.Assert();

				return this.Parent;
			}
			catch
			{
				return null;
			}
		}

		#endregion // GetContainer

		#region IsResizableFormContainer

		/// <summary>
		/// The default grip is shown only when the bar can resize its container and that container
		/// is itself a Form.
		/// </summary>
		private bool IsResizableFormContainer()
		{
			if ( this.CanResizeContainer() )
			{
				System.Windows.Forms.Control container = this.GetContainer();
				return container is System.Windows.Forms.Form;
			}

			return false;
		}

		#endregion // IsResizableFormContainer

		#region CanResizeContainer

		/// <summary>
		/// Returns true only when the container exists, the bar sits in its bottom-right corner
		/// and, if the container is a Form, that form is in the Normal state with a sizable border.
		/// For a container that is not a Form, the corner test is the only condition.
		/// </summary>
		internal bool CanResizeContainer()
		{
			System.Windows.Forms.Control container = this.GetContainer();

			if ( null == container )
			{
				return false;
			}

			System.Drawing.Rectangle clientRect = container.ClientRectangle;
			System.Drawing.Rectangle boundsRect = this.Bounds;

			// The size grip is offered only when the bar's bottom-right corner lies exactly on the
			// container's client corner. For a 400x300 client area, Bounds.Right must be 400 and
			// Bounds.Bottom must be 300. A bar that is inset, or docked anywhere but the
			// bottom-right, fails this check.
			if (  boundsRect.Bottom != clientRect.Height ||
				boundsRect.Right != clientRect.Width )
				return false;


			if ( container is System.Windows.Forms.Form )
			{
				System.Windows.Forms.Form form = (System.Windows.Forms.Form)container;

				// A maximized or minimized form cannot be dragged to a new size, so the grip is
				// not offered.
				if ( form.WindowState != System.Windows.Forms.FormWindowState.Normal )
					return false;

				// Only Sizable and SizableToolWindow borders let the user resize. Every other
				// border style disables the grip.
				switch ( form.FormBorderStyle )
				{
					case System.Windows.Forms.FormBorderStyle.Sizable:
					case System.Windows.Forms.FormBorderStyle.SizableToolWindow:
						break;

					default:
						return false;
				}
			}

			return true;
		}

		#endregion // CanResizeContainer

		#region ReparentControl

		internal void ReparentControl( System.Windows.Forms.Control control, System.Windows.Forms.Control newParent )
		{
			// A null control is ignored. Any failure during reparenting is swallowed and leaves
			// the control wherever it got to.
			if ( control == null ) return;

			try
			{
				System.Security.Permissions.UIPermission perm = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.SafeTopLevelWindows );
				perm.Assert();

				System.Windows.Forms.Control oldParent = control.Parent;

				// Reparenting to the same parent does nothing, which avoids needless remove and
				// add work.
				if ( oldParent == newParent ) return;

				if ( null != oldParent )
				{
					// The ActiveControl of the form needs to be maintained.
					// Since the control is going to be removed from its Parent, be sure that
					// we give the form a new ActiveControl first - the control's old parent, 
					// in this case. 
					System.Windows.Forms.Form form = oldParent.FindForm();
					// The form's ActiveControl is moved off the control, or off anything inside
					// it, before removal. Otherwise the form would keep pointing at a control no
					// longer in its tree.
					if(form!=null)
						if(form.ActiveControl==control || control.Contains(form.ActiveControl))
							form.ActiveControl = control.Parent;

					oldParent.Controls.Remove( control );
				}

				if ( null != newParent )
				{
					// Layout is suspended on both the new parent and its form while the control is
					// added. Resuming with false skips an immediate layout pass.
					newParent.SuspendLayout();

					System.Windows.Forms.Form form = newParent.FindForm();
					if ( null != form )
						form.SuspendLayout();

					// Docking is cleared before adding, so the control keeps its own bounds inside
					// the new parent.
					control.Dock = DockStyle.None;
					newParent.Controls.AddRange( new System.Windows.Forms.Control[] { control } );
					control.Parent = newParent;

					if ( null != form )
					{
						newParent.ResumeLayout( false );
						form.ResumeLayout( false );

						form.Activate( );
					}
					else
					{
						newParent.ResumeLayout( false );
					}
				}
				else
				{
					// With no new parent, the control is placed under the status bar's own parent.
					control.Parent = this.Parent;
				}
			}
			catch
			{
			}
		}

		#endregion // ReparentControl

		#region OnCreateControl

		/// <summary>
		/// Called when the control is created.
		/// </summary>
		protected override void OnCreateControl()
		{
			// The form is hooked before the base creation logic so MDI activation is tracked from
			// the first show.
			this.HookForm();
			base.OnCreateControl ();
		}

		#endregion // OnCreateControl

        #region GetTransparentColorMap

		/// <summary>
		/// Returns a one-entry map that turns the chosen transparent color into Color.Transparent.
		/// It returns null when no image is resolved or no transparent color applies. A null panel
		/// resolves the control appearance, not a panel one.
		/// </summary>
		internal ColorMap [] GetTransparentColorMap(UltraStatusPanel panel)
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;

			if ( null == panel )
				this.ResolveAppearance( ref appearance, ref requestedProps );
			else
				this.ResolvePanelAppearance( panel, ref appearance, ref requestedProps );

			// see if an image has been set
			if ( requestedProps == AppearancePropFlags.Image ||
				!appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
				return null;

			object image = appearance.Image;

			if ( null == image  )
				return null;

			// get the transparent color
            Color transparentColor = this.ImageTransparentColor;

			// The ImageList's TransparentColor is used only when the image is an index into the
			// list, not an Image object. A set ImageList color then overrides
			// ImageTransparentColor.
			if ( null != this.ImageList &&
				this.ImageList.TransparentColor != Color.Transparent &&
				this.ImageList.TransparentColor != Color.Empty &&
				false == (image is System.Drawing.Image) )
				transparentColor = this.ImageList.TransparentColor;

			// Transparent and Empty both mean no color should be remapped.
			if ( transparentColor == Color.Transparent || transparentColor == Color.Empty )
				return null;

			System.Drawing.Imaging.ColorMap map = new ColorMap();
			map.NewColor = Color.Transparent;
			map.OldColor = transparentColor;
			return new ColorMap [] { map };
		}
		#endregion // GetTransparentColorMap

        #region ProcessMnemonic

		/// <summary>
		/// Processes a mnemonic character for the button panels.
		/// </summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            // Mnemonics are handled only when the bar is visible, enabled and showing at least one
            // visible panel. Otherwise the base handling runs.
            if (this.Visible && this.Enabled && this.PanelsVisibleResolved)
            {
                UltraStatusPanel[] panels = (UltraStatusPanel[])this.Panels.All;
                bool fireClick = false;
                foreach (UltraStatusPanel panel in panels)
                {
                    if (!panel.Visible)
                        continue;

                    switch (panel.Style)
                    {
                        case PanelStyle.Button:
                        case PanelStyle.StateButton:

                            // Every visible Button or StateButton panel whose text matches is
                            // handled, not just the first, since several panels may share a
                            // mnemonic.
                            if (Control.IsMnemonic(charCode, panel.Text))
                            {
                                // There can be more than one mnemonic that uses the same character
                                // so go ahead and fire the clicks and return an indicator that the
                                // event(s) have been fired
                                PanelEventArgs clickArgs = new PanelEventArgs(panel);

                                // A StateButton only flips Checked and raises no ButtonClick. Only
                                // a plain Button raises ButtonClick.
                                if (PanelStyle.StateButton == panel.Style)
                                    panel.Checked = !panel.Checked;

                                if (PanelStyle.Button == panel.Style)
                                    this.FireEvent(StatusBarEventIds.ButtonClick, clickArgs);

                                fireClick = true;
                            }

                            break;
                    }
                }

                // Returning true marks the key as consumed, so base mnemonic processing is skipped
                // whenever any panel matched.
                if (fireClick)
                    return true;
            }

            return base.ProcessMnemonic(charCode);
        }
        #endregion //ProcessMnemonic

        #region CreateAccessibilityInstance

		/// <summary>
		/// Creates and returns the accessibility instance for the control.
		/// </summary>
		/// <returns>The accessibility instance for the control</returns>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return this.CreateAccessibilityInstance(this);
		}

		#endregion // CreateAccessibilityInstance

        #region CreateAccessibilityInstance

		/// <summary>
		/// Initializes a new instance of the <b>AccessibleObject</b> class for the specified object.
		/// </summary>
		protected internal virtual AccessibleObject CreateAccessibilityInstance(object relatedObject)
		{
			if (relatedObject is SizeGripUIElement)
				return new SizeGripUIElement.SizeGripAccessibleObject(relatedObject as SizeGripUIElement).AccessibleObject;

			if (relatedObject is UltraStatusPanel)
				return new UltraStatusPanel.UltraStatusPanelAccessibleObject(relatedObject as UltraStatusPanel).AccessibleObject;

			if (relatedObject is MDIButtonUIElement)
				return new MDIButtonUIElement.MdiButtonAccessibleObject(relatedObject as MDIButtonUIElement).AccessibleObject;

            // Only the bar itself gets the bar accessible object. Any other unknown object yields
            // null.
            if (relatedObject == this)
				return new UltraStatusBarAccessibleObject(this);

			return null;
		}


		#endregion // CreateAccessibilityInstance

        #region AccessibilityNotifyClientsInternal

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			// Notifications are dropped before the handle exists or during disposal.
			if ( !this.IsHandleCreated || this.Disposing)
				return;

			this.AccessibilityNotifyClients(accEvent, childID);
		}

        #endregion // AccessibilityNotifyClientsInternal

        #region AccessibilityNotifyClientsInternal

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent)
		{
			this.AccessibilityNotifyClientsInternal(accEvent, -1);
		}

        #endregion // AccessibilityNotifyClientsInternal

        #region DirtyPanels

		/// <summary>
		/// Nothing happens once disposal has begun. Reading Panels here creates the collection if
		/// it does not exist.
		/// </summary>
		private void DirtyPanels( bool dirtyText, bool dirtyImage)
		{
			if ( this.Disposing || this.IsDisposed )
				return;

			foreach ( UltraStatusPanel panel in this.Panels )
			{
				if ( panel.Disposed == false )
				{
					if ( dirtyImage )
						panel.DirtyImage();

					if ( dirtyText )
					{
						panel.DirtyText();
					}
				}
			}

			// The element is only dirtied if it already exists, so a call before first paint does
			// not create it.
			if ( null != this.controlElement )
				this.ControlUIElement.DirtyChildElements(true);
		}

		#endregion // DirtyPanels

        #region OnFontChanged

		/// <summary>
		/// Raises the FontChanged event.
		/// </summary>
		protected override void OnFontChanged( System.EventArgs e )
		{
			base.OnFontChanged( e );       
			this.DirtyPanels( true, false );
		}

		#endregion OnFontChanged

		#endregion Protected Methods

		#region Private Methods
        
		#region AttachUserPreferenceListener

		private void AttachUserPreferenceListener()
		{
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += this.UserPreferenceChangedHandler;
		}

		#endregion // AttachUserPreferenceListener

		#region DetachUserPreferenceListener

		private void DetachUserPreferenceListener()
		{
			Microsoft.Win32.SystemEvents.UserPreferenceChanged -= this.UserPreferenceChangedHandler;
		}

		#endregion // DetachUserPreferenceListener

		#region OnUserPreferenceChanged

		private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			this.DirtyPanels( true, false);
		}

		#endregion // OnUserPreferenceChanged

		#region UpdateStatusBarText

		/// <summary>
		/// Only Text-style panels receive the status text. Other styles keep their own content.
		/// AutoSense picks the hovered component's text, otherwise the text set through IStatusBar.
		/// </summary>
		private void UpdateStatusBarText()
		{
			// figure up what text to use
			string newText;

			if ( this.autoSense )
				newText = this.internalStatusText;
			else
				newText = this.externalStatusText;

			// bail if no change
			if ( newText == this.lastStatusText )
				return;

			// remember the new text
			this.lastStatusText = newText;

			// bail if disposing
			if ( this.Disposing || this.IsDisposed )
				return;

			// go through all the panels and update the text of all the simple panels,
			// but leave the others alone
			foreach ( UltraStatusPanel panel in this.Panels )
			{
				if (PanelStyle.Text == panel.Style)
					panel.UpdateDisplayText( newText );
			}
		}

		#endregion // UpdateStatusBarText
        
		#region OnExtenderMenuSelect

		private void OnExtenderMenuSelect(object sender, EventArgs e)
		{
			if ( null == this.panels )
				return;

			// A component without registered text yields null, which is then shown as the status
			// text.
			this.internalStatusText = this.GetStatusBarText( sender as Component );
			this.UpdateStatusBarText();
		}
		#endregion // OnExtenderMenuSelect
	
		#region OnExtenderMouseEnter

		private void OnExtenderMouseEnter(object sender, EventArgs e)
		{
			if ( null == this.panels )
				return;

			this.internalStatusText = this.GetStatusBarText( sender as Component );
			this.UpdateStatusBarText();
		}
		#endregion // OnExtenderMouseEnter

		#region OnExtenderMouseLeave

		private void OnExtenderMouseLeave(object sender, EventArgs e)
		{
			if ( null == this.panels )
				return;

			// Leaving a control clears the hover text. Menu items have no matching clear, so their
			// text stays until the next hover.
			this.internalStatusText = string.Empty;
			this.UpdateStatusBarText();
		}

		#endregion // OnExtenderMouseLeave

		#region HookExtenderComponent

		/// <summary>
		/// Menu items report hover through Select, and controls through MouseEnter and MouseLeave.
		/// Other component types are stored but never hooked.
		/// </summary>
		private void HookExtenderComponent(Component component)
		{
			if (component is MenuItem)
				((MenuItem)component).Select += this.ExtenderMenuSelectHandler;
			else if (component is Control)
			{
				Control control = (Control)component;
				control.MouseEnter += this.ExtenderMouseEnterHandler;
				control.MouseLeave += this.ExtenderMouseLeaveHandler;
			}
	
		}

		#endregion // HookExtenderComponent

		#region UnhookExtenderComponent

		private void UnhookExtenderComponent(Component component)
		{
			if (component is MenuItem)
				((MenuItem)component).Select -= this.ExtenderMenuSelectHandler;
			else if (component is Control)
			{
				Control control = (Control)component;
				control.MouseEnter -= this.ExtenderMouseEnterHandler;
				control.MouseLeave -= this.ExtenderMouseLeaveHandler;
			}
		}

		#endregion // UnhookExtenderComponent

		#region GetStatusBarText

		/// <summary>
		/// Returns the status bar text associated with the specified component.
		/// </summary>
		/// <param name="component">Component whose status bar text is being accessed.</param>
		[ LocalizedDescription("LD_UltraStatusBar_M_GetStatusBarText") ]
		[ DefaultValue(null) ]
		public string GetStatusBarText(System.ComponentModel.Component component)
		{
			// Returns null for an unregistered component. The table is created on first access
			// even for a lookup.
			if ( !this.StatusBarTexts.Contains( component ) )
				return null;

            string statusBarText = (string)this.StatusBarTexts[component];
			return statusBarText;
		}
		#endregion // GetStatusBarText

		#region SetStatusBarText

		/// <summary>
		/// Sets the status bar text associated with the specified component
		/// </summary>
		/// <param name="component"></param>
		/// <param name="text"></param>
		public void SetStatusBarText( Component component, string text )
		{
			// Empty or null text on a registered component unhooks and removes it. New non-empty
			// text registers and hooks it. Non-empty text on a registered component only replaces
			// the text. Empty text on an unregistered component does nothing.
			if ( null == component )
				throw new ArgumentNullException();

			bool					containsKey = this.StatusBarTexts.Contains( component );
			bool					removeText = text == null || text.Length == 0;

			if ( containsKey && removeText )
			{
				this.UnhookExtenderComponent( component );
                this.StatusBarTexts.Remove(component);
				return;
			}

			if ( !containsKey && !removeText )
			{
				this.StatusBarTexts.Add( component, text );
				this.HookExtenderComponent( component );
				return;
			}

			if ( containsKey && !removeText )
				this.StatusBarTexts[component] = text;
		}
		#endregion // SetStatusBarText

		#region OnTimeElapsed

		/// <summary>
		/// Updates are skipped while the mouse is captured, for example during a drag resize, so
		/// the text does not change mid-operation.
		/// </summary>
		private void OnTimeElapsed( object sender, EventArgs e )
		{
			if ( this.Disposing == true || this.Panels.Disposed == true || this.Capture)
				return;

            foreach (UltraStatusPanel panel in this.Panels)
            {
                if (panel.Disposed)
                    continue;

                if (panel.Visible && (panel.Style == PanelStyle.Date || panel.Style == PanelStyle.Time))
					panel.UpdateDisplayText( panel.FormatDateTime( DateTime.Now ) );
			}
		}

		#endregion // OnTimeElapsed

		#region OnKeyStateChanged

		private void OnKeyStateChanged( object sender, KeyStateChangedEventArgs e )
		{
			if ( this.Disposing == true || this.Panels.Disposed == true )
				return;

            foreach (UltraStatusPanel panel in this.Panels)
            {
                if (panel.Disposed)
                    continue;

                // The panel key and the event KeyCode are compared as integers because they are
                // different enum types. A matching panel takes the new toggle state and is redrawn
                // with its current display text.
                if (panel.Visible && panel.Style == PanelStyle.KeyState && (int)panel.KeyStateInfo.Key == (int)e.KeyCode)
				{
					panel.KeyStateInfo.Toggled = e.IsKeyDown;
					panel.UpdateDisplayText( panel.DisplayText );
				}
			}
		}

		#endregion // OnKeyStateChanged

		#region ManageKeyInfo
		/// <summary>
		/// The static KeyStateChanged event is subscribed only while a visible key-state panel
		/// exists and the bar is not disposing. The flag keeps the handler from being added twice.
		/// Leaving it attached would keep this control referenced by the static event.
		/// </summary>
		private void ManageKeyInfo()
		{
			bool shouldAttach = false;

			if ( !this.IsDisposing && this.PanelsVisibleResolved )
			{
                foreach (UltraStatusPanel panel in this.Panels)
                {
                    if (panel.Disposed)
                        continue;

                    if ((panel.Visible && (panel.Style == PanelStyle.KeyState)))
                    {
                        shouldAttach = true;
                        break;
                    }
                }
			}

			if ( shouldAttach && !this.keyInfoIsAttached )
			{
				this.keyInfoIsAttached = true;
				KeyStateManager.KeyStateChanged +=this.KeyStateChangedHandler;
			}
			else if ( !shouldAttach && this.keyInfoIsAttached )
			{
				this.keyInfoIsAttached = false;
				KeyStateManager.KeyStateChanged -=this.KeyStateChangedHandler;
			}
		}
		#endregion // ManageKeyInfo

		#region ManageTimer
		/// <summary>
		/// This mirrors ManageKeyInfo for the shared timer. It is attached only while a visible
		/// Date or Time panel exists. Once isDisposing is set, the next call always detaches.
		/// </summary>
		private void ManageTimer()
		{
			bool shouldAttach = false;

			if ( !this.IsDisposing && this.PanelsVisibleResolved )
			{
				foreach ( UltraStatusPanel panel in this.Panels )
				{
					if (panel.Disposed)
						continue;

					if ( panel.Visible && ( panel.Style == PanelStyle.Date || panel.Style == PanelStyle.Time))
					{
						shouldAttach = true;
						break;
					}
				}
			}

			if ( shouldAttach && !this.timerIsAttached )
			{
				TimerManager.TimeElapsed += this.TimeElapsedHandler;
				this.timerIsAttached = true;
			}
			else if ( !shouldAttach && this.timerIsAttached )
			{
				TimerManager.TimeElapsed -= this.TimeElapsedHandler;
				this.timerIsAttached = false;
			}
		}

		#endregion ManageTimer
		#region OnSubObjectPropChange
		
		/// <summary>
		/// A Panels change re-evaluates the timer and key-state subscriptions, since a panel's
		/// style or visibility may have changed. A control Appearance change dirties only panel
		/// text. A PanelAppearance change also dirties images.
		/// </summary>
		private void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			if ( propChangeInfo.Source == this.appearances )
			{
				this.ControlUIElement.DirtyChildElements();
				this.NotifyPropChange( StatusBarPropertyIds.Appearances, propChangeInfo );
			}
            else if (this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance)
            {
				this.DirtyPanels(true, false);
				this.NotifyPropChange( StatusBarPropertyIds.Appearance, propChangeInfo );
            }
			else if ( this.HasPanelAppearance && propChangeInfo.Source == this.panelAppearanceHolder.RootAppearance )
			{
				this.DirtyPanels( true, true);
				this.NotifyPropChange( StatusBarPropertyIds.PanelAppearance, propChangeInfo );
			}
			else if ( this.panels != null && propChangeInfo.Source == this.panels )
			{
				this.ControlUIElement.DirtyChildElements();

				this.ManageTimer();
				this.ManageKeyInfo();

                // Ignore the KeyStateToggled changes at design time, since otherwise we will get into a loop
                if (this.IsDesignMode && propChangeInfo.FindPropId(StatusBarPropertyIds.KeyStateToggled) != null)
                    return;

                // Reached only when the design-time KeyStateToggled filter above did not return.
                this.NotifyPropChange(StatusBarPropertyIds.Panels, propChangeInfo);
			}
			else if ( object.ReferenceEquals( this.padding, propChangeInfo.Source ) )
			{
				this.ControlUIElement.DirtyChildElements();
				this.NotifyPropChange( StatusBarPropertyIds.Padding );
			}
		}

		#endregion // OnSubObjectPropChange
        
		#region ResolveAppearance

		/// <summary>
		/// Merges the 'Appearance' property in the context of the StatusBar control.
		/// </summary>
		/// <param name="appearance">The resolved appearance.</param>
		/// <param name="requestedProps">The AppearancePropFlags value used to indicate which values the appearance is to provide in the resolved appearance.</param>
		public void ResolveAppearance(ref AppearanceData appearance,
									  ref AppearancePropFlags requestedProps)
		{
			// Each default below is applied only when the caller requested that property and no
			// appearance set it. Its flag is then cleared so later resolvers leave it alone.
			if ( this.HasAppearance ) 
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			// Themes need to be enabled for us to use the transparent backcolor.
			//
			if ( 0 != ( (requestedProps & AppearancePropFlags.BackColor) ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{		 
                // A transparent back color is used only when themes are supported and active.
                // Without a theme, the control BackColor is used instead, so nothing shows
                // through.
                if ( this.SupportThemes && XPThemes.ThemesSupported && XPThemes.IsThemeActive )
					appearance.BackColor = Color.Transparent;
				else
					appearance.BackColor = this.BackColor;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( (requestedProps & AppearancePropFlags.BorderColor) != AppearancePropFlags.Default ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				// The border is a darker shade of the resolved back color. When that back color is
				// transparent, it is derived from the control BackColor instead.
				if ( appearance.BackColor != Color.Transparent )
					appearance.BorderColor = DrawUtility.Dark( appearance.BackColor );
				else
					appearance.BorderColor = DrawUtility.Dark( this.BackColor );

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
            
			// set the default alignments for the text and image
			if ( 0 != ( (requestedProps & AppearancePropFlags.TextHAlign) ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				// Unset alignments default to text and image on the left, vertically centered.
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}


			if ( 0 != ( (requestedProps & AppearancePropFlags.TextVAlign) ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( 0 != ( (requestedProps & AppearancePropFlags.ImageHAlign) ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}


			if ( 0 != ( (requestedProps & AppearancePropFlags.ImageVAlign) ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}

		#endregion // ResolveAppearance 

		#region ResolvePanelAppearance

		/// <summary>
		/// Returns the resolved appearance for the specified panel.
		/// </summary>
		/// <param name="panel">The panel whose panel appearance is to be resolved.</param>
		/// <param name="appearance">The resolved appearance.</param>
		/// <param name="requestedProps">The AppearancePropFlags value used to indicate which values the appearance is to provide in the resolved appearance.</param>
		public void ResolvePanelAppearance( UltraStatusPanel panel, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Merge order sets precedence: the panel's own appearance first, then PanelAppearance,
			// then control defaults. MergeData fills only properties not already set.
			if ( null != panel && panel.HasAppearance )
				panel.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( this.HasPanelAppearance )
				this.PanelAppearance.MergeData( ref appearance, ref requestedProps );

			// remember whether the backcolor was left unresolved by the panel appearances
			bool backColorUnresolved = !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
				AppearancePropFlags.BackColor == ( (requestedProps & AppearancePropFlags.BackColor) );

			// default the text trimming for the panels
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) &&
				AppearancePropFlags.TextTrimming == ( (requestedProps & AppearancePropFlags.TextTrimming) ) )
			{
				appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}

			// these properties should not be resolved in the context of the statusbar
			//
			requestedProps &= ~( AppearancePropFlags.Cursor | AppearancePropFlags.BorderAlpha );

			// Control-level defaults fill in only flags still requested. Flags the panel
			// appearances already satisfied were cleared by MergeData, so those values are kept.
			this.ResolveAppearance( ref appearance, ref requestedProps );

			// The 3D border base follows the resolved back color. A transparent back color would
			// give no usable base, so the control's BackColor is used in that case.
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) &&
				AppearancePropFlags.BorderColor3DBase == ( (requestedProps & AppearancePropFlags.BorderColor3DBase) ) &&
				appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				if ( appearance.BackColor == Color.Transparent )
					appearance.BorderColor3DBase = this.BackColor;
				else
					appearance.BorderColor3DBase = appearance.BackColor;

				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			// if the panel appearances didn't provide a backcolor, make it transparent
			// since we don't want the panel to draw any color
			//
			if ( backColorUnresolved )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// KeyState panels should use the disabled color if they are untoggled
			if ( panel != null &&
				panel.Style == PanelStyle.KeyState &&
				panel.KeyStateInfo.DisplayStyle == KeyStateDisplayStyle.Dim &&
				panel.KeyStateInfo.Toggled == false )
			{
				appearance.ForeColor = appearance.GetForeColor( false );

				if ( appearance.ForeColor == Color.Empty )
					appearance.ForeColor = SystemColors.GrayText;

				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			
            // This must run after the key-state branch. That branch clears the ForeColor flag, so
            // the control ForeColor does not overwrite the gray text.
            if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && AppearancePropFlags.ForeColor == ( (requestedProps & AppearancePropFlags.ForeColor) ) )
			{
				appearance.ForeColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		#endregion // ResolvePanelAppearance

		#region override OnMouseEnterElement

		/// <summary>
		/// Causes the MouseEnterElement event to be fired. This method is typically called by the UIElement when the mouse enters the boundaries of a new element
		/// </summary>
		/// <param name="e">A UIElementEventArgs object that contains the event data.</param>
		/// <remarks>
		/// <p class="body">The MouseEnterElement/MouseLeaveElement mechanism is used to notify UIElement objects that the mouse has moved from one element to the next. These events are raised when the mouse pointer crosses the borders of an element or control and are initiated by the tree root. Elements can also use this mechanism to initiate actions on the current element being hovered over.</p>
		/// </remarks>
		protected override void OnMouseEnterElement( UIElementEventArgs e )
		{	
			// The event is skipped when the event manager disallows it. The in-progress count is
			// always decremented in finally, even when a handler throws.
			if (!this.EventManager.CanFireEvent(StatusBarEventIds.MouseEnterElement))
				return;

			if ( null == e  )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_26" ) );
			
			this.EventManager.IncrementInProgress(StatusBarEventIds.MouseEnterElement);
			
			try
			{
				try
				{
                    base.OnMouseEnterElement( e );
				}
				catch 
				{ throw; }

			}
			finally
			{
                this.EventManager.DecrementInProgress( StatusBarEventIds.MouseEnterElement );
			}

			return;

		}

		#endregion // OnMouseEnterElement

		#region override OnMouseLeaveElement

		/// <summary>
		/// Causes the MouseLeaveElement event to be fired. This method is typically called by the UIElement when the mouse leaves the boundaries of a new element
		/// </summary>
		/// <param name="e">A UIElementEventArgs object that contains the event data.</param>
		/// <remarks>
		/// <p class="body">The MouseEnterElement/MouseLeaveElement mechanism is used to notify UIElement objects that the mouse has moved from one element to the next. These events are raised when the mouse pointer crosses the borders of an element or control and are initiated by the tree root. Elements can also use this mechanism to initiate actions on the current element being hovered over.</p>
		/// </remarks>
		protected override void OnMouseLeaveElement( UIElementEventArgs e )
		{	
			if (!this.EventManager.CanFireEvent(StatusBarEventIds.MouseLeaveElement))
				return;

			if ( null == e  )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_26" ) );
			
			this.EventManager.IncrementInProgress(StatusBarEventIds.MouseLeaveElement);
			
			try
			{
				try
				{
					base.OnMouseLeaveElement( e );
				}
				catch 
				{ throw; }

			}
			finally
			{
                this.EventManager.DecrementInProgress( StatusBarEventIds.MouseLeaveElement );
			}

			return;

		}

		#endregion // OnMouseLeaveElement

        #region FireEvent

		/// <summary>
		/// Undefined ids are ignored. The args are cast with 'as', so a wrong args type reaches the
		/// handler as null and raises ArgumentException.
		/// </summary>
		internal void FireEvent(StatusBarEventIds id, EventArgs e)
		{
			if (!this.EventManager.CanFireEvent(id))
				return;

			// Validate that the enum is within the bounds of the Enum range.
			//
			if (!Enum.IsDefined(typeof(StatusBarEventIds), id))
				return;

			// The increment is paired with the decrement in finally, so the count stays balanced
			// when a handler throws.
			this.EventManager.IncrementInProgress(id);

			try
			{
				try
				{
					switch (id)
					{
						case StatusBarEventIds.AfterAutoSizePanel:
							this.OnAfterAutoSizePanel(e as PanelEventArgs);
							break;
						case StatusBarEventIds.AfterDisplayCharacterPositionDialog:
							this.OnAfterDisplayCharacterPositionDialog(e as PanelEventArgs);
							break;
						case StatusBarEventIds.AfterDragResize:
							this.OnAfterDragResize(e as PanelEventArgs);
							break;
						case StatusBarEventIds.PanelClick:
							this.OnPanelClick(e as PanelClickEventArgs);
							break;
						case StatusBarEventIds.BeforeAutoSizePanel:
							this.OnBeforeAutoSizePanel(e as CancelablePanelEventArgs);
							break;
						case StatusBarEventIds.BeforeDisplayCharacterPositionDialog:
							this.OnBeforeDisplayCharacterPositionDialog(e as CancelablePanelEventArgs);
							break;
						case StatusBarEventIds.BeforeDragResize:
							this.OnBeforeDragResize(e as CancelablePanelEventArgs);
							break;
						case StatusBarEventIds.BeforeDragSizeGrip:
							this.OnBeforeDragSizeGrip(e as System.ComponentModel.CancelEventArgs);
							break;
						case StatusBarEventIds.ButtonClick:
							this.OnButtonClick(e as PanelEventArgs);
							break;
						case StatusBarEventIds.PanelDoubleClick:
							this.OnPanelDoubleClick(e as PanelClickEventArgs);
							break;
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			finally
			{
				this.EventManager.DecrementInProgress(id);
			}
		}

		#endregion // FireEvent

		#endregion // Private Methods

        #region Protected Events

        #region Event BeforeAutoSizePanel

		/// <summary>
        /// Occurs before an UltraStatusPanel is resized to it's minimum required width.
		/// </summary>
		/// <remarks>
        /// <p class="Body">Indicates that an UltraStatusPanel is being set to its minimum required width.  This occurs when the end user double-clicks one of the panel's borders or when this action is triggered by indirect actions, such as the <see cref="UltraStatusPanel.AutoSize"/> property being set or the <see cref="UltraStatusBar"/> deciding that panels need to be resized.</p>
		/// </remarks>
		/// <seealso cref="UltraStatusPanel.AutoSize"/>
		/// <seealso cref="BeforeDragResize"/>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraStatusBar_E_BeforeAutoSizePanel")]
		public event CancelablePanelEventHandler BeforeAutoSizePanel
		{
			add
			{
				this.Events.AddHandler( UltraStatusBar.EventBeforeAutoSizePanel, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraStatusBar.EventBeforeAutoSizePanel, value );
			}
		}

		#endregion // Event BeforeAutoSizePanel

		#region Event AfterAutoSizePanel

		/// <summary>
        /// Occurs after an UltraStatusPanel has been resized to it's minimum required width.
		/// </summary>
		/// <remarks>
        /// <p class="body">Indicates that an UltraStatusPanel has been set to its minimum required width.  This occurs when the end user double-clicks one of the panel's borders or when this action is triggered by indirect actions, such as the <see cref="UltraStatusPanel.AutoSize"/> property being set or the <see cref="UltraStatusBar"/> deciding that panels need to be resized.</p>
		/// </remarks>
		/// <seealso cref="UltraStatusPanel.AutoSize"/>
		/// <seealso cref="AfterDragResize"/>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraStatusBar_E_AfterAutoSizePanel")]
		public event PanelEventHandler AfterAutoSizePanel
		{
			add
			{
				this.Events.AddHandler( UltraStatusBar.EventAfterAutoSizePanel, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraStatusBar.EventAfterAutoSizePanel, value );
			}
		}

		#endregion // Event AfterAutoSizePanel

        #region Event BeforeDisplayCharacterPositionDialog

		/// <summary>
        /// Occurs before the UltraStatusPanel in Character Position Mode displays a dialog for the user to input a character position.
		/// </summary>
		/// <remarks>
        /// <p class="Body">When the end user double-clicks a character position panel, a dialog is displayed that allows them to input a new character position.  This event is raised before that dialog is displayed.</p>
		/// </remarks>
		/// <seealso cref="AfterDisplayCharacterPositionDialog"/>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraStatusBar_E_BeforeDisplayCharacterPositionDialog")]
		public event CancelablePanelEventHandler BeforeDisplayCharacterPositionDialog
		{
			add
			{
				this.Events.AddHandler( UltraStatusBar.EventBeforeDisplayCharacterPositionDialog, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraStatusBar.EventBeforeDisplayCharacterPositionDialog, value );
			}
		}

		#endregion // BeforeDisplayCharacterPositionDialog

		#region Event AfterDisplayCharacterPositionDialog

		/// <summary>
        /// Occurs after the UltraStatusPanel in Character Position Mode displays a dialog for the user to input a character position.
		/// </summary>
		/// <remarks>
        /// <p class="Body">When the end user double-clicks a character position panel, a dialog is displayed that allows them to input a new character position.  This event is raised after that dialog is displayed and the user has pressed the OK or Cancel buttons.</p>
		/// </remarks>
		/// <seealso cref="BeforeDisplayCharacterPositionDialog"/>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraStatusBar_E_AfterDisplayCharacterPositionDialog")]
		public event PanelEventHandler AfterDisplayCharacterPositionDialog
		{
			add
			{
				this.Events.AddHandler( UltraStatusBar.EventAfterDisplayCharacterPositionDialog, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraStatusBar.EventAfterDisplayCharacterPositionDialog, value );
			}
		}

		#endregion // AfterDisplayCharacterPositionDialog

		#region Event PanelDoubleClick

		/// <remarks>
        /// <p class="Body">Indicates that the user has double-clicked on an UltraStatusPanel inside an UltraStatusBar.</p>
		/// </remarks>
		/// <seealso cref="PanelClick"/>
		/// <seealso cref="PanelClickEventArgs"/>
		[ LocalizedCategory("LC_Action")]
		[ LocalizedDescription("LD_UltraStatusBar_E_PanelDoubleClick")]
		public event PanelClickEventHandler PanelDoubleClick
		{
			add
			{
				this.Events.AddHandler( UltraStatusBar.EventPanelDoubleClick, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraStatusBar.EventPanelDoubleClick, value );
			}
		}

		#endregion // PanelDoubleClick

		#region Event ButtonClick 

		/// <summary>
        /// Occurs when the user clicks an UltraStatusPanel that represents a button in an UltraStatusBar.
		/// </summary>
		/// <remarks>
        /// <p class="Body">This event is fired when the end user clicks on a panel with a style of <see cref="PanelStyle.Button"/>.</p>
		/// </remarks>
		/// <seealso cref="PanelStyle.Button"/>
		/// <seealso cref="PanelStyle.StateButton"/>
		/// <seealso cref="UltraStatusPanel.Checked"/>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraStatusBar_E_ButtonClick")]
		public event PanelEventHandler ButtonClick
		{
			add
			{
				this.Events.AddHandler( UltraStatusBar.EventButtonClick, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraStatusBar.EventButtonClick, value );
			}
		}

		#endregion // ButtonClick

        #region Event AfterDragResize

		/// <summary>
        /// Occurs after the user has resized the UltraStatusPanel by dragging the border between panels.
		/// </summary>
		/// <remarks>
        /// <p class="Body">The <see cref="AfterDragResize"/> event is fired after the end user has manually resized an <see cref="UltraStatusPanel"/> in the statusbar by dragging one of the panel's borders.  The event is fired when the dragging has completed, when the mouse button is released.</p>
		/// </remarks>
		/// <seealso cref="BeforeDragResize"/>
		/// <seealso cref="UltraStatusPanel.AutoSize"/>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraStatusBar_E_AfterDragResize")]
		public event PanelEventHandler AfterDragResize
		{
			add
			{
				this.Events.AddHandler( UltraStatusBar.EventAfterDragResize, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraStatusBar.EventAfterDragResize, value );
			}
		}

		#endregion // AfterDragResize

        #region Event BeforeDragResize

		/// <summary>
        /// Occurs before the user resizes an UltraStatusPanel by dragging the border between panels.
		/// </summary>
		/// <remarks>
        /// <p class="Body">The <see cref="BeforeDragResize"/> event is fired before the end user manually resizes an <see cref="UltraStatusPanel"/> in the statusbar by dragging one of the panels borders.  The event is fired as soon as dragging begins when the mouse button is pressed.</p>
		/// </remarks>
		/// <seealso cref="AfterDragResize"/>
		/// <seealso cref="UltraStatusPanel.AutoSize"/>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraStatusBar_E_BeforeDragResize")]
		public event CancelablePanelEventHandler BeforeDragResize
		{
			add
			{
				this.Events.AddHandler( UltraStatusBar.EventBeforeDragResize, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraStatusBar.EventBeforeDragResize, value );
			}
		}

		#endregion // BeforeDragResize

		#region Event BeforeDragSizeGrip

		/// <summary>
        /// Occurs before the user begins to resize the container form by manipulating the size grip in the UltraStatusBar.
		/// </summary>
		/// <remarks>
        /// <p class="Body">The <see cref="BeforeDragSizeGrip"/> event is fired before the end user resizes the resizable container form or other container which is hosting the UltraStatusBar.  The event is fired when the end user begins to drag the size grip in the bottom right corner of the UltraStatusBar.</p>
        /// </remarks>
        /// <seealso cref="UltraStatusBar.ResizeStyle"/>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraStatusBar_E_BeforeDragSizeGrip")]
        public event System.ComponentModel.CancelEventHandler BeforeDragSizeGrip
        {
            add
            {
                this.Events.AddHandler(UltraStatusBar.EventBeforeDragSizeGrip, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraStatusBar.EventBeforeDragSizeGrip, value);
            }
        }

		#endregion // BeforeDragSizeGrip

        #region Event PanelClick
		
		/// <remarks>
        /// <p class="Body">Indicates that the user has clicked on an UltraStatusPanel inside an UltraStatusBar.</p>
		/// </remarks>
		/// <seealso cref="PanelDoubleClick"/>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraStatusBar_E_PanelClick")]
		public event PanelClickEventHandler PanelClick
		{
			add
			{
				this.Events.AddHandler( UltraStatusBar.EventPanelClick, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraStatusBar.EventPanelClick, value );
			}
		}

		#endregion // PanelClick

        #endregion //Protected Events

        #region Event Firers

		/// <summary>
		/// Raises the <see cref="AfterAutoSizePanel"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PanelEventArgs"/> with the event data</param>
		/// <remarks>
		///		<p class="body">This provides an opportunity to handle the event in a derived class without attaching a delegate</p>
		/// </remarks>
		protected virtual void OnAfterAutoSizePanel(PanelEventArgs e)
		{
			if ( null == e )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_26"));

			PanelEventHandler eventHandler = (PanelEventHandler)this.Events[EventAfterAutoSizePanel];

			if (eventHandler != null) 
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterDisplayCharacterPositionDialog"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PanelEventArgs"/> with the event data</param>
		/// <remarks>
		///		<p class="body">This provides an opportunity to handle the event in a derived class without attaching a delegate</p>
		/// </remarks>
		protected virtual void OnAfterDisplayCharacterPositionDialog(PanelEventArgs e)
		{
			if ( null == e )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_26"));

			PanelEventHandler eventHandler = (PanelEventHandler)this.Events[EventAfterDisplayCharacterPositionDialog];

			if (eventHandler != null) 
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterDragResize"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PanelEventArgs"/> with the event data</param>
		/// <remarks>
		///		<p class="body">This provides an opportunity to handle the event in a derived class without attaching a delegate</p>
		/// </remarks>
		protected virtual void OnAfterDragResize(PanelEventArgs e)
		{
			if ( null == e )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_26"));

			PanelEventHandler eventHandler = (PanelEventHandler)this.Events[EventAfterDragResize];

			if (eventHandler != null) 
				eventHandler( this, e );
		}
        
		/// <summary>
		/// Raises the <see cref="PanelClick"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PanelClickEventArgs"/> with the event data</param>
		/// <remarks>
		///		<p class="body">This provides an opportunity to handle the event in a derived class without attaching a delegate</p>
		/// </remarks>
		protected virtual void OnPanelClick(PanelClickEventArgs e)
		{
			if ( null == e )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_26"));

			PanelClickEventHandler eventHandler = (PanelClickEventHandler)this.Events[EventPanelClick];

			if (eventHandler != null) 
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeAutoSizePanel"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelablePanelEventArgs"/> with the event data</param>
		/// <remarks>
		///		<p class="body">This provides an opportunity to handle the event in a derived class without attaching a delegate</p>
		/// </remarks>
		protected virtual void OnBeforeAutoSizePanel(CancelablePanelEventArgs e)
		{
			if ( null == e )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_26"));

			CancelablePanelEventHandler eventHandler = (CancelablePanelEventHandler)this.Events[EventBeforeAutoSizePanel];

			if (eventHandler != null) 
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeDisplayCharacterPositionDialog"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelablePanelEventArgs"/> with the event data</param>
		/// <remarks>
		///		<p class="body">This provides an opportunity to handle the event in a derived class without attaching a delegate</p>
		/// </remarks>
		protected virtual void OnBeforeDisplayCharacterPositionDialog(CancelablePanelEventArgs e)
		{
			if ( null == e )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_26"));

			CancelablePanelEventHandler eventHandler = (CancelablePanelEventHandler)this.Events[EventBeforeDisplayCharacterPositionDialog];

			if (eventHandler != null) 
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeDragResize"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelablePanelEventArgs"/> with the event data</param>
		/// <remarks>
		///		<p class="body">This provides an opportunity to handle the event in a derived class without attaching a delegate</p>
		/// </remarks>
		protected virtual void OnBeforeDragResize(CancelablePanelEventArgs e)
		{
			if ( null == e )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_26"));

			CancelablePanelEventHandler eventHandler = (CancelablePanelEventHandler)this.Events[EventBeforeDragResize];

			if (eventHandler != null) 
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeDragSizeGrip"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.ComponentModel.CancelEventArgs"/> with the event data</param>
		/// <remarks>
		///		<p class="body">This provides an opportunity to handle the event in a derived class without attaching a delegate</p>
		/// </remarks>
        protected virtual void OnBeforeDragSizeGrip(System.ComponentModel.CancelEventArgs e)
		{
			if ( null == e )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_26"));

            System.ComponentModel.CancelEventHandler eventHandler = (System.ComponentModel.CancelEventHandler)this.Events[EventBeforeDragSizeGrip];

			if (eventHandler != null) 
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="PanelDoubleClick"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PanelClickEventArgs"/> with the event data</param>
		/// <remarks>
		///		<p class="body">This provides an opportunity to handle the event in a derived class without attaching a delegate</p>
		/// </remarks>
		protected virtual void OnPanelDoubleClick(PanelClickEventArgs e)
		{
			if ( null == e )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_26"));

			PanelClickEventHandler eventHandler = (PanelClickEventHandler)this.Events[EventPanelDoubleClick];

			if (eventHandler != null) 
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="ButtonClick"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PanelEventArgs"/> with the event data</param>
		/// <remarks>
		///		<p class="body">This provides an opportunity to handle the event in a derived class without attaching a delegate</p>
		/// </remarks>
		protected virtual void OnButtonClick(PanelEventArgs e)
		{
			if ( null == e )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_26"));

			PanelEventHandler eventHandler = (PanelEventHandler)this.Events[EventButtonClick];

			if (eventHandler != null) 
				eventHandler( this, e );
		}
        
        #endregion //Event Firers

        #region UltraStatusBarAccessibleObject

		/// <summary>
		/// An <see cref="AccessibleObject"/> implementation for the UltraStatusBar control.
		/// </summary>
        /// <seealso cref="UltraStatusBar.CreateAccessibilityInstance(object)"/>
		protected class UltraStatusBarAccessibleObject : UltraControlAccessibleObject
		{
			UltraStatusBar statusBar;

			/// <summary>
			/// Constructor. Initializes a new UltraStatusBarAccessibleObject object. 
			/// </summary>
			public UltraStatusBarAccessibleObject(UltraStatusBar statusBar)
				: base(statusBar)
			{
				this.statusBar = statusBar;
			}

			/// <summary>
			/// Returns the role of the object as defined in AccessibilityAPI.h.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.StatusBar;
				}
			}

			/// <summary>
			/// Returns the number of children the object has. 
			/// </summary>
			/// <returns>The number of children the object has.</returns>
			public override int GetChildCount()
			{
				// Children are ordered as panels, then the size grip when shown, then the base
				// children. GetChild must use the same order.
				int count = this.statusBar.Panels.Count;

				if(this.statusBar.SizeGripVisibleResolved == DefaultableBoolean.True)
					count++;

				count += base.GetChildCount();

				return count;
			}

			/// <summary>
			/// Gets the accessible child corresponding to the specified index.
			/// </summary>
			/// <param name="index">The zero-based index of the child accessible object to retrieve.</param>
			/// <returns>The accessible child corresponding to the specified index.</returns>
			public override AccessibleObject GetChild(int index)
			{
				// Index mapping example: with 3 panels and a visible grip, indexes 0 to 2 are
				// panels, 3 is the grip, and 4 becomes base child 0.
				int panelCount = this.statusBar.Panels.Count;

				if (index < panelCount)
					return this.statusBar.Panels[index].AccessibilityObject;
				
				index -= panelCount;

				if(this.statusBar.SizeGripVisibleResolved == DefaultableBoolean.True)
				{
					if(index == 0)
					{
						UIElement element = this.statusBar.ControlUIElement.GetDescendant(typeof(SizeGripUIElement));

						// The grip element may not exist yet, for example before layout, even
						// though the resolved setting says it is visible. Null is returned in that
						// case.
						if (null == element)
							return null;

						return element.AccessibilityInstance;
					}

					index--;
				}

				return base.GetChild(index);
			}

			/// <summary>
			/// Retrieves the accessible child object at the specified location.
			/// </summary>
			/// <param name="x">The x screen location.</param>
			/// <param name="y">The y screen location.</param>
			/// <returns>An AccessibleObject that represents the accessible child corresponding to the specified point.</returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				// if it's not us then it's one of our panels, sizegrip etc so
				// use those objects
				//
				AccessibleObject child = base.HitTest(x, y);

				// The base hit test resolves panels and the grip. Only when it lands on the bar
				// itself is the UI element tree asked.
				if (child != this)
					return child;

				// have the uielements do the hit test
				//
				return this.statusBar.ControlUIElement.HitTest(x, y);
			}
		}

		#endregion // UltraStatusBarAccessibleObject
	}
}
