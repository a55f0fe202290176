namespace Infragistics.Excel
{
	/// <summary>
	/// Specifies which groups of formatting a style applies to a cell.
	/// </summary>
	internal enum StyleCellFormatOptions
	{
		/// <summary>
		/// Values are single bits so several groups can be combined with bitwise OR; keep new
		/// members powers of two.
		/// </summary>
		None = 0,
		UseNumberFormatting = 1,
		UseAlignmentFormatting = 2,
		UseFontFormatting = 4,
		UseBorderFormatting = 8,
		UsePatternsFormatting = 16,
		UseProtectionFormatting = 32
	}
}
