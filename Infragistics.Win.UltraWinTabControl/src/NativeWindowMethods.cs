using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Infragistics.Win.UltraWinTabControl
{
	// The tab control's own window messages (Infragistics.Shared keeps its NativeWindowMethods internal
	// to that assembly): WM_SETREDRAW around a change of the selected tab's page.
	[System.Runtime.InteropServices.ComVisible(false)]
	[SuppressUnmanagedCodeSecurity()]
	internal class NativeWindowMethods
	{
		internal static readonly IntPtr TRUE = new IntPtr(1);
		internal static readonly IntPtr FALSE = IntPtr.Zero;

		[DllImport("user32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		private extern static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		private static readonly bool isMono = Type.GetType("Mono.Runtime") != null;

		/// <summary>
		/// Sends a message to a window. Under Mono, whose windows aren't user32's, or where the system
		/// has no user32, nothing is sent: the messages sent here only hold back painting.
		/// </summary>
		internal static IntPtr SendMessageApi(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			if (isMono)
				return IntPtr.Zero;
			try
			{
				return NativeWindowMethods.SendMessage(hWnd, msg, wParam, lParam);
			}
			catch (DllNotFoundException)
			{
				return IntPtr.Zero;
			}
			catch (EntryPointNotFoundException)
			{
				return IntPtr.Zero;
			}
		}
	}
}
