namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Drawing;
	using Infragistics.Win.UltraWinSchedule.DayView;

	// The width half of the time slot descriptor area's metrics: the hour is drawn in the large font,
	// the minutes in the small one, beside a divider line as long as the minutes are wide.
	internal partial class TimeSlotDescriptorAreaMetrics
	{
		#region VerifyWidth
		private void VerifyWidth()
		{
			if ( !this.widthDirty )
				return;

			this.widthDirty = false;

			AppearanceData hourAppearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			HourUIElement.SetFontAppearanceDefaults( this.dayView.UseLargeFontOnHourElement, ref hourAppearance, ref flags );
			this.hourSize = this.dayView.MeasureString( hourAppearance, null, "00" );

			AppearanceData minuteAppearance = new AppearanceData();
			flags = AppearancePropFlags.FontData;
			HourUIElement.SetFontAppearanceDefaults( false, ref minuteAppearance, ref flags );
			this.minuteSize = this.dayView.MeasureString( minuteAppearance, null, "00" );

			this.shortDividerLineLength = this.minuteSize.Width + 2;
			this.width = DIVIDER_LINE_EDGE_PADDING * 2 + this.shortDividerLineLength + this.hourSize.Width + 2;
		}
		#endregion // VerifyWidth
	}
}
