namespace Infragistics.Win.UltraWinSchedule.DayView
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	// The day element's column widths for overlapping appointments and the inverted lines that
	// preview a column resize.
	public partial class DayUIElement
	{
		/// <summary>
		/// Splits <paramref name="width"/> among <paramref name="columnCount"/> columns with
		/// INTER_APPT_SPACING between them; the last column takes the pixels left over.
		/// </summary>
		internal int[] GetAppointmentColumnWidths( int width, int columnCount )
		{
			columnCount = Math.Max( 1, columnCount );

			int[] widths = new int[ columnCount ];
			int available = Math.Max( 0, width - DayUIElement.INTER_APPT_SPACING * ( columnCount - 1 ) );
			int columnWidth = available / columnCount;

			for ( int i = 0; i < columnCount; i++ )
				widths[ i ] = columnWidth;

			widths[ columnCount - 1 ] += available - columnWidth * columnCount;

			return widths;
		}

		// Inverts the pixels of rect (client coordinates) on the screen; inverting twice restores them.
		private void InvertRect( Rectangle rect )
		{
			Control control = this.Control;

			if ( control == null || control.IsDisposed )
				return;

			ControlPaint.FillReversibleRectangle( control.RectangleToScreen( rect ), Color.Black );
		}
	}
}
