namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region SummaryCellExportedEventHandler
	/// <summary>
	/// Represents the method that handles <see cref="UltraGridExcelExporter.SummaryCellExported"/> event of a <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void SummaryCellExportedEventHandler(object sender, SummaryCellExportedEventArgs e);
	#endregion SummaryCellExportedEventHandler
}
