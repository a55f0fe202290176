namespace Infragistics.Excel
{
	/// <summary>
	/// A boolean cell or font setting that may be left unset (Default), in which case the
	/// workbook default applies.
	/// </summary>
	public enum ExcelDefaultableBoolean
	{
		/// <summary>Not set; the default is used.</summary>
		Default = 0,
		/// <summary>True.</summary>
		True = 1,
		/// <summary>False.</summary>
		False = 2,
	}

	/// <summary>
	/// Line style of a cell border; the values are the codes stored in the XF record.
	/// </summary>
	public enum CellBorderLineStyle
	{
		/// <summary>Not set; the default is used.</summary>
		Default = -1,
		/// <summary>No border.</summary>
		None = 0,
		/// <summary>Thin line.</summary>
		Thin = 1,
	}

	/// <summary>
	/// Horizontal alignment of a cell's content; the values are the codes stored in the XF record.
	/// </summary>
	public enum HorizontalCellAlignment
	{
		/// <summary>Not set; the default is used.</summary>
		Default = -1,
		/// <summary>Text left, numbers right.</summary>
		General = 0,
		/// <summary>Left aligned.</summary>
		Left = 1,
		/// <summary>Centered.</summary>
		Center = 2,
		/// <summary>Right aligned.</summary>
		Right = 3,
	}

	/// <summary>
	/// Fill pattern of a cell; the values are the codes stored in the XF record.
	/// </summary>
	public enum FillPatternStyle
	{
		/// <summary>Not set; the default is used.</summary>
		Default = -1,
		/// <summary>No fill.</summary>
		None = 0,
		/// <summary>Solid fill in the foreground color.</summary>
		Solid = 1,
		/// <summary>50% gray pattern.</summary>
		Gray50percent = 2,
	}

	/// <summary>
	/// Underline of a font; the values are the codes stored in the FONT record.
	/// </summary>
	public enum FontUnderlineStyle
	{
		/// <summary>Not set; the default is used.</summary>
		Default = -1,
		/// <summary>No underline.</summary>
		None = 0,
		/// <summary>Single underline.</summary>
		Single = 1,
	}

	/// <summary>
	/// Superscript or subscript of a font; the values are the codes stored in the FONT record.
	/// </summary>
	public enum FontSuperscriptSubscriptStyle
	{
		/// <summary>Not set; the default is used.</summary>
		Default = -1,
		/// <summary>Normal text.</summary>
		None = 0,
	}
}
