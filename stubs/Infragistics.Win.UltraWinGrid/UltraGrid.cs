// Stand-in for the grid control of the suite's grid library (Infragistics.Win.UltraWinGrid): shows its
// first band's rows in a WinForms DataGridView (in virtual mode, reading the cells from the grid's rows),
// keeps the selection and active row in step with it, and raises DoubleClickRow and the control's mouse
// events. Written from the callers in EltaRia.WindowsUI, Infragistics.Win.UltraWinGrid.ExcelExport and Infragistics.Win.UltraWinGrid.Design.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid.Design;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGrid : UltraGridBase
	{
		private readonly DataGridView view;
		private readonly FlowLayoutPanel addNewBox = new FlowLayoutPanel();
		private readonly Label addNewPrompt = new Label();
		private readonly Button addNewButton = new Button();
		private List<UltraGridColumn> shownColumns = new List<UltraGridColumn>();
		private bool syncing;

		public UltraGrid()
		{
			// Tab and Shift+Tab pass through the grid to the view (a grid that took the focus would hand it back
			// to the view, so Shift+Tab from the view could not leave it).
			this.SetStyle(ControlStyles.Selectable, false);
			this.view = new ListKeysView();
			this.view.Dock = DockStyle.Fill;
			this.view.AllowUserToAddRows = false;
			this.view.AllowUserToDeleteRows = false;
			this.view.AutoGenerateColumns = false;
			this.view.VirtualMode = true;
			this.view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.view.BackgroundColor = SystemColors.Window;
			this.view.RowHeadersWidth = 24;
			this.view.CellValueNeeded += this.OnViewCellValueNeeded;
			this.view.CellValuePushed += this.OnViewCellValuePushed;
			this.view.CellBeginEdit += this.OnViewCellBeginEdit;
			this.view.CellDoubleClick += this.OnViewCellDoubleClick;
			this.view.SelectionChanged += this.OnViewSelectionChanged;
			this.view.CurrentCellChanged += this.OnViewCurrentCellChanged;
			this.view.ColumnWidthChanged += this.OnViewColumnWidthChanged;
			// Mono's view leaves an open cell editor where it stands as the rows scroll: the edit ends with the scroll.
			this.view.Scroll += delegate(object sender, ScrollEventArgs e) { if (!this.syncing) this.view.EndEdit(); };
			this.view.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
			this.view.DoubleClick += delegate(object sender, EventArgs e) { this.OnDoubleClick(e); };
			this.view.Click += delegate(object sender, EventArgs e) { this.OnClick(e); };
			// A click focuses the view even where Mono's form still counts it as its active control after the
			// rows were rebuilt under an edit (else that click focuses nothing and typing is lost).
			this.view.MouseDown += delegate(object sender, MouseEventArgs e) { if (!this.view.ContainsFocus) this.view.Focus(); this.OnMouseDown(e); };
			this.view.MouseUp += delegate(object sender, MouseEventArgs e) { this.OnMouseUp(e); };
			this.view.KeyDown += delegate(object sender, KeyEventArgs e) { this.OnKeyDown(e); };
			this.view.ColumnHeaderMouseClick += this.OnViewColumnHeaderMouseClick;
			this.view.CellPainting += this.OnViewCellPainting;
			this.Controls.Add(this.view);

			this.addNewBox.Dock = DockStyle.Bottom;
			this.addNewBox.AutoSize = true;
			this.addNewBox.Visible = false;
			this.addNewPrompt.AutoSize = true;
			this.addNewPrompt.Anchor = AnchorStyles.Left;
			this.addNewButton.AutoSize = true;
			this.addNewButton.Click += this.OnAddNewButtonClick;
			this.addNewBox.Controls.Add(this.addNewPrompt);
			this.addNewBox.Controls.Add(this.addNewButton);
			this.Controls.Add(this.addNewBox);
		}

		/// <summary>
		/// Mono's view keeps the keys while a list cell is in edit: it hands each to the list, then takes it
		/// itself as well, so Up, Down and Return end the edit with the item that the list moved to and move
		/// to another row. As on .NET, Up and Down stay in the list (open or closed) and move in it; Return in
		/// an open list takes its item; F4 and Alt+Down or Alt+Up open or close it (Mono's view leaves F4 and moves
		/// to another row on Alt+Down). With no rows, Mono's view keeps Tab and Shift+Tab (it moves to a cell of
		/// row -1): they leave it for the next or previous control, as on .NET.
		/// </summary>
		private sealed class ListKeysView : DataGridView
		{
			private ComboBox list;
			private bool listOpen;

			protected override bool ProcessKeyEventArgs(ref Message m)
			{
				this.list = this.EditingControl as ComboBox;
				this.listOpen = this.list != null && this.list.DroppedDown;
				bool processed = base.ProcessKeyEventArgs(ref m);
				this.list = null;
				this.listOpen = false;
				return processed;
			}

			protected override bool ProcessDataGridViewKey(KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Tab && this.RowCount == 0)
					return false;
				if ((e.KeyCode == Keys.F4 || (e.Alt && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up))) && this.EditingControl is ComboBox)
				{
					((ComboBox)this.EditingControl).DroppedDown = !((ComboBox)this.EditingControl).DroppedDown;
					return true;
				}
				if (this.list == null || (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && (e.KeyCode != Keys.Return || !this.listOpen)))
					return base.ProcessDataGridViewKey(e);
				if (e.KeyCode == Keys.Return)
					this.EndEdit();
				return true;
			}
		}

		public event DoubleClickRowEventHandler DoubleClickRow;

		/// <summary>The DataGridView that shows the rows.</summary>
		internal DataGridView View { get { return this.view; } }

		protected virtual void OnDoubleClickRow(DoubleClickRowEventArgs e)
		{
			if (this.DoubleClickRow != null)
				this.DoubleClickRow(this, e);
		}

		/// <summary>Rebuilds the view's columns from the first band's visible columns and sets its row count.</summary>
		internal protected override void RefreshDisplay()
		{
			if (this.syncing || this.IsInitializing)
				return;
			this.syncing = true;
			try
			{
				RowsCollection rows = this.Rows;
				UltraGridBand band = rows.Band;
				UltraGridLayout layout = this.DisplayLayout;
				List<UltraGridColumn> columns = new List<UltraGridColumn>();
				foreach (UltraGridColumn column in band.OrderedVisibleColumns)
					if (!column.IsChaptered)
						columns.Add(column);

				this.view.RowCount = 0;
				this.view.Columns.Clear();
				foreach (UltraGridColumn column in columns)
					this.view.Columns.Add(this.CreateViewColumn(column));
				this.shownColumns = columns;

				SelectType selectType = band.Resolve(o => o.SelectTypeRow, SelectType.Default);
				this.view.MultiSelect = selectType == SelectType.Extended || selectType == SelectType.ExtendedAutoDrag;
				// A click on a row-select band selects its row; only a band that allows updates outright is
				// still edited there, from the keyboard (F2 or typing).
				this.view.ReadOnly = IsReadOnly(band);
				this.view.RowHeadersVisible = band.Resolve(o => o.RowSelectors, DefaultableBoolean.Default) != DefaultableBoolean.False;
				this.view.ColumnHeadersVisible = band.ColHeadersVisible;
				this.view.AutoSizeColumnsMode = layout.AutoFitColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
				if (columns.Count > 0)
					this.view.RowCount = rows.Count;
				this.ShowSortGlyphs();

				AllowAddNew allowAddNew = band.Resolve(o => o.AllowAddNew, AllowAddNew.Default);
				this.addNewBox.Visible = !layout.AddNewBox.Hidden;
				this.addNewPrompt.Text = layout.AddNewBox.Prompt;
				this.addNewButton.Text = band.AddButtonCaption ?? band.Key;
				this.addNewButton.Enabled = allowAddNew != AllowAddNew.Default && allowAddNew != AllowAddNew.No;
				this.ShowSelection();
				this.ShowActiveRow();
				this.view.Invalidate();
			}
			finally
			{
				this.syncing = false;
			}
		}

		private DataGridViewColumn CreateViewColumn(UltraGridColumn column)
		{
			bool isBool = column.DataType == typeof(bool) || column.DataType == typeof(bool?);
			object valueList = column.ValueList ?? column.EditorControl;
			bool isList = ListItems(valueList) != null;
			DataGridViewColumn viewColumn = isBool ? new DataGridViewCheckBoxColumn()
				: isList ? new DataGridViewComboBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
			if (isList)
				ShowListItems((DataGridViewComboBoxColumn)viewColumn, column);
			viewColumn.Name = column.Key;
			viewColumn.HeaderText = column.Header.Caption;
			viewColumn.Width = Math.Max(column.Width, 5);
			viewColumn.Tag = column;
			viewColumn.ReadOnly = column.CellActivation != Activation.AllowEdit;
			viewColumn.SortMode = DataGridViewColumnSortMode.Programmatic;

			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.TextHAlign;
			UltraGridOverride.Merge(column.CellAppearanceIfAny, ref data, ref flags);
			if (!data.BackColor.IsEmpty)
				viewColumn.DefaultCellStyle.BackColor = data.BackColor;
			if (!data.ForeColor.IsEmpty)
				viewColumn.DefaultCellStyle.ForeColor = data.ForeColor;
			if (data.TextHAlign == HAlign.Right)
				viewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			else if (data.TextHAlign == HAlign.Center)
				viewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			return viewColumn;
		}

		/// <summary>The data values and texts of a drop-down or value list; null for another kind of editor.</summary>
		private static List<KeyValuePair<object, string>> ListItems(object valueList)
		{
			List<KeyValuePair<object, string>> items = new List<KeyValuePair<object, string>>();
			UltraDropDownBase dropDown = valueList as UltraDropDownBase;
			if (dropDown != null)
				foreach (UltraGridRow row in dropDown.Rows)
					items.Add(new KeyValuePair<object, string>(dropDown.GetValueOfRow(row), dropDown.GetTextOfRow(row)));
			else if (valueList is ValueList)
				foreach (ValueListItem item in ((ValueList)valueList).ValueListItems)
					items.Add(new KeyValuePair<object, string>(item.DataValue, item.DisplayText));
			else
				return null;
			return items;
		}

		/// <summary>Mono's view takes a text cell's "&amp;" for a mnemonic and hides it: such a text is drawn as it is.</summary>
		private void OnViewCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			string text = e.FormattedValue as string;
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || text == null || text.IndexOf('&') < 0 || !(this.view.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn))
				return;
			e.Paint(e.CellBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
			Color color = (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
			TextRenderer.DrawText(e.Graphics, text, e.CellStyle.Font, Rectangle.Inflate(e.CellBounds, -2, 0), color,
				TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			e.Handled = true;
		}

		private static bool IsReadOnly(UltraGridBand band)
		{
			DefaultableBoolean allowUpdate = band.Resolve(o => o.AllowUpdate, DefaultableBoolean.Default);
			return allowUpdate == DefaultableBoolean.False
				|| (band.Resolve(o => o.CellClickAction, CellClickAction.Default) == CellClickAction.RowSelect && allowUpdate != DefaultableBoolean.True);
		}

		/// <summary>
		/// No edit begins where the band's settings allow none now (a form may deny updates after the rows are
		/// shown); a list cell's editor offers the texts that its list holds now (it may be filled after the grid).
		/// </summary>
		private void OnViewCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			e.Cancel = IsReadOnly(this.Rows.Band);
			if (e.Cancel)
				return;
			DataGridViewComboBoxColumn viewColumn = this.view.Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
			if (viewColumn != null)
				ShowListItems(viewColumn, this.shownColumns[e.ColumnIndex]);
		}

		private static void ShowListItems(DataGridViewComboBoxColumn viewColumn, UltraGridColumn column)
		{
			List<string> texts = ListItems(column.ValueList ?? column.EditorControl).ConvertAll(item => item.Value);
			if (texts.Count == viewColumn.Items.Count && texts.TrueForAll(text => viewColumn.Items.Contains(text)))
				return;
			viewColumn.Items.Clear();
			viewColumn.Items.AddRange(texts.ToArray());
		}

		private UltraGridRow RowAt(int index)
		{
			RowsCollection rows = this.Rows;
			return index >= 0 && index < rows.Count ? rows[index] : null;
		}

		private void OnViewCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			UltraGridRow row = this.RowAt(e.RowIndex);
			if (row == null || e.ColumnIndex < 0 || e.ColumnIndex >= this.shownColumns.Count)
				return;
			UltraGridColumn column = this.shownColumns[e.ColumnIndex];
			if (this.view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
				e.Value = row.GetCellValue(column) is bool && (bool)row.GetCellValue(column);
			else
				e.Value = row.GetCellText(column);
		}

		private void OnViewCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			UltraGridRow row = this.RowAt(e.RowIndex);
			if (row == null || e.ColumnIndex < 0 || e.ColumnIndex >= this.shownColumns.Count)
				return;
			UltraGridColumn column = this.shownColumns[e.ColumnIndex];
			object value = e.Value;
			// A list cell's text stands for its list's data value; a text the list lacks changes nothing.
			List<KeyValuePair<object, string>> items = ListItems(column.ValueList ?? column.EditorControl);
			if (items != null)
			{
				int index = items.FindIndex(item => item.Value == Convert.ToString(e.Value));
				if (index < 0)
					return;
				value = items[index].Key;
			}
			// The view pushes the value as it moves to another cell (Tab, Enter): rebuilding its rows and
			// columns then takes the cells from under it, so the row is only repainted.
			this.syncing = true;
			try
			{
				row.Cells[column].Value = value;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text);
			}
			finally
			{
				this.syncing = false;
			}
			this.view.InvalidateRow(e.RowIndex);
		}

		private void OnViewCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			UltraGridRow row = this.RowAt(e.RowIndex);
			if (row != null)
				this.OnDoubleClickRow(new DoubleClickRowEventArgs(row, e.ColumnIndex < 0 ? RowArea.RowSelector : RowArea.Cell));
		}

		private void OnViewSelectionChanged(object sender, EventArgs e)
		{
			if (this.syncing)
				return;
			List<UltraGridRow> selection = new List<UltraGridRow>();
			foreach (DataGridViewRow viewRow in this.view.SelectedRows)
			{
				UltraGridRow row = this.RowAt(viewRow.Index);
				if (row != null)
					selection.Insert(0, row);
			}
			selection.Sort((a, b) => a.Index.CompareTo(b.Index));
			this.SetSelectionFromDisplay(selection);
		}

		private void OnViewCurrentCellChanged(object sender, EventArgs e)
		{
			if (!this.syncing && this.view.CurrentCell != null)
				this.SetActiveRowFromDisplay(this.RowAt(this.view.CurrentCell.RowIndex));
		}

		/// <summary>A header click sorts the rows by its column, unless the band's header click action does other than sort.</summary>
		private void OnViewColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			HeaderClickAction action = this.Rows.Band.Resolve(o => o.HeaderClickAction, HeaderClickAction.Default);
			if (e.Button != MouseButtons.Left || e.ColumnIndex < 0 || e.ColumnIndex >= this.shownColumns.Count
				|| (action != HeaderClickAction.Default && action != HeaderClickAction.SortSingle && action != HeaderClickAction.SortMulti))
				return;
			this.view.EndEdit();
			this.SortBy(this.shownColumns[e.ColumnIndex]);
			this.ShowSortGlyphs();
			this.ShowSelection();
			this.ShowActiveRow();
			this.view.Invalidate();
		}

		private void ShowSortGlyphs()
		{
			foreach (DataGridViewColumn viewColumn in this.view.Columns)
			{
				UltraGridColumn column = (UltraGridColumn)viewColumn.Tag;
				viewColumn.HeaderCell.SortGlyphDirection = column.Band.sortColumn != column ? SortOrder.None
					: column.Band.sortDescending ? SortOrder.Descending : SortOrder.Ascending;
			}
		}

		/// <summary>The grid's keys go to the view that shows its rows.</summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			this.view.Focus();
		}

		private void OnAddNewButtonClick(object sender, EventArgs e)
		{
			this.view.EndEdit();
			if (this.AddNew() != null)
				this.view.Focus();
		}

		private void OnViewColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			UltraGridColumn column = e.Column.Tag as UltraGridColumn;
			if (!this.syncing && column != null && !this.DisplayLayout.AutoFitColumns)
			{
				this.syncing = true;
				column.Width = e.Column.Width;
				this.syncing = false;
			}
		}

		protected override void ShowSelection()
		{
			bool wasSyncing = this.syncing;
			this.syncing = true;
			try
			{
				this.view.ClearSelection();
				foreach (UltraGridRow row in this.Selected.Rows)
					if (row.ParentRow == null && row.Index >= 0 && row.Index < this.view.RowCount)
						this.view.Rows[row.Index].Selected = true;
			}
			finally
			{
				this.syncing = wasSyncing;
			}
		}

		protected override void ShowActiveRow()
		{
			UltraGridRow row = this.ActiveRow;
			if (row == null || row.ParentRow != null || row.Index < 0 || row.Index >= this.view.RowCount || this.view.ColumnCount == 0)
				return;
			bool wasSyncing = this.syncing;
			this.syncing = true;
			try
			{
				this.view.CurrentCell = this.view.Rows[row.Index].Cells[0];
				foreach (UltraGridRow selectedRow in this.Selected.Rows)
					if (selectedRow.ParentRow == null && selectedRow.Index >= 0 && selectedRow.Index < this.view.RowCount)
						this.view.Rows[selectedRow.Index].Selected = true;
			}
			finally
			{
				this.syncing = wasSyncing;
			}
		}

		public override void UpdateData()
		{
			this.view.EndEdit();
		}

		/// <summary>The element under a point of the grid: a row selector, a cell, or the grid itself.</summary>
		internal UIElement ElementAt(UltraGridUIElement gridElement, Point point)
		{
			DataGridView.HitTestInfo hit = this.view.HitTest(point.X, point.Y);
			UltraGridRow row = this.RowAt(hit.RowIndex);
			if (row != null && hit.Type == DataGridViewHitTestType.RowHeader)
				return new RowSelectorUIElement(gridElement, row);
			if (row != null && hit.Type == DataGridViewHitTestType.Cell && hit.ColumnIndex < this.shownColumns.Count)
				return new CellUIElement(gridElement, row.Cells[this.shownColumns[hit.ColumnIndex]]);
			return gridElement;
		}
	}

	/// <summary>The element of the whole grid; finds the row selector or cell under a point.</summary>
	public class UltraGridUIElement : UIElement
	{
		private readonly UltraGridLayout layout;

		internal UltraGridUIElement(UltraGridLayout layout) : base(null) { this.layout = layout; }

		public UltraGridLayout Layout { get { return this.layout; } }

		public new UIElement ElementFromPoint(Point point)
		{
			UltraGrid grid = this.layout.Grid as UltraGrid;
			return grid == null ? this : grid.ElementAt(this, point);
		}
	}

	/// <summary>The row selector of a row.</summary>
	public class RowSelectorUIElement : UIElement
	{
		private readonly UltraGridRow row;
		internal RowSelectorUIElement(UIElement parent, UltraGridRow row) : base(parent) { this.row = row; }
		public UltraGridRow Row { get { return this.row; } }
	}

	/// <summary>The element of a cell.</summary>
	public class CellUIElement : UIElement
	{
		private readonly UltraGridCell cell;
		internal CellUIElement(UIElement parent, UltraGridCell cell) : base(parent) { this.cell = cell; }
		public UltraGridCell Cell { get { return this.cell; } }
		public UltraGridRow Row { get { return this.cell.Row; } }
	}
}
