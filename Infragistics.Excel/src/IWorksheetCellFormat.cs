using System.Drawing;

namespace Infragistics.Excel
{
    /// <summary>
    /// IWorksheetCellFormat defines the formatting options that can be applied to
    /// a worksheet cell.
    /// </summary>
    public interface IWorksheetCellFormat
    {
        /// <summary>
        /// Gets the font used by the cell.
        /// </summary>
        IWorkbookFont Font { get; }

        /// <summary>
        /// Gets or sets the format string for the cell
        /// Note: FormatString should be set BEFORE modifying/accessing other properties that
        /// may be affected by FormatString (eg. DateTimeFormatInfo)
        /// </summary>
        string FormatString { get; set; }

        /// <summary>
        /// Indicates whether this cell is locked - that is, it can not be changed
        /// if the worksheet is protected
        /// </summary>
        ExcelDefaultableBoolean Locked { get; set; }

        /// <summary>
        /// Gets or sets whether the text should wrap
        /// </summary>
        ExcelDefaultableBoolean WrapText { get; set; }

		/// <summary>
		/// Gets or sets whether the text should shrink if it does not fit in the cell
		/// </summary>
		ExcelDefaultableBoolean ShrinkToFit { get; set; }

        /// <summary>
        /// Gets or sets the alignment of the cell
        /// </summary>
        HorizontalCellAlignment Alignment { get; set; }

        /// <summary>
        /// Gets or sets the vertical alignment of the cell
        /// </summary>
        VerticalCellAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// Gets or sets the rotation of the text in this cell
        /// </summary>
        int Rotation { get; set; }

        /// <summary>
        /// Gets or sets the amount the cell should be indented.
        /// </summary>
        int Indent { get; set; }

        /// <summary>
        /// Gets or sets the type of line to use when rendering a border on the left of this cell.
        /// </summary>
        CellBorderLineStyle LeftBorderStyle { get; set; }

        /// <summary>
        /// Gets or sets the type of line to use when rendering a border on the right of this cell.
        /// </summary>
        CellBorderLineStyle RightBorderStyle { get; set; }

        /// <summary>
        /// Gets or sets the type of line to use when rendering a border on the top of this cell.
        /// </summary>
        CellBorderLineStyle TopBorderStyle { get; set; }

        /// <summary>
        /// Gets or sets the type of line to use when rendering a border on the bottom of this cell.
        /// </summary>
        CellBorderLineStyle BottomBorderStyle { get; set; }

        /// <summary>
        /// Gets or sets the color of the left border.
        /// </summary>
        Color LeftBorderColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the right border.
        /// </summary>
        Color RightBorderColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the top border.
        /// </summary>
        Color TopBorderColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the bottom border.
        /// </summary>
        Color BottomBorderColor { get; set; }

        /// <summary>
        /// Gets or sets the type and orientation of the fill pattern.
        /// </summary>
        FillPatternStyle FillPattern { get; set; }

        /// <summary>
        /// Gets or sets the color of the pattern.
        /// </summary>
        Color FillPatternForegroundColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the background behind the pattern.
        /// </summary>
        Color FillPatternBackgroundColor { get; set; }

        /// <summary>
        /// Used to copy all the property values from one IWorksheetCellFormat to another one.
        /// </summary>
        /// <param name="source">The format whose property values are copied.</param>
        void SetFormatting(IWorksheetCellFormat source);
    }

    /// <summary>
    /// Specifies vertical (top-to-bottom) text alignment options in cells.
    /// </summary>
    public enum VerticalCellAlignment
    {
        /// <summary>
        /// Cell should use the default alignment in the styles
        /// </summary>
        Default = -1,

        /// <summary>
        /// Text should be top aligned.
        /// </summary>
        Top     = 0,

        /// <summary>
        /// Text should be vertically centered in the cell.
        /// </summary>
        Center	= 1,

        /// <summary>
        /// Text should be bottom alignment in the cell.
        /// </summary>
        Bottom	= 2,

        /// <summary>
        /// Text should be left and right justified in the cell.
        /// </summary>
        Justify	= 3,
    }
}
