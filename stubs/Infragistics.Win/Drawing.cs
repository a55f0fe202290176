// Stand-in for the drawing helpers of the suite's core library (Infragistics.Win): UIElementDrawParams
// (what an element draws with), DrawUtility (border widths, text measuring) and the theme entry points
// (XPThemes), which draw no themes here and so leave the normal drawing to the elements.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region UIElementDrawParams

	/// <summary>The graphics, resolved appearance and invalid rectangle that an element draws with.</summary>
	public partial struct UIElementDrawParams
	{
		private UIElement element;
		private Graphics graphics;
		private AppearanceData appearanceData;
		private Rectangle invalidRect;
		private AlphaBlendMode alphaBlendMode;
		private Font font;

		public UIElementDrawParams(UIElement element, Graphics graphics, AppearanceData appearanceData, Rectangle invalidRect, AlphaBlendMode alphaBlendMode)
		{
			this.element = element;
			this.graphics = graphics;
			this.appearanceData = appearanceData;
			this.invalidRect = invalidRect;
			this.alphaBlendMode = alphaBlendMode;
			this.font = null;
		}

		public UIElement Element { get { return this.element; } }
		public Graphics Graphics { get { return this.graphics; } }
		public Rectangle InvalidRect { get { return this.invalidRect; } }
		public AlphaBlendMode AlphaBlendMode { get { return this.alphaBlendMode; } }
		public ControlUIElementBase ControlElement { get { return this.element != null ? this.element.ControlElement : null; } }

		public AppearanceData AppearanceData
		{
			get { return this.appearanceData; }
			set { this.appearanceData = value; this.font = null; }
		}

		/// <summary>The control's font changed by the appearance's font data.</summary>
		public Font Font
		{
			get
			{
				if (this.font == null)
				{
					Control control = this.element != null ? this.element.Control : null;
					Font baseFont = control != null ? control.Font : Control.DefaultFont;
					this.font = this.appearanceData.CreateFont(baseFont) ?? baseFont;
				}
				return this.font;
			}
		}

		internal void Dispose()
		{
			Control control = this.element != null ? this.element.Control : null;
			if (this.font != null && (control == null || this.font != control.Font) && this.font != Control.DefaultFont)
				this.font.Dispose();
			this.font = null;
		}

		public Pen GetPen(Color color)
		{
			return new Pen(color);
		}

		public SolidBrush CreateSolidBrush(Color color)
		{
			return new SolidBrush(color);
		}

		/// <summary>Fills <paramref name="rect"/> with the back colour, or a gradient when a gradient style is set.</summary>
		public void DrawBackColor(Rectangle rect)
		{
			Rectangle r = rect;
			if (r.Width <= 0 || r.Height <= 0)
				return;
			bool enabled = this.element == null || this.element.Enabled;
			Color backColor = this.appearanceData.GetBackColor(enabled);
			if (backColor.IsEmpty || backColor == Color.Transparent)
				return;
			Color backColor2 = enabled || this.appearanceData.BackColorDisabled2.IsEmpty ? this.appearanceData.BackColor2 : this.appearanceData.BackColorDisabled2;
			GradientStyle style = this.appearanceData.BackGradientStyle;
			if (!backColor2.IsEmpty && style != GradientStyle.Default && style != GradientStyle.None)
			{
				LinearGradientMode mode = style == GradientStyle.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
				using (LinearGradientBrush brush = new LinearGradientBrush(r, backColor, backColor2, mode))
				{
					if (style == GradientStyle.VerticalBump || style == GradientStyle.VerticalEncapsulating)
						brush.SetBlendTriangularShape(0.5f);
					this.graphics.FillRectangle(brush, r);
				}
				return;
			}
			using (SolidBrush brush = new SolidBrush(backColor))
				this.graphics.FillRectangle(brush, r);
		}

		/// <summary>Draws borders of the given style on the given sides of <paramref name="rect"/>.</summary>
		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Rectangle rect)
		{
			Color color = this.appearanceData.BorderColor;
			if (color.IsEmpty)
				color = SystemColors.ControlDark;
			DrawUtility.DrawBorders(this.graphics, rect, borderStyle, sides, color, this.appearanceData.GetBackColor(true));
		}

		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Color borderColor, Rectangle rect)
		{
			DrawUtility.DrawBorders(this.graphics, rect, borderStyle, sides, borderColor, this.appearanceData.GetBackColor(true));
		}

		/// <summary>Draws the borders that a button of <paramref name="style"/> has in <paramref name="state"/>.</summary>
		public void DrawButtonBorders(UIElementButtonStyle style, UIElementButtonState state, Rectangle rect)
		{
			DrawUtility.DrawBorders(this.graphics, rect, DrawUtility.ButtonBorderStyle(style, state), Border3DSide.All,
				this.appearanceData.BorderColor.IsEmpty ? SystemColors.ControlDark : this.appearanceData.BorderColor,
				this.appearanceData.GetBackColor(true));
		}

		public void DrawFocusRectangle(Rectangle rect)
		{
			if (rect.Width > 0 && rect.Height > 0)
				ControlPaint.DrawFocusRectangle(this.graphics, rect);
		}

		/// <summary>Draws <paramref name="image"/> into <paramref name="rect"/>, greyed when the element is disabled.</summary>
		public void DrawImage(Image image, Rectangle rect, bool scaleImage, ImageAttributes attributes)
		{
			if (image == null || rect.Width <= 0 || rect.Height <= 0)
				return;
			Rectangle target = scaleImage ? rect : new Rectangle(rect.Location, image.Size);
			if (this.element != null && !this.element.Enabled)
			{
				ControlPaint.DrawImageDisabled(this.graphics, image, target.X, target.Y, Color.Transparent);
				return;
			}
			if (attributes != null)
				this.graphics.DrawImage(image, target, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			else
				this.graphics.DrawImage(image, target);
		}

		public Color GetAlphaBlendColor(Color color)
		{
			return color;
		}

		/// <summary>Draws an arrow (a filled triangle) pointing in <paramref name="direction"/> centred in <paramref name="rect"/>.</summary>
		public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, UIElementButtonState state)
		{
			Color color = this.appearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : this.appearanceData.ForeColor;
			if (this.element != null && !this.element.Enabled)
				color = SystemColors.GrayText;
			DrawUtility.DrawArrow(this.graphics, direction, rect, color);
		}

		/// <summary>Draws <paramref name="text"/> in <paramref name="rect"/> with the resolved font and fore colour.</summary>
		public void DrawString(string text, Rectangle rect, StringFormat format)
		{
			if (text == null || text.Length == 0)
				return;
			bool enabled = this.element == null || this.element.Enabled;
			Color color = this.appearanceData.GetForeColor(enabled);
			if (color.IsEmpty)
				color = SystemColors.ControlText;
			using (SolidBrush brush = new SolidBrush(color))
				this.graphics.DrawString(text, this.Font, brush, rect, format);
		}
	}

	#endregion UIElementDrawParams

	#region DrawUtility

	/// <summary>Border widths, border drawing and text measuring.</summary>
	public static partial class DrawUtility
	{
		/// <summary>The width of each border of <paramref name="style"/> on <paramref name="sides"/>.</summary>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, Border3DSide sides, UIElement element)
		{
			int width = BorderWidth(style);
			return new UIElementBorderWidths(
				(sides & Border3DSide.Left) != 0 ? width : 0,
				(sides & Border3DSide.Top) != 0 ? width : 0,
				(sides & Border3DSide.Right) != 0 ? width : 0,
				(sides & Border3DSide.Bottom) != 0 ? width : 0);
		}

		public static int CalculateBorderWidth(UIElementBorderStyle style)
		{
			return BorderWidth(style);
		}

		private static int BorderWidth(UIElementBorderStyle style)
		{
			switch (style)
			{
				case UIElementBorderStyle.Default:
				case UIElementBorderStyle.None:
					return 0;
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.Etched:
				case UIElementBorderStyle.FloatingSoft:
				case UIElementBorderStyle.FloatingOffice2003:
				case UIElementBorderStyle.FloatingVS2005:
					return 2;
				default:
					return 1;
			}
		}

		internal static UIElementBorderStyle ButtonBorderStyle(UIElementButtonStyle style, UIElementButtonState state)
		{
			bool down = (state & (UIElementButtonState.MouseDown | UIElementButtonState.StateButtonDown | UIElementButtonState.Pressed)) != 0
				&& ((state & (UIElementButtonState.MouseOver | UIElementButtonState.MouseOverEnabled)) != 0 || (state & UIElementButtonState.MouseDown) == 0);
			bool over = (state & (UIElementButtonState.MouseOver | UIElementButtonState.HotTracked)) != 0;
			switch (style)
			{
				case UIElementButtonStyle.Borderless:
					return UIElementBorderStyle.None;
				case UIElementButtonStyle.Flat:
				case UIElementButtonStyle.FlatBorderless:
				case UIElementButtonStyle.HorizontalSmartTag:
				case UIElementButtonStyle.VerticalSmartTag:
				case UIElementButtonStyle.Office2003ToolbarButton:
				case UIElementButtonStyle.ToolbarMenubarItem:
				case UIElementButtonStyle.WindowsXPToolbarButton:
				case UIElementButtonStyle.VisualStudio2005Button:
					if (down) return UIElementBorderStyle.InsetSoft;
					if (over) return UIElementBorderStyle.RaisedSoft;
					return style == UIElementButtonStyle.Flat ? UIElementBorderStyle.Solid : UIElementBorderStyle.None;
				default:
					return down ? UIElementBorderStyle.Inset : UIElementBorderStyle.Raised;
			}
		}

		/// <summary>Draws borders of <paramref name="style"/>; the 3-D styles are shaded from <paramref name="baseColor"/>.</summary>
		public static void DrawBorders(Graphics graphics, Rectangle rect, UIElementBorderStyle style, Border3DSide sides, Color borderColor, Color baseColor)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			if (baseColor.IsEmpty || baseColor == Color.Transparent)
				baseColor = SystemColors.Control;
			// Only the edges are drawn: a 3D border with the middle side would paint over the element's back colour.
			sides &= ~Border3DSide.Middle;
			switch (style)
			{
				case UIElementBorderStyle.Default:
				case UIElementBorderStyle.None:
					return;
				case UIElementBorderStyle.Inset:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.Sunken, sides);
					return;
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.FloatingSoft:
				case UIElementBorderStyle.FloatingOffice2003:
				case UIElementBorderStyle.FloatingVS2005:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.Raised, sides);
					return;
				case UIElementBorderStyle.InsetSoft:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.SunkenOuter, sides);
					return;
				case UIElementBorderStyle.RaisedSoft:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.RaisedInner, sides);
					return;
				case UIElementBorderStyle.Etched:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.Etched, sides);
					return;
			}
			using (Pen pen = new Pen(borderColor))
			{
				if (style == UIElementBorderStyle.Dotted)
					pen.DashStyle = DashStyle.Dot;
				else if (style == UIElementBorderStyle.Dashed)
					pen.DashStyle = DashStyle.Dash;
				int right = rect.Right - 1, bottom = rect.Bottom - 1;
				if ((sides & Border3DSide.Left) != 0) graphics.DrawLine(pen, rect.X, rect.Y, rect.X, bottom);
				if ((sides & Border3DSide.Top) != 0) graphics.DrawLine(pen, rect.X, rect.Y, right, rect.Y);
				if ((sides & Border3DSide.Right) != 0) graphics.DrawLine(pen, right, rect.Y, right, bottom);
				if ((sides & Border3DSide.Bottom) != 0) graphics.DrawLine(pen, rect.X, bottom, right, bottom);
			}
		}

		internal static void DrawArrow(Graphics graphics, ScrollButton direction, Rectangle rect, Color color)
		{
			int size = Math.Max(2, Math.Min(rect.Width, rect.Height) / 3);
			int cx = rect.X + rect.Width / 2, cy = rect.Y + rect.Height / 2;
			Point[] points;
			switch (direction)
			{
				case ScrollButton.Up: points = new Point[] { new Point(cx - size, cy + size / 2), new Point(cx + size, cy + size / 2), new Point(cx, cy - size / 2) }; break;
				case ScrollButton.Left: points = new Point[] { new Point(cx + size / 2, cy - size), new Point(cx + size / 2, cy + size), new Point(cx - size / 2, cy) }; break;
				case ScrollButton.Right: points = new Point[] { new Point(cx - size / 2, cy - size), new Point(cx - size / 2, cy + size), new Point(cx + size / 2, cy) }; break;
				default: points = new Point[] { new Point(cx - size, cy - size / 2), new Point(cx + size, cy - size / 2), new Point(cx, cy + size / 2) }; break;
			}
			using (SolidBrush brush = new SolidBrush(color))
				graphics.FillPolygon(brush, points);
		}

		/// <summary>The string format for the given alignment, wrapping, hot-key and trimming settings.</summary>
		public static StringFormat CreateStringFormat(HAlign hAlign, VAlign vAlign, bool wrapText, HotkeyPrefix hotkeyPrefix, TextTrimming trimming)
		{
			StringFormat format = new StringFormat();
			format.Alignment = hAlign == HAlign.Center ? StringAlignment.Center : hAlign == HAlign.Right ? StringAlignment.Far : StringAlignment.Near;
			format.LineAlignment = vAlign == VAlign.Top ? StringAlignment.Near : vAlign == VAlign.Bottom ? StringAlignment.Far : StringAlignment.Center;
			if (!wrapText)
				format.FormatFlags |= StringFormatFlags.NoWrap;
			format.HotkeyPrefix = hotkeyPrefix;
			switch (trimming)
			{
				case TextTrimming.None: format.Trimming = StringTrimming.None; break;
				case TextTrimming.Word: format.Trimming = StringTrimming.Word; break;
				case TextTrimming.EllipsisCharacter: format.Trimming = StringTrimming.EllipsisCharacter; break;
				case TextTrimming.EllipsisWord: format.Trimming = StringTrimming.EllipsisWord; break;
				case TextTrimming.EllipsisPath: format.Trimming = StringTrimming.EllipsisPath; break;
				default: format.Trimming = StringTrimming.Character; break;
			}
			return format;
		}

		/// <summary>The size of <paramref name="text"/> in <paramref name="font"/>, wrapped at <paramref name="maxWidth"/> when it is above zero.</summary>
		public static Size MeasureString(string text, Font font, int maxWidth, StringFormat format)
		{
			if (text == null || text.Length == 0)
				return Size.Empty;
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				SizeF size = maxWidth > 0 ? graphics.MeasureString(text, font, maxWidth, format) : graphics.MeasureString(text, font, new PointF(0, 0), format);
				return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
			}
		}

		public static Size MeasureString(string text, Font font)
		{
			using (StringFormat format = new StringFormat())
				return MeasureString(text, font, 0, format);
		}
	}

	#endregion DrawUtility

	#region XPThemes

	/// <summary>Entry points for drawing with the operating system's visual styles. None are drawn here, so every call answers false and the element draws itself.</summary>
	public static partial class XPThemes
	{
		/// <summary>
		/// This stub always answers false. In Infragistics, this property reports whether the
		/// operating system's visual styles are available, so elements can take the themed path
		/// there.
		/// </summary>
		public static bool ThemesSupported { get { return false; } }

		public static partial class Button
		{
			public static bool DrawPushButton(ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect, UIElementButtonState state, bool isDefault)
			{
				// This stub ignores every argument and draws nothing. In Infragistics, this call
				// draws a themed push button and returns true when it did, which here never
				// happens.
				return false;
			}
		}

		public static partial class StatusBar
		{
			public static bool DrawStatusBarItem(ThemedStatusBar.StatusBarItem item, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
			{
				// This stub ignores the item and draws nothing. In Infragistics, a themed status
				// bar part is drawn and true is returned on success.
				return false;
			}
		}
	}

	public static partial class ThemedStatusBar
	{
		public enum StatusBarItem
		{
			StatusField,
			TransparentStatusField,
			Gripper,
			Pane,
			BorderedPane,
			SizeGrip,
			SizeGripBackground,
		}
	}

	#endregion XPThemes
}
