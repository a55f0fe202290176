#region Using directives

using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Floating toolbar window used when running with full trust.
	/// </summary>
	public sealed class FloatingToolbarWindow : FloatingToolbarWindowBase
	{
		private const int WM_MOUSEACTIVATE = 0x0021;

		// Possible return values from WM_MOUSEACTIVATE
		// This window has been hit tested as in the client area.
		private const int MA_NOACTIVATE = 3;
		// This window has been hit tested as in the client area.
		// Also, an application should not pass the messages to the
		// DefWindowProc function.
		private const int MA_NOACTIVATEANDEAT = 4;

		#region Constructor/Destructor

		internal FloatingToolbarWindow( UltraToolbar toolbar ) : base( toolbar )
		{
		}

		#endregion // Constructor/Destructor

		#region Properties

		#region Helpers

		/// <summary>
		/// Returns true if the assembly is fully trusted
		/// </summary>
		protected override bool IsFullTrust
		{
			get
			{
				return true;
			}
		}

		#endregion //Helpers

		#region Properties

		#endregion // Properties

		#endregion // Properties

		#region ProcessDialogKey

		// Alt+F4 closes the owning form instead of this window.
		//
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// The key is consumed even when there is no owner, so this window itself never closes
			// on Alt+F4.
			if (keyData == (Keys.Alt | Keys.F4))
			{
				if (base.Owner != null)
				{
					NativeWindowMethods.CloseForm(base.Owner);
				}

				// just return true here to skip the base
				return true;
			}

			return base.ProcessDialogKey(keyData);
		}

		#endregion // ProcessDialogKey

	}
}
