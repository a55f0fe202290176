// Stand-in for the parts of the suite's grid library (Infragistics.Win.UltraWinGrid) that its designer
// dialog uses: the design information of a grid (design mode, taking a data source's structure
// without its data), presets, the layout's reset, copy and clone, the group-by box and scroll bar look
// settings, the column enumerator, the designer's prompt area element, and the designer that a design
// surface gives the grid. Written from Infragistics.Win.UltraWinGrid.Design's callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid.Design
{
	public partial interface IGridDesignInfo
	{
		/// <summary>Whether the grid acts as at design time (a designer's preview grid is set so).</summary>
		bool DesignMode { get; set; }

		/// <summary>Builds the bands and columns from the structure of a data source's list, without binding to its data.</summary>
		void ExtractDataStructure(object dataSource, string dataMember);
	}
}

namespace Infragistics.Win.UltraWinGrid
{
	using Infragistics.Win.UltraWinGrid.Design;

	/// <summary>The designer (Infragistics.Win.UltraWinGrid.Design's) that a design surface gives the grid.</summary>
	[Designer("Infragistics.Win.UltraWinGrid.Design.UltraGridDesigner, Infragistics.Win.UltraWinGrid.Design")]
	public partial class UltraGrid
	{
	}

	public abstract partial class UltraGridBase : IGridDesignInfo, ISupportPresets
	{
		private bool designMode;
		private bool supportThemes = true;

		/// <summary>Raised when a setting of the grid changes (its data binding or its themes).</summary>
		public event Infragistics.Win.PropertyChangedEventHandler PropertyChanged;

		public bool SupportThemes
		{
			get { return this.supportThemes; }
			set
			{
				if (this.supportThemes == value)
					return;
				this.supportThemes = value;
				this.OnPropertyChanged();
			}
		}

