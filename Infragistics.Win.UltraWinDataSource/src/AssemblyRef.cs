/// <summary>
/// Holds two string constants: a full design-assembly name and the resource base name that SR also
/// loads.
/// </summary>
internal class AssemblyRef
{
	public const string Design = "Infragistics.Win.UltraWinDataSource.v3.2.Design, Version=3.2.20042.1111, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	public const string BaseResourceName = "Infragistics.Win.UltraWinDataSource.strings";
}
