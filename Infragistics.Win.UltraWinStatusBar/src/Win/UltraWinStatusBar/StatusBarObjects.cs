#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;

#endregion Using directives

namespace Infragistics.Win.UltraWinStatusBar
{
	#region KeyStateInfo

	/// <summary>
	/// An object that can be used to customize the appearance and behavior of a <see cref="KeyStatusBarPanel"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class KeyStateInfo : SubObjectBase
	{
		#region Constants
		internal const string ScrollLockEnabled = "SCRL";
		internal const string CapsLockEnabled = "CAPS";
		internal const string InsertLockEnabled = "INS";
		internal const string NumLockEnabled = "NUM";
		internal const string InsertLockDisabled = "OVR";
		internal const string KanaEnabled = "KANA";

		private const KeyStateDisplayStyle KeyStateDisplayStyleDefault	= KeyStateDisplayStyle.ChangeText;
		private const KeyState KeyDefault = KeyState.NumLock;
		#endregion Constants

		#region Member Variables

		private KeyStateDisplayStyle displayStyle	= KeyStateDisplayStyle.ChangeText;
		private string onText						= String.Empty;
		private string offText						= String.Empty;
		private KeyState key						= KeyState.NumLock;
		private bool toggled						= false;

		#endregion Member Variables

		/// <summary>
		/// Constructs a KeyStateInfo.
		/// </summary>
		public KeyStateInfo()
		{
		}

		/// <summary>
		/// Gets or sets a value indicating how the status bar panel displays an indication when the provided key is toggled.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_KeyStateInfo_P_DisplayStyle")]
		[DefaultValue(KeyStateDisplayStyle.ChangeText)]
		public KeyStateDisplayStyle DisplayStyle
		{
			get
			{	return this.displayStyle;	}
			set
			{
				if (this.displayStyle == value)
					return;

				if (!Enum.IsDefined(typeof(KeyStateDisplayStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(KeyStateDisplayStyle));

				this.displayStyle = value;

				this.NotifyPropChange(StatusBarPropertyIds.DisplayStyle);
			}
		}

		/// <summary>
		/// Returns or sets a value indicating if the key associated with this object is currently toggled.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Toggled
		{
			get
			{	return this.toggled;	}
			set
			{	
				if (this.toggled == value)
					return;

				this.toggled = value;

				this.NotifyPropChange(StatusBarPropertyIds.KeyStateToggled);
			}
		}

		/// <summary>
		/// Returns or sets a value indicating which key to monitor.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_KeyStateInfo_P_Key")]
		[DefaultValue(KeyState.NumLock)]
		public KeyState Key
		{
			get
			{	return this.key;	}
			set
			{
				if (this.key == value)
					return;

				if (!Enum.IsDefined(typeof(KeyState), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(KeyState));

				this.key = value;

				this.NotifyPropChange(StatusBarPropertyIds.Key);
			}
		}

		/// <summary>
		/// Gets a string representing the on state of the key.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string OnTextResolved
		{
			get 
			{
				// A custom text always wins; the built-in abbreviations are used only when OnText
				// is empty, with NumLock text also covering any unlisted key.
				if ( this.onText.Length > 0)
					return this.onText;

				switch (this.key)
				{
					case KeyState.InsertMode:
						return KeyStateInfo.InsertLockEnabled;

					case KeyState.CapsLock:
						return KeyStateInfo.CapsLockEnabled;

					case KeyState.ScrollLock:
						return KeyStateInfo.ScrollLockEnabled;

					case KeyState.Kana:
						return KeyStateInfo.KanaEnabled;

					case KeyState.NumLock:
					default:
						return KeyStateInfo.NumLockEnabled;
				}
			}
		}

		/// <summary>
		/// Gets or sets the text that is displayed when the key is on.
		/// </summary>
		[Localizable(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_KeyStateInfo_P_OnText")]
		[DefaultValue("")]
		public string OnText
		{
			get 
			{	return this.onText;	}
			set 
			{ 
				// Null is stored as an empty string, so onText is never null and the Length and
				// Equals calls above are always valid.
				value = value == null ? String.Empty : value;

				if (this.onText.Equals(value))
					return;

				this.onText = value;
            
				this.NotifyPropChange(StatusBarPropertyIds.OnText);    			
			}
		}

		/// <summary>
		/// Gets or sets the text that is displayed when the key is off.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_KeyStateInfo_P_OffText")]
		[DefaultValue("")]
		[Localizable(true)]
		public string OffText
		{
			get 
			{	return this.offText;	}
			set 
			{
				value = value == null ? String.Empty : value;
				if (this.offText.Equals(value))
					return;

				this.offText = value;
				this.NotifyPropChange(StatusBarPropertyIds.OffText);    			
			}
		}

		/// <summary>
		/// Gets a string representing the off state of the key.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string OffTextResolved
		{
			get 
			{
				// Only Insert has a built-in off text; for every other key an empty OffText
				// resolves to an empty string.
				if ( this.offText.Length > 0)
					return this.offText;

				switch (this.key)
				{
					case KeyState.InsertMode:
						return KeyStateInfo.InsertLockDisabled;

					default:
						return string.Empty;
				
				}
			}
		}
	
		/// <summary>
		/// Used by the designer to determine if serialization is necessary for this object.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize()
		{
			// These comparisons must match the defaults used by the field initializers and Reset,
			// or the designer will write or skip the wrong values.
			return this.DisplayStyle != KeyStateDisplayStyle.ChangeText || 
				this.Key != KeyState.NumLock ||
				!"".Equals(this.OnText) ||
				!"".Equals(this.OffText);
		}

		/// <summary>
		/// Restores this object to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Reset()
		{
			// Assigning through the properties raises a change notification for each value that
			// actually differs from its default.
			this.DisplayStyle = KeyStateDisplayStyle.ChangeText;
			this.Key = KeyState.NumLock;
			this.OnText = string.Empty;
			this.OffText = string.Empty;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>Returns a string that represents the current object.</returns>
		public override string ToString()
		{
			return string.Format("KeyStateInfo [{0}], Display Style = {1}",
				this.Key,
				this.DisplayStyle );
		}
	}
	#endregion KeyStateInfo

	#region KeyStateManager

	internal class KeyStateManager : DisposableObject, IMessageFilter
	{
		private const int WM_KEYDOWN					= 0x0100;
		private const int WM_ACTIVATEAPP				= 0x001C;

		private byte[] oldState = null;
		private byte[] newState = null;
		private static KeyStateManager		keyManager			= null;
		private static KeyStateChangedEventHandler	keyStateChanged		= null;
		private EventHandler timeElapsedHandler	= null;

		private KeyStateManager()
		{
			// The arrays are sized by the WM_KEYDOWN value (256), which happens to equal the
			// number of virtual-key codes, so any Keys value below 256 can index them directly.
			oldState = new byte[WM_KEYDOWN];
			oldState.Initialize();

			newState = new byte[WM_KEYDOWN];
			newState.Initialize();

			// Any failure while hooking is swallowed, so the manager may exist without a filter
			// and simply never raises changes.
			try
			{
				SecurityPermission secPerm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				secPerm.Assert();

				this.GetKeyboardState();

				// When no form is active at creation there will be no activation message to start
				// polling, so the timer is hooked here to keep the state current while the
				// application is in the background.
				if (null == Form.ActiveForm)
					TimerManager.TimeElapsed += this.TimeElapsedHandler;

				Application.AddMessageFilter(this);

				DropDownManager.ActivationChanged += new Infragistics.Win.DropDownManager.ActivationChangedEventHandler(this.OnApplicationActivationChanged);
				CodeAccessPermission.RevertAssert();
			}
			catch 
			{ }
		}

		~KeyStateManager()
		{
			this.Dispose();
		}

		protected override void OnDispose()
		{
			// Finalization is suppressed here because the finalizer itself calls Dispose, which
			// would otherwise run cleanup a second time.
			GC.SuppressFinalize( this );

			if (null != this.timeElapsedHandler)
			{
				TimerManager.TimeElapsed -= this.timeElapsedHandler;
				this.timeElapsedHandler = null;
			}

			// Unhooking errors are swallowed so that disposal, including from the finalizer
			// thread, always reaches the base Dispose.
			try
			{
				DropDownManager.ActivationChanged -= new Infragistics.Win.DropDownManager.ActivationChangedEventHandler(this.OnApplicationActivationChanged);
				Application.RemoveMessageFilter(this);
			}
			catch
			{ }

			base.Dispose();
		}

		#region Static Methods

		#region GetKeyState

		public static bool GetKeyState(KeyState vKey)
		{
			Type type = typeof( KeyStateManager );

			// Lock on the Type instead of the instance, since this is a static
			// method
			Monitor.Enter( type );

			try
			{
				SecurityPermission secPerm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			
				secPerm.Assert();

				// Any failure, including a denied permission, is reported as the key being off.
				return KeyStateManager.InternalGetKeyState( vKey );
			}
			catch
			{
				return false;
			}
			finally
			{
				Monitor.Exit( type );
			}
		}

		private static bool InternalGetKeyState(KeyState key)
		{
			short res = NativeWindowMethods.GetKeyState((int)key);
			// GetKeyState returns a short whose low bit is the toggle state (on/off), not the
			// pressed state; only that bit is tested, so a held key that is toggled off reports
			// false.
			return (res & 1) == 1;
		}
		#endregion GetKeyState

		#region AddEventHandler/RemoveEventHandler

		private static void AddEventHandler(KeyStateChangedEventHandler handler)
		{
			// Lock the type
			//
			Type type = typeof(KeyStateManager);
			Monitor.Enter(type);
			try
			{
				// Handle the first time the event is added, otherwise
				// just add the handler
				if (null == keyStateChanged)
				{
					keyStateChanged = handler;
					keyManager = new KeyStateManager();
				}
				else
					keyStateChanged += handler;
			}
			finally
			{
				Monitor.Exit(type);
			}
		}

		private static void RemoveEventHandler(KeyStateChangedEventHandler handler)
		{
			// Lock the type
			//
			Type type = typeof(KeyStateManager);
			Monitor.Enter(type);
			try
			{
				// If the event's defined, remove the handler
				//
				if (null != keyStateChanged)
					keyStateChanged -= handler;

				// Now, if the event's either not defined, or the handler's
				// removed ...
				if (null == keyStateChanged && null != keyManager)
				{
					keyManager.Dispose();
					keyManager = null;
				}
			}
			finally
			{
				Monitor.Exit(type);
			}
		}
		#endregion AddEventHandler/RemoveEventHandler

		#region KeyStateChanged
		internal static event KeyStateChangedEventHandler KeyStateChanged
		{
			add 
			{
				// Just call the static AddEventHandler method to
				// get the event added
				//
				KeyStateManager.AddEventHandler(value);
			}
			remove 
			{
				// Just call the static RemoveEventHandler method to
				// get the event removed
				//
				KeyStateManager.RemoveEventHandler(value);
			}
		}
		#endregion KeyStateChanged

		#endregion Static Methods

		#region PreFilterMessage
		bool IMessageFilter.PreFilterMessage(ref Message msg)
		{
			// Watch out for WM_KEYDOWN messages
			//
			if (msg.Msg == WM_KEYDOWN)
			{
				int wpInt = msg.WParam.ToInt32();
				// Only the low word of wParam carries the virtual-key code.
				Keys key = (Keys)(wpInt & 0xffff);

				// The keyboard state is refreshed only for the five lock-style keys the panels
				// display; other keys are ignored.
				if (Keys.Insert == key || Keys.CapsLock == key || Keys.NumLock == key ||
					Keys.Scroll == key || Keys.KanaMode == key)
					this.GetKeyboardState();
			}
			// Returning false lets every message continue to its target; this filter only
			// observes.
			return false; // allow ALL messages...just watching for key down msgs
		}
		#endregion PreFilterMessage
    
		#region OnApplicationActivationChanged

		private void OnApplicationActivationChanged(object sender, Infragistics.Win.DropDownManager.ActivationChangedEventArgs e)
		{
			// Only WM_ACTIVATEAPP is handled: a zero activated window means the application lost
			// activation, so timer polling starts; any other window means it regained activation
			// and key messages take over, so polling stops.
			if (e.HookCode == WM_ACTIVATEAPP && !this.Disposed)
			{
				if (e.HwndActivated == IntPtr.Zero)
				{
					// The same cached delegate is used for add and remove so that the unsubscribe
					// matches the earlier subscribe.
					TimerManager.TimeElapsed += this.TimeElapsedHandler;
				}
				else
				{
					TimerManager.TimeElapsed -= this.TimeElapsedHandler;
				}
			}
		}
		#endregion OnApplicationActivationChanged

		#region TimeElapsedHandler

		private EventHandler TimeElapsedHandler
		{
			get
			{
				// The delegate is created once and cached, since removing a freshly created
				// delegate would still work by equality but caching also lets OnDispose know
				// whether the timer was ever hooked.
				if (null == this.timeElapsedHandler)
					this.timeElapsedHandler = new EventHandler(this.OnTimeElapsed );

				return this.timeElapsedHandler;
			}
		}
		#endregion TimeElapsedHandler

		#region OnTimeElapsed

		private void OnTimeElapsed(object sender, EventArgs e)
		{
			try
			{
				SecurityPermission secPerm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				secPerm.Assert();
				this.GetKeyboardState();
				CodeAccessPermission.RevertAssert();
			}
			catch
			{ }
		}
		#endregion OnTimeElapsed

		#region GetKeyboardState

		private void GetKeyboardState()
		{
			Type type = typeof( KeyStateManager );

			Monitor.Enter( type );

			try
			{
				// The previous snapshot is saved before reading the new one so that each watched
				// key can be compared; a change is raised only when a byte differs between the two
				// reads.
				newState.CopyTo( oldState, 0 );

				// The thread's keyboard state will not apply if there isn't an Active App, but
				// the global key state works in all circumstances. The only catch is that the global
				// key state doesn't support resetting the -toggle- state, but that's ok since we
				// calculate when we need to do that. However for the load state, we need the thread's
				// keyboard state since we are not monitoring the app's activation and want it to properly
				// initialize when the application loads.
				//
				if (null != Form.ActiveForm)
				{
					NativeWindowMethods.GetKeyboardState(newState );
				}
				else
				{
					// Grab all of the keys in their possible on/off states
					//
					newState[(int)Keys.Capital] = (byte)NativeWindowMethods.GetKeyState((int)Keys.Capital);
					newState[(int)Keys.Insert] = (byte)NativeWindowMethods.GetKeyState((int)Keys.Insert);
					newState[(int)Keys.Scroll] = (byte)NativeWindowMethods.GetKeyState((int)Keys.Scroll);
					newState[(int)Keys.NumLock] = (byte)NativeWindowMethods.GetKeyState((int)Keys.NumLock);
					newState[(int)Keys.KanaMode] = (byte)NativeWindowMethods.GetKeyState((int)Keys.KanaMode);
				}

				// Let anyone watching know what's changed
				//
				if (null != keyStateChanged)
				{
					// Each key's change is reported separately and in this fixed order; the sender
					// is always null because the event is static.
					if (newState[(int)Keys.Capital] != oldState[(int)Keys.Capital])
						keyStateChanged( null, new KeyStateChangedEventArgs(Keys.Capital, this.IsKeyDown(Keys.Capital) ));
					if (newState[(int)Keys.Insert] != oldState[(int)Keys.Insert])
						keyStateChanged( null, new KeyStateChangedEventArgs(Keys.Insert, this.IsKeyDown(Keys.Insert) ));
					if (newState[(int)Keys.KanaMode] != oldState[(int)Keys.KanaMode])
						keyStateChanged( null, new KeyStateChangedEventArgs(Keys.KanaMode, this.IsKeyDown(Keys.KanaMode) ));
					if (newState[(int)Keys.NumLock] != oldState[(int)Keys.NumLock])
						keyStateChanged( null, new KeyStateChangedEventArgs(Keys.NumLock, this.IsKeyDown(Keys.NumLock) ));
					if (newState[(int)Keys.Scroll] != oldState[(int)Keys.Scroll])
						keyStateChanged( null, new KeyStateChangedEventArgs(Keys.Scroll, this.IsKeyDown(Keys.Scroll) ));
				}
			}
			finally
			{
				Monitor.Exit( type );
			}
		}

		private bool IsKeyDown(Keys key)
		{
			// The low bit of the stored byte is the toggle state, the same bit InternalGetKeyState
			// reads.
			return 0 != ( newState[(int)key] & 1 );
		}
		#endregion GetKeyboardState
	}

	internal class KeyStateChangedEventArgs : System.Windows.Forms.KeyEventArgs
	{
		private bool isKeyDown;
		public KeyStateChangedEventArgs( Keys key, bool down )
			: base(key)
		{
			this.isKeyDown = down;
		}

		public bool IsKeyDown { get { return this.isKeyDown; } }
	}

	#endregion KeyStateManager

	#region UIElementMargins Class
	/// <summary>
	/// Class managing the margins of a UI element.
	/// </summary>
	[TypeConverter(typeof(UIElementMargins.UIElementMarginsTypeConverter))]
	public class UIElementMargins : SubObjectBase, ICloneable
	{
		#region Private Vars

		/// <summary>
		/// -1 is the lowest allowed value and the default, documented as meaning no margin; the
		/// setters reject anything below it.
		/// </summary>
		private int left   = -1;
		private int top	   = -1;
		private int right  = -1;
		private int bottom = -1;

		#endregion //Private Vars

		#region Left

		/// <summary>
		/// Gets / sets the left margin of the area.
		/// </summary>
		[DefaultValue(-1),
		NotifyParentProperty(true)]
		public int Left 
		{
			get { return this.left;  }
			set 
			{
				if (this.left == value)
					return;

				if (value < -1)
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_1"), value, SR.GetString("LE_V2_Exception_2"));

				this.left = value;
				this.NotifyPropChange(StatusBarPropertyIds.Left);
			}
		}
		#endregion //Left

		#region Top

		/// <summary>
		/// Gets / sets the top margin of the area.
		/// </summary>
		[DefaultValue(-1),
		NotifyParentProperty(true)]
		public int Top
		{
			get { return this.top;  }
			set 
			{ 
				if (this.top == value)
					return;

				if (value < -1)
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_3"), value, SR.GetString("LE_V2_Exception_4"));

				this.top = value;
				this.NotifyPropChange(StatusBarPropertyIds.Top);
			}
		}
		#endregion //Top

		#region Right

		/// <summary>
		/// Gets / sets the right margin of the area.
		/// </summary>
		[DefaultValue(-1),
		NotifyParentProperty(true)]
		public int Right 
		{
			get { return this.right;  }
			set 
			{
				if (this.right == value)
					return;

				if (value < -1)
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_5"), value, SR.GetString("LE_V2_Exception_6"));

				this.right = value;
				this.NotifyPropChange(StatusBarPropertyIds.Right);
			}
		}
		#endregion //Right

		#region Bottom

		/// <summary>
		/// Gets / sets the bottom margin of the area.
		/// </summary>
		[DefaultValue(-1),
		NotifyParentProperty(true)]
		public int Bottom 
		{
			get { return this.bottom;  }
			set 
			{
				if (this.bottom == value)
					return;

				if (value < -1)
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_7"), value, SR.GetString("LE_V2_Exception_8"));

				this.bottom = value;
				this.NotifyPropChange(StatusBarPropertyIds.Bottom);
			}
		}
		#endregion //Bottom

		#region Constructors

		/// <summary>
		/// UIElementMargin constructor.
		/// </summary>
		public UIElementMargins()
		{
		}

		/// <summary>
		/// UIElementMargin constructor.
		/// </summary>
		/// <param name="left"></param>
		/// <param name="top"></param>
		/// <param name="right"></param>
		/// <param name="bottom"></param>
		public UIElementMargins( int left, int top, int right, int bottom  )
		{
			// Any side below -1 is rejected, matching the rule enforced by each property setter.
			if ( left < -1 || top < -1 || right < -1 || bottom < -1 )
				throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_9"));

			this.left   = left;
			this.top	= top;
			this.right  = right;
			this.bottom = bottom;
		}
		#endregion Constructors

		#region Reset

		/// <summary>
		/// Resets the margin values to -1 (no margins)
		/// </summary>
		public void Reset()
		{
			// Unlike the setters, this writes the fields directly, so no property change
			// notifications are raised.
			this.left = this.right = this.top = this.bottom = -1;
		}
		#endregion //Reset

		#region Clone

		/// <summary>
		/// Returns a clone of the margins
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			return new UIElementMargins( this.left , this.top, this.right, this.bottom );
		}
		#endregion //Clone

		#region ToString

		/// <summary>
		/// Return a more uesful string for debugging.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("Left = {0}, Top = {1}, Right = {2}, Bottom = {3}", this.Left, this.Top, this.Right, this.Bottom);
		}
		#endregion //ToString
		#region Equals

		/// <summary>
		/// Determines whether two <see cref="UIElementMargins"/> objects are equal.
		/// </summary>
		/// <param name="obj">System.Object (<see cref="UIElementMargins"/> object) that we are comparing this instance to.</param>
		/// <returns>True if the the <see cref="UIElementMargins"/> object that is passed and this instance are equal.</returns>
		public override bool Equals( object obj )
		{
			// A null argument already fails this type test, so the null check after it never
			// changes the result.
			if ( ! ( obj is UIElementMargins ) )
				return false;

			if ( obj == null )
				return false;

			UIElementMargins param = (UIElementMargins) obj;

			return this.left == param.left
				&& this.top == param.top
				&& this.right == param.right
				&& this.bottom == param.bottom;
		}
		#endregion //Equals

		#region GetHashCode

		/// <summary>
		/// Computes and returns a hash code based on the computed hash codes of the <see cref="UIElementMargins.Left"/>, 
		/// <see cref="UIElementMargins.Right"/>, 
		/// <see cref="UIElementMargins.Top"/>	and <see cref="UIElementMargins.Bottom"/> properties.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Each component is shifted into a different byte before combining so that equal
			// values in different sides do not cancel out.
			return this.left.GetHashCode() ^ ( this.top.GetHashCode() << 8 ) ^ ( this.right.GetHashCode() << 16 ) ^ ( this.bottom.GetHashCode() << 24 );
		}
		#endregion // GetHashCode

		#region Overloaded Operators

		/// <summary>
		/// Adds the margins to a rectangle.
		/// </summary>
		/// <param name="margins"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static Rectangle operator + (UIElementMargins margins, Rectangle rect)
		{
			return rect + margins;
		}
		
		/// <summary>
		/// Adds the margins to a rectangle.
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="margins"></param>
		/// <returns></returns>
		public static Rectangle operator + (Rectangle rect, UIElementMargins margins)
		{
			// The cast to object avoids calling the overloaded equality operators when testing for
			// null.
			if ( null == (object)margins )
				return rect;

			// The rectangle grows outward: X moves left by the left margin and Width grows by both
			// sides. Margins of 2,3,4,5 turn (10,10,100,50) into (8,7,106,58). A -1 value is
			// applied as is and shrinks that side by one.
			rect.X		-= margins.left;
			rect.Width	+= ( margins.left + margins.right);

			rect.Y -= margins.top;
			rect.Height += ( margins.top + margins.bottom );
			return rect;
		}

		/// <summary>
		/// Subtracts the margins from a rectangle.
		/// </summary>
		/// <param name="margins"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static Rectangle operator - (UIElementMargins margins, Rectangle rect)
		{
			return rect - margins;
		}		
		/// <summary>
		///  Subtracts the margins from a rectangle.
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="margins"></param>
		/// <returns></returns>
		public static Rectangle operator - (Rectangle rect, UIElementMargins margins )
		{
			if ( null == (object)margins )
				return rect;

			// The inverse of addition: margins of 2,3,4,5 turn (10,10,100,50) into (12,13,94,42).
			// Margins larger than the size give a negative width or height.
			rect.X += margins.left;
			rect.Width -= ( margins.left + margins.right );

			rect.Y += margins.top;
			rect.Height -= ( margins.top + margins.bottom );

			return rect;
		}

		/// <summary>
		///	Returns a Boolean indicating whether the value and data type of the calling structure is 
		///	equal to that of the argument structure.
		/// </summary>
		/// <param name="margins"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static bool operator == (UIElementMargins margins, Rectangle rect )
		{
			try
			{
				// Margins are compared to the rectangle's edge coordinates, not its size; a null
				// margins object throws on access and is reported as not equal.
				return margins.left == rect.Left && margins.top == rect.Top && margins.right == rect.Right && margins.bottom == rect.Bottom;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		///	Returns a Boolean indicating whether the value and/or data type of the calling structure is 
		///	not equal to that of the argument structure.
		/// </summary>
		/// <param name="margins"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static bool operator != (UIElementMargins margins, Rectangle rect)
		{
			return !(margins == rect );
		}

		/// <summary>
		///	Returns a Boolean indicating whether the value and data type of the calling structure is 
		///	equal to that of the argument structure.
		/// </summary>
		/// <param name="margins"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static bool operator == (Rectangle rect, UIElementMargins margins )
		{
			return margins == rect;
		}

		/// <summary>
		///	Returns a Boolean indicating whether the value and/or data type of the calling structure is 
		///	not equal to that of the argument structure.
		/// </summary>
		/// <param name="margins"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static bool operator != (Rectangle rect, UIElementMargins margins)
		{
			return !(margins == rect );
		}

		#endregion //Overloaded Operators

		#region Static Methods

		/// <summary>
		/// Adds the specified margins to the given rect
		/// </summary>
		/// <param name="margins"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static Rectangle Add( UIElementMargins margins, Rectangle rect )
		{
			return rect + margins;
		}

		/// <summary>
		/// Adds the specified margins to the given rect
		/// </summary>
		/// <param name="margins"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static Rectangle Add( Rectangle rect, UIElementMargins margins )
		{
			return rect + margins;
		}

		/// <summary>
		/// Subtracts the specified margins from the given rect
		/// </summary>
		/// <param name="margins"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static Rectangle Subtract( UIElementMargins margins, Rectangle rect )
		{
			return rect - margins;
		}

		/// <summary>
		/// Subtracts the specified margins from the given rect
		/// </summary>
		/// <param name="margins"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static Rectangle Subtract( Rectangle rect, UIElementMargins margins )
		{
			return rect - margins;
		}

		#endregion Static Methods

		#region UIElementMargins TypeConverter

		/// <summary>
		/// TypeConverter for the <see cref="UIElementMargins"/> class.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="UIElementMarginsTypeConverter"/> class provides the ability to convert the settings of a <see cref="UIElementMargins"/> object to its string representation and vice versa</p>
		/// <p class="body">This class has no members that enable you to apply this converter's functionality against a <see cref="UIElementMargins"/> object. It is automatically called by various components (such as the PropertyGrid control) that support extended design time functionality. </p>
		/// <seealso cref="UIElementMargins"/>
		/// </remarks>
		public sealed class UIElementMarginsTypeConverter : ExpandableObjectConverter
		{
			#region CanConvertTo

			/// <summary>
			/// Returns whether this converter can convert the object (of a specified type) but with an <see cref="InstanceDescriptor"/>.
			/// </summary>
			/// <param name="context">The <see cref="ITypeDescriptorContext"/> that provides the context information.</param>
			/// <param name="destinationType">A <see cref="System.Type"/> that represents the type you want to convert to. </param>
			/// <returns>True if this converter can perform the conversion; Otherwise False</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				// convert to an instance descriptor
				//
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) ) 
					return true;
				else
					return base.CanConvertTo(context, destinationType);

			}
			#endregion // CanConvertTo

			#region ConvertTo

			/// <summary>
			/// Converts the value to the specified type.
			/// </summary>
			/// <param name="context">The <see cref="ITypeDescriptorContext"/> that provides the context information.</param>
			/// <param name="culture">The culture that provides formatting information.</param>
			/// <param name="value">A <see cref="System.Object"/> that is the <see cref="UIElementMargins"/> object.</param>
			/// <param name="destinationType">The <see cref="System.Type"/> to convert the margins to.</param>
			/// <returns>An object with the specified type and the specified value</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
			{
				// this code will be called to generate code to instantiate a new instance 
				//
				if (destinationType == null) 
				{
					throw new ArgumentNullException(SR.GetString("LE_V2_Exception_10"));
				}

				// verify that the destinationType is an InstanceDescriptor...
				//
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is UIElementMargins) 
				{
					UIElementMargins margins = (UIElementMargins)value;

					// create an instance descriptor to generate code to instantiate a new 
					// instance
					//
					ConstructorInfo cDefault = typeof(UIElementMargins).GetConstructor( new Type[] { typeof(int), typeof(int), typeof(int), typeof(int) });

					
					// If the constructor is not found the base converter handles the request
					// instead.
					if (cDefault != null)
					{
						// The four-int constructor lets the designer serialize the margins as a
						// single constructor call; true marks the description as complete, so no
						// property assignments follow.
						return new InstanceDescriptor(cDefault, new object[] { margins.left,
												margins.top, margins.right, margins.bottom }, true);
					}
				}
				return base.ConvertTo(context,culture,value, destinationType);
			}
			#endregion //ConvertTo
		}



		#endregion UIElementMarginsTypeConverter
	}
	#endregion
}
