// Stand-in for the layout objects of the suite's grid library (Infragistics.Win.UltraWinGrid): the
// layout with its bands, overrides and add-new box, the bands with their columns and headers, and the
// row-layout and card settings that the program's designers set. Written from the callers in the
// program's forms, the Excel exporter and the grid designer.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Keyed list of grid sub-objects; the base of bands, columns and layouts collections.</summary>
	public abstract class GridKeyedCollection : CollectionBase
	{
		protected object ItemByKey(string key)
		{
			foreach (object item in this.List)
				if (string.Equals(KeyOf(item), key, StringComparison.OrdinalIgnoreCase))
					return item;
			throw new ArgumentException("Key not found: " + key, "key");
		}

		protected abstract string KeyOf(object item);

		public int IndexOf(object item) { return this.List.IndexOf(item); }

		public bool Exists(string key)
		{
			foreach (object item in this.List)
				if (string.Equals(KeyOf(item), key, StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}
	}

	/// <summary>The settings shared by the bands of a layout (or overridden by one band).</summary>
	public class UltraGridOverride
	{
		private Appearance activeRowAppearance, cardAreaAppearance, cardCaptionAppearance, cellAppearance, headerAppearance,
			rowAppearance, rowSelectorAppearance, selectedRowAppearance, expandedNodeAppearance, nodeAppearance, summaryFooterAppearance;

		public AllowAddNew AllowAddNew = AllowAddNew.Default;
		public AllowColMoving AllowColMoving = AllowColMoving.Default;
		public AllowColSwapping AllowColSwapping = AllowColSwapping.Default;
		public DefaultableBoolean AllowDelete = DefaultableBoolean.Default;
		public DefaultableBoolean AllowRowFiltering = DefaultableBoolean.Default;
		public DefaultableBoolean AllowUpdate = DefaultableBoolean.Default;
		public UIElementBorderStyle BorderStyleCell = UIElementBorderStyle.Default;
		public UIElementBorderStyle BorderStyleRow = UIElementBorderStyle.Default;
		public CellClickAction CellClickAction = CellClickAction.Default;
		public ColumnAutoSizeMode ColumnAutoSizeMode = ColumnAutoSizeMode.Default;
		public HeaderClickAction HeaderClickAction = HeaderClickAction.Default;
		public RowFilterAction RowFilterAction = RowFilterAction.Default;
		public DefaultableBoolean RowSelectors = DefaultableBoolean.Default;
		public RowSizing RowSizing = RowSizing.Default;
		public SelectType SelectTypeCell = SelectType.Default;
		public SelectType SelectTypeCol = SelectType.Default;
		public SelectType SelectTypeRow = SelectType.Default;
		public int DefaultRowHeight = -1;
		public string SummaryFooterCaption;
		public DefaultableBoolean SummaryFooterCaptionVisible = DefaultableBoolean.Default;

		private static Appearance Get(ref Appearance field) { return field ?? (field = new Appearance()); }

		public Appearance ActiveRowAppearance { get { return Get(ref activeRowAppearance); } set { activeRowAppearance = value; } }
		public Appearance CardAreaAppearance { get { return Get(ref cardAreaAppearance); } set { cardAreaAppearance = value; } }
		public Appearance CardCaptionAppearance { get { return Get(ref cardCaptionAppearance); } set { cardCaptionAppearance = value; } }
		public Appearance CellAppearance { get { return Get(ref cellAppearance); } set { cellAppearance = value; } }
		public Appearance HeaderAppearance { get { return Get(ref headerAppearance); } set { headerAppearance = value; } }
		public Appearance RowAppearance { get { return Get(ref rowAppearance); } set { rowAppearance = value; } }
		public Appearance RowSelectorAppearance { get { return Get(ref rowSelectorAppearance); } set { rowSelectorAppearance = value; } }
		public Appearance SelectedRowAppearance { get { return Get(ref selectedRowAppearance); } set { selectedRowAppearance = value; } }
		public Appearance SummaryFooterAppearance { get { return Get(ref summaryFooterAppearance); } set { summaryFooterAppearance = value; } }
		public Appearance ExpandedNodeAppearance { get { return Get(ref expandedNodeAppearance); } set { expandedNodeAppearance = value; } }
		public Appearance NodeAppearance { get { return Get(ref nodeAppearance); } set { nodeAppearance = value; } }

		internal static void Merge(Appearance appearance, ref AppearanceData data, ref AppearancePropFlags flags)
		{
			if (appearance != null)
				appearance.MergeData(ref data, ref flags);
		}
	}

	/// <summary>The add-new box under the grid: its button adds a row to the first band.</summary>
	public class AddNewBox
	{
		private bool hidden = true;
		internal UltraGridLayout layout;

		public UIElementBorderStyle BorderStyle = UIElementBorderStyle.Default;
		public Color ButtonConnectorColor = Color.Empty;
		public UIElementButtonStyle ButtonStyle = UIElementButtonStyle.Default;
		public string Prompt;

		/// <summary>Whether the box is hidden; the grid shows or hides it at once.</summary>
		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				this.hidden = value;
				if (this.layout != null)
					this.layout.Changed();
			}
		}
	}

	/// <summary>A column scroll region; the grid here has a single one.</summary>
	public class ColScrollRegion { }

	/// <summary>The layout of a grid: bands, overrides and appearance; a grid's DisplayLayout or a saved one.</summary>
	public partial class UltraGridLayout
	{
		private readonly BandsCollection bands;
		private UltraGridOverride overrideObj = new UltraGridOverride();
		private AddNewBox addNewBox = new AddNewBox();
		private Appearance appearance;
		internal UltraGridBase grid;
		internal UltraGridUIElement uiElement;

		public UltraGridLayout()
		{
			this.bands = new BandsCollection(this);
			this.addNewBox.layout = this;
		}

		public UltraGridLayout(string key) : this() { this.Key = key; }

		public string Key;
		public bool AutoFitColumns;
		public ScrollBounds ScrollBounds = ScrollBounds.ScrollToLastItem;
		public ScrollStyle ScrollStyle = ScrollStyle.Default;
		public ViewStyle ViewStyle = ViewStyle.MultiBand;
		public ViewStyleBand ViewStyleBand = ViewStyleBand.Vertical;
		public int MaxColScrollRegions, MaxRowScrollRegions;

		public BandsCollection Bands { get { return this.bands; } }
		/// <summary>The bands that a designer adds before the grid is bound.</summary>
		public BandsCollection BandsSerializer { get { return this.bands; } }
		public UltraGridOverride Override { get { return this.overrideObj; } set { this.overrideObj = value ?? new UltraGridOverride(); } }
		public AddNewBox AddNewBox { get { return this.addNewBox; } }
		public Appearance Appearance { get { return this.appearance ?? (this.appearance = new Appearance()); } set { this.appearance = value; } }
		public UltraGridBase Grid { get { return this.grid; } }

		/// <summary>The grid's element: hit-tests its displayed rows.</summary>
		public UltraGridUIElement UIElement
		{
			get { return this.uiElement ?? (this.uiElement = new UltraGridUIElement(this)); }
		}

		/// <summary>Writes the bands' column settings (visible position, width, hidden, caption) to the stream.</summary>
		public void Save(Stream stream, PropertyCategories categories)
		{
			StreamWriter writer = new StreamWriter(stream);
			foreach (UltraGridBand band in this.bands)
				foreach (UltraGridColumn column in band.Columns)
					writer.WriteLine(string.Join("\t", new string[] { band.Key, column.Key,
						column.Header.VisiblePosition.ToString(), column.Width.ToString(), column.Hidden.ToString(), column.Header.Caption ?? "" }));
			writer.Flush();
		}

		public void Save(Stream stream) { this.Save(stream, PropertyCategories.All); }

		/// <summary>Reads back what Save wrote; settings of bands or columns that no longer exist are ignored.</summary>
		public void Load(Stream stream)
		{
			StreamReader reader = new StreamReader(stream);
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				string[] parts = line.Split('\t');
				if (parts.Length < 6 || !this.bands.Exists(parts[0]) || !this.bands[parts[0]].Columns.Exists(parts[1]))
					continue;
				UltraGridColumn column = this.bands[parts[0]].Columns[parts[1]];
				column.Header.VisiblePosition = int.Parse(parts[2]);
				column.Width = int.Parse(parts[3]);
				column.Hidden = bool.Parse(parts[4]);
				column.Header.Caption = parts[5].Length > 0 ? parts[5] : null;
			}
			if (this.grid != null)
				this.grid.RefreshDisplay();
		}

		public void Load(Stream stream, PropertyCategories categories) { this.Load(stream); }

		internal void Changed()
		{
			if (this.grid != null)
				this.grid.RefreshDisplay();
		}
	}

	/// <summary>The bands of a layout.</summary>
	public class BandsCollection : GridKeyedCollection
	{
		private readonly UltraGridLayout layout;
		internal BandsCollection(UltraGridLayout layout) { this.layout = layout; }

		protected override string KeyOf(object item) { return ((UltraGridBand)item).Key; }

		public UltraGridBand this[int index] { get { this.EnsureBound(); return (UltraGridBand)this.List[index]; } }
		public UltraGridBand this[string key] { get { this.EnsureBound(); return (UltraGridBand)this.ItemByKey(key); } }

		/// <summary>Asking for a band of a grid's layout binds the grid first, so its bands exist.</summary>
		private void EnsureBound()
		{
			if (this.layout.grid != null)
				this.layout.grid.EnsureBound();
		}
		public UltraGridLayout Layout { get { return this.layout; } }

		public int Add(UltraGridBand band)
		{
			band.layout = this.layout;
			return this.List.Add(band);
		}

		public void AddRange(UltraGridBand[] bands) { foreach (UltraGridBand band in bands) this.Add(band); }
	}
}
