// Stand-in for button and header elements of the suite's core library (Infragistics.Win) that the
// schedule part derives from: the spin buttons (up and down arrows that spin a value), the
// drop-down button, the drop-down button of an editor's element (drops the editor down) and the base of
// header elements.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Two arrow buttons that spin a value; a click on one calls SpinButtonClick when CanSpin allows.</summary>
	public partial class SpinButtonUIElement : UIElement
	{
		private Orientation orientation;
		private int autoRepeatDelay;
		private int initialDelay;
		private ScrollButton pressed = (ScrollButton)(-1);

		public SpinButtonUIElement(Orientation orientation, UIElement parent, int autoRepeatDelay, int initialDelay) : base(parent)
		{
			this.orientation = orientation;
			this.autoRepeatDelay = autoRepeatDelay;
			this.initialDelay = initialDelay;
		}

		public Orientation Orientation { get { return this.orientation; } }

		protected virtual UIElementButtonStyle ButtonStyle { get { return UIElementButtonStyle.Default; } }

		protected virtual void SpinButtonClick(ScrollButton direction) { }

		protected virtual bool CanSpin(ScrollButton direction) { return this.Enabled; }

		private Rectangle ButtonRect(ScrollButton direction)
		{
			Rectangle r = this.Rect;
			if (this.orientation == Orientation.Vertical)
			{
				int half = r.Height / 2;
				return direction == ScrollButton.Up ? new Rectangle(r.X, r.Y, r.Width, half) : new Rectangle(r.X, r.Y + half, r.Width, r.Height - half);
			}
			int halfWidth = r.Width / 2;
			return direction == ScrollButton.Left ? new Rectangle(r.X, r.Y, halfWidth, r.Height) : new Rectangle(r.X + halfWidth, r.Y, r.Width - halfWidth, r.Height);
		}

		private ScrollButton First { get { return this.orientation == Orientation.Vertical ? ScrollButton.Up : ScrollButton.Left; } }
		private ScrollButton Second { get { return this.orientation == Orientation.Vertical ? ScrollButton.Down : ScrollButton.Right; } }

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			foreach (ScrollButton direction in new ScrollButton[] { this.First, this.Second })
			{
				Rectangle r = this.ButtonRect(direction);
				if (r.Width <= 0 || r.Height <= 0)
					continue;
				ButtonState state = !this.CanSpin(direction) ? ButtonState.Inactive : this.pressed == direction ? ButtonState.Pushed : ButtonState.Normal;
				ControlPaint.DrawScrollButton(drawParams.Graphics, r, direction, state);
			}
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left)
				return true;
			ScrollButton direction = this.ButtonRect(this.First).Contains(e.X, e.Y) ? this.First : this.Second;
			if (this.CanSpin(direction))
			{
				this.pressed = direction;
				captureMouseForElement = this;
				this.SpinButtonClick(direction);
				this.Invalidate();
			}
			return true;
		}

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			this.pressed = (ScrollButton)(-1);
			this.Invalidate();
			return true;
		}
	}

	/// <summary>A button that shows a drop-down arrow.</summary>
	public partial class DropDownButtonUIElement : ButtonUIElementBase
	{
		public DropDownButtonUIElement(UIElement parent) : base(parent) { }

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			base.DrawForeground(ref drawParams);
			Rectangle r = this.RectInsideBorders;
			int size = Math.Max(2, Math.Min(r.Width, r.Height) / 3);
			int cx = r.X + r.Width / 2;
			int cy = r.Y + (r.Height - size) / 2;
			Color color = this.Enabled ? drawParams.AppearanceData.ForeColor : SystemColors.GrayText;
			if (color.IsEmpty)
				color = SystemColors.ControlText;
			using (Brush brush = new SolidBrush(color))
			{
				drawParams.Graphics.FillPolygon(brush, new Point[] {
					new Point(cx - size, cy), new Point(cx + size + 1, cy), new Point(cx, cy + size + 1) });
			}
		}
	}

	/// <summary>The drop-down button of an editor's element: a press drops the editor down (entering edit mode first).</summary>
	public partial class EditorWithTextBaseDropDownButtonUIElement : DropDownButtonUIElement
	{
		private bool pushed;
		private UIElementButtonState buttonState;
		private bool buttonStateSet;

		public EditorWithTextBaseDropDownButtonUIElement(EmbeddableUIElementBase parent) : base(parent) { }

		public bool Pushed
		{
			get { return this.pushed; }
			set { this.pushed = value; this.Invalidate(); }
		}

		/// <summary>The state the button is drawn in; a value set here wins until set back to 0.</summary>
		public new UIElementButtonState ButtonState
		{
			get { return this.buttonStateSet ? this.buttonState : base.ButtonState; }
			set
			{
				this.buttonState = value;
				this.buttonStateSet = value != 0;
				this.Invalidate();
			}
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left)
				return true;
			EmbeddableUIElementBase element = this.GetAncestor(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
			if (element == null || element.Editor == null)
				return true;
			EmbeddableEditorBase editor = element.Editor;
			if (editor.IsDroppedDown)
			{
				editor.CloseUp();
				return true;
			}
			if (!editor.IsInEditMode)
				editor.EnterEditMode(element);
			if (editor.IsInEditMode)
				editor.DropDown();
			return true;
		}
	}

	/// <summary>The base of header elements.</summary>
	public abstract partial class HeaderUIElementBase : UIElement
	{
		private bool clickable;
		private bool draggable;

		protected HeaderUIElementBase(UIElement parent, bool clickable, bool draggable) : base(parent)
		{
			this.clickable = clickable;
			this.draggable = draggable;
		}

		public bool Clickable { get { return this.clickable; } }
		public bool Draggable { get { return this.draggable; } }
	}

	public abstract partial class EmbeddableEditorBase
	{
		/// <summary>Lists the controls of the form that provide an embeddable editor.</summary>
		public class EmbeddableEditorControlConverter : ReferenceConverter
		{
			public EmbeddableEditorControlConverter() : base(typeof(IProvidesEmbeddableEditor)) { }
		}
	}
}
