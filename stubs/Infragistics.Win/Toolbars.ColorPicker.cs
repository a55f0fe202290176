// Stand-in for the colour picker control of the suite's core library (Infragistics.Win) that the
// toolbars part's colour picker tool drops down: a grid of standard colours and a More Colors
// button that opens the WinForms colour dialog, keeping the custom colours chosen there.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Draws a control with a grid of 40 fixed colours, eight to a row, above a More Colors button.
	/// Releasing the mouse on a cell sets Color, which repaints and raises ColorChanged only when
	/// the value differs. The button raises BeforeShowMoreColorsDialog and, unless a handler
	/// cancels it, opens the WinForms colour dialog filled with Color and CustomColors, taking both
	/// back only on OK. Of the display styles, only Office2000Style changes anything: the
	/// background colour.
	/// </summary>
	public enum CustomColorBoxDisplayStyle { OfficeXPStyle, Office2000Style, Office2003Style }

	/// <summary>A colour the user added in the colour dialog.</summary>
	public struct CustomColor
	{
		public Color Color;

		public CustomColor(Color color)
		{
			this.Color = color;
		}
	}

	/// <summary>Picks a colour from a grid of standard colours, or from the colour dialog.</summary>
	public class CustomColorBox : Control
	{
		private const int Columns = 8, Cell = 18, ButtonHeight = 22;
		private static readonly Color[] Palette =
		{
			Color.Black, Color.Brown, Color.Olive, Color.DarkGreen, Color.Teal, Color.Navy, Color.Indigo, Color.DimGray,
			Color.DarkRed, Color.Orange, Color.YellowGreen, Color.Green, Color.DarkCyan, Color.Blue, Color.SlateGray, Color.Gray,
			Color.Red, Color.SandyBrown, Color.LimeGreen, Color.SeaGreen, Color.Turquoise, Color.RoyalBlue, Color.Purple, Color.DarkGray,
			Color.Magenta, Color.Gold, Color.Yellow, Color.Lime, Color.Cyan, Color.DeepSkyBlue, Color.Plum, Color.Silver,
			Color.Pink, Color.Tan, Color.LightYellow, Color.PaleGreen, Color.PaleTurquoise, Color.LightBlue, Color.Lavender, Color.White
		};

		private Color color = Color.Empty;
		private CustomColor[] customColors = new CustomColor[0];
		private CustomColorBoxDisplayStyle displayStyle;

		public event EventHandler ColorChanged;
		public event CancelEventHandler BeforeShowMoreColorsDialog;

		public CustomColorBox()
		{
			this.DoubleBuffered = true;
			this.Size = new Size(Columns * Cell + 4, Palette.Length / Columns * Cell + ButtonHeight + 8);
		}

		public Color Color
		{
			get { return this.color; }
			set
			{
				if (this.color == value)
					return;
				this.color = value;
				this.Invalidate();
				if (this.ColorChanged != null)
					this.ColorChanged(this, EventArgs.Empty);
			}
		}

		public CustomColor[] CustomColors
		{
			get { return this.customColors; }
			set { this.customColors = value ?? new CustomColor[0]; }
		}

		public CustomColorBoxDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set { this.displayStyle = value; this.Invalidate(); }
		}

		private Rectangle CellRect(int index)
		{
			return new Rectangle(2 + index % Columns * Cell, 2 + index / Columns * Cell, Cell, Cell);
		}

		private Rectangle MoreColorsRect
		{
			get { return new Rectangle(2, 4 + Palette.Length / Columns * Cell, Columns * Cell, ButtonHeight); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(this.displayStyle == CustomColorBoxDisplayStyle.Office2000Style ? SystemColors.Control : SystemColors.Window);
			for (int i = 0; i < Palette.Length; i++)
			{
				Rectangle r = this.CellRect(i);
				r.Inflate(-3, -3);
				using (Brush brush = new SolidBrush(Palette[i]))
					e.Graphics.FillRectangle(brush, r);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
				if (Palette[i].ToArgb() == this.color.ToArgb())
				{
					r.Inflate(2, 2);
					e.Graphics.DrawRectangle(SystemPens.Highlight, r);
				}
			}
			ControlPaint.DrawButton(e.Graphics, this.MoreColorsRect, ButtonState.Normal);
			TextRenderer.DrawText(e.Graphics, "More Colors...", this.Font, this.MoreColorsRect, SystemColors.ControlText);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			for (int i = 0; i < Palette.Length; i++)
			{
				if (this.CellRect(i).Contains(e.Location))
				{
					this.Color = Palette[i];
					return;
				}
			}
			if (this.MoreColorsRect.Contains(e.Location))
				this.ShowMoreColorsDialog();
		}

		/// <summary>Opens the colour dialog, unless a BeforeShowMoreColorsDialog handler cancels it.</summary>
		private void ShowMoreColorsDialog()
		{
			CancelEventArgs args = new CancelEventArgs();
			if (this.BeforeShowMoreColorsDialog != null)
				this.BeforeShowMoreColorsDialog(this, args);
			if (args.Cancel)
				return;

			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = this.color;
				int[] custom = new int[this.customColors.Length];
				for (int i = 0; i < custom.Length; i++)
					custom[i] = ColorTranslator.ToOle(this.customColors[i].Color);
				dialog.CustomColors = custom;
				if (dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
					return;
				this.customColors = new CustomColor[dialog.CustomColors.Length];
				for (int i = 0; i < this.customColors.Length; i++)
					this.customColors[i] = new CustomColor(ColorTranslator.FromOle(dialog.CustomColors[i]));
				this.Color = dialog.Color;
			}
		}
	}
}
