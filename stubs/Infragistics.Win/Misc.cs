// Stand-in for smaller pieces of the suite's core library (Infragistics.Win) that the parts call: the
// status bar and docking-area interfaces, the tool tip window, the application activation notice of the
// drop-down manager, element event arguments and the control designer.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>A status bar that shows the status text of other controls.</summary>
	public interface IStatusBar
	{
		bool AutoSense { get; set; }
		string StatusText { get; set; }
	}

	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

	/// <summary>Names the element that an element event is about.</summary>
	public partial class UIElementEventArgs : EventArgs
	{
		private UIElement element;

		public UIElementEventArgs(UIElement element)
		{
			this.element = element;
		}

		public UIElement Element { get { return this.element; } }
	}

	/// <summary>A tool tip shown beside the pointer over a control, without taking activation.</summary>
	public partial class ToolTip : IDisposable, IMessageFilter
	{
		private Control owner;
		private System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
		private string toolTipText;
		private int initialDelay = 500;

		public ToolTip(Control owner)
		{
			this.owner = owner;
		}

		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value; }
		}

		public int InitialDelay
		{
			get { return this.initialDelay; }
			set { this.initialDelay = value; this.tip.InitialDelay = value; }
		}

		/// <summary>Shows the text at the pointer.</summary>
		public void Show(bool autoHide)
		{
			if (this.owner == null || this.owner.IsDisposed || this.toolTipText == null || this.toolTipText.Length == 0)
				return;
			Point point = this.owner.PointToClient(Control.MousePosition);
			point.Offset(0, Cursor.Current != null ? Cursor.Current.Size.Height : 16);
			if (autoHide)
				this.tip.Show(this.toolTipText, this.owner, point, this.tip.AutoPopDelay);
			else
				this.tip.Show(this.toolTipText, this.owner, point);
			this.HideOnPress();
		}

		public void Hide()
		{
			Application.RemoveMessageFilter(this);
			if (this.owner != null && !this.owner.IsDisposed)
				this.tip.Hide(this.owner);
		}

		// A shown tip hides when a mouse button is pressed, as the press acts on what lies under it.
		private void HideOnPress()
		{
			Application.RemoveMessageFilter(this);
			Application.AddMessageFilter(this);
		}

		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			if ((m.Msg == 0x201 || m.Msg == 0x204 || m.Msg == 0x207 || m.Msg == 0xA1 || m.Msg == 0xA4 || m.Msg == 0xA7)
				&& this.owner != null && !this.owner.IsDisposed)
				this.tip.Hide(this.owner);
			return false;
		}

		public void Dispose()
		{
			Application.RemoveMessageFilter(this);
			this.tip.Dispose();
		}
	}

	/// <summary>Tells listeners when the application gains or loses activation.</summary>
	public static partial class DropDownManager
	{
		public delegate void ActivationChangedEventHandler(object sender, ActivationChangedEventArgs e);

		private const int WM_ACTIVATEAPP = 0x1C;
		private static ActivationChangedEventHandler activationChanged;
		private static bool hooked;

		/// <summary>Raised with WM_ACTIVATEAPP when the application's activation changes.</summary>
		public static event ActivationChangedEventHandler ActivationChanged
		{
			add
			{
				activationChanged += value;
				if (!hooked)
				{
					hooked = true;
					Application.Idle += new EventHandler(OnIdle);
				}
			}
			remove { activationChanged -= value; }
		}

		private static bool wasActive = true;

		// The activation is polled when the application is idle, as no message hook is set here.
		private static void OnIdle(object sender, EventArgs e)
		{
			bool active = Form.ActiveForm != null;
			if (active == wasActive)
				return;
			wasActive = active;
			ActivationChangedEventHandler handler = activationChanged;
			if (handler != null)
				handler(null, new ActivationChangedEventArgs(WM_ACTIVATEAPP, active ? Form.ActiveForm.Handle : IntPtr.Zero));
		}

		public partial class ActivationChangedEventArgs : EventArgs
		{
			private int hookCode;
			private IntPtr hwndActivated;

			public ActivationChangedEventArgs(int hookCode, IntPtr hwndActivated)
			{
				this.hookCode = hookCode;
				this.hwndActivated = hwndActivated;
			}

			public int HookCode { get { return this.hookCode; } }

			public IntPtr HwndActivated { get { return this.hwndActivated; } }
		}
	}

	/// <summary>The designer of the suite's controls.</summary>
	public partial class UltraControlDesigner : System.Windows.Forms.Design.ControlDesigner
	{
	}
}

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>A control docked to a form's edge that takes part in the order of docking areas.</summary>
	public interface IDockingArea
	{
		int PriorityLevel { get; }
	}

	/// <summary>The priority levels of docking areas; a higher level is docked further out.</summary>
	public static partial class DockingAreaManager
	{
		public const int PRIORITY_LEVEL_STATUSBAR = 300;
		public const int PRIORITY_LEVEL_TOOLBAR_HORIZONTAL = 200;
		public const int PRIORITY_LEVEL_TOOLBAR_VERTICAL = 100;
	}
}
