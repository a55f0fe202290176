// Stand-in for the rows, cells and child bands of the suite's grid library (Infragistics.Win.UltraWinGrid):
// each row stands for one item of its band's list; its cells read and write the item's properties; its
// child bands hold the rows of the item's child lists. Written from the callers in EltaRia.WindowsUI, Infragistics.Win.UltraWinGrid.ExcelExport and Infragistics.Win.UltraWinGrid.Design.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The rows of one list: the grid's top-level rows or the child rows of a row in one child band.</summary>
	public class RowsCollection : IEnumerable
	{
		private readonly UltraGridBand band;
		private readonly UltraGridRow parentRow;
		private readonly IList list;
		private readonly List<UltraGridRow> rows = new List<UltraGridRow>();
		private SummaryValuesCollection summaryValues;

		internal RowsCollection(UltraGridBand band, UltraGridRow parentRow, IList list)
		{
			this.band = band;
			this.parentRow = parentRow;
			this.list = list;
			if (list != null)
				for (int i = 0; i < list.Count; i++)
					this.rows.Add(new UltraGridRow(this, i));
			this.Sort();
		}

		/// <summary>Orders the rows by the band's sort column's values; rows of equal value keep the list's order.</summary>
		internal void Sort()
		{
			UltraGridColumn column = this.band.sortColumn;
			if (column == null)
				return;
			int direction = this.band.sortDescending ? -1 : 1;
			this.rows.Sort((a, b) =>
			{
				int order = CompareValues(a.GetCellValue(column), b.GetCellValue(column)) * direction;
				return order != 0 ? order : a.ListIndex.CompareTo(b.ListIndex);
			});
		}

		/// <summary>Empty values first, then values of one type by their own order, else by their text.</summary>
		private static int CompareValues(object a, object b)
		{
			bool aEmpty = a == null || a == DBNull.Value, bEmpty = b == null || b == DBNull.Value;
			if (aEmpty || bEmpty)
				return aEmpty == bEmpty ? 0 : (aEmpty ? -1 : 1);
			if (a is IComparable && a.GetType() == b.GetType())
				return ((IComparable)a).CompareTo(b);
			return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
		}

		public UltraGridBand Band { get { return this.band; } }
		public UltraGridRow ParentRow { get { return this.parentRow; } }
		internal IList List { get { return this.list; } }
		public int Count { get { return this.rows.Count; } }
		public UltraGridRow this[int index] { get { return this.rows[index]; } }
		public IEnumerator GetEnumerator() { return this.rows.GetEnumerator(); }
		public int IndexOf(UltraGridRow row) { return this.rows.IndexOf(row); }

		public int VisibleRowCount
		{
			get
			{
				int count = 0;
				foreach (UltraGridRow row in this.rows)
					if (!row.HiddenResolved)
						count++;
				return count;
			}
		}

		public SummaryValuesCollection SummaryValues
		{
			get { return this.summaryValues ?? (this.summaryValues = new SummaryValuesCollection(this)); }
		}

		internal UltraGridRow RowForListIndex(int listIndex)
		{
			return this.rows.Find(row => row.ListIndex == listIndex);
		}

		internal UltraGridRow RowForListObject(object listObject)
		{
			foreach (UltraGridRow row in this.rows)
				if (object.Equals(row.ListObject, listObject))
					return row;
			return null;
		}
	}

	/// <summary>A row of the grid: one item of its band's list.</summary>
	public class UltraGridRow
	{
		private readonly RowsCollection parentCollection;
		private readonly int listIndex;
		private readonly object listObject;
		private CellsCollection cells;
		private ChildBandsCollection childBands;
		private Appearance appearance;
		internal bool selected;

		internal UltraGridRow(RowsCollection parentCollection, int listIndex)
		{
			this.parentCollection = parentCollection;
			this.listIndex = listIndex;
			IList list = parentCollection.List;
			this.listObject = list != null && listIndex < list.Count ? list[listIndex] : null;
		}

		public UltraGridBand Band { get { return this.parentCollection.Band; } }
		public RowsCollection ParentCollection { get { return this.parentCollection; } }
		public UltraGridRow ParentRow { get { return this.parentCollection.ParentRow; } }
		public virtual int Index { get { return this.parentCollection.IndexOf(this); } }
		public int ListIndex { get { return this.listIndex; } }
		/// <summary>The item the row stands for (kept when the list moves it).</summary>
		public object ListObject { get { return this.listObject; } }

		public bool Hidden;
		public bool HiddenResolved { get { return this.Hidden || this.Band.HiddenResolved || (this.ParentRow != null && this.ParentRow.HiddenResolved); } }
		public int Height = 20;
		/// <summary>
		/// Always 0 in this stub, even with auto-preview turned on. In Infragistics this is the
		/// height of the row's auto-preview area when that area is shown.
		/// </summary>
		public virtual int AutoPreviewHeight { get { return 0; } }
		/// <summary>
		/// In this stub the base row's Description is always empty and setting it does nothing. In
		/// Infragistics it holds the text shown in the row's auto-preview area. Only
		/// UltraGridGroupByRow keeps a value here.
		/// </summary>
		public virtual string Description { get { return string.Empty; } set { } }
		public Appearance Appearance { get { return this.appearance ?? (this.appearance = new Appearance()); } set { this.appearance = value; } }

		public CellsCollection Cells { get { return this.cells ?? (this.cells = new CellsCollection(this)); } }

		public bool HasCell(UltraGridColumn column) { return this.cells != null && this.cells.HasCell(column); }
		public bool HasCell(string key) { return this.cells != null && this.Band.Columns.Exists(key) && this.cells.HasCell(this.Band.Columns[key]); }

		/// <summary>The rows of this row's child lists, one entry per child band; null when the band has none.</summary>
		public ChildBandsCollection ChildBands
		{
			get
			{
				if (this.childBands == null && this.Band.Layout != null)
				{
					List<UltraGridChildBand> list = new List<UltraGridChildBand>();
					foreach (UltraGridBand band in this.Band.Layout.Bands)
						if (band.ParentBand == this.Band && band.parentColumnDescriptor != null)
							list.Add(new UltraGridChildBand(this, band));
					if (list.Count > 0)
						this.childBands = new ChildBandsCollection(list);
				}
				return this.childBands;
			}
		}

		public bool HasChild() { return this.HasChild(false); }

		public bool HasChild(bool includeHidden)
		{
			if (this.ChildBands != null)
				foreach (UltraGridChildBand child in this.ChildBands)
					if ((includeHidden || !child.Band.HiddenResolved) && child.Rows.Count > 0)
						return true;
			return false;
		}

		/// <summary>Whether a row follows this one in its rows collection (a visible one unless hidden ones count).</summary>
		public bool HasNextSibling(bool spanBands, bool excludeHidden)
		{
			// spanBands is ignored in this stub, so the search stays inside this rows collection.
			// In Infragistics, true lets the search go on into the rows of the sibling bands under
			// the same parent row.
			for (int i = this.Index + 1; i < this.parentCollection.Count; i++)
				if (!excludeHidden || !this.parentCollection[i].HiddenResolved)
					return true;
			return false;
		}

		public object GetCellValue(UltraGridColumn column)
		{
			object item = this.ListObject;
			return column.descriptor != null && item != null ? column.descriptor.GetValue(item) : (this.HasCell(column) ? this.Cells[column].unboundValue : null);
		}

		/// <summary>The text shown for a cell: the value list's display text, or the value in the column's format.</summary>
		public string GetCellText(UltraGridColumn column)
		{
			return UltraGridBase.FormatValue(column, this.GetCellValue(column));
		}

		public Activation GetCellActivationResolved(UltraGridColumn column)
		{
			Activation activation = column.CellActivation;
			if (this.HasCell(column) && this.Cells[column].Activation > activation)
				activation = this.Cells[column].Activation;
			return activation;
		}

		/// <summary>Merges the cell's, column's, row's and overrides' cell appearances, the most specific first.</summary>
		public void ResolveCellAppearance(UltraGridColumn column, ref AppearanceData appData, AppearancePropFlags flags)
		{
			if (this.HasCell(column))
				UltraGridOverride.Merge(this.Cells[column].AppearanceIfAny, ref appData, ref flags);
			UltraGridOverride.Merge(column.CellAppearanceIfAny, ref appData, ref flags);
			if (this.Band.HasOverride)
				UltraGridOverride.Merge(this.Band.Override.CellAppearance, ref appData, ref flags);
			if (this.Band.Layout != null)
				UltraGridOverride.Merge(this.Band.Layout.Override.CellAppearance, ref appData, ref flags);
			this.ResolveAppearance(ref appData, flags, true);
		}

		/// <summary>Merges the row's appearance, the overrides' row appearance and the layout's appearance.</summary>
		public void ResolveAppearance(ref AppearanceData appData, AppearancePropFlags flags, bool resolveDefaults)
		{
			UltraGridOverride.Merge(this.appearance, ref appData, ref flags);
			if (this.Band.HasOverride)
				UltraGridOverride.Merge(this.Band.Override.RowAppearance, ref appData, ref flags);
			if (this.Band.Layout != null)
			{
				UltraGridOverride.Merge(this.Band.Layout.Override.RowAppearance, ref appData, ref flags);
				UltraGridOverride.Merge(this.Band.Layout.Appearance, ref appData, ref flags);
			}
		}

		public void ResolveAppearance(ref AppearanceData appData, AppearancePropFlags flags)
		{
			this.ResolveAppearance(ref appData, flags, true);
		}

		internal UltraGridBase Grid { get { return this.Band.Layout == null ? null : this.Band.Layout.Grid; } }

		public bool Selected
		{
			get { return this.selected; }
			set
			{
				UltraGridBase grid = this.Grid;
				if (grid == null)
					this.selected = value;
				else if (value)
					grid.Selected.Rows.Add(this);
				else
					grid.Selected.Rows.Remove(this);
			}
		}

		public bool IsActiveRow { get { return this.Grid != null && this.Grid.ActiveRow == this; } }

		public bool Activate()
		{
			UltraGridBase grid = this.Grid;
			if (grid != null)
				grid.ActiveRow = this;
			return grid != null;
		}

		/// <summary>Shows the item's current values again.</summary>
		public void Refresh()
		{
			if (this.Grid != null)
				this.Grid.RefreshDisplay();
		}

		/// <summary>Commits the row's pending edit to its list.</summary>
		public bool Update()
		{
			IEditableObject editable = this.ListObject as IEditableObject;
			if (editable != null)
				editable.EndEdit();
			// Always true in this stub: no update event is raised and nothing can cancel or fail
			// the commit. In Infragistics the result is false when the row's update does not
			// succeed.
			return true;
		}
	}

	/// <summary>A row that stands for a group of rows sharing a value.</summary>
	public class UltraGridGroupByRow : UltraGridRow
	{
		private string description;

		internal UltraGridGroupByRow(RowsCollection parentCollection, int listIndex, string description) : base(parentCollection, listIndex)
		{
			this.description = description;
		}

		public override string Description { get { return this.description ?? string.Empty; } set { this.description = value; } }
	}

	/// <summary>A cell: one property of a row's item.</summary>
	public class UltraGridCell
	{
		private readonly UltraGridRow row;
		private readonly UltraGridColumn column;
		private Appearance appearance;
		internal object unboundValue;

		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			this.row = row;
			this.column = column;
		}

		public UltraGridRow Row { get { return this.row; } }
		public UltraGridColumn Column { get { return this.column; } }
		public UltraGridBand Band { get { return this.column.Band; } }
		public bool Hidden;
		public Activation Activation = Activation.AllowEdit;
		public Appearance Appearance { get { return this.appearance ?? (this.appearance = new Appearance()); } set { this.appearance = value; } }
		internal Appearance AppearanceIfAny { get { return this.appearance; } }
		public object ValueListResolved { get { return this.column.ValueList; } }

		/// <summary>The bound property's value on the row's item; setting it writes the property.</summary>
		public object Value
		{
			get { return this.row.GetCellValue(this.column); }
			set
			{
				object item = this.row.ListObject;
				if (this.column.descriptor != null && item != null)
				{
					object converted = value;
					Type type = Nullable.GetUnderlyingType(this.column.DataType) ?? this.column.DataType;
					// A text for a type that Convert cannot reach (a colour: "Blue", "192, 0, 0") goes through the type's converter.
					if (value is string && !type.IsInstanceOfType(value) && !typeof(IConvertible).IsAssignableFrom(type))
						converted = TypeDescriptor.GetConverter(type).ConvertFromString((string)value);
					else if (value != null && value != DBNull.Value && !type.IsInstanceOfType(value) && value is IConvertible)
						converted = Convert.ChangeType(value, type);
					this.column.descriptor.SetValue(item, converted);
				}
				else
					this.unboundValue = value;
				if (this.row.Grid != null)
					this.row.Grid.OnCellValueChanged(this);
			}
		}

		public string Text { get { return this.row.GetCellText(this.column); } }
		/// <summary>
		/// In this stub, every cell of the active row reports itself activated. In Infragistics
		/// only the grid's active cell does.
		/// </summary>
		public bool Activated { get { return this.row.IsActiveRow; } }
	}

	/// <summary>The cells of a row, created when first asked for.</summary>
	public class CellsCollection : IEnumerable
	{
		private readonly UltraGridRow row;
		private readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();

		internal CellsCollection(UltraGridRow row) { this.row = row; }

		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				UltraGridCell cell;
				if (!this.cells.TryGetValue(column, out cell))
					this.cells[column] = cell = new UltraGridCell(this.row, column);
				return cell;
			}
		}

		public UltraGridCell this[string key] { get { return this[this.row.Band.Columns[key]]; } }
		public UltraGridCell this[int index] { get { return this[this.row.Band.Columns[index]]; } }
		public int Count { get { return this.row.Band.Columns.Count; } }
		internal bool HasCell(UltraGridColumn column) { return this.cells.ContainsKey(column); }

		public IEnumerator GetEnumerator()
		{
			foreach (UltraGridColumn column in this.row.Band.Columns)
				yield return this[column];
		}
	}

	/// <summary>The rows of one child band under one parent row.</summary>
	public class UltraGridChildBand
	{
		private readonly UltraGridRow parentRow;
		private readonly UltraGridBand band;
		private RowsCollection rows;

		internal UltraGridChildBand(UltraGridRow parentRow, UltraGridBand band)
		{
			this.parentRow = parentRow;
			this.band = band;
		}

		public UltraGridBand Band { get { return this.band; } }
		public UltraGridRow ParentRow { get { return this.parentRow; } }

		public RowsCollection Rows
		{
			get
			{
				if (this.rows == null)
				{
					object item = this.parentRow.ListObject;
					object value = item == null ? null : this.band.parentColumnDescriptor.GetValue(item);
					IList list = value is IListSource ? ((IListSource)value).GetList() : value as IList;
					UltraGridBase.BindBandColumns(this.band, list);
					this.rows = new RowsCollection(this.band, this.parentRow, list);
				}
				return this.rows;
			}
		}
	}

	public class ChildBandsCollection : IEnumerable
	{
		private readonly List<UltraGridChildBand> list;
		internal ChildBandsCollection(List<UltraGridChildBand> list) { this.list = list; }
		public int Count { get { return this.list.Count; } }
		public UltraGridChildBand this[int index] { get { return this.list[index]; } }
		public UltraGridChildBand this[string key] { get { return this.list.Find(c => c.Band.Key == key); } }
		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }
	}

	/// <summary>A summary shown under a rows collection.</summary>
	public class SummaryValue
	{
		private Appearance appearance;
		public string SummaryText;
		public Appearance Appearance { get { return this.appearance ?? (this.appearance = new Appearance()); } }

		public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			UltraGridOverride.Merge(this.appearance, ref appData, ref flags);
		}
	}

	/// <summary>The summaries of a rows collection; the grid here computes none, so positions hold no summary.</summary>
	public class SummaryValuesCollection : IEnumerable
	{
		private readonly RowsCollection rows;
		private readonly List<SummaryValue> list = new List<SummaryValue>();

		internal SummaryValuesCollection(RowsCollection rows) { this.rows = rows; }

		public int Count { get { return this.list.Count; } }
		public IEnumerator GetEnumerator() { return this.list.GetEnumerator(); }

		public SummaryValue GetSummaryValueFromPosition(SummaryPosition position, UltraGridColumn column, int level)
		{
			// Always null in this stub, and the collection never gets an entry. In Infragistics
			// this gives the summary value computed for a summary defined on the band at that
			// position and level.
			return null;
		}

		public string SummaryFooterCaptionResolved
		{
			get { return this.rows.Band.SummaryFooterCaption ?? this.rows.Band.Resolve(o => o.SummaryFooterCaption, null) ?? "Grand Summaries"; }
		}

		public bool SummaryFooterCaptionVisibleResolved
		{
			get { return this.rows.Band.Resolve(o => o.SummaryFooterCaptionVisible, DefaultableBoolean.Default) != DefaultableBoolean.False; }
		}

		public void ResolveSummaryFooterAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if (this.rows.Band.HasOverride)
				UltraGridOverride.Merge(this.rows.Band.Override.SummaryFooterAppearance, ref appData, ref flags);
			if (this.rows.Band.Layout != null)
				UltraGridOverride.Merge(this.rows.Band.Layout.Override.SummaryFooterAppearance, ref appData, ref flags);
		}
	}

	/// <summary>The selected rows of a grid.</summary>
	public class SelectedRowsCollection : IEnumerable
	{
		private readonly UltraGridBase grid;
		private readonly List<UltraGridRow> rows = new List<UltraGridRow>();

		internal SelectedRowsCollection(UltraGridBase grid) { this.grid = grid; }

		public int Count { get { return this.rows.Count; } }
		public UltraGridRow this[int index] { get { return this.rows[index]; } }
		public IEnumerator GetEnumerator() { return this.rows.GetEnumerator(); }

		public void Add(UltraGridRow row)
		{
			if (this.rows.Contains(row))
				return;
			this.rows.Add(row);
			row.selected = true;
			this.grid.OnSelectionChangedByCode();
		}

		public void Remove(UltraGridRow row)
		{
			if (!this.rows.Remove(row))
				return;
			row.selected = false;
			this.grid.OnSelectionChangedByCode();
		}

		public void Clear()
		{
			if (this.rows.Count == 0)
				return;
			foreach (UltraGridRow row in this.rows)
				row.selected = false;
			this.rows.Clear();
			this.grid.OnSelectionChangedByCode();
		}

		internal void Set(List<UltraGridRow> selection)
		{
			foreach (UltraGridRow row in this.rows)
				row.selected = false;
			this.rows.Clear();
			foreach (UltraGridRow row in selection)
			{
				row.selected = true;
				this.rows.Add(row);
			}
		}
	}

	/// <summary>What is selected in a grid.</summary>
	public class Selected
	{
		private readonly SelectedRowsCollection rows;
		internal Selected(UltraGridBase grid) { this.rows = new SelectedRowsCollection(grid); }
		public SelectedRowsCollection Rows { get { return this.rows; } }
	}
}
