/*
 * Exposes gdi32's GetDeviceCaps to this assembly through an internal wrapper, with one capability
 * index to pass it.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;

namespace Infragistics.Shared
{
	[System.Runtime.InteropServices.ComVisible(false)]
	[SuppressUnmanagedCodeSecurity()]
	internal class NativeWindowMethods
    {
		#region GetDeviceCaps

        [DllImport("gdi32", EntryPoint="GetDeviceCaps", ExactSpelling=true, CharSet=CharSet.Auto)]
        private extern static int GetDeviceCaps(
            IntPtr hdc, // handle to DC
            int nIndex  // index of capability
        );

		internal static int GetDeviceCapsApi( IntPtr hDC, int nIndex )
		{
			return NativeWindowMethods.GetDeviceCaps( hDC, nIndex );
		}
		/// <summary>
		/// Index asking GetDeviceCaps for the device context's color bits per pixel.
		/// </summary>
		internal const int BITSPIXEL = 12;

		#endregion //GetDeviceCaps	
	}
}
