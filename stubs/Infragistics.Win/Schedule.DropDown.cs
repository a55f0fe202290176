// Stand-in for the drop-down part of the suite's core library (Infragistics.Win) that the schedule
// part calls: shows a control in a borderless top-level window below (or at) a point for an owner
// control, closes it when the window loses activation or the owner asks, and calls the close-up handler.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static partial class DropDownManager
	{
		private sealed class DropDownWindow : Form
		{
			internal Control OwnerControl;
			internal Control DroppedControl;
			internal EventHandler CloseUpHandler;
			internal Control FocusedBefore;
			internal bool Closing;
			internal bool TakesNoInput;

			internal DropDownWindow()
			{
				this.FormBorderStyle = FormBorderStyle.None;
				this.ShowInTaskbar = false;
				this.StartPosition = FormStartPosition.Manual;
				this.TopMost = true;
			}

			// A drop-down that doesn't take the focus doesn't take the activation either, not even from a click in it, so the
			// owner's form stays active (a calendar combo closes its calendar when that form is deactivated). Mono tells the
			// window manager that a window takes no input for this style alone, and enables the window as it makes it.
			protected override CreateParams CreateParams
			{
				get
				{
					CreateParams cp = base.CreateParams;
					if (this.TakesNoInput)
						cp.Style |= 0x08000000;	// WS_DISABLED
					return cp;
				}
			}

			protected override void OnDeactivate(EventArgs e)
			{
				base.OnDeactivate(e);
				foreach (DropDownWindow window in windows)
					if (window != this && this.Contains(window.OwnerControl))
						return;
				if (!this.Closing)
					CloseDropDown(this.OwnerControl);
			}
		}

		private static readonly ArrayList windows = new ArrayList();

		private static DropDownWindow Find(Control control)
		{
			foreach (DropDownWindow window in windows)
			{
				if (window.OwnerControl == control)
					return window;
			}
			return null;
		}

		/// <summary>Whether a drop-down of <paramref name="control"/> (its owner) is open.</summary>
		public static bool IsDroppedDown(Control control)
		{
			return control != null && Find(control) != null;
		}

		/// <summary>Whether <paramref name="dropDownControl"/> is shown in an open drop-down (the value lists' and combos' own lists).</summary>
		internal static bool IsShowing(Control dropDownControl)
		{
			return dropDownControl != null && windows.Contains(dropDownControl.Parent);
		}

		/// <summary>Closes the drop-down that shows <paramref name="dropDownControl"/>.</summary>
		internal static void CloseShowing(Control dropDownControl)
		{
			if (IsShowing(dropDownControl))
				CloseDropDown(((DropDownWindow)dropDownControl.Parent).OwnerControl);
		}

		public static void DropDown(Control owner, Control dropDownControl, EventHandler dropDownHandler, EventHandler closeUpHandler,
			Rectangle exclusionRect, Size size, Point location, bool alignRight)
		{
			// A control that can't be selected (a calendar) leaves the focus with its owner.
			DropDown(owner, dropDownControl, dropDownHandler, closeUpHandler, exclusionRect, size, location, alignRight, false,
				dropDownControl != null && dropDownControl.CanSelect, false, DropDownPosition.BelowExclusionRect);
		}

		/// <summary>
		/// Shows <paramref name="dropDownControl"/> at <paramref name="size"/>: beside an exclusion rectangle for the positions
		/// left or right of it (a submenu, at the point's height; on the other side when the screen has no room), below one
		/// for the others (above when the screen has no room), else at <paramref name="location"/>; with alignRight it ends
		/// at the point.
		/// </summary>
		public static void DropDown(Control owner, Control dropDownControl, EventHandler dropDownHandler, EventHandler closeUpHandler,
			Rectangle exclusionRect, Size size, Point location, bool alignRight, bool reserved1, bool takeFocus, bool reserved2,
			DropDownPosition position)
		{
			if (owner == null || dropDownControl == null)
				return;
			CloseDropDown(owner);

			Point point = location;
			bool rightAligned = alignRight || position == DropDownPosition.LeftAlignRight;
			if (rightAligned)
				point.X -= size.Width;
			Rectangle screen = Screen.FromPoint(location).WorkingArea;
			bool left = position == DropDownPosition.LeftAligned || position == DropDownPosition.LeftOfExclusionRect || position == DropDownPosition.LeftCornerOfControl;
			if (!exclusionRect.IsEmpty && (left || position == DropDownPosition.RightAligned || position == DropDownPosition.RightOfExclusionRect
				|| position == DropDownPosition.RightOrLeft || position == DropDownPosition.RightCornerOfControl))
			{
				if (left ? exclusionRect.Left - size.Width < screen.Left : exclusionRect.Right + size.Width > screen.Right)
					left = !left;
				point = new Point(left ? exclusionRect.Left - size.Width : exclusionRect.Right, location.Y);
			}
			else if (!exclusionRect.IsEmpty)
			{
				point.Y = exclusionRect.Bottom;
				if (point.Y + size.Height > screen.Bottom && exclusionRect.Top - size.Height >= screen.Top)
					point.Y = exclusionRect.Top - size.Height;
			}
			point.X = Math.Max(screen.Left, Math.Min(point.X, screen.Right - size.Width));
			point.Y = Math.Max(screen.Top, Math.Min(point.Y, screen.Bottom - size.Height));

			DropDownWindow window = new DropDownWindow();
			window.OwnerControl = owner;
			window.DroppedControl = dropDownControl;
			window.CloseUpHandler = closeUpHandler;
			window.TakesNoInput = !takeFocus;
			window.Bounds = new Rectangle(point, size);
			dropDownControl.Dock = DockStyle.Fill;
			dropDownControl.Visible = true;
			window.Controls.Add(dropDownControl);
			windows.Add(window);
			exclusionRects[window] = exclusionRect;
			for (window.FocusedBefore = Form.ActiveForm; window.FocusedBefore is ContainerControl && ((ContainerControl)window.FocusedBefore).ActiveControl != null; )
				window.FocusedBefore = ((ContainerControl)window.FocusedBefore).ActiveControl;
			window.Show();
			window.Bounds = new Rectangle(point, size);
			if (takeFocus)
				dropDownControl.Focus();
			if (dropDownHandler != null)
				dropDownHandler(owner, EventArgs.Empty);
		}

		/// <summary>
		/// Closes the drop-down of <paramref name="control"/> (its owner) and calls its close-up handler, after closing those
		/// dropped down from a control in it (a menu's submenus).
		/// </summary>
		public static void CloseDropDown(Control control)
		{
			DropDownWindow window = control == null ? null : Find(control);
			if (window == null || window.Closing)
				return;
			window.Closing = true;
			foreach (DropDownWindow opened in windows.ToArray())
				if (window.Contains(opened.OwnerControl))
					CloseDropDown(opened.OwnerControl);
			windows.Remove(window);
			bool hadFocus = window.ContainsFocus || Form.ActiveForm == window;
			window.Hide();
			// The focus that the drop-down took (or its window, as a date picked in a calendar leaves it) goes back to where it
			// was (to its form, when that control can no longer take it, hidden as a view changed), so keys reach that form again.
			Form before = hadFocus && window.FocusedBefore != null && !window.FocusedBefore.IsDisposed && !window.FocusedBefore.Focus()
				? window.FocusedBefore.FindForm() : null;
			if (before != null)
				before.Focus();
			window.Controls.Remove(window.DroppedControl);
			window.DroppedControl.Dock = DockStyle.None;
			EventHandler handler = window.CloseUpHandler;
			if (handler != null)
				handler(window.OwnerControl, EventArgs.Empty);
			window.Dispose();
		}
	}
}
