// The misc part's own Win32 declarations (missing from the first commit): what the common-control
// wrappers (CommonControls/AnimationControl.cs) and their designer call to register the common control
// classes, read and change window styles, talk to the native animation control and unpack messages.
using System;
using System.Runtime.InteropServices;
using Infragistics.Win.Misc.CommonControls;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Interop declarations for the common-control wrappers.
	/// </summary>
	internal class NativeWindowMethods
	{
		private NativeWindowMethods()
		{
		}

		#region Messages and styles

		internal const int WM_NOTIFY = 0x004E;
		internal const int WM_COMMAND = 0x0111;
		internal const int WM_PARENTNOTIFY = 0x0210;
		internal const int WM_NCHITTEST = 0x0084;
		internal const int WM_USER = 0x0400;

		// Windows Forms sends a child's notifications back to it as WM_REFLECT + message.
		internal const int WM_REFLECT = WM_USER + 0x1C00;

		internal const int HTCLIENT = 1;
		internal const int HTTRANSPARENT = -1;

		internal const int GWL_STYLE = -16;
		internal const int GWL_EXSTYLE = -20;

		internal const int WS_BORDER = 0x00800000;
		internal const int WS_EX_CLIENTEDGE = 0x00000200;

		#endregion Messages and styles

		#region Animation control

		internal const int ACS_CENTER = 0x0001;
		internal const int ACS_TRANSPARENT = 0x0002;
		internal const int ACS_AUTOPLAY = 0x0004;
		internal const int ACS_TIMER = 0x0008;

		// The Unicode open message, as the file name is sent as a Unicode string.
		internal const int ACM_OPEN = WM_USER + 103;
		internal const int ACM_PLAY = WM_USER + 101;
		internal const int ACM_STOP = WM_USER + 102;

		internal const int ACN_START = 1;
		internal const int ACN_STOP = 2;

		#endregion Animation control

		#region Structures

		/// <summary>
		/// The classes to register with InitCommonControlsEx.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal class INITCommonControls
		{
			internal int dwSize;
			internal int dwICC;

			internal INITCommonControls(CommonControlClasses classes)
			{
				this.dwSize = Marshal.SizeOf(typeof(INITCommonControls));
				this.dwICC = (int)classes;
			}
		}

		/// <summary>
		/// The header of a WM_NOTIFY message.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct NMHDR
		{
			internal IntPtr hwndFrom;
			internal IntPtr idFrom;
			internal int code;
		}

		#endregion Structures

		#region Functions

		[DllImport("comctl32.dll", EntryPoint = "InitCommonControlsEx")]
		internal static extern bool InitCommonControls(INITCommonControls icc);

		[DllImport("user32.dll")]
		internal static extern int GetWindowLong(IntPtr hWnd, int index);

		[DllImport("user32.dll")]
		internal static extern int SetWindowLong(IntPtr hWnd, int index, int newLong);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		internal static extern int SendMessage(IntPtr hWnd, int msg, int wParam, string lParam);

		[DllImport("user32.dll")]
		internal static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		internal static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		internal static extern int LoadLibraryEx(string fileName, int file, int flags);

		[DllImport("kernel32.dll")]
		internal static extern bool FreeLibrary(int module);

		#endregion Functions

		#region Words

		internal static int LoWord(int value)
		{
			return value & 0xFFFF;
		}

		internal static int HiWord(int value)
		{
			return (value >> 16) & 0xFFFF;
		}

		internal static int MakeLong(int low, int high)
		{
			return (high << 16) | (low & 0xFFFF);
		}

		#endregion Words
	}

	/// <summary>
	/// Window message numbers, by name.
	/// </summary>
	internal class Win32
	{
		private Win32()
		{
		}

		internal enum Msgs
		{
			WM_NCHITTEST = NativeWindowMethods.WM_NCHITTEST,
		}
	}
}