		private void OnPropertyChanged()
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new Infragistics.Win.PropertyChangedEventArgs(null));
		}

		bool IGridDesignInfo.DesignMode
		{
			get { return this.designMode || this.DesignMode; }
			set { this.designMode = value; }
		}

		void IGridDesignInfo.ExtractDataStructure(object dataSource, string dataMember)
		{
			PropertyDescriptorCollection properties = null;
			IList list = dataSource == null ? null : ResolveList(dataSource, dataMember, out properties);
			UltraGridBand root = this.RootBand();
			if (properties != null)
				BindBandColumns(root, properties);
			this.OnInitializeLayout(new InitializeLayoutEventArgs(this.DisplayLayout));
			this.RefreshDisplay();
			this.OnPropertyChanged();
		}

		GridBagLayoutManager IGridDesignInfo.GetHeaderAreaGridBagLayoutManager(UltraGridBand band) { return UltraGrid.CreateBandLayout(band, 20); }
		GridBagLayoutManager IGridDesignInfo.GetCellAreaGridBagLayoutManager(UltraGridBand band) { return UltraGrid.CreateBandLayout(band, 20); }
		GridBagLayoutManager IGridDesignInfo.GetSummaryAreaGridBagLayoutManager(UltraGridBand band) { return UltraGrid.CreateBandLayout(band, 20); }

		/// <summary>Presets are filed under the grid's type name (UltraGrid, UltraCombo, UltraDropDown).</summary>
		string ISupportPresets.GetPresetTargetTypeName() { return this.GetType().Name; }

		/// <summary>A preset holds the display layout's settings.</summary>
		object ISupportPresets.GetPresetSettingsObject() { return this.DisplayLayout; }
	}

	/// <summary>The group-by box above the grid.</summary>
	public class GroupByBox
	{
		private Appearance appearance, bandLabelAppearance, promptAppearance;

		public bool Hidden = true;
		public string Prompt;
		public UIElementBorderStyle BorderStyle = UIElementBorderStyle.Default;

		public Appearance Appearance { get { return this.appearance ?? (this.appearance = new Appearance()); } set { this.appearance = value; } }
		public Appearance BandLabelAppearance { get { return this.bandLabelAppearance ?? (this.bandLabelAppearance = new Appearance()); } set { this.bandLabelAppearance = value; } }
		public Appearance PromptAppearance { get { return this.promptAppearance ?? (this.promptAppearance = new Appearance()); } set { this.promptAppearance = value; } }
	}

	/// <summary>The area that a grid without data structure shows at design time; the designer fills it with its start button.</summary>
	public class DesignerPromptAreaUIElement : UIElement
	{
		public DesignerPromptAreaUIElement(UIElement parent) : base(parent) { }
	}

	/// <summary>Walks the columns of a band.</summary>
	public class ColumnEnumerator : IEnumerator
	{
		private readonly ColumnsCollection columns;
		private int index = -1;

		internal ColumnEnumerator(ColumnsCollection columns) { this.columns = columns; }

		public UltraGridColumn Current { get { return this.columns[this.index]; } }
		object IEnumerator.Current { get { return this.Current; } }
		public bool MoveNext() { return ++this.index < this.columns.Count; }
		public void Reset() { this.index = -1; }
	}

	public partial class ColumnsCollection
	{
		public new ColumnEnumerator GetEnumerator() { return new ColumnEnumerator(this); }
	}

	public partial class UltraGridLayout
	{
		private GroupByBox groupByBox;
		private ScrollBarLook scrollBarLook;

		public GroupByBox GroupByBox { get { return this.groupByBox ?? (this.groupByBox = new GroupByBox()); } }
		public ScrollBarLook ScrollBarLook { get { return this.scrollBarLook ?? (this.scrollBarLook = new ScrollBarLook()); } }

		/// <summary>Sets the layout's settings, and those of its bands and columns, back to the defaults; the bands and columns stay.</summary>
		public void Reset()
		{
			UltraGridLayout defaults = new UltraGridLayout();
			this.CopyFrom(defaults, PropertyCategories.General);
			foreach (UltraGridBand band in this.bands)
			{
				CopySettings(new UltraGridBand(band.Key, band.ParentIndex), band);
				band.Override = null;
				foreach (UltraGridColumn column in band.Columns)
				{
					UltraGridColumn fresh = new UltraGridColumn(column.Key);
					CopySettings(fresh, column);
					CopySettings(fresh.Header, column.Header);
					CopySettings(fresh.RowLayoutColumnInfo, column.RowLayoutColumnInfo);
				}
			}
			this.Changed();
		}

		/// <summary>A layout with this one's key and settings.</summary>
		public object Clone(PropertyCategories categories)
		{
			UltraGridLayout clone = new UltraGridLayout(this.Key);
			clone.CopyFrom(this, categories);
			return clone;
		}

		/// <summary>
		/// Takes <paramref name="source"/>'s settings: with General its own, override, add-new box, group-by box
		/// and appearance; with Bands its bands' and columns' (bands and unbound columns it lacks are added).
		/// </summary>
		public void CopyFrom(UltraGridLayout source, PropertyCategories categories)
		{
			if ((categories & PropertyCategories.General) != 0)
			{
				CopySettings(source, this);
				this.overrideObj = CopyOf(source.overrideObj);
				this.addNewBox = CopyOf(source.addNewBox);
				this.addNewBox.layout = this;
				this.groupByBox = source.groupByBox == null ? null : CopyOf(source.groupByBox);
			}
			if ((categories & PropertyCategories.Bands) != 0)
				foreach (UltraGridBand sourceBand in source.bands)
				{
					UltraGridBand band = null;
					foreach (UltraGridBand candidate in this.bands)
						if (candidate.Key == sourceBand.Key && candidate.ParentIndex == sourceBand.ParentIndex)
							band = candidate;
					if (band == null)
						this.bands.Add(band = new UltraGridBand(sourceBand.Key, sourceBand.ParentIndex));
					CopySettings(sourceBand, band);
					band.Override = sourceBand.HasOverride ? CopyOf(sourceBand.Override) : null;
					CopySettings(sourceBand.CardSettings, band.CardSettings);
					foreach (UltraGridColumn sourceColumn in sourceBand.Columns)
					{
						if (!band.Columns.Exists(sourceColumn.Key))
							band.Columns.Add(sourceColumn.Key);
						UltraGridColumn column = band.Columns[sourceColumn.Key];
						CopySettings(sourceColumn, column);
						CopySettings(sourceColumn.Header, column.Header);
						CopySettings(sourceColumn.RowLayoutColumnInfo, column.RowLayoutColumnInfo);
					}
				}
			this.Changed();
		}

		private static T CopyOf<T>(T source) where T : class, new()
		{
			T copy = new T();
			CopySettings(source, copy);
			return copy;
		}

		/// <summary>Copies the public value, text and appearance settings (fields and read/write properties) of <paramref name="source"/> to <paramref name="target"/>; appearances are copied, not shared.</summary>
		private static void CopySettings(object source, object target)
		{
			foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (!field.IsInitOnly && field.Name != "Key" && (field.FieldType.IsValueType || field.FieldType == typeof(string)))
					field.SetValue(target, field.GetValue(source));
			foreach (PropertyInfo property in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0 || property.Name == "Key")
					continue;
				if (property.PropertyType.IsValueType || property.PropertyType == typeof(string))
					property.SetValue(target, property.GetValue(source, null), null);
				else if (property.PropertyType == typeof(Appearance))
					property.SetValue(target, ((Appearance)property.GetValue(source, null)).Clone(), null);
			}
		}
	}
}
