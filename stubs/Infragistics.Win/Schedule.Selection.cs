// Stand-in for the selection pieces of the suite's core library (Infragistics.Win) that the schedule
// part calls: selectable items, the selection manager a control implements, and the selection
// strategies that turn clicks, drags and keys on an element's selectable item into calls on the manager.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>An object that a selection strategy can activate, select and drag.</summary>
	public interface ISelectableItem
	{
		bool IsSelectable { get; }
		bool IsSelected { get; }
		bool IsTabStop { get; }
		bool IsDraggable { get; }
	}
}

namespace Infragistics.Win
{
	using Infragistics.Shared;

	/// <summary>The mouse message a selection strategy hands to its manager.</summary>
	public partial struct MouseMessageInfo
	{
		public int X;
		public int Y;
		public MouseButtons Buttons;

		public MouseMessageInfo(MouseEventArgs e)
		{
			this.X = e.X;
			this.Y = e.Y;
			this.Buttons = e.Button;
		}
	}

	/// <summary>
	/// Implemented by a control whose items are selected: the strategies call these members. The bool
	/// results of ActivateItem, SelectItem, UnselectItem, SelectRange and UnselectRange are true when the
	/// change was cancelled.
	/// </summary>
	public interface ISelectionManager
	{
		bool ActivateItem(ISelectableItem item);
		bool SelectItem(ISelectableItem item, bool clearExistingSelection);
		bool UnselectItem(ISelectableItem item, bool clearExistingSelection);
		bool SelectRange(ISelectableItem item, bool clearExistingSelection);
		bool UnselectRange(ISelectableItem item, bool clearExistingSelection);
		void SetPivotItem(ISelectableItem item, bool isRangeSelect);
		ISelectableItem GetPivotItem(ISelectableItem item);
		bool IsMaxSelectedItemsExceeded(ISelectableItem item);
		void ClearInitialSelection();
		void SetInitialSelection(ISelectableItem item);
		void TranslateItem(ref ISelectableItem item);
		bool OnDragStart(ISelectableItem item, Point mousePosition);
		void OnDragMove(ref MouseMessageInfo msginfo);
		void OnDragEnd(bool cancelled);
		void OnMouseUp(ref MouseMessageInfo msginfo);
		ISelectionStrategy GetSelectionStrategy(ISelectableItem item);
		bool IsItemSelectableWithCurrentSelection(ISelectableItem item);
		Control GetControl();
		ISelectableItem ItemNearestPoint(Point point, ISelectableItem item);
		void DoDragScrollVertical(int timerInterval);
		void DoDragScrollHorizontal(int timerInterval);
		bool DoesDragNeedScrollVertical(Point mouseLoc, ref int timerInterval);
		bool DoesDragNeedScrollHorizontal(Point mouseLoc, ref int timerInterval);
		void EnterSnakingMode(ISelectableItem item);
	}

