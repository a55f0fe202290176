using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
	#region DayToolTipEventArgs

    /// <summary>
    /// DayToolTipEventArgs assists in providing day specific tool tips on a per day basis 
    /// in a <see cref="UltraMonthViewMulti" /> control.
    /// </summary>
	public class DayToolTipEventArgs : CancelEventArgs
    {
		#region Member Variables

		private string toolTip = string.Empty;
		/// <summary>
		/// Replaced by the constructor argument; this value is only a field default.
		/// </summary>
		private DateTime date = DateTime.Today;
        private UltraMonthViewMultiBase monthViewMulti = null;
		private Day day = null;

		#endregion // Member Variables

        /// <summary>
        /// Constructor.
        /// </summary>
		/// <param name="date">A DateTime specifying the date of the day.</param>
		/// <param name="message">A string specifying the tool tip message to display.</param>
        /// <param name="owningControl">The owning control.</param>
        public DayToolTipEventArgs(
			DateTime date, string message, UltraMonthViewMultiBase owningControl)
        {
			// The control is required because Day is resolved through its CalendarInfo.
			if (owningControl == null)
			{
				throw new ArgumentNullException();
			}

			this.date = date;
            // The message is not checked and may be null.
            this.toolTip = message;
            this.monthViewMulti = owningControl;
        }

		/// <summary>
		/// Change this property to display new text when the tooltip is displayed.
		/// </summary>
		public string ToolTip
		{
			get { return this.toolTip; }
			set { this.toolTip = value; }
		}

		/// <summary>
		/// Indicates the date of the day specified by x and y coordinates passed into 
		/// the method that fires the tool tip event.
		/// </summary>
		public DateTime Date
		{
			get { return this.date; }
		}

		/// <summary>
		/// Returns a Day object representing the output of the Date property.
		/// </summary>
		public Day Day
		{
			get
			{
				// Fetched on first access and cached. Date cannot change, so the cache never goes
				// stale.
				if (this.day == null)
				{
					this.day = this.monthViewMulti.CalendarInfo.GetDay(this.date, true);
				}
					
				return this.day;
			}
		}
	}

	#endregion // DayToolTipEventArgs        

	#region BeforeMonthScrollEventArgs

	/// <summary>
	/// Event arguments for Before Month Scroll event
	/// </summary>
	public class BeforeMonthScrollEventArgs : CancelEventArgs
	{
		private Month newFirstMonth = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="newFirstMonth"></param>
		public BeforeMonthScrollEventArgs(
			Month newFirstMonth)
		{
			// The constructor accepts null, but the setter below does not.
			this.newFirstMonth = newFirstMonth;
		}

		/// <summary>
		/// Gets or sets the new first month on the calendar
		/// </summary>
		public Month NewFirstMonth
		{
			get { return this.newFirstMonth; }
			set 
			{ 
				// Handlers may redirect the scroll, but not to null.
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				this.newFirstMonth = value; 
			}
		}
	}

	#endregion // BeforeMonthScrollEventArgs

    #region BeforeDisplayMonthPopupEventArgs

    /// <summary>
    /// Event arguments for Before Display Month Popup event
    /// </summary>
    public class BeforeDisplayMonthPopupEventArgs : CancelEventArgs
    {
        private Month month = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="monthClickedOn"></param>
        public BeforeDisplayMonthPopupEventArgs(
            Month monthClickedOn)
        {
            // The clicked month is required.
            if (monthClickedOn == null)
            {
                throw new ArgumentNullException();
            }

            this.month = monthClickedOn;
        }

        /// <summary>
        /// Gets the date that was clicked on in the CalendarInfo object
        /// </summary>
        public Month Month
        {
            get { return this.month; }
        }
    }

    #endregion // BeforeDisplayMonthPopupEventArgs

    #region AfterDisplayMonthPopupEventArgs
    /// <summary>
    /// Event arguments for After Display Month Popup event.
    /// </summary>
    public class AfterDisplayMonthPopupEventArgs : EventArgs
    {
        private Month monthClickedUpon = null;
        private Month monthToScrollTo = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="monthClickedOn">The month that was originally clicked on that resulted in the firing
        /// of the event.</param>
        public AfterDisplayMonthPopupEventArgs(
            Month monthClickedOn,
            Month monthScrollingTo)
        {
            if (monthClickedOn == null)
            {
                throw new ArgumentNullException();
            }

            this.monthClickedUpon = monthClickedOn;
            // Only the clicked month is checked; monthScrollingTo may be null.
            this.monthToScrollTo = monthScrollingTo;
        }

        /// <summary>
        /// Indicates the date that was clicked on in the calendar.
        /// </summary>
        public Month Month
        {
            get { return this.monthClickedUpon; }
        }

        /// <summary>
        /// Indicates the month that the calendar was scrolled to.
        /// </summary>
        public Month MonthScrollingTo
        {
            get { return this.monthToScrollTo; }
        }
    }

    #endregion // AfterDisplayMonthPopupEventArgs

    #region CancelableUIElementEventArgs

    /// <summary>
    /// CancelableUIElementEventArgs class
    /// </summary>
    public class CancelableUIElementEventArgs : CancelEventArgs
    {
        private UIElement element = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="element"></param>
        public CancelableUIElementEventArgs(UIElement element)
        {
            // The element is not checked and may be null.
            this.element = element;
        }

        /// <summary>
        /// Gets the element associated with the event
        /// </summary>
        public UIElement UIElement
        {
            get { return this.element; }
        }
    }

    #endregion // CancelableUIElementEventArgs

    #region BeforeMonthViewMultiPerformActionEventArgs

    /// <summary>
    /// Event arguments for BeforeMonthViewMultiPerformActionEventArgs.
    /// </summary>
    public class BeforeMonthViewMultiPerformActionEventArgs : CancelEventArgs
    {
        private Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction action;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="action">The action that will be taken.</param>
        public BeforeMonthViewMultiPerformActionEventArgs(
            Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction action)
        {
            this.action = action;
        }

        /// <summary>
        /// Indicates the action that will be taken.
        /// </summary>
        public Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction Action
        {
            get { return this.action; }
        }


    }

    #endregion // BeforeMonthViewMultiPerformActionEventArgs

    #region AfterMonthViewMultiPerformActionEventArgs

    /// <summary>
    /// Event arguments for AfterMonthViewMultiPerformActionEventArgs.
    /// </summary>
    public class AfterMonthViewMultiPerformActionEventArgs : EventArgs
    {
        private Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction action;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="action">The action that was taken.</param>
        public AfterMonthViewMultiPerformActionEventArgs(
            Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction action)
        {
            this.action = action;
        }

        /// <summary>
        /// The action that was taken.
        /// </summary>
        public Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction Action
        {
            get { return this.action; }
        }
    }

    #endregion // AfterMonthViewMultiPerformActionEventArgs
}
