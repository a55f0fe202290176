// Stand-in for the grid controls of the suite's grid library (Infragistics.Win.UltraWinGrid): the grid
// binds to its DataSource (a BindingSource, a business list, a DataTable, an UltraDataSource or any list),
// builds its bands, columns and rows from it, shows the first band's rows in a WinForms DataGridView, and
// raises the events the program's forms handle. Written from the callers in EltaRia.WindowsUI, Infragistics.Win.UltraWinGrid.ExcelExport and Infragistics.Win.UltraWinGrid.Design.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The layouts kept with a grid.</summary>
	public class LayoutsCollection : GridKeyedCollection
	{
		protected override string KeyOf(object item) { return ((UltraGridLayout)item).Key; }
		public UltraGridLayout this[int index] { get { return (UltraGridLayout)this.List[index]; } }
		public UltraGridLayout this[string key] { get { return (UltraGridLayout)this.ItemByKey(key); } }
		public int Add(UltraGridLayout layout) { return this.List.Add(layout); }
	}

	/// <summary>The base of the grid, the drop-down and the combo: data binding, bands and rows.</summary>
	public abstract partial class UltraGridBase : Control, ISupportInitialize
	{
		private readonly UltraGridLayout layout = new UltraGridLayout();
		private readonly LayoutsCollection layouts = new LayoutsCollection();
		private readonly Selected selected;
		private object dataSource;
		private string dataMember = string.Empty;
		private IBindingList boundList;
		private RowsCollection rows;
		private UltraGridRow activeRow;
		private bool initializing, bindingDirty, binding;

		protected UltraGridBase()
		{
			this.layout.grid = this;
			this.selected = new Selected(this);
		}

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;
		public event AfterSelectChangeEventHandler AfterSelectChange;
		public event EventHandler AfterRowActivate;
		public event CellEventHandler AfterCellUpdate;

		public UltraGridLayout DisplayLayout { get { return this.layout; } }
		public LayoutsCollection Layouts { get { return this.layouts; } }
		public Selected Selected { get { this.EnsureBound(); return this.selected; } }

		public object DataSource
		{
			get { return this.dataSource; }
			set { this.SetDataBinding(value, this.dataMember); }
		}

		public string DataMember
		{
			get { return this.dataMember; }
			set { this.SetDataBinding(this.dataSource, value); }
		}

		public void SetDataBinding(object dataSource, string dataMember)
		{
			this.dataSource = dataSource;
			this.dataMember = dataMember ?? string.Empty;
			this.bindingDirty = true;
			if (!this.initializing && this.IsHandleCreated)
				this.EnsureBound();
		}

		/// <summary>The rows of the first band.</summary>
		public RowsCollection Rows
		{
			get
			{
				this.EnsureBound();
				return this.rows ?? (this.rows = new RowsCollection(this.RootBand(), null, null));
			}
		}

		public UltraGridRow ActiveRow
		{
			get { this.EnsureBound(); return this.activeRow; }
			set
			{
				if (this.activeRow == value)
					return;
				this.activeRow = value;
				this.ShowActiveRow();
				if (this.AfterRowActivate != null)
					this.AfterRowActivate(this, EventArgs.Empty);
			}
		}

		void ISupportInitialize.BeginInit() { this.initializing = true; }

		/// <summary>Whether a designer is still setting the grid up (its bands may not all be added yet).</summary>
		protected bool IsInitializing { get { return this.initializing; } }

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			this.EnsureBound();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			this.EnsureBound();
		}

		/// <summary>Binds to the data source if it changed since the last binding.</summary>
		internal void EnsureBound()
		{
			if (this.bindingDirty && !this.binding && !this.initializing)
				this.Bind(true);
		}

		internal static bool IsListType(Type type)
		{
			return type != typeof(string) && type != typeof(byte[])
				&& (typeof(IList).IsAssignableFrom(type) || typeof(IListSource).IsAssignableFrom(type) || typeof(IBindingList).IsAssignableFrom(type));
		}

		/// <summary>The list that a data source and member stand for (a list source's list, or a list property of it).</summary>
		internal static IList ResolveList(object source, string member)
		{
			PropertyDescriptorCollection itemProperties;
			return ResolveList(source, member, out itemProperties);
		}

		/// <summary>The list and its items' properties (for a list property of a typed list, as that list gives them).</summary>
		internal static IList ResolveList(object source, string member, out PropertyDescriptorCollection itemProperties)
		{
			itemProperties = null;
			object list = source is IListSource ? ((IListSource)source).GetList() : source;
			bool listOfLists = source is IListSource && ((IListSource)source).ContainsListCollection;
			if ((listOfLists || !string.IsNullOrEmpty(member)) && list is ITypedList)
			{
				// A list of lists without a member stands for its first list (an UltraDataSource for its first band's rows).
				PropertyDescriptorCollection lists = ((ITypedList)list).GetItemProperties(null);
				PropertyDescriptor property = string.IsNullOrEmpty(member) ? (lists.Count > 0 ? lists[0] : null) : lists.Find(member, true);
				IList outer = list as IList;
				if (property != null && outer != null && outer.Count > 0)
				{
					itemProperties = Browsable(((ITypedList)list).GetItemProperties(new PropertyDescriptor[] { property }));
					list = property.GetValue(outer[0]);
				}
				if (list is IListSource)
					list = ((IListSource)list).GetList();
			}
			if (itemProperties == null)
				itemProperties = ItemProperties(list as IList, null);
			return list as IList;
		}

		/// <summary>The type of a list's items: its typed indexer's type, else its first item's.</summary>
		private static Type ItemType(IList list, Type listType)
		{
			Type type = listType ?? (list == null ? null : list.GetType());
			if (type != null)
				foreach (System.Reflection.PropertyInfo indexer in type.GetProperties())
					if (indexer.Name == "Item" && indexer.GetIndexParameters().Length == 1
						&& indexer.GetIndexParameters()[0].ParameterType == typeof(int) && indexer.PropertyType != typeof(object))
						return indexer.PropertyType;
			return list != null && list.Count > 0 && list[0] != null ? list[0].GetType() : null;
		}

		/// <summary>The browsable properties of a list's items (a typed list gives its own).</summary>
		internal static PropertyDescriptorCollection ItemProperties(IList list, Type listType)
		{
			// Mono's BindingSource whose data source is a list type answers with that list's own properties.
			BindingSource bindingSource = list as BindingSource;
			if (bindingSource != null && bindingSource.DataSource is Type && IsListType((Type)bindingSource.DataSource))
				listType = (Type)bindingSource.DataSource;
			else if (list is ITypedList)
				return Browsable(((ITypedList)list).GetItemProperties(null));
			Type itemType = ItemType(list, listType);
			return itemType == null ? PropertyDescriptorCollection.Empty : Browsable(TypeDescriptor.GetProperties(itemType));
		}

		/// <summary>The properties that are not marked [Browsable(false)] (an item's state flags are not columns).</summary>
		private static PropertyDescriptorCollection Browsable(PropertyDescriptorCollection properties)
		{
			List<PropertyDescriptor> browsable = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor property in properties)
				if (property.IsBrowsable)
					browsable.Add(property);
			return browsable.Count == properties.Count ? properties : new PropertyDescriptorCollection(browsable.ToArray());
		}

		private static string ListName(IList list)
		{
			if (list is ITypedList)
				return ((ITypedList)list).GetListName(null);
			Type itemType = ItemType(list, null);
			return itemType == null ? "Band 0" : itemType.Name;
		}

		private UltraGridBand RootBand()
		{
			foreach (UltraGridBand band in this.layout.Bands)
				if (band.ParentIndex < 0)
					return band;
			UltraGridBand root = new UltraGridBand(this.dataSource == null ? "Band 0" : ListName(ResolveList(this.dataSource, this.dataMember)), -1);
			this.layout.Bands.Add(root);
			return root;
		}

		private void Bind(bool schemaChanged)
		{
			this.binding = true;
			try
			{
				this.bindingDirty = false;
				if (this.boundList != null)
					this.boundList.ListChanged -= this.OnListChanged;
				object source = this.dataSource;
				IList list = null;
				PropertyDescriptorCollection properties = null;
				if (source != null)
				{
					list = ResolveList(source, this.dataMember, out properties);
				}
				this.boundList = list as IBindingList;
				if (this.boundList != null)
					this.boundList.ListChanged += this.OnListChanged;

				UltraGridBand root = this.RootBand();
				if (source != null)
					BindBandColumns(root, properties);
				this.BuildRows(list);
			}
			finally
			{
				this.binding = false;
			}
			if (schemaChanged)
				this.OnInitializeLayout(new InitializeLayoutEventArgs(this.layout));
			this.RefreshDisplay();
		}

		/// <summary>Binds a band's columns to the item properties of <paramref name="list"/> (when the band has none yet).</summary>
		internal static void BindBandColumns(UltraGridBand band, IList list)
		{
			if (list == null)
				return;
			foreach (UltraGridColumn column in band.Columns)
				if (column.IsBound)
					return;
			BindBandColumns(band, ItemProperties(list, null));
		}

		/// <summary>
		/// Matches the band's columns to the properties by key, adds a column for each property that has none,
		/// and a child band for each property that holds a list.
		/// </summary>
		internal static void BindBandColumns(UltraGridBand band, PropertyDescriptorCollection properties)
		{
			int nextPosition = 0;
			foreach (UltraGridColumn column in band.Columns)
			{
				nextPosition = Math.Max(nextPosition, column.Header.VisiblePosition + 1);
				// A column bound to a property the new items lack (an earlier schema's) is bound no more; a
				// source with no items' properties yet (a binding source between two lists) changes none.
				if (column.descriptor != null && properties.Count > 0 && properties.Find(column.Key, false) == null)
				{
					column.descriptor = null;
					column.Hidden = true;
				}
			}
			foreach (PropertyDescriptor property in properties)
			{
				UltraGridColumn column;
				if (band.Columns.Exists(property.Name))
					column = band.Columns[property.Name];
				else
				{
					column = new UltraGridColumn(property.Name);
					column.Header.VisiblePosition = nextPosition++;
					band.Columns.Add(column);
				}
				column.descriptor = property;
				if (IsListType(property.PropertyType) && band.Layout != null && !HasAncestorBand(band, property.Name))
				{
					UltraGridBand child = null;
					foreach (UltraGridBand candidate in band.Layout.Bands)
						if (candidate.ParentBand == band && candidate.Key == property.Name)
							child = candidate;
					if (child == null)
					{
						child = new UltraGridBand(property.Name, band.Index);
						band.Layout.Bands.Add(child);
					}
					child.parentColumnDescriptor = property;
					if (typeof(IList).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(IList))
						BindBandColumns(child, ItemProperties(null, property.PropertyType));
				}
			}
		}

		/// <summary>Whether the band or one of its parents stands for a list of this name (a list that holds itself).</summary>
		private static bool HasAncestorBand(UltraGridBand band, string key)
		{
			for (; band != null; band = band.ParentBand)
				if (band.Key == key)
					return true;
			return false;
		}

		private void BuildRows(IList list)
		{
			List<object> selectedItems = new List<object>();
			foreach (UltraGridRow row in this.selected.Rows)
				selectedItems.Add(row.ListObject);
			object activeItem = this.activeRow == null ? null : this.activeRow.ListObject;

			this.rows = new RowsCollection(this.RootBand(), null, list);
			List<UltraGridRow> selection = new List<UltraGridRow>();
			foreach (object item in selectedItems)
			{
				UltraGridRow row = this.rows.RowForListObject(item);
				if (row != null)
					selection.Add(row);
			}
			this.selected.Rows.Set(selection);
			this.activeRow = activeItem == null ? null : this.rows.RowForListObject(activeItem);
			foreach (UltraGridRow row in this.rows)
				this.OnInitializeRow(new InitializeRowEventArgs(row, false));
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (this.binding)
				return;
			if (e.ListChangedType == ListChangedType.ItemChanged && this.rows != null && this.rows.RowForListIndex(e.NewIndex) != null)
			{
				this.OnInitializeRow(new InitializeRowEventArgs(this.rows.RowForListIndex(e.NewIndex), true));
				this.RefreshDisplay();
				return;
			}
			this.Bind(e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.Reset);
		}

		protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e)
		{
			if (this.InitializeLayout != null)
				this.InitializeLayout(this, e);
		}

		protected virtual void OnInitializeRow(InitializeRowEventArgs e)
		{
			if (this.InitializeRow != null)
				this.InitializeRow(this, e);
		}

		protected virtual void OnAfterSelectChange(AfterSelectChangeEventArgs e)
		{
			if (this.AfterSelectChange != null)
				this.AfterSelectChange(this, e);
		}

		internal void OnCellValueChanged(UltraGridCell cell)
		{
			if (this.AfterCellUpdate != null)
				this.AfterCellUpdate(this, new CellEventArgs(cell));
			this.RefreshDisplay();
		}

		/// <summary>Selection changed through the rows' Selected or the selected rows collection.</summary>
		internal void OnSelectionChangedByCode()
		{
			this.ShowSelection();
			this.OnAfterSelectChange(new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
		}

		/// <summary>Selection changed by the user in the display: the given top-level rows are now selected.</summary>
		protected void SetSelectionFromDisplay(List<UltraGridRow> selection)
		{
			this.selected.Rows.Set(selection);
			this.OnAfterSelectChange(new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
		}

		protected void SetActiveRowFromDisplay(UltraGridRow row)
		{
			if (this.activeRow == row)
				return;
			this.activeRow = row;
			if (this.AfterRowActivate != null)
				this.AfterRowActivate(this, EventArgs.Empty);
		}

		/// <summary>Sorts the rows of a column's band by it: ascending, or the other way when they already are.</summary>
		internal void SortBy(UltraGridColumn column)
		{
			UltraGridBand band = column.Band;
			band.sortDescending = band.sortColumn == column && !band.sortDescending;
			band.sortColumn = column;
			this.Rows.Sort();
		}

		/// <summary>Adds an item to the first band's list, as the add-new box's button does, and activates its row.</summary>
		internal UltraGridRow AddNew()
		{
			this.EnsureBound();
			if (this.boundList == null || !this.boundList.AllowNew)
				return null;
			object item = this.boundList.AddNew();
			UltraGridRow row = this.Rows.RowForListObject(item);
			if (row != null)
				this.ActiveRow = row;
			return row;
		}

		/// <summary>Shows the bands, columns and rows again.</summary>
		internal protected virtual void RefreshDisplay() { }
		protected virtual void ShowSelection() { }
		protected virtual void ShowActiveRow() { }

		/// <summary>Ends any edit in progress and commits it to the data source.</summary>
		public virtual void UpdateData() { }

		/// <summary>Walks the rows (each followed by its descendants) for an exporter.</summary>
		public void Export(IUltraGridExporter exporter)
		{
			this.EnsureBound();
			exporter.BeginExport(this.layout, this.Rows);
			bool completed = ExportRows(exporter, this.Rows);
			exporter.EndExport(!completed);
		}

		private static bool ExportRows(IUltraGridExporter exporter, RowsCollection rows)
		{
			foreach (UltraGridRow row in rows)
			{
				ProcessRowParams processRowParams = new ProcessRowParams();
				exporter.ProcessRow(row, processRowParams);
				if (processRowParams.TerminateExport)
					return false;
				if (!processRowParams.SkipDescendants && row.ChildBands != null)
					foreach (UltraGridChildBand child in row.ChildBands)
						if (!child.Band.HiddenResolved && !ExportRows(exporter, child.Rows))
							return false;
				if (processRowParams.SkipSiblings)
					break;
			}
			return true;
		}

		/// <summary>The text shown for a value of a column: its value list's text, or the value in the column's format.</summary>
		internal static string FormatValue(UltraGridColumn column, object value)
		{
			if (value == null || value == DBNull.Value)
				return column.NullText ?? string.Empty;
			object valueList = column.ValueList ?? column.EditorControl;
			if (valueList is UltraDropDownBase)
				return ((UltraDropDownBase)valueList).GetDisplayText(value);
			if (valueList is ValueList)
				foreach (ValueListItem item in ((ValueList)valueList).ValueListItems)
					if (object.Equals(item.DataValue, value) || string.Equals(Convert.ToString(item.DataValue), Convert.ToString(value)))
						return item.DisplayText;
			if (!string.IsNullOrEmpty(column.Format) && value is IFormattable)
				return ((IFormattable)value).ToString(column.Format, null);
			if (value is Color)
				return TypeDescriptor.GetConverter(typeof(Color)).ConvertToString(value);
			return Convert.ToString(value);
		}
	}
}
