// Stand-in for the enumerations of the suite's core library (Infragistics.Win), which is not part of
// the first commit. Only the values that the parts name are declared.
using System;

namespace Infragistics.Win
{
	public enum DefaultableBoolean
	{
		Default = 0,
		True = 1,
		False = 2,
	}

	public enum UIElementBorderStyle
	{
		Default = 0,
		None,
		Solid,
		Inset,
		Raised,
		InsetSoft,
		RaisedSoft,
		Dotted,
		Dashed,
		Etched,
		Split,
		SystemDraw,
		FloatingSoft,
		FloatingOffice2003,
		FloatingVS2005,
		Rounded1,
	}

	public enum UIElementButtonStyle
	{
		Default = 0,
		Button,
		Button3D,
		Button3DInBorder,
		Borderless,
		Flat,
		FlatBorderless,
		HorizontalSmartTag,
		Button3DSolid,
		VisualStudio2005ButtonSquare,
		VerticalSmartTag,
		Office2000StateButton,
		Office2003ToolbarButton,
		ToolbarMenubarItem,
		VisualStudio2005Button,
		Windows,
		WindowsVistaCompactButton,
		WindowsXPClose,
		WindowsXPCommandButton,
		WindowsXPToolbarButton,
	}

	[Flags]
	public enum UIElementButtonState
	{
		Normal = 0,
		MouseDown = 0x1,
		MouseOver = 0x2,
		MouseDownAndOver = MouseDown | MouseOver,
		StateButtonDown = 0x4,
		HotTracked = 0x8,
		Disabled = 0x10,
		Pressed = 0x20,
		Selected = 0x40,
		MouseOverPopupAppearance = 0x80,
		MouseOverEnabled = 0x100,
		MouseDownWhilePressed = 0x200,
		MouseDownButNotOver = 0x400,
		Hot = HotTracked,
	}

	public enum UIElementButtonType
	{
		Default = 0,
		Button,
		Normal,
		NotSpecial,
		FlatButton,
		StateButton,
		CheckBoxButton,
		MDIChild,
		MdiList,
	}

	public enum HAlign
	{
		Default = 0,
		Left,
		Center,
		Right,
	}

	public enum VAlign
	{
		Default = 0,
		Top,
		Middle,
		Bottom,
	}

	public enum ScaleImage
	{
		Default = 0,
		Never,
		OnlyWhenNeeded,
		Always,
		Smooth,
	}

	public enum Alpha
	{
		Default = 0,
		UseAlphaLevel,
		Opaque,
		Transparent,
	}

	public enum TextOrientation
	{
		Default = 0,
		HorizontalLeftToRight,
	}

	public enum GradientStyle
	{
		Default = 0,
		None,
		Vertical,
		Horizontal,
		VerticalBump,
		VerticalEncapsulating,
	}

	public enum GradientAlignment
	{
		Default = 0,
		Element,
		Container,
		Client,
		Form,
	}

	public enum ImageBackgroundStyle
	{
		Default = 0,
		Centered,
		Stretched,
		Tiled,
	}

	public enum ImageBackgroundOrigin
	{
		Default = 0,
		Container,
		Client,
		Form,
		Element,
	}

	public enum TextTrimming
	{
		Default = 0,
		None,
		Character,
		Word,
		EllipsisCharacter,
		EllipsisWord,
		EllipsisPath,
	}

	public enum AlphaBlendMode
	{
		Disabled = 0,
		Standard,
		Optimized,
	}

	public enum ColorRenderMode
	{
		AsSet = 0,
		NoColorPrint,
		PrintInLightGray,
	}

	public enum RelativePosition
	{
		After = 0,
		AfterTargetItem,
		BeforeTargetItem,
	}

	public enum EmbeddableElementDisplayStyle
	{
		Default = 0,
		Standard,
		Office2000,
		OfficeXP,
		Office2003,
		WindowsXP,
		Office2007,
	}

	/// <summary>The appearance properties that a resolve asks for; a set flag means still wanted.</summary>
	[Flags]
	public enum AppearancePropFlags : long
	{
		None = 0,
		Empty = 0,
		Default = 0,
		BackColor = 0x1,
		BackColor2 = 0x2,
		BackColorDisabled = 0x4,
		BackColorDisabled2 = 0x8,
		BackGradientStyle = 0x10,
		BackGradientAlignment = 0x20,
		BackHatchStyle = 0x40,
		BackColorAlpha = 0x80,
		BorderColor = 0x100,
		BorderColor3DBase = 0x200,
		BorderAlpha = 0x400,
		ForeColor = 0x800,
		ForeColorDisabled = 0x1000,
		FontBold = 0x2000,
		FontItalic = 0x4000,
		FontName = 0x8000,
		FontSize = 0x10000,
		FontStrikeout = 0x20000,
		FontUnderline = 0x40000,
		Image = 0x80000,
		ImageAlpha = 0x100000,
		ImageHAlign = 0x200000,
		ImageVAlign = 0x400000,
		ImageBackground = 0x800000,
		ImageBackgroundAlpha = 0x1000000,
		ImageBackgroundOrigin = 0x2000000,
		ImageBackgroundStyle = 0x4000000,
		ImageBackgroundStretchMargins = 0x8000000,
		TextHAlign = 0x10000000,
		TextVAlign = 0x20000000,
		TextTrimming = 0x40000000,
		TextOrientation = 0x80000000,
		WrapText = 0x100000000,
		AlphaLevel = 0x200000000,
		ForegroundAlpha = 0x400000000,
		ThemedElementAlpha = 0x800000000,
		Cursor = 0x1000000000,
		ShadowColor = 0x2000000000,
		FontSizeDelta = 0x4000000000,
		FontSizeInPoints = FontSize,
		FontHeight = FontSize,
		FontDataName = FontName,
		FontDataUnderline = FontUnderline,
		Unused1 = 0x8000000000,
		UseOsThemes = 0x10000000000,
		Active = 0x20000000000,
		AppFeatures = 0x40000000000,
		Appearance = 0x80000000000,
		DayHeaderAppearanceBaseFlags = BackPropFlags | BorderPropFlags | AnyForeColor | FontData,

		TextHAlignAsString = TextHAlign,
		TextVAlignAsString = TextVAlign,
		ImageVAlignAsString = ImageVAlign,
		FontData = FontBold | FontItalic | FontName | FontSize | FontStrikeout | FontUnderline | FontSizeDelta,
		AnyBackColor = BackColor | BackColor2 | BackColorDisabled | BackColorDisabled2,
		AnyForeColor = ForeColor | ForeColorDisabled,
		ColorAlpha = BackColorAlpha | BorderAlpha | ForegroundAlpha,
		BackPropFlags = AnyBackColor | BackGradientStyle | BackGradientAlignment | BackHatchStyle | BackColorAlpha,
		BorderPropFlags = BorderColor | BorderColor3DBase | BorderAlpha,
		AllRender = BackPropFlags | BorderPropFlags | AnyForeColor | FontData | Image | ImageAlpha | ImageHAlign | ImageVAlign
			| ImageBackground | ImageBackgroundAlpha | ImageBackgroundOrigin | ImageBackgroundStyle | ImageBackgroundStretchMargins
			| TextHAlign | TextVAlign | TextTrimming | TextOrientation | WrapText | AlphaLevel | ForegroundAlpha | ThemedElementAlpha | ShadowColor,
		AllRenderFlags = AllRender,
		AllRenderingRelated = AllRender,
		AllRenderAndCursor = AllRender | Cursor,
		All = AllRenderAndCursor,
	}
}
