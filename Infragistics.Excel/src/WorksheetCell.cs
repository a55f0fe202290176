using System;

namespace Infragistics.Excel
{
	/// <summary>
	/// A cell of a worksheet: its value and its format. A cell inside a merged region shares the
	/// region's value and format.
	/// </summary>
	public class WorksheetCell
	{
		private object value;
		private WorksheetCellFormatProxy cellFormat;
		private WorksheetMergedCellsRegion associatedMergedCellsRegion;

		internal WorksheetCell(WorksheetCellFormatCollection cfCollection)
		{
			this.cellFormat = new WorksheetCellFormatProxy(cfCollection);
		}

		/// <summary>
		/// The cell's value: a number, string, date, boolean, char, enum or DBNull (see
		/// <see cref="IsCellTypeSupported"/>), or null for an empty cell.
		/// </summary>
		public object Value
		{
			get { return this.associatedMergedCellsRegion != null ? this.associatedMergedCellsRegion.Value : this.value; }
			set
			{
				if (this.associatedMergedCellsRegion != null)
					this.associatedMergedCellsRegion.Value = value;
				else
					this.value = value;
			}
		}

		/// <summary>The cell's format.</summary>
		public IWorksheetCellFormat CellFormat
		{
			get { return this.associatedMergedCellsRegion != null ? this.associatedMergedCellsRegion.CellFormat : this.cellFormat; }
		}

		internal WorksheetMergedCellsRegion AssociatedMergedCellsRegion
		{
			get { return this.associatedMergedCellsRegion; }
		}

		internal void SetMergedCell(WorksheetMergedCellsRegion region)
		{
			this.associatedMergedCellsRegion = region;
		}

		/// <summary>
		/// Returns true for the value types that a cell can be saved with.
		/// </summary>
		public static bool IsCellTypeSupported(Type type)
		{
			if (type.IsEnum)
				return true;

			switch (type.FullName)
			{
				case "System.Byte":
				case "System.SByte":
				case "System.Int16":
				case "System.UInt16":
				case "System.Int32":
				case "System.UInt32":
				case "System.Int64":
				case "System.UInt64":
				case "System.Single":
				case "System.Double":
				case "System.Decimal":
				case "System.Boolean":
				case "System.Char":
				case "System.DateTime":
				case "System.String":
				case "System.Text.StringBuilder":
				case "System.DBNull":
					return true;
			}
			return false;
		}
	}
}
