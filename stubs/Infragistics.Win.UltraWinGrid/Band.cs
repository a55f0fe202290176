// Stand-in for the bands, columns and headers of the suite's grid library (Infragistics.Win.UltraWinGrid).
// A band stands for one list level of the data source; its columns for the list items' properties
// (bound) or for columns a designer added (unbound). Written from the callers in EltaRia.WindowsUI, Infragistics.Win.UltraWinGrid.ExcelExport and Infragistics.Win.UltraWinGrid.Design.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Card-view settings of a band.</summary>
	public class UltraGridCardSettings
	{
		public bool AutoFit;
		public string CaptionField;
		public CardScrollbars CardScrollbars = CardScrollbars.Default;
		public int LabelWidth;
		public CardStyle Style = CardStyle.StandardLabels;
		public int Width;
	}

	/// <summary>One list level of the grid's data: its columns, header and settings.</summary>
	public class UltraGridBand
	{
		private readonly string key;
		private readonly int parentIndex;
		private readonly ColumnsCollection columns;
		private readonly BandHeader header;
		private UltraGridOverride overrideObj;
		private UltraGridCardSettings cardSettings;
		internal UltraGridLayout layout;
		internal PropertyDescriptor parentColumnDescriptor;
		/// <summary>The column that a header click sorted the band's rows by, and in which order.</summary>
		internal UltraGridColumn sortColumn;
		internal bool sortDescending;

		public UltraGridBand(string key, int parentIndex)
		{
			this.key = key;
			this.parentIndex = parentIndex;
			this.columns = new ColumnsCollection(this);
			this.header = new BandHeader(this);
		}

		public UltraGridBand(bool initialize) : this(string.Empty, -1) { }

		public string Key { get { return this.key; } }
		public ColumnsCollection Columns { get { return this.columns; } }
		public BandHeader Header { get { return this.header; } }
		public UltraGridLayout Layout { get { return this.layout; } }
		public int Index { get { return this.layout == null ? -1 : this.layout.Bands.IndexOf(this); } }
		public UltraGridBand ParentBand
		{
			get { return this.parentIndex < 0 || this.layout == null || this.parentIndex >= this.layout.Bands.Count ? null : this.layout.Bands[this.parentIndex]; }
		}
		internal int ParentIndex { get { return this.parentIndex; } }

		public string AddButtonCaption;
		public bool CardView;
		public bool Hidden;
		public bool UseRowLayout;
		public bool HeaderVisible;
		public bool ColHeadersVisible = true;
		public int Indentation = -1;
		public RowLayoutLabelStyle RowLayoutLabelStyle = RowLayoutLabelStyle.Separate;
		public string SummaryFooterCaption;

		public bool HiddenResolved { get { return this.Hidden || (this.ParentBand != null && this.ParentBand.HiddenResolved); } }
		public UltraGridCardSettings CardSettings { get { return this.cardSettings ?? (this.cardSettings = new UltraGridCardSettings()); } }
		public UltraGridOverride Override { get { return this.overrideObj ?? (this.overrideObj = new UltraGridOverride()); } set { this.overrideObj = value; } }
		internal bool HasOverride { get { return this.overrideObj != null; } }

		/// <summary>Ends the edit in progress, adds an item to the grid's list and activates its row, as the add-new box does.</summary>
		public UltraGridRow AddNew()
		{
			UltraGridBase grid = this.layout == null ? null : this.layout.Grid;
			if (grid == null)
				return null;
			grid.UpdateData();
			return grid.AddNew();
		}

		/// <summary>A setting of this band's override, or the layout's where the band leaves it at <paramref name="unset"/>.</summary>
		internal T Resolve<T>(Func<UltraGridOverride, T> get, T unset)
		{
			T value = this.overrideObj != null ? get(this.overrideObj) : unset;
			if (object.Equals(value, unset) && this.layout != null)
				value = get(this.layout.Override);
			return value;
		}

		/// <summary>The visible columns (child lists aside) in display order: by row-layout origin when the band uses one, else by visible position.</summary>
		internal List<UltraGridColumn> OrderedVisibleColumns
		{
			get
			{
				List<UltraGridColumn> list = new List<UltraGridColumn>();
				foreach (UltraGridColumn column in this.columns)
					if (!column.Hidden && !column.IsChaptered)
						list.Add(column);
				Comparison<UltraGridColumn> order = this.UseRowLayout
					? (Comparison<UltraGridColumn>)((a, b) => a.RowLayoutColumnInfo.OriginYResolved != b.RowLayoutColumnInfo.OriginYResolved
						? a.RowLayoutColumnInfo.OriginYResolved.CompareTo(b.RowLayoutColumnInfo.OriginYResolved)
						: a.RowLayoutColumnInfo.OriginXResolved.CompareTo(b.RowLayoutColumnInfo.OriginXResolved))
					: (a, b) => a.Header.VisiblePosition != b.Header.VisiblePosition
						? a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition) : a.Index.CompareTo(b.Index);
				StableSort(list, order);
				return list;
			}
		}

		private static void StableSort(List<UltraGridColumn> list, Comparison<UltraGridColumn> order)
		{
			for (int i = 1; i < list.Count; i++)
				for (int j = i; j > 0 && order(list[j - 1], list[j]) > 0; j--)
				{
					UltraGridColumn t = list[j]; list[j] = list[j - 1]; list[j - 1] = t;
				}
		}

		/// <summary>The first visible column of the band, or null when all are hidden.</summary>
		public UltraGridColumn GetFirstVisibleCol(ColScrollRegion csr, bool includeNonActivable)
		{
			List<UltraGridColumn> list = this.OrderedVisibleColumns;
			return list.Count == 0 ? null : list[0];
		}

		public override string ToString() { return this.key; }
	}

	/// <summary>The columns of a band.</summary>
	public partial class ColumnsCollection : GridKeyedCollection
	{
		private readonly UltraGridBand band;
		internal ColumnsCollection(UltraGridBand band) { this.band = band; }

		protected override string KeyOf(object item) { return ((UltraGridColumn)item).Key; }

		public UltraGridColumn this[int index] { get { return (UltraGridColumn)this.List[index]; } }
		public UltraGridColumn this[string key] { get { return (UltraGridColumn)this.ItemByKey(key); } }
		public UltraGridBand Band { get { return this.band; } }

		public UltraGridColumn Add(string key)
		{
			UltraGridColumn column = new UltraGridColumn(key);
			this.Add(column);
			return column;
		}

		public UltraGridColumn Add(string key, string caption)
		{
			UltraGridColumn column = this.Add(key);
			column.Header.Caption = caption;
			return column;
		}

		internal void Add(UltraGridColumn column)
		{
			column.band = this.band;
			this.List.Add(column);
		}

		public void AddRange(object[] columns)
		{
			foreach (UltraGridColumn column in columns)
				this.Add(column);
		}

		public void Remove(UltraGridColumn column) { this.List.Remove(column); }
	}

	/// <summary>The base of band and column headers.</summary>
	public abstract class HeaderBase
	{
		private Appearance appearance;
		private string caption;

		public int VisiblePosition;
		public ColScrollRegion ExclusiveColScrollRegion;

		public Appearance Appearance { get { return this.appearance ?? (this.appearance = new Appearance()); } set { this.appearance = value; } }
		public string Caption { get { return this.caption ?? this.DefaultCaption; } set { this.caption = value; } }
		protected abstract string DefaultCaption { get; }
		public abstract UltraGridBand Band { get; }

		/// <summary>Merges the header's appearance, then the band's and the layout's header appearance.</summary>
		public void ResolveAppearance(ref AppearanceData appData, AppearancePropFlags flags)
		{
			UltraGridOverride.Merge(this.appearance, ref appData, ref flags);
			UltraGridBand band = this.Band;
			if (band != null && band.HasOverride)
				UltraGridOverride.Merge(band.Override.HeaderAppearance, ref appData, ref flags);
			if (band != null && band.Layout != null)
				UltraGridOverride.Merge(band.Layout.Override.HeaderAppearance, ref appData, ref flags);
		}
	}

	/// <summary>The header of a column.</summary>
	public class ColumnHeader : HeaderBase
	{
		private readonly UltraGridColumn column;
		internal ColumnHeader(UltraGridColumn column) { this.column = column; }
		public UltraGridColumn Column { get { return this.column; } }
		public override UltraGridBand Band { get { return this.column.Band; } }
		protected override string DefaultCaption { get { return this.column.Key; } }
	}

	/// <summary>The header of a band.</summary>
	public class BandHeader : HeaderBase
	{
		private readonly UltraGridBand band;
		internal BandHeader(UltraGridBand band) { this.band = band; }
		public override UltraGridBand Band { get { return this.band; } }
		protected override string DefaultCaption { get { return this.band.Key; } }
	}

	/// <summary>Where a column lies in its band's row layout, in logical cells.</summary>
	public class RowLayoutColumnInfo
	{
		private readonly UltraGridColumn column;
		internal RowLayoutColumnInfo(UltraGridColumn column) { this.column = column; }

		public int OriginX = -1, OriginY = -1, SpanX, SpanY;
		public int LabelSpan = 1;
		public LabelPosition LabelPosition = LabelPosition.Default;
		public Size PreferredCellSize, PreferredLabelSize, MinimumCellSize, MinimumLabelSize;

		public int SpanXResolved { get { return this.SpanX > 0 ? this.SpanX : 2; } }
		public int SpanYResolved { get { return this.SpanY > 0 ? this.SpanY : 2; } }
		public int OriginYResolved { get { return this.OriginY >= 0 ? this.OriginY : 0; } }

		/// <summary>The set origin, or the cell right after the column before it (by visible position).</summary>
		public int OriginXResolved
		{
			get
			{
				if (this.OriginX >= 0 || this.column.Band == null)
					return Math.Max(0, this.OriginX);
				int x = 0;
				foreach (UltraGridColumn other in this.column.Band.Columns)
					if (other != this.column && !other.Hidden && other.Header.VisiblePosition < this.column.Header.VisiblePosition)
						x = Math.Max(x, (other.RowLayoutColumnInfo.OriginX >= 0 ? other.RowLayoutColumnInfo.OriginX : 0) + other.RowLayoutColumnInfo.SpanXResolved);
				return x;
			}
		}

		public LabelPosition LabelPositionResolved
		{
			get { return this.LabelPosition == LabelPosition.Default ? LabelPosition.Top : this.LabelPosition; }
		}
	}
}
