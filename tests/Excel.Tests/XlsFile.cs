using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Infragistics.Excel;
using Xunit;

namespace Excel.Tests
{
	/// <summary>
	/// Saves workbooks to temporary files and takes the saved files apart: the compound document
	/// (following its allocation table) and the BIFF records of its Workbook stream.
	/// </summary>
	internal static class XlsFile
	{
		public static string Save(Workbook workbook)
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
			workbook.Save(path);
			return path;
		}

		/// <summary>The Workbook stream, read by following its chain of blocks.</summary>
		public static byte[] WorkbookStream(string path)
		{
			byte[] file = File.ReadAllBytes(path);
			List<int> fat = new List<int>();
			for (int i = 0; i < BitConverter.ToInt32(file, 44); i++)
			{
				int fatSector = BitConverter.ToInt32(file, 76 + 4 * i);
				for (int j = 0; j < 128; j++)
					fat.Add(BitConverter.ToInt32(file, 512 + fatSector * 512 + 4 * j));
			}
			byte[] directory = Read(file, fat, BitConverter.ToInt32(file, 48), -1);
			for (int entry = 0; entry < directory.Length; entry += 128)
			{
				int nameLength = BitConverter.ToUInt16(directory, entry + 64);
				if (nameLength > 2 && Encoding.Unicode.GetString(directory, entry, nameLength - 2) == "Workbook")
					return Read(file, fat, BitConverter.ToInt32(directory, entry + 116), BitConverter.ToInt32(directory, entry + 120));
			}
			throw new InvalidDataException("no Workbook stream");
		}

		private static byte[] Read(byte[] file, List<int> fat, int sector, int size)
		{
			MemoryStream data = new MemoryStream();
			for (; sector != -2; sector = fat[sector])
				data.Write(file, 512 + sector * 512, 512);
			// a stream's chain holds exactly the blocks its size needs
			if (size >= 0)
				Assert.Equal((size + 511) / 512 * 512, data.Length);
			return data.ToArray();
		}

		/// <summary>The records of a BIFF stream as (type, data), up to the zero padding.</summary>
		public static List<KeyValuePair<int, byte[]>> Records(byte[] stream)
		{
			List<KeyValuePair<int, byte[]>> records = new List<KeyValuePair<int, byte[]>>();
			for (int pos = 0; pos + 4 <= stream.Length && BitConverter.ToUInt16(stream, pos) != 0; )
			{
				int length = BitConverter.ToUInt16(stream, pos + 2);
				byte[] data = new byte[length];
				Array.Copy(stream, pos + 4, data, 0, length);
				records.Add(new KeyValuePair<int, byte[]>(BitConverter.ToUInt16(stream, pos), data));
				pos += 4 + length;
			}
			return records;
		}

		public static List<byte[]> OfType(List<KeyValuePair<int, byte[]>> records, int type)
		{
			return records.FindAll(r => r.Key == type).ConvertAll(r => r.Value);
		}

		/// <summary>The first cell record (LABELSST, RK, NUMBER, BLANK) at row, column.</summary>
		public static KeyValuePair<int, byte[]> Cell(List<KeyValuePair<int, byte[]>> records, int row, int column)
		{
			return records.Find(r => (r.Key == 0xFD || r.Key == 0x27E || r.Key == 0x203 || r.Key == 0x201)
				&& BitConverter.ToUInt16(r.Value, 0) == row && BitConverter.ToUInt16(r.Value, 2) == column);
		}

		public static int XfIndex(List<KeyValuePair<int, byte[]>> records, int row, int column)
		{
			return BitConverter.ToUInt16(Cell(records, row, column).Value, 4);
		}

		/// <summary>The weight (400 normal, 700 bold) of the font of XF record xf.</summary>
		public static int FontWeight(List<KeyValuePair<int, byte[]>> records, int xf)
		{
			int font = BitConverter.ToUInt16(OfType(records, 0xE0)[xf], 0);
			// font index 4 is not used, so the fifth FONT record has index 5
			return BitConverter.ToUInt16(OfType(records, 0x31)[font < 4 ? font : font - 1], 6);
		}
	}
}
