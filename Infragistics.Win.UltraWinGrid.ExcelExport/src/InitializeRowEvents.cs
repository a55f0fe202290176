namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region InitializeRowEventHandler Delegate
	/// <summary>
	/// Represents the method that handles the <see cref="UltraGridExcelExporter.InitializeRow"/> event of an <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void InitializeRowEventHandler(object sender, ExcelExportInitializeRowEventArgs e);
	#endregion InitializeRowEventHandler Delegate
}
