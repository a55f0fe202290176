namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region CellExportingEventHandler Delegate
	/// <summary>
	/// Represents the method that handles the <see cref="UltraGridExcelExporter.CellExporting"/> event of an <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void CellExportingEventHandler(object sender, CellExportingEventArgs e);
	#endregion CellExportingEventHandler Delegate
}
