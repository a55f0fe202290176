namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region HeaderRowExportingEventHandler Delegate
	/// <summary>
	/// Represents the method that handles the <see cref="UltraGridExcelExporter.HeaderRowExporting"/> event of an <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void HeaderRowExportingEventHandler(object sender, HeaderRowExportingEventArgs e);
	#endregion HeaderRowExportingEventHandler Delegate
}
