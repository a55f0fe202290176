using System.Runtime.InteropServices;

//	BF 4/30/02
class ResourceCustomizerLocator
{
	/// <summary>
	/// One shared customizer for the process, created when this class is first used.
	/// </summary>
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

namespace Infragistics.Shared
{
	/// <summary>
	/// Contains static methods and properties.
	/// </summary>
	[ComVisible(false)]
	public sealed class Resources
	{
		/// <summary>
		/// Private so the class is used only through its static members.
		/// </summary>
		private Resources ()
		{
		}

		/// <summary>
		/// Gets a ResourceCustomizer instance which can be used to customize resource strings.
		/// </summary>
		public static ResourceCustomizer Customizer 
		{
			get
			{
				//	BF 4/30/02
				return ResourceCustomizerLocator.Customizer;
			}
		}
	}
}
