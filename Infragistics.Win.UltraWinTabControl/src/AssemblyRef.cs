/// <summary>
/// Holds the base name used to look up this assembly's localized string resources.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinTabControl.strings";
}
