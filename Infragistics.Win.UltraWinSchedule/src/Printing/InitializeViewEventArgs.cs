using System;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.WeekView;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
    /// Provides data for the InitializeDayView event.
	/// </summary>
    public class InitializeDayViewEventArgs : System.EventArgs
    {
		/// <summary>
		/// This field holds the reference exactly as it is passed to the constructor. The
		/// constructor does not check it for null.
		/// </summary>
		DayView.UltraDayView dayView = null;

        /// <summary>
        /// Initializes a new instance of <see cref="InitializeDayViewEventArgs"/>
        /// </summary>
        /// <param name="dayView"><see cref="DayView.UltraDayView"/> control being applied to the Day View element.</param>
        public InitializeDayViewEventArgs(DayView.UltraDayView dayView)
		{
			// The control is not copied, so a handler's changes go to the same control instance.
			this.dayView = dayView;
		}
		
		/// <summary>
		/// Gets the day view ultracontrol.
		/// </summary>
		public DayView.UltraDayView DayView
		{
			// There is no setter, so a handler can adjust the control but cannot replace it.
			get
			{
				return this.dayView;
			}
		}

    }


	
    /// <summary>
    /// Provides data for the InitializeWeekView event.
    /// </summary>
    public class InitializeWeekViewEventArgs : System.EventArgs
    {
		/// <summary>
		/// This field holds the week view exactly as it is passed. A null argument is stored
		/// unchanged.
		/// </summary>
		UltraWeekView weekView = null;

        /// <summary>
        /// Initializes a new instance of <see cref="InitializeWeekViewEventArgs"/>
        /// </summary>
        /// <param name="weekView"><see cref="UltraWeekView"/> control being applied to the Week View element.</param>
        public InitializeWeekViewEventArgs(UltraWeekView weekView)
		{
			this.weekView = weekView;
		}
		
		/// <summary>
		/// Gets the week view ultracontrol.
		/// </summary>
		public UltraWeekView WeekView
		{
			// The property is read-only and returns the stored instance, so any changes a handler
			// makes go to that control.
			get
			{
				return this.weekView;
			}
		}

    }



    /// <summary>
    /// Provides data for the InitializeMonthViewMulti event.
    /// </summary>
    public class InitializeMonthViewMultiEventArgs : System.EventArgs
    {
		/// <summary>
		/// This field holds the multi-month view exactly as it is passed. The constructor does not
		/// check it for null.
		/// </summary>
		UltraMonthViewMulti monthView = null;

        /// <summary>
        /// Initializes a new instance of <see cref="InitializeMonthViewMultiEventArgs"/>
        /// </summary>
        /// <param name="monthView"><see cref="UltraMonthViewMulti"/> control being applied to the Month View element.</param>
        public InitializeMonthViewMultiEventArgs(UltraMonthViewMulti monthView)
		{
			this.monthView = monthView;
		}
		
		/// <summary>
		/// Gets the month view ultracontrol.
		/// </summary>
		public UltraMonthViewMulti MonthViewMulti
		{
			// The property is read-only, so a handler adjusts the given control rather than
			// swapping in another.
			get
			{
				return this.monthView;
			}
		}

    }




    /// <summary>
    /// Provides data for the InitializeMonthViewSingle event.
    /// </summary>
    public class InitializeMonthViewSingleEventArgs : System.EventArgs
    {
		/// <summary>
		/// This field holds the single-month view exactly as it is passed. A null argument is
		/// stored unchanged.
		/// </summary>
		UltraMonthViewSingle monthView = null;

        /// <summary>
        /// Initializes a new instance of <see cref="InitializeMonthViewSingleEventArgs"/>
        /// </summary>
        /// <param name="monthView"><see cref="UltraMonthViewSingle"/> control being applied to the Month View element.</param>
        public InitializeMonthViewSingleEventArgs(UltraMonthViewSingle monthView)
		{
			this.monthView = monthView;
		}
		
		/// <summary>
		/// Gets the month view ultracontrol.
		/// </summary>
		public UltraMonthViewSingle MonthViewSingle
		{
			// The property returns the stored instance with no setter, so the event cannot
			// redirect to a different control.
			get
			{
				return this.monthView;
			}
		}

    }
}
