/*
 * Exports grids bound to a small list of people and checks what lands in the workbook, either by
 * reading the saved .xls back with a reader of the binary format or by looking at the Worksheet
 * the exporter returns. DesignedGrid registers a band with a hidden Id column before it sets the
 * data source, so that layout applies once the list binds. Each person's Visits list gives the
 * grid a child band, band 1, and only the second person has a visit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using ExcelDataReader;
using Infragistics.Excel;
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
		/// <summary>
		/// Starts as an empty list, so every person exposes the child band even when it has no
		/// visits.
		/// </summary>
		public BindingList<Visit> Visits { get; set; } = new BindingList<Visit>();
	}

	public class Visit
	{
		public string Place { get; set; }
	}

	// The Excel exporter over a grid: the rows and headers it writes to a workbook.
	public class GridTests
	{
		private static BindingList<Person> People()
		{
			BindingList<Person> people = new BindingList<Person> {
				new Person { Id = 1, Name = "Ada", Fee = 12.5m },
				new Person { Id = 2, Name = "Bea", Fee = 7m },
				new Person { Id = 3, Name = "Cid", Fee = 0.25m } };
			// Only the second person gets a child row, so the child block appears under that
			// person alone.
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
			// Added through BandsSerializer before DataSource is set, in the order designer code
			// uses, so the hidden Id column takes effect when the list binds.
			grid.DisplayLayout.BandsSerializer.Add(band);
			grid.DataSource = dataSource;
			return grid;
		}

		private static List<object[]> ReadSheet(string path)
		{
			List<object[]> rows = new List<object[]>();
			using (FileStream stream = File.OpenRead(path))
			using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(stream))
				while (reader.Read())
				{
					// Row 0 holds the header names. The reader gives numbers as double and text as
					// string.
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
			// Hiding the child band keeps child rows out, leaving one header row and three data
			// rows.
			grid.DisplayLayout.Bands[1].Hidden = true;
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");

			new UltraGridExcelExporter().Export(grid, path);

			List<object[]> rows = ReadSheet(path);
			File.Delete(path);
			Assert.Equal(new object[] { "Name", "Fee" }, rows[0]);
			// The decimal fee 12.5m comes back as the double 12.5; Id is missing from every row
			// because its column is hidden.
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
			// Child rows get outline level 1 and sit one column to the right; the next parent row
			// returns to level 0 at column 0.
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
			// The handler skips the second person; the rows after it close up, so the third person
			// lands on row 2.
			exporter.InitializeRow += (s, e) => e.SkipRow = (string)e.Row.Cells["Name"].Value == "Bea";
			Worksheet sheet = exporter.Export(grid).Worksheets[0];

			Assert.Equal("Ada", sheet.Rows[1].Cells[0].Value);
			Assert.Equal("Cid", sheet.Rows[2].Cells[0].Value);
		}
	}
}
