namespace Infragistics.Shared
{
	/// <summary>
	/// The version number that AssemblyRef gives this assembly.
	/// </summary>
	internal static class AssemblyVersion
	{
		public const string CVersionNumber = "1.0.0.0";
	}
}
