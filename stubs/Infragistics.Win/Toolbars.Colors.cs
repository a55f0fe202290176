// Stand-in for the colour schemes of the suite's core library that the toolbars part paints its
// Office XP and Office 2003 styles with: each colour is a blend of the current system colours.
using System.Drawing;

namespace Infragistics.Win
{
	internal static class ColorBlend
	{
		/// <summary>The colour <paramref name="amount"/> (0-1) of the way from <paramref name="from"/> to <paramref name="to"/>.</summary>
		internal static Color Mix(Color from, Color to, double amount)
		{
			return Color.FromArgb(
				(int)(from.R + (to.R - from.R) * amount),
				(int)(from.G + (to.G - from.G) * amount),
				(int)(from.B + (to.B - from.B) * amount));
		}
	}

	/// <summary>The Office 2003 style colours: light and dark ends of the gradients, borders and highlights.</summary>
	public static partial class Office2003Colors
	{
		/// <summary>
		/// Every colour in this class is a fixed blend of SystemColors, so it follows the system
		/// colours but has no per-theme palette; the library's Office 2003 colours change with the
		/// Windows XP colour scheme, such as the blue, olive and silver schemes.
		/// </summary>
		private static Color Face { get { return SystemColors.Control; } }
		private static Color Light(double amount) { return ColorBlend.Mix(Face, SystemColors.Window, amount); }
		private static Color Dark(double amount) { return ColorBlend.Mix(Face, SystemColors.ControlDark, amount); }
		private static Color Hot(double amount) { return ColorBlend.Mix(SystemColors.Window, SystemColors.Highlight, amount); }

		public static Color DockAreaGradientLight { get { return Light(0.5); } }
		public static Color DockAreaGradientDark { get { return Face; } }
		public static Color ToolbarGradientLight { get { return Light(0.8); } }
		public static Color ToolbarGradientDark { get { return Dark(0.2); } }
		public static Color MainMenuBarGradientLight { get { return Light(0.5); } }
		public static Color MainMenuBarGradientDark { get { return Face; } }
		public static Color ToolbarUnderline { get { return Dark(0.6); } }
		public static Color ToolbarCornerShadowLight { get { return Dark(0.3); } }
		public static Color ToolbarCornerShadowMedium { get { return Dark(0.5); } }
		public static Color ToolbarCornerShadowDark { get { return Dark(0.8); } }
		public static Color GrabHandleDarkSquare { get { return Dark(1.0); } }
		public static Color SeparatorDark { get { return Dark(0.7); } }
		public static Color SeparatorLight { get { return SystemColors.Window; } }
		public static Color ToolBorder { get { return SystemColors.Highlight; } }
		public static Color HighlightNotPressedGradientLight { get { return Hot(0.15); } }
		public static Color HighlightNotPressedGradientDark { get { return Hot(0.3); } }
		public static Color HighlightPressedGradientLight { get { return Hot(0.45); } }
		public static Color HighlightPressedGradientDark { get { return Hot(0.6); } }
		public static Color PressedGradientLight { get { return Hot(0.3); } }
		public static Color PressedGradientDark { get { return Hot(0.45); } }
		public static Color HighlightPopupMenuItem { get { return Hot(0.25); } }
		public static Color PopupMenuBorder { get { return Dark(1.0); } }
		public static Color PopupMenuToolOpenGradientLight { get { return Light(0.8); } }
		public static Color PopupMenuToolOpenGradientDark { get { return Light(0.4); } }
		public static Color MenuDroppedBackColor { get { return Light(0.85); } }
		public static Color MenuIconAreaGradientLight { get { return Light(0.7); } }
		public static Color MenuIconAreaGradientDark { get { return Face; } }
		public static Color MenuIconAreaExpandedGradientLight { get { return Face; } }
		public static Color MenuIconAreaExpandedGradientDark { get { return Dark(0.3); } }
		public static Color MenuExpandButtonGradientLight { get { return Light(0.6); } }
		public static Color MenuExpandButtonGradientDark { get { return Dark(0.3); } }
		public static Color MenuItemCheckmark { get { return Hot(0.4); } }
		public static Color MenuItemCheckmarkHighlight { get { return Hot(0.6); } }
		public static Color TearawayStrip { get { return Dark(0.3); } }
		public static Color FloatingToolbarCaption { get { return Dark(0.9); } }
		public static Color FloatingToolbarCaptionText { get { return SystemColors.Window; } }
		public static Color FloatingControlContainerToolbar { get { return Light(0.5); } }
		public static Color QuickCustomizeGradientLight { get { return Dark(0.4); } }
		public static Color QuickCustomizeGradientDark { get { return Dark(0.9); } }
		public static Color QuickCustomizeOpenGradientLight { get { return Light(0.6); } }
		public static Color QuickCustomizeOpenGradientDark { get { return Face; } }
		public static Color QuickCustomizeOpenFloating { get { return Face; } }
		public static Color HighlightQuickCustomizeGradientLight { get { return Hot(0.3); } }
		public static Color HighlightQuickCustomizeGradientDark { get { return Hot(0.6); } }
		public static Color HighlightQuickCustomizeFloating { get { return Hot(0.45); } }
		public static Color AddRemoveHighlight { get { return Hot(0.3); } }
		public static Color AddRemoveOpenHighlight { get { return Hot(0.45); } }
	}
}

namespace Infragistics.Shared
{
	using Infragistics.Win;

	/// <summary>The Office XP style colours of hot, pressed and dropped items and of the menu icon area.</summary>
	public static partial class XPItemColor
	{
		public static Color HighlightMouseOver { get { return ColorBlend.Mix(SystemColors.Window, SystemColors.Highlight, 0.3); } }
		public static Color HighlightMouseDown { get { return ColorBlend.Mix(SystemColors.Window, SystemColors.Highlight, 0.55); } }
		public static Color HighlightStateToolPressed { get { return ColorBlend.Mix(SystemColors.Window, SystemColors.Highlight, 0.15); } }
		public static Color HighlightBorder { get { return SystemColors.Highlight; } }
		public static Color MenuDroppedBackColor { get { return ColorBlend.Mix(SystemColors.Control, SystemColors.Window, 0.8); } }
		public static Color MenuDroppedBorder { get { return SystemColors.ControlDark; } }
		public static Color MenuIconArea { get { return ColorBlend.Mix(SystemColors.Control, SystemColors.Window, 0.2); } }
		public static Color MenuIconAreaExpanded { get { return SystemColors.Control; } }
	}
}
