namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region RowExportedEventHandler Delegate
	/// <summary>
	/// Represents the method that handles <see cref="UltraGridExcelExporter.RowExported"/> event of a <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void RowExportedEventHandler(object sender, RowExportedEventArgs e);
	#endregion RowExportedEventHandler Delegate
}
