// Stand-in for the layout engine of the suite's core library (Infragistics.Win.Layout) that the layout
// manager components of the misc part hand their container's controls to: the item and container
// interfaces, the list of items with their constraints, a flow layout (items in lines, wrapped at the
// container's edge, aligned near, centred or far) and a grid-bag layout (items in cells of a grid given
// by their GridBagConstraint, extra or missing space shared out by weight).
using System;
using System.Collections;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.Layout
{
	/// <summary>An item that a layout manager places.</summary>
	public interface ILayoutItem
	{
		Size MinimumSize { get; }
		Size PreferredSize { get; }
		bool IsVisible { get; }
	}

	/// <summary>The container whose area a layout manager fills with its items.</summary>
	public interface ILayoutContainer
	{
		Rectangle GetBounds(object containerContext);
		void PositionItem(ILayoutItem item, Rectangle rect, object containerContext);
	}

	/// <summary>The properties of the layout objects.</summary>
	public enum LayoutPropertyIds
	{
		OriginX,
		OriginY,
		SpanX,
		SpanY,
		WeightX,
		WeightY,
		VisibilityChanged,
	}

	/// <summary>How the items of a line of a flow layout are aligned along it.</summary>
	public enum FlowLayoutAlignment
	{
		Near = 0,
		Center,
		Far,
	}

	#region LayoutItemsCollection

	/// <summary>The items of a layout manager, in layout order, each with its constraint.</summary>
	public partial class LayoutItemsCollection : IEnumerable
	{
		private readonly ArrayList items = new ArrayList();
		private readonly Hashtable constraints = new Hashtable();
		private readonly LayoutManagerBase manager;

		internal LayoutItemsCollection(LayoutManagerBase manager)
		{
			this.manager = manager;
		}

		public int Count { get { return this.items.Count; } }

		public ILayoutItem this[int index] { get { return (ILayoutItem)this.items[index]; } }

		public void Add(ILayoutItem item, object constraint)
		{
			this.Insert(this.items.Count, item, constraint);
		}

		public void Insert(int index, ILayoutItem item, object constraint)
		{
			this.items.Insert(index, item);
			this.constraints[item] = constraint;
			this.manager.InvalidateLayout();
		}

		public void Remove(ILayoutItem item)
		{
			this.items.Remove(item);
			this.constraints.Remove(item);
			this.manager.InvalidateLayout();
		}

		public bool Contains(ILayoutItem item)
		{
			return this.items.Contains(item);
		}

		public object GetConstraint(ILayoutItem item)
		{
			return this.constraints[item];
		}

		public void SetConstraint(ILayoutItem item, object constraint)
		{
			this.constraints[item] = constraint;
			this.manager.InvalidateLayout();
		}

		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}
	}

	#endregion LayoutItemsCollection

	#region LayoutManagerBase

	/// <summary>Places the items of its list inside a container's bounds.</summary>
	public abstract partial class LayoutManagerBase
	{
		private LayoutItemsCollection layoutItems;

		public LayoutItemsCollection LayoutItems
		{
			get
			{
				if (this.layoutItems == null)
					this.layoutItems = new LayoutItemsCollection(this);
				return this.layoutItems;
			}
		}

		/// <summary>Drops what was worked out for the last layout.</summary>
		public virtual void InvalidateLayout()
		{
		}

		/// <summary>Places the visible items inside the container's bounds.</summary>
		public abstract void LayoutContainer(ILayoutContainer container, object containerContext);

		/// <summary>The size that shows every visible item at its preferred size.</summary>
		public abstract Size CalculatePreferredSize(ILayoutContainer container, object containerContext);

		/// <summary>The size that shows every visible item at its minimum size.</summary>
		public abstract Size CalculateMinimumSize(ILayoutContainer container, object containerContext);

		/// <summary>The visible items, in order.</summary>
		protected ArrayList VisibleItems
		{
			get
			{
				ArrayList list = new ArrayList();
				foreach (ILayoutItem item in this.LayoutItems)
				{
					if (item.IsVisible)
						list.Add(item);
				}
				return list;
			}
		}
	}

	#endregion LayoutManagerBase

	#region FlowLayoutManager

	/// <summary>Places the items one after another in lines, horizontal or vertical, starting a new line where the next item would cross the container's edge.</summary>
	public partial class FlowLayoutManager : LayoutManagerBase
	{
		private bool vertical;
		private int horizontalGap = 5;
		private int verticalGap = 5;
		private FlowLayoutAlignment alignment = FlowLayoutAlignment.Near;
		private bool wrapItems = true;

		public bool Vertical { get { return this.vertical; } set { this.vertical = value; } }
		public int HorizontalGap { get { return this.horizontalGap; } set { this.horizontalGap = value; } }
		public int VerticalGap { get { return this.verticalGap; } set { this.verticalGap = value; } }
		public FlowLayoutAlignment Alignment { get { return this.alignment; } set { this.alignment = value; } }
		public bool WrapItems { get { return this.wrapItems; } set { this.wrapItems = value; } }

		// Along the line (main) and across it (cross), for either orientation.
		private int Main(Size size) { return this.vertical ? size.Height : size.Width; }
		private int Cross(Size size) { return this.vertical ? size.Width : size.Height; }
		private int MainGap { get { return this.vertical ? this.verticalGap : this.horizontalGap; } }
		private int CrossGap { get { return this.vertical ? this.horizontalGap : this.verticalGap; } }

		public override void LayoutContainer(ILayoutContainer container, object containerContext)
		{
			Rectangle bounds = container.GetBounds(containerContext);
			int mainStart = this.vertical ? bounds.Y : bounds.X;
			int crossStart = this.vertical ? bounds.X : bounds.Y;
			int mainLength = this.vertical ? bounds.Height : bounds.Width;

			ArrayList items = this.VisibleItems;
			int cross = crossStart;
			int first = 0;
			while (first < items.Count)
			{
				// Collect the items of one line.
				int last = first, used = this.Main(((ILayoutItem)items[first]).PreferredSize), lineCross = this.Cross(((ILayoutItem)items[first]).PreferredSize);
				while (last + 1 < items.Count)
				{
					Size next = ((ILayoutItem)items[last + 1]).PreferredSize;
					if (this.wrapItems && used + this.MainGap + this.Main(next) > mainLength)
						break;
					last++;
					used += this.MainGap + this.Main(next);
					lineCross = Math.Max(lineCross, this.Cross(next));
				}

				int main = mainStart;
				if (this.alignment == FlowLayoutAlignment.Center)
					main += (mainLength - used) / 2;
				else if (this.alignment == FlowLayoutAlignment.Far)
					main += mainLength - used;

				for (int i = first; i <= last; i++)
				{
					ILayoutItem item = (ILayoutItem)items[i];
					Size size = item.PreferredSize;
					Rectangle rect = this.vertical
						? new Rectangle(cross, main, size.Width, size.Height)
						: new Rectangle(main, cross, size.Width, size.Height);
					container.PositionItem(item, rect, containerContext);
					main += this.Main(size) + this.MainGap;
				}

				cross += lineCross + this.CrossGap;
				first = last + 1;
			}
		}

		/// <summary>All the items in one line.</summary>
		public override Size CalculatePreferredSize(ILayoutContainer container, object containerContext)
		{
			int main = 0, cross = 0, count = 0;
			foreach (ILayoutItem item in this.VisibleItems)
			{
				main += this.Main(item.PreferredSize);
				cross = Math.Max(cross, this.Cross(item.PreferredSize));
				count++;
			}
			if (count > 1)
				main += (count - 1) * this.MainGap;
			return this.vertical ? new Size(cross, main) : new Size(main, cross);
		}

		/// <summary>One item a line when the items wrap, else all in one line.</summary>
		public override Size CalculateMinimumSize(ILayoutContainer container, object containerContext)
		{
			if (!this.wrapItems)
				return this.CalculatePreferredSize(container, containerContext);
			int main = 0, cross = 0, count = 0;
			foreach (ILayoutItem item in this.VisibleItems)
			{
				main = Math.Max(main, this.Main(item.PreferredSize));
				cross += this.Cross(item.PreferredSize);
				count++;
			}
			if (count > 1)
				cross += (count - 1) * this.CrossGap;
			return this.vertical ? new Size(cross, main) : new Size(main, cross);
		}
	}

	#endregion FlowLayoutManager

	#region GridBagConstraint

	/// <summary>Where an item of a grid-bag layout goes: its first cell (-1 follows the item before it), the cells it spans and its share of extra space.</summary>
	public partial class GridBagConstraint : SubObjectBase
	{
		private int originX = -1;
		private int originY = -1;
		private int spanX = 1;
		private int spanY = 1;
		private float weightX;
		private float weightY;

		public int OriginX { get { return this.originX; } set { if (this.originX != value) { this.originX = value; this.NotifyPropChange(LayoutPropertyIds.OriginX); } } }
		public int OriginY { get { return this.originY; } set { if (this.originY != value) { this.originY = value; this.NotifyPropChange(LayoutPropertyIds.OriginY); } } }
		public int SpanX { get { return this.spanX; } set { if (this.spanX != value) { this.spanX = Math.Max(1, value); this.NotifyPropChange(LayoutPropertyIds.SpanX); } } }
		public int SpanY { get { return this.spanY; } set { if (this.spanY != value) { this.spanY = Math.Max(1, value); this.NotifyPropChange(LayoutPropertyIds.SpanY); } } }
		public float WeightX { get { return this.weightX; } set { if (this.weightX != value) { this.weightX = value; this.NotifyPropChange(LayoutPropertyIds.WeightX); } } }
		public float WeightY { get { return this.weightY; } set { if (this.weightY != value) { this.weightY = value; this.NotifyPropChange(LayoutPropertyIds.WeightY); } } }

		public bool ShouldSerialize()
		{
			return this.originX != -1 || this.originY != -1 || this.spanX != 1 || this.spanY != 1 || this.weightX != 0 || this.weightY != 0;
		}

		public void Reset()
		{
			this.OriginX = -1;
			this.OriginY = -1;
			this.SpanX = 1;
			this.SpanY = 1;
			this.WeightX = 0;
			this.WeightY = 0;
		}
	}

	#endregion GridBagConstraint

	#region GridBagLayoutManager

	/// <summary>Places each item in the cells that its <see cref="GridBagConstraint"/> names. A column is as wide as its widest item (a row as tall as its tallest); space left over, or missing, is shared out to the columns and rows by the items' weights, or, with ExpandToFit set and no weights, to all of them alike, so that they fit the container.</summary>
	public partial class GridBagLayoutManager : LayoutManagerBase
	{
		private bool expandToFitWidth;
		private bool expandToFitHeight;

		public bool ExpandToFitWidth { get { return this.expandToFitWidth; } set { this.expandToFitWidth = value; } }
		public bool ExpandToFitHeight { get { return this.expandToFitHeight; } set { this.expandToFitHeight = value; } }

		// The cells of the visible items: x, y, spanX, spanY.
		private Rectangle[] GetCells(ArrayList items)
		{
			Rectangle[] cells = new Rectangle[items.Count];
			int lastX = 0, lastY = 0, lastSpanX = 0;
			for (int i = 0; i < items.Count; i++)
			{
				GridBagConstraint c = this.LayoutItems.GetConstraint((ILayoutItem)items[i]) as GridBagConstraint;
				int spanX = c != null ? c.SpanX : 1, spanY = c != null ? c.SpanY : 1;
				int x = c != null && c.OriginX >= 0 ? c.OriginX : lastX + lastSpanX;
				int y = c != null && c.OriginY >= 0 ? c.OriginY : lastY;
				cells[i] = new Rectangle(x, y, spanX, spanY);
				lastX = x;
				lastY = y;
				lastSpanX = spanX;
			}
			return cells;
		}

		// The sizes of the columns (horizontal) or rows: the largest item that ends in each, less what the cells before it in its span hold.
		private static int[] GetLengths(ArrayList items, Rectangle[] cells, bool horizontal, bool preferred)
		{
			int count = 0;
			foreach (Rectangle cell in cells)
				count = Math.Max(count, horizontal ? cell.Right : cell.Bottom);
			int[] lengths = new int[count];
			// Single cells first, then the spanning ones take what the cells don't yet give them.
			for (int pass = 0; pass < 2; pass++)
			{
				for (int i = 0; i < items.Count; i++)
				{
					int start = horizontal ? cells[i].X : cells[i].Y;
					int span = horizontal ? cells[i].Width : cells[i].Height;
					if ((pass == 0) != (span == 1))
						continue;
					ILayoutItem item = (ILayoutItem)items[i];
					Size size = preferred ? item.PreferredSize : item.MinimumSize;
					int need = horizontal ? size.Width : size.Height;
					int have = 0;
					for (int j = start; j < start + span; j++)
						have += lengths[j];
					if (need > have)
						lengths[start + span - 1] += need - have;
				}
			}
			return lengths;
		}

		private float[] GetWeights(ArrayList items, Rectangle[] cells, bool horizontal, int count)
		{
			float[] weights = new float[count];
			for (int i = 0; i < items.Count; i++)
			{
				GridBagConstraint c = this.LayoutItems.GetConstraint((ILayoutItem)items[i]) as GridBagConstraint;
				if (c == null)
					continue;
				int last = (horizontal ? cells[i].Right : cells[i].Bottom) - 1;
				weights[last] = Math.Max(weights[last], horizontal ? c.WeightX : c.WeightY);
			}
			return weights;
		}

		// Shares out the space beyond the lengths' sum (or, below zero, the space missing) by weight, or alike
		// when expanding to fit without weights; a length that reaches zero gives no more.
		private static void Distribute(int[] lengths, float[] weights, int available, bool expand)
		{
			int extra = available;
			foreach (int length in lengths)
				extra -= length;
			float total = 0;
			foreach (float weight in weights)
				total += weight;
			if (total <= 0 && !expand)
				return;
			while (extra != 0)
			{
				// The columns (or rows) that take part: the weighted ones, else all; when shrinking, those left with a length.
				float sum = 0;
				int last = -1;
				for (int i = 0; i < lengths.Length; i++)
				{
					float weight = total > 0 ? weights[i] : 1f;
					if (weight <= 0 || (extra < 0 && lengths[i] == 0))
						continue;
					sum += weight;
					last = i;
				}
				if (last < 0)
					return;
				int given = 0;
				for (int i = 0; i <= last; i++)
				{
					float weight = total > 0 ? weights[i] : 1f;
					if (weight <= 0 || (extra < 0 && lengths[i] == 0))
						continue;
					int share = i == last ? extra - given : (int)(extra * weight / sum);
					share = Math.Max(share, -lengths[i]);
					lengths[i] += share;
					given += share;
				}
				if (given == 0)
					return;
				extra -= given;
			}
		}

		public override void LayoutContainer(ILayoutContainer container, object containerContext)
		{
			Rectangle bounds = container.GetBounds(containerContext);
			ArrayList items = this.VisibleItems;
			Rectangle[] cells = this.GetCells(items);
			int[] widths = GetLengths(items, cells, true, true);
			int[] heights = GetLengths(items, cells, false, true);
			Distribute(widths, this.GetWeights(items, cells, true, widths.Length), bounds.Width, this.expandToFitWidth);
			Distribute(heights, this.GetWeights(items, cells, false, heights.Length), bounds.Height, this.expandToFitHeight);

			int[] xs = Offsets(widths, bounds.X), ys = Offsets(heights, bounds.Y);
			for (int i = 0; i < items.Count; i++)
			{
				Rectangle cell = cells[i];
				Rectangle rect = Rectangle.FromLTRB(xs[cell.X], ys[cell.Y], xs[cell.Right], ys[cell.Bottom]);
				container.PositionItem((ILayoutItem)items[i], rect, containerContext);
			}
		}

		private static int[] Offsets(int[] lengths, int start)
		{
			int[] offsets = new int[lengths.Length + 1];
			offsets[0] = start;
			for (int i = 0; i < lengths.Length; i++)
				offsets[i + 1] = offsets[i] + lengths[i];
			return offsets;
		}

		public override Size CalculatePreferredSize(ILayoutContainer container, object containerContext)
		{
			return this.CalculateSize(true);
		}

		public override Size CalculateMinimumSize(ILayoutContainer container, object containerContext)
		{
			return this.CalculateSize(false);
		}

		private Size CalculateSize(bool preferred)
		{
			ArrayList items = this.VisibleItems;
			Rectangle[] cells = this.GetCells(items);
			int width = 0, height = 0;
			foreach (int w in GetLengths(items, cells, true, preferred))
				width += w;
			foreach (int h in GetLengths(items, cells, false, preferred))
				height += h;
			return new Size(width, height);
		}
	}

	#endregion GridBagLayoutManager
}
