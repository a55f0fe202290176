/*
 * These tests save Infragistics workbooks to .xls files and check what was written. Each one
 * builds a Workbook and saves it through XlsFile. It then either reads the file back with
 * ExcelDataReader, or checks raw records that XlsFile extracts from the workbook stream, each with
 * its record type as key and its data bytes as value. Cell records are found by row and column,
 * and a cell's format record index leads to its font weight. Each file is deleted at the end, once
 * its checks have passed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ExcelDataReader;
using Infragistics.Excel;
using Xunit;

namespace Excel.Tests
{
	public class WorkbookSaveTests
	{
		/// <summary>
		/// The file is read fully into memory before the reader opens it, so the reader holds no
		/// handle on the file.
		/// </summary>
		private static IExcelDataReader Open(string path)
		{
			return ExcelReaderFactory.CreateBinaryReader(new MemoryStream(File.ReadAllBytes(path)));
		}

		[Fact]
		public void SavedWorkbookIsReadBackByAnotherReaderWithTheSameValues()
		{
			Workbook workbook = new Workbook();
			Worksheet people = workbook.Worksheets.Add("People");
			Worksheet totals = workbook.Worksheets.Add("Totals");
			// Only this header cell is bold. The font weight checks at the end compare it with its
			// plain neighbour.
			people.Rows[0].Cells[0].Value = "Name";
			people.Rows[0].Cells[0].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
			people.Rows[0].Cells[1].Value = "Born";
			people.Rows[1].Cells[0].Value = "Ada";
			// A DateTime value must come back as the same DateTime, and the int and double values
			// must come back as doubles.
			people.Rows[1].Cells[1].Value = new DateTime(1990, 12, 10, 12, 30, 0);
			people.Rows[1].Cells[2].Value = 42;
			people.Rows[1].Cells[3].Value = 3.25;
			// The arguments run first row, first column, last row, last column: row 2, columns 0
			// to 2. The reader reports the same four values.
			people.MergedCellsRegions.Add(2, 0, 2, 2);
			people.Rows[2].Cells[0].Value = "Merged";
			// Column width is given in 1/256ths of a character, so 20 * 256 reads back as 20.0.
			people.Columns[0].Width = 20 * 256;
			totals.Rows[0].Cells[0].Value = "Total";
			// A decimal is stored as a number and reads back as the double 45.25. The enum value
			// below is written as its name, "Friday".
			totals.Rows[0].Cells[1].Value = 45.25m;
			totals.MergedCellsRegions.Add(1, 0, 1, 1);
			totals.Rows[1].Cells[0].Value = DayOfWeek.Friday;

			string path = XlsFile.Save(workbook);
			using (IExcelDataReader reader = Open(path))
			{
				Assert.Equal(2, reader.ResultsCount);
				Assert.Equal("People", reader.Name);
				Assert.Equal(20.0, reader.GetColumnWidth(0));
				Assert.True(reader.Read());
				Assert.Equal("Name", reader.GetValue(0));
				Assert.Equal("Born", reader.GetValue(1));
				Assert.True(reader.Read());
				Assert.Equal("Ada", reader.GetValue(0));
				Assert.Equal(new DateTime(1990, 12, 10, 12, 30, 0), reader.GetValue(1));
				Assert.Equal(42.0, reader.GetValue(2));
				Assert.Equal(3.25, reader.GetValue(3));
				Assert.True(reader.Read());
				Assert.Equal("Merged", reader.GetValue(0));
				// Cell (2, 1) lies inside the merged region, so it has no value of its own.
				Assert.Null(reader.GetValue(1));
				CellRange merged = Assert.Single(reader.MergeCells);
				Assert.Equal(new[] { 2, 0, 2, 2 }, new[] { merged.FromRow, merged.FromColumn, merged.ToRow, merged.ToColumn });

				Assert.True(reader.NextResult());
				Assert.Equal("Totals", reader.Name);
				Assert.True(reader.Read());
				Assert.Equal("Total", reader.GetValue(0));
				Assert.Equal(45.25, reader.GetValue(1));
				Assert.True(reader.Read());
				Assert.Equal("Friday", reader.GetValue(0));
			}

			List<KeyValuePair<int, byte[]>> records = XlsFile.Records(XlsFile.WorkbookStream(path));
			// Font weight 700 is bold and 400 is normal. This shows that the bold header cell and
			// the plain cell next to it got different formats.
			Assert.Equal(700, XlsFile.FontWeight(records, XlsFile.XfIndex(records, 0, 0)));
			Assert.Equal(400, XlsFile.FontWeight(records, XlsFile.XfIndex(records, 0, 1)));
			File.Delete(path);
		}

		[Fact]
		public void EqualStringsAreStoredOnceInTheSharedStringTable()
		{
			Workbook workbook = new Workbook();
			Worksheet first = workbook.Worksheets.Add("First");
			Worksheet second = workbook.Worksheets.Add("Second");
			first.Rows[0].Cells[0].Value = "same";
			first.Rows[0].Cells[1].Value = "other";
			first.Rows[0].Cells[2].Value = "a\r\nb";
			second.Rows[1].Cells[0].Value = "same";
			second.Rows[1].Cells[1].Value = "a\rb";

			string path = XlsFile.Save(workbook);
			List<KeyValuePair<int, byte[]>> records = XlsFile.Records(XlsFile.WorkbookStream(path));
			// The first 4 bytes of this record hold the total count of strings and the next 4 the
			// count of unique strings. Those unique strings are "same", "other" and a single entry
			// for both line-break strings, which makes 3.
			byte[] sst = Assert.Single(XlsFile.OfType(records, 0xFC));
			Assert.Equal(3, BitConverter.ToInt32(sst, 4));
			// In a cell record that points into the shared string table, row, column and format
			// index take two bytes each, so the 4-byte string index starts at offset 6.
			Func<int, int, int> stringIndex = (row, column) => BitConverter.ToInt32(XlsFile.Cell(records, row, column).Value, 6);
			Assert.Equal(stringIndex(0, 0), stringIndex(1, 0));
			// "a\r\nb" and "a\rb" share one entry, and it reads back as "a\nb". Both line endings
			// are therefore stored as a single "\n".
			Assert.Equal(stringIndex(0, 2), stringIndex(1, 1));
			Assert.NotEqual(stringIndex(0, 0), stringIndex(0, 1));
			using (IExcelDataReader reader = Open(path))
			{
				reader.Read();
				Assert.Equal("a\nb", reader.GetValue(2));
			}
			File.Delete(path);
		}

		[Theory]
		[InlineData(42, 0x27E)]
		[InlineData(-7, 0x27E)]
		[InlineData(536870912, 0x203)]
		[InlineData(-1000000000, 0x203)]
		public void IntegersAreWrittenAsRkNumbersOnlyWhenTheyFitIn30Bits(int value, int recordType)
		{
			Workbook workbook = new Workbook();
			workbook.Worksheets.Add("Numbers").Rows[0].Cells[0].Value = value;

			string path = XlsFile.Save(workbook);
			KeyValuePair<int, byte[]> cell = XlsFile.Cell(XlsFile.Records(XlsFile.WorkbookStream(path)), 0, 0);
			Assert.Equal(recordType, cell.Key);
			if (recordType == 0x27E)
				Assert.Equal(value * 4 + 2, BitConverter.ToInt32(cell.Value, 6));
			using (IExcelDataReader reader = Open(path))
			{
				reader.Read();
				Assert.Equal((double)value, reader.GetValue(0));
			}
			File.Delete(path);
		}

		[Fact]
		public void IntegerTooLargeForAnInt32IsKeptAsText()
		{
			Workbook workbook = new Workbook();
			// This value does not fit in an Int32, and it must come back as the text "5000000000",
			// not as a number.
			workbook.Worksheets.Add("Numbers").Rows[0].Cells[0].Value = 5000000000L;

			string path = XlsFile.Save(workbook);
			using (IExcelDataReader reader = Open(path))
			{
				reader.Read();
				Assert.Equal("5000000000", reader.GetValue(0));
			}
			File.Delete(path);
		}

		[Fact]
		public void EqualFormatsShareOneXfRecordAndOneFormatRecord()
		{
			Workbook workbook = new Workbook();
			Worksheet sheet = workbook.Worksheets.Add("Formats");
			for (int column = 0; column < 2; column++)
			{
				sheet.Rows[0].Cells[column].Value = 1.5;
				sheet.Rows[0].Cells[column].CellFormat.FormatString = "0.00";
				sheet.Rows[0].Cells[column].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
			}
			// the same format built the grid exporter's way: a new format and font, then applied
			IWorksheetCellFormat format = workbook.CreateNewWorksheetCellFormat();
			format.FormatString = "0.00";
			IWorkbookFont font = workbook.CreateNewWorkbookFont();
			font.Bold = ExcelDefaultableBoolean.True;
			format.Font.SetFontFormatting(font);
			sheet.Rows[0].Cells[2].Value = 2.5;
			// The format is built separately and then applied to the cell. It must still find the
			// same XF record as cells 0 and 1, because its number format and boldness are equal.
			sheet.Rows[0].Cells[2].CellFormat.SetFormatting(format);
			sheet.Rows[0].Cells[3].Value = 3.5;
			sheet.Rows[0].Cells[3].CellFormat.FormatString = "0.00";

			string path = XlsFile.Save(workbook);
			byte[] firstSave = XlsFile.WorkbookStream(path);
			List<KeyValuePair<int, byte[]>> records = XlsFile.Records(firstSave);
			int xf = XlsFile.XfIndex(records, 0, 0);
			Assert.Equal(xf, XlsFile.XfIndex(records, 0, 1));
			Assert.Equal(xf, XlsFile.XfIndex(records, 0, 2));
			// This cell has the same number format but is not bold, so it needs its own XF record.
			Assert.NotEqual(xf, XlsFile.XfIndex(records, 0, 3));
			Assert.Equal(700, XlsFile.FontWeight(records, xf));
			// This workbook has two distinct cell formats: bold "0.00" and plain "0.00". The
			// failing-save test below, with one bold format, expects 22 XF records, so the two
			// formats here give 23.
			Assert.Equal(23, XlsFile.OfType(records, 0xE0).Count);
			// Format indexes from 164 up are custom formats. Only "0.00" should be one.
			List<byte[]> formats = XlsFile.OfType(records, 0x41E).FindAll(f => BitConverter.ToUInt16(f, 0) >= 164);
			byte[] custom = Assert.Single(formats);
			// After the 2-byte index, the 2-byte length and the 1-byte flags, the format's UTF-16
			// text starts at byte 5. The four characters of "0.00" take 8 bytes.
			Assert.Equal("0.00", Encoding.Unicode.GetString(custom, 5, 8));

			// a second save assigns the same indexes again
			workbook.Save(path);
			// The whole workbook stream is compared byte for byte, so any index that changed on
			// the second save would make the test fail.
			Assert.Equal(firstSave, XlsFile.WorkbookStream(path));
			File.Delete(path);
		}

		[Fact]
		public void SaveThatFailsMidwayLeavesTheNextSaveWithAllItsFormatRecords()
		{
			Workbook workbook = new Workbook();
			WorksheetCell cell = workbook.Worksheets.Add("Formats").Rows[0].Cells[0];
			cell.CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
			// A Guid cell value makes the save throw after the bold format has been taken into
			// that save.
			cell.Value = Guid.Empty;
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
			Assert.ThrowsAny<Exception>(() => workbook.Save(path));

			cell.Value = "bold";
			workbook.Save(path);
			List<KeyValuePair<int, byte[]>> records = XlsFile.Records(XlsFile.WorkbookStream(path));
			File.Delete(path);
			// The next save holds exactly one XF record for the bold format, and the cell still
			// points at a bold font.
			Assert.Equal(22, XlsFile.OfType(records, 0xE0).Count);
			Assert.Equal(700, XlsFile.FontWeight(records, XlsFile.XfIndex(records, 0, 0)));
		}

		[Fact]
		public void LargeWorkbookSpansSeveralAllocationBlocksAndStringTableRecords()
		{
			Workbook workbook = new Workbook();
			Worksheet sheet = workbook.Worksheets.Add("Many");
			for (int row = 0; row < 3000; row++)
				sheet.Rows[row].Cells[0].Value = "text number " + row;

			string path = XlsFile.Save(workbook);
			// A file with 512-byte sectors needs more than one allocation block once it passes 128
			// * 512 bytes. The second record check shows that the string table has spilled into
			// further records.
			Assert.True(new FileInfo(path).Length > 128 * 512);
			Assert.Contains(XlsFile.Records(XlsFile.WorkbookStream(path)), r => r.Key == 0x3C);
			using (IExcelDataReader reader = Open(path))
			{
				for (int row = 0; row < 3000; row++)
				{
					Assert.True(reader.Read());
					Assert.Equal("text number " + row, reader.GetValue(0));
				}
				Assert.False(reader.Read());
			}
			File.Delete(path);

			// past 7 MB the header cannot list all the allocation blocks; a stream is always
			// written by the managed writer
			string text = new string('x', 2400);
			for (int row = 0; row < 3000; row++)
				sheet.Rows[row].Cells[1].Value = row + text;
			MemoryStream large = new MemoryStream();
			BIFF8Writer.WriteWorkbookToStreamEx(workbook, large);
			// This is over 110 blocks of 128 sectors each. The compound file header has room for
			// only 109 allocation block entries, so the writer must list the others elsewhere.
			Assert.True(large.Length > 110 * 128 * 512);
			using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(new MemoryStream(large.ToArray())))
				for (int row = 0; row < 3000; row++)
				{
					Assert.True(reader.Read());
					Assert.Equal(row + text, reader.GetValue(1));
				}
		}

		[Fact]
		public void OutlinedRowsSetTheRowSummaryBitOfTheSheetOptions()
		{
			Workbook workbook = new Workbook();
			Worksheet sheet = workbook.Worksheets.Add("Outline");
			sheet.Rows[0].Cells[0].Value = 1.0;
			sheet.Rows[1].OutlineLevel = 1;

			string path = XlsFile.Save(workbook);
			byte[] wsbool = Assert.Single(XlsFile.OfType(XlsFile.Records(XlsFile.WorkbookStream(path)), 0x81));
			File.Delete(path);
			// outline symbols shown (0x400) and the row summary bit (0x40), not the column one (0x80)
			Assert.Equal(0x440, BitConverter.ToUInt16(wsbool, 0));
		}

		[Fact]
		public void OverlappingMergedRegionsAreRefused()
		{
			Workbook workbook = new Workbook();
			Worksheet sheet = workbook.Worksheets.Add("Merged");
			sheet.MergedCellsRegions.Add(0, 0, 1, 1);

			// The first region covers cell (1, 1), which a region from (1, 1) to (2, 2) would
			// overlap. A region from (2, 2) to (3, 3) touches none of its cells.
			Assert.True(sheet.MergedCellsRegions.IsOverlappingWithMergedRegion(1, 1, 2, 2));
			Assert.False(sheet.MergedCellsRegions.IsOverlappingWithMergedRegion(2, 2, 3, 3));
			Exception refused = Assert.ThrowsAny<Exception>(() => sheet.MergedCellsRegions.Add(1, 1, 2, 2));
			Assert.Contains("overlaps", refused.Message);
		}

		[Fact]
		public void MergedRegionRefusedAtALaterCellLeavesTheSheetAsItWas()
		{
			Workbook workbook = new Workbook();
			Worksheet sheet = workbook.Worksheets.Add("Merged");
			sheet.MergedCellsRegions.Add(1, 1, 2, 2);
			sheet.Rows[0].Cells[0].Value = "a";

			// the first cell is free, the last one lies in the existing region
			Assert.ThrowsAny<Exception>(() => sheet.MergedCellsRegions.Add(0, 0, 1, 1));
			// The region refused part way is not added.
			Assert.Equal(1, sheet.MergedCellsRegions.Count);
			sheet.Rows[0].Cells[1].Value = "b";
			// Cell (0, 0) keeps its value, and cell (0, 1) can still be written, so no part of the
			// refused region was left behind.
			Assert.Equal("a", sheet.Rows[0].Cells[0].Value);
		}
	}
}
