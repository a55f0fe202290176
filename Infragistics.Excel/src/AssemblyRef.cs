/// <summary>
/// Holds one public string constant; as a const, its value is built into the code that references
/// it when compiled.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Excel.strings";
}
