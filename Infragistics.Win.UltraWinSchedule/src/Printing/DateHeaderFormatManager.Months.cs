using System;
using System.Collections;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	// The months that a printed date range falls in, for its header caption.
	internal partial class DateHeaderFormatManager
	{
		/// <summary>
		/// Returns the first day of each month that the range from <paramref name="startDate"/> to
		/// <paramref name="endDate"/> touches, in order; at least one.
		/// </summary>
		internal static DateTime[] GetPrimaryMonths( DateTime startDate, DateTime endDate )
		{
			if ( endDate < startDate )
			{
				DateTime swap = startDate;
				startDate = endDate;
				endDate = swap;
			}

			ArrayList months = new ArrayList();
			DateTime month = new DateTime( startDate.Year, startDate.Month, 1 );
			DateTime last = new DateTime( endDate.Year, endDate.Month, 1 );

			while ( month <= last )
			{
				months.Add( month );

				if ( month.Year == DateTime.MaxValue.Year && month.Month == 12 )
					break;

				month = month.AddMonths( 1 );
			}

			return (DateTime[])months.ToArray( typeof( DateTime ) );
		}
	}
}
