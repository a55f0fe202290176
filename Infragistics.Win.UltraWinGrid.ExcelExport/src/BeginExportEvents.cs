namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region BeginExportEventHandler Delegate
	/// <summary>
	/// Represents the method that handles the <see cref="UltraGridExcelExporter.BeginExport"/> event of an <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void BeginExportEventHandler(object sender, BeginExportEventArgs e);
	#endregion BeginExportEventHandler Delegate	
}
