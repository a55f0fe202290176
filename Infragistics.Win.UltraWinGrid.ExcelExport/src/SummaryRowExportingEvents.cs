namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region SummaryRowExportingEventHandler Delegate
	/// <summary>
	/// Represents the method that handles the <see cref="UltraGridExcelExporter.SummaryRowExporting"/> event of an <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void SummaryRowExportingEventHandler(object sender, SummaryRowExportingEventArgs e);
	#endregion SummaryRowExportingEventHandler Delegate
}
