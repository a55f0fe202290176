namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	using System;
	using System.Drawing;

	public partial class UltraGridExcelExporter
	{
		private partial class WorksheetPlaceholderCollection
		{
			private partial class Enumerator
			{
				/// <summary>
				/// Splits a column's allocated cells into the label part (the first labelSpan cells, across
				/// for a horizontal split, down otherwise) and the value part (the rest).
				/// </summary>
				static void SplitRegion( Rectangle region, int labelSpan, bool horizontalSplit, out Rectangle labelRect, out Rectangle valueRect )
				{
					if ( horizontalSplit )
					{
						int span = Math.Max( 0, Math.Min( labelSpan, region.Width ) );
						labelRect = new Rectangle( region.X, region.Y, span, region.Height );
						valueRect = new Rectangle( region.X + span, region.Y, region.Width - span, region.Height );
					}
					else
					{
						int span = Math.Max( 0, Math.Min( labelSpan, region.Height ) );
						labelRect = new Rectangle( region.X, region.Y, region.Width, span );
						valueRect = new Rectangle( region.X, region.Y + span, region.Width, region.Height - span );
					}
				}
			}
		}
	}
}
