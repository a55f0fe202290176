/// <summary>
/// Holds the base name used to look up the assembly's string resources.
/// </summary>
internal class AssemblyRef {
	public const string BaseResourceName = "Infragistics.Win.UltraWinStatusBar.strings";
}
