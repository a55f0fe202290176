using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Contains public static properties and methods for accessing and modifying
	/// how resources used internally at runtime are allocated and used.
	/// </summary>
	public class Resources 
	{
		/// <summary>
		/// The private constructor prevents instances; only the static Customizer is exposed.
		/// </summary>
		private Resources()
		{
		}	

		/// <summary>
		/// The ResourceCustomizer instance used by this framework
		/// </summary>
		/// <remarks>
		/// <p class="body">The ResourceCustomizer may be used to allow for replacement of some or all of the strings
		/// uses by this framework. It may also be used to replace some or all of the images used by this framework
		/// and any objects created by it, such as a shortcut bar button image or ultrabuttonhelper image.</p>
		/// <p class="body">During creation of each instance of a contol or component supplied by the framework, a call is
		/// made to this resource customizer, after which, subsequent requests for properties such as
		/// the Text will return the value retrieved from this instance.</p>
		/// <p class="body">If the resource customizer returns an image for a given resource, then the SetInMemoryResources
		/// is invoked. This allows for modifications to the default colors, such as replacing <b>black</b> with <b>transparent</b>.</p>
		/// </remarks>
		/// <example>The following shows how to replace all occurrances of <b>&amp;About</b> with the translated Text of &amp;About" when running
		/// in the German locale.
		/// <code>
		/// using System;
		/// using System.Globalization;
		/// using System.Windows.Forms;
		/// using Infragistics.Win.UltraWinTree;
		/// using Infragistics.Shared;
		/// 
		/// public class MyForm : Form
		/// {
		///		public MyForm( )
		///		{
		///			Resources.Customizer.SetCustomizedString( "LDR_UltraToolbar_ToolTip_About", "Info" );
		///		}
		/// 
		///		private void OnMyStringsNeedCustomizing( object sender, CustomizeStringEventArgs e )
		///		{
		///			e.ResourceString = (string)e.Owner.GetObject( e.PropertyName ) + "t3st1ng";
		///		}
		/// }
		/// </code>
		/// </example>
		public static ResourceCustomizer Customizer
		{
			get
			{
				// Every caller shares the single customizer held by ResourceCustomizerLocator, so
				// customizations made here reach the strings returned by SR.GetString.
				return ResourceCustomizerLocator.Customizer;
			}
		}
	}
}