	/// <summary>Turns mouse and keyboard input on selectable items into selection changes.</summary>
	public interface ISelectionStrategy
	{
		bool OnMouseMessage(ISelectableItem item, MouseEventArgs e, bool isMouseDown);
		void OnMouseUp(MouseEventArgs e);
		bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control);
		bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control, bool forceToggle);
		bool IsSingleSelect { get; }
	}

	/// <summary>Lets a program choose the strategy for an item instead of the control.</summary>
	public interface ISelectionStrategyFilter
	{
		ISelectionStrategy GetSelectionStrategy(ISelectableItem item);
	}

	/// <summary>
	/// The common work of the strategies: a click activates the item and selects it (ctrl toggles, shift
	/// selects the range from the pivot, when the strategy allows), a drag extends the range or, for
	/// draggable items of an auto-drag strategy, hands the drag to the manager.
	/// </summary>
	public abstract partial class SelectionStrategyBase : ISelectionStrategy
	{
		private ISelectionManager manager;
		private ISelectableItem lastItem;
		private bool dragging;
		private Point mouseDownPoint;
		private bool mouseIsDown;

		protected SelectionStrategyBase(ISelectionManager manager)
		{
			this.manager = manager;
		}

		public ISelectionManager SelectionManager { get { return this.manager; } }

		protected virtual bool AllowsSelection { get { return true; } }
		protected virtual bool AllowsMultiple { get { return false; } }
		protected virtual bool AllowsToggle { get { return this.AllowsMultiple; } }
		protected virtual bool AutoDrag { get { return false; } }

		public virtual bool OnMouseMessage(ISelectableItem item, MouseEventArgs e, bool isMouseDown)
		{
			if (isMouseDown)
			{
				this.mouseIsDown = true;
				this.dragging = false;
				this.mouseDownPoint = new Point(e.X, e.Y);
				this.lastItem = item;
				bool shift = (Control.ModifierKeys & Keys.Shift) != 0;
				bool control = (Control.ModifierKeys & Keys.Control) != 0;
				if (e.Button != MouseButtons.Left && item.IsSelected)
				{
					this.manager.ActivateItem(item);
					return true;
				}
				return this.ProcessItem(item, shift, control, false);
			}

			if (!this.mouseIsDown || (e.Button & MouseButtons.Left) == 0)
				return false;

			MouseMessageInfo info = new MouseMessageInfo(e);
			if (this.dragging)
			{
				this.manager.OnDragMove(ref info);
				return true;
			}

			if (this.AutoDrag && this.lastItem != null && this.lastItem.IsDraggable)
			{
				Size drag = SystemInformation.DragSize;
				if (Math.Abs(e.X - this.mouseDownPoint.X) > drag.Width / 2 || Math.Abs(e.Y - this.mouseDownPoint.Y) > drag.Height / 2)
					this.dragging = this.manager.OnDragStart(this.lastItem, this.mouseDownPoint);
				return true;
			}

			if (item == null || item == this.lastItem || !this.AllowsSelection)
				return false;
			this.manager.TranslateItem(ref item);
			if (item == null || !item.IsSelectable)
				return false;
			this.lastItem = item;
			if (this.AllowsMultiple && this.manager.IsItemSelectableWithCurrentSelection(item))
			{
				if (!this.manager.ActivateItem(item))
					this.manager.SelectRange(item, true);
			}
			else if (!this.manager.ActivateItem(item))
			{
				this.manager.SelectItem(item, true);
			}
			return true;
		}

		public virtual void OnMouseUp(MouseEventArgs e)
		{
			bool wasDragging = this.dragging;
			this.mouseIsDown = false;
			this.dragging = false;
			this.lastItem = null;
			if (wasDragging)
				this.manager.OnDragEnd(false);
			MouseMessageInfo info = new MouseMessageInfo(e);
			this.manager.OnMouseUp(ref info);
		}

		public bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control)
		{
			return this.ProcessKeyBoardItem(item, shift, control, false);
		}

		public virtual bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control, bool forceToggle)
		{
			return this.ProcessItem(item, shift, control, forceToggle);
		}

		/// <summary>Activates and selects <paramref name="item"/>; returns true when it was handled.</summary>
		protected virtual bool ProcessItem(ISelectableItem item, bool shift, bool control, bool forceToggle)
		{
			if (item == null)
				return false;
			this.manager.TranslateItem(ref item);
			if (item == null)
				return false;
			if (this.manager.ActivateItem(item))
				return false;
			if (!this.AllowsSelection || !item.IsSelectable)
				return true;

			if (this.AllowsMultiple && shift)
			{
				if (this.manager.GetPivotItem(item) == null)
					this.manager.SetPivotItem(item, false);
				this.manager.SelectRange(item, !control);
				return true;
			}

			if (this.AllowsToggle && (control || forceToggle))
			{
				if (item.IsSelected)
					this.manager.UnselectItem(item, false);
				else if (!this.manager.IsMaxSelectedItemsExceeded(item))
					this.manager.SelectItem(item, false);
				this.manager.SetPivotItem(item, false);
				return true;
			}

			if (control && !this.AllowsMultiple)
				return true;

			this.manager.ClearInitialSelection();
			this.manager.SelectItem(item, true);
			this.manager.SetPivotItem(item, false);
			return true;
		}
	}

	/// <summary>Activates items only: nothing is selected.</summary>
	public partial class SelectionStrategyNone : SelectionStrategyBase
	{
		public SelectionStrategyNone(ISelectionManager manager) : base(manager) { }
		protected override bool AllowsSelection { get { return false; } }
	}

	/// <summary>One item at a time.</summary>
	public partial class SelectionStrategySingle : SelectionStrategyBase
	{
		public SelectionStrategySingle(ISelectionManager manager) : base(manager) { }
	}

	/// <summary>One item at a time; a draggable item is dragged by the manager.</summary>
	public partial class SelectionStrategySingleAutoDrag : SelectionStrategySingle
	{
		public SelectionStrategySingleAutoDrag(ISelectionManager manager) : base(manager) { }
		protected override bool AutoDrag { get { return true; } }
	}

	/// <summary>Several items: ctrl toggles one, shift and dragging select a range.</summary>
	public partial class SelectionStrategyExtended : SelectionStrategyBase
	{
		public SelectionStrategyExtended(ISelectionManager manager) : base(manager) { }
		protected override bool AllowsMultiple { get { return true; } }
	}

	/// <summary>Several items; a draggable item is dragged by the manager.</summary>
	public partial class SelectionStrategyExtendedAutoDrag : SelectionStrategyExtended
	{
		public SelectionStrategyExtendedAutoDrag(ISelectionManager manager) : base(manager) { }
		protected override bool AutoDrag { get { return true; } }
	}

	/// <summary>One unbroken range: shift and dragging extend it, ctrl does not toggle.</summary>
	public partial class SelectionStrategyContiguous : SelectionStrategyBase
	{
		public SelectionStrategyContiguous(ISelectionManager manager) : base(manager) { }
		protected override bool AllowsMultiple { get { return true; } }
		protected override bool AllowsToggle { get { return false; } }
	}

	public abstract partial class UIElement
	{
		/// <summary>The item that clicks on this element select; null when there is none.</summary>
		public virtual ISelectableItem SelectableItem { get { return null; } }
	}

	public abstract partial class ControlUIElementBase
	{
		private ISelectionStrategy activeStrategy;

		/// <summary>Called before a button down is routed; true stops the routing.</summary>
		protected virtual bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			return false;
		}

		/// <summary>Hands a button down over an element with a selectable item to the control's selection strategy.</summary>
		internal bool ProcessSelectionMouseDown(UIElement element, MouseEventArgs e)
		{
			MouseMessageInfo info = new MouseMessageInfo(e);
			if (this.OnPreMouseDown(ref info))
				return true;
			// The control manages the selection, or, for an element tree on another control (a
			// drop-down), the control that owns the tree.
			ISelectionManager manager = (this.Control as ISelectionManager) ?? (this.UltraControl as ISelectionManager);
			if (manager == null)
				return false;
			ISelectableItem item = SelectableItemOf(element);
			if (item == null)
				return false;
			ISelectionStrategy strategy = manager.GetSelectionStrategy(item);
			if (strategy == null)
				return false;
			this.activeStrategy = strategy;
			return strategy.OnMouseMessage(item, e, true);
		}

		internal void ProcessSelectionMouseMove(UIElement element, MouseEventArgs e)
		{
			if (this.activeStrategy != null)
				this.activeStrategy.OnMouseMessage(SelectableItemOf(element), e, false);
		}

		internal bool ProcessSelectionMouseUp(MouseEventArgs e)
		{
			ISelectionStrategy strategy = this.activeStrategy;
			this.activeStrategy = null;
			if (strategy == null)
				return false;
			strategy.OnMouseUp(e);
			return true;
		}

		private static ISelectableItem SelectableItemOf(UIElement element)
		{
			for (UIElement e = element; e != null; e = e.Parent)
			{
				ISelectableItem item = e.SelectableItem;
				if (item != null)
					return item;
			}
			return null;
		}
	}
}
