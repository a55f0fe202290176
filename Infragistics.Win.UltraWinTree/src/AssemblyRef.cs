/// <summary>
/// Exposes one compile-time string constant that any code in this assembly can read by name.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinTree.strings";
}
