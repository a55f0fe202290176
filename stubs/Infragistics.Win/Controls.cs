// Stand-in for the control bases of the suite's core library (Infragistics.Win): ControlUIElementBase
// (the root of a control's element tree: it paints the tree, sizes it to the control and routes the
// control's mouse and key input to the element under the pointer), UltraControlBase and
// UltraComponentBase (the bases of the suite's controls and components) and the interfaces they use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region Interfaces

	/// <summary>A control or component that owns an element tree.</summary>
	public interface IUltraControl
	{
		bool SupportThemes { get; }
	}

	/// <summary>A control whose surface is an element tree.</summary>
	public interface IUltraControlElement
	{
		ControlUIElementBase MainUIElement { get; }
	}

	/// <summary>An object that hands out the image list that appearance images index.</summary>
	public interface IImageListProvider
	{
		ImageList ImageList { get; }
	}

	/// <summary>Supplies borders, cursor and appearance to elements that have no owner of their own.</summary>
	public interface IUIElementProvider
	{
		Border3DSide GetBorderSides(UIElement element);
		UIElementBorderStyle GetBorderStyle(UIElement element);
		Cursor GetCursor(UIElement element);
		void InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
	}

	#endregion Interfaces

	#region ControlUIElementBase

	/// <summary>The root element of a control: fills the control, is drawn by it and gets its mouse and key input.</summary>
	public abstract partial class ControlUIElementBase : UIElement
	{
		private Control control;
		private IUltraControl ultraControl;
		private UIElement lastElementEntered;
		private UIElement captureElement;
		private UIElement mouseDownElement;
		private Point lastMousePosition = new Point(-1, -1);

		private static ControlUIElementBase controlElementWithMouseCapture;

		protected ControlUIElementBase(Control control, IUltraControl ultraControl) : base(null)
		{
			this.control = control;
			this.ultraControl = ultraControl;
			if (control != null)
			{
				this.Rect = control.ClientRectangle;
				control.Resize += new EventHandler(this.OnControlResize);
				control.MouseDown += new MouseEventHandler(this.OnControlMouseDown);
				control.MouseUp += new MouseEventHandler(this.OnControlMouseUp);
				control.MouseMove += new MouseEventHandler(this.OnControlMouseMove);
				control.MouseEnter += new EventHandler(this.OnControlMouseEnter);
				control.MouseLeave += new EventHandler(this.OnControlMouseLeave);
				control.MouseHover += new EventHandler(this.OnControlMouseHover);
				control.DoubleClick += new EventHandler(this.OnControlDoubleClick);
				control.KeyDown += new KeyEventHandler(this.OnControlKeyDown);
				control.KeyUp += new KeyEventHandler(this.OnControlKeyUp);
				control.GotFocus += new EventHandler(this.OnControlGotFocus);
			}
		}

		public override Control Control { get { return this.control; } }

		public IUltraControl UltraControl { get { return this.ultraControl; } }

		public override ControlUIElementBase ControlElement { get { return this; } }

		public override bool Enabled { get { return this.control == null || this.control.Enabled; } }

		/// <summary>The control element whose element has the mouse captured, if any.</summary>
		public static ControlUIElementBase ControlElementWithMouseCapture { get { return controlElementWithMouseCapture; } }

		/// <summary>The deepest element that the pointer was last over.</summary>
		public UIElement LastElementEntered { get { return this.lastElementEntered; } }

		/// <summary>The element that receives the mouse until the button comes up.</summary>
		public UIElement ElementWithMouseCapture { get { return this.captureElement; } }

		/// <summary>The control's own colours and the system defaults fill what no one else has set.</summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			AppearanceData defaults = new AppearanceData();
			if (this.control != null)
			{
				defaults.BackColor = this.control.BackColor;
				defaults.ForeColor = this.control.ForeColor;
			}
			else
			{
				defaults.BackColor = SystemColors.Control;
				defaults.ForeColor = SystemColors.ControlText;
			}
			defaults.BorderColor = SystemColors.ControlDark;
			defaults.ForeColorDisabled = SystemColors.GrayText;
			defaults.ImageHAlign = HAlign.Left;
			defaults.ImageVAlign = VAlign.Middle;
			defaults.TextHAlign = HAlign.Left;
			defaults.TextVAlign = VAlign.Middle;
			AppearanceData.Merge(ref appearance, ref defaults, ref requestedProps);
		}

		/// <summary>Sizes the tree to the control's client area.</summary>
		public void SynchronizeRect()
		{
			if (this.control != null)
				this.Rect = this.control.ClientRectangle;
		}

		private void OnControlResize(object sender, EventArgs e)
		{
			this.SynchronizeRect();
			this.DirtyChildElements(true);
		}

		#region Mouse routing

		private bool IsAdjustableArea(UIElement element, Point point)
		{
			return element != null && element.Adjustable && element.PointInAdjustableArea(point);
		}

		private void UpdateElementUnderMouse(Point point)
		{
			UIElement element = this.ElementFromPoint(point);
			if (element == this.lastElementEntered)
				return;
			UIElement old = this.lastElementEntered;
			this.lastElementEntered = element;
			// Leave the elements that are no longer under the pointer, innermost first; then enter
			// the new ones, outermost first.
			for (UIElement e = old; e != null; e = e.Parent)
			{
				if (!IsSelfOrAncestor(e, element))
				{
					e.InternalMouseLeave();
					if (this.control is UltraControlBase)
						((UltraControlBase)this.control).FireMouseLeaveElement(e);
				}
			}
			System.Collections.ArrayList entered = new System.Collections.ArrayList();
			for (UIElement e = element; e != null; e = e.Parent)
			{
				if (!IsSelfOrAncestor(e, old))
					entered.Insert(0, e);
			}
			foreach (UIElement e in entered)
			{
				e.InternalMouseEnter();
				if (this.control is UltraControlBase)
					((UltraControlBase)this.control).FireMouseEnterElement(e);
			}
			this.UpdateCursor(element);
		}

		private static bool IsSelfOrAncestor(UIElement candidate, UIElement of)
		{
			for (UIElement e = of; e != null; e = e.Parent)
			{
				if (e == candidate)
					return true;
			}
			return false;
		}

		private void UpdateCursor(UIElement element)
		{
			if (this.control == null)
				return;
			Cursor cursor = null;
			for (UIElement e = element; e != null && cursor == null; e = e.Parent)
				cursor = e.Cursor;
			if (cursor != null)
				this.control.Cursor = cursor;
			else if (this.control.Cursor != Cursors.Default)
				this.control.ResetCursor();
		}

		/// <summary>Routes a button down to the element under the pointer and then its ancestors until one handles it, or a suite part's element keeps it.</summary>
		public void ProcessMouseDown(MouseEventArgs e)
		{
			this.VerifyChildElements(true);
			Point point = new Point(e.X, e.Y);
			this.UpdateElementUnderMouse(point);
			UIElement element = this.ElementFromPoint(point);
			this.mouseDownElement = element;
			bool adjustableArea = this.IsAdjustableArea(element, point);
			for (UIElement target = element; target != null; target = target.Parent)
			{
				UIElement capture = null;
				mouseDownPassedOn = false;
				bool handled = target.InternalMouseDown(e, adjustableArea, ref capture);
				if (capture != null)
				{
					this.captureElement = capture;
					controlElementWithMouseCapture = this;
					if (this.control != null)
						this.control.Capture = true;
				}
				if (handled || !mouseDownPassedOn && target.GetType().GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).DeclaringType.Assembly != typeof(UIElement).Assembly)
					break;
			}
			if (this.captureElement == null)
				this.ProcessSelectionMouseDown(element, e);
		}

		/// <summary>Routes a button up to the capturing element, or to the element under the pointer and its ancestors, then raises the element's click.</summary>
		public void ProcessMouseUp(MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);
			this.ProcessSelectionMouseUp(e);
			UIElement capture = this.captureElement;
			UIElement downElement = this.mouseDownElement;
			this.captureElement = null;
			this.mouseDownElement = null;
			if (controlElementWithMouseCapture == this)
				controlElementWithMouseCapture = null;
			if (capture != null)
			{
				capture.InternalMouseUp(e);
			}
			else
			{
				for (UIElement target = this.ElementFromPoint(point); target != null; target = target.Parent)
				{
					if (target.InternalMouseUp(e))
						break;
				}
			}
			UIElement under = this.ElementFromPoint(point);
			if (e.Button == MouseButtons.Left && capture == null && downElement != null && under == downElement && !downElement.Disposed)
				downElement.InternalClick();
			this.UpdateElementUnderMouse(point);
		}

		public void ProcessMouseMove(MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);
			if (point == this.lastMousePosition && this.captureElement == null)
				return;
			this.lastMousePosition = point;
			this.VerifyChildElements(true);
			if (this.captureElement != null)
			{
				this.captureElement.InternalMouseMove(e);
				return;
			}
			this.UpdateElementUnderMouse(point);
			for (UIElement target = this.lastElementEntered; target != null; target = target.Parent)
				target.InternalMouseMove(e);
			this.ProcessSelectionMouseMove(this.lastElementEntered, e);
		}

		public void ProcessMouseLeave()
		{
			this.lastMousePosition = new Point(-1, -1);
			if (this.captureElement != null)
				return;
			for (UIElement e = this.lastElementEntered; e != null; e = e.Parent)
				e.InternalMouseLeave();
			this.lastElementEntered = null;
		}

		public void ProcessMouseHover()
		{
			for (UIElement e = this.lastElementEntered; e != null; e = e.Parent)
			{
				if (e.InternalWantsHover)
				{
					e.InternalMouseHover();
					break;
				}
			}
		}

		public void ProcessDoubleClick()
		{
			if (this.control == null)
				return;
			Point point = this.control.PointToClient(Control.MousePosition);
			UIElement element = this.ElementFromPoint(point) ?? this.lastElementEntered;
			if (element != null)
				element.InternalDoubleClick(this.IsAdjustableArea(element, point));
		}

		/// <summary>Routes a key to the element under the pointer and then its ancestors until one handles it.</summary>
		public void ProcessKeyDown(KeyEventArgs e)
		{
			for (UIElement target = this.lastElementEntered ?? this; target != null && !e.Handled; target = target.Parent)
			{
				if (target.InternalKeyDown(e))
					e.Handled = true;
			}
		}

		public void ProcessKeyUp(KeyEventArgs e)
		{
			for (UIElement target = this.lastElementEntered ?? this; target != null && !e.Handled; target = target.Parent)
			{
				if (target.InternalKeyUp(e))
					e.Handled = true;
			}
		}

		/// <summary>Ends a capture, telling the capturing element.</summary>
		public void TerminateCapture()
		{
			UIElement capture = this.captureElement;
			this.captureElement = null;
			if (controlElementWithMouseCapture == this)
				controlElementWithMouseCapture = null;
			if (capture != null)
				capture.InternalCaptureAborted();
		}

		private void OnControlMouseDown(object sender, MouseEventArgs e) { this.ProcessMouseDown(e); }
		private void OnControlMouseUp(object sender, MouseEventArgs e) { if (this.mouseUpProcessed) this.mouseUpProcessed = false; else this.ProcessMouseUp(e); }
		private void OnControlMouseMove(object sender, MouseEventArgs e) { this.ProcessMouseMove(e); }
		private void OnControlMouseEnter(object sender, EventArgs e) { }
		private void OnControlMouseLeave(object sender, EventArgs e) { this.ProcessMouseLeave(); }
		private void OnControlMouseHover(object sender, EventArgs e) { this.ProcessMouseHover(); }
		private void OnControlDoubleClick(object sender, EventArgs e) { this.ProcessDoubleClick(); }
		private void OnControlKeyDown(object sender, KeyEventArgs e) { this.ProcessKeyDown(e); }
		private void OnControlKeyUp(object sender, KeyEventArgs e) { this.ProcessKeyUp(e); }

		private void OnControlGotFocus(object sender, EventArgs e)
		{
			ControlUIElementBase self = this;
			this.NotifyControlFocus(this, ref self);
		}

		private void NotifyControlFocus(UIElement element, ref ControlUIElementBase self)
		{
			element.InternalControlFocus(ref self);
			if (!element.HasChildElements)
				return;
			foreach (UIElement child in element.ChildElements.ToArray())
			{
				if (child != null)
					this.NotifyControlFocus(child, ref self);
			}
		}

		#endregion Mouse routing

		protected override void OnDispose()
		{
			if (this.control != null)
			{
				this.control.Resize -= new EventHandler(this.OnControlResize);
				this.control.MouseDown -= new MouseEventHandler(this.OnControlMouseDown);
				this.control.MouseUp -= new MouseEventHandler(this.OnControlMouseUp);
				this.control.MouseMove -= new MouseEventHandler(this.OnControlMouseMove);
				this.control.MouseEnter -= new EventHandler(this.OnControlMouseEnter);
				this.control.MouseLeave -= new EventHandler(this.OnControlMouseLeave);
				this.control.MouseHover -= new EventHandler(this.OnControlMouseHover);
				this.control.DoubleClick -= new EventHandler(this.OnControlDoubleClick);
				this.control.KeyDown -= new KeyEventHandler(this.OnControlKeyDown);
				this.control.KeyUp -= new KeyEventHandler(this.OnControlKeyUp);
				this.control.GotFocus -= new EventHandler(this.OnControlGotFocus);
			}
			if (controlElementWithMouseCapture == this)
				controlElementWithMouseCapture = null;
			base.OnDispose();
		}
	}

	#endregion ControlUIElementBase

	#region UltraControlBase

	/// <summary>The base of the suite's controls: double-buffered, drawn by its element tree.</summary>
	[ToolboxItem(false)]
	public abstract partial class UltraControlBase : Control, IUltraControl, IUltraControlElement
	{
		protected UltraControlBase()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>The root of the control's element tree.</summary>
		protected abstract ControlUIElementBase ControlUIElement { get; }

		ControlUIElementBase IUltraControlElement.MainUIElement { get { return this.ControlUIElement; } }

		/// <summary>The root element, for callers outside the control.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElement UIElement { get { return this.ControlUIElement; } }

		/// <summary>Whether a click at <paramref name="point"/> goes to the control at design time.</summary>
		protected virtual bool IsPointDesignTimeActive(Point point)
		{
			return false;
		}

		/// <summary>The pointer entered an element of the control.</summary>
		protected virtual void OnMouseEnterElement(UIElementEventArgs e)
		{
			if (this.MouseEnterElement != null)
				this.MouseEnterElement(this, e);
		}

		/// <summary>The pointer left an element of the control.</summary>
		protected virtual void OnMouseLeaveElement(UIElementEventArgs e)
		{
			if (this.MouseLeaveElement != null)
				this.MouseLeaveElement(this, e);
		}

		internal void FireMouseEnterElement(UIElement element) { this.OnMouseEnterElement(new UIElementEventArgs(element)); }
		internal void FireMouseLeaveElement(UIElement element) { this.OnMouseLeaveElement(new UIElementEventArgs(element)); }

		protected override void OnPaint(PaintEventArgs e)
		{
			ControlUIElementBase element = this.ControlUIElement;
			if (element != null && !element.Disposed)
			{
				element.SynchronizeRect();
				element.Draw(e.Graphics, e.ClipRectangle, false, AlphaBlendMode.Disabled);
			}
			base.OnPaint(e);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			ControlUIElementBase element = this.ControlUIElement;
			if (element != null && !element.Disposed)
				element.InternalFontChanged();
			base.OnFontChanged(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			this.DirtyElements();
			base.OnEnabledChanged(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			this.DirtyElements();
			base.OnTextChanged(e);
		}

		private void DirtyElements()
		{
			ControlUIElementBase element = this.ControlUIElement;
			if (element != null && !element.Disposed)
				element.DirtyChildElements(true);
		}


		/// <summary>Raised when a property of the control or one of its sub-objects changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, e);
		}
	}

	#endregion UltraControlBase

	#region UltraComponentBase

	/// <summary>The base of the suite's components.</summary>
	[ToolboxItem(false)]
	public abstract partial class UltraComponentBase : Component
	{
		protected UltraComponentBase() { }

		/// <summary>Raised when a property of the component or one of its sub-objects changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, e);
		}

	}

	#endregion UltraComponentBase

	#region PropertyChangedEventArgs

	public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);

	/// <summary>Carries the change notification of a property.</summary>
	public partial class PropertyChangedEventArgs : EventArgs
	{
		private PropChangeInfo changeInfo;

		public PropertyChangedEventArgs(PropChangeInfo changeInfo)
		{
			this.changeInfo = changeInfo;
		}

		public PropChangeInfo ChangeInfo { get { return this.changeInfo; } }
	}

	#endregion PropertyChangedEventArgs
}
