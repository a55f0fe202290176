namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region EndExportEventHandler Delegate
	/// <summary>
	/// Represents the method that handles the <see cref="UltraGridExcelExporter.EndExport"/> event of an <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void EndExportEventHandler(object sender, EndExportEventArgs e);
	#endregion EndExportEventHandler Delegate
}
