// Stand-in for elements of the suite's core library (Infragistics.Win) that the tree part builds
// on: the check box and option button elements (a box or circle drawn with the system look, whose click
// changes the check state), the expansion indicator (a +/- box toggled by a click), the ink provider
// interface and the font, panning and ink hooks of the control element.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>A pen-input provider registered for a control; nothing registers one here.</summary>
	public interface IInkProvider
	{
	}

	#region CheckBoxUIElement

	/// <summary>A check box; a click moves it to its next check state.</summary>
	public partial class CheckBoxUIElement : UIElement
	{
		private CheckState checkState = CheckState.Unchecked;
		private bool threeState;
		private ContentAlignment checkAlign = ContentAlignment.MiddleLeft;

		public CheckBoxUIElement(UIElement parent) : base(parent) { }

		public CheckState CheckState
		{
			get { return this.checkState; }
			set
			{
				if (this.checkState == value)
					return;
				this.checkState = value;
				this.Invalidate();
			}
		}

		/// <summary>Whether a click passes through the indeterminate state.</summary>
		public bool ThreeState
		{
			get { return this.threeState; }
			set { this.threeState = value; }
		}

		public ContentAlignment CheckAlign
		{
			get { return this.checkAlign; }
			set { this.checkAlign = value; }
		}

		/// <summary>The state after <see cref="CheckState"/> that a click gives.</summary>
		protected CheckState NextCheckState
		{
			get
			{
				switch (this.checkState)
				{
					case CheckState.Unchecked: return CheckState.Checked;
					case CheckState.Checked: return this.threeState ? CheckState.Indeterminate : CheckState.Unchecked;
					default: return CheckState.Unchecked;
				}
			}
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			return e.Button == MouseButtons.Left && this.Enabled;
		}

		protected override void OnClick()
		{
			if (this.Enabled)
				this.CheckState = this.NextCheckState;
		}

		/// <summary>The box, square and aligned in the element by <see cref="CheckAlign"/>.</summary>
		protected Rectangle GlyphRect
		{
			get
			{
				Rectangle r = this.Rect;
				int size = Math.Min(13, Math.Min(r.Width, r.Height));
				return DrawUtility.AlignRect(r, new Size(size, size), this.checkAlign);
			}
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			ButtonState state = this.Enabled ? ButtonState.Flat : ButtonState.Flat | ButtonState.Inactive;
			Rectangle glyph = this.GlyphRect;
			if (this.checkState == CheckState.Indeterminate)
				ControlPaint.DrawMixedCheckBox(drawParams.Graphics, glyph, state | ButtonState.Checked);
			else
				ControlPaint.DrawCheckBox(drawParams.Graphics, glyph, this.checkState == CheckState.Checked ? state | ButtonState.Checked : state);
		}
	}

	#endregion CheckBoxUIElement

	#region OptionButtonUIElement

	/// <summary>An option button; a click checks it.</summary>
	public partial class OptionButtonUIElement : CheckBoxUIElement
	{
		public OptionButtonUIElement(UIElement parent) : base(parent) { }

		protected override void OnClick()
		{
			if (this.Enabled)
				this.CheckState = CheckState.Checked;
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			ButtonState state = this.Enabled ? ButtonState.Flat : ButtonState.Flat | ButtonState.Inactive;
			if (this.CheckState == CheckState.Checked)
				state |= ButtonState.Checked;
			ControlPaint.DrawRadioButton(drawParams.Graphics, this.GlyphRect, state);
		}
	}

	#endregion OptionButtonUIElement

	#region ExpansionIndicatorUIElement

	/// <summary>The +/- box of an expandable item; a left button down on it toggles the item.</summary>
	public abstract partial class ExpansionIndicatorUIElement : UIElement
	{
		protected ExpansionIndicatorUIElement(UIElement parent) : base(parent) { }

		/// <summary>Whether the item is expanded (the box shows a minus).</summary>
		public abstract bool IsOpen { get; }

		/// <summary>Expands or collapses the item.</summary>
		protected abstract void Toggle();

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left || !this.Enabled)
				return false;
			this.Toggle();
			return true;
		}

		/// <summary>Draws a 9-pixel box in the border colour with a minus, and a plus when closed, in the fore colour.</summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle r = this.Rect;
			int size = Math.Min(9, Math.Min(r.Width, r.Height) - 1);
			if (size < 5)
				return;
			Rectangle box = new Rectangle(r.X + (r.Width - size) / 2, r.Y + (r.Height - size) / 2, size - 1, size - 1);
			AppearanceData appearance = drawParams.AppearanceData;
			Color border = appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : appearance.BorderColor;
			Color fore = this.Enabled ? appearance.ForeColor : appearance.ForeColorDisabled;
			if (fore.IsEmpty)
				fore = SystemColors.ControlText;
			Graphics g = drawParams.Graphics;
			using (Brush back = new SolidBrush(SystemColors.Window))
				g.FillRectangle(back, box);
			using (Pen pen = new Pen(border))
				g.DrawRectangle(pen, box);
			int midX = box.X + box.Width / 2, midY = box.Y + box.Height / 2;
			using (Pen pen = new Pen(fore))
			{
				g.DrawLine(pen, box.X + 2, midY, box.Right - 2, midY);
				if (!this.IsOpen)
					g.DrawLine(pen, midX, box.Y + 2, midX, box.Bottom - 2);
			}
		}
	}

	#endregion ExpansionIndicatorUIElement

	public static partial class DrawUtility
	{
		/// <summary>A rectangle of <paramref name="size"/> placed in <paramref name="rect"/> by <paramref name="alignment"/>.</summary>
		public static Rectangle AlignRect(Rectangle rect, Size size, ContentAlignment alignment)
		{
			int x = rect.X, y = rect.Y;
			if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
				x += (rect.Width - size.Width) / 2;
			else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
				x = rect.Right - size.Width;
			if ((alignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
				y += (rect.Height - size.Height) / 2;
			else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
				y = rect.Bottom - size.Height;
			return new Rectangle(x, y, size.Width, size.Height);
		}
	}

	public abstract partial class UIElement
	{
		/// <summary>Whether the element scrolls with a horizontal pan.</summary>
		protected virtual bool SupportsHorizontalMousePanning { get { return false; } }

		/// <summary>Scrolls the element for a horizontal pan of <paramref name="delta"/>.</summary>
		protected virtual void OnMousePanHorizontal(int delta) { }
	}

	public abstract partial class ControlUIElementBase
	{
		/// <summary>The control's font changed: the element tree is laid out again.</summary>
		protected virtual void OnFontChanged()
		{
			this.DirtyChildElements(true);
		}

		internal void InternalFontChanged()
		{
			this.OnFontChanged();
		}

		/// <summary>An ink provider was registered or unregistered.</summary>
		protected virtual void OnInkProviderRegistrationChanged(IInkProvider inkProvider, int inkProviderListVersion)
		{
			this.DirtyChildElements(true);
		}

		/// <summary>An ink provider became active or inactive.</summary>
		protected virtual void OnInkProviderStateChange(bool invalidate)
		{
			this.DirtyChildElements(invalidate);
		}
	}
}
