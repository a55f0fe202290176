namespace Infragistics.Shared
{
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// This assembly's string resources (strings.resx), loaded on first use.
	/// </summary>
	internal sealed class SR
	{
		private static ResourceManager resources;

		/// <summary>
		/// Returns the resource string for the key, or the empty string when there is none.
		/// </summary>
		public static string GetString(string name)
		{
			if (resources == null)
				resources = new ResourceManager(AssemblyRef.BaseResourceName, typeof(SR).Assembly);
			return resources.GetString(name, CultureInfo.CurrentUICulture) ?? string.Empty;
		}
	}
}
