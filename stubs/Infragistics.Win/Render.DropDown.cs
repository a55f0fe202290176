// Stand-in for the suite's core library (Infragistics.Win): the drop-down manager's closing of its open
// drop-downs when a mouse button goes down outside all of them, as a menu closes when the form beside it
// is clicked. A press inside an open drop-down, or on the rectangle it was dropped down from (the tool
// or editor button that toggles it), leaves it open; so does a press while SuspendAutoCloseUp is in force.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static partial class DropDownManager
	{
		static DropDownManager()
		{
			Application.AddMessageFilter(new OutsidePressFilter());
		}

		private sealed class OutsidePressFilter : IMessageFilter
		{
			public bool PreFilterMessage(ref Message m)
			{
				switch (m.Msg)
				{
					case 0x201: case 0x204: case 0x207:	// WM_LBUTTONDOWN, WM_RBUTTONDOWN, WM_MBUTTONDOWN
					case 0xA1: case 0xA4: case 0xA7:	// the same on a non-client area
						if (windows.Count > 0 && autoCloseUpSuspended == 0)
							CloseOnPress(Control.MousePosition);
						break;
				}
				return false;
			}
		}

		private static void CloseOnPress(Point screenPoint)
		{
			foreach (DropDownWindow window in windows)
			{
				if (window.Bounds.Contains(screenPoint))
					return;
			}
			foreach (DropDownWindow window in windows.ToArray())
			{
				if (!((Rectangle)exclusionRects[window]).Contains(screenPoint))
					CloseDropDown(window.OwnerControl);
			}
		}
	}
}
