// Stand-in for the column of the suite's grid library (Infragistics.Win.UltraWinGrid): a property of the
// band's list items (or an unbound column a designer added), with its header, width, activation, format
// and value list. Written from the callers in EltaRia.WindowsUI, Infragistics.Win.UltraWinGrid.ExcelExport and Infragistics.Win.UltraWinGrid.Design.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridColumn
	{
		private readonly string key;
		private readonly ColumnHeader header;
		private readonly RowLayoutColumnInfo rowLayoutColumnInfo;
		private Appearance cellAppearance;
		private object valueList;
		private string valueListKey;
		private int width = 100;
		private bool hidden;
		internal UltraGridBand band;
		internal PropertyDescriptor descriptor;

		public UltraGridColumn(string key)
		{
			this.key = key;
			this.header = new ColumnHeader(this);
			this.rowLayoutColumnInfo = new RowLayoutColumnInfo(this);
		}

		public UltraGridColumn(string key, int groupIndex) : this(key) { }

		/// <summary>A column whose value list is the control or list named <paramref name="valueListKey"/>, found when the grid binds.</summary>
		public UltraGridColumn(string key, int groupIndex, string valueListKey) : this(key)
		{
			this.valueListKey = valueListKey;
		}

		public string Key { get { return this.key; } }
		public UltraGridBand Band { get { return this.band; } }
		public int Index { get { return this.band == null ? -1 : this.band.Columns.IndexOf(this); } }
		public ColumnHeader Header { get { return this.header; } }
		public RowLayoutColumnInfo RowLayoutColumnInfo { get { return this.rowLayoutColumnInfo; } }
		public Appearance CellAppearance { get { return this.cellAppearance ?? (this.cellAppearance = new Appearance()); } set { this.cellAppearance = value; } }
		internal Appearance CellAppearanceIfAny { get { return this.cellAppearance; } }

		public bool Hidden { get { return this.hidden; } set { if (this.hidden != value) { this.hidden = value; this.Changed(); } } }
		public int Width { get { return this.width; } set { if (this.width != value) { this.width = value; this.Changed(); } } }
		public Activation CellActivation = Activation.AllowEdit;
		/// <summary>A control that edits the cells; a drop-down or combo here also gives their display text.</summary>
		public Control EditorControl;
		public bool AutoEdit = true;
		public string Format;
		public ColumnStyle Style = ColumnStyle.Default;
		public Case Case = Case.Unchanged;
		public string NullText;
		public int MaxLength;

		/// <summary>The value list (a drop-down or a value list) that gives the cells their display text.</summary>
		public object ValueList
		{
			get
			{
				if (this.valueList == null && this.valueListKey != null)
					this.valueList = this.FindValueList(this.valueListKey);
				return this.valueList;
			}
			set { this.valueList = value; this.valueListKey = null; }
		}

		private object FindValueList(string name)
		{
			UltraGridBase grid = this.band == null || this.band.Layout == null ? null : this.band.Layout.Grid;
			Control top = grid == null ? null : (Control)grid.FindForm() ?? grid.TopLevelControl ?? grid.Parent;
			if (top == null)
				return null;
			Control[] found = top.Controls.Find(name, true);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>The type of the bound property; string for an unbound column.</summary>
		public Type DataType { get { return this.descriptor != null ? this.descriptor.PropertyType : typeof(string); } }
		public bool IsBound { get { return this.descriptor != null; } }
		/// <summary>Whether the column holds a child list (shown as a child band, not as a cell).</summary>
		public bool IsChaptered { get { return this.descriptor != null && UltraGridBase.IsListType(this.descriptor.PropertyType); } }
		public PropertyDescriptor PropertyDescriptor { get { return this.descriptor; } }

		/// <summary>The first, last, next or previous visible column of the band, relative to this one.</summary>
		public UltraGridColumn GetRelatedVisibleColumn(VisibleRelation relation)
		{
			if (this.band == null)
				return null;
			List<UltraGridColumn> list = this.band.OrderedVisibleColumns;
			if (list.Count == 0)
				return null;
			int index = list.IndexOf(this);
			switch (relation)
			{
				case VisibleRelation.First: return list[0];
				case VisibleRelation.Last: return list[list.Count - 1];
				case VisibleRelation.Next: return index >= 0 && index + 1 < list.Count ? list[index + 1] : null;
				default: return index > 0 ? list[index - 1] : null;
			}
		}

		private void Changed()
		{
			if (this.band != null && this.band.Layout != null)
				this.band.Layout.Changed();
		}

		public override string ToString() { return this.key; }
	}
}
