namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region HeaderCellExportedEventHandler Delegate
	/// <summary>
	/// Represents the method that handles <see cref="UltraGridExcelExporter.HeaderCellExported"/> event of a <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void HeaderCellExportedEventHandler(object sender, HeaderCellExportedEventArgs e);
	#endregion HeaderCellExportedEventHandler Delegate
}
