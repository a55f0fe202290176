// Stand-in for hooks and helpers of the suite's core element tree (Infragistics.Win) that the toolbars
// part's elements, designers and manager use: the element's hit-test region and resize cursor,
// the control element's lost focus and current cursor, a button's state change, click event and check
// state, drawing an appearance's background, borders and part of an image, accessible objects by role,
// a positioned tool tip, a designer's context menu switch, and batched updates of a component manager.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		/// <summary>The region hit-tested for this element; null means its rectangle.</summary>
		public virtual Region Region { get { return null; } }

		/// <summary>The cursor shown over the element's resize border at the point.</summary>
		public virtual Cursor GetAdjustableCursor(Point point) { return null; }
	}

	public abstract partial class ControlUIElementBase
	{
		/// <summary>Called when the control of this element loses the focus.</summary>
		protected virtual void OnLostFocus(object sender, EventArgs e) { }
	}

	public abstract partial class ButtonUIElementBase
	{
		/// <summary>Called when the button's state changes.</summary>
		protected virtual void OnButtonStateChange() { }
	}

	public partial class UltraControlDesigner
	{
		/// <summary>Whether the designer shows the control's context menu.</summary>
		public virtual bool AllowContextMenu { get { return true; } }
	}

	public abstract partial class UltraComponentControlManagerBase
	{
		private int updateCount;

		/// <summary>Whether BeginUpdate was called more often than EndUpdate.</summary>
		public bool IsUpdating { get { return this.updateCount > 0; } }

		public void BeginUpdate()
		{
			this.updateCount++;
		}

		public virtual void EndUpdate()
		{
			if (this.updateCount > 0)
				this.updateCount--;
		}
	}

	public abstract partial class ControlUIElementBase
	{
		/// <summary>The cursor of the element under the pointer: its resize cursor over a resize border.</summary>
		public Cursor CurrentCursor
		{
			get
			{
				if (this.lastMousePosition.X < 0)
					return null;
				UIElement element = this.ElementFromPoint(this.lastMousePosition);
				if (element == null)
					return null;
				if (element.Adjustable && element.PointInAdjustableArea(this.lastMousePosition))
					return element.GetAdjustableCursor(this.lastMousePosition);
				return element.Cursor;
			}
		}
	}

	public partial struct UIElementDrawParams
	{
		/// <summary>Fills <paramref name="rect"/>, clipped to <paramref name="clipRect"/>, with the background of <paramref name="appearance"/>.</summary>
		public void DrawBackColor(ref AppearanceData appearance, Rectangle rect, Rectangle clipRect, bool enabled)
		{
			Rectangle r = clipRect.IsEmpty ? rect : Rectangle.Intersect(rect, clipRect);
			UIElementDrawParams other = new UIElementDrawParams(enabled ? null : this.element, this.graphics, appearance, r, this.AlphaBlendMode);
			other.DrawBackColor(r);
		}

		/// <summary>Draws the borders of the element being drawn, in its border style and on its sides.</summary>
		public void DrawBorders()
		{
			if (this.element != null)
				this.DrawBorders(this.element.BorderStyle, this.element.BorderSides, this.element.Rect);
		}

		/// <summary>Draws the part <paramref name="sourceRect"/> of the image into <paramref name="destRect"/>.</summary>
		public void DrawImage(Image image, Rectangle destRect, Rectangle sourceRect, ImageAttributes attributes)
		{
			if (image != null)
				this.graphics.DrawImage(image, destRect, sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height, GraphicsUnit.Pixel, attributes);
		}
	}

	public abstract partial class UIElement
	{
		/// <summary>Moves the element and its children; with verify, their rectangles are checked afterwards.</summary>
		public void Offset(int deltaX, int deltaY, bool verify)
		{
			this.Offset(deltaX, deltaY);
			if (verify)
				this.DirtyChildElements(false);
		}
	}

	public partial class UIElementAccessibleObject
	{
		private AccessibleRole role;

		public UIElementAccessibleObject(UIElement element, AccessibleRole role) : this(element, null, null)
		{
			this.role = role;
		}

		public override AccessibleRole Role
		{
			get { return this.role != AccessibleRole.Default ? this.role : base.Role; }
		}
	}

	public partial class ToolTip
	{
		/// <summary>
		/// Shows the tip at <paramref name="screenPoint"/>, ending there when it is aligned right; as a window's tool
		/// tip, only while the owner's window is the active one.
		/// </summary>
		public void Show(Point screenPoint, bool alignRight)
		{
			if (this.owner == null || this.owner.TopLevelControl != Form.ActiveForm)
				return;
			if (alignRight && this.toolTipText != null)
				screenPoint.X -= TextRenderer.MeasureText(this.toolTipText, this.font ?? this.owner.Font).Width;
			this.Show(screenPoint);
		}
	}

	public partial class ButtonUIElement
	{
		/// <summary>Raised when the button is clicked.</summary>
		public event UIElementEventHandler ElementClick;

		protected override void OnClick()
		{
			base.OnClick();
			if (this.ElementClick != null)
				this.ElementClick(this, new UIElementEventArgs(this));
		}
	}

	public abstract partial class ButtonUIElementBase
	{
		/// <summary>Whether a state button is down.</summary>
		public bool IsStateButtonDown { get { return this.IsChecked; } }

		public void InitializeCheckState(CheckState checkState)
		{
			this.InitializeCheckState(checkState == CheckState.Checked);
		}
	}
}
