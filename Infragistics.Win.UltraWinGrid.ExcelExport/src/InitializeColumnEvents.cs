namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region InitializeColumnEventHandler Delegate
	/// <summary>
	/// Represents the method that handles the <see cref="UltraGridExcelExporter.InitializeColumn"/> event of an <see cref="UltraGridExcelExporter"/>.
	/// </summary>
	public delegate void InitializeColumnEventHandler(object sender, InitializeColumnEventArgs e);
	#endregion InitializeColumnEventHandler Delegate
}
