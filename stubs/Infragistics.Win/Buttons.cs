// Stand-in for the button and adjustable elements of the suite's core library (Infragistics.Win):
// ButtonUIElementBase (pressed/hot/checked state from the mouse, click on button up over it),
// DependentImageAndTextButtonUIElement (a button showing a provider's image and text),
// ScrollButtonUIElement (a button with an arrow), AdjustableUIElement and SplitterUIElement (elements
// that are resized by dragging their edge) and the accessible objects of elements.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region ButtonUIElementBase

	/// <summary>A button: pressed while the mouse is down over it, clicked when the button comes up over it.</summary>
	public abstract partial class ButtonUIElementBase : UIElement
	{
		private bool isMouseDown;
		protected bool leftButtonDown;
		private bool isChecked;
		private bool isDefaultButton;
		private bool reserveDefaultButtonArea;
		private UIElementButtonType buttonType = UIElementButtonType.Default;

		protected ButtonUIElementBase(UIElement parent) : base(parent) { }

		public virtual UIElementButtonStyle ButtonStyle { get { return UIElementButtonStyle.Button3D; } }

		public UIElementButtonType ButtonType
		{
			get { return this.buttonType; }
			set { this.buttonType = value; }
		}

		public bool IsMouseDown { get { return this.isMouseDown; } }

		public bool IsMouseDownAndOver { get { return this.isMouseDown && this.IsPointerOverButton; } }

		private bool IsPointerOverButton
		{
			get
			{
				Control control = this.Control;
				if (control == null)
					return false;
				return this.Rect.Contains(control.PointToClient(Control.MousePosition)) || this.IsMouseOver;
			}
		}

		public bool IsChecked { get { return this.isChecked; } }

		public bool IsDefaultButton
		{
			get { return this.isDefaultButton; }
			set { this.isDefaultButton = value; }
		}

		public bool ReserveDefaultButtonArea
		{
			get { return this.reserveDefaultButtonArea; }
			set { this.reserveDefaultButtonArea = value; }
		}

		/// <summary>The state that the mouse (or a caller) last set.</summary>
		protected UIElementButtonState buttonStateValue;

		// The pointer is over the (enabled) button.
		private const UIElementButtonState Over = UIElementButtonState.MouseOver | UIElementButtonState.MouseOverEnabled;

		/// <summary>The button's state: the one set by the mouse or a caller, with its check state; Disabled while it is disabled.</summary>
		public virtual UIElementButtonState ButtonState
		{
			get
			{
				if (!this.Enabled)
					return UIElementButtonState.Disabled;
				UIElementButtonState state = this.buttonStateValue;
				if (this.isChecked)
					state |= UIElementButtonState.StateButtonDown;
				return state;
			}
			set
			{
				if (this.buttonStateValue == value)
					return;
				this.buttonStateValue = value;
				this.OnButtonStateChange();
				this.Invalidate();
			}
		}

		/// <summary>The rectangle less the button's borders.</summary>
		public Rectangle RectInsideButtonBorders
		{
			get
			{
				Rectangle r = this.Rect;
				UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(DrawUtility.ButtonBorderStyle(this.ButtonStyle, this.ButtonState), Border3DSide.All, this);
				if (this.reserveDefaultButtonArea)
					r.Inflate(-1, -1);
				r.X += widths.Left;
				r.Y += widths.Top;
				r.Width = Math.Max(0, r.Width - widths.Left - widths.Right);
				r.Height = Math.Max(0, r.Height - widths.Top - widths.Bottom);
				return r;
			}
		}

		public override Rectangle RectInsideBorders { get { return this.RectInsideButtonBorders; } }

		/// <summary>Whether a check-box or state button toggles its check state when clicked.</summary>
		protected bool IsStateButton
		{
			get { return this.buttonType == UIElementButtonType.StateButton || this.buttonType == UIElementButtonType.CheckBoxButton || this.buttonType == UIElementButtonType.MdiList; }
		}

		/// <summary>Sets the check state without raising <see cref="OnCheckStateChange"/>.</summary>
		public void InitializeCheckState(bool isChecked)
		{
			this.isChecked = isChecked;
		}

		protected virtual bool CanClickButton { get { return this.Enabled; } }

		protected virtual bool IsButtonStyleMouseActive { get { return true; } }

		/// <summary>Called when a click toggles the check state.</summary>
		protected virtual void OnCheckStateChange()
		{
		}

		/// <summary>The click of the button; return true when it was handled.</summary>
		protected virtual bool ButtonClick()
		{
			return false;
		}

		protected override void OnClick()
		{
			this.ButtonClick();
		}

		public void ResetButtonState()
		{
			this.isMouseDown = false;
			this.ButtonState = UIElementButtonState.Normal;
			this.Invalidate();
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.leftButtonDown = e.Button == MouseButtons.Left;
			if (e.Button != MouseButtons.Left || !this.Enabled)
				return false;
			this.isMouseDown = true;
			captureMouseForElement = this;
			this.ButtonState = UIElementButtonState.MouseDown | Over;
			this.Invalidate();
			return true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (this.isMouseDown)
				this.ButtonState = this.Rect.Contains(e.X, e.Y) ? UIElementButtonState.MouseDown | Over : UIElementButtonState.MouseDown;
		}

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if (!this.isMouseDown)
				return false;
			this.isMouseDown = false;
			bool over = this.Rect.Contains(e.X, e.Y);
			this.ButtonState = over ? Over : UIElementButtonState.Normal;
			this.Invalidate();
			if (over && this.CanClickButton)
			{
				if (this.IsStateButton)
				{
					this.isChecked = !this.isChecked;
					this.OnCheckStateChange();
				}
				this.OnClick();
			}
			return true;
		}

		protected override void OnCaptureAborted()
		{
			this.isMouseDown = false;
			this.ButtonState = UIElementButtonState.Normal;
			this.Invalidate();
		}

		protected override void OnMouseEnter()
		{
			this.ButtonState = this.buttonStateValue | Over;
			this.Invalidate();
		}

		protected override void OnMouseLeave()
		{
			this.ButtonState = this.buttonStateValue & ~Over;
			this.Invalidate();
		}

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			Rectangle r = this.Rect;
			if (this.reserveDefaultButtonArea)
			{
				if (this.isDefaultButton)
					DrawUtility.DrawBorders(drawParams.Graphics, r, UIElementBorderStyle.Solid, Border3DSide.All, SystemColors.WindowFrame, Color.Empty);
				r.Inflate(-1, -1);
			}
			drawParams.DrawButtonBorders(this.ButtonStyle, this.ButtonState, r);
		}

		/// <summary>The accessible object of a button element.</summary>
		public partial class ButtonElementAccessibleObject : UIElementAccessibleObject
		{
			public ButtonElementAccessibleObject(ButtonUIElementBase element) : base(element, null, null) { }

			public override AccessibleRole Role { get { return AccessibleRole.PushButton; } }

			public override void DoDefaultAction()
			{
				((ButtonUIElementBase)this.UIElement).ButtonClick();
			}
		}
	}

	#endregion ButtonUIElementBase

	#region DependentImageAndTextButtonUIElement

	/// <summary>A button that shows the image and text of its provider.</summary>
	public partial class DependentImageAndTextButtonUIElement : ButtonUIElementBase
	{
		private IUIElementImageAndTextProvider provider;
		private ImageAndTextUIElement imageAndTextElement;
		private UIElementButtonStyle style = UIElementButtonStyle.Default;
		private bool useDefaultAppearance = true;

		public DependentImageAndTextButtonUIElement(IUIElementImageAndTextProvider provider, UIElement parent) : base(parent)
		{
			this.provider = provider;
		}

		public DependentImageAndTextButtonUIElement(IUIElementImageAndTextProvider provider, UIElement parent, UIElementButtonType buttonType) : this(provider, parent)
		{
			this.ButtonType = buttonType;
		}

		public UIElementButtonStyle Style
		{
			get { return this.style; }
			set { this.style = value; }
		}

		public override UIElementButtonStyle ButtonStyle
		{
			get { return this.style == UIElementButtonStyle.Default ? base.ButtonStyle : this.style; }
		}

		/// <summary>Whether the button's own default colours come before the provider's appearance.</summary>
		public bool UseDefaultAppearance
		{
			get { return this.useDefaultAppearance; }
			set { this.useDefaultAppearance = value; }
		}

		public ImageAndTextUIElement ImageAndTextElement
		{
			get
			{
				if (this.imageAndTextElement == null)
					this.imageAndTextElement = new ImageAndTextUIElement(this.provider, this);
				return this.imageAndTextElement;
			}
		}

		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			ImageAndTextUIElement element = this.ImageAndTextElement;
			element.InitProvider(this.provider);
			element.DirtyChildElements(false);
			element.Rect = this.RectInsideButtonBorders;
			this.ChildElements.Add(element);
		}
	}

	#endregion DependentImageAndTextButtonUIElement

	#region ScrollButtonUIElement

	/// <summary>A button with an arrow; while held it may repeat its click.</summary>
	public partial class ScrollButtonUIElement : ButtonUIElementBase
	{
		private ScrollButton scrollButton;
		private bool autoScrollEnabled;
		private int autoRepeatDelay = 50;
		private int initialAutoRepeatDelay = 400;
		private Timer repeatTimer;

		public ScrollButtonUIElement(UIElement parent, ScrollButton scrollButton) : base(parent)
		{
			this.scrollButton = scrollButton;
		}

		public ScrollButton ScrollButton
		{
			get { return this.scrollButton; }
			set { this.scrollButton = value; }
		}

		public bool AutoScrollEnabled { get { return this.autoScrollEnabled; } set { this.autoScrollEnabled = value; } }

		public int AutoRepeatDelay { get { return this.autoRepeatDelay; } set { this.autoRepeatDelay = value; } }

		public int InitialAutoRepeatDelay { get { return this.initialAutoRepeatDelay; } set { this.initialAutoRepeatDelay = value; } }

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawArrowIndicator(this.scrollButton, this.RectInsideButtonBorders, this.ButtonState);
		}

		/// <summary>With auto-repeat on, holding the button clicks it again after a delay and then at the repeat interval.</summary>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool handled = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			if (handled && this.autoScrollEnabled)
			{
				this.StopRepeat();
				this.repeatTimer = new Timer();
				this.repeatTimer.Interval = Math.Max(1, this.initialAutoRepeatDelay);
				this.repeatTimer.Tick += new EventHandler(this.OnRepeatTick);
				this.repeatTimer.Start();
			}
			return handled;
		}

		private void OnRepeatTick(object sender, EventArgs e)
		{
			if (!this.IsMouseDown || this.Disposed)
			{
				this.StopRepeat();
				return;
			}
			this.repeatTimer.Interval = Math.Max(1, this.autoRepeatDelay);
			if (this.IsMouseDownAndOver)
				this.ClickWhilePressed();
		}

		/// <summary>A repeating button clicks while it is still pressed, in the state MouseDownWhilePressed.</summary>
		private void ClickWhilePressed()
		{
			UIElementButtonState state = this.buttonStateValue;
			this.buttonStateValue = UIElementButtonState.MouseDownWhilePressed;
			this.OnClick();
			this.buttonStateValue = state;
		}

		private void StopRepeat()
		{
			if (this.repeatTimer == null)
				return;
			this.repeatTimer.Stop();
			this.repeatTimer.Dispose();
			this.repeatTimer = null;
		}

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			// A repeating button has already clicked while held.
			bool repeated = this.repeatTimer != null && this.repeatTimer.Interval == Math.Max(1, this.autoRepeatDelay);
			this.StopRepeat();
			if (repeated && this.IsMouseDown)
			{
				this.ResetButtonState();
				return true;
			}
			// Else it clicks as it is released over it.
			if (this.autoScrollEnabled && this.IsMouseDown && this.Rect.Contains(e.X, e.Y) && this.CanClickButton)
			{
				this.ClickWhilePressed();
				this.ResetButtonState();
				return true;
			}
			return base.OnMouseUp(e);
		}

		protected override void OnDispose()
		{
			this.StopRepeat();
			base.OnDispose();
		}
	}

	#endregion ScrollButtonUIElement

	#region AdjustableUIElement

	/// <summary>The limits of a resize by dragging, and the bars drawn while dragging.</summary>
	public partial struct UIElementAdjustmentRangeParams
	{
		public int maxDeltaLeft;
		public int maxDeltaRight;
		public int maxDeltaUp;
		public int maxDeltaDown;
		public Rectangle leftRightAdjustmentBar;
		public Rectangle upDownAdjustmentBar;
	}

	/// <summary>An element resized by dragging its right (or bottom) edge.</summary>
	public abstract partial class AdjustableUIElement : UIElement
	{
		/// <summary>How far in from the edge a drag may start.</summary>
		protected const int AdjustableAreaWidth = 3;

		private bool supportsLeftRight;
		private bool supportsUpDown;
		private bool adjusting;
		private Point startPoint;
		private UIElementAdjustmentRangeParams range;

		protected AdjustableUIElement(UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments) : base(parent)
		{
			this.supportsLeftRight = supportsLeftRightAdjustments;
			this.supportsUpDown = supportsUpDownAdjustments;
		}

		public override bool Adjustable { get { return this.supportsLeftRight || this.supportsUpDown; } }

		public bool IsInAdjustment { get { return this.adjusting; } }

		public override bool PointInAdjustableArea(Point point)
		{
			if (!this.Adjustable || !this.Rect.Contains(point))
				return false;
			if (this.supportsLeftRight && point.X >= this.Rect.Right - AdjustableAreaWidth)
				return true;
			return this.supportsUpDown && point.Y >= this.Rect.Bottom - AdjustableAreaWidth;
		}

		public virtual void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{
			range = new UIElementAdjustmentRangeParams();
			range.maxDeltaLeft = this.Rect.Width;
			range.maxDeltaRight = int.MaxValue / 2;
			range.maxDeltaUp = this.Rect.Height;
			range.maxDeltaDown = int.MaxValue / 2;
		}

		/// <summary>Applies the drag's total movement.</summary>
		public virtual void ApplyAdjustment(Point delta)
		{
		}

		public virtual Cursor GetAdjustableCursor(Point point)
		{
			return this.supportsLeftRight ? Cursors.VSplit : Cursors.HSplit;
		}

		protected virtual void OnNewDeltaX(int newDeltaX)
		{
		}

		protected virtual void OnNewDeltaY(int newDeltaY)
		{
		}

		protected virtual bool DrawAdjustmentBarWhileSizing { get { return false; } }

		protected virtual void OnElementAdjustmentStart(bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder,
			bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder)
		{
		}

		protected virtual bool CanStartAdjustment(MouseEventArgs e)
		{
			return e.Button == MouseButtons.Left;
		}

		public override Cursor Cursor
		{
			get
			{
				Control control = this.Control;
				if (control != null)
				{
					Point point = control.PointToClient(Control.MousePosition);
					if (this.adjusting || this.PointInAdjustableArea(point))
						return this.GetAdjustableCursor(point);
				}
				return base.Cursor;
			}
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			Point point = new Point(e.X, e.Y);
			if (!adjustableArea || !this.PointInAdjustableArea(point) || !this.CanStartAdjustment(e))
				return false;
			this.adjusting = true;
			this.startPoint = point;
			this.GetAdjustmentRange(point, out this.range);
			bool leftRight = this.supportsLeftRight && point.X >= this.Rect.Right - AdjustableAreaWidth;
			this.OnElementAdjustmentStart(!leftRight, !leftRight, leftRight, leftRight);
			captureMouseForElement = this;
			return true;
		}

		private Point ClampedDelta(Point point)
		{
			int dx = point.X - this.startPoint.X;
			int dy = point.Y - this.startPoint.Y;
			dx = Math.Max(-this.range.maxDeltaLeft, Math.Min(this.range.maxDeltaRight, dx));
			dy = Math.Max(-this.range.maxDeltaUp, Math.Min(this.range.maxDeltaDown, dy));
			return new Point(this.supportsLeftRight ? dx : 0, this.supportsUpDown ? dy : 0);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (!this.adjusting)
				return;
			Point delta = this.ClampedDelta(new Point(e.X, e.Y));
			if (this.supportsLeftRight)
				this.OnNewDeltaX(delta.X);
			if (this.supportsUpDown)
				this.OnNewDeltaY(delta.Y);
		}

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if (!this.adjusting)
				return false;
			this.adjusting = false;
			Point delta = this.ClampedDelta(new Point(e.X, e.Y));
			if (delta.X != 0 || delta.Y != 0)
				this.ApplyAdjustment(delta);
			return true;
		}

		protected override void OnCaptureAborted()
		{
			this.adjusting = false;
		}
	}

	/// <summary>A bar between two areas that moves the boundary between them when dragged.</summary>
	public abstract partial class SplitterUIElement : AdjustableUIElement
	{
		private bool vertical;

		protected SplitterUIElement(UIElement parent, bool vertical) : base(parent, vertical, !vertical)
		{
			this.vertical = vertical;
		}

		public bool Vertical { get { return this.vertical; } }

		/// <summary>The whole splitter is the drag area.</summary>
		public override bool PointInAdjustableArea(Point point)
		{
			return this.Rect.Contains(point);
		}

		public override Cursor GetAdjustableCursor(Point point)
		{
			return this.vertical ? Cursors.VSplit : Cursors.HSplit;
		}
	}

	#endregion AdjustableUIElement

	#region Accessible objects

	/// <summary>The accessible object of an element.</summary>
	public partial class UIElementAccessibleObject : AccessibleObjectWrapper
	{
		private UIElement element;
		private string name;
		private string description;

		public UIElementAccessibleObject(UIElement element, string name, string description)
		{
			this.element = element;
			this.name = name;
			this.description = description;
		}

		public UIElement UIElement { get { return this.element; } }

		public override string Name { get { return this.name; } set { this.name = value; } }

		public override string Description { get { return this.description; } }

		public override Rectangle Bounds
		{
			get
			{
				Control control = this.element.Control;
				return control != null ? control.RectangleToScreen(this.element.Rect) : this.element.Rect;
			}
		}

		protected override Control GetMarshallingControl()
		{
			return this.element.Control;
		}
	}

	/// <summary>An accessible object that may be asked for from any thread; it answers on the thread of its marshalling control.</summary>
	public abstract partial class AccessibleObjectWrapper : AccessibleObject
	{
		protected AccessibleObjectWrapper() { }

		protected abstract Control GetMarshallingControl();
	}

	/// <summary>The accessible object of a suite control.</summary>
	public partial class UltraControlAccessibleObject : Control.ControlAccessibleObject
	{
		public UltraControlAccessibleObject(Control control) : base(control) { }
	}

	#endregion Accessible objects
}
