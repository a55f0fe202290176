namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region CellExportedEventHandler Delegate
	/// <summary>
	/// Represents the method that handles the <see cref="UltraGridExcelExporter.CellExported"/> event of an <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void CellExportedEventHandler(object sender, CellExportedEventArgs e);
	#endregion CellExportedEventHandler Delegate	
}
