namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	#region HeaderType
	/// <summary>
	/// Identifies the various header types that can be associated with an UltraGridColumn.
	/// </summary>
	public enum HeaderTypes
    {
		/// <summary>
		/// Identifies header of type BandHeader.
		/// </summary>
		BandHeader = 0,

		/// <summary>
		/// Identifies headers of type GroupHeader.
		/// </summary>
		GroupHeader = 1,

		/// <summary>
		/// Identifies headers of type ColumnHeader.
		/// </summary>
		ColumnHeader = 2
	}
	#endregion HeaderType
}
