namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region RowExportingEventHandler Delegate
	/// <summary>
	/// Represents the method that handles the <see cref="UltraGridExcelExporter.RowExporting"/> event of an <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void RowExportingEventHandler(object sender, RowExportingEventArgs e);
	#endregion RowExportingEventHandler Delegate
}
