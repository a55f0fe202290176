using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Globalization;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar.Design;

using System.Text;
using System.Security.Permissions;
using Infragistics.Win.UltraWinProgressBar;




namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// An object which encapsulates image, text, and other information.
	/// </summary>
	/// <remarks>
	///  <para class="body">Panels can be used to display information, display the state of the application, or initiate actions when they are clicked. MDI lists can also be used to manage MDI children.</para>
	/// </remarks>
	[TypeConverter(typeof(Infragistics.Win.UltraWinStatusBar.UltraStatusPanel.UltraStatusPanelTypeConverter))]	
	public class UltraStatusPanel : Infragistics.Shared.KeyedSubObjectBase
	{
		#region Private Vars

		// constants
		private const string	TextDefault							= "";
		private const int		WidthDefault						= 100;
		private const int		MinWidthDefault						= 10;
		private const PanelSizingMode SizingModeDefault				= PanelSizingMode.Fixed;

		private const string	CursorPositionX						= "[X]";
		private const string	CursorPositionY						= "[Y]";
		private const string	CursorPositionWidth					= "[Width]";
		private const string	CursorPositionHeight				= "[Height]";

		private const string	CharacterPositionLine				= "[Line]";
		private const string	CharacterPositionCharacter			= "[Char]";
		private const string	CharacterPositionLineCount			= "[LineCount]";
		private const string	CharacterPositionCharCount			= "[CharCount]";
		
		private static readonly string	CharacterPositionFormatDefault		= SR.GetString("CharacterPositionFormatDefault");
		private const string	CursorPositionFormatDefault			= "[X],[Y]";

		private const bool		StateCheckedDefault					= false;

		// objects
		private UltraStatusBar				owningControl		= null;

		private AppearanceHolder			appearanceHolder	= null;

		private string						text				= TextDefault;
		private int							width				= WidthDefault;
		private int							minWidth			= MinWidthDefault;
		private string						toolTipText			= null;
		private PanelStyle					style				= PanelStyle.Text;
		private UIElementBorderStyle		borderStyle			= UIElementBorderStyle.Default;
		private PanelSizingMode				sizingMode			= SizingModeDefault;
		private bool						enabled				= true;
		private bool						visible				= true;

		private System.Windows.Forms.Control			control				= null;

		private UltraStatusPanelsCollection	owningCollection	= null;

		private Size						autoSizeText		= Size.Empty;
		private Size						autoSizeImage		= Size.Empty;

		// event handlers
		private MouseEventHandler			mouseMoveHandler	= null;
		private EventHandler				selectionChangedHandler = null;
		private ContentsResizedEventHandler	contentsResizedHandler = null;
		private EventHandler				textChangedHandler = null;
		private string						dateTimeFormat		= null;
		private string						cursorPositionFormat = null;
		private string						characterPositionFormat = null;
		private EventHandler				mouseLeaveHandler = null;
		private ProgressBarInfo				progressBarInfo = null;
		private KeyStateInfo				keyStateInfo = null;
		private Size						padding				= Size.Empty;
		private bool						stateChecked		= StateCheckedDefault;
		private string						displayText			= null;
		private MarqueeInfo					marqueeInfo			= null;
		private DefaultableBoolean			wrapText = DefaultableBoolean.Default;
		private IFormatProvider				formatInfo			= null;

		private string						accessibleDescription = null;
		private string						accessibleName		= null;
		private System.Windows.Forms.AccessibleObject accessibleObject = null;

		#endregion // Private Vars

		#region Constructors

		/// <summary>
		/// Creates a text panel without a key.
		/// </summary>
		public UltraStatusPanel()
		{
		}

		/// <summary>
		/// Creates a panel for <paramref name="collection"/>, which adds it.
		/// </summary>
		internal UltraStatusPanel(string key, string text, PanelStyle style, UltraStatusPanelsCollection collection) : base(key)
		{
			this.text = text == null ? string.Empty : text;
			this.style = style;
			this.owningCollection = collection;
		}

		#endregion // Constructors

		#region Properties


		#region UltraStatusBar

		/// <summary>
		/// Returns the parent UltraStatusBar control.
		/// </summary>	
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public UltraStatusBar UltraStatusBar
		{
			get
			{
				return owningControl;
			}
		}

		#endregion // UltraStatusBar

		#region UIElement

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PanelUIElement UIElement
		{
			get
			{
				if (owningControl == null)
					return null;

				return owningControl.UIElement.GetDescendant(typeof(PanelUIElement), this) as PanelUIElement;
			}
		}

		#endregion // UIElement
		
		#region Appearance

		/// <summary>
		/// The <see cref="Infragistics.Win.AppearanceBase"/> instance that defines the panel's appearance.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]		
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();

					// SubObjectPropChangeHandler is in the base class and will
					// forward the message to all listeners
					//
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The appearance holder is linked to the owner's shared appearances on each
				// access, because it may have been created before the panel had an owner.
				if (this.owningControl != null)
					this.appearanceHolder.Collection =  this.owningControl.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The new value is stored when no appearance exists yet, even if the same
				// reference is passed.
				if ( this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					// for performance we do reference comparisons
					//
					this.appearanceHolder.Appearance != value )
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();

						// SubObjectPropChangeHandler is in the base class and will
						// forward the message to all listeners
						//
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.owningControl != null)
						this.appearanceHolder.Collection =  this.owningControl.Appearances;

					this.appearanceHolder.Appearance = value;

					// Only automatically sized panels need their cached measurements dropped on an
					// appearance change.
					if (this.sizingMode == PanelSizingMode.Automatic)
					{
						this.DirtyText();
						this.DirtyImage();
					}

					this.NotifyPropChange( StatusBarPropertyIds.Appearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an <b>Appearance</b> object has been created.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Use the HasAppearance property to determine if an <see cref="Appearance"/> object has been created and assigned to this object.  Checking this property to see if it returns true is more efficient than simply using the Appearance property since if an <b>Appearance</b> object has not been created already, one will be created for you when you reference the Appearance property.
		/// </para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				return this.appearanceHolder != null && 
					this.appearanceHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Used by the designer to determine if the Appearance should be serialized.
		/// </summary>
		/// <returns>If Appearance needs to be serialized.</returns>
		protected bool ShouldSerializeAppearance()
		{
			return HasAppearance && this.appearanceHolder.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets the Appearance to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( StatusBarPropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region Width

		/// <summary>
		/// The <b>Width</b> property determines the width of the panel in pixels.
		/// </summary>
		/// <value>
		/// A <b>System.Int32</b> used to specify the width of the panel.
		/// </value>
		[LocalizedDescription("LD_UltraStatusPanel_P_Width")]
		[LocalizedCategory("LC_Appearance")]		
		[DefaultValue( WidthDefault )]		
		public int Width
		{
			get { return this.width; }
			set
			{
				if ( this.width == value )
					return;

				// Zero is a valid width; only negative values are rejected.
				if ( value < 0)
					throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_13") );

				this.width = value;
				if (this.UltraStatusBar != null)
				{
					this.UltraStatusBar.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.LocationChange,this.Index);
				}
				this.NotifyPropChange( StatusBarPropertyIds.Width );
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Advanced)]
		public int WidthResolved
		{
			get 
			{ 
				if (owningControl == null)
					return width;
				UIElement uiElement = this.UIElement;
				if (uiElement == null)
					return width; 
				// Child elements are brought up to date first, so the width read reflects the
				// current layout.
				uiElement.VerifyChildElements();
				return uiElement.Rect.Width;
			}
		}

		#endregion // Width

		#region AutoSizeWidth

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int AutoSizeWidth
		{
			get
			{
				// With no owner, or a style that cannot auto-size, the stored Width is returned.
				if (this.UltraStatusBar == null || !this.CanAutoSize)
					return this.width;

				this.UpdateAutoSizeInfo();

				AppearanceData appearance = new AppearanceData();

				AppearancePropFlags flags = 
					AppearancePropFlags.ImageHAlign | 
					AppearancePropFlags.ImageVAlign;

				this.ResolveAppearance(ref appearance, ref flags);

				ContentAlignment alignment = AppearanceData.ContentAlignmentFromHVAlign(appearance.ImageHAlign, appearance.ImageVAlign);

				int width = 0;

				if (this.IsButtonStyle)
				{
					// State-style buttons are measured as MdiList buttons so the checked look gets
					// its space.
					UIElementButtonType buttonType = this.IsStateButtonStyle ? UIElementButtonType.MdiList : UIElementButtonType.Default;

					width = ImageAndTextUIElement.CalculateButtonImageAndTextSize(
						this.autoSizeImage, 
						this.autoSizeText, 
						Size.Empty, 
						Size.Empty,
						Size.Empty, 
						false,
						this.UltraStatusBar.ButtonStyleResolved,
						buttonType,
						Border3DSide.All, 						
						alignment).Width;

					// A button with padding takes the resolved border style (see
					// BorderStyleResolved), so its border widths are added.
					if ( this.Padding.IsEmpty == false )
					{
						UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths( this.BorderStyleResolved, Border3DSide.All );

						width += widths.Left + widths.Right;
					}
				}
				else
				{

					width = ImageAndTextUIElement.CalculateImageAndTextSize(
						this.autoSizeImage, 
						this.autoSizeText, 
						Size.Empty, 
						Size.Empty,
						Size.Empty, 
						false, 
						this.BorderStyleResolved, 
						Border3DSide.All, 
						alignment).Width;


				}

				if (this.Padding.Width > 0)
					width += this.Padding.Width * 2;

				// The result is never less than MinWidth; for example a 6-pixel content width with
				// MinWidth 10 returns 10.
				if (width < this.MinWidth)
					return this.MinWidth;

				return width;
			}
		}

		private void UpdateAutoSizeInfo()
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRenderFlags;

			this.ResolveAppearance( ref appearance, ref flags );

			// Progress panels draw a bar instead of an image, so no image space is reserved.
			if (this.Style == PanelStyle.Progress)
				this.autoSizeImage = Size.Empty;
			else if (this.autoSizeImage == Size.Empty)
				this.autoSizeImage = 
					ImageAndTextUIElement.CalculateImageSize( appearance.GetImage(this.UltraStatusBar.ImageList), this.UltraStatusBar.ScaleImages, this.UltraStatusBar.ScaledImageSize, false);


			if (this.autoSizeText == Size.Empty)
			{
				ImageAndTextUIElement.MeasureStringDelegate d = null;

				// Styles whose text changes at run time are measured through MeasurePanelText,
				// which sizes for the widest value they can show.
				switch (this.Style)
				{
					case PanelStyle.AutoStatusText:
					case PanelStyle.Marquee:
					case PanelStyle.KeyState:
					case PanelStyle.Date:
					case PanelStyle.Time:
						d = new ImageAndTextUIElement.MeasureStringDelegate( this.MeasurePanelText );
						break;
				}

				this.autoSizeText = ImageAndTextUIElement.CalculateTextSize(
					this.DisplayText, this.HotKeyPrefix, false,
					this.UltraStatusBar, 
					ref appearance,
					d);
			}			
		}
		private HotkeyPrefix HotKeyPrefix
		{
			get
			{
				// Mnemonics are shown only on button-style panels, and only when the status bar
				// has UseMnemonic on.
				if (this.Style == PanelStyle.Button || this.Style == PanelStyle.StateButton)
				{
					UltraStatusBar sb = this.UltraStatusBar;

					if (sb != null && sb.UseMnemonic )
						return HotkeyPrefix.Show;
				}

				return HotkeyPrefix.None;
			}
		}

		internal Size ImageAndTextSize
		{
			get
			{				
				this.UpdateAutoSizeInfo();

				AppearanceData appearance = new AppearanceData();

				AppearancePropFlags flags = 
					AppearancePropFlags.ImageHAlign | 
					AppearancePropFlags.ImageVAlign;

				this.ResolveAppearance(ref appearance, ref flags);

				ContentAlignment alignment = AppearanceData.ContentAlignmentFromHVAlign(appearance.ImageHAlign, appearance.ImageVAlign);

				return ImageAndTextUIElement.CalculateImageAndTextSize(
					this.autoSizeImage, 
					this.autoSizeText, 
					Size.Empty, 
					Size.Empty,
					Size.Empty, 
					false, 
					UIElementBorderStyle.None,
					Border3DSide.All, 
					alignment);
			}
		}

		#endregion //AutoSizeWidth

		#region MinWidth

		/// <summary>
		/// The <b>MinWidth</b> property determines the minimum width of the panel in pixels.
		/// </summary>
		/// <value>
		/// A <b>System.Int32</b> used to specify the minimum width of the panel.
		/// </value>
		[LocalizedDescription("LD_UltraStatusPanel_P_MinWidth")]
		[LocalizedCategory("LC_Appearance")]		
		[DefaultValue(MinWidthDefault)]		
		public int MinWidth
		{				
			get { return this.minWidth; }
			set
			{				
				if ( this.minWidth == value )
					return;

				this.minWidth = value;
				this.NotifyPropChange( StatusBarPropertyIds.MinWidth );
			}
		}
		#endregion //MinWidth

		#region ToolTipText

		/// <summary>
		/// The ToolTipText for the UltraStatusPanel object.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_ToolTipText")]
		[LocalizedCategory("LC_Appearance")]		
		[DefaultValue("")]		
		[Localizable(true)]		
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}
			set
			{
				if (value == this.toolTipText)
					return;

				this.toolTipText = value;
				this.NotifyPropChange( StatusBarPropertyIds.ToolTipText );				
			}
		}

		#endregion //ToolTipText

		#region Style
		/// <summary>
		/// Determines how a panel responds to mouse clicks.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_Style")]
		[LocalizedCategory("LC_Appearance")]		
		[DefaultValue( PanelStyle.Text)]		
		public PanelStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if (this.style == value)
					return;

				if (!Enum.IsDefined(typeof(PanelStyle), value))
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(PanelStyle));

				// Events are unhooked and the control unparented while the old style is still set,
				// because both helpers choose their work by the current style.
				this.UnhookControl();
				this.UnparentCustomControl();

				this.style = value;
                
				// Hooking happens only after the new style is stored, so the matching events for
				// CharacterPosition or CursorPosition are attached.
				this.HookControl();
				this.ParentCustomControl();

				// Any position text held for the previous style is cleared so that it does not
				// show under the new style.
				this.UpdateDisplayText(null);
                
				this.DirtyText();
				this.DirtyImage();

				this.NotifyPropChange( StatusBarPropertyIds.Style );				
			}
		}

		#endregion //Style

		#region BorderStyle

		/// <summary>
		/// Determines the border style for the panel.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]		
		[DefaultValue( UIElementBorderStyle.Default )]		
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}	
			set
			{
				if (this.borderStyle == value)
					return;

				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

				this.borderStyle = value;
				this.NotifyPropChange( StatusBarPropertyIds.BorderStyle );
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Advanced)]		
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{				 
				// Button panels without padding draw no border of their own.
				if ( ( this.Style == PanelStyle.Button ||
					this.Style == PanelStyle.StateButton ) &&
					this.Padding == Size.Empty )
					return UIElementBorderStyle.None;

				UIElementBorderStyle style = this.borderStyle;

				// Default resolves first to the status bar's panel border style, then to Solid.
				if ( style == UIElementBorderStyle.Default )
				{
					if (this.UltraStatusBar != null)
						style = this.UltraStatusBar.BorderStylePanel;

					if (style == UIElementBorderStyle.Default)
						style  = UIElementBorderStyle.Solid;
				}
				return DrawUtility.AdjustBorderStyle ( style, this.UIElement );				
			}
		}	

		#endregion //BorderStyle
		
		#region Index

		/// <summary>
		/// The index of the UltraStatusPanel object in the parent UltraStatusBar's collection.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_Index")]
		[LocalizedCategory("LC_Appearance")]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		[RefreshProperties(RefreshProperties.All)]		
		public int Index
		{
			get
			{
				if (this.owningCollection == null)
					return -1;

				return this.owningCollection.IndexOf(this);
			}
			set
			{
				if (value < 0)
					throw new System.ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_14") );

				if (this.owningCollection == null)
					throw new System.NotSupportedException( SR.GetString("LE_V2_Exception_15") );

				// A move to the index the panel already holds does nothing and raises no
				// notifications.
				if (this.owningCollection.IndexOf(this) == value)
					return;                
                
				((IList)this.owningCollection)[ value ] = this;                

				if (this.UltraStatusBar != null)
				{
					this.UltraStatusBar.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.Reorder);
				}
				this.NotifyPropChange( StatusBarPropertyIds.Index);
			}
		}
		
		#endregion //Index

		#region Control

		/// <summary>
		///  Specifies a reference to a control.
		/// </summary>
		/// <value>
		/// A reference to another control
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// The <b>Control</b> property returns a reference to the control that is bound to the UltraStatusBar.  This property can be set by the user to tie a control to the statusbar when <see cref="Style"/> is set to ControlContainer.  The <see cref="PanelStyle.CursorPosition"/> and <see cref="PanelStyle.CharacterPosition"/> styles also use this control.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraStatusPanel_P_Control")]
		[LocalizedCategory("LC_Behavior")]		
		[DefaultValue(null)]		
		[TypeConverter(typeof(PanelControlConverter))]		
		[MergableProperty(false)]
		public System.Windows.Forms.Control Control
		{
			get
			{
				return this.control;
			}
			set
			{
				if (this.control != value)
				{
					// The old control is detached while this.control still refers to it; once the
					// field changes, the old handlers can no longer be removed.
					this.UnhookControl();
					this.UnparentCustomControl();

					this.control = value;

					this.ParentCustomControl();                    
					this.HookControl();

					this.NotifyPropChange( StatusBarPropertyIds.Control);
				}
			}
		}

		#endregion //Control

		#region Text

		/// <summary>
		/// The text string associated with the panel.
		/// </summary>
		/// <value>
		/// A <b>System.String</b> representing the text of the panel.  
		/// For panels that only display images, set this property to an empty string.
		/// </value>
		[LocalizedDescription("LD_UltraStatusPanel_P_Text")]
		[LocalizedCategory("LC_Appearance")]		
		[DefaultValue(TextDefault)]
		[Localizable(true)]		
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				// A null assigned over empty text counts as no change, since null is stored as
				// string.Empty.
				if (this.text == value || 
					(value == null & this.text == string.Empty) )
					return;

				if (value == null)
					this.text = string.Empty;
				else
					this.text = value;

				this.DirtyText();

				if (this.UltraStatusBar != null)
				{
					this.UltraStatusBar.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.NameChange,this.Index);
				}
				this.NotifyPropChange( StatusBarPropertyIds.Text );
			}
		}

		/// <summary>
		/// Returns the text being displayed.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DisplayText
		{
			get
			{
				switch ( this.style )
				{
					case PanelStyle.Date:
					case PanelStyle.Time:
						return this.FormatDateTime( DateTime.Now );

					case PanelStyle.ControlContainer:
						return string.Empty;

					case PanelStyle.Progress:
						return UltraProgressBar.FormatText( this.ProgressBarInfo, null );

					case PanelStyle.KeyState:
						if (this.KeyStateInfo.Toggled)
							return this.KeyStateInfo.OnTextResolved;
				
						// When off, the On text is still shown unless the display style is
						// ChangeText; other display styles show the state another way.
						if (this.KeyStateInfo.DisplayStyle == KeyStateDisplayStyle.ChangeText)
							return this.KeyStateInfo.OffTextResolved;

						return this.KeyStateInfo.OnTextResolved;

					case PanelStyle.AutoStatusText:
					case PanelStyle.CharacterPosition:
					case PanelStyle.CursorPosition:
						// An empty display text falls back to Text, so these panels show Text
						// until a position or status string is set.
						if ( this.displayText != null && this.displayText.Length > 0 )
							return this.displayText;

						return this.text;

					case PanelStyle.Marquee:
						return this.MarqueeInfo.CurrentText;
				}

				return this.text;
			}
		}

		#endregion // Text

		#region Enabled

		/// <summary>
		/// Determines if the user can interact with this panel.
		/// </summary>
		/// <value>
		/// <b>True</b> if the panel is enabled, <b>false</b> if the panel is disabled.
		/// </value>
		[LocalizedDescription("LD_UltraStatusPanel_P_Enabled")]
		[LocalizedCategory("LC_Appearance")]		
		[DefaultValue(true)]		
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if (this.enabled == value)
					return;

				this.enabled = value;

				this.NotifyPropChange( StatusBarPropertyIds.Enabled );
			}
		}

		#endregion //Enabled

		#region Visible

		/// <summary>
		///  Determines whether the Panel object should be visible in the UltraStatusBar.
		/// </summary>
		/// <value>
		/// <b>True</b> if the panel is visible, <b>false</b> if the panel is invisible.
		/// </value>
		[LocalizedDescription("LD_UltraStatusPanel_P_Visible")]
		[LocalizedCategory("LC_Appearance")]		
		[DefaultValue(true)]		
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if (this.visible == value)
					return;

				this.visible = value;

				if (this.UltraStatusBar != null)
				{
					if (this.visible)
					{
						this.UltraStatusBar.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.Show,this.Index);			
					}
					else
					{
						this.UltraStatusBar.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.Hide,this.Index);		
					}
				}
				this.NotifyPropChange( StatusBarPropertyIds.Visible );
			}
		}

		#endregion //Visible

		#region SizingMode

		/// <summary>
		/// Specifies sizing behavior of the panel.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_SizingMode")]
		[LocalizedCategory("LC_Behavior")]		
		[DefaultValue(PanelSizingMode.Fixed)]		
		public PanelSizingMode SizingMode
		{			
			get { return this.sizingMode; }
			set
			{
				if (this.sizingMode == value)
					return;

				if (!Enum.IsDefined(typeof(PanelSizingMode), value))
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(PanelSizingMode));

				// this not ideal. We don't want to invalidate the display
				// for all the other panel styles but marquee style resizing is
				// different from normal resizing is that the panel resizes
				// everytime the text changes.
				//
				if ( this.Style == PanelStyle.Marquee )
					this.DirtyText();

				this.sizingMode = value;
				this.NotifyPropChange( StatusBarPropertyIds.SizingMode );
			}
		}

		#endregion //SizingMode

		#region CharacterPositionFormat

		/// <summary>
		/// Specifies the format for the character position panel.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]		
		[LocalizedDescription("LD_UltraStatusPanel_P_CharacterPositionFormat")]
		[Localizable(true)]
		public string CharacterPositionFormat
		{			
			get 
			{ 
				if (this.characterPositionFormat == null)
					return string.Empty;
				return this.characterPositionFormat; 
			}
			set
			{
				if (this.characterPositionFormat == value)
					return;

				this.characterPositionFormat = value;
				// The format is applied at once only for CharacterPosition panels, by reformatting
				// from the attached rich text box.
				if (this.style == PanelStyle.CharacterPosition)
				{
					this.DirtyText();
					this.UpdateSelectionDisplayText( this.Control as RichTextBox);
				}

				this.NotifyPropChange( StatusBarPropertyIds.CharacterPositionFormat );
			}
		}
		
		/// <summary>
		/// Used by the designer to determine if the CharacterPositionFormat should be serialized.
		/// </summary>
		/// <returns>If CharacterPositionFormat needs to be serialized.</returns>
		protected bool ShouldSerializeCharacterPositionFormat()
		{
			// A null field also differs from the default, so an unset format is serialized.
			return this.characterPositionFormat != CharacterPositionFormatDefault;
		}
		
		/// <summary>
		/// Resets the CharacterPositionFormat to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCharacterPositionFormat()
		{
			this.CharacterPositionFormat = CharacterPositionFormatDefault;
		}

		#endregion //CharacterPositionFormat
		
		#region CursorPositionFormat

		/// <summary>
		/// Specifies the format for the cursor position panel.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_CursorPositionFormat")]
		[LocalizedCategory("LC_Appearance")]		
		[DefaultValue(CursorPositionFormatDefault)]
		[Localizable(true)]
		public string CursorPositionFormat
		{
			get 
			{ 
				if (this.cursorPositionFormat == null)
					return string.Empty;

				return this.cursorPositionFormat; 
			}
			set
			{
				if (this.cursorPositionFormat == value)
					return;

				this.cursorPositionFormat = value;
				if (this.style == PanelStyle.CursorPosition)
					this.DirtyText();

				this.NotifyPropChange( StatusBarPropertyIds.CursorPositionFormat );
			}
		}

		#endregion //CursorPositionFormat

		#region DateTimeFormat

		/// <summary>
		/// Use the DateTimeFormat property to format the date or time string when the Style property is set to Date or Time.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_DateTimeFormat")]
		[LocalizedCategory("LC_Appearance")]		
		[DefaultValue("")]		
		[Localizable(true)]
		public string DateTimeFormat
		{
			get 
			{ 
				if ( this.dateTimeFormat == null )
					return string.Empty;

				return this.dateTimeFormat; 
			}
			set
			{
				if (this.dateTimeFormat == value)
					return;

				this.dateTimeFormat = value;

				if ( this.Style == PanelStyle.Date || this.Style == PanelStyle.Time )
					this.DirtyText();

				this.NotifyPropChange( StatusBarPropertyIds.DateTimeFormat);
			}
		}

		#endregion //DateTimeFormat
		
		#region ProgressBarInfo

		/// <summary>
		/// Specifies settings for the progress bar.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The <b>ProgressBarInfo</b> property provides settings for the appearance and the functionality of the progress bar style of panel. 
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraStatusPanel_P_ProgressBarInfo")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]		
		public ProgressBarInfo ProgressBarInfo
		{
			get
			{
				if (this.progressBarInfo == null)
				{
					this.progressBarInfo = new ProgressBarInfo();
			
					// SubObjectPropChangeHandler is in the base class and will
					// forward the message to all listeners
					//
					this.progressBarInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					// The new ProgressBarInfo starts with this panel's FormatInfo; later changes
					// are pushed through the FormatInfo setter.
					this.progressBarInfo.FormatInfo = this.FormatInfo;

					if (this.owningControl != null)
						this.progressBarInfo.InitAppearances(this.owningControl.Appearances);
				}

				return this.progressBarInfo;
			}
		}
		
		/// <summary>
		/// Used by the designer to determine if the ProgressBarInfo should be serialized.
		/// </summary>
		/// <returns>If ProgressBarInfo needs to be serialized.</returns>
		protected bool ShouldSerializeProgressBarInfo()
		{
			return this.progressBarInfo != null && this.progressBarInfo.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets the ProgressBarInfo to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetProgressBarInfo()
		{
			if (this.progressBarInfo != null)
				this.progressBarInfo.Reset();
		}      

		#endregion //ProgressBarInfo
	
		#region StateKeysInfo

		/// <summary>
		/// Specifies settings for the key status on panels of style KeyState.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]		
		[LocalizedDescription("LD_UltraStatusPanel_P_KeyStateInfo")]
		[LocalizedCategory("LC_Appearance")]
		public KeyStateInfo KeyStateInfo
		{
			get
			{
				if (this.keyStateInfo == null)
				{
					this.keyStateInfo = new KeyStateInfo();			
					
					// SubObjectPropChangeHandler is in the base class and will
					// forward the message to all listeners
					//
					this.keyStateInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					// The key state is read when the info is created, so the first display
					// reflects the real toggle state.
					this.keyStateInfo.Toggled = KeyStateManager.GetKeyState( this.keyStateInfo.Key );
				}
				return this.keyStateInfo;
			}
		}
		
		/// <summary>
		/// Used by the designer to determine if the KeyStateInfo should be serialized.
		/// </summary>
		/// <returns>If KeyStateInfo needs to be serialized.</returns>
		protected bool ShouldSerializeKeyStateInfo()
		{
			return this.keyStateInfo != null && this.keyStateInfo.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets the KeyStateInfo to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetKeyStateInfo()
		{
			if (this.keyStateInfo != null)
				this.keyStateInfo.Reset();
		}

		#endregion //KeyStateInfo

		#region Padding

		/// <summary>
		/// Determines the horizontal and vertical padding surrounding a panel's contents.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_Padding")]
		[LocalizedCategory("LC_Appearance")]
		public Size Padding
		{
			get
			{
				return this.padding;
			}	
			set
			{
				if (this.padding == value)
					return;

				if (value.Width < 0 || value.Height < 0)
					throw new System.ArgumentException( SR.GetString("LE_V2_Exception_16") );

				this.padding = value;
				this.NotifyPropChange( StatusBarPropertyIds.Padding );
			}
		}

		/// <summary>
		/// Used by the designer to determine if the Padding should be serialized.
		/// </summary>
		/// <returns>If Padding needs to be serialized.</returns>
		protected bool ShouldSerializePadding()
		{
			return this.padding != Size.Empty;
		}
		
		/// <summary>
		/// Resets the Padding to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPadding()
		{			
			this.Padding = Size.Empty;
		}		

		#endregion //Padding

		#region Checked

		/// <summary>
		/// Used with StateButton style panels to determine whether or not the panel is checked.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_Checked")]
		[LocalizedCategory("LC_Appearance")]		
		[DefaultValue( StateCheckedDefault )]		
		public bool Checked
		{
			get
			{
				return this.stateChecked;
			}
			set
			{
				if (this.stateChecked == value)
					return;

				this.stateChecked = value;

				// ButtonClick is raised on every change to Checked, including changes made in
				// code.
				if (this.UltraStatusBar != null)
					this.UltraStatusBar.FireEvent( StatusBarEventIds.ButtonClick, new PanelEventArgs(this) );

				this.NotifyPropChange( StatusBarPropertyIds.Checked );
			}
		}

		#endregion //Checked

		#region IsButtonStyle

		private bool IsButtonStyle
		{
			get
			{
				switch (this.Style)
				{
					case PanelStyle.Button:
					case PanelStyle.MDIList:
					case PanelStyle.StateButton:
						return true;
				}

				return false;
			}
		}
		
		#endregion //IsButtonStyle

		#region IsStateButtonStyle

		private bool IsStateButtonStyle
		{
			get
			{
				return this.Style == PanelStyle.MDIList || this.Style == PanelStyle.StateButton;
			}
		}

		#endregion //IsStateButtonStyle

		#region SelectionChangedEventHandler

		private EventHandler SelectionChangedHandler
		{
			get
			{
				if ( this.selectionChangedHandler == null )
					this.selectionChangedHandler = new EventHandler(this.OnSelectionChanged);

				return this.selectionChangedHandler;
			}
		}

		#endregion //SelectionChangedEventHandler

		#region RichTextContentsResizedHandler

		private ContentsResizedEventHandler RichTextContentsResizedHandler
		{
			get
			{
				if ( this.contentsResizedHandler == null )
					this.contentsResizedHandler = new ContentsResizedEventHandler(this.OnRichTextContentsResized);

				return this.contentsResizedHandler;
			}
		}

		#endregion // RichTextContentsResizedHandler

		#region RichTextChangedHandler

		private EventHandler RichTextChangedHandler
		{
			get
			{
				if ( this.textChangedHandler == null )
					this.textChangedHandler = new EventHandler(this.OnRichTextChanged);

				return this.textChangedHandler;
			}
		}

		#endregion // RichTextChangedHandler

		#region MouseMoveHandler

		private MouseEventHandler MouseMoveHandler
		{
			get
			{
				if ( this.mouseMoveHandler == null )
					this.mouseMoveHandler = new MouseEventHandler(this.OnMouseMove);

				return this.mouseMoveHandler;
			}
		}

		#endregion //MouseMoveHandler

		#region MouseLeaveHandler

		private EventHandler MouseLeaveHandler
		{
			get
			{
				if ( this.mouseLeaveHandler == null )
					this.mouseLeaveHandler = new EventHandler(this.OnMouseLeave);

				return this.mouseLeaveHandler;
			}
		}

		#endregion //MouseLeaveHandler

		#region CanAutoSize

		private bool CanAutoSize
		{
			get
			{
				switch (this.Style)
				{
					case PanelStyle.Progress:
						// A progress panel auto-sizes only while it shows its label; a
						// ProgressBarInfo that has not been created counts as showing one.
						return this.progressBarInfo == null || this.progressBarInfo.ShowLabel;
					case PanelStyle.ControlContainer:
					case PanelStyle.MDIList:
						return false;					
				}

				return true;
			}
		}

		#endregion //CanAutoSize

		#region MarqueeInfo

		/// <summary>
		/// Specifies settings for the marquee on panels of type MarqueeText.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]		
		[LocalizedCategory("LC_Appearance")]		
		[LocalizedDescription("LD_UltraStatusPanel_P_MarqueeInfo")]
		public MarqueeInfo MarqueeInfo
		{
			get
			{
				if (this.marqueeInfo == null)
				{
					this.marqueeInfo = new MarqueeInfo( this );

					// SubObjectPropChangeHandler is in the base class and will
					// forward the message to all listeners
					//
					this.marqueeInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.marqueeInfo;
			}
		}
		
		/// <summary>
		/// Used by the designer to determine if MarqueeInfo should be serialized.
		/// </summary>
		/// <returns>If MarqueeInfo needs to be serialized.</returns>
		protected bool ShouldSerializeMarqueeInfo()
		{
			return this.marqueeInfo != null && this.marqueeInfo.ShouldSerialize();
		}

		/// <summary>
		/// Resets the MarqueeInfo to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarqueeInfo()
		{
			if (this.marqueeInfo != null)
				this.marqueeInfo.Reset();
		}
		
		#endregion //MarqueeInfo

		#region WrapText

		/// <summary>
		/// A DefaultableBoolean that specifies if text in a 'marquee panel' should be wrapped.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_P_WrapText")]		 
		[LocalizedCategory("LC_Appearance")]		
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean WrapText
		{
			get { return this.wrapText; }
			set
			{
				if (this.wrapText == value)
					return;

				if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.wrapText = value;
				this.NotifyPropChange(StatusBarPropertyIds.WrapText);
			}
		}
		
		#endregion //WrapText

		#region FormatInfo

		/// <summary>
		/// Gets or sets the format information to be applied when System.Double, System.Single,
		/// System.Int32, System.Int64, or System.DateTime objects are assigned to
		/// the <see cref="Text"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">Numeric values are formatted as strings by calling the ToString method
		/// on the assigned values.  This proeprty can provide an IFormatProvider that will be
		/// passed to the ToString method to format the numeric value into a string.  If this
		/// property is not set, the CurrentCulture of the thread will be used.  A common usage
		/// would be to provide a NumberFormatInfo or DateTimeFormatInfo object to this property.</p>
		/// <seealso cref="Text"/>
		/// </remarks>		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IFormatProvider FormatInfo
		{
			get { return this.formatInfo; }
			set
			{
				if ( this.formatInfo == value )
					return;

				this.formatInfo = value;
				this.DirtyText();

				if (this.progressBarInfo != null)
					this.progressBarInfo.FormatInfo = value;

				this.NotifyPropChange( StatusBarPropertyIds.FormatInfo );
			}
		}

		#endregion //FormatInfo

		#region AccessibilityObject

		/// <summary>
		/// Returns the IAccessible object.
		/// </summary>
		/// <returns>
		/// The IAccessible object.
		/// </returns>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]	
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Windows.Forms.AccessibleObject AccessibilityObject
		{
			get
			{
				if (this.accessibleObject == null)
				{
					this.accessibleObject = CreateAccessibilityInstance();
				}
				return this.accessibleObject;
			}
		}

		#endregion //AccessibilityObject

		#region AccessibleDescription

		/// <summary>
		/// Specifies the description of the panel displayed by accessibility clients.
		/// </summary>
		/// <value>
		/// Description of the control used by accessibility client applications.
		/// </value>
		[LocalizedCategory("Accessibility")]		
		[LocalizedDescription("The description of the panel displayed by accessibility clients.")]
		[DefaultValue(null)]		
		[Localizable(true)]
		public string AccessibleDescription
		{
			get
			{
				return this.accessibleDescription;
			}
			set
			{
				if (value == this.accessibleDescription)
					return;

				this.accessibleDescription = value;
				if (this.UltraStatusBar != null)
				{
					this.UltraStatusBar.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.DescriptionChange,this.Index);
				}				
			}
		}

		#endregion //AccessibleDescription

		#region AccessibleName

		/// <summary>
		/// Specifies the name of the panel displayed by accessibility clients.
		/// </summary>
		/// <value>
		/// Name of the control used by accessibility client applications.
		/// </value>
		///<remarks>
		/// <para class="body">
		/// Clients may provide their own name for the control, which is what this property provides.
		/// </para>
		/// </remarks>
		[LocalizedCategory("Accessibility")]		
		[LocalizedDescription("The name of the panel displayed by accessibility clients.")]
		[DefaultValue(null)]		
		[Localizable(true)]
		public string AccessibleName
		{
			get
			{
				return this.accessibleName;
			}
			set
			{
				if (value == this.accessibleName)
					return;

				this.accessibleName = value;
				if (this.UltraStatusBar != null)
				{
					this.UltraStatusBar.AccessibilityNotifyClientsInternal(System.Windows.Forms.AccessibleEvents.NameChange,this.Index);
				}			
			}
		}

		#endregion //AccessibleName

		#region DefaultAction

		/// <summary>
		/// Describes the action that is performed on the control.
		/// </summary>
		protected virtual string DefaultAction
		{
			get
			{
				switch ( this.Style )
				{
					case PanelStyle.Button:
						return SR.GetString("AccessibleActionPush");

					case PanelStyle.CharacterPosition:
						return SR.GetString("AccessibleActionShowCaretPosDialog");

					case PanelStyle.StateButton:
						return this.Checked ? SR.GetString("AccessibleActionUncheck") : SR.GetString("AccessibleActionCheck");
				}
				return null;
			}
		}

		#endregion //DefaultAction
        
		#endregion // Properties

		#region Methods 

		#region InitControl

		/// <summary>
		/// Initializes the control for use.
		/// </summary>
		protected internal void InitControl( UltraStatusBar owningControl )
		{
			// A panel may be initialized again by the same status bar, but never by a different
			// one.
			if (this.owningControl != owningControl && this.owningControl != null)
			{
				// sanity check..  Its not really feasible to allow a panel object
				// to be moved from one status bar to another status bar...  too many
				// internal index dependencies and hook ups..	
				//                
				throw new System.NotSupportedException(SR.GetString("LE_V2_Exception_12"));
			}

			this.owningControl = owningControl;
			// The owning collection is taken from the new owner before ParentCustomControl runs;
			// Index depends on it.
			this.owningCollection = this.owningControl.Panels;

			// A hosted control is parented only after the owner is known; before that,
			// ParentCustomControl does nothing.
			this.ParentCustomControl();

			if (this.marqueeInfo != null)
				this.marqueeInfo.ResetMarquee();

			if ( this.keyStateInfo != null )
				this.keyStateInfo.Toggled = KeyStateManager.GetKeyState( this.keyStateInfo.Key );

			if ( this.progressBarInfo != null )
				this.progressBarInfo.InitAppearances( this.owningControl.Appearances );
		}

		#endregion //InitControl

		#region DirtyText

		internal void DirtyText()
		{
			this.autoSizeText = Size.Empty;

			// The cached text size is always discarded, but only automatically sized panels force
			// the layout to be rebuilt.
			if (this.sizingMode != PanelSizingMode.Automatic)
				return;

			UIElement uiElement = this.UIElement;

			// The UIElement rects will be out of sync until the elements are repositioned.
			if (uiElement != null)
				// the UIElement rects will be out of synch until we reposition the elements
				uiElement.ControlElement.DirtyChildElements( true );
		}

		#endregion //DirtyText

		#region DirtyImage

		internal void DirtyImage()
		{
			this.autoSizeImage = Size.Empty;

			if (this.sizingMode != PanelSizingMode.Automatic)
				return;

			UIElement uiElement = this.UIElement;

			// The UIElement rects will be out of sync until the elements are repositioned.
			if (uiElement != null)
				// the UIElement rects will be out of synch until we reposition the elements
				uiElement.ControlElement.DirtyChildElements( true );

		}

		#endregion //DirtyImage

		#region UpdateText

		internal void UpdateDisplayText( string newValue )
		{
			if (this.displayText == newValue)
				return;

			this.displayText = newValue;

			UIElement uiElement = this.UIElement;

			// No invalidation is made while the element is painting, which would request another
			// paint from inside the paint.
			if ( uiElement != null && uiElement.IsDrawing == false )
				uiElement.Invalidate();
		}

		#endregion //UpdateText

		#region SetCustomControlVisibility

		internal void SetCustomControlVisibility( bool value )
		{
			if ( this.Style == PanelStyle.ControlContainer &&
				null != this.control )
				this.control.Visible = value;	
		}

		#endregion // SetCustomControlVisibility

		#region UnparentCustomControl

		internal void UnparentCustomControl()
		{
			if ( this.Style == PanelStyle.ControlContainer &&
				this.control != null && 
				this.UltraStatusBar != null )
				this.UltraStatusBar.ReparentControl( this.control, null );	
		}

		#endregion //UnparentCustomControl

		#region ParentCustomControl

		internal void ParentCustomControl()
		{
			if ( this.Style == PanelStyle.ControlContainer &&
				this.UltraStatusBar != null )
				this.UltraStatusBar.ReparentControl( this.control, this.UltraStatusBar );	
		}

		#endregion //ParentCustomControl

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when one of the object's sub-objects fires a PropChange notification.
		/// </summary>
		/// <param name="propChangeInfo">Contains information about the change </param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// Changes in the root appearance can alter font or image, so both cached sizes are
			// invalidated.
			if (this.HasAppearance && 
				propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				this.DirtyImage();
				this.DirtyText();

				this.NotifyPropChange(StatusBarPropertyIds.Appearance, propChangeInfo);
			}
			else if (this.progressBarInfo == propChangeInfo.Source )
			{
				if (this.Style == PanelStyle.Progress)
				{
					this.DirtyText();
					this.UpdateDisplayText( null );
				}

				this.NotifyPropChange(StatusBarPropertyIds.ProgressBarInfo, propChangeInfo);
			}
			else if (this.keyStateInfo == propChangeInfo.Source )
			{
				// The toggle state is read again because the key being watched may have changed.
				this.keyStateInfo.Toggled = KeyStateManager.GetKeyState( this.keyStateInfo.Key );
				this.NotifyPropChange(StatusBarPropertyIds.KeyStateInfo, propChangeInfo);
			}
			else if (this.marqueeInfo == propChangeInfo.Source )
			{
				if ( propChangeInfo.PropId is StatusBarPropertyIds )
				{
					switch ( (StatusBarPropertyIds)propChangeInfo.PropId )
					{
						// Only a direction or style change affects the measured marquee size.
						case StatusBarPropertyIds.Direction:
						case StatusBarPropertyIds.MarqueeStyle:
							this.DirtyText();
							break;
					}
				}
				this.NotifyPropChange(StatusBarPropertyIds.MarqueeInfo, propChangeInfo);
			}

			base.OnSubObjectPropChanged(propChangeInfo);
		}
		
		#endregion //OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Frees the resources used by the object.
		/// </summary>
		protected override void OnDispose()
		{
			// Events are removed before the control reference is dropped; otherwise UnhookControl
			// would have nothing to detach from.
			this.UnhookControl();
			this.UnparentCustomControl();

			this.control = null;

			// Only a holder that has an appearance is unsubscribed; a holder without one keeps its
			// subscription.
			if (this.HasAppearance)
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}

			if (this.progressBarInfo != null)
			{
				this.progressBarInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.progressBarInfo.Dispose();
				this.progressBarInfo = null;
			}

			if (this.keyStateInfo != null)
			{
				this.keyStateInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.keyStateInfo.Dispose();
				this.keyStateInfo = null;
			}

			base.OnDispose();
		}

		#endregion //OnDispose

		#region DoDefaultAction

		/// <summary>
		/// Invokes the associated panel.
		/// </summary>
		protected virtual void DoDefaultAction()
		{
			// don't do the action if the object is disabled.
			if (!this.Enabled)
				return;

			// don't do the action if the statusbar or form are disabled.
			if (this.UltraStatusBar == null || !this.UltraStatusBar.Enabled)
				return;

			switch ( this.Style )
			{
				case PanelStyle.CharacterPosition:
					this.ShowCaretPositionDialog();
					break;

				case PanelStyle.Button:
					this.UltraStatusBar.FireEvent( StatusBarEventIds.ButtonClick, new PanelEventArgs(this) );
					break;

				case PanelStyle.StateButton:
					this.Checked = !this.Checked;
					break;				
			}


		}
		#endregion //DoDefaultAction

		#region HookControl

		private void HookControl()
		{
			// In design mode no events are attached, and UnhookControl returns at the same point,
			// keeping the two symmetric.
			if (owningControl!=null && owningControl.IsDesignMode)
				return;

			if (this.control == null) 
				return;

			// Every hook also subscribes to Disposed, so a disposed control clears Control and its
			// handlers are removed.
			this.control.Disposed += new EventHandler(this.OnControlDisposed);

			switch ( this.style )
			{
				case PanelStyle.CharacterPosition:
					if (this.control is RichTextBox)
					{
						RichTextBox richt = this.control as RichTextBox;

						richt.SelectionChanged += this.SelectionChangedHandler;
						this.UpdateSelectionDisplayText( richt );

						richt.ContentsResized += this.RichTextContentsResizedHandler;
						richt.TextChanged += this.RichTextChangedHandler;
					}
					break;

				case PanelStyle.CursorPosition:
					if (this.control != null)
					{
						this.control.MouseMove += this.MouseMoveHandler;
						this.control.MouseLeave  += this.MouseLeaveHandler;
					}
					break;
			}
		}

		#endregion //HookControl

		#region UnhookControl

		private void UnhookControl()
		{
			if (owningControl!=null && owningControl.IsDesignMode)
				return;

			if (this.control == null) 
				return;

			this.control.Disposed -= new EventHandler(this.OnControlDisposed);

			switch ( this.style )
			{
				case PanelStyle.CharacterPosition:
					if (this.control is RichTextBox)
					{
						RichTextBox richt = this.control as RichTextBox;

						richt.SelectionChanged -= this.SelectionChangedHandler;
						richt.ContentsResized -= this.RichTextContentsResizedHandler;
						richt.TextChanged -= this.RichTextChangedHandler;
					}
					break;

				case PanelStyle.CursorPosition:
					if (this.control != null)
					{
						this.control.MouseMove -= this.MouseMoveHandler;
						this.control.MouseLeave  -= this.MouseLeaveHandler;
					}
					break;
			}
		}

		#endregion //UnhookControl

		#region OnRichTextContentsResized

		private void OnRichTextContentsResized(object sender, ContentsResizedEventArgs e)
		{
			RichTextBox richText = sender as RichTextBox;

			this.UpdateSelectionDisplayText( richText );
		}

		#endregion //OnRichTextContentsResized

		#region OnRichTextChanged

		private void OnRichTextChanged(object sender, EventArgs e)
		{
			RichTextBox richText = sender as RichTextBox;

			// Text changes with the caret at index 0 raise no SelectionChanged, so the position is
			// refreshed here.
			if ( richText != null && richText.SelectionStart == 0 )
				this.UpdateSelectionDisplayText( richText );
		}

		#endregion // OnRichTextChanged

		#region OnSelectionChanged

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			RichTextBox richText = sender as RichTextBox;

			this.UpdateSelectionDisplayText( richText );
		}
		
		#endregion //OnSelectionChanged

		#region UpdateSelectionDisplayText

		private void UpdateSelectionDisplayText( RichTextBox richText)
		{
			if (richText == null)
				return;

			// Any failure while reading positions from the rich text box leaves the last display
			// text in place.
			try
			{
				int line		= 1;
				int character	= 1;

				int selIndex	= richText.SelectionStart;

				string [] lines = richText.Lines;

				// With the caret at index 0 the defaults of line 1, column 1 stand, and no
				// position lookups are made.
				if ( selIndex > 0 )
				{
					// Line is zero-based here; it is incremented only after the empty-line checks
					// below, which index lines[] with the zero-based value.
					line = richText.GetLineFromCharIndex( selIndex );

					Point point			= richText.GetPositionFromCharIndex( selIndex );
					// The character index at x = 0 on the caret's row gives the start of the
					// visual line, so wrapped rows count columns from their own left edge rather
					// than from the last hard line break.
					int beginningOfLine	= richText.GetCharIndexFromPosition(new Point( 0, point.Y ) );
				
					character = selIndex - beginningOfLine;					

					// Column 1 is shown when the caret sits at a line start, on an empty line, or
					// after a trailing empty line at the end of the text; otherwise the zero-based
					// offset is made one-based.
					if (character == 0 ||
						lines == null || 
						lines.Length == 0 ||
						( line < lines.Length && lines[line].Length == 0 ) ||
						( line >= lines.Length && lines[lines.Length - 1].Length == 0 && selIndex == richText.Text.Length ) )
						character = 1;
					else
						character++;

					line++;
				}

				// add one since characters positions start at one.  We don't
				// do this to the line since we want to calculate the correct
				// line position before checking the count of characters before
				// updating it.
				selIndex++;

				this.UpdateDisplayText( 
					this.FormatCharacterPosition( character, line, selIndex, GetLineCount( richText ) ) );

				this.DirtyText();

			}
			catch
			{
				// nothing to do here, carry on
			}
		}


		#endregion // UpdateSelectionDisplayText

		#region GetLineCount

		/// <summary>
		/// Returns 0 for a null box or null Lines; without word wrap, returns the count of hard
		/// lines.
		/// </summary>
		internal static int GetLineCount( System.Windows.Forms.RichTextBox richText )
		{
			if ( richText == null )
				return 0;

			string [] lines = richText.Lines;

			if ( lines == null )
				return 0;

			// if the control isn't wrapping words, the logic is very 
			// simple, return the number of lines
			if ( richText.WordWrap == false )
				return lines.Length;

			int characterCount = 0;

			// otherwise we need to walk through the lines and determine
			// how many lines will the text wrap to. First we determine the
			// total count of characters
			foreach ( string line in lines )
				characterCount += line.Length + 1;

			// With word wrap on, lines[] holds only hard lines, so the visual line count comes
			// from the line index of the position just past the text. Each hard line adds one for
			// its break; for example "ab" and "c" give 3 + 2 = 5.
			characterCount = richText.GetLineFromCharIndex( characterCount );
			
			// the character index returned is zero based
			return characterCount + 1;
		}

		#endregion //GetLineCount

		#region OnMouseLeave

		private void OnMouseLeave(object sender, EventArgs e)
		{
			this.UpdateDisplayText( null );
			this.DirtyText();
		}

		#endregion //OnMouseLeave

		#region OnMouseMove

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			Point location = new Point(e.X, e.Y); 

			// Moves outside the control's display rectangle are treated as a mouse leave and clear
			// the position text.
			if ( this.control != null && this.control.DisplayRectangle.Contains( location ) )
			{
				this.UpdateDisplayText( this.FormatCursorPosition(location.X, location.Y) );

				// this will cause the panels to get invalidated. 
				this.DirtyText();
				
				return;
			}

			this.OnMouseLeave( sender, e );
		}

		#endregion //OnMouseMove

		#region OnControlDisposed

		private void OnControlDisposed(object sender, EventArgs e)
		{
			// parent logic will undo the hookups.
			//
			this.Control = null;
		}

		#endregion //OnControlDisposed

		#region FormatDateTime

		internal string FormatDateTime( DateTime date )
		{
			// A format that throws falls through to the short date ("d") or short time ("t")
			// pattern for the current style.
			if ( this.DateTimeFormat != null && this.DateTimeFormat.Length > 0 )
			{
				try
				{
					return date.ToString( this.DateTimeFormat, this.FormatInfo );
				}
				catch
				{
					// invalid format, fall to the default format.
				}
			}
			
			if ( this.style == PanelStyle.Date )
				return date.ToString( "d", this.FormatInfo);

			return date.ToString( "t", this.FormatInfo);
		}

		#endregion //FormatDateTime

		#region FormatCharacterPosition

		private string FormatCharacterPosition( int character, int line, int characterCount, int lineCount )
		{
			try
			{
				// An empty or failing custom format falls back to the default format, so a
				// position string is always produced.
				if (this.characterPositionFormat != null && this.characterPositionFormat.Length > 0)
					return GetFormattedCharacterString( this.characterPositionFormat , line, character, characterCount, lineCount );
			}
			catch
			{
			}

			return GetFormattedCharacterString( CharacterPositionFormatDefault , line, character, characterCount, lineCount ); 

		}

		#endregion // FormatCharacterPosition

		#region GetFormattedCharacterString

		private string GetFormattedCharacterString( string format, int line, int character, int characterCount, int lineCount )
		{						
			StringBuilder text = new StringBuilder( format );

			text.Replace( CharacterPositionLine, line.ToString( this.FormatInfo ) );
			text.Replace( CharacterPositionCharacter, character.ToString( this.FormatInfo  ) );
			text.Replace( CharacterPositionLineCount, lineCount.ToString( this.FormatInfo  ) );
			text.Replace( CharacterPositionCharCount, characterCount.ToString( this.FormatInfo ) );

			return text.ToString();
		}

		#endregion // GetFormattedCharacterString

		#region FormatCursorPosition

		private string FormatCursorPosition(int x, int y)
		{
			try
			{
				if (this.cursorPositionFormat != null && this.cursorPositionFormat.Length > 0)
					return GetFormattedCursorString(this.cursorPositionFormat, x, y);
			}
			catch
			{
			}

			return GetFormattedCursorString(CursorPositionFormatDefault, x, y); 
		}

		#endregion // FormatCursorPosition

		#region GetFormattedCursorString

		private string GetFormattedCursorString(string format, int x, int y)
		{						
			StringBuilder sb = new StringBuilder(format);

			sb.Replace(CursorPositionX, x.ToString(this.FormatInfo));
			sb.Replace(CursorPositionY, y.ToString(this.FormatInfo));

			// [Width] and [Height] stay unreplaced when no control is attached.
			if (this.Control != null)
			{
				sb.Replace(CursorPositionWidth, this.Control.Width.ToString(this.FormatInfo));
				sb.Replace(CursorPositionHeight, this.Control.Height.ToString(this.FormatInfo));
			}

			return sb.ToString();
		}

		#endregion // GetFormattedCursorString


		#region MeasurePanelText

		/// <summary>
		/// Measures the widest text a run-time-updated style can show. The result is never narrower
		/// than minWidth; with no Graphics or Font it is Size.Empty.
		/// </summary>
		private Size MeasurePanelText( System.Drawing.Graphics g, Font f, StringFormat sf, string text)
		{
			if ( g == null || f == null )
				return Size.Empty;

			Size size = Size.Empty;
			
			switch ( this.Style )
			{
				case PanelStyle.Marquee:
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;	
			
					this.ResolveAppearance( ref appearance, ref flags );	

					string maxText = this.Text;
				
					MarqueeInfo info = this.MarqueeInfo;

					Direction direction	= info.MarqueeDirection;
					MarqueeStyle style	= info.MarqueeStyle;

					if (direction == Direction.TopToBottom ||
						direction == Direction.BottomToTop ||
						style == MarqueeStyle.Flashing ||
						style == MarqueeStyle.Typing)
					{
						// Vertical, flashing and typing marquees are measured wrapped to the
						// panel's inner width, so the height reflects the wrapped text; other
						// marquees are measured on a single line.
						sf.FormatFlags = StringFormatFlags.NoClip;

						UIElement uiElement = this.UIElement;
						int width = uiElement == null ? this.Width : uiElement.Rect.Width;

						// account for padding
						width -= this.Padding.Width * 2;						

						// An image that is not centred takes its own horizontal space, so it is
						// taken out of the width available for text.
						if ( appearance.ImageHAlign != HAlign.Center)
							width -= this.autoSizeImage.Width;

						if ( this.BorderStyleResolved != UIElementBorderStyle.None)
						{
							UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths( this.BorderStyleResolved, Border3DSide.All, uiElement );

							width -= widths.Left + widths.Top;
						}
						
						size = Size.Ceiling( g.MeasureString(maxText, f, width, sf) );
					}
					else
						size = Size.Ceiling( g.MeasureString(maxText, f, new PointF(0,0), sf) );
				}
					break;

				case PanelStyle.CharacterPosition:
				{
					// Large placeholder values produce the widest likely string for this format,
					// so an auto-sized panel does not grow as the caret moves. Line is the first
					// argument here, in the order of FormatCharacterPosition's signature.
					string widestText = this.FormatCharacterPosition( 9999, 999999, 9999999, 999999 );

					size = Size.Ceiling( g.MeasureString(widestText, f, new PointF(0,0), sf) );
				}
					break;

				case PanelStyle.CursorPosition:
				{
					// Four-digit placeholder coordinates reserve enough width that the panel does
					// not resize on every mouse move.
					string widestText = this.FormatCursorPosition( 9999, 9999 );

					size = Size.Ceiling( g.MeasureString(widestText, f, new PointF(0,0), sf) );
				}
					break;

				case PanelStyle.KeyState:
				{

					SizeF onTextSize = g.MeasureString( this.KeyStateInfo.OnTextResolved, f, new PointF(0,0), sf );
					SizeF offTextSize = g.MeasureString( this.KeyStateInfo.OffTextResolved, f, new PointF(0,0), sf );
					
					SizeF newSize = new SizeF( Math.Max( onTextSize.Width, offTextSize.Width ), Math.Max( onTextSize.Height, offTextSize.Height ) );

					size = Size.Ceiling( newSize );
				}
					break;

				case PanelStyle.AutoStatusText:
				{
					UltraStatusBar sb = this.UltraStatusBar;

					if (sb == null)
						return Size.Empty;

					ICollection texts = sb.GetStatusBarTexts();

					if (texts == null)
						return Size.Empty;


					SizeF maxSize = SizeF.Empty;

					// Each dimension takes the largest value from any status text, so width and
					// height may come from different strings.
					foreach ( object o in texts)
					{
						string statusText = o as string;

						if (statusText != null)
						{
							// match to the longest string in the list
							SizeF textSize = g.MeasureString( statusText, f, new PointF(0,0), sf );
							
							if (textSize.Width > maxSize.Width)
								maxSize.Width = textSize.Width;

							if (textSize.Height > maxSize.Height)
								maxSize.Height = textSize.Height;						
						}
					}

					size = Size.Ceiling(maxSize);

				}
					break;
				case PanelStyle.Time:
				case PanelStyle.Date:
				{
					SizeF maxSize = SizeF.Empty;
					int year = DateTime.Today.Year;

					// Every month from March to December is sampled on days 22 to 29 at 00:59:59,
					// and the widest formatted result is kept. Day 29 is valid in each of these
					// months, so no DateTime here can be out of range.
					for ( int month = 3; month <= 12; month++ )
					{
						for ( int day = 1; day <= 8; day++ )
						{							
							DateTime dt = new DateTime( year, month, 21 + day, 0, 59, 59);

							string dateText = this.FormatDateTime( dt );
							
							SizeF textSize = g.MeasureString( dateText, f, new PointF(0,0), sf );

							if (textSize.Width > maxSize.Width)
								maxSize.Width = textSize.Width;

							if (textSize.Height > maxSize.Height)
								maxSize.Height = textSize.Height;

						}
					}

					size = Size.Ceiling(maxSize);

				}
					break;
			}

			// The measured width is raised to minWidth, but the measured height is kept.
			if (size.Width < this.minWidth )
				return new Size( this.minWidth, size.Height ); 


			return size;
			
		}

		#endregion // MeasurePanelText

		#region GetForm

		private Form GetForm()
		{
			if (this.UltraStatusBar == null)
				return null;

			return this.UltraStatusBar.FindForm();
		}

		#endregion //GetForm

		#region ResolveAppearance
		/// <summary>
		/// Resolves the appearances
		/// </summary>
		/// <param name="appearance">A reference to an Appearance object which will be updated with the current resolved appearance.</param>
		/// <param name="requestedProps"> A reference to a bitflag which indicates which properties need to be resolved. This is also updated to indicate which properties have yet to be resolved.</param>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// if the appearance is null then just merge the data directly
			if (this.UltraStatusBar == null)
			{
				if(this.HasAppearance)
					this.Appearance.MergeData(ref appearance, ref requestedProps );
			}
			else
				this.UltraStatusBar.ResolvePanelAppearance(this, ref appearance, ref requestedProps );
		}

		#endregion //ResolveAppearance

		#region ToString

		/// <summary>
		/// Returns a custom string for the panel.
		/// </summary>
		/// <returns>The concatenation of the panel style and the key (if any).</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat( "Panel [{0}]", this.Style );

			if ( this.Key != null && this.Key.Length > 0 )
				sb.AppendFormat( ", Key = {0}", this.Key );

			switch ( this.Style )
			{
				case PanelStyle.ControlContainer:
					if ( this.Control != null )
					{
						if (this.Control.Site != null)
							sb.AppendFormat( ", Control = {0}", this.Control.Site.Name );
						else
							sb.AppendFormat( ", Control = {0}", this.Control.Name );
					}
					break;

				case PanelStyle.KeyState:
					sb.AppendFormat( ", KeyState = {0}", this.KeyStateInfo.Key );
					break;

				case PanelStyle.Marquee:
					sb.AppendFormat( ", Marquee Style = {0}", this.MarqueeInfo.MarqueeStyle );
					break;

				case PanelStyle.Progress:
					sb.AppendFormat( ", Progress Style = {0}", this.ProgressBarInfo.Style );
					break;

				case PanelStyle.StateButton:
					if (this.Checked)
						sb.Append(", (Checked)");
					break;
			}

			return sb.ToString();
		}

		#endregion //ToString

		#region ShowCaretPositionDialog

		/// <summary>
		/// Shows the caret position dialog for rich text boxes.
		/// </summary>
		/// <returns>Returns true if the dialog was successfully displayed</returns>
		public bool ShowCaretPositionDialog()
		{
			// Only panels of CharacterPosition style and associated with rich text boxes   
			// can show the caret position dialog.
			//
			RichTextBox rtb = this.Control as RichTextBox;
			// Only CharacterPosition panels with a RichTextBox attached can show the caret
			// position dialog.
			if ( this.Style != PanelStyle.CharacterPosition || rtb == null )
				return false;

			UltraStatusBar usb = this.UltraStatusBar;
			if ( null == usb )
				return false;

			// Before display character position dialog event notification.
			//
			CancelablePanelEventArgs e = new CancelablePanelEventArgs( this );
			usb.FireEvent( StatusBarEventIds.BeforeDisplayCharacterPositionDialog, e );
			// A handler of the Before event can cancel the dialog; false is returned then.
			if ( e.Cancel )
				return false;

			// Display the dialog.
			//
			CaretPositionDialog dlg = new CaretPositionDialog( );
		
			dlg.InitializeDialog( rtb );
			Form form = null;
			UIPermission permission = null;
			try
			{
				permission = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
				// The window permission is asserted before the owning form is looked up; if the
				// lookup fails, the dialog is shown without an owner.
				permission.Assert();
				form = this.GetForm();
			}
			catch { }

			try
			{
				if ( null == form )
					dlg.ShowDialog();
				else
					dlg.ShowDialog( form );
			}
			catch{}
			
			// After display character position dialog event notification.
			//
			usb.FireEvent( StatusBarEventIds.AfterDisplayCharacterPositionDialog, new PanelEventArgs( this ) );

			return true;
		}
		#endregion //ShowCaretPositionDialog

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates a new  UltraStatusPanelAccessibleObject instance to be used as the base for the accessibility object associated with this object.
		/// </summary>
		/// <returns>UltraStatusPanel Accessibility object</returns>
		/// <remarks>
		/// <br />Notes for Inheritors: You may override this method to change the AccessibleObject instance this control exposes.
		/// </remarks>
		protected virtual System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			if (this.UltraStatusBar != null)
			{
				return this.UltraStatusBar.CreateAccessibilityInstance(this);
			}
			else
			{
				return new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel.UltraStatusPanelAccessibleObject(this).AccessibleObject;
			}			
		}

		#endregion //CreateAccessibilityInstance

		#endregion // Methods

        #region UltraStatusPanelTypeConverter

        /// <summary>
        /// Provides type conversion for <see cref="UltraStatusPanel"/>
        /// </summary>
        public sealed class UltraStatusPanelTypeConverter : TypeConverter
        {
            #region CanConvertTo

            /// <summary>
            /// Overridden. See <see cref="TypeConverter.CanConvertTo(ITypeDescriptorContext, Type)"/>.
            /// </summary>
            /// <param name="context">Format context</param>
            /// <param name="destinationType">Conversion type</param>
            /// <returns>True if the conversion can be performed false if otherwise</returns>
            public override bool CanConvertTo(
                ITypeDescriptorContext context,
                Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                {
                    return true;
                }

                return base.CanConvertTo(context, destinationType);
            }

            #endregion // CanConvertTo

            #region ConvertTo

            /// <summary>
            /// Overridden. See <see cref="TypeConverter.ConvertTo(ITypeDescriptorContext, CultureInfo, Object, Type)"/>.
            /// </summary>
            /// <param name="context">Format context</param>
            /// <param name="culture">Culture info</param>
            /// <param name="value">Arbitrary value</param>
            /// <param name="destinationType">Convert to type</param>
            /// <returns>Converted object</returns>
            public override object ConvertTo(
                ITypeDescriptorContext context,
                CultureInfo culture,
                object value,
                Type destinationType)
            {
                if (destinationType == null)
                {
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_10"));
                }

                if (destinationType == typeof(InstanceDescriptor) &&
                    value is UltraStatusPanel)
                {
                    System.Type ownerType = typeof(UltraStatusPanel);

                    // The designer recreates the panel through its parameterless constructor and
                    // then sets its properties one by one, since the descriptor is marked
                    // incomplete.
                    ConstructorInfo constructorInfo = ownerType.GetConstructor(new System.Type[] { });

                    if (constructorInfo != null)
                    {
                        return new InstanceDescriptor(constructorInfo, new object[] { }, false);
                    }
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }

            #endregion // ConvertTo
        }

        #endregion // UltraStatusPanelTypeConverter

        #region UltraStatusPanelAccessibleObject

		public class UltraStatusPanelAccessibleObject : AccessibleObjectWrapper
        {
            
			UltraStatusPanel panel = null;

			#region Constructor

			public UltraStatusPanelAccessibleObject(UltraStatusPanel panel)
			{
				this.panel = panel;				
			}

			#endregion //Constructor

			#region Base Class Overrides

			#region GetMarshallingControl

			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return this.panel.UltraStatusBar;
			}

			#endregion //GetMarshallingControl

			#region GetChild

			/// <summary>
			/// Returns the child object at the specified index.
			/// </summary>
			/// <param name="index">the specified index</param>
			/// <returns>
			/// An AccessibleObject that represents the child object at the given index.
			/// </returns>
			public override System.Windows.Forms.AccessibleObject GetChild(int index)
			{
				UIElement element = this.panel.UIElement;

				if (element != null && element.HasChildElements)
				{
					int childIndex = 0;
					foreach(UIElement tempElement in element.ChildElements)
					{
						if (tempElement!= null  && tempElement.IsAccessibleElement)
						{
							// Index counts only accessible child elements; elements that are null
							// or not accessible are skipped.
							if (childIndex==index)
							{
								return tempElement.AccessibilityInstance;							
							}
							else
							{
								childIndex++;
							}
						}
					}                
				}

				return base.GetChild( index );
			}

			#endregion //GetChild		 

			#region GetChildCount

			/// <summary>
			/// Returns the number of children belonging to an accessible object.
			/// </summary>
			/// <returns>
			/// The number of children belonging to an accessible object.
			/// </returns>
			public override int GetChildCount()
			{
				int count = 0;

				UIElement element = this.panel.UIElement;

				if (element != null && element.HasChildElements)
				{
					foreach(UIElement tempElement in element.ChildElements)
					{
						if (tempElement!= null  && tempElement.IsAccessibleElement)
						{
							count++;                             
						}
					}					
				}

				return count;
			}

			#endregion //GetChildCount

			#region HitTest

			/// <summary>
			/// Returns the child object at the given screen coordinates.  AccessibleNavigation.Up
			/// Returns this object.
			/// </summary>
			/// <param name="x">The horizontal screen coordinate.</param>
			/// <param name="y">The vertical screen coordinate.</param>
			/// <returns>
			/// An AccessibleObject that represents the child object at the given screen
			/// coordinates.
			/// </returns>
			public override System.Windows.Forms.AccessibleObject HitTest(int x, int y)
			{
				UIElement element = this.panel.UIElement;

				if (element != null)
					return element.HitTest(x,y);

				return null;
			}

			#endregion //HitTest

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns>
			/// An AccessibleObject that represents the navigational object selected.
			/// </returns>
			public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case System.Windows.Forms.AccessibleNavigation.Up:
					case System.Windows.Forms.AccessibleNavigation.Down:
						return null;

					case System.Windows.Forms.AccessibleNavigation.Previous:
					case System.Windows.Forms.AccessibleNavigation.Left:
						if (this.panel.UltraStatusBar==null)
							return null;
						
						int currentIndex1 = this.panel.Index;

						// The first panel has no previous sibling.
						if (currentIndex1 == 0)
							return null;
						else
							return this.panel.UltraStatusBar.Panels[currentIndex1 - 1].AccessibilityObject;

					case System.Windows.Forms.AccessibleNavigation.Next:
					case System.Windows.Forms.AccessibleNavigation.Right:
					{
						if (this.panel.UltraStatusBar==null)
							return null;

						int index = this.panel.Index;
						if (index < this.panel.UltraStatusBar.Panels.Count - 1)
							return this.panel.UltraStatusBar.Panels[index+1].AccessibilityObject;
						else if (index == this.panel.UltraStatusBar.Panels.Count - 1)
						{
							UIElement element = this.panel.UltraStatusBar.UIElement.GetDescendant(typeof(SizeGripUIElement));
							if (element != null)
								return element.AccessibilityInstance;
							
							return null;
						}
						break;
					}
				}

				return base.Navigate(navdir);
			}

			#endregion //Navigate

			#region DoDefaultAction

			/// <summary>
			/// Performs the default action associated with the object.
			/// </summary>
			public override void DoDefaultAction()
			{
				this.panel.DoDefaultAction();
			}

			#endregion //DoDefaultAction

			#region DefaultAction

			/// <summary>
			/// Gets the default action for the object.
			/// </summary>
			public override string DefaultAction
			{
				get { return this.panel.DefaultAction; }
			}

			#endregion //DefaultAction

			#region Bounds

			/// <summary>
			/// Gets the bounds of the accessible object, in screen coordinates.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UIElement element = this.panel.UIElement;
					System.Windows.Forms.Control control = element == null ? null : element.Control;						

					if (control != null && !control.IsDisposed && !control.Disposing)
						return control.RectangleToScreen(element.Rect);
					else
						return Rectangle.Empty;
				}
			}

			#endregion //Bounds

			#region KeyboardShortcut

			/// <summary>
			/// Gets the object shortcut key or access key for an accessible object.
			/// </summary>
			public override string KeyboardShortcut
			{
				get
				{
					switch ( this.panel.Style )
					{
						case PanelStyle.Button:
						case PanelStyle.StateButton:
							char mnemonic = Utilities.GetFirstMnemonicChar( this.panel.DisplayText );
							
							if (mnemonic != '\0')
								return new string(mnemonic, 1);

							break;
					}

					return null;
				}
			}

			#endregion //KeyboardShortcut

			#region Name

			/// <summary>
			/// Gets or sets the name of the accessible object.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					// A name set on the accessible object comes first, then AccessibleName, then
					// the display text with mnemonics removed.
					if (name == null)
					{
						if (this.panel.AccessibleName != null)
							name = this.panel.AccessibleName;
						else
							name = Utilities.StripMnemonics(this.panel.DisplayText);
					}					
					
					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion //Name

			#region Parent

			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					if (this.panel.UltraStatusBar==null)
						return null;
					return ((System.Windows.Forms.Control)this.panel.UltraStatusBar).AccessibilityObject;						
				}
			}

			#endregion //Parent

			#region Role

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					switch( this.panel.Style )
					{
						case PanelStyle.AutoStatusText:
						case PanelStyle.CharacterPosition:
						case PanelStyle.CursorPosition:
						case PanelStyle.Date:
						case PanelStyle.KeyState:
						case PanelStyle.Text:
							return System.Windows.Forms.AccessibleRole.StaticText;

						case PanelStyle.Marquee:
							return System.Windows.Forms.AccessibleRole.StaticText;

						case PanelStyle.Time:
							return System.Windows.Forms.AccessibleRole.Clock;

						case PanelStyle.ControlContainer:
							return System.Windows.Forms.AccessibleRole.Pane;

						case PanelStyle.MDIList:
							return System.Windows.Forms.AccessibleRole.Grouping;

						case PanelStyle.Progress:
							return System.Windows.Forms.AccessibleRole.ProgressBar;						

						case PanelStyle.Button:
							return System.Windows.Forms.AccessibleRole.PushButton;						

						case PanelStyle.StateButton:
							return System.Windows.Forms.AccessibleRole.CheckButton;
					}

					return System.Windows.Forms.AccessibleRole.None;
				}
			}

			#endregion //Role

			#region State

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					System.Windows.Forms.AccessibleStates value = System.Windows.Forms.AccessibleStates.None;					

					UltraStatusBar sb = this.panel.UltraStatusBar;
					UIElement element = this.panel.UIElement;
				
					switch (this.panel.Style)
					{
						case PanelStyle.Marquee:

							if (this.panel.MarqueeInfo.IsActive)
								value |= System.Windows.Forms.AccessibleStates.Marqueed;

							break;
						case PanelStyle.StateButton:

							if (this.panel.Checked)
								value |= System.Windows.Forms.AccessibleStates.Checked;

							break;						
					}


					// Invisible support
                    if ( !this.panel.Visible ||
						 sb == null ||
						 !sb.Visible )
						value |= System.Windows.Forms.AccessibleStates.Invisible;
					else
					if (
						element == null ||
						element.ClipRect.Size.IsEmpty)
						value |= System.Windows.Forms.AccessibleStates.Offscreen;
					

					// Unavailable support
					if (!this.panel.Enabled ||
						sb == null ||
						!sb.Enabled)
						value |= System.Windows.Forms.AccessibleStates.Unavailable;

					// Sizeable support
					if (this.panel.SizingMode == PanelSizingMode.Adjustable &&
						sb != null &&
						sb.ResizeStyle != ResizeStyle.None)
						value |= System.Windows.Forms.AccessibleStates.Sizeable;

					if (element != null && this.panel.IsButtonStyle)
					{
						PanelButtonUIElement button = element.GetDescendant(typeof(PanelButtonUIElement)) as PanelButtonUIElement;

						// Pressed support
						if (button != null && button.IsMouseDown)
							value |= System.Windows.Forms.AccessibleStates.Pressed;
					}
					return value;
				}
			}

			#endregion //State

			#region Value

			/// <summary>
			/// Gets or sets the value of an accessible object.
			/// </summary>
			public override string Value
			{
				get
				{
					switch (this.panel.Style)
					{
						case PanelStyle.Progress:
							// The ProgressBarInfo property creates the info on first use, so a
							// progress panel always has one to read.
							return this.panel.ProgressBarInfo.Value.ToString();
					}

					return null;
				}
				set
				{
				}
			}

			#endregion //Value

			#endregion //Base Class Overrides
		}

		#endregion //UltraStatusPanelAccessibleObject

	}
}
