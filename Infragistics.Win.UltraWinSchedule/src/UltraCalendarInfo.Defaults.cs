namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Windows.Forms;

	public partial class UltraCalendarInfo
	{
		// The default date range of a calendar: the range that the Windows date controls take, which
		// leaves room for the day-by-day searches at both ends.
		static UltraCalendarInfo()
		{
			minDateDefault = DateTimePicker.MinimumDateTime.Date;
			maxDateDefault = DateTimePicker.MaximumDateTime.Date;
		}
	}
}
