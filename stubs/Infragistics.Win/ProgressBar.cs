// Stand-in for the progress bar pieces of the suite's core library (Infragistics.Win.UltraWinProgressBar):
// IProgressBarInfo (the settings an owner hands in), the appearance resolution of the bar and its fill,
// and ProgressBarUIElement, which draws the bar, the filled part for the value and the label.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinProgressBar
{
	public enum ProgressBarStyle
	{
		Standard = 0,
		Segmented,
		Continuous,
	}

	/// <summary>The settings of a progress bar drawn by a <see cref="ProgressBarUIElement"/>.</summary>
	public interface IProgressBarInfo
	{
		Orientation Orientation { get; }
		UIElementBorderStyle BorderStyle { get; }
		void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		void ResolveFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		IFormatProvider FormatInfo { get; }
		int SegmentWidth { get; }
		AppearanceBase Appearance { get; }
		AppearanceBase FillAppearance { get; }
		string Label { get; }
		int Maximum { get; }
		int Minimum { get; }
		string PercentFormat { get; }
		bool ShowLabel { get; }
		ProgressBarStyle Style { get; }
		int Value { get; }
	}

	/// <summary>The appearance resolution shared by progress bars.</summary>
	public abstract partial class UltraProgressBarBase : UltraControlBase
	{
		/// <summary>The bar's appearance, then the window colours.</summary>
		public static void ResolveAppearance(IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (info != null && info.Appearance != null)
				info.Appearance.MergeData(ref appearance, ref requestedProps);
			AppearanceData defaults = new AppearanceData();
			defaults.TextHAlign = HAlign.Center;
			defaults.TextVAlign = VAlign.Middle;
			AppearanceData.Merge(ref appearance, ref defaults, ref requestedProps);
		}

		/// <summary>The fill appearance, then the bar's appearance, then the highlight colours.</summary>
		public static void ResolveFillAppearance(IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (info != null && info.FillAppearance != null)
				info.FillAppearance.MergeData(ref appearance, ref requestedProps);
			AppearanceData defaults = new AppearanceData();
			defaults.BackColor = SystemColors.Highlight;
			defaults.ForeColor = SystemColors.HighlightText;
			AppearanceData.Merge(ref appearance, ref defaults, ref requestedProps);
			ResolveAppearance(info, ref appearance, ref requestedProps);
		}

		/// <summary>The label with "[Formatted]" replaced by the percentage done.</summary>
		public static string GetLabelText(IProgressBarInfo info)
		{
			if (info == null || !info.ShowLabel || info.Label == null)
				return string.Empty;
			string format = info.PercentFormat == null || info.PercentFormat.Length == 0 ? "P0" : info.PercentFormat;
			return info.Label.Replace("[Formatted]", GetPercent(info).ToString(format, info.FormatInfo));
		}

		/// <summary>How much of the range the value has reached, from 0 to 1.</summary>
		public static double GetPercent(IProgressBarInfo info)
		{
			int range = info.Maximum - info.Minimum;
			if (range <= 0)
				return 0;
			int value = Math.Max(info.Minimum, Math.Min(info.Maximum, info.Value));
			return (double)(value - info.Minimum) / range;
		}
	}

	/// <summary>Draws a progress bar: the background, the filled part for the value and the label over both.</summary>
	public partial class ProgressBarUIElement : UIElement
	{
		private IProgressBarInfo info;

		public ProgressBarUIElement(UIElement parent, IProgressBarInfo info) : base(parent)
		{
			this.info = info;
		}

		public void Initialize(IProgressBarInfo info)
		{
			this.info = info;
		}

		public IProgressBarInfo ProgressBarInfo { get { return this.info; } }

		public override UIElementBorderStyle BorderStyle
		{
			get { return this.info != null ? this.info.BorderStyle : UIElementBorderStyle.None; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.info != null)
				this.info.ResolveAppearance(ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>The part of the bar that the value fills.</summary>
		public Rectangle FillRect
		{
			get
			{
				Rectangle r = this.RectInsideBorders;
				if (this.info == null)
					return Rectangle.Empty;
				double percent = UltraProgressBarBase.GetPercent(this.info);
				if (this.info.Orientation == Orientation.Vertical)
				{
					int height = (int)Math.Round(r.Height * percent);
					return new Rectangle(r.X, r.Bottom - height, r.Width, height);
				}
				return new Rectangle(r.X, r.Y, (int)Math.Round(r.Width * percent), r.Height);
			}
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (this.info == null)
				return;
			Rectangle fill = this.FillRect;
			AppearanceData fillAppearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.info.ResolveFillAppearance(ref fillAppearance, ref flags);
			if (fill.Width > 0 && fill.Height > 0)
			{
				UIElementDrawParams fillParams = new UIElementDrawParams(this, drawParams.Graphics, fillAppearance, drawParams.InvalidRect, drawParams.AlphaBlendMode);
				if (this.info.Style == ProgressBarStyle.Segmented && this.info.SegmentWidth > 0)
				{
					int step = this.info.SegmentWidth + 2;
					for (int x = fill.X; x < fill.Right; x += step)
						fillParams.DrawBackColor(new Rectangle(x, fill.Y + 1, Math.Min(this.info.SegmentWidth, fill.Right - x), Math.Max(0, fill.Height - 2)));
				}
				else
					fillParams.DrawBackColor(fill);
			}
			string text = UltraProgressBarBase.GetLabelText(this.info);
			if (text.Length == 0)
				return;
			Rectangle r = this.RectInsideBorders;
			using (StringFormat format = DrawUtility.CreateStringFormat(drawParams.AppearanceData.TextHAlign, drawParams.AppearanceData.TextVAlign, false, System.Drawing.Text.HotkeyPrefix.None, TextTrimming.Character))
			{
				// The label is drawn in the bar's colour over the empty part and in the fill's fore colour over the filled part.
				AppearanceData barAppearance = drawParams.AppearanceData;
				Font font = drawParams.Font;
				GraphicsStateHelper.DrawClipped(drawParams.Graphics, r, fill, delegate (Graphics g, bool inFill)
				{
					Color color = inFill ? fillAppearance.ForeColor : barAppearance.ForeColor;
					using (SolidBrush brush = new SolidBrush(color.IsEmpty ? SystemColors.ControlText : color))
						g.DrawString(text, font, brush, r, format);
				});
			}
		}
	}

	internal static class GraphicsStateHelper
	{
		internal delegate void DrawPart(Graphics g, bool inFill);

		internal static void DrawClipped(Graphics g, Rectangle all, Rectangle fill, DrawPart draw)
		{
			Region old = g.Clip;
			using (Region outside = new Region(all))
			{
				outside.Exclude(fill);
				g.SetClip(outside, System.Drawing.Drawing2D.CombineMode.Intersect);
				draw(g, false);
			}
			g.Clip = old;
			if (fill.Width > 0 && fill.Height > 0)
			{
				g.SetClip(fill, System.Drawing.Drawing2D.CombineMode.Intersect);
				draw(g, true);
				g.Clip = old;
			}
		}
	}
}
