using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.WeekView;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// Represents the methods that will handle the <see cref="UltraDayView.InitializeDayView"/> event.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A <see cref="InitializeDayViewEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraDayView.InitializeDayView"/>
	 public delegate void InitializeDayViewEventHandler(object sender, InitializeDayViewEventArgs e);

    /// <summary>
	/// Represents the methods that will handle the <see cref="UltraWeekView.InitializeWeekView"/> event.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A <see cref="InitializeWeekViewEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraWeekView.InitializeWeekView"/>
	 public delegate void InitializeWeekViewEventHandler(object sender, InitializeWeekViewEventArgs e);

	/// <summary>
	/// Represents the methods that will handle the <see cref="UltraMonthViewMulti.InitializeMonthViewMulti"/> event.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A <see cref="InitializeMonthViewMultiEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewMulti.InitializeMonthViewMulti"/>
	 public delegate void InitializeMonthViewMultiEventHandler(object sender, InitializeMonthViewMultiEventArgs e);

    /// <summary>
	/// Represents the methods that will handle the <see cref="UltraMonthViewSingle.InitializeMonthViewSingle"/> event.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A <see cref="InitializeMonthViewSingleEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewSingle.InitializeMonthViewSingle"/>
	 public delegate void InitializeMonthViewSingleEventHandler(object sender, InitializeMonthViewSingleEventArgs e);
}
