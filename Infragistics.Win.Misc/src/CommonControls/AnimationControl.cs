using System;
using System.Text;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Win.Misc.CommonControls;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.CommonControls {
	#region CommonControlBase

	/// <summary>
	/// Base class for Common Control wrappers
	/// </summary>
	[Designer(typeof(UltraControlDesigner), typeof(IDesigner))]
	public abstract class CommonControlBase : Control
	{
		/// <summary>
		/// Constructor
		/// </summary>
		protected CommonControlBase()
		{
			// The native common control paints itself, so Windows Forms user painting stays off.
			SetStyle(ControlStyles.UserPaint, false);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, false);
		}


		/// <summary>
		/// Indicates which Common Control is being used
		/// </summary>
		protected abstract CommonControlClasses CommonControlType 
		{
			get;
		}


		/// <summary>
		/// Creates control
		/// </summary>
		protected override void CreateHandle()
		{
			// Common control classes are registered once per handle; a handle recreate reuses the
			// registration.
			if (!this.RecreatingHandle)
			{
				NativeWindowMethods.INITCommonControls iccex 
					= new NativeWindowMethods.INITCommonControls(CommonControlType);
				
				NativeWindowMethods.InitCommonControls(iccex);
			}

			base.CreateHandle();
		}


		/// <summary>
		/// Window proc
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// Reflect WM_NOTIFY and WM_COMMAND
			//
			if ((m.Msg & NativeWindowMethods.WM_REFLECT) != 0)
			{
				int reflectedMessage = unchecked(m.Msg & ~NativeWindowMethods.WM_REFLECT);

				this.ProcessReflectedMessage(ref m, reflectedMessage);
			}
			// Process WM_PARENTNOTIFY
			//
			else if (m.Msg == NativeWindowMethods.WM_PARENTNOTIFY)
			{
				int notification = NativeWindowMethods.LoWord(m.WParam.ToInt32());

				// Direct WM_PARENTNOTIFY messages are passed with reflected set to false so
				// overrides can tell them apart from the reflected case.
				ProcessParentNotifyMessage(ref m, (WmParentNotifyMessage)notification, false);
			}

			// The base procedure always runs afterwards, so the Process* hooks observe messages
			// without replacing default handling.
			base.WndProc (ref m);
		}


		#region WmParentNotifyMessage

		/// <summary>
		/// Events that are passed in the wParam of the WM_PARENTNOTIFY message.
		/// </summary>
		protected enum WmParentNotifyMessage : int
		{
			/// <summary>
			/// Dispatched when this window has been created
			/// </summary>
			Create = 1,

			/// <summary>
			/// Dispatched when this window has been destroyed
			/// </summary>
			Destroy = 2,

			/// <summary>
			/// Dispatched when the left mouse button is clicked on this window
			/// </summary>
			LButtonDown = 0x201,

			/// <summary>
			/// Dispatched when the right mouse button is clicked on this window
			/// </summary>
			RButtonDown = 0x204,

			/// <summary>
			/// Dispatched when the middle mouse button is clicked on this window
			/// </summary>
			MButtonDown = 0x207,

			/// <summary>
			/// Dispatched when an extended mouse button is clicked on this window
			/// </summary>
			XButtonDown = 0x20B
		}
		#endregion // WmParentNotificationMessage

		/// <summary>
		/// Processes the reflected window message received from parent window
		/// </summary>
		protected virtual void ProcessReflectedMessage(ref Message m, int reflectedMessage)
		{
			// Handle specific reflected messages
			//
			switch (reflectedMessage)
			{
				case NativeWindowMethods.WM_NOTIFY:
					// For WM_NOTIFY, lParam points to an NMHDR whose code field selects the
					// notification.
					NativeWindowMethods.NMHDR nmhdr 
						= (NativeWindowMethods.NMHDR)m.GetLParam(typeof(NativeWindowMethods.NMHDR));

					// Dispatch the message to more specific event
					//
					this.ProcessNotifyMessage(ref m, nmhdr.code);

					break;

				case NativeWindowMethods.WM_COMMAND:
					// For WM_COMMAND, the notification code is in the high word of wParam.
					int notificationCode = NativeWindowMethods.HiWord(m.WParam.ToInt32());

					// Dispatch the message to more specific event
					//
					this.ProcessCommandMessage(ref m, notificationCode);

					break;

				case NativeWindowMethods.WM_PARENTNOTIFY:
					int notification = NativeWindowMethods.LoWord(m.WParam.ToInt32());

					this.ProcessParentNotifyMessage(ref m, (WmParentNotifyMessage)notification, true); 
					
					break;
			}


		}


		/// <summary>
		/// Processes the command message
		/// </summary>
		protected virtual void ProcessCommandMessage(ref Message m, int notificationCode)
		{
		}


		/// <summary>
		/// Processes the notify message
		/// </summary>
		protected virtual void ProcessNotifyMessage(ref Message m, int notificationCode)
		{
		}


		/// <summary>
		/// Processes the parent notify message
		/// </summary>
		protected virtual void ProcessParentNotifyMessage(ref Message m, WmParentNotifyMessage notificationType, bool reflected)
		{
		}


		/// <summary>
		/// Changes the style bits of the control's HWND
		/// </summary>
		/// <param name="styleToAdd">Style bit to add to the style bit set</param>
		protected void AddStyle(int styleToAdd)
		{
			// Style changes on an uncreated handle are skipped; the styles then come only from
			// CreateParams when the handle is created.
			if (!this.IsHandleCreated)
				return;

			int oldStyle = NativeWindowMethods.GetWindowLong(this.Handle, 
				NativeWindowMethods.GWL_STYLE);

			int newStyle = oldStyle | styleToAdd;

			NativeWindowMethods.SetWindowLong(this.Handle, 
				NativeWindowMethods.GWL_STYLE, newStyle);
		}


		/// <summary>
		/// Changes the extended style bits of the control's HWND
		/// </summary>
		/// <param name="styleToAdd">Style bit to add to the extended style bit set</param>
		protected void AddExStyle(int styleToAdd)
		{
			if (!this.IsHandleCreated)
				return;

			int oldStyle = NativeWindowMethods.GetWindowLong(this.Handle, 
				NativeWindowMethods.GWL_EXSTYLE);

			int newStyle = oldStyle | styleToAdd;

			NativeWindowMethods.SetWindowLong(this.Handle, 
				NativeWindowMethods.GWL_EXSTYLE, newStyle);
		}


		/// <summary>
		/// Changes the style bits of the control's HWND
		/// </summary>
		/// <param name="styleToRemove">Style bit to remove from the style bit set</param>
		protected void RemoveStyle(int styleToRemove)
		{
			if (!this.IsHandleCreated)
				return;

			int oldStyle = NativeWindowMethods.GetWindowLong(this.Handle, 
				NativeWindowMethods.GWL_STYLE);

			int newStyle = oldStyle & ~styleToRemove;

			NativeWindowMethods.SetWindowLong(this.Handle, 
				NativeWindowMethods.GWL_STYLE, newStyle);
		}


		/// <summary>
		/// Changes the extended  style bits of the control's HWND
		/// </summary>
		/// <param name="styleToRemove">Extended style bit to remove from the extended style bit set</param>
		protected void RemoveExStyle(int styleToRemove)
		{
			if (!this.IsHandleCreated)
				return;

			int oldStyle = NativeWindowMethods.GetWindowLong(this.Handle, 
				NativeWindowMethods.GWL_EXSTYLE);

			int newStyle = oldStyle & ~styleToRemove;

			NativeWindowMethods.SetWindowLong(this.Handle, 
				NativeWindowMethods.GWL_EXSTYLE, newStyle);
		}


		/// <summary>
		/// Converts the IStyle.BorderStyle to the appropriate set of flags for the CreateParams structure
		/// </summary>
		/// <param name="cp">CreateParams structure to be changed</param>
		/// <param name="borderStyle">New border style</param>
		protected void AddBorderStyle(CreateParams cp, BorderStyle borderStyle)
		{
			// CreateParams is a class, so changes made here are visible to the caller.
			if (cp == null)
				return;
			
			int nStyle = cp.Style;
			int nExStyle = cp.ExStyle;

			AddBorderStyle(ref nStyle, ref nExStyle, borderStyle);

			cp.Style = nStyle;
			cp.ExStyle = nExStyle;
		}

	
		/// <summary>
		/// Adds the appropriate style vits to the existing style bits
		/// </summary>
		/// <param name="currentStyle">Style bits to change</param>
		/// <param name="currentExStyle">Extended style bits to change</param>
		/// <param name="borderStyle">New border style</param>
		protected void AddBorderStyle(ref int currentStyle, ref int currentExStyle, BorderStyle borderStyle)
		{
			// Each case sets one border flag and clears the other so the two never combine; a
			// value not listed leaves both unchanged.
			switch (borderStyle)
			{
				case System.Windows.Forms.BorderStyle.None:
					currentExStyle = currentExStyle & ~NativeWindowMethods.WS_EX_CLIENTEDGE;
					currentStyle = currentStyle & ~NativeWindowMethods.WS_BORDER;
					break;
						
				case System.Windows.Forms.BorderStyle.Fixed3D:
					currentExStyle = currentExStyle | NativeWindowMethods.WS_EX_CLIENTEDGE;
					currentStyle = currentStyle & ~NativeWindowMethods.WS_BORDER;
					break;

				case System.Windows.Forms.BorderStyle.FixedSingle:
					currentExStyle = currentExStyle & ~NativeWindowMethods.WS_EX_CLIENTEDGE;
					currentStyle = currentStyle | NativeWindowMethods.WS_BORDER;
					break;
			}
		}


		/// <summary>
		/// Modifies the border of the control in the case that the BorderStyle
		/// has been modified
		/// </summary>
		/// <param name="borderStyle">New border style</param>
		protected void UpdateBorderStyle(BorderStyle borderStyle)
		{
			if (!this.IsHandleCreated)
				return;

			int newNStyle = NativeWindowMethods.GetWindowLong(this.Handle, 
				NativeWindowMethods.GWL_STYLE);

			int newNStyleEx = NativeWindowMethods.GetWindowLong(this.Handle,
				NativeWindowMethods.GWL_EXSTYLE);

			AddBorderStyle(ref newNStyle, ref newNStyleEx, borderStyle);

			// Changing window styles does not redraw the frame by itself, so callers recreate the
			// control after this.
			NativeWindowMethods.SetWindowLong(this.Handle, 
				NativeWindowMethods.GWL_STYLE, newNStyle);

			NativeWindowMethods.SetWindowLong(this.Handle,
				NativeWindowMethods.GWL_EXSTYLE, newNStyleEx);
		}


		/// <summary>
		/// Provides a standard way for controls to be recreated
		/// </summary>
		protected virtual void RecreateControl()
		{
			if (!this.IsHandleCreated)
				return;

			this.RecreateHandle();
		}


		#region Common Control Hidden Members

		/// <summary>
		/// Occurs when this window has been repainted
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event PaintEventHandler Paint
		{
			add		{ base.Paint += value; }
			remove	{ base.Paint -= value; }
		}

		/// <summary>
		/// Gets or sets the background image displayed in the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override System.Drawing.Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}

		#endregion		
	}

	#endregion // CommonControlBase

	#region AnimationControl
	/// <summary>
	/// A AnimationControl composite control used to display AVI movies<br></br>
	/// All formats not supported but majority are so far. Current limitations are: 
	/// <br></br>
	/// AVI only (can also play the movie resident in shell32.dll)
	/// </summary>
	[LicenseProvider(typeof(UltraLicenseProvider)),
	 DefaultProperty("FileName"),
	 DefaultEvent("StateChanged"),
	 Designer(typeof(Infragistics.Win.Misc.CommonControls.Design.AnimationControlDesigner), typeof(IDesigner)),
	 ToolboxBitmap(typeof(AnimationControl)),
	 UltraLicense("AnimationControl")]
	public class AnimationControl : CommonControlBase, IUltraLicensedComponent
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public AnimationControl() : base()
		{
			// Checked in the constructor so an unlicensed use fails before any handle is made.
			license = Utilities.ValidateLicense(typeof(AnimationControl), this);

			// Should not control tab identity as it intereferes with the child controls tab stops
			this.SetStyle(ControlStyles.Selectable, false);

			this.TabStop = false;

		}
		#endregion


		#region Control Events

		private static readonly object EventStateChanged = new object();

		/// <summary>
		/// This event is fired when the AnimationControl's state has changed.
		/// </summary>
		[LocalizedCategory("LC_Property Changed")]
		[LocalizedDescription("LD_AnimationControl_E_StateChanged")]
		public event EventHandler StateChanged
		{
			add		{ this.Events.AddHandler(EventStateChanged, value); }
			remove	{ this.Events.RemoveHandler(EventStateChanged, value); }
		}

		/// <summary>
		/// Fires the StateChanged event
		/// </summary>
		/// <param name="e">Arguments to accompany the event</param>
		protected virtual void OnStateChanged(EventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE__Exception_6"));

			EventHandler eventHandler = (EventHandler) this.Events[EventStateChanged];

			if (eventHandler != null)
				eventHandler(this, e);
		}


		/// <summary>
		/// Indicates the type of Common Control
		/// </summary>
		protected override CommonControlClasses CommonControlType
		{
			get
			{
				return CommonControlClasses.AnimateClass;
			}
		}


		/// <summary>
		/// This message is sent just before adding our new style bits.
		/// </summary>
		protected override CreateParams CreateParams 
		{
			get
			{
				CreateParams cp = base.CreateParams;

				// The control is the system animation window class; the style flags below are
				// fixed when the handle is created, so changing them means a recreate.
				cp.ClassName = "SysAnimate32";
				cp.Caption = String.Empty;
				

				// Reads the field directly, which BorderStyle sets before it recreates the handle.
				AddBorderStyle(cp, borderStyle);


				if (this.AutoCenter)
					cp.Style |= NativeWindowMethods.ACS_CENTER;

				if (this.AutoPlay)
					cp.Style |= NativeWindowMethods.ACS_AUTOPLAY;

				if (this.Transparent)
					cp.Style |= NativeWindowMethods.ACS_TRANSPARENT;

				if (this.UseTimer)
					cp.Style |= NativeWindowMethods.ACS_TIMER;


				return cp;
			}
		}


		/// <summary>
		/// Overridden. Used to handle the playing of other properties once the handle has been created.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			// A new native window has no clip open, so the cached flags are cleared before
			// AutoPlay can reopen one.
			isOpen = false;
			isPlaying = false;

			base.OnHandleCreated(e);

			if (this.AutoPlay)
				this.Open();
		}
		#endregion // Control Events

		#region CommonControl Hidden Members

		/// <summary>
		/// Gets or sets the font of the control.
		/// </summary>
		[Browsable(false),
		 EditorBrowsable(EditorBrowsableState.Never)]
		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		/// <summary>
		/// Gets or sets the foreground color of the control.
		/// </summary>
		[Browsable(false),
		 EditorBrowsable(EditorBrowsableState.Never)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user can give the focus to this control using the TAB key.
		/// </summary>
		[DefaultValue(false)]
		public new bool TabStop
		{
			get	{ return base.TabStop; }
			set	{ base.TabStop = value; }
		}

		/// <summary>
		/// Gets the default Input Method Editor (IME) mode supported by this control.
		/// </summary>
		protected override ImeMode DefaultImeMode
		{
			get { return ImeMode.Disable; }
		}


		/// <summary>
		/// Gets or sets the Input Method Editor (IME) mode supported by this control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never),
		 Browsable(false)]
		new public ImeMode	ImeMode
		{
			get	{ return base.ImeMode; }

			set	{ base.ImeMode = value; }
		}
			/// <summary>
		/// Overridden. Hide text.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never),
		 Browsable(false)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}
		#endregion // CommonControl Hidden Members

		#region Base Class Overrides

		#region ProcessCommandMessage
		/// <summary>
		/// Overridden. Checks for notifcations indicating whether the animation
		/// is playing.
		/// </summary>
		/// <param name="m">The window message.</param>
		/// <param name="notificationCode">The notification code of the command message.</param>
		protected override void ProcessCommandMessage(ref Message m, int notificationCode)
		{
			switch (notificationCode)
			{
				// The native control reports start and stop of playback through WM_COMMAND
				// notifications; isPlaying follows them and is not set by Play.
				case NativeWindowMethods.ACN_START:
					isPlaying = true;
					this.OnStateChanged(EventArgs.Empty);
					break;
				case NativeWindowMethods.ACN_STOP:
					isPlaying = false;
					this.OnStateChanged(EventArgs.Empty);
					break;
			}
		}
		#endregion // ProcessCommandMessage

		#region Dispose
		/// <summary>
		/// Overridden. Cleans up the object.
		/// </summary>
		/// <param name="disposing">True when called from Dispose.</param>
		protected override void Dispose( bool disposing )
		{
			// Closing first sends messages while the handle is still valid; shell32 is freed only
			// after no clip can refer to it.
			this.Close();
			this.UnloadShellLibrary();
			base.Dispose(disposing);
		}
		#endregion // Dispose

		#region RecreateControl
		/// <summary>
		/// Overridden. Closes the animation, recreates the control and resumes playing if the animation was playing.
		/// </summary>
		protected override void RecreateControl()
		{
			// Read before Close, which clears isPlaying, so playback can resume on the new handle.
			bool wasPlaying = this.IsPlaying;
			if (this.IsHandleCreated && this.IsOpen)
			{
				this.Close();
				this.OnStateChanged(EventArgs.Empty);
			}

			base.RecreateControl();
			
			if (wasPlaying && !this.IsPlaying)
				this.Play();
		}
		#endregion // RecreateControl

		#region WndProc
		/// <summary>
		/// Overridden. Handles hit tests.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// Override our hit test so that mouse messages outside the client area
			// are passed onto the parent.
			if (m.Msg == NativeWindowMethods.WM_NCHITTEST)
			{
				// lParam holds screen coordinates as two signed 16-bit words.
				int lParam = m.LParam.ToInt32();
				int xPos = lParam & 0xFFFF;

				// convert coordinate from unsigned short to signed value
				xPos = unchecked((short)xPos);

				int yPos = lParam >> 16;
				
				Point pt = new Point(xPos, yPos);
				Point inClient = this.PointToClient(pt);

				if ( this.ClientRectangle.Contains(inClient) )
					m.Result = (IntPtr) NativeWindowMethods.HTCLIENT;
				else
					m.Result = (IntPtr) NativeWindowMethods.HTTRANSPARENT;
				
				return;
			}

			base.WndProc (ref m);

		}
		#endregion // WndProc

		#endregion // Base Class Overrides

		#region Properties

		#region Public Properties

		#region About
		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 EditorBrowsable(EditorBrowsableState.Never),
		 LocalizedCategory("LC_Design"),
		 ParenthesizePropertyName(true),
		 MergableProperty(false),
		 Editor(typeof(AboutDialogEditor), typeof(UITypeEditor)),
		 DesignOnly(true),
		 LocalizedDescription("LD_AnimationControl_P_About")]
		public object About
		{
			get { return null; }
		}
		#endregion // About

		#region IsPlaying
		/// <summary>
		/// Indicates if the AnimationControl is currently playing.
		/// </summary>
		[Browsable(false)]
		public bool IsPlaying
		{
			get { return this.isPlaying; }
		}
		#endregion // IsPlaying

		#region IsOpen
		/// <summary>
		/// Indicates if the AnimationControl is currently open.
		/// </summary>
		[Browsable(false)]
		public bool IsOpen
		{
			get { return this.isOpen; }
		}
		#endregion // IsOpen

		#region FileName
		/// <summary>
		/// Determines the AVI file that is to be played
		/// </summary>
		[LocalizedCategory("LC_Behavior"), 
		 DefaultValue(""),
		 LocalizedDescription("LD_AnimationControl_P_FileName"),
		 Editor(typeof(Infragistics.Win.Misc.CommonControls.Design.AVIFileEditor), typeof(UITypeEditor))]
		public string FileName
		{
			get
			{
				return this.filename;
			}
			set
			{
				if (this.filename == value)
					return;

				// Computed before the file is stopped and closed, so a file clip that was playing
				// restarts with the new name.
				bool isPlayRequired = this.IsPlaying && this.IsFileAnimation;
				
				// If we're an AviFile animation, stop playing and close the file.
				if (this.IsFileAnimation)
				{
					if (this.IsPlaying)
						this.Stop();

					if (this.IsOpen)
						this.Close();
				}

				this.filename = value;

				// Play opens the clip with AnimationSource, so for a resource source the new name
				// is stored but not opened.
				if (this.autoPlay || isPlayRequired)
					this.Play();
			}
		}
		#endregion // FileName

		#region AutoPlay

		/// <summary>
		/// Indicates whether the animation should start playing immediately upon being opened. This property is false by default.<br></br>
		/// At design-time AutoPlay will cause the animation to restart whenever it goes off-screen and is redrawn; this is a feature 
		/// of the Win32 control. <br></br>
		/// AutoPlay only works on AVI File animations; resource animations must be explicitly played.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), 
		 DefaultValue(false),
		 LocalizedDescription("LD_AnimationControl_P_AutoPlay")]
		public bool AutoPlay
		{
			get
			{
				return this.autoPlay;
			}

			set
			{
				if (this.autoPlay == value)
					return;

				this.autoPlay = value;

				// AutoPlay is a creation style, so it takes effect only on a new handle.
				this.RecreateControl();
			}
		}
		#endregion // AutoPlay

		#region AutoCenter

		/// <summary>
		/// Indicates if the animation within the control window is centered. This property is false by default.
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
		 DefaultValue(false),
		 LocalizedDescription("LD_AnimationControl_P_AutoCenter")]
		public bool AutoCenter
		{
			get
			{
				return this.autoCenter;
			}

			set
			{
				if (this.autoCenter == value)
					return;

				this.autoCenter = value;

				this.RecreateControl();
			}
		}
		#endregion // AutoCenter

		#region UseTimer
		/// <summary>
		/// Indicates if the AVI animation should be played to the system clock rather than an animation timeline. This property is false by default.
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
		 DefaultValue(false),
		 LocalizedDescription("LD_AnimationControl_P_UseTimer")]
		public bool UseTimer
		{
			get
			{
				return this.useTimer;
			}

			set
			{
				if (this.useTimer == value)
					return;

				this.useTimer = value;

				this.RecreateControl();
			}
		}
		#endregion // UseTimer

		#region Transparent
		/// <summary>
		/// Indicates if the AVI animation should be played over its background
		/// window (e.g., the parent window or other windows behind it). This property is true by default.
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
		 DefaultValue(true),
		 LocalizedDescription("LD_AnimationControl_P_Transparent")]
		public bool Transparent
		{
			get
			{
				return this.transparent;
			}

			set
			{
				if (this.transparent == value)
					return;

				this.transparent = value;

				this.RecreateControl();
			}
		}
		#endregion // Transparent

		#region BorderStyle
		/// <summary>
		/// Specifies the border style for the control window. The default is Fixed3D.
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
		 DefaultValue(BorderStyle.Fixed3D),
		 LocalizedDescription("LD_AnimationControl_P_BorderStyle")]
		public BorderStyle BorderStyle 
		{
			get
			{
				return this.borderStyle;
			}

			set
			{
				if (borderStyle == value)
					return;
					
				if (!Enum.IsDefined(typeof(BorderStyle), value))
					throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(BorderStyle));

				this.borderStyle = value;
					
				if (IsHandleCreated) 
				{
					// The styles are patched in place and the window is then rebuilt, which
					// reapplies them through CreateParams.
					UpdateBorderStyle(value);
					this.RecreateControl();
				}
			}
		}
		#endregion // BorderStyle

		#region AnimationSource

		/// <summary>
		/// Determines if the animation to play is the AviFile at the FileName location, the Copy animation from shell32.dll or the Delete animation from shell32.dll
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
		 DefaultValue(AnimationType.AviFile),
		 LocalizedDescription("LD_AnimationControl_P_AnimationSource")]
		public AnimationType AnimationSource
		{
			get
			{
				return this.animationSource;
			}

			set
			{
				if (this.animationSource == value)
					return;

				// Checked so that an arbitrary cast integer never reaches ACM_OPEN as a resource
				// id.
				if (!Enum.IsDefined(typeof(AnimationType), value))
					throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(AnimationType));

				// If we're currently playing the animation, stop it and re-enable autoplay.
				//
				bool wasPlaying = this.IsPlaying;

				// We're open, but closed still needs to be called as we could be an AVI 
				// file animation that is currently playing
				this.Close();
						
				this.animationSource = value;
				
				if (this.AutoPlay || wasPlaying)
					this.Play();
			}
		}

		#endregion // AnimationSource

		#endregion // Public Properties

		#region Internal Properties

		#region IsFileAnimation
		
		internal bool IsFileAnimation
		{
			get { return this.AnimationSource == AnimationType.AviFile; }
		}

		#endregion //IsFileAnimation
			
		#endregion //Internal Properties

		#region Protected Properties

		#region DefaultSize

		/// <summary>
		/// Default size of the control
		/// </summary>
		protected override Size DefaultSize 
		{
			get { return new Size(184, 60); }
		}

		#endregion //DefaultSize

		#endregion //Protected Properties

		#endregion // Properties

		#region IUltraLicensedComponent

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion // IUltraLicensedComponent

		#region Methods

		#region Public Methods

		#region Open

		/// <param name="source">Determines the source of the animation</param>
		/// <param name="filename">Used only when source is AviFile; specifies the AviFile to open</param>
		private void Open(AnimationType source, string filename) 
		{
			if (!this.IsHandleCreated)
				return;

			// Reopening the same clip is skipped; for resource sources the file name is ignored in
			// the comparison.
			if (this.IsOpen && source == this.AnimationSource
				&& (!this.IsFileAnimation || filename == this.filename))
			{
				return;
			}

			this.Close();

			// Set before the open attempt, so the source changes even when the open fails.
			this.animationSource = source;

			int ret = 0;

			if (source == AnimationType.AviFile)
			{
				// Save the filename so the this.Play() method will work correctly
				this.filename = filename;

				ret = NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_OPEN, 0, filename);
			}
			else
			{
				this.LoadShellLibrary();
				// The resource id is the numeric value of the AnimationType, loaded from shell32
				// mapped as a data file.
				ret = NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_OPEN, this.hModuleShell, (int) source);
			}
			
			// A zero return means the open failed and isOpen stays false, so Play does nothing
			// afterwards.
			if (ret != 0)
				this.isOpen = true;
		}


		/// <summary>
		/// Attempts to open an AVI file
		/// </summary>
		/// <param name="filename">Filename to play</param>
		public void Open(string filename)
		{
			this.Open(AnimationType.AviFile, filename);
		}


		/// <summary>
		/// Attempts to open an animation from its animation type
		/// </summary>
		public void Open()
		{
			this.Open(this.AnimationSource, this.FileName);
		}
		#endregion // Open

		#region Stop
		/// <summary>
		/// Stops the video animation
		/// </summary>
		public void Stop()
		{
			if (!this.IsOpen)
				return;

			if (!this.IsHandleCreated)
				return;

			// isPlaying is cleared right away instead of waiting for the ACN_STOP notification.
			NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_STOP, 0, IntPtr.Zero);

			this.isPlaying = false;
		}
		#endregion // Stop

		#region Seek
		/// <summary>
		/// Changes to the specified animation frame and stops, but does not close the file
		/// </summary>
		/// <param name="frame">Frame to seek to</param>
		public void Seek(int frame)
		{
			// Playing one repetition from a frame to the same frame leaves that frame shown, with
			// the clip still open.
			this.Play(1, frame, frame);
		}
		#endregion // Seek

		#region Close

		/// <summary>
		/// Closes the AVI file but left the control handle intact
		/// </summary>
		public void Close()
		{
			if (this.IsPlaying)
				this.Stop();

			if (this.isOpen && this.IsHandleCreated)
			{
				// Cleared before the message is sent; ACM_OPEN with a null name closes the current
				// clip.
				this.isOpen = false;
				NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_OPEN, 0, IntPtr.Zero);
				this.Invalidate();
			}
		}
		#endregion // Close

		#region Play

		private void Play(AnimationType source, string filename, int repetitions, int startFrame, int endFrame)
		{
			this.Open(source, filename);
			if (!this.IsOpen)
				return;

			if (!this.IsHandleCreated)
				return;

			// Limit our frame numbers to previous versions of Windows
			startFrame = Math.Min(startFrame, MaxFrameNumber);
			endFrame = Math.Min(endFrame, MaxFrameNumber);

			// create our packed int that specifies starting and ending frames
			int bbPack = NativeWindowMethods.MakeLong(startFrame, endFrame);

			NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_PLAY, repetitions, bbPack);
		}


		/// <summary>
		/// Opens and plays the specified AVI file between the given frames.
		/// </summary>
		/// <param name="filename">AVI file to play</param>
		/// <param name="repetitions">Number of repetitions; -1 plays indefinitely</param>
		/// <param name="startFrame">Frame to start at</param>
		/// <param name="endFrame">Frame to end at; -1 is the last frame</param>
		public void Play(string filename, int repetitions, int startFrame, int endFrame)
		{
			this.Play(AnimationType.AviFile, filename, repetitions, startFrame, endFrame);
		}

		
		/// <summary>
		/// Opens and plays the specified AVI file from beginning to end.
		/// </summary>
		/// <param name="filename">AVI file to play</param>
		/// <param name="repetitions">Number of repetitions; -1 plays indefinitely</param>
		public void Play(string filename, int repetitions)
		{
			this.Play(filename, repetitions, StartFrameDefault, EndFrameDefault);
		}

		/// <summary>
		/// Opens and plays the specified AVI file indefinitely.
		/// </summary>
		/// <param name="filename">AVI file to play</param>
		public void Play(string filename) 
		{
			this.Play(filename, IndefiniteRepetitions);
		}

		// These are the three basic overloads for playing, the other Play methods 
		// get their arguments in the general case except for Play() itself
		/// <summary>
		/// Opens and plays the file specified with the conditions set to play with the options provided
		/// </summary>
		public void Play(int repetitions, int startFrame, int endFrame) 
		{
			this.Play(this.AnimationSource, this.FileName, repetitions, startFrame, endFrame);
		}
		
		/// <summary>
		/// Plays the current animation from beginning to end.
		/// </summary>
		/// <param name="repetitions">Number of repetitions; -1 plays indefinitely</param>
		public void Play(int repetitions) 
		{
			this.Play(repetitions, StartFrameDefault, EndFrameDefault);
		}
		
		/// <summary>
		/// Plays indefinitely from beginning to end of the AVI file
		/// </summary>
		public void Play() 
		{
			this.Play(IndefiniteRepetitions, StartFrameDefault, EndFrameDefault);
		}
		#endregion // Play
		#endregion // Public Methods

		#region Private Methods

		#region Shell library handling
		private bool IsShellModuleLoaded 
		{
			get { return this.hModuleShell != 0; }
		}
		

		private void LoadShellLibrary() 
		{
			if (this.IsShellModuleLoaded)
				return;

			// 2 = LOAD_LIBRARY_AS_DATAFILE
			this.hModuleShell = NativeWindowMethods.LoadLibraryEx( "shell32.dll", 0, 2 );
		}
		

		private void UnloadShellLibrary() 
		{
			if (!this.IsShellModuleLoaded)
				return;

			NativeWindowMethods.FreeLibrary(this.hModuleShell);

			this.hModuleShell = 0;
		}

		#endregion // Shell library handling

		#endregion // Private Methods

		#endregion // Methods

		#region Fields

		#region Const Fields

		private const BorderStyle	BorderStyleDefault		= BorderStyle.Fixed3D;
		private const bool			AutoPlayDefault			= false;
		private const bool			AutoCenterDefault		= false;
		private const bool			TransparentDefault		= true;
		private const bool			UseTimerDefault			= false;
		private const int			IndefiniteRepetitions	= -1;
		private const int			StartFrameDefault		= 0;
		private const int			EndFrameDefault			= -1;
		/// <summary>
		/// Frame numbers above this would not fit in the 16-bit halves packed by MakeLong.
		/// </summary>
		private const int			MaxFrameNumber			= UInt16.MaxValue;	// maximum value of 16 bit unsigned integer
		private const AnimationType	AnimationSourceDefault	= AnimationType.AviFile;
		#endregion // Const Fields

		#region License

		UltraLicense license = null;
		#endregion // License

		#region Layout Fields
		BorderStyle borderStyle = BorderStyleDefault;
		string filename = string.Empty;
		bool autoPlay = AutoPlayDefault;
		bool autoCenter = AutoCenterDefault;
		bool transparent = TransparentDefault;
		bool useTimer = UseTimerDefault;
		#endregion //Layout Fields

		#region Animation Fields
		bool isOpen	   = false;
		bool isPlaying = false;	
		AnimationType animationSource = AnimationSourceDefault;
		/// <summary>
		/// Zero means not loaded; it is the test used by IsShellModuleLoaded.
		/// </summary>
		int hModuleShell = 0;
		#endregion //Animation Fields

		#endregion // Fields
	}
	#endregion // AnimationControl
}
