#region Using

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    #region VisibleMonth Class

    /// <summary>
    /// Represents a visible month in the <see cref="UltraMonthViewMulti"/> control.
    /// </summary>
    public class VisibleMonth : Infragistics.Shared.SubObjectBase
    {
        #region Private Members
        
        private Month month = null;
        private int index = -1;
        private UltraMonthViewMultiBase owningControl = null;
        private Week[] weeks = null;
        private bool isAlternateMonth = false;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
		/// <param name="month">The month object that this object represents.</param>
		/// <param name="index">The index of the month.</param>
        /// <param name="owningControl">The owning control.</param>
        /// <remarks>
        /// <para>A new UltraMonthViewMulitVisibleMonth objects are created
        /// by the UltraMonthViewMulti control.</para>
        /// <para>These should not need to be instantiated in client code.</para>
        /// </remarks>
        internal VisibleMonth(
            Month month, int index, UltraMonthViewMultiBase owningControl)
        {
            if (month == null)
            {
                throw new ArgumentNullException();
            }

            this.month = month;
			this.index = index;
            this.owningControl = owningControl;
            // Computed from DateTime.Today, so the flag stays fixed until the next Reset even if
            // the current month changes.
            this.isAlternateMonth = this.CheckIfIsAlternateMonth();
        }

        /// <summary>
        /// Function for resetting the <see cref="VisibleMonth"/> object.
        /// </summary>
        /// <param name="month">The month object that the <see cref="VisibleMonth"/> represents.</param>
        /// <param name="index">The index of the <see cref="VisibleMonth"/> object within the <see cref="VisibleMonths"/> collection.</param>
        internal void Reset(Month month, int index)
        {
            if (month == null)
            {
                throw new ArgumentNullException();
            }

            // Reset reuses this object for a different month and slot, so every cached value has
            // to be refreshed here.
            this.index = index;

            // reset weeks array so new list is generated
            // will only be restored if Weeks property gets called
            this.weeks = null;

            this.month = month;
            // Recomputed because the new month can have the opposite parity to the old one.
            this.isAlternateMonth = this.CheckIfIsAlternateMonth();
        }

		/// <summary>
		/// Returns the <see cref="Month"/> that this object represents.
		/// </summary>
		public Month Month
        {
            get { return this.month; }
        }

        /// <summary>
        /// Zero-based row that this <see cref="VisibleMonth"/> object occupies.
        /// </summary>
        public int Row
        {
            get
            {
                // Row and Col map the linear index onto the grid. With AcrossThenDown and Width 3,
                // index 4 gives row 1, col 1; otherwise months fill columns first, and with Height
                // 2, index 3 gives row 1, col 1.
                Size dimensions = this.owningControl.MonthDimensionsResolved;

                if (this.owningControl.MonthOrientation == MonthOrientation.AcrossThenDown)
                {
                    return this.index / dimensions.Width;
                }
                else
                {
                    // Down-then-across layout: the row cycles every Height months.
                    return this.index % dimensions.Height;
                }
            }
        }


        /// <summary>
        /// Zero-based column that this <see cref="VisibleMonth"/> object occupies.
        /// </summary>
        public int Col
        {
            get
            {
                Size dimensions = this.owningControl.MonthDimensionsResolved;

                if (this.owningControl.MonthOrientation == MonthOrientation.AcrossThenDown)
                {
                    return this.index % dimensions.Width;
                }
                else
                {
                    // Down-then-across layout: the column advances once per Height months.
                    return this.index / dimensions.Height;
                }
            }
        }

        /// <summary>
        /// Returns the ui element that this object represents if one exists.
        /// </summary>
        public MonthUIElement UIElement
		{
			get 
			{ 
                    // The element is searched for on every call rather than cached, so the result
                    // follows the current element tree.
                    return (MonthUIElement)this.owningControl.CalendarControlUIElement().GetDescendant(typeof(MonthUIElement), this);
                }
        }

        /// <summary>
        /// 0 based index of month within collection of <see cref="VisibleMonths"/>.
        /// </summary>
        /// <seealso cref="VisibleMonths"/>
        public int Index
        {
            get { return this.index; }
        }

        /// <summary>
        /// Returns a list of <see cref="Week"/> objects representing the 
        /// <see cref="Week"/>'s that this month is comprised of and/or leading
        /// trailing <see cref="Week"/>'s
        /// </summary>
        public Week[] Weeks
        {
            get
            {
                // Built on first use and kept until Reset clears it.
                if (this.weeks == null)
                {
                    this.weeks = this.GetWeeks();
                }

                return this.weeks;
            }
        }

        /// <summary>
        /// Indicates whether this is the last <see cref="VisibleMonth"/> object and
        /// whether <see cref="UltraMonthViewMultiBase.TrailingDaysVisible"/> is true 
        /// indicating that trailing <see cref="Week"/> group should be shown..
        /// </summary>
        public bool ShowsTrailingDays
        {
            get 
            {
                // Only the last visible month shows trailing days.
                return 
                    this.owningControl.TrailingDaysVisible && this.owningControl.VisibleMonths.Count - 1 == this.index;
            }
        }

        /// <summary>
        /// Indicates whether this is the first <see cref="VisibleMonth"/> object and
        /// whether <see cref="UltraMonthViewMultiBase.TrailingDaysVisible"/> is true 
        /// indicating that leading <see cref="Week"/> group should be shown.
        /// </summary>
        public bool ShowsLeadingDays
        {
            get
            {
                // Only the first visible month shows leading days, and the same
                // TrailingDaysVisible setting decides it.
                return this.owningControl.TrailingDaysVisible && this.index == 0;
            }
        }

        /// <summary>
        /// Indicates whether this <see cref="VisibleMonth"/> displays the days of week
        /// header.
        /// </summary>
        /// <seealso cref="UltraMonthViewMultiBase.DayOfWeekDisplayStyle"/>
        public bool HasDayOfWeekHeader
        {
            get 
            {
                switch (this.owningControl.DayOfWeekDisplayStyle)
                {
                    case DayOfWeekDisplayStyle.None:
                        return false;
                    case DayOfWeekDisplayStyle.AllMonths:
                        return true;
                    case DayOfWeekDisplayStyle.FirstRow:
                    // FirstRow and any value not listed fall back to showing the header on the top
                    // row only.
                    default:
                        return this.Row == 0;
                }
            }
        }

        /// <summary>
        /// Indicates whether this is an alternate colored <see cref="VisibleMonth"/>. Only
        /// when <see cref="MonthViewMultiSettings.AlternateMonthColors"/> is greater than
        /// 1.
        /// </summary>
        public bool IsAlternateMonth
        {
            get { return this.isAlternateMonth; }
        }


        /// <summary>
        /// Called before Dispose(true) is called
        /// </summary>
        protected override void OnDispose()
        {
            this.month = null;
            base.OnDispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Determines if a given month number is an alternate color
        /// based on the current month.
        /// </summary>
        /// <param name="month">1-12 month number</param>
        /// <returns></returns>
        public static bool IsMonthAlternate(int month)
        {
            // The result depends on today's month. With today in March (odd), month 4 is alternate
            // and month 5 is not, and the answer flips when the month changes.
            DateTime today = DateTime.Today;
            int todayMonth = today.Month % 2;
            int otherMonth = month % 2;
            return !(todayMonth == otherMonth);
        }

        private bool CheckIfIsAlternateMonth()
        {
            return IsMonthAlternate(this.month.MonthNumber);
        }

        /// <summary>
        /// Lists the weeks to draw for this month, including an extra leading week for the first
        /// visible month and a fixed six weeks for the last one.
        /// </summary>
        private Week[] GetWeeks()
        {
            int monthNumber = this.Month.MonthNumber;
            int yearNumber = this.Month.Year.YearNumber;
            UltraCalendarInfo calInfo = this.owningControl.CalendarInfo;
            int weekNumberForFirstDayOfMonth = calInfo.GetWeekNumberForFirstDayOfMonth(monthNumber, yearNumber);
            int weekNumberForLastDayOfMonth = calInfo.GetWeekNumberForLastDayOfMonth(monthNumber, yearNumber);
            // The first week of January can belong to the previous year, so wrapping is measured
            // against that year's last week number.
            int lastWeekNumberInYear = monthNumber == 1 ? calInfo.LastWeekNumberInYear(yearNumber - 1) : calInfo.LastWeekNumberInYear(yearNumber);
            // Example: weeks 10 to 14 give 4. Across a year end, first week 52 and last week 1
            // with 53 weeks give 1 + (53 - 52) = 2.
            int count = weekNumberForLastDayOfMonth > weekNumberForFirstDayOfMonth ? weekNumberForLastDayOfMonth - weekNumberForFirstDayOfMonth : weekNumberForLastDayOfMonth + (lastWeekNumberInYear - weekNumberForFirstDayOfMonth);
  
            // add one because weekNumberForLastDayOfMonth does not count properly from weekNumberForFirstDayOfMonth
            count++;

            // If the 1st falls on the first day of the week, the month would start flush at the
            // top, so one earlier week is prepended to show leading days. From week 1 this steps
            // back to the previous year's last week.
            if (this.ShowsLeadingDays && index == 0 && calInfo.IsDateFirstDayOfWeek(new DateTime(yearNumber, monthNumber, 1)))
            {
                if (weekNumberForFirstDayOfMonth == 1)
                {
                    weekNumberForFirstDayOfMonth = calInfo.LastWeekNumberInYear(yearNumber - 1);
                }
                else
                {
                    weekNumberForFirstDayOfMonth -= 1;
                }

                count++;
            }

            if (this.ShowsTrailingDays && index == this.owningControl.VisibleMonths.Count - 1)
            {
                // The last visible month always gets six weeks. The last week number below only
                // feeds the year check that follows.
                count = 6;

                if (monthNumber == 12)
                {
                    if (lastWeekNumberInYear - weekNumberForFirstDayOfMonth < 5)
                    {
                        weekNumberForLastDayOfMonth = 5 - (lastWeekNumberInYear - weekNumberForFirstDayOfMonth);
                    }
                }
                else if (monthNumber == 1)
                {
                    if (weekNumberForLastDayOfMonth < weekNumberForFirstDayOfMonth)
                    {
                        weekNumberForLastDayOfMonth = 5 - (calInfo.LastWeekNumberInYear(yearNumber - 1) - weekNumberForFirstDayOfMonth);
                    }
                    else
                    {
                        weekNumberForLastDayOfMonth = weekNumberForFirstDayOfMonth + 5;
                    }
                }
                else
                {
                    weekNumberForLastDayOfMonth = weekNumberForFirstDayOfMonth + 5;
                }
            }

            // In January, a start week above the end week means the start week belongs to the
            // previous year, so the weeks are fetched from there.
            if (weekNumberForFirstDayOfMonth > weekNumberForLastDayOfMonth && monthNumber == 1)
            {
                yearNumber--;
            }

            int weekNumber = weekNumberForFirstDayOfMonth;
            ArrayList weeks = new ArrayList(5);

            for (int i = 0; i < count; i++)
            {
                weeks.Add(calInfo.GetWeek(weekNumber, yearNumber));
                weekNumber++;

                // Past the year's last week number, numbering restarts at 1 in the next year.
                if (weekNumber > lastWeekNumberInYear)
                {
                    weekNumber = 1;
                    yearNumber++;
                }
            }

            // The array has exactly count entries.
            return (Week[])weeks.ToArray(typeof(Week));
        }
    }
    #endregion
}
