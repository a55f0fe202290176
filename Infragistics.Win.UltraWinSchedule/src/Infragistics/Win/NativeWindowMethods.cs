using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;


namespace Infragistics.Win
{
	/// <summary>
	/// <see cref="NativeWindowMethods"/> is a utility class for common API calls.
	/// </summary>
	[System.Security.SuppressUnmanagedCodeSecurity( )]
	[System.Runtime.InteropServices.ComVisible(false)]
	internal class NativeWindowMethods
	{
		/// <summary>
		/// Once a call to MessageBeep throws, beeping is turned off for the rest of the process and
		/// later calls return at once.
		/// </summary>
		private static bool MessageBeepSupported = true;

		[DllImport("user32", ExactSpelling=true, CharSet=CharSet.Auto)]
		private static extern bool MessageBeep( int type );

		/// <summary>
		///  Generate a system beeping sound.
		/// </summary>
		internal static void Beep()
		{
			if ( !MessageBeepSupported )
				return;

			try
			{
			
				// -1 asks for the simple default beep rather than a sound tied to a message box
				// type.
				MessageBeep( -1 );
			}
			catch ( Exception )
			{
				MessageBeepSupported = false;
			}
		}
	}
}
