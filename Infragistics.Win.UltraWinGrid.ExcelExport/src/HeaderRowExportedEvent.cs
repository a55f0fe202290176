namespace Infragistics.Win.UltraWinGrid.ExcelExport
{	
	#region HeaderRowExportedEventHandler Delegate
	/// <summary>
	/// Represents the method that handles <see cref="UltraGridExcelExporter.HeaderRowExported"/> event of a <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void HeaderRowExportedEventHandler(object sender, HeaderRowExportedEventArgs e);
	#endregion HeaderRowExportedEventHandler Delegate
	
}
