using System.Drawing;

namespace Infragistics.Excel
{
	/// <summary>
	/// IWorkbookFont defines the font settings that can be applied to a worksheet cell.
	/// </summary>
	public interface IWorkbookFont
	{
		/// <summary>Gets or sets the font name.</summary>
		string Name { get; set; }

		/// <summary>Gets or sets the font height in twips (1/20 of a point).</summary>
		int Height { get; set; }

		/// <summary>Gets or sets the font color.</summary>
		Color Color { get; set; }

		/// <summary>Gets or sets whether the font is bold.</summary>
		ExcelDefaultableBoolean Bold { get; set; }

		/// <summary>Gets or sets whether the font is italic.</summary>
		ExcelDefaultableBoolean Italic { get; set; }

		/// <summary>Gets or sets whether the font is struck out.</summary>
		ExcelDefaultableBoolean Strikeout { get; set; }

		/// <summary>Gets or sets the superscript or subscript style.</summary>
		FontSuperscriptSubscriptStyle SuperscriptSubscriptStyle { get; set; }

		/// <summary>Gets or sets the underline style.</summary>
		FontUnderlineStyle UnderlineStyle { get; set; }

		/// <summary>
		/// Copies all the settings of another font to this one.
		/// </summary>
		/// <param name="source">The font whose settings are copied.</param>
		void SetFontFormatting(IWorkbookFont source);
	}
}
