internal class AssemblyRef
{
	/// <summary>
	/// Must match the manifest name used by the ResourceManager in SR, or lookups find no strings.
	/// </summary>
	public const string BaseResourceName = "Infragistics.Win.UltraWinGrid.ExcelExport.strings";
}

internal class ResourceCustomizerLocator
{
	/// <summary>
	/// One customizer shared by the whole assembly; SR reads overrides from this same instance.
	/// </summary>
	internal readonly static Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	using System.Resources;
	using System.Security;
	using System.Security.Permissions;
	using Infragistics.Shared;

	/// <summary>
	/// Provides helper methods that allow for the customization of some Infragistics string
	/// resources, such as error messages.
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Returns the object used to support the setting of resource string customizations.
		/// </summary>
		public static ResourceCustomizer Customizer
		{
			get
			{
				// Exposes the shared instance, so customizations set by callers are seen by every
				// SR lookup that allows them.
				return global::ResourceCustomizerLocator.Customizer;
			}
		}
	}

}
