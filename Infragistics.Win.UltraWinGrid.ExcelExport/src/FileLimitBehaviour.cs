namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region FileLimitBehaviour
	/// <summary>
	/// Specifies the <see cref="UltraGridExcelExporter"/> behaviour when exporting more data than permitted by the .xls format.
	/// </summary>
	public enum FileLimitBehaviour
    {
		/// <summary>
		/// Specifies that an exception will be thrown when trying to export data outside the permitted limits.
		/// </summary>
		ThrowException,

		/// <summary>
		/// Specifies that when exporting data outside the permitted limits will be truncated.
		/// </summary>
		TruncateData
	}
	#endregion FileLimitBehaviour
}
