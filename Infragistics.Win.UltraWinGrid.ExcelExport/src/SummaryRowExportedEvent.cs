namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region SummaryRowExportedEventHandler Delegate
	/// <summary>
	/// Represents the method that handles <see cref="UltraGridExcelExporter.SummaryRowExported"/> event of a <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void SummaryRowExportedEventHandler(object sender, SummaryRowExportedEventArgs e);
	#endregion SummaryRowExportedEventHandler Delegate
}
