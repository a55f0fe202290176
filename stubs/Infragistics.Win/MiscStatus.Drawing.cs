// Stand-in for drawing helpers of the suite's core library (Infragistics.Win) that the status bar
// and the misc controls call: DrawCache (pens kept by kind and colour, the shift of a pressed
// button's image and text), more of DrawUtility (darker shades, scaled images, border and button
// styles as drawn here, where no operating-system themes are drawn), the theme state of XPThemes and
// the general helpers of Utilities (timers, mnemonics).
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region DrawCache

	/// <summary>Drawing objects kept for reuse, and the offsets that make a button look pressed.</summary>
	public static partial class DrawCache
	{
		/// <summary>The kind of line a pen draws.</summary>
		public enum PenType
		{
			Solid = 0,
			Border, ControlDark, ControlDarkDark, Control_BorderLeft, Control_BorderRight, Element, Pen, SolidBorder, Normal, Default, Light, Dark3DBorderPen, Light3DBorderPen, SeparatorDark, SeparatorLight, Shade1Pt, CachedSinglePixDashedPen,
		}

		private static readonly Hashtable pens = new Hashtable();

		/// <summary>A pen of <paramref name="type"/> and <paramref name="color"/>; it is kept here, so callers don't dispose it.</summary>
		public static Pen GetPen(PenType type, Color color)
		{
			string key = ((int)type).ToString() + ":" + color.ToArgb().ToString();
			lock (pens)
			{
				Pen pen = (Pen)pens[key];
				if (pen == null)
				{
					pen = new Pen(color);
					if (type == PenType.CachedSinglePixDashedPen)
						pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					pens[key] = pen;
				}
				return pen;
			}
		}

		/// <summary>How far the text of a button in <paramref name="state"/> moves: one pixel right and down while it is drawn pressed.</summary>
		public static Size GetButtonTextOffset(UIElementButtonState state, UIElementButtonStyle style, UIElementButtonType type)
		{
			return IsDrawnPressed(state, style) ? new Size(1, 1) : Size.Empty;
		}

		/// <summary>How far the image of a button in <paramref name="state"/> moves, as its text.</summary>
		public static Size GetButtonImageOffset(UIElementButtonState state, UIElementButtonStyle style, UIElementButtonType type)
		{
			return GetButtonTextOffset(state, style, type);
		}

		private static bool IsDrawnPressed(UIElementButtonState state, UIElementButtonStyle style)
		{
			UIElementBorderStyle border = DrawUtility.ButtonBorderStyle(style, state);
			return border == UIElementBorderStyle.Inset || border == UIElementBorderStyle.InsetSoft;
		}
	}

	public partial struct UIElementDrawParams
	{
		public Pen GetPen(DrawCache.PenType type, Color color)
		{
			return DrawCache.GetPen(type, color);
		}
	}

	#endregion DrawCache

	#region DrawUtility

	public static partial class DrawUtility
	{
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, Border3DSide sides)
		{
			return CalculateBorderWidths(style, sides, null);
		}

		/// <summary>A darker shade of <paramref name="color"/>.</summary>
		public static Color Dark(Color color)
		{
			return ControlPaint.Dark(color);
		}

		/// <summary>The border style as drawn for the element's control; without themes it is drawn as set.</summary>
		public static UIElementBorderStyle AdjustBorderStyle(UIElementBorderStyle borderStyle, UIElement element)
		{
			return borderStyle;
		}

		/// <summary>The button style as drawn for the element's control; without themes it is drawn as set.</summary>
		public static UIElementButtonStyle AdjustedButtonStyle(UIElementButtonStyle buttonStyle, UIElement element)
		{
			return buttonStyle;
		}

		/// <summary>A new image of <paramref name="size"/> holding the <paramref name="sourceRect"/> part of <paramref name="image"/>, scaled.</summary>
		public static Image CreateScaledImage(Image image, Size size, Rectangle sourceRect)
		{
			Bitmap bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(image, new Rectangle(Point.Empty, bitmap.Size), sourceRect, GraphicsUnit.Pixel);
			}
			return bitmap;
		}
	}

	#endregion DrawUtility

	#region XPThemes

	public static partial class XPThemes
	{
		/// <summary>Whether the operating system's visual style is on; no theme is drawn here.</summary>
		public static bool IsThemeActive { get { return false; } }
	}

	#endregion XPThemes

	#region Utilities

	/// <summary>General helpers of the suite.</summary>
	public static partial class Utilities
	{
		/// <summary>A new, stopped timer of the window thread.</summary>
		public static System.Windows.Forms.Timer CreateTimer()
		{
			return new System.Windows.Forms.Timer();
		}

		/// <summary>The character after the first single '&amp;' of <paramref name="text"/>, or '\0' when there is none ("&amp;&amp;" is a plain ampersand).</summary>
		public static char GetFirstMnemonicChar(string text)
		{
			if (text == null)
				return '\0';
			for (int i = 0; i < text.Length - 1; i++)
			{
				if (text[i] != '&')
					continue;
				if (text[i + 1] != '&')
					return text[i + 1];
				i++;
			}
			return '\0';
		}

		/// <summary><paramref name="text"/> with its mnemonic markers taken out and each "&amp;&amp;" made a single '&amp;'.</summary>
		public static string StripMnemonics(string text)
		{
			if (text == null || text.IndexOf('&') < 0)
				return text;
			System.Text.StringBuilder result = new System.Text.StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '&')
				{
					if (i + 1 < text.Length && text[i + 1] == '&')
						i++;
					else
						continue;
				}
				result.Append(text[i]);
			}
			return result.ToString();
		}
	}

	#endregion Utilities
}
