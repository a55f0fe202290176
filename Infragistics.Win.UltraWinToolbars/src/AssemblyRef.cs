/// <summary>
/// Holds the base name of the assembly's string resources as a constant.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinToolbars.strings";

	public AssemblyRef()
	{
	}
}
