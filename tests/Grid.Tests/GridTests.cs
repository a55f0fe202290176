using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExcelDataReader;
using Infragistics.Excel;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Xunit;

namespace Grid.Tests
{
	public class Person
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public decimal Fee { get; set; }
		public BindingList<Visit> Visits { get; set; } = new BindingList<Visit>();
		/// <summary>A state flag, as business objects have: not a column.</summary>
		[Browsable(false)]
		public bool IsDirty { get; set; }
	}

	public class Visit
	{
		public string Place { get; set; }
	}

	public class GridTests
	{
		private static BindingList<Person> People()
		{
			BindingList<Person> people = new BindingList<Person> {
				new Person { Id = 1, Name = "Ada", Fee = 12.5m },
				new Person { Id = 2, Name = "Bea", Fee = 7m },
				new Person { Id = 3, Name = "Cid", Fee = 0.25m } };
			people[1].Visits.Add(new Visit { Place = "Rome" });
			return people;
		}

		/// <summary>A grid as a designer sets it up: a band with a hidden Id column, then the data source.</summary>
		private static UltraGrid DesignedGrid(object dataSource)
		{
			UltraGrid grid = new UltraGrid();
			UltraGridBand band = new UltraGridBand("Person", -1);
			UltraGridColumn id = new UltraGridColumn("Id");
			id.Hidden = true;
			id.Header.VisiblePosition = 0;
			band.Columns.AddRange(new object[] { id });
			grid.DisplayLayout.BandsSerializer.Add(band);
			grid.DataSource = dataSource;
			return grid;
		}

		[Fact]
		public void BindingShowsOneRowPerItemAndOneColumnPerPropertyWithHiddenColumnsHidden()
		{
			BindingList<Person> people = People();
			UltraGrid grid = DesignedGrid(people);
			int layouts = 0;
			grid.InitializeLayout += (s, e) => layouts++;

			Assert.Equal(3, grid.Rows.Count);
			Assert.Equal(1, layouts);
			Assert.Equal(new[] { "Id", "Name", "Fee", "Visits" }, Keys(grid.DisplayLayout.Bands[0].Columns));
			Assert.True(grid.DisplayLayout.Bands[0].Columns["Id"].Hidden);
			Assert.Equal("Bea", grid.Rows[1].Cells["Name"].Value);
			Assert.Equal(2, grid.Rows[1].Cells["Id"].Value);
			// the hidden column and the child list are left out of the cells shown
			Assert.Equal("Name", grid.DisplayLayout.Bands[0].GetFirstVisibleCol(null, true).Key);
			Assert.Equal("Fee", grid.DisplayLayout.Bands[0].Columns["Name"].GetRelatedVisibleColumn(VisibleRelation.Next).Key);
			Assert.Null(grid.DisplayLayout.Bands[0].Columns["Fee"].GetRelatedVisibleColumn(VisibleRelation.Next));
			// the list property becomes a child band whose rows are the item's list
			UltraGridChildBand visits = grid.Rows[1].ChildBands["Visits"];
			Assert.Equal("Rome", visits.Rows[0].Cells["Place"].Value);
			Assert.Same(grid.Rows[1], visits.Rows[0].ParentRow);
		}

		/// <summary>The grid in a shown form, and the DataGridView that it shows its rows in.</summary>
		private static DataGridView Show(UltraGrid grid, Form form)
		{
			grid.Dock = DockStyle.Fill;
			form.Controls.Add(grid);
			form.Show();
			return grid.Controls.OfType<DataGridView>().Single();
		}

		/// <summary>A key pressed in the view, as its form hands on Tab and Enter.</summary>
		private static void Press(DataGridView view, System.Windows.Forms.Keys key)
		{
			typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { key });
		}

		private static void TypeIn(DataGridView view, int row, int column, string text)
		{
			view.CurrentCell = view.Rows[row].Cells[column];
			Assert.True(view.BeginEdit(true));
			view.EditingControl.Text = text;
		}

		[Fact]
		public void TabAndEnterAfterTypingInACellWriteTheValueAndMoveOn()
		{
			BindingList<Person> people = People();
			// The form is closed only when the view came through: a view that failed halfway hangs Mono as it closes.
			Form form = new Form();
			DataGridView view = Show(DesignedGrid(people), form);

			TypeIn(view, 0, 0, "Abe");
			Press(view, System.Windows.Forms.Keys.Tab);
			Assert.Equal("Abe", people[0].Name);
			Assert.Equal(new System.Drawing.Point(1, 0), view.CurrentCellAddress);

			TypeIn(view, 0, 1, "4.5");
			Press(view, System.Windows.Forms.Keys.Enter);
			Assert.Equal(4.5m, people[0].Fee);
			Assert.Equal(new System.Drawing.Point(1, 1), view.CurrentCellAddress);
			form.Dispose();
		}

		[Fact]
		public void ChoosingATextInADropDownCellWritesItsDataValue()
		{
			UltraDropDown dropDown = new UltraDropDown();
			dropDown.DataSource = new BindingList<KeyValuePair<decimal, string>> {
				new KeyValuePair<decimal, string>(7m, "Low"), new KeyValuePair<decimal, string>(20m, "High") };
			dropDown.ValueMember = "Key";
			dropDown.DisplayMember = "Value";
			BindingList<Person> people = People();
			UltraGrid grid = DesignedGrid(null);
			grid.DisplayLayout.Bands[0].Columns.Add("Fee").EditorControl = dropDown;
			grid.DataSource = people;
			using (Form form = new Form())
			{
				DataGridView view = Show(grid, form);
				Assert.Equal(new object[] { "Low", "High" }, ((DataGridViewComboBoxColumn)view.Columns[0]).Items.Cast<object>().ToArray());
				// the view writes the text that the user picked
				view.Rows[2].Cells[0].Value = "High";
				Assert.Equal(20m, people[2].Fee);
				Assert.Equal("High", grid.Rows[2].Cells["Fee"].Text);

				view.Rows[2].Cells[0].Value = "";
				Assert.Equal(20m, people[2].Fee);
			}
		}

		[Fact]
		public void ABindingSourceHandedAnotherListThroughNullShowsItsRowsAndColumns()
		{
			// As an edit form rebinds its child lists after a save: the source's list set to null, then
			// to the saved object's list, with list-change events turned off.
			BindingSource source = new BindingSource { DataSource = People() };
			UltraGrid grid = DesignedGrid(source);
			using (Form form = new Form())
			{
				DataGridView view = Show(grid, form);
				source.RaiseListChangedEvents = false;
				source.DataSource = null;
				BindingList<Person> saved = People();
				saved.RemoveAt(0);
				source.DataSource = saved;
				source.RaiseListChangedEvents = true;
				Assert.Equal(new[] { "Name", "Fee" }, view.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToArray());
				Assert.Equal(2, view.RowCount);
				Assert.Equal("Bea", view.Rows[0].Cells["Name"].Value);
			}
		}

		[Fact]
		public void HeaderClickSortsTheRowsAndASecondClickReversesThem()
		{
			BindingList<Person> people = People();
			UltraGrid grid = DesignedGrid(people);
			using (Form form = new Form())
			{
				DataGridView view = Show(grid, form);
				MethodInfo headerClick = typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
				Action clickFee = () => headerClick.Invoke(view, new object[] {
					new DataGridViewCellMouseEventArgs(1, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });

				clickFee();
				Assert.Equal(new[] { "Cid", "Bea", "Ada" }, Names(grid));
				Assert.Equal("Cid", view.Rows[0].Cells[0].Value);
				Assert.Equal(SortOrder.Ascending, view.Columns[1].HeaderCell.SortGlyphDirection);

				clickFee();
				Assert.Equal(new[] { "Ada", "Bea", "Cid" }, Names(grid));

				// the order holds when the list changes, and a change to an item reaches its own row
				people.Add(new Person { Name = "Dan", Fee = 9m });
				Assert.Equal(new[] { "Ada", "Dan", "Bea", "Cid" }, Names(grid));
				UltraGridRow initialized = null;
				grid.InitializeRow += (s, e) => initialized = e.Row;
				people.ResetItem(3);
				Assert.Equal("Dan", initialized.Cells["Name"].Value);

				grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
				clickFee();
				Assert.Equal(new[] { "Ada", "Dan", "Bea", "Cid" }, Names(grid));
			}
		}

		private static string[] Names(UltraGrid grid)
		{
			return grid.Rows.Cast<UltraGridRow>().Select(r => (string)r.Cells["Name"].Value).ToArray();
		}

		[Fact]
		public void AddNewBoxButtonAddsAnItemAndActivatesItsRowWhenTheBandAllowsIt()
		{
			BindingList<Person> people = People();
			UltraGrid grid = DesignedGrid(new BindingSource { DataSource = people });
			grid.DisplayLayout.AddNewBox.Hidden = false;
			using (Form form = new Form())
			{
				Show(grid, form);
				Button add = grid.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single();
				Assert.True(add.Visible);
				Assert.False(add.Enabled);

				grid.DisplayLayout.Bands[0].Override.AllowAddNew = AllowAddNew.Yes;
				grid.DisplayLayout.Bands[0].AddButtonCaption = "Person";
				grid.DisplayLayout.AddNewBox.Hidden = false;
				Assert.True(add.Enabled);
				Assert.Equal("Person", add.Text);
				add.PerformClick();

				Assert.Equal(4, people.Count);
				Assert.Same(people[3], grid.ActiveRow.ListObject);

				grid.DisplayLayout.AddNewBox.Hidden = true;
				Assert.False(add.Parent.Visible);
			}
		}

		private static string[] Keys(ColumnsCollection columns)
		{
			List<string> keys = new List<string>();
			foreach (UltraGridColumn column in columns)
				keys.Add(column.Key);
			return keys.ToArray();
		}

		[Fact]
		public void ListChangesRebuildTheRowsAndKeepTheSelectedItem()
		{
			BindingList<Person> people = People();
			UltraGrid grid = DesignedGrid(people);
			grid.Rows[2].Selected = true;
			List<int> initialized = new List<int>();
			grid.InitializeRow += (s, e) => initialized.Add(e.Row.Index);

			people.Insert(0, new Person { Id = 4, Name = "Dan" });

			Assert.Equal(4, grid.Rows.Count);
			Assert.Equal("Dan", grid.Rows[0].Cells["Name"].Value);
			Assert.Equal("Cid", grid.Selected.Rows[0].Cells["Name"].Value);
			Assert.True(grid.Rows[3].Selected);
			Assert.Equal(new[] { 0, 1, 2, 3 }, initialized);
		}

		[Fact]
		public void SettingACellValueWritesTheItemsPropertyConvertingTheValue()
		{
			BindingList<Person> people = People();
			UltraGrid grid = DesignedGrid(people);
			UltraGridCell updated = null;
			grid.AfterCellUpdate += (s, e) => updated = e.Cell;

			grid.Rows[0].Cells["Fee"].Value = "3.5";

			Assert.Equal(3.5m, people[0].Fee);
			Assert.Same(grid.Rows[0].Cells["Fee"], updated);
		}

		[Fact]
		public void ColumnWithADropDownShowsTheDropDownsDisplayTextForItsValue()
		{
			UltraDropDown dropDown = new UltraDropDown();
			dropDown.DataSource = new BindingList<KeyValuePair<int, string>> { new KeyValuePair<int, string>(2, "Two") };
			dropDown.ValueMember = "Key";
			dropDown.DisplayMember = "Value";
			UltraGrid grid = DesignedGrid(People());
			grid.DisplayLayout.Bands[0].Columns["Id"].ValueList = dropDown;
			grid.DisplayLayout.Bands[0].Columns["Fee"].Format = "0.00";

			Assert.Equal("Two", grid.Rows[1].GetCellText(grid.DisplayLayout.Bands[0].Columns["Id"]));
			// a value the drop-down has no row for is shown as itself
			Assert.Equal("1", grid.Rows[0].GetCellText(grid.DisplayLayout.Bands[0].Columns["Id"]));
			Assert.Equal("0.25", grid.Rows[2].Cells["Fee"].Text);
		}

		[Fact]
		public void SavedLayoutIsLoadedBackOntoTheSameColumns()
		{
			UltraGrid grid = DesignedGrid(People());
			UltraGridColumn name = grid.DisplayLayout.Bands[0].Columns["Name"];
			name.Width = 77;
			name.Header.Caption = "Who";
			MemoryStream stream = new MemoryStream();
			grid.DisplayLayout.Save(stream, PropertyCategories.All);

			UltraGrid other = DesignedGrid(People());
			other.DisplayLayout.Bands[0].Columns["Name"].Hidden = true;
			stream.Position = 0;
			other.DisplayLayout.Load(stream);

			UltraGridColumn loaded = other.DisplayLayout.Bands[0].Columns["Name"];
			Assert.Equal(77, loaded.Width);
			Assert.Equal("Who", loaded.Header.Caption);
			Assert.False(loaded.Hidden);
		}

		private static List<object[]> ReadSheet(string path)
		{
			List<object[]> rows = new List<object[]>();
			using (FileStream stream = File.OpenRead(path))
			using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(stream))
				while (reader.Read())
				{
					object[] values = new object[reader.FieldCount];
					for (int i = 0; i < values.Length; i++)
						values[i] = reader.GetValue(i);
					rows.Add(values);
				}
			return rows;
		}

		[Fact]
		public void ExportWritesTheHeadersAndCellsOfTheVisibleColumns()
		{
			UltraGrid grid = DesignedGrid(People());
			grid.DisplayLayout.Bands[1].Hidden = true;
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");

			new UltraGridExcelExporter().Export(grid, path);

			List<object[]> rows = ReadSheet(path);
			File.Delete(path);
			Assert.Equal(new object[] { "Name", "Fee" }, rows[0]);
			Assert.Equal(new object[] { "Ada", 12.5 }, rows[1]);
			Assert.Equal(new object[] { "Bea", 7.0 }, rows[2]);
			Assert.Equal(new object[] { "Cid", 0.25 }, rows[3]);
			Assert.Equal(4, rows.Count);
		}

		[Fact]
		public void ExportWritesChildRowsUnderTheirParentOneLevelDown()
		{
			UltraGrid grid = DesignedGrid(People());
			UltraGridExcelExporter exporter = new UltraGridExcelExporter();
			Workbook workbook = exporter.Export(grid);
			Worksheet sheet = workbook.Worksheets[0];

			// Bea's header and row, then a blank outlined row, the child band's header and its row, indented
			Assert.Equal("Bea", sheet.Rows[2].Cells[0].Value);
			Assert.Equal("Place", sheet.Rows[4].Cells[1].Value);
			Assert.Equal("Rome", sheet.Rows[5].Cells[1].Value);
			Assert.Equal(1, sheet.Rows[5].OutlineLevel);
			Assert.Equal("Cid", sheet.Rows[7].Cells[0].Value);
			Assert.Equal(0, sheet.Rows[7].OutlineLevel);
		}

		[Fact]
		public void ExporterSkipsRowsThatInitializeRowSkips()
		{
			UltraGrid grid = DesignedGrid(People());
			grid.DisplayLayout.Bands[1].Hidden = true;
			UltraGridExcelExporter exporter = new UltraGridExcelExporter();
			exporter.InitializeRow += (s, e) => e.SkipRow = (string)e.Row.Cells["Name"].Value == "Bea";
			Worksheet sheet = exporter.Export(grid).Worksheets[0];

			Assert.Equal("Ada", sheet.Rows[1].Cells[0].Value);
			Assert.Equal("Cid", sheet.Rows[2].Cells[0].Value);
		}

		[Fact]
		public void OptionSetValueFollowsTheCheckedItemEvenWhenCheckedBeforeTheItemsAreAdded()
		{
			UltraOptionSet options = new UltraOptionSet();
			options.CheckedIndex = 1;
			options.Items.Add("a", "Alpha");
			options.Items.Add("b", "Beta");
			int changes = 0;
			options.ValueChanged += (s, e) => changes++;

			Assert.Equal("b", options.Value);
			options.Value = "a";
			Assert.Equal(0, options.CheckedIndex);
			Assert.Equal(1, changes);
			options.Value = "none";
			Assert.Null(options.Value);
		}

		[Fact]
		public void ComboValueSelectsTheRowHoldingIt()
		{
			UltraCombo combo = new UltraCombo();
			combo.DataSource = People();
			combo.ValueMember = "Id";
			combo.DisplayMember = "Name";
			int changes = 0;
			combo.ValueChanged += (s, e) => changes++;

			combo.Value = 3;

			Assert.Equal("Cid", combo.SelectedRow.Cells["Name"].Value);
			Assert.Equal(1, changes);
		}
	}
}
