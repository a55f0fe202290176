/// <summary>
/// Holds the base name of this library's string resources.
/// </summary>
class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Shared.strings";
}
