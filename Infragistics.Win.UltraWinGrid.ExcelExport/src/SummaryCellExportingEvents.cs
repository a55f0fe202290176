namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region SummaryCellExportingEventHandler Delegate
	/// <summary>
	/// Represents the method that handles the <see cref="UltraGridExcelExporter.SummaryCellExporting"/> event of an <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void SummaryCellExportingEventHandler(object sender, SummaryCellExportingEventArgs e);
	#endregion SummaryCellExportingEventHandler Delegate
}
