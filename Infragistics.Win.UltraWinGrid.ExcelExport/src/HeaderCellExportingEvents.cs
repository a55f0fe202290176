namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region HeaderCellExportingEventHandler Delegate
	/// <summary>
	/// Represents the method that handles the <see cref="UltraGridExcelExporter.HeaderCellExporting"/> event of an <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void HeaderCellExportingEventHandler(object sender, HeaderCellExportingEventArgs e);
	#endregion HeaderCellExportingEventHandler Delegate
}
