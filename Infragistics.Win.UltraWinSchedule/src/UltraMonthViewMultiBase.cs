using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;


namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Provides a base implementation for UltraMonthViewMulti and UltraMonthViewSingle.
    /// </summary>
    /// <seealso cref="Appearance"/>
    /// <seealso cref="AppearanceHolder"/>
    /// <seealso cref="UltraMonthViewMulti"/>
    /// <seealso cref="UltraMonthViewSingle"/>
    public abstract partial class UltraMonthViewMultiBase : UltraScheduleControlBase, ISelectionManager
    {		
		#region Constants

		/// <summary>
		/// Defaults are held in constants so the ShouldSerialize and Reset members compare against
		/// the same values the fields start with.
		/// </summary>
		private const bool allowDragScrollDefault = false;
        private const bool allowMonthPopupDefault = true;
        private const UIElementBorderStyle borderStyleCalendarDefault = UIElementBorderStyle.None;
        private const UIElementBorderStyle borderStyleDayDefault = UIElementBorderStyle.None;
        private const UIElementBorderStyle borderStyleMonthHeaderDefault = UIElementBorderStyle.RaisedSoft;
        private const UIElementBorderStyle borderStyleMonthPopupDefault = UIElementBorderStyle.Solid;
        private const DayOfWeekDisplayStyle dayOfWeekDisplayStyleDefault = DayOfWeekDisplayStyle.AllMonths;
        protected const ResizeMode resizeModeDefault = ResizeMode.SizeToCalendar;
        private const bool scrollButtonsVisibleDefault = true;
        private const bool trailingDaysVisibleDefault = true;
        private const bool weekNumbersVisibleDefault = false;
        private static readonly Size monthDimensionsDefault = new Size(2, 1);
        private const MonthOrientation monthOrientationDefault = MonthOrientation.AcrossThenDown;
        private static readonly Size monthPaddingDefault = new Size(10, 8);
        private static readonly Size minimumDaySizeDefault = Size.Empty;
        private const int scrollChangeDefault = 1;
        private const TipStyleDay tipStyleDefault = TipStyleDay.None;
        private const bool useAlternateMonthAppearancesDefault = false;
        private const DayOfWeekCaptionStyle dayOfWeekCaptionStyleDefault = DayOfWeekCaptionStyle.FirstLetter;
        private const bool monthHeadersVisibleDefault = true;
        private const bool placeHoldersVisibleDefault = false;
        private const DayDisplayStyle dayDisplayStyleDefault = DayDisplayStyle.DayNumber;
        /// <summary>
        /// A value of -1 means the padding is computed from the header text height;
        /// MetricInfo.GetMonthHeaderSize uses maxHeight / 8 in that case.
        /// </summary>
        private static readonly Size monthHeaderPaddingDefault = new Size(-1, -1);
        private const bool overrideFontSettingsDefault = true;
        private const MonthHeaderCaptionStyle monthHeaderCaptionStyleDefault = MonthHeaderCaptionStyle.LongDescription;


		#endregion

		#region Private Members

		private static Cursor rightArrowCursor;

		private bool allowMonthSelection;
		private bool allowWeekSelection;
		private UltraMonthViewMultiBase.MetricInfo mi = null;
		private CalendarInfoChangedEventHandler calendarInfoChangedEventHandler = null;
		private CalendarLookChangedEventHandler calendarLookChangedEventHandler = null;
		private bool allowDragScroll = allowDragScrollDefault;
		private bool allowMonthPopup = allowMonthPopupDefault;
		private UIElementBorderStyle borderStyleCalendar = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleDay = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleMonthHeader = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleMonthPopup = UIElementBorderStyle.Default;
		private DayOfWeekDisplayStyle dayOfWeekDisplayStyle = dayOfWeekDisplayStyleDefault;
		protected ResizeMode resizeModeValue = resizeModeDefault;
		private bool scrollButtonsVisible = scrollButtonsVisibleDefault;
		private bool trailingDaysVisible = trailingDaysVisibleDefault;
		private bool weekNumbersVisible = weekNumbersVisibleDefault;
		private Size monthDimensions = monthDimensionsDefault;
		private MonthOrientation monthOrientation = monthOrientationDefault;
		private AppearanceHolder monthPopupAppearance = null;
		private AppearanceHolder scrollButtonAppearance = null;
		private int scrollChange = scrollChangeDefault;
		private TipStyleDay tipStyle = tipStyleDefault;
		private Month firstMonth = null;
		/// <summary>
		/// The version starts one above int.MinValue. MetricInfo starts at int.MinValue, so a
		/// MetricInfo built apart from the control still sees a mismatch on its first read.
		/// </summary>
		private int metricsVersion = int.MinValue + 1;
		private Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonths visibleMonths = null;
		private Size monthPadding = monthPaddingDefault;
		private Size minimumDaySize = minimumDaySizeDefault;
		private bool useAlternateMonthAppearances = useAlternateMonthAppearancesDefault;
		private Size monthHeaderPadding = monthHeaderPaddingDefault;
		private DayOfWeekCaptionStyle dayOfWeekCaptionStyle = dayOfWeekCaptionStyleDefault;
		private bool monthHeadersVisible = monthHeadersVisibleDefault;
		private System.Windows.Forms.ToolTip toolTip = null;
		private bool placeHoldersVisible = placeHoldersVisibleDefault;
		private DayDisplayStyle dayDisplayStyle = dayDisplayStyleDefault;
		private bool overrideFontSettings = overrideFontSettingsDefault;
		private UltraMonthPopupControl monthPopupControl = null;
		private EventHandler monthPopupCloseUpEventHandler = null;
		private MonthHeaderCaptionStyle monthHeaderCaptionStyle = monthHeaderCaptionStyleDefault;
		private Control monthCalendarControl = null;
		private EventHandler disposedEventHandler = null;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
		private string[] filterByOwnerKeys = null;
		private Owner[] filterByOwners = null;
		private ISelectableItem pivotItem = null;
		/// <summary>
		/// Set while drag-scrolling to the direction last chosen by DoesDragNeedScrollHorizontal,
		/// and read by DoDragScrollHorizontal.
		/// </summary>
		private bool scrollLeft = true;
		private ISelectionStrategy currentDaySelectionStrategy = null;
		/// <summary>
		/// Snapshot of the selection taken when a selection gesture starts. Selection changes are
		/// applied against it, so each drag step replaces the change made by the step before.
		/// </summary>
		private SelectedDateRanges initialSelection = null;
		/// <summary>
		/// Built on first use by GetMonthCaption and reused for every call after that.
		/// </summary>
		private Regex monthCaptionRegex = null;
		/// <summary>
		/// Holds the month being formatted only while Regex.Replace is running, so the match
		/// evaluator can read it. It is null at all other times.
		/// </summary>
		private MonthOfYear currentMonthOfYear = null;

		#endregion // Private Members

		#region Constructor


		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMonthViewMultiBase"/> class.
		/// </summary>
        protected UltraMonthViewMultiBase()
        {
            // MetricInfo measures on its first read, as its version differs from metricsVersion;
            // measuring here would run overrides and properties before the derived constructor
            // body.
            this.mi = new MetricInfo(this);
            
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ContainerControl, false);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
          
            // The defaults come from virtual properties, so a derived class can override them.
            // They are called from the base constructor, before the derived constructor body runs.
            this.allowWeekSelection = AllowWeekSelectionDefault;
            this.allowMonthSelection = AllowMonthSelectionDefault;
        }

		#endregion Constructor	

		#region Abstract Members

		/// <summary>
		/// Invalidates the calendar control UI element.
		/// </summary>
		protected abstract void InvalidateCalendarControlUIElement();

		/// <summary>
		/// Returns the resolved border style of the calendar control element.
		/// </summary>
		protected abstract UIElementBorderStyle CalendarControlBorderStyleResolved();

		/// <summary>
		/// Determines whether the calendar should receive focus when an item is activated.
		/// </summary>
		protected abstract bool ShouldCalendarReceiveFocus();

		/// <summary>
		/// Returns the UI element that contains the calendar.
		/// </summary>
		protected internal abstract ControlUIElementBase CalendarControlUIElement();

		/// <summary>
		/// Resolves the appearance of the calendar.
		/// </summary>
		/// <param name="appearance">The appearance to be resolved.</param>
		/// <param name="requestedProps">Which specific properties to request from the appearance.</param>
		protected internal abstract void ResolveCalendarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		/// <summary>
		/// Initializes the font override settings of the specified appearance.
		/// </summary>
		/// <param name="appearance">The appearance to initialize.</param>
		protected internal abstract void InitializeFontOverride(ref AppearanceData appearance);

		#endregion // Abstract Members
    
		#region Event Handler Properties

        #region CalendarInfoChangedHandler

        /// <summary>
        /// Gets the CalendarInfoChanged event handler.
        /// </summary>
        protected CalendarInfoChangedEventHandler CalendarInfoChangedHandler
        {
            // The delegate is created once and cached so that the same instance is used to
            // subscribe and to unsubscribe. A new delegate each time would leave -= unable to
            // remove the earlier handler.
            get
            {
                if (this.calendarInfoChangedEventHandler == null)
                    this.calendarInfoChangedEventHandler = new CalendarInfoChangedEventHandler(this.CalendarInfoChanged);

                return this.calendarInfoChangedEventHandler;
            }
        }


        #endregion  // CalendarInfoChangedHandler
        #region CalendarLookChangedHandler

        /// <summary>
        /// Gets the CalendarLookChanged event handler.
        /// </summary>
        protected CalendarLookChangedEventHandler CalendarLookChangedHandler
        {
            get
            {
                if (this.calendarLookChangedEventHandler == null)
                    this.calendarLookChangedEventHandler = new CalendarLookChangedEventHandler(this.CalendarLookChanged);

                return this.calendarLookChangedEventHandler;
            }
        }


        #endregion  // CalendarLookChangedHandler

		#region DisposedEventHandler

		/// <summary>
		/// Cached for the same reason as the other handler properties: the ToolTip's Disposed event
		/// is removed using the identical delegate.
		/// </summary>
		private EventHandler DisposedEventHandler
		{
			get
			{
				if (this.disposedEventHandler == null)
					this.disposedEventHandler = new EventHandler(this.OnSubObjectDisposed);

				return this.disposedEventHandler;
			}
		}

		#endregion // DisposedEventHandler

		#region MonthPopupCloseUpEventHandler

		/// <summary>
		/// Cached so the delegate passed to DropDownManager stays the same object on every
		/// drop-down.
		/// </summary>
		private EventHandler MonthPopupCloseUpEventHandler
		{
			get
			{
				if (this.monthPopupCloseUpEventHandler == null)
					this.monthPopupCloseUpEventHandler = new EventHandler(this.OnMonthPopupClosed);

				return this.monthPopupCloseUpEventHandler;
			}
		}

		#endregion // MonthPopupCloseUpEventHandler

        #endregion	// Event Handler Properties

        #region Methods

        #region Protected Methods

            #region CalendarInfoChanged
        /// <summary>
        /// Called when the CalendarInfo property of the control is changed
        /// </summary>
        protected virtual void CalendarInfoChanged(object sender, CalendarInfoChangedEventArgs e)
        {
            // Changes whose PropId is not a PropertyIds value are ignored.
            if (!(e.PropChangeInfo.PropId is PropertyIds))
                return;

            PropertyIds propId = (PropertyIds)e.PropChangeInfo.PropId;

            switch (propId)
            {
                // A new streamer or a new Owners collection can change which keys resolve to
                // owners, so the cached owner array is dropped.
                case PropertyIds.CalendarInfoStreamer:
                case PropertyIds.Owners:
                    this.DirtyFilterByOwners();
                    break;		
            }
        }
            #endregion  // CalendarInfoChanged

            #region CalendarLookChanged

        /// <summary>
        /// Called when the CalendarLook property has changed.
        /// </summary>
        protected virtual void CalendarLookChanged(object sender, CalendarLookChangedEventArgs e)
        {

        }
            #endregion  // CalendarLookChanged

            #region OnSubObjectPropChanged

            ///<summary>
            /// Notifies the object that a subobject has been modified.
            ///</summary>
            protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
            {
                base.OnSubObjectPropChanged(propChangeInfo);
            }
            #endregion  // OnSubObjectPropChanged

            #region OnCalendarInfoAttach

        /// <summary>
        /// Called when the CalendarInfo property value is about to change. This method unhooks the 
        /// old CalendarInfoChanged handler and hooks up the new one.
        /// </summary>
        /// <param name="newInfo"></param>
        /// <param name="oldInfo"></param>
        protected override void OnCalendarInfoAttach(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
        {
            // The old info is unhooked before the new one is hooked, so switching to the same
            // instance still leaves exactly one subscription.
            base.OnCalendarInfoAttach(newInfo, oldInfo);

            if (oldInfo != null)
                oldInfo.CalendarInfoChanged -= this.CalendarInfoChangedHandler;

            if (newInfo != null)
                newInfo.CalendarInfoChanged += this.CalendarInfoChangedHandler;

            // Since the filtering of appointments and notes is also based on owners,
            // we need to dirty the filter by owners cache so its built again.
            //
            this.filterByOwners = null;
        }
            #endregion  // OnCalendarInfoAttach

            #region OnCalendarLookAttach

        /// <summary>
        /// Called when the CalendarLook property value is about to change. This method unhooks the 
        /// old CalendarLookChanged handler and hooks up the new one.
        /// </summary>
        protected override void OnCalendarLookAttach(UltraCalendarLook newLook, UltraCalendarLook oldLook)
        {
            if (oldLook != null)
                oldLook.CalendarLookChanged -= this.CalendarLookChangedHandler;

            if (newLook != null)
                newLook.CalendarLookChanged += this.CalendarLookChangedHandler;
        }
            #endregion  // OnCalendarLookAttach

            #region OnPropertyChanged

        /// <summary>
        /// Called when a property has been changed.
        /// </summary>
        /// <param name="e">A property notification info object.</param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // A null e skips this block. The PropertyIds check below reads e.ChangeInfo without a
            // null check.
            if (e != null && e.ChangeInfo.PropId is UltraControlPropIds)
            {
                UltraControlPropIds propId = (UltraControlPropIds)e.ChangeInfo.PropId;
                switch (propId)
                {
                    // A new DisplayStyle changes sizes. The metrics are versioned first so that
                    // AdjustSizeIfPossible and the element rebuild measure with new values.
                    case UltraControlPropIds.DisplayStyle:
                        this.MetricsChanged();
						this.AdjustSizeIfPossible();
                        this.DirtyCalendarElements();
                        // When the calendar is drawn by a separate control, this control's own
                        // element tree also needs its children rebuilt.
                        if (!this.Equals(MonthCalendarControl))
                            ControlUIElement.DirtyChildElements(true);
						break;
                    default:
						ControlUIElement.Invalidate();
						if (!this.Equals(MonthCalendarControl))
							ControlUIElement.Invalidate();
                        break;
                }
            }

            // Month orientation changes the order in which months appear, so listeners are told
            // the visible months changed.
            if (e.ChangeInfo.PropId is PropertyIds && (PropertyIds)e.ChangeInfo.PropId == PropertyIds.MonthOrientation)
			{
				this.FireOnVisibleMonthsChanged( );
			}

			base.OnPropertyChanged(e);
		}
            #endregion  // OnPropertyChanged

			#region ButtonStyleChanged

		/// <summary>
		/// Called when the ButtonStyle property has changed.
		/// </summary>
		protected virtual void ButtonStyleChanged()
		{
			// Button style affects measured sizes, so the metrics version is bumped before any
			// resize is attempted.
			this.MetricsChanged();
			this.AdjustSizeIfPossible();

			if (!this.Equals(MonthCalendarControl))
				ControlUIElement.DirtyChildElements(true);
		}

			#endregion // ButtonStyleChanged
			
        #endregion	// Protected Methods

        #region Private Methods

        #region ClearSelection
        /// <summary>
        /// Clears the Selected Ranges
        /// </summary>
        protected bool ClearSelection()
        {
            // Returns true only if ranges are still left after Clear.
            this.CalendarInfo.SelectedDateRanges.Clear();

            if (this.CalendarInfo.SelectedDateRanges.Count != 0)
                return true;

            return false;
        }
        #endregion  // ClearSelection

		#region Selection Helpers

		/// <summary>
		/// Returns the week nearest to the specified point.
		/// </summary>
		/// <param name="point">The point relative to the calendar.</param>
		/// <param name="calendarControlUIElement">The element containing the calendar.</param>
		protected Week WeekNearestPoint(Point point, ControlUIElementBase calendarControlUIElement)
		{
			if (calendarControlUIElement == null)
				return null;

			UIElement element = calendarControlUIElement.ElementFromPoint(point);

			if (element != null)
			{
				WeekUIElement weekElement = element.GetAncestor(typeof(WeekUIElement)) as WeekUIElement;

				if (weekElement != null)
					return weekElement.Week;
			}
			else
			{
				// Only reached when no element is under the point, so the point lies off the
				// calendar.
				if (point.X < 0 || point.Y < 0)
				{
					VisibleMonth firstVisibleMonth = this.VisibleMonths[0];
					return firstVisibleMonth.Weeks[0];
				}

				if (point.Y > this.Height || point.X > this.Width)
				{
					VisibleMonth lastVisibleMonth = this.VisibleMonths[this.VisibleMonths.Count - 1];
					// Weeks is a one-dimensional array, so GetLength(0) - 1 is the index of its
					// last week.
					return lastVisibleMonth.Weeks[lastVisibleMonth.Weeks.GetLength(0) - 1];
				}
			}

			return null;
		}

		/// <summary>
		/// Selects or unselects the days of the specified week.
		/// </summary>
		protected bool InternalWeekSelected(Week week, bool clearCurrentSelection, bool select, SelectedDateRanges initialSelection)
		{
			if (week == null)
				return true;

			bool selectionChanged = false;
			// The selection changed flag is not given back to callers; only the result of
			// ApplySelectionChange is returned.
			return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange(initialSelection, week.FirstDate, week.LastDate, select, clearCurrentSelection, ref selectionChanged);
		}

		/// <summary>
		/// Selects or unselects the days between the pivot week and the specified week.
		/// </summary>
		protected bool InternalWeekRangeSelected(Week pivotWeek, Week selectWeek, bool clearCurrentSelection, bool select, SelectedDateRanges initialSelection)
		{
			if (pivotWeek == null || selectWeek == null)
				return true;

			bool selectionChanged = false;
			int increment = 7;
			DateTime startDate = pivotWeek.FirstDate;
			DateTime endDate = selectWeek.LastDate;

			// For example, a pivot week of 8–14 with a target week of 1–7 gives start 14, end 1
			// and increment -7.
			if (pivotWeek.FirstDate > selectWeek.FirstDate)
			{
				increment *= -1;
				startDate = pivotWeek.LastDate;
				endDate = selectWeek.FirstDate;
			}

			return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange(initialSelection, startDate, endDate, select, clearCurrentSelection, ref selectionChanged, increment);
		}

		/// <summary>
		/// Selects or unselects the specified day.
		/// </summary>
		protected bool InternalDaySelected(Day day, bool clearCurrentSelection, bool select, SelectedDateRanges initialSelection)
		{
			if (day == null)
				return true;

			bool selectionChanged = false;
			DateTime date = day.Date;
			return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange(initialSelection, date, date, select, clearCurrentSelection, ref selectionChanged);
		}

		/// <summary>
		/// Selects or unselects the days between the pivot date and the specified date.
		/// </summary>
		protected bool InternalDayRangeSelection(DateTime pivotDate, DateTime selectItemDate, bool clearSelection, bool select, SelectedDateRanges initialSelection)
		{
			bool selectionChanged = false;
			return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange(initialSelection, pivotDate, selectItemDate, select, clearSelection, ref selectionChanged);
		}

		/// <summary>
		/// Returns the day nearest to the specified point.
		/// </summary>
		/// <param name="point">The point relative to the calendar.</param>
		/// <param name="calendarControlUIElement">The element containing the calendar.</param>
		/// <param name="pivotItem">The current pivot item.</param>
		protected Day DayNearestPoint(Point point, ControlUIElementBase calendarControlUIElement, ISelectableItem pivotItem)
		{
			if (calendarControlUIElement == null)
				return null;

			Day day = this.InternalGetDayFromPoint(point, calendarControlUIElement);

			if (day != null)
			{
				if (!day.EnabledResolved)
				{
					Day pivotDay = pivotItem as Day;

					if (pivotDay != null)
					{
						// The search goes away from the pivot, so a drag across a disabled day
						// does not go back past the pivot.
						ClosestDayToReturn direction = pivotDay.Date < day.Date ? ClosestDayToReturn.Before : ClosestDayToReturn.After;
						day = this.CalendarInfo.GetClosestSelectableDay(day.Date, direction);
					}
				}

				return day;
			}

			VisibleMonth visibleMonth = null;
			UIElement element = this.CalendarControlUIElement().ElementFromPoint(point);

			if (element != null)
				visibleMonth = element.GetContext(typeof(VisibleMonth), true) as VisibleMonth;

			if (visibleMonth != null)
			{
				// Inside a visible month but not on a day. The week row decides which edge of the
				// month is used.
				WeekUIElement weekElement = element.GetAncestor(typeof(WeekUIElement)) as WeekUIElement;
				int lastWeekIndex = visibleMonth.Weeks.GetLength(0) - 1;
				bool useStartOfMonth = true;

				// A middle week returns its last date without a selectability check. Only the
				// first and last weeks go through GetClosestSelectableDay below.
				if (weekElement != null)
				{
					if (weekElement.VisibleWeekNumber == 0)
						useStartOfMonth = true;
					else if (weekElement.VisibleWeekNumber == lastWeekIndex)
						useStartOfMonth = false;
					else
						return this.CalendarInfo.GetDay(weekElement.Week.LastDate, true);
				}
				else if (element.GetAncestor(typeof(MonthHeaderAreaUIElement)) != null)
					useStartOfMonth = true;
				else if (element.GetAncestor(typeof(DayOfWeekHeaderAreaUIElement)) != null)
					useStartOfMonth = true;
				else
					useStartOfMonth = false;

				DateTime date = DateTime.Today;

				if (useStartOfMonth)
				{
					// When leading days are shown, the edge is the first date in the grid, which
					// may fall in the previous month.
					if (visibleMonth.ShowsLeadingDays)
						date = visibleMonth.Weeks[0].FirstDate;
					else
						date = new DateTime(visibleMonth.Month.Year.YearNumber, visibleMonth.Month.MonthNumber, 1);
				}
				else if (visibleMonth.ShowsTrailingDays)
					date = visibleMonth.Weeks[lastWeekIndex].LastDate;
				else
					date = new DateTime(visibleMonth.Month.Year.YearNumber, visibleMonth.Month.MonthNumber, visibleMonth.Month.DaysInMonth);

				return this.CalendarInfo.GetClosestSelectableDay(date, useStartOfMonth ? ClosestDayToReturn.OnOrAfter : ClosestDayToReturn.OnOrBefore);
			}

			// Off the calendar above or left of it, this returns the first day shown without
			// checking selectability. It assumes at least one visible month.
			if (point.X < 0 || point.Y < 0)
			{
				visibleMonth = this.VisibleMonths[0];

				if (visibleMonth.ShowsLeadingDays)
					return this.CalendarInfo.GetDay(visibleMonth.Weeks[0].FirstDate, true);

				return this.CalendarInfo.GetDay(new DateTime(visibleMonth.Month.Year.YearNumber, visibleMonth.Month.MonthNumber, 1), true);
			}

			if (point.X > this.Width || point.Y > this.Height)
			{
				visibleMonth = this.VisibleMonths[this.VisibleMonths.Count - 1];
				DateTime lastDate = visibleMonth.Weeks[visibleMonth.Weeks.GetUpperBound(0)].LastDate;

				if (visibleMonth.ShowsTrailingDays)
					return this.CalendarInfo.GetDay(lastDate, true);

				// Trailing days are hidden, so the search steps back from the grid's last date to
				// the last date in the visible month itself.
				int monthNumber = visibleMonth.Month.MonthNumber;
				while (lastDate.Month != monthNumber)
					lastDate = lastDate.AddDays(-1);

				return this.CalendarInfo.GetDay(lastDate, true);
			}

			return null;
		}

		/// <summary>
		/// Returns the month nearest to the specified point.
		/// </summary>
		/// <param name="point">The point relative to the calendar.</param>
		/// <param name="calendarControlUIElement">The element containing the calendar.</param>
		protected Month MonthNearestPoint(Point point, ControlUIElementBase calendarControlUIElement)
		{
			if (calendarControlUIElement == null)
				return null;

			UIElement element = calendarControlUIElement.ElementFromPoint(point);
			MonthUIElement monthElement = null;

			if (element != null)
				monthElement = element.GetAncestor(typeof(MonthUIElement)) as MonthUIElement;

			if (monthElement != null)
				return monthElement.VisibleMonth.Month;

			if (element == null)
			{
				if (point.X < 0 || point.Y < 0)
				{
					VisibleMonth firstVisibleMonth = this.VisibleMonths[0];
					return firstVisibleMonth.Month;
				}

				if (point.Y > this.Height || point.X > this.Width)
				{
					VisibleMonth lastVisibleMonth = this.VisibleMonths[this.VisibleMonths.Count - 1];
					return lastVisibleMonth.Month;
				}
			}

			return null;
		}

		/// <summary>
		/// Selects or unselects the days of the specified month.
		/// </summary>
		protected bool InternalMonthSelected(Month month, bool clearCurrentSelection, bool select, SelectedDateRanges initialSelection)
		{
			if (month == null)
				return true;

			bool selectionChanged = false;
			DateTime firstMonthDay = new DateTime(month.Year.YearNumber, month.MonthNumber, 1);
			DateTime lastMonthDay = new DateTime(firstMonthDay.Year, firstMonthDay.Month, month.DaysInMonth);
			return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange(initialSelection, firstMonthDay, lastMonthDay, select, clearCurrentSelection, ref selectionChanged);
		}

		/// <summary>
		/// Selects or unselects the days between the pivot month and the specified month.
		/// </summary>
		protected bool InternalMonthRangeSelected(Month pivotMonth, Month selectedItemMonth, bool clearCurrentSelection, bool select, SelectedDateRanges initialSelection)
		{
			if (pivotMonth == null || selectedItemMonth == null)
				return true;

			DateTime firstPivotDay = new DateTime(pivotMonth.Year.YearNumber, pivotMonth.MonthNumber, 1);
			DateTime lastPivotDay = new DateTime(firstPivotDay.Year, firstPivotDay.Month, pivotMonth.DaysInMonth);
			DateTime firstSelectedDay = new DateTime(selectedItemMonth.Year.YearNumber, selectedItemMonth.MonthNumber, 1);
			DateTime lastSelectedDay = new DateTime(firstSelectedDay.Year, firstSelectedDay.Month, selectedItemMonth.DaysInMonth);

			DateTime startDate = firstPivotDay;
			DateTime endDate = lastSelectedDay;
			// For example, a pivot in February 2001 gives an increment of 28. It is 31 when the
			// pivot is in January.
			int increment = pivotMonth.DaysInMonth;

			if (firstPivotDay > firstSelectedDay)
			{
				startDate = lastPivotDay;
				endDate = firstSelectedDay;
				increment *= -1;
			}

			bool selectionChanged = false;
			return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange(initialSelection, startDate, endDate, select, clearCurrentSelection, ref selectionChanged, increment);
		}

		#endregion // Selection Helpers


        #region Event Handlers

	    #region OnSubObjectDisposed

        /// <summary>
        /// Called when a subobject is disposed. Unhooks any events that were wired to it.
        /// </summary>
        /// <param name="sender">SubObject that is being Disposed.</param>
        /// <param name="e">A System.EventArgs that contains the event data. </param>
        private void OnSubObjectDisposed(object sender, EventArgs e)
        {
            // Only the tooltip is tracked here. Clearing the field lets the ToolTip property build
            // a new one the next time it is read.
            if (sender == this.toolTip)
            {
                this.toolTip.Disposed -= this.DisposedEventHandler;
                this.toolTip = null;
            }
        }

	    #endregion  // OnSubObjectDisposed

	    #endregion // Event Handlers

        #region PerformCalendarAction

		/// <summary>
		/// Performs the given MonthCalendarAction.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="shift">True if the shift key is down; else false.</param>
		/// <param name="control">True if the control key is down; else false.</param>
		/// <returns>True if the messageInfo should be handled; else false.</returns>
		protected bool PerformCalendarAction(MonthCalendarAction actionCode, bool shift, bool control)
		{
			UltraCalendarInfo ci = this.CalendarInfo;
			
			switch (actionCode)
			{
                case MonthCalendarAction.FirstVisibleDayKeepSelection:
                // The first visible day is the first grid date, or day 1 of the month when leading
                // days are hidden. It is then moved forward to the nearest selectable date.
                case MonthCalendarAction.FirstVisibleDay:
                    // Set the current day to the first day displayed in the first visible month.
                    if (this.VisibleMonths.Count == 0)
                        return false;
					
                    VisibleMonth visibleMonth = this.VisibleMonths[0];
                    
                    DateTime day = visibleMonth.Weeks[0].FirstDate;
					if (!visibleMonth.ShowsLeadingDays)
                        day = new DateTime(visibleMonth.Month.Year.YearNumber, visibleMonth.Month.MonthNumber, 1);

                    // GetClosestSelectableDate returns its result through day and gives false when
                    // no selectable date exists in that direction.
                    if (!ci.GetClosestSelectableDate( day, ClosestDayToReturn.OnOrAfter, ref day ))
                        return false;

                    Day firstDay = ci.GetDay(day, true);

					if (actionCode == MonthCalendarAction.FirstVisibleDayKeepSelection)
						ci.ActiveDay = firstDay;
					else if (!this.SelectionStrategy.ProcessKeyBoardItem(firstDay, shift, control))
                        return false;
					
                    // The scroll happens after the selection so that the selection is made against
                    // the current layout.
                    if (this.GetVisibleMonthForDate(day) == null)
                    {
                        this.InternalEnsureVisible(ci.GetMonth(day));
                    }

                    this.MonthCalendarControl.Update();
                    return true;
                case MonthCalendarAction.LastVisibleDayKeepSelection:
                case MonthCalendarAction.LastVisibleDay:
                    // Set the current day to the last day displayed in the last visible month.
                    if (this.VisibleMonths.Count == 0)
                        return false;

                    visibleMonth = this.VisibleMonths[this.VisibleMonths.Count - 1];

					// For a one-dimensional Weeks array, Length - 1 is the last week, the same
					// index GetLength(0) - 1 gives.
					day = visibleMonth.Weeks[visibleMonth.Weeks.Length - 1].LastDate;
                    if (!visibleMonth.ShowsTrailingDays)
						day = new DateTime(visibleMonth.Month.Year.YearNumber, visibleMonth.Month.MonthNumber, visibleMonth.Month.DaysInMonth);

                    if (!ci.GetClosestSelectableDate( day, ClosestDayToReturn.OnOrBefore, ref day ))
                        return false;

                    Day lastDay = ci.GetDay(day, true);

					if ( actionCode == MonthCalendarAction.LastVisibleDayKeepSelection )
						ci.ActiveDay = lastDay;
					else if (!this.SelectionStrategy.ProcessKeyBoardItem(lastDay, shift, control ) )
                        return false;
					
                    if (this.GetVisibleMonthForDate(day) == null)
                        this.InternalEnsureVisible(ci.GetMonth(day));

                    this.MonthCalendarControl.Update();

                    return true;
                case MonthCalendarAction.FirstDayOfMonth:
				case MonthCalendarAction.FirstDayOfMonthKeepSelection:
				
                    // Needs an ActiveDay and at least one visible month, because the date it
                    // starts from is the active day.
                    if (ci.ActiveDay == null || this.VisibleMonths.Count == 0)
                        return false;

                    DateTime activeDay = ci.ActiveDay.Date;
                    int m = activeDay.Month;
                    int y = activeDay.Year;

                    DateTime newDate = new DateTime(y, m, 1);
                    Day firstDayInMonth = null;
                    bool found = ci.GetClosestSelectableDate( newDate, ClosestDayToReturn.OnOrAfter, ref newDate );
					DateTime minDate = ci.MinDate;

                    // If the active day is already the first selectable day of its month, the
                    // search steps back one month at a time so that repeated presses keep moving.
                    // It stops when nothing is found or MinDate is reached.
                    while (found && newDate == activeDay && newDate > minDate)
                    {
                        // For example, January 2005 steps back to December 2004.
                        if (m == 1)
                        {
                            m = 12;
                            y--;
                        }
                        else
                        {
                            m--;
                        }

                        found = ci.GetClosestSelectableDate( new DateTime(y, m, 1), ClosestDayToReturn.OnOrAfter, ref newDate );
                    }

                    if (!found)
                        return false;

                    firstDayInMonth = ci.GetDay(newDate, true);
					
					if ( actionCode == MonthCalendarAction.FirstDayOfMonthKeepSelection )
						ci.ActiveDay = firstDayInMonth;
					else if (!this.SelectionStrategy.ProcessKeyBoardItem(firstDayInMonth, shift, control ) )
                        return false;

                    // Make that day visible
                    if (firstDayInMonth != null &&
                        this.GetVisibleMonthForDate(firstDayInMonth.Date) == null)
                    {
                        this.InternalEnsureVisible(ci.GetMonth(firstDayInMonth.Date));
                    }

                    this.MonthCalendarControl.Update();

                    return true;
                case MonthCalendarAction.LastDayOfMonth:
				case MonthCalendarAction.LastDayOfMonthKeepSelection:
				
                    if (ci.ActiveDay == null || this.VisibleMonths.Count == 0)
                        return false;

                    activeDay = ci.ActiveDay.Date;
                    m = activeDay.Month;
                    y = activeDay.Year;
                    // DateTime uses the Gregorian calendar, so the day count comes from the
                    // invariant culture's Gregorian calendar, whatever the current culture's is.
                    System.Globalization.Calendar calendar = CultureInfo.InvariantCulture.Calendar;
                    newDate = new DateTime(y, m, calendar.GetDaysInMonth(y, m) );
                    Day lastDayInMonth = null;
                    found = ci.GetClosestSelectableDate( newDate, ClosestDayToReturn.OnOrBefore, ref newDate );
					DateTime maxDate = ci.MaxDate;

                    // The mirror of the first-day case: when already on the last selectable day,
                    // the search steps forward one month at a time until MaxDate.
                    while (found && newDate == activeDay && newDate < maxDate)
                    {
                        if (m == 12)
                        {
                            m = 1;
                            y++;
                        }
                        else
                        {
                            m++;
                        }

                        found = ci.GetClosestSelectableDate( new DateTime(y, m, calendar.GetDaysInMonth(y, m) ), ClosestDayToReturn.OnOrBefore, ref newDate );
                    }

                    if (!found)
                        return false;

                    lastDayInMonth = ci.GetDay(newDate, true);
					
					if ( actionCode == MonthCalendarAction.LastDayOfMonthKeepSelection )
						ci.ActiveDay = lastDayInMonth;
					else if (!this.SelectionStrategy.ProcessKeyBoardItem(lastDayInMonth, shift, control ) )
                        return false;

                    // Make that day visible
                    if (lastDayInMonth != null &&
                        this.GetVisibleMonthForDate(lastDayInMonth.Date) == null)
                    {
                        this.InternalEnsureVisible(ci.GetMonth(lastDayInMonth.Date));
                    }

                    this.MonthCalendarControl.Update();

                    return true;
                case MonthCalendarAction.FirstVisibleDayOfWeekKeepSelection:
				case MonthCalendarAction.FirstVisibleDayOfWeek:
				
                    if (ci.ActiveDay == null)
                        return false;

                    DateTime newActiveDay = ci.ActiveDay.Date;

                    // The week edge comes from CalendarInfo's first day of the week, not from
                    // which columns are visible.
                    day = ci.GetDateForFirstDayOfWeek(newActiveDay);

                    if (!ci.GetClosestSelectableDate( day, ClosestDayToReturn.OnOrAfter, ref day ))
                        return false;

                    // If the active day is already at the week edge, nothing is done and true is
                    // still returned.
                    if (day == newActiveDay)
                        return true;

                    Day newDay = ci.GetDay(day, true);
					
					if ( actionCode == MonthCalendarAction.FirstVisibleDayOfWeekKeepSelection )
						ci.ActiveDay = newDay;
					else if (!this.SelectionStrategy.ProcessKeyBoardItem(newDay, shift, control ) )
                        return false;

                    // Make that day visible
                    if (newDay != null &&
                        this.GetVisibleMonthForDate(newDay.Date) == null)
                    {
                        this.InternalEnsureVisible(ci.GetMonth(newDay.Date));
                    }

                    this.MonthCalendarControl.Update();

                    return true;
                case MonthCalendarAction.LastVisibleDayOfWeek:
				case MonthCalendarAction.LastVisibleDayOfWeekKeepSelection:
				
                    if (ci.ActiveDay == null)
                        return false;

                    newActiveDay = ci.ActiveDay.Date;

                    // Six days after the first day of the week is the last day of that week.
                    day = ci.GetDateForFirstDayOfWeek(newActiveDay).AddDays(6);

                    if ( !ci.GetClosestSelectableDate( day, ClosestDayToReturn.OnOrBefore, ref day ) )
                        return false;

                    if (day == newActiveDay)
                        return true;

                    newDay = ci.GetDay(day, true);
					
					if (actionCode == MonthCalendarAction.LastVisibleDayOfWeekKeepSelection)
						ci.ActiveDay = newDay;
					else if ( !this.SelectionStrategy.ProcessKeyBoardItem(newDay, shift, control) )
                        return false;

                    // Make that day visible
                    if (newDay != null &&
                        this.GetVisibleMonthForDate(newDay.Date) == null)
                    {
                        this.InternalEnsureVisible(ci.GetMonth(newDay.Date));
                    }

                    this.MonthCalendarControl.Update();

                    return true;
                case MonthCalendarAction.PreviousControl:

					if (this.Parent == null)
						return false;

					// Moves focus only when the control has a parent; SetFocusToNextControl
					// receives the direction.
					return this.SetFocusToNextControl( false );

				case MonthCalendarAction.NextControl:

					if (this.Parent == null)
						return false;

					return this.SetFocusToNextControl( true );

                case MonthCalendarAction.NextDay:
				case MonthCalendarAction.PreviousDay:
				case MonthCalendarAction.NextDayKeepSelection:
				case MonthCalendarAction.PreviousDayKeepSelection:
				
					Day closestDay = null;

					// ActiveDay is read without a null check in this branch.
					if (actionCode == MonthCalendarAction.PreviousDay || 
						actionCode == MonthCalendarAction.PreviousDayKeepSelection )
						closestDay = this.CalendarInfo.GetClosestSelectableDay(this.CalendarInfo.ActiveDay.Date, 
							ClosestDayToReturn.Before);
                    else
                        closestDay = this.CalendarInfo.GetClosestSelectableDay(this.CalendarInfo.ActiveDay.Date, 
                            ClosestDayToReturn.After);

                    // No selectable day in that direction: the key is still reported as handled,
                    // so it goes no further.
                    if (closestDay == null)
                        return true;

					bool keepActiveDay = false;
					switch ( actionCode )
					{
						case MonthCalendarAction.NextDayKeepSelection:
						case MonthCalendarAction.PreviousDayKeepSelection:
							this.CalendarInfo.ActiveDay = closestDay;
							keepActiveDay = true;
							break;
						default:
							keepActiveDay = this.SelectionStrategy.ProcessKeyBoardItem(closestDay, shift, control);
							break;
					}

					this.MonthCalendarControl.Update();

					// For the selecting variants, this returns the strategy's result even after
					// Update has run.
					return keepActiveDay;
				
                case MonthCalendarAction.SameDayInNextWeekKeepSelection:
                case MonthCalendarAction.SameDayInNextWeek:
                case MonthCalendarAction.SameDayInPreviousWeek:
                case MonthCalendarAction.SameDayInPreviousWeekKeepSelection:

                    if (this.CalendarInfo.ActiveDay == null)
                        return false;

                    double numDaysToAdd = 0;

                    if (
						actionCode == MonthCalendarAction.SameDayInPreviousWeekKeepSelection || 
						actionCode == MonthCalendarAction.SameDayInPreviousWeek)
                    {
                        numDaysToAdd = -7;
                    }
                    else
                    {
                        numDaysToAdd = 7;
                    }

                    DateTime sameDayInWeek = this.CalendarInfo.ActiveDay.Date.AddDays(numDaysToAdd);
					DateTime infoMinDate = this.CalendarInfo.MinDate;
					DateTime infoMaxDate = this.CalendarInfo.MaxDate;						

					// Steps a week at a time past unselectable dates. It stops once it leaves
					// [MinDate, MaxDate], and the check after the loop then rejects the move.
					while ( !this.CalendarInfo.IsDateSelectable( sameDayInWeek ) &&
						sameDayInWeek >= infoMinDate && sameDayInWeek <= infoMaxDate )
					{
						sameDayInWeek = sameDayInWeek.AddDays( numDaysToAdd );
					}

					if ( sameDayInWeek < infoMinDate || sameDayInWeek > infoMaxDate )
						return false;

                    Day sameDayInWeekDay = this.CalendarInfo.GetDay(sameDayInWeek, true);

					if ( actionCode == MonthCalendarAction.SameDayInPreviousWeekKeepSelection ||
						actionCode == MonthCalendarAction.SameDayInNextWeekKeepSelection )
						this.CalendarInfo.ActiveDay = sameDayInWeekDay;
					else if (!this.SelectionStrategy.ProcessKeyBoardItem(sameDayInWeekDay, shift, control ) )
						return false;

                    if (sameDayInWeekDay != null &&
                        this.GetVisibleMonthForDate(sameDayInWeekDay.Date) == null)
                    {
                        this.InternalEnsureVisible(this.CalendarInfo.GetMonth(sameDayInWeekDay.Date));
                    }					

					this.MonthCalendarControl.Update( );

                    return true;
				case MonthCalendarAction.ScrollPrevious:
                    if (!this.CanScroll(System.Windows.Forms.ScrollButton.Left))
                        return false;

                    this.ScrollMonths(System.Windows.Forms.ScrollButton.Left);

					this.MonthCalendarControl.Update( );

                    // The scroll cases fall out of the switch and end at return false, although
                    // the scroll has taken place.
                    break;
                case MonthCalendarAction.ScrollNext:
                    if (!this.CanScroll(System.Windows.Forms.ScrollButton.Right))
                        return false;
                    
                    this.ScrollMonths(System.Windows.Forms.ScrollButton.Right);

					this.MonthCalendarControl.Update( );
					
					break;
				case MonthCalendarAction.SameDayInPreviousMonth:
				case MonthCalendarAction.SameDayInPreviousMonthKeepSelection:
				case MonthCalendarAction.SameDayInNextMonth:
                case MonthCalendarAction.SameDayInNextMonthKeepSelection:
                    // Set the current day to the first selectable day on the
                    // same day one or more months forward or back from the current
                    // day.
                    if (this.CalendarInfo.ActiveDay == null)
                        return false;

                    DateTime dayOfMonth = this.CalendarInfo.ActiveDay.Date;

                    int numMonthsToAdd = 0;

                    if (
						actionCode == MonthCalendarAction.SameDayInNextMonth ||
						actionCode == MonthCalendarAction.SameDayInNextMonthKeepSelection)
					{
						numMonthsToAdd = 1;
					}
					else
					{
						numMonthsToAdd = -1;
					}

					// Each month is added to the original date, not to the date before it. This
					// way the day-of-month clamping by AddMonths does not build up; for example,
					// Jan 31 gives Feb 28, then Mar 31.
					int monthsAdded = numMonthsToAdd;
                    DateTime newDayOfMonth = this.CalendarInfo.ActiveDay.Date.AddMonths(numMonthsToAdd);
					infoMinDate = this.CalendarInfo.MinDate;
					infoMaxDate = this.CalendarInfo.MaxDate;						

					while ( !this.CalendarInfo.IsDateSelectable( newDayOfMonth ) &&
						newDayOfMonth >= infoMinDate && newDayOfMonth <= infoMaxDate )
					{
						monthsAdded += numMonthsToAdd;
						newDayOfMonth = dayOfMonth.AddMonths( monthsAdded );						
					}

					if ( newDayOfMonth < infoMinDate || newDayOfMonth > infoMaxDate )
						return false;

                    Day newActiveDayOfMonth = this.CalendarInfo.GetDay(newDayOfMonth, true);

					if ( actionCode == MonthCalendarAction.SameDayInPreviousMonthKeepSelection ||
						actionCode == MonthCalendarAction.SameDayInNextMonthKeepSelection)
						this.CalendarInfo.ActiveDay = newActiveDayOfMonth;
					else if (!this.SelectionStrategy.ProcessKeyBoardItem(newActiveDayOfMonth, shift, control) )
                        return false;

					this.MonthCalendarControl.Update( );

                    return true;
                case MonthCalendarAction.CloseMonthPopup:
                    this.CloseMonthPopup();

                    return true;
					
				case MonthCalendarAction.ToggleDaySelection:
					if ( this.CalendarInfo.ActiveDay == null )
						return false;
					
					// The control flag is passed twice. The four-argument overload is defined by
					// the strategy.
					if ( !this.SelectionStrategy.ProcessKeyBoardItem( this.CalendarInfo.ActiveDay, shift, control, control ) )
						return false;

					this.MonthCalendarControl.Update( );

					return true;
			}

			return false;
		}

		#endregion  // PerformCalendarAction

		#region BeforeMonthPopupDropDown

		/// <summary>
		/// Called immediately before the dropdown of the month popup control.
		/// </summary>
		protected virtual void BeforeMonthPopupDropDown()
		{
		}

        #endregion  //BeforeMonthPopupDropDown

        #region AfterMonthPopupDropDown

        /// <summary>
		/// Called immediately after the dropdown of the month popup control.
		/// </summary>
        protected virtual void AfterMonthPopupDropDown()
		{
		}

        #endregion  // AfterMonthPopupDropDown

        #region AfterMonthPopupClosed

        /// <summary>
		/// Called after the month popup control has closed.
		/// </summary>
        protected virtual void AfterMonthPopupClosed()
		{
		}

        #endregion  // AfterMonthPopupClosed

		#region VerifyScrollButtonsEnabled

		/// <summary>
		/// Determines if the scroll buttons should be on or off.
		/// </summary>
		protected virtual void VerifyScrollButtonsEnabled()
		{
		}

		#endregion  // VerifyScrollButtonsEnabled

        #region OnMonthPopupClosed

        /// <summary>
        /// Handles the closing of the month popup and scrolls to the month that was chosen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMonthPopupClosed(object sender, EventArgs e)
        {
            this.MonthPopupControl.ClosePopup();

            this.MonthPopupControl.Visible = false;

			int defaultIndex = this.MonthPopupControl.OriginalVisibleMonthIndex; 

			// The clicked position is clamped to the last visible month, in case fewer months are
			// shown now.
			int selectedMonthIndex = Math.Min( defaultIndex, this.VisibleMonths.Count-1 );

			Month selectedMonth = this.MonthPopupControl.SelectedMonth;

            // Let the developer handle this now
            // Multiplication and addition to convert the year and month to absolute
            //
            AfterDisplayMonthPopupEventArgs e2 = new AfterDisplayMonthPopupEventArgs(this.VisibleMonths[selectedMonthIndex].Month,
				selectedMonth);

            this.OnAfterDisplayMonthPopup(e2);

            if (e2.MonthScrollingTo != null)
            {
                // Months are counted as year * 12 + month, so differences work across years. For
                // example, 2004-03 (24051) minus 2003-11 (24047) is a scroll of 4.
                int desiredMonth = e2.MonthScrollingTo.MonthNumber + e2.MonthScrollingTo.Year.YearNumber * 12;

                // Subtracting the clicked position makes the chosen month land where the clicked
                // month was, not in the first position.
                desiredMonth -= defaultIndex;

                int currentMonth = this.FirstMonth.MonthNumber + this.FirstMonth.Year.YearNumber * 12;

                int amountToScroll = desiredMonth - currentMonth;

                this.InternalScroll(amountToScroll);
			}
			
			this.AfterMonthPopupClosed();
        }
        #endregion // OnMonthPopupClosed

		#region OnSelectionMouseUp

		///<summary>
		///Called when a mouse up has occurred and we were selecting.
		///</summary>
		///<param name="msginfo">A MouseMessageInfo object.</param>
		///<seealso cref="ISelectionManager.OnMouseUp"/>
		protected virtual void OnSelectionMouseUp(ref MouseMessageInfo msginfo)
		{
		}
		#endregion // OnSelectionMouseUp

    	#region ResetMonthDimensions

		/// <summary>
		/// Sets the month dimensions to the specified value. Negative
		/// dimensions are ignored.
		/// </summary>
		/// <param name="newDimensions">The new dimension value.
		/// </param>
		protected void ResetMonthDimensions( Size newDimensions )
		{
			if (newDimensions.Width < 0 || newDimensions.Height < 0)
			{
				return;
			}

			this.monthDimensions = newDimensions;
		}

		#endregion  // ResetMonthDimensions        
        
		#region MetricsChanged

		/// <summary>
		/// Called when the UI element metrics have been marked as changed. This can occur when properties like DaySize, etc.
		/// have been modified and the cache of UI element metrics has to be invalidated.
		/// </summary>
		protected virtual void MetricsChanged()
        {
			// Reset the version if it is at the max.
			//
            if (this.metricsVersion == int.MaxValue)
            {
                this.metricsVersion = Int32.MinValue;
            }
            else
            {
                this.metricsVersion++;
            }
        }

		#endregion //MetricsChanged

		#region AdjustSizeIfPossible

		/// <summary>
		///  Adjusts the control size if possible. Called when properties that affect the size like MonthDimensions are changed.
		/// </summary>
		protected virtual void AdjustSizeIfPossible( )
        {
        }

		#endregion // AdjustSizeIfPossible

		#region DirtyCalendarElements

		/// <summary>
		/// Invalidate the calendar control element when the Metrics change, etc. The derived classes 
		/// implement it and operate on their respective calendar elements.
		/// </summary>
		protected virtual void DirtyCalendarElements()
        {
        }

		#endregion //DirtyCalendarElements

        #region GetVisibleMonthForDate
        
        /// <summary>
        /// Performs a visibility check for a given date and returns the VisibleMonth
        /// containing that date.
        /// </summary>
        /// <param name="date">Date to retrieve the given VisibleMonth for.</param>
        /// <returns>Returns the VisibleMonth. Null if no VisibleMonth exists.</returns>
        protected VisibleMonth GetVisibleMonthForDate(DateTime date)
        {
            if (this.VisibleMonths.Count == 0)
                return null;

			VisibleMonth firstVisibleMonth = this.VisibleMonths[0];

			int monthFirstNumber = firstVisibleMonth.Month.MonthNumber;
			int yearFirstNumber = firstVisibleMonth.Month.Year.YearNumber;

			// A date before the first month counts only if it falls among the leading days shown.
			if (date.Year < yearFirstNumber || (date.Month < monthFirstNumber && date.Year == yearFirstNumber))
			{
				return (firstVisibleMonth.ShowsLeadingDays && date >= firstVisibleMonth.Weeks[0].FirstDate) ? firstVisibleMonth : null;
			}
			else if (date.Year == yearFirstNumber && date.Month == monthFirstNumber)
				return firstVisibleMonth;

            VisibleMonth lastVisibleMonth = this.VisibleMonths[this.VisibleMonths.Count - 1];


            int monthLastNumber = lastVisibleMonth.Month.MonthNumber;
			int yearLastNumber = lastVisibleMonth.Month.Year.YearNumber;

            // Do another quick bounds check to see if it's outside the visible range.
            if (date.Year > yearLastNumber || ( date.Month > monthLastNumber && date.Year == yearLastNumber) )
            {
				return (lastVisibleMonth.ShowsTrailingDays && date <= lastVisibleMonth.Weeks[lastVisibleMonth.Weeks.Length-1].LastDate) ? lastVisibleMonth : null;
            }
			else if ( date.Year == yearLastNumber && date.Month == monthLastNumber )
				return lastVisibleMonth;

            // Months are counted as year * 12 + month. This indexing assumes the visible months
            // run in order with no gaps.
            int monthsDiff = ( (date.Year * 12) + date.Month) -
                                ( (yearFirstNumber * 12) + monthFirstNumber );

            VisibleMonth foundMonth = this.VisibleMonths[monthsDiff];

			return foundMonth;
			
		}
        #endregion  // GetVisibleMonthForDate
        
        #region InternalEnsureVisible
        /// <summary>
        /// Makes the specified Month Visible on the control.
        /// </summary>
        /// <param name="month">Month to make visible</param>
        protected virtual void InternalEnsureVisible(Month month)
        {
            if (null == month)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_85"), SR.GetString("LE_V2_Exception_143"));

            // With no visible months yet, there is nothing to measure from, so month becomes the
            // first month.
            if (this.VisibleMonths.Count == 0)
            {
                this.FirstMonth = month;
                return;
            }

            int newMonthNumber = month.MonthNumber;
            int newYear = month.Year.YearNumber;
            
            int lastPos = this.VisibleMonths.Count - 1;

            Month firstMonth = this.VisibleMonths[0].Month;
            Month lastMonth = this.VisibleMonths[lastPos].Month;

            // Need to figure out how close we are so we can set
            // the forward/backward for elapsedMonths
            int elapsedMonths = 0;

            // if we are less than the start of visible months
            if ((firstMonth.Year.YearNumber > newYear) || (firstMonth.MonthNumber > newMonthNumber) && (firstMonth.Year.YearNumber == newYear))
            {
                if (newYear == firstMonth.Year.YearNumber)
                    elapsedMonths = firstMonth.MonthNumber - newMonthNumber;
                else
                {
                    // For example, first month 2005-02 and target 2004-11 give 12 + 2 - 11 = 3,
                    // and the scroll is -3.
                    elapsedMonths = (firstMonth.Year.YearNumber - newYear) * 12;
                    elapsedMonths += firstMonth.MonthNumber;
                    elapsedMonths -= newMonthNumber;
                }

                elapsedMonths *= -1;
            }
            else if ((lastMonth.Year.YearNumber < newYear) || (lastMonth.MonthNumber < newMonthNumber) && (lastMonth.Year.YearNumber == newYear))
            {
                if (newYear == lastMonth.Year.YearNumber)
                    elapsedMonths = newMonthNumber - lastMonth.MonthNumber;
                else
                {
                    // For example, last month 2004-11 and target 2005-02 give 12 - 11 + 2 = 3.
                    elapsedMonths = (newYear - lastMonth.Year.YearNumber) * 12;
                    elapsedMonths -= lastMonth.MonthNumber;
                    elapsedMonths += newMonthNumber;
                }
            }
            else
            {
                return;
            }

            this.InternalScroll(elapsedMonths);
        }
        #endregion  // InternalEnsureVisible

        #region InternalEnsureVisible

		/// <summary>
		/// Ensures the date is visible by scrolling the months
		/// displayed on the control.
		/// </summary>
		/// <param name="date">The date to be made visible.</param>
		protected virtual void InternalEnsureVisible(DateTime date)
		{
			// Time of day is dropped, so the comparisons against grid dates are exact.
			DateTime rawDate = UltraCalendarInfo.RemoveTime(date);

			int count = this.VisibleMonths.Count - 1;

			// If we are displaying leading/trailing dates then we need to distinguish
			// those months from those displayed. If the date is visible in a leading
			// or trailing month we shouldnt ensure visible
			//
			if (count >= 0) 
			{
				VisibleMonth firstVisibleMonth = this.VisibleMonths[0];
				DateTime firstMinDate = firstVisibleMonth.ShowsLeadingDays ? firstVisibleMonth.Weeks[0].FirstDate : new DateTime(firstVisibleMonth.Month.Year.YearNumber, firstVisibleMonth.Month.MonthNumber, 1);

				if (rawDate >= firstMinDate)
				{
					VisibleMonth lastVisibleMonth = this.VisibleMonths[count];
					int lastVisibleWeekIndex = lastVisibleMonth.Weeks.GetLength(0)-1;
					DateTime lastMaxDate = lastVisibleMonth.ShowsTrailingDays ? lastVisibleMonth.Weeks[lastVisibleWeekIndex].LastDate : new DateTime(lastVisibleMonth.Month.Year.YearNumber, lastVisibleMonth.Month.MonthNumber, lastVisibleMonth.Month.DaysInMonth);

					if (rawDate <= lastMaxDate)
						return;
				}
			}

			// When the visible range does not contain the date, this falls back to month-based
			// scrolling.
			this.InternalEnsureVisible(this.CalendarInfo.GetMonth(date));
		}

		#endregion //EnsureVisible

		#region DirtyFilterByOwners
		/// <summary>
		/// Rebuilding the elements is needed only when an owner filter is set, because without keys
		/// the owner list has no effect.
		/// </summary>
		private void DirtyFilterByOwners( )
		{
			this.filterByOwners = null;
			if ( null != this.filterByOwnerKeys && this.filterByOwnerKeys.Length > 0 )
				this.DirtyCalendarElements( );
		}
		#endregion // DirtyFilterByOwners

        #region GetMonthCaption
        /// <summary>
        /// Returns the string version of the month and year in the current culture's format.
        /// Month patterns are replaced with the month description,
        /// "," and "/" are removed.
        /// </summary>
        /// <param name="monthOfYear">month of year.</param>
        /// <param name="year">Year.</param>
        /// <returns>The caption for the provided month and year.</returns>
        internal string GetMonthCaption(MonthOfYear monthOfYear, int year)
        {
			string pattern = CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern;

			MatchEvaluator matchEvaluator = new MatchEvaluator(this.OnMonthCaptionMatchEvaluation);

			if (null == this.monthCaptionRegex)
			{
				// Quoted literals are matched first, so an M or y inside quotes passes through
				// unchanged.
				string strRegex = @"(?<literals>('[^']*'))|(?<year>[y]+)|(?<month>[M]+)|(?<era>gg)";
				this.monthCaptionRegex = new Regex( strRegex, RegexOptions.ExplicitCapture | RegexOptions.Compiled );
			}

            // The finally block clears the month even if the evaluator throws, so it never stays
            // set.
            try
            {
                this.currentMonthOfYear = monthOfYear;
                pattern = this.monthCaptionRegex.Replace( pattern, matchEvaluator );
            }
            finally
            {
                this.currentMonthOfYear = null;
            }

            pattern = pattern.Replace(",", string.Empty);

            pattern = pattern.Replace("/", string.Empty);

			DateTime testMonth = new DateTime(year, (int)monthOfYear.MonthOfTheYear, 1);

            return testMonth.ToString(pattern);
        }

		/// <summary>
		/// Handles the custom formatting.
		/// </summary>
		/// <param name="match"></param>
		/// <returns></returns>
		private string OnMonthCaptionMatchEvaluation( Match match )
		{
            // When the style has no description set, a token longer than two letters becomes the
            // culture's full or short month name. M and MM are kept as they are.
            // A description is quoted, so that ToString writes its letters as they are.
            if ( match.Value.IndexOf( 'M' ) >= 0 )
            {
                if ( this.monthHeaderCaptionStyle == MonthHeaderCaptionStyle.LongDescription )
                {
                    if ( null != this.currentMonthOfYear.LongDescription &&
                        this.currentMonthOfYear.LongDescription.Length > 0)
                        return "'" + this.currentMonthOfYear.LongDescription.Replace( "\\", "\\\\" ).Replace( "'", "\\'" ) + "'";
                    else if ( match.Length > 2 )
                        return "MMMM";
                }
                else if ( this.monthHeaderCaptionStyle == MonthHeaderCaptionStyle.ShortDescription )
                {
                    if ( null != this.currentMonthOfYear.ShortDescription &&
                        this.currentMonthOfYear.ShortDescription.Length > 0 )
                        return "'" + this.currentMonthOfYear.ShortDescription.Replace( "\\", "\\\\" ).Replace( "'", "\\'" ) + "'";
                    else if ( match.Length > 2 )
                        return "MMM";
                }
            }

			return match.Value;
		}


        /// <summary>
        /// Returns the month caption for the specified month.
        /// </summary>
        /// <param name="month">The month for which to retrieve the caption.</param>
        /// <returns></returns>
        internal string GetMonthCaption(Month month)
        {
            if (null == month)
                return string.Empty;

			int monthNumber = month.MonthNumber;
			// MonthsOfYear is indexed by month number, 1 to 12.
			MonthOfYear mInfo = this.CalendarInfo.MonthsOfYear[monthNumber];

			if (null == mInfo)
				return string.Empty;
                        
			return this.GetMonthCaption( mInfo, month.Year.YearNumber );
        }
		#endregion // GetMonthCaption

		#region AddMonths
        
        /// <summary>
        /// Adds the specified numberOfMonths to the month.
        /// </summary>
        /// <param name="month">The month is the Presented Month which you want to add.</param>
        /// <param name="numberOfMonths">The number of months to increment the presented month.</param>
        internal Month AddMonths(Month month, int numberOfMonths)
        {
            if (null == month)
                throw new ArgumentNullException();

            DateTime newDate = AddMonths(month.MonthNumber, month.Year.YearNumber, numberOfMonths);

            return this.CalendarInfo.GetMonth(newDate.Month, newDate.Year);
        }


        /// <summary>
        /// Adds the specified numberOfMonths to the month and year.
        /// </summary>
        /// <param name="month">The integer representation of the month you are starting from. "February" = 2.</param>
        /// <param name="year">The four digit year of the presented month.</param>
        /// <param name="numberOfMonths">The number of months to increment the presented month.</param>
        internal DateTime AddMonths(int month, int year, int numberOfMonths)
        {
            DateTime newDate = new DateTime(year, month, 1);

            try
            {
                newDate = newDate.AddMonths(numberOfMonths);
            }
            catch (ArgumentException)
            {
                if (numberOfMonths < 0)
                {
                    newDate = DateTime.MinValue;
                }
                else
                {
                    // Going forward, the last visible month is set at DateTime.MaxValue, so the
                    // first month steps back by the number of visible months minus one.
                    DateTime maxValue = DateTime.MaxValue;
                    newDate = maxValue.AddMonths(this.VisibleMonths.Count - 1);
                }
            }

            return newDate;
        }
        #endregion // AddMonths

		#region ShowMonthPopup

		/// <summary>
		/// Shows the month control displaying the specified month.
		/// </summary>
		/// <param name="visibleMonth">The visible month displayed in the control.</param>
		/// <param name="monthHeaderUIElement">The monthheader element of the control.</param>
		internal void ShowMonthPopup (VisibleMonth visibleMonth, MonthHeaderAreaUIElement monthHeaderUIElement)
		{
            if ( null == visibleMonth || null == monthHeaderUIElement)
				return;

            // Let the developer cancel this if they wish.
            BeforeDisplayMonthPopupEventArgs e = new BeforeDisplayMonthPopupEventArgs(visibleMonth.Month);

            this.OnBeforeDisplayMonthPopup(e);

            if (e.Cancel)
                return;

			Rectangle monthHeaderRect = monthHeaderUIElement.Rect;
			Point p = monthHeaderRect.Location;
			// Centers the popup over the header: start at the header's center in screen
			// coordinates, then move back by half the popup size.
			p.Offset(monthHeaderRect.Width / 2, monthHeaderRect.Height / 2 );

			p = this.MonthCalendarControl.PointToScreen( p );

			UltraMonthPopupControl popup = this.MonthPopupControl;

			popup.Initialize( visibleMonth );

			Size desiredSize = popup.GetRequiredSize();

			p.Offset(-desiredSize.Width/2, -desiredSize.Height/2);

			this.BeforeMonthPopupDropDown();

			DropDownManager.DropDown( 
				this.MonthCalendarControl, 
				popup, 
				null, 
				this.MonthPopupCloseUpEventHandler, 
				Rectangle.Empty,
				this.MonthPopupControl.GetRequiredSize(),
				p,
                false, 
                false, 
                true,
				false,
				DropDownPosition.BelowExclusionRect);


			popup.ShowPopup( );

			this.AfterMonthPopupDropDown();
		}
		
		#endregion //ShowMonthPopup 		
    
		#region CloseMonthPopup

		/// <summary>
		/// closes the full size month/year selection control.
		/// </summary>
		internal void CloseMonthPopup()
		{
            DropDownManager.CloseDropDown( this.MonthCalendarControl );
		}
		#endregion // CloseMonthPopup

		#region CanScroll

		/// <summary>
		/// Determines whether scrolling of months can occur in the specified direction.
		/// </summary>
		/// <param name="scrollDirection">The direction the control is wanting to scroll.</param>
		/// <returns>True if scrolling can occur in the given direction.</returns>
		internal bool CanScroll(System.Windows.Forms.ScrollButton scrollDirection)
		{
			int firstMonthNumber = this.FirstMonth.MonthNumber;
			int firstYearNumber = this.FirstMonth.Year.YearNumber;
            int numberOfMonths = this.VisibleMonths.Count - 1;
            
            switch (scrollDirection)
            {
                case System.Windows.Forms.ScrollButton.Right:
                {
                    // For example, with three visible months and a MaxDate in December, the first
                    // month can reach October at most.
                    DateTime lastMonth = this.CalendarInfo.MaxDate.AddMonths( -numberOfMonths );

                    return ( ( firstYearNumber < lastMonth.Year ) ||
                        ( firstMonthNumber < lastMonth.Month && firstYearNumber == lastMonth.Year )
                        );
                }
                case System.Windows.Forms.ScrollButton.Left:
                default:
                {
                    DateTime miDate = this.CalendarInfo.MinDate;
 
					return (
                        ( firstYearNumber > miDate.Year ) ||
                        ( firstMonthNumber > miDate.Month && firstYearNumber == miDate.Year )
                        );
                }
            }
        }
		#endregion // CanScroll

		#region ScrollMonths

		/// <summary>
		/// Causes the displayed months to scroll in the specified direction.
		/// </summary>
		/// <param name="scrollDirection">The scroll direction.</param>
		internal void ScrollMonths(System.Windows.Forms.ScrollButton scrollDirection)
		{
            // Verify they can scroll in that direction.
            if (!this.CanScroll(scrollDirection))
                return;

            // Doesn't do anything if the scroll change is zero.
            if (ScrollChange <= 0)
                return;

            this.InternalScroll(this.ScrollChange * (scrollDirection == System.Windows.Forms.ScrollButton.Right ? 1 : -1) );
		}
		#endregion // ScrollMonths

        #region GetDayOfWeekCaption
        /// <summary>
        /// Determines the text that appears in the day of the week heading
        /// </summary>
        /// <param name="dayOfWeek"></param>
        /// <returns></returns>
        internal string GetDayOfWeekCaption(DayOfWeek dayOfWeek)
        {
            string caption = string.Empty;

			// DayOfWeek here is a class, not the System enum, so null is possible.
			if (null == dayOfWeek)
				return caption;

			switch (this.DayOfWeekCaptionStyle)
            {
                case DayOfWeekCaptionStyle.ShortDescription:
                    caption = dayOfWeek.ShortDescriptionResolved;
                    break;
                case DayOfWeekCaptionStyle.LongDescription:
                    caption = dayOfWeek.LongDescriptionResolved;
                    break;
                case DayOfWeekCaptionStyle.FirstLetter:
                default:
                {
                    string text = null;
					
					// Since we are using the combining character positions, we examine the text
					// at the StringInfo.ParseCombiningCharacters positions. Otherwise, we
					// risk getting just one part of a Unicode display character.
					//
					int nCurIndex = 0;
					// Both FirstLetter and default read one display character, starting at
					// successive positions, until the text is unique.
					int length = this.DayOfWeekCaptionStyle == DayOfWeekCaptionStyle.FirstLetter ? 1 : 2;
					
					do
					{
						text = this.GetDayOfWeekCaption(dayOfWeek, nCurIndex, length);

						if ( this.InUniqueDayOfWeekCaption(nCurIndex, dayOfWeek, text, length) )
							break;
						
						nCurIndex ++;
					} while (text != null);

					// When no position gives a unique caption, the last call returned null.
					// Calling again at the same past-the-end index also returns null.
					if (null == text)
						text = this.GetDayOfWeekCaption(dayOfWeek, nCurIndex, length);

					caption = text;
                    break;
                }
            }

            return caption;
        }

        /// <summary>
        /// Returns the portion of the day of week description starting at the specified
        /// display character index with the specified number of display characters.
        /// </summary>
        /// <param name="dayOfWeek"></param>
        /// <returns></returns>
        private string GetDayOfWeekCaption( DayOfWeek dayOfWeek, int index, int length )
        {
			string result = dayOfWeek.LongDescriptionResolved;
			int[] characterIndexes = StringInfo.ParseCombiningCharacters(result);

			int count = characterIndexes.Length;
			
			// if the index is beyond the last character then return null
			if ( index >= characterIndexes.Length )
				return null;

			// if the count of characters is less than those requested then 
			// return the whole thing
			if ( count <= length )
				return result;

			// if the number of characters taken plus the starting index is 
			// at the end then return from the starting index to the end
			if ( count == index + length) 
				return result.Substring( characterIndexes[index] );

			// otherwise we're taking some portion in the middle. return that
			return result.Substring( characterIndexes[index], characterIndexes[index+length] - characterIndexes[index] );
        }

		/// <summary>
		/// Returns true as soon as any other day's caption at this position differs.
		/// </summary>
		private bool InUniqueDayOfWeekCaption(int index, DayOfWeek dayOfWeek, string text, int length)
		{
			foreach (DayOfWeek test in this.CalendarInfo.DaysOfWeek)
			{
				if (test != dayOfWeek && text != this.GetDayOfWeekCaption( test, index, length) )
				{
					return true;
				}
			}
			return false;
		}
        #endregion // GetDayOfWeekCaption

		#region DisplayDayToolTip

        /// <summary>
        /// Hides the tooltip
        /// </summary>
        internal void HideDayToolTip()
        {
            this.ToolTip.RemoveAll();
        }
		/// <summary>
		/// Sets the tooltip description of the specified day.
		/// </summary>
		/// <param name="date">The day to display the tool tip for.</param>
		internal void DisplayDayToolTip(DateTime date)
		{
            // If they don't want to display a tooltip, then return
            if (this.TipStyle == TipStyleDay.None)
			{
				return;
            }
            
			// Reads the field, which the TipStyle property returns as well.
			TipStyleDay tip = this.tipStyle;

			StringBuilder strBuilder = new StringBuilder();

			// Setup the range to be used for each of the collections.
            DateTime firstTime =
                UltraCalendarInfo.ForceEarliestTimeOfDay(date);

            DateTime lastTime = 
                UltraCalendarInfo.ForceLatestTimeOfDay(date);

			if ( ( tip & TipStyleDay.Appointments ) == TipStyleDay.Appointments)
			{
                AppointmentsSubsetCollection col = new AppointmentsSubsetCollection( this.CalendarInfo, firstTime, lastTime, true, true, false,
                    this.FilteredByOwners );

                if (col.Count > 0)
				{
					strBuilder.Append("Appointments:");

                    AppointmentSubsetEnumerator enumerator = col.GetEnumerator();
                    while (enumerator.MoveNext())
					{
						Appointment app = enumerator.Current;

                        strBuilder.Append("\r\n");

						if (app.AllDayEvent) 
						{
							// All-day events that span several dates show a date range;
							// single-date ones show no time.
							if (app.StartDateTime != app.EndDateTime)
							{
								strBuilder.Append(app.StartDateTime.ToShortDateString());
								strBuilder.Append(" - ");

								strBuilder.Append(app.EndDateTime.ToShortDateString());

								strBuilder.Append(" ");
							}
						}
						else 
						{
							if (app.StartDateTime == app.EndDateTime)
							{
								strBuilder.Append(app.StartDateTime.ToShortTimeString());
								strBuilder.Append(" ");
							}
							else if (UltraCalendarInfo.RemoveTime(app.StartDateTime) == UltraCalendarInfo.RemoveTime(app.EndDateTime))
							{
								strBuilder.Append(app.StartDateTime.ToShortTimeString());
								strBuilder.Append(" - ");
								strBuilder.Append(app.EndDateTime.ToShortTimeString());

								strBuilder.Append(" ");
							}
							else
							{
								strBuilder.Append(app.StartDateTime.ToString("g"));
								strBuilder.Append(" - ");
								strBuilder.Append(app.EndDateTime.ToString("g"));

								strBuilder.Append(" ");
							}
						}

						
						if (null != app.Subject && app.Subject.Length > 0)
						{
							strBuilder.Append(app.Subject);
							strBuilder.Append(" ");
						}

						if (null != app.Location && app.Location.Length > 0)
						{
							strBuilder.Append("(");
							strBuilder.Append(app.Location);
							strBuilder.Append(")");

							strBuilder.Append(" ");
						}

						if (app.AllDayEvent)
							strBuilder.Append("[All Day Event]");
					}
				}
			}


			if ( ( tip & TipStyleDay.Notes ) == TipStyleDay.Notes)
			{
                NotesSubsetCollection col = new NotesSubsetCollection( this.CalendarInfo, firstTime, lastTime, true, false, this.FilteredByOwners );

				if (col.Count > 0)
				{
                    if (strBuilder.Length != 0)
                        strBuilder.Append("\r\n\r\n");
                    
                    strBuilder.Append("Notes:");

                    NotesSubsetEnumerator enumerator = col.GetEnumerator();
                    while (enumerator.MoveNext())
					{
						Note n = enumerator.Current;

                        strBuilder.Append("\r\n");
                        strBuilder.Append(n.Description);
					}
				}
			}

            if ( ( tip & TipStyleDay.Holidays ) == TipStyleDay.Holidays)
            {
                HolidaysSubsetCollection col = this.CalendarInfo.GetHolidaysInRange(firstTime, lastTime);

                if (col.Count > 0)
                {
                    if (strBuilder.Length != 0)
                        strBuilder.Append("\r\n\r\n");
                    
                    strBuilder.Append("Holidays:");

                    HolidaySubsetEnumerator enumerator = col.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        Holiday h = enumerator.Current;

                        strBuilder.Append("\r\n");

                        if (UltraCalendarInfo.RemoveTime(h.StartDate) != UltraCalendarInfo.RemoveTime(h.EndDate))
                        {
                            strBuilder.Append(h.StartDate.ToString("d"));
                            strBuilder.Append(" - ");
                            strBuilder.Append(h.EndDate.ToString("d"));
                            
                            strBuilder.Append(" ");
                        }
				
                        strBuilder.Append(h.Name);
                    }
                }
			}

            string tipForDay = strBuilder.ToString();

            DayToolTipEventArgs toolTipEventArgs = new DayToolTipEventArgs(date, tipForDay, this);
            this.OnBeforeDisplayDayToolTip(toolTipEventArgs);
            // A handler can cancel the tooltip, or clear its text, to stop it being shown.
            if (toolTipEventArgs.Cancel || toolTipEventArgs.ToolTip == null || toolTipEventArgs.ToolTip.Length == 0)
            {
                return;
            }
            this.ToolTip.SetToolTip(MonthCalendarControl, toolTipEventArgs.ToolTip);

			// Resetting the cursor position results in the tooltip displaying.
			//
			System.Windows.Forms.Cursor.Position = System.Windows.Forms.Cursor.Position;
        }
		#endregion // DisplayDayToolTip
		
		#endregion //Private Methods	
        
		#endregion	// Methods	
        
        #region ISelectionManager Implementation

        /// <summary>
        /// Gives focus to the calendar when asked, then makes a Day the active day. As with the
        /// other selection members, true means the change was cancelled: the day did not hold.
        /// </summary>
        bool ISelectionManager.ActivateItem(ISelectableItem item)
        {
            if (this.ShouldCalendarReceiveFocus())
            {
                try
                {
                    // Only assert the UIPermission if the control shares our public key.
                    // 
                    UIPermission uiPerm = null;
                    // The UIPermission is asserted only for controls signed with the same public
                    // key, and reverted straight after Focus. Errors from Focus are ignored.
                    if ( DisposableObject.HasSamePublicKey( this.MonthCalendarControl.GetType( ) ) )
                    {
                        uiPerm = new UIPermission( UIPermissionWindow.AllWindows );
                        uiPerm.Assert( );
                    }

                    this.MonthCalendarControl.Focus();

                    if ( null != uiPerm )
                        CodeAccessPermission.RevertAssert( );
                }
                catch
                {
                }
            }

            if (item == null)
                return true;


            // Only an exact Day type can be activated. Week and Month items return false.
            if (item.GetType() != typeof(Day))
                return false;

            if (this.CalendarInfo.ActiveDay == (Day)item)
                return false;

            Day day = item as Day;

            this.CalendarInfo.ActiveDay = day;

            // The change held when ActiveDay equals the item after it is set: not cancelled.
            if (this.CalendarInfo.ActiveDay == (Day)item)
                return false;

            return true;
		}

		/// <summary>
		/// Uses the exact runtime type, so subclasses of Day, Week or Month fall through and return
		/// true.
		/// </summary>
		bool ISelectionManager.SelectItem(ISelectableItem item, bool clearExistingSelection)
        {
            if (item == null)
                return true;

            Type type = item.GetType();

            if (type == typeof(Day))
                return this.InternalDaySelected( item as Day, clearExistingSelection, true, this.initialSelection );
            else if (type == typeof(Week))
                return this.InternalWeekSelected( item as Week, clearExistingSelection, true, this.initialSelection );
            else if (type == typeof(Month))
                return this.InternalMonthSelected( item as Month, clearExistingSelection, true, this.initialSelection );
            
            return true;
		}

        bool ISelectionManager.UnselectItem(ISelectableItem item, bool clearExistingSelection)
        {
            if (item == null)
                return true;

            Type type = item.GetType();

            if (type == typeof(Day))
                return this.InternalDaySelected( item as Day, clearExistingSelection, false, this.initialSelection );
            else if ( type == typeof(Week))
                return this.InternalWeekSelected( item as Week, clearExistingSelection, false, this.initialSelection );
            else if (type == typeof(Month))
                return this.InternalMonthSelected( item as Month, clearExistingSelection, false, this.initialSelection );

			return true;
        }
        bool ISelectionManager.SelectRange(ISelectableItem item, bool clearExistingSelection)
        {
            if (item == null)
                return true;

			Type type = item.GetType();

			// A range needs a pivot of the same type; otherwise the call does nothing and is
			// treated as handled.
			if ( this.pivotItem == null || this.pivotItem.GetType() != type )
				return true;

			if ( type == typeof(Day) )
			{
				Day selectedItemDay = item as Day;
				Day pivotDay = this.pivotItem as Day;

				return this.InternalDayRangeSelection( pivotDay.Date, selectedItemDay.Date, clearExistingSelection, true, this.initialSelection );
			}
			else if ( type == typeof(Week) )
			{
				Week selectedItemWeek= item as Week;
				Week pivotWeek = this.pivotItem as Week;

				return this.InternalWeekRangeSelected( pivotWeek, selectedItemWeek, clearExistingSelection, true, this.initialSelection );
			}
			else if ( type == typeof(Month) )
			{
				Month selectedItemMonth = item as Month;
				Month pivotMonth = this.pivotItem as Month;
				
				return this.InternalMonthRangeSelected( pivotMonth, selectedItemMonth, clearExistingSelection, true, this.initialSelection);
			}

			return true;
        }
        bool ISelectionManager.UnselectRange(ISelectableItem item, bool clearExistingSelection)
        {
			if (item == null)
				return true;

			Type type = item.GetType();

			if ( this.pivotItem == null || this.pivotItem.GetType() != type )
				return true;

			if ( type == typeof(Day) )
			{
				Day selectedItemDay = item as Day;
				Day pivotDay = this.pivotItem as Day;

				return this.InternalDayRangeSelection( pivotDay.Date, selectedItemDay.Date, clearExistingSelection, false, this.initialSelection );
			}
			else if ( type == typeof(Week) )
			{
				Week selectedItemWeek= item as Week;
				Week pivotWeek = this.pivotItem as Week;

				return this.InternalWeekRangeSelected( pivotWeek, selectedItemWeek, clearExistingSelection, false, this.initialSelection );
			}
			else if ( type == typeof(Month) )
			{
				Month selectedItemMonth = item as Month;
				Month pivotMonth = this.pivotItem as Month;
				
				return this.InternalMonthRangeSelected( pivotMonth, selectedItemMonth, clearExistingSelection, false, this.initialSelection);
			}

            return true;
		}

        /// <summary>
        /// During a range select, an existing pivot is kept so that repeated Shift moves extend
        /// from the same anchor.
        /// </summary>
        void ISelectionManager.SetPivotItem(ISelectableItem item, bool isRangeSelect) //Item becomes the pivot
		{
            // When extending the selection, always extend from the current pivot item.
            // 
            if ( isRangeSelect && null != this.pivotItem )
                return;
            
            // item is not checked for null. Items that are not Day, Week or Month leave the pivot
            // unchanged.
            if (item.GetType() == typeof(Day))
            {
                this.pivotItem = item;
            }
            else if (item.GetType() == typeof(Week))
            {
                this.pivotItem = item;
            }
            else if (item.GetType() == typeof(Month))
            {
                this.pivotItem = item;
            }
		}
		ISelectableItem ISelectionManager.GetPivotItem(ISelectableItem item)
		{
			return this.pivotItem;
		}

        bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item) //number of selected items exceeds MaxSelectedDays
        {
            int daysSelected = 0;
            // item.GetType() runs before the null check below, so a null item throws first.
            Type type = item.GetType();

            if (type == typeof(Week))
                daysSelected = 7;
            else if (type == typeof(Month))
            {
                if (item == null)
                    return true;

                Month month = item as Month;
                daysSelected = month.DaysInMonth;
            }
            else
                daysSelected = 1;

            // Counts days as if none of the item's days were already selected, so an overlap can
            // report too many.
            return 0 != this.CalendarInfo.MaxSelectedDays && ( this.CalendarInfo.SelectedDateRanges.SelectedDaysCount + daysSelected) > this.CalendarInfo.MaxSelectedDays;
        }

		void ISelectionManager.ClearInitialSelection( )
		{
			this.initialSelection = null;
		}

		void ISelectionManager.SetInitialSelection( ISelectableItem item )
        {
            // The snapshot is the base that the range helpers apply changes against;
            // ClearInitialSelection drops it.
            this.initialSelection = this.CalendarInfo.SelectedDateRanges.CreateSnapShot();
        }

        void ISelectionManager.TranslateItem(ref ISelectableItem item)
		{
		}
		bool ISelectionManager.OnDragStart(ISelectableItem item, Point mousePosition)
		{
			return true;
		}

		void ISelectionManager.OnDragMove(ref MouseMessageInfo msginfo)
        {
        }

		void ISelectionManager.OnDragEnd(bool cancelled)
        {
        }

		void ISelectionManager.OnMouseUp(ref MouseMessageInfo msginfo)
        {
			this.OnSelectionMouseUp( ref msginfo );
        }

        ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
        {
            return this.SelectionStrategy;
        }

        bool ISelectionManager.IsItemSelectableWithCurrentSelection(ISelectableItem item)
        {
            // Every Day, Week or Month can be selected whatever the current selection is.
            if ((item is Day) || (item is Week) || (item is Month))
                return true;

            return false;
        }

		Control ISelectionManager.GetControl()
		{
			return this.MonthCalendarControl;
		}

        ISelectableItem ISelectionManager.ItemNearestPoint(Point point, ISelectableItem item)
        {
            if (this.VisibleMonths.Count == 0 || item == null)
                return null;

			Type itemType = item.GetType();

			if ( itemType == typeof( Day ) )
			{
				return this.DayNearestPoint(point, this.CalendarControlUIElement(), this.pivotItem);
			}
			else if ( itemType == typeof( Week ) )
			{
				return this.WeekNearestPoint(point, this.CalendarControlUIElement() );
			}
			else if ( itemType == typeof( Month ) )
			{
				return this.MonthNearestPoint(point, this.CalendarControlUIElement() );
			}

            return null;
        }

		void ISelectionManager.DoDragScrollVertical(int timerInterval)
		{
        }

		void ISelectionManager.DoDragScrollHorizontal(int timerInterval)
        {
            // Scrolls by one month in the direction last chosen by DoesDragNeedScrollHorizontal.
            this.InternalScroll( this.scrollLeft ? -1 : 1 );

			this.MonthCalendarControl.Update( );
        }

		bool ISelectionManager.DoesDragNeedScrollVertical(Point MouseLoc, ref int timerInterval)
        {
            return false;
        }

		/// <summary>
		/// Decides whether a drag outside the calendar should scroll months, and how fast: the
		/// farther out the pointer, the shorter the timer.
		/// </summary>
		bool ISelectionManager.DoesDragNeedScrollHorizontal(Point MouseLoc, ref int timerInterval)
        {
            // Return false if given options dont allow drag scrolls.
            if (!this.AllowDragScroll || this.CalendarInfo.SelectedDateRanges.SelectedDaysCount == this.CalendarInfo.MaxSelectedDays)
                return false;

            if (CalendarControlUIElement().ElementFromPoint(MouseLoc) == null)
            {
                if (MouseLoc.X >= 0 && MouseLoc.X <= MonthCalendarControl.Width)
                {
					// The point is horizontally within the calendar.
					//
					return false;
                }

                int diffX = 0;

                if (MouseLoc.X < 0)
                {
                    if (!CanScroll(System.Windows.Forms.ScrollButton.Left))
                        return false;

                    this.scrollLeft = true;

                    diffX = -MouseLoc.X;
                }
                else if (MouseLoc.X > this.MonthCalendarControl.Width)
                {
                    if (!this.CanScroll(System.Windows.Forms.ScrollButton.Right))
                        return false;

                    this.scrollLeft = false;

                    diffX = MouseLoc.X - this.MonthCalendarControl.Width;
                }

                // For example, a pointer 50 pixels outside gives a 250 ms interval, and one 130
                // pixels outside gives 60 ms.
                if (diffX < 40)
                    timerInterval = 500;
                else if (diffX < 80)
                    timerInterval = 250;
                else if (diffX < 120)
                    timerInterval = 125;
                else
                    timerInterval = 60;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Not used.
        /// </summary>
        /// <param name="item"></param>
        void ISelectionManager.EnterSnakingMode(ISelectableItem item)
        {
        }
        #endregion  // ISelectionManager Implementation

        #region Properties

			#region Protected/Internal Properties

		/// <summary>
		/// Specifies the default value of <see cref="UltraMonthViewMultiBase.AllowWeekSelection" />.
		/// </summary>
		protected virtual bool AllowWeekSelectionDefault
		{
			get { return true; }
		}

		/// <summary>
		/// Specifies the default value of <see cref="UltraMonthViewMultiBase.AllowMonthSelection" />.
		/// </summary>
		protected virtual bool AllowMonthSelectionDefault
		{
			get { return true; }
		}

		/// <summary>
		/// True when any selected range overlaps the dates in the grid, from the first week's first
		/// date to the last week's last date. Leading and trailing days are included.
		/// </summary>
		internal bool AreSelectedDaysInView
		{
			get
			{
				if (this.visibleMonths != null && this.visibleMonths.Count > 0)
				{
					Week[] firstWeeks = this.visibleMonths[0].Weeks;
					Week[] lastWeeks;

					if (this.visibleMonths.Count == 1)
						lastWeeks = firstWeeks;
					else
						lastWeeks = this.visibleMonths[this.visibleMonths.Count - 1].Weeks;

					DateTime firstDate = firstWeeks[0].FirstDate;
					DateTime lastDate = lastWeeks[lastWeeks.Length - 1].LastDate;

					foreach (DateRange range in this.CalendarInfo.SelectedDateRanges)
					{
						if (!(range.FirstDay.Date > lastDate) && !(range.LastDay.Date < firstDate))
							return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Returns or sets the pivot item of the selection.
		/// </summary>
		protected ISelectableItem PivotItem
		{
			get { return this.pivotItem; }
			set { this.pivotItem = value; }
		}

		/// <summary>
		/// Returns or sets the selection strategy used for days.
		/// </summary>
		protected ISelectionStrategy SelectionStrategy
		{
			// Built on first use from SelectTypeDay and then cached. Setting null rebuilds it from
			// the current SelectTypeDay.
			get
			{
				if (this.currentDaySelectionStrategy == null)
				{
					switch (this.CalendarInfo.SelectTypeDay)
					{
						case SelectType.None:
							this.currentDaySelectionStrategy = new SelectionStrategyNone(this);
							break;
						case SelectType.ExtendedAutoDrag:
							this.currentDaySelectionStrategy = new SelectionStrategyExtendedAutoDrag(this);
							break;
						case SelectType.Single:
						// SingleAutoDrag shares the Single strategy; any other type uses Extended.
						case SelectType.SingleAutoDrag:
							this.currentDaySelectionStrategy = new SelectionStrategySingle(this);
							break;
						default:
							this.currentDaySelectionStrategy = new SelectionStrategyExtended(this);
							break;
					}
				}

				return this.currentDaySelectionStrategy;
			}
			set
			{
				this.currentDaySelectionStrategy = value;
			}
		}

		/// <summary>
		/// Indicates whether the calendar border style is used.
		/// </summary>
		protected internal virtual bool UseCalendarBorderStyle
		{
			get
			{
				return this.resizeModeValue == ResizeMode.BaseOnControlSize || this.resizeModeValue == ResizeMode.UseMonthDimensions;
			}
		}

		internal ResizeMode CalendarResizeMode
		{
			get { return this.resizeModeValue; }
		}

		/// <summary>
		/// Returns or sets the control that displays the calendar.
		/// </summary>
		protected Control MonthCalendarControl
		{
			get { return this.monthCalendarControl; }
			set
			{
				// Any open drop-down on the old control is closed first, so a popup is not left
				// tied to a control no longer in use.
				if (value != this.monthCalendarControl)
				{
					if (this.monthCalendarControl != null && DropDownManager.IsDroppedDown(this.monthCalendarControl))
						DropDownManager.CloseDropDown(this.monthCalendarControl);

					this.monthCalendarControl = value;
				}
			}
		}

		/// <summary>
		/// Returns the month popup control.
		/// </summary>
		protected UltraMonthPopupControl MonthPopupControl
		{
			get
			{
				if (this.monthPopupControl == null)
					this.monthPopupControl = new UltraMonthPopupControl(this);

				return this.monthPopupControl;
			}
		}

		/// <summary>
		/// Returns the tooltip used to display the day tips.
		/// </summary>
		protected System.Windows.Forms.ToolTip ToolTip
		{
			get
			{
				if (this.toolTip == null)
				{
					this.toolTip = new System.Windows.Forms.ToolTip();
					this.toolTip.Disposed += this.DisposedEventHandler;
				}

				// The delays are set to zero on every read, so tips show at once.
				this.toolTip.AutomaticDelay = 0;
				this.toolTip.ReshowDelay = 0;
				this.toolTip.InitialDelay = 0;

				// ShowAlways is needed when this control cannot take focus, or when the focus is
				// on this control or one of its children instead of the calendar control. A
				// ToolTip otherwise shows only while its form is active.
				bool showAlways = !this.CanSelect || (this.Focused && !this.MonthCalendarControl.Focused);

				if (!showAlways)
				{
					foreach (Control child in this.Controls)
					{
						if (child.Focused)
						{
							showAlways = true;
							break;
						}
					}
				}

				this.toolTip.ShowAlways = showAlways;

				return this.toolTip;
			}
		}

		/// <summary>
		/// Nothing shown assigns the static field, so this can return null.
		/// </summary>
		internal static Cursor RightArrowCursor
		{
			get { return UltraMonthViewMultiBase.rightArrowCursor; }
		}

		internal int MetricsVersion
		{
			get { return this.metricsVersion; }
		}

		internal UltraMonthViewMultiBase.MetricInfo MonthSizeInfo
		{
			get
			{
				// Recreated if it was set to null.
				if (this.mi == null)
					this.mi = new MetricInfo(this);

				return this.mi;
			}
			set
			{
				this.mi = value;
			}
		}

			#endregion // Protected/Internal Properties

            #region Public Properties

                #region AllowDragScroll

        /// <summary>
        /// Returns or sets whether drag scrolling of the days in the control is allowed 
        /// </summary>
        /// <remarks>
        /// <p class="body">Drag scrolling, when enabled, provides a visual indicator of the valid target areas that will cause the calendar to scroll when a day is dragged over it. This is typically found in applications where users can drag items such as appointments or tasks.</p>
        /// </remarks>
        /// <seealso cref="ButtonStyle"/>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_AllowDragScroll")]
        [LocalizedCategory("LC_Behavior")]
        public bool AllowDragScroll
        {
            get
            {
                return this.allowDragScroll;
            }
            
            set
            {
                if (value != this.allowDragScroll)
                {
                    this.allowDragScroll = value;	
                    this.NotifyPropChange(PropertyIds.AllowDragScroll);
                }
            }
        }

        /// <summary>
        /// Resets the AllowDragScroll property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetAllowDragScroll()
        {
            this.AllowDragScroll = allowDragScrollDefault;
        }
        #endregion	// AllowDragScroll

                #region AllowMonthPopup

        /// <summary>
        /// Returns or sets a value indicating whether the month popup should be displayed when the month header is clicked.
        /// </summary>
        /// <remarks>
        /// <p class="body">By default, the month popup is automatically displayed when clicking a monthheader element. The month popup lets users navigate to a specific month in a calendar. This property allows you to disable this functionality (when set to 'False').</p>
        /// </remarks>
        /// <seealso cref="ButtonStyle"/>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_AllowMonthPopup")]
        [LocalizedCategory("LC_Behavior")]
        public bool AllowMonthPopup
        {
            get
            {
                return this.allowMonthPopup;
            }

            set
            {
                if (value != this.allowMonthPopup)
                {
                    this.allowMonthPopup = value;
                    this.NotifyPropChange(PropertyIds.AllowMonthPopup);
                }
            }
        }

        /// <summary>
        /// Returns true if the AllowMonthPopup property should be serialized. This may be the case when the value of AllowMonthPopup has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeAllowMonthPopup()
        {
            return (this.allowMonthPopup != allowMonthPopupDefault);
        }

        /// <summary>
        /// Resets the AllowMonthPopup property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetAllowMonthPopup()
        {
            this.AllowMonthPopup = allowMonthPopupDefault;
        }
        #endregion	// AllowMonthPopup

				#region AllowMonthSelection

		/// <summary>
		/// Returns/sets a value determines if months are selectable.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraMonthViewMultiBase_P_AllowMonthSelection")]
		public bool AllowMonthSelection
		{
			get { return this.allowMonthSelection; }
			set
			{
				if ( value != this.allowMonthSelection )
				{
					this.allowMonthSelection = value;
					this.NotifyPropChange(PropertyIds.AllowMonthSelection );
				}
			}
		}

		/// <summary>
		/// Determines if the AllowMonthSelection property should be serialized.
		/// </summary>
		/// <returns>True if the AllowMonthSelection property has been set to a non-default value; else false.</returns>
		protected bool ShouldSerializeAllowMonthSelection()
		{
			return this.allowMonthSelection != this.AllowMonthSelectionDefault;
		}

		/// <summary>
		/// Resets the <see cref="UltraMonthViewMultiBase.AllowMonthSelection" /> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAllowMonthSelection()
		{
			this.AllowMonthSelection = this.AllowMonthSelectionDefault;
		}

		#endregion // AllowMonthSelection

				#region AllowWeekSelection

		/// <summary>
		/// Returns/sets a value determines if weeks are selectable.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMultiBase_P_AllowWeekSelection")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowWeekSelection
		{
			get { return this.allowWeekSelection; }
			set
			{
				if ( value != this.allowWeekSelection )
				{
					this.allowWeekSelection = value;
					// With week numbers hidden, week selection can change the layout, so the
					// metrics are remeasured.
					if ( !this.WeekNumbersVisible )
					{
						this.MetricsChanged();
						this.AdjustSizeIfPossible();
					}
					this.NotifyPropChange(PropertyIds.AllowWeekSelection );
				}
			}
		}

		/// <summary>
		/// Determines if the AllowWeekSelection property should be serialized.
		/// </summary>
		/// <returns>True if the AllowWeekSelection property has been set to a non-default value; else false.</returns>
		protected bool ShouldSerializeAllowWeekSelection()
		{
            return this.allowWeekSelection != AllowWeekSelectionDefault;
		}

		/// <summary>
		/// Resets the <see cref="UltraMonthViewMultiBase.AllowWeekSelection" /> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAllowWeekSelection()
		{
            this.AllowWeekSelection = AllowWeekSelectionDefault;
		}

		#endregion // AllowWeekSelection
		
				#region BorderStyleCalendar

        /// <summary>
        /// Returns or sets the UIElementBorderStyle for the calendar element.
        /// </summary>
        /// <seealso cref="BorderStyleDay"/>
        /// <seealso cref="BorderStyleMonthHeader"/>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_BorderStyleCalendar")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementBorderStyle BorderStyleCalendar
        {
            get
            {
                return this.borderStyleCalendar;
            }

            set
            {
                if (value != this.borderStyleCalendar)
                {
                    // Out-of-range values of the enum are rejected.
                    if (Enum.IsDefined(typeof(UIElementBorderStyle), value) == false)
                        throw new ArgumentException();

                    this.borderStyleCalendar = value;

                    // The calendar border affects the size only in resize modes that use it.
                    if (this.UseCalendarBorderStyle)
                    {
                        this.MetricsChanged();
                        this.AdjustSizeIfPossible();
                        this.DirtyCalendarElements();
                    }
                    
                    this.NotifyPropChange(PropertyIds.BorderStyleCalendar);
                }
            }
        }

        /// <summary>
        /// Returns true if the BorderStyleCalendar property should be serialized. This may be the case when the value of BorderStyleCalendar has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeBorderStyleCalendar()
        {
            return (this.borderStyleCalendar != UIElementBorderStyle.Default);
        }

        /// <summary>
        /// Resets the BorderStyleCalendar property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetBorderStyleCalendar()
        {
            this.BorderStyleCalendar = UIElementBorderStyle.Default;
        }

        #endregion // BorderStyleCalendar

        #region BorderStyleCalendarResolved

        /// <summary>
        /// Returns BorderStyleCalendar. If BorderStyleCalendar is default, returns None.
        /// </summary>
        /// <seealso cref="BorderStyleCalendar"/>
        /// <seealso cref="UltraMonthViewMultiBase.BorderStyleDayResolved"/>
        /// <seealso cref="UltraMonthViewMultiBase.BorderStyleMonthHeaderResolved"/>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_BorderStyleCalendarResolved")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public UIElementBorderStyle BorderStyleCalendarResolved
        {
            get
            {
                // Default resolves to None.
                if (this.borderStyleCalendar == UIElementBorderStyle.Default)
                    return borderStyleCalendarDefault;
                else
                    return this.borderStyleCalendar;
            }
        }

        #endregion // BorderStyleCalendarResolved
		
		   
				#region BorderStyleDay

        /// <summary>
        /// Gets/Sets the UIElementBorderStyle for the day element(s).
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_BorderStyleDay")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementBorderStyle BorderStyleDay
        {
            get
            {
                return this.borderStyleDay;
            }

            set
            {
                if (value != this.borderStyleDay)
                {
                    if (Enum.IsDefined(typeof(UIElementBorderStyle), value) == false)
                        throw new ArgumentException();

                    this.borderStyleDay = value;
                    this.MetricsChanged();
                    this.AdjustSizeIfPossible();
                    this.NotifyPropChange(PropertyIds.BorderStyleDay);
                }
            }
        }

        /// <summary>
        /// Returns true if the BorderStyleDay property should be serialized. This may be the case when the value of BorderStyleDay has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeBorderStyleDay()
        {
            return (this.borderStyleDay != UIElementBorderStyle.Default);
        }

        /// <summary>
        /// Resets the BorderStyleDay property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[LocalizedDescription("LD_UltraMonthViewMultiBase_M_ResetBorderStyleDay")]
		[ Browsable( false ) ]
        public void ResetBorderStyleDay()
        {
            this.BorderStyleDay = UIElementBorderStyle.Default;
        }

        #endregion // BorderStyleDay

        #region BorderStyleDayResolved

       /// <summary>
        /// Returns BorderStyleDay. If BorderStyleDay is default, returns None.
        /// </summary>
        /// <seealso cref="UltraMonthViewMultiBase.BorderStyleDay"/>
        /// <seealso cref="UltraMonthViewMultiBase.BorderStyleCalendarResolved"/>
        /// <seealso cref="UltraMonthViewMultiBase.BorderStyleMonthHeaderResolved"/>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_BorderStyleDayResolved")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public UIElementBorderStyle BorderStyleDayResolved
        {
            get
            {
                if (this.borderStyleDay == UIElementBorderStyle.Default)
                    return borderStyleDayDefault;
                else
                    return this.borderStyleDay;
            }
        }

        #endregion // BorderStyleDayResolved
		
						#region BorderStyleMonthHeader

        /// <summary>
        /// Gets/Sets the UIElementBorderStyle for the month header.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_BorderStyleMonthHeader")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementBorderStyle BorderStyleMonthHeader
        {
            get
            {
                return this.borderStyleMonthHeader;
            }

            set
            {
                if (value != this.borderStyleMonthHeader)
                {
                    if (Enum.IsDefined(typeof(UIElementBorderStyle), value) == false)
                        throw new ArgumentException();

                    this.borderStyleMonthHeader = value;
                    this.MetricsChanged();
                    this.AdjustSizeIfPossible();
                    this.NotifyPropChange(PropertyIds.BorderStyleMonthHeader);
                }
            }
        }

        /// <summary>
        /// Returns true if the BorderStyleMonthHeader property should be serialized. This may be the case when the value of BorderStyleMonthHeader has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeBorderStyleMonthHeader()
        {
            return (this.borderStyleMonthHeader != UIElementBorderStyle.Default);
        }

        /// <summary>
        /// Resets the BorderStyleMonthHeader property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetBorderStyleMonthHeader()
        {
            this.BorderStyleMonthHeader = UIElementBorderStyle.Default;
        }

        #endregion // BorderStyleMonthHeader

        #region BorderStyleMonthHeaderResolved

        /// <summary>
        /// Returns BorderStyleMonthHeader. If BorderStyleMonthHeader is default and the ViewStyle is Office 2003, returns None; otherwise, if it is default, returns RaisedSoft. 
        /// </summary>
        /// <seealso cref="BorderStyleMonthHeader"/>
        /// <seealso cref="UltraMonthViewMultiBase.BorderStyleDayResolved"/>
        /// <seealso cref="UltraMonthViewMultiBase.BorderStyleCalendarResolved"/>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_BorderStyleMonthHeaderResolved")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public UIElementBorderStyle BorderStyleMonthHeaderResolved
        {
            get
            {
                if (this.borderStyleMonthHeader == UIElementBorderStyle.Default)
                {
                    // The Office 2003 style draws month headers without a border by default.
                    if (this.CalendarLook.ViewStyle == ViewStyle.Office2003)
                        return UIElementBorderStyle.None;

                    return borderStyleMonthHeaderDefault;
                }

                else
                    return this.borderStyleMonthHeader;
            }
        }

        #endregion // BorderStyleMonthHeaderResolved

		#region BorderStyleMonthPopup

        /// <summary>
        /// Returns or sets the UIElementBorderStyle for the popup month calendar.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_BorderStyleMonthPopup")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementBorderStyle BorderStyleMonthPopup
        {
            get
            {
                return this.borderStyleMonthPopup;
            }

            set
            {
                if (value != this.borderStyleMonthPopup)
                {
                    if (Enum.IsDefined(typeof(UIElementBorderStyle), value) == false)
                        throw new ArgumentException();

                    this.borderStyleMonthPopup = value;

                    this.NotifyPropChange(PropertyIds.BorderStyleMonthPopup);
                }
            }
        }

        /// <summary>
        /// Returns true if the BorderStyleMonthPopup property should be serialized. This may be the case when the value of BorderStyleMonthPopup has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeBorderStyleMonthPopup()
        {
            return (this.borderStyleMonthPopup != UIElementBorderStyle.Default);
        }

        /// <summary>
        /// Resets the BorderStyleMonthPopup property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetBorderStyleMonthPopup()
        {
            this.BorderStyleMonthPopup = UIElementBorderStyle.Default;
        }

        #endregion // BorderStyleMonthPopup
		     
		#region BorderStyleMonthPopupResolved

        /// <summary>
        /// Returns BorderStyleMonthPopup. If BorderStyleMonthPopup is default, returns Solid.
        /// </summary>
        /// <seealso cref="BorderStyleMonthPopup"/>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_BorderStyleMonthPopupResolved")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public UIElementBorderStyle BorderStyleMonthPopupResolved
        {
            get
            {
                if (this.borderStyleMonthPopup == UIElementBorderStyle.Default)
                    return borderStyleMonthPopupDefault;
                else
                    return this.borderStyleMonthPopup;
            }
        }

        #endregion // BorderStyleMonthPopupResolved

        #region DayOfWeekCaptionStyle

        /// <summary>
        /// Returns or sets a value indicating the style of the caption used for the days of a week.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_DayOfWeekCaptionStyle")]
        [LocalizedCategory("LC_Appearance")]
        public DayOfWeekCaptionStyle DayOfWeekCaptionStyle
        {
            get
            {
                return this.dayOfWeekCaptionStyle;
            }

            set
            {
                if (value != this.dayOfWeekCaptionStyle)
                {
                    if (Enum.IsDefined(typeof(DayOfWeekCaptionStyle), value) == false)
                        throw new ArgumentException();

                    this.dayOfWeekCaptionStyle = value;
                    this.MetricsChanged();
                    this.AdjustSizeIfPossible();
                    this.NotifyPropChange(PropertyIds.DayOfWeekCaptionStyle);
                }
            }
        }
        /// <summary>
        /// Resets the DayOfWeekCaptionStyle property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetDayOfWeekCaptionStyle()
        {
            this.DayOfWeekCaptionStyle = UltraMonthViewMultiBase.dayOfWeekCaptionStyleDefault;
        }
        /// <summary>
        /// Returns true if the DayOfWeekCaptionStyle property should be serialized. This may be the case when the value of DayOfWeekCaptionStyle has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeDayOfWeekCaptionStyle()
        {
            return (this.dayOfWeekCaptionStyle != UltraMonthViewMultiBase.dayOfWeekCaptionStyleDefault);
        }

        #endregion // DayOfWeekCaptionStyle

        #region DayOfWeekDisplayStyle

        /// <summary>
        /// Gets/Sets the style for displaying the days of the week.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_DayOfWeekDisplayStyle")]
        [LocalizedCategory("LC_Appearance")]
        public DayOfWeekDisplayStyle DayOfWeekDisplayStyle
        {
            get
            {
                return this.dayOfWeekDisplayStyle;
            }

            set
            {
                if (value != this.dayOfWeekDisplayStyle)
                {
                    if (Enum.IsDefined(typeof(DayOfWeekDisplayStyle), value) == false)
                        throw new ArgumentException();

                    this.dayOfWeekDisplayStyle = value;
                    this.MetricsChanged();
                    this.AdjustSizeIfPossible();
                    this.NotifyPropChange(PropertyIds.DayOfWeekDisplayStyle);
                }
            }
        }
        /// <summary>
        /// Resets the DayOfWeekDisplayStyle property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetDayOfWeekDisplayStyle()
        {
            this.DayOfWeekDisplayStyle = UltraMonthViewMultiBase.dayOfWeekDisplayStyleDefault;
        }
        /// <summary>
        /// Returns true if the DayOfWeekDisplayStyle property should be serialized. This may be the case when the value of DayOfWeekDisplayStyle has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeDayOfWeekDisplayStyle()
        {
            return (this.dayOfWeekDisplayStyle != UltraMonthViewMultiBase.dayOfWeekDisplayStyleDefault);
        }

        #endregion // DayOfWeekDisplayStyle
		
		#region DayDisplayStyle

        /// <summary>
        /// Gets/Sets the style for displaying the day number and text.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_DayDisplayStyle")]
        [LocalizedCategory("LC_Appearance")]
        public DayDisplayStyle DayDisplayStyle
        {
            get
            {
                return this.dayDisplayStyle;
            }

            set
            {
                if (value != this.dayDisplayStyle)
                {
                    if (Enum.IsDefined(typeof(DayDisplayStyle), value) == false)
                        throw new ArgumentException();

                    this.dayDisplayStyle = value;
                    this.InvalidateCalendarControlUIElement();
                    this.NotifyPropChange(PropertyIds.DayDisplayStyle);
                }
            }
        }
        /// <summary>
        /// Resets the DayDisplayStyle property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetDayDisplayStyle()
        {
            this.DayDisplayStyle = UltraMonthViewMultiBase.dayDisplayStyleDefault;
        }
        /// <summary>
        /// Returns true if the DayDisplayStyle property should be serialized. This may be the case when the value of DayDisplayStyle has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeDayDisplayStyle()
        {
            return (this.dayDisplayStyle != UltraMonthViewMultiBase.dayDisplayStyleDefault);
        }

        #endregion // DayDisplayStyle
		
        #region MonthHeadersVisible

        /// <summary>
        /// Returns or sets a value indicating whether MonthHeader is visible  (true).
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_MonthHeadersVisible")]
        [LocalizedCategory("LC_Appearance")]
        public bool MonthHeadersVisible
        {
            get
            {
                return this.monthHeadersVisible;
            }

            set
            {
                if (value != this.monthHeadersVisible)
                {
                    this.monthHeadersVisible = value;

                    // This requires metrics to be recalculated.
                    this.MetricsChanged();
                    this.AdjustSizeIfPossible();

                    this.NotifyPropChange(PropertyIds.MonthHeaderVisible);
                }
            }
        }
        /// <summary>
        /// Returns true if the MonthHeadersVisible property should be serialized. This may be the case when the value of MonthHeadersVisible has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeMonthHeadersVisible()
        {
            bool defaul = true;
            return (this.monthHeadersVisible != defaul);
        }
        /// <summary>
        /// Resets the MonthHeadersVisible property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetMonthHeadersVisible()
        {
            this.MonthHeadersVisible = true;
        }

        #endregion // MonthHeadersVisible
		
		
		#region PlaceHoldersVisible

        /// <summary>
        /// Gets/Sets whether the place notes for a day are visible.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_PlaceHoldersVisible")]
        [LocalizedCategory("LC_Appearance")]
        public bool PlaceHoldersVisible
        {
            get
            {
                return this.placeHoldersVisible;
            }

            set
            {
                if (value != this.placeHoldersVisible)
                {
                    this.placeHoldersVisible = value;
                    this.DirtyCalendarElements();
                    this.NotifyPropChange(PropertyIds.PlaceHoldersVisible);
                }
            }
        }
        /// <summary>
        /// Resets the PlaceHoldersVisible property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetPlaceHoldersVisible()
        {
            this.PlaceHoldersVisible = false;
        }

        #endregion // PlaceHoldersVisible
		
		
		#region ScrollButtonsVisible

        /// <summary>
        /// Returns or sets a value indicating whether the scroll buttons are visible.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_ScrollButtonsVisible")]
        [LocalizedCategory("LC_Appearance")]
        public bool ScrollButtonsVisible
        {
            get
            {
                return this.scrollButtonsVisible;
            }

            set
            {
                if (value != this.scrollButtonsVisible)
                {
                    this.scrollButtonsVisible = value;
                    this.DirtyCalendarElements();
                    this.NotifyPropChange(PropertyIds.ScrollButtonsVisible);
                }
            }
        }
        /// <summary>
        /// Returns true if the ScrollButtonsVisible property should be serialized. This may be the case when the value of ScrollButtonsVisible has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeScrollButtonsVisible()
        {
            bool defaul = true;
            return (this.scrollButtonsVisible != defaul);
        }
        /// <summary>
        /// Resets the ScrollButtonsVisible property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetScrollButtonsVisible()
        {
            this.ScrollButtonsVisible = true;
        }

        #endregion // ScrollButtonsVisible
		
		#region TrailingDaysVisible

        /// <summary>
        /// Returns or sets a value indicating whether the previous and next days for the visible months are visible.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_TrailingDaysVisible")]
        [LocalizedCategory("LC_Appearance")]
        public bool TrailingDaysVisible
        {
            get
            {
                return this.trailingDaysVisible;
            }

            set
            {
                if (value != this.trailingDaysVisible)
                {
                    this.trailingDaysVisible = value;
                    this.MetricsChanged();
                    // Changing which days are shown changes each month's grid, so the cached
                    // visible months are rebuilt.
                    this.VisibleMonths.Reset();
					this.DirtyCalendarElements();
					
					this.NotifyPropChange(PropertyIds.TrailingDaysVisible);
                }
            }
        }
        /// <summary>
        /// Returns true if the TrailingDaysVisible property should be serialized. This may be the case when the value of TrailingDaysVisible has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeTrailingDaysVisible()
        {
            bool defaul = true;
            return (this.trailingDaysVisible != defaul);
        }
        /// <summary>
        /// Resets the TrailingDaysVisible property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetTrailingDaysVisible()
        {
            this.TrailingDaysVisible = true;
        }

        #endregion // TrailingDaysVisible
		
		
		#region WeekNumbersVisible

        /// <summary>
        /// Returns or sets a value indicating whether the week numbers are visible.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_WeekNumbersVisible")]
        [LocalizedCategory("LC_Appearance")]
        public bool WeekNumbersVisible
        {
            get
            {
                return this.weekNumbersVisible;
            }

            set
            {
                if (value != this.weekNumbersVisible)
                {
                    this.weekNumbersVisible = value;
                    this.MetricsChanged();
                    this.AdjustSizeIfPossible();
                    this.NotifyPropChange(PropertyIds.WeekNumbersVisible);
                }
            }
        }

        /// <summary>
        /// Resets the WeekNumbersVisible property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetWeekNumbersVisible()
        {
            this.WeekNumbersVisible = false;
        }

        #endregion // WeekNumbersVisible

				#region MinimumDaySize

		/// <summary>
		/// Returns or sets a value indicating what the minimum size of the days in the month calendar are.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewMultiBase_P_MinimumDaySize")]
		public Size MinimumDaySize
		{
			get
			{ 
				return this.minimumDaySize; 
			}
			set
			{
				if (this.minimumDaySize != value)
				{
					// Zero is allowed; Size.Empty is the default and means no minimum.
					if (value.Width < 0 || value.Height < 0)
						throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_87"));

					this.minimumDaySize = value;
					this.MetricsChanged();
					this.AdjustSizeIfPossible();
					this.NotifyPropChange( PropertyIds.MinimumDaySize );
				}
			}
		}
		/// <summary>
		/// Returns true if the MinimumDaySize property should be serialized. This may be the case when the value of MinimumDaySize has been changed from its default value.
		/// </summary>
		protected bool ShouldSerializeMinimumDaySize()
		{
			return (this.minimumDaySize != UltraMonthViewMultiBase.minimumDaySizeDefault);
		}
		/// <summary>
		/// Resets the MinimumDaySize property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinimumDaySize()
		{
			this.MinimumDaySize = UltraMonthViewMultiBase.minimumDaySizeDefault;
		}

        #endregion // MinimumDaySize

		#region MonthDimensions

        /// <summary>
        /// Gets/Sets value indicting the number of months that should be displayed horizontally and vertically.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_MonthDimensions")]
        [LocalizedCategory("LC_Appearance")]
        public Size MonthDimensions
        {
            get
            {
                return this.monthDimensions; 
            }
            set
            {
                if (this.monthDimensions != value)
                {
                    // At least one month in each direction is required.
                    if (value.Width < 1 || value.Height < 1)
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_88"));

					this.monthDimensions = value;

					// How it reacts depends on the resize mode. In SizeToCalendar the control
					// resizes itself. In UseMonthDimensions the month grid is rebuilt. Other modes
					// store the value only.
					if (this.resizeModeValue == ResizeMode.SizeToCalendar)
					{
						this.MetricsChanged();
						this.AdjustSizeIfPossible();
					}
					else if ( this.resizeModeValue == ResizeMode.UseMonthDimensions )
					{
						this.MetricsChanged();

						this.VisibleMonths.Reset();
						this.DirtyCalendarElements();
					}

					this.NotifyPropChange(PropertyIds.MonthDimensions );
				}
			}
		}
		/// <summary>
		/// Returns true if the MonthDimensions property should be serialized. This may be the case when the value of MonthDimensions has been changed from its default value.
		/// </summary>
		protected bool ShouldSerializeMonthDimensions()
		{
			return (this.monthDimensions != UltraMonthViewMultiBase.monthDimensionsDefault);
		}
		/// <summary>
		/// Resets the MonthDimensions property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMonthDimensions()
		{
			this.MonthDimensions = UltraMonthViewMultiBase.monthDimensionsDefault;
		}
        #endregion // MonthDimensions

        #region MonthDimensionsResolved

        /// <summary>
        /// Returns the resolved MonthDimensions. If the ResizeMode is set to ResizeMode.UseMonthDimensions, the value of MonthDimensions is returned. Otherwise, the number of columns and rows of months that fit in the control is returned.
        /// </summary>
        /// <seealso cref="MonthDimensions"/>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_MonthDimensionsResolved")]
        [LocalizedCategory("LC_Data")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size  MonthDimensionsResolved
        {
            get
            {
                // Outside UseMonthDimensions, the count comes from how many months fit in the
                // control. Size.Empty means not even one fits.
                if (this.CalendarResizeMode == ResizeMode.UseMonthDimensions)
                    return this.monthDimensions;

                int maxMonthColumns = this.MonthSizeInfo.MaxMonthColumns;
                int maxMonthRows = this.MonthSizeInfo.MaxMonthRows;

                if ( 0 == maxMonthColumns || 0 == maxMonthRows )
                    return Size.Empty;

                return new Size( maxMonthColumns, maxMonthRows);
            }
        }

        #endregion // MonthDimensionsResolved

		#region MonthHeaderCaptionStyle

        /// <summary>
        /// Determines the appearance of the month headers
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_MonthHeaderCaptionStyle")]
        [LocalizedCategory("LC_Appearance")]
        public MonthHeaderCaptionStyle MonthHeaderCaptionStyle
        {
            get
            {
                return this.monthHeaderCaptionStyle;
            }
            set
            {
                if (value != this.monthHeaderCaptionStyle)
                {
                    if (Enum.IsDefined(typeof(MonthHeaderCaptionStyle), value) == false)
                        throw new ArgumentException();

                    this.monthHeaderCaptionStyle = value;
                    this.MetricsChanged();
                    this.AdjustSizeIfPossible();
                    this.NotifyPropChange(PropertyIds.MonthHeaderCaptionStyle);
                }
            }
        }
        /// <summary>
        /// Resets the MonthHeaderCaptionStyle property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetMonthHeaderCaptionStyle()
        {
            this.MonthHeaderCaptionStyle = UltraMonthViewMultiBase.monthHeaderCaptionStyleDefault;
        }
        /// <summary>
        /// Returns true if the MonthHeaderCaptionStyle property should be serialized. This may be the case when the value of MonthHeaderCaptionStyle has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeMonthHeaderCaptionStyle()
        {
            return (this.monthHeaderCaptionStyle != UltraMonthViewMultiBase.monthHeaderCaptionStyleDefault);
        }

        #endregion // MonthHeaderCaptionStyle
		
				#region MonthHeaderPadding

		/// <summary>
		/// Determines the padding around the month headers.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note</b>: This property corresponds to the amount of padding around the edges of a UIElement.  Another way to 
		/// think of it would be to simply think of these properties as margin properties.
		/// </p>
		/// <br />
		/// <p class="body">
		/// When using these properties to set a UIElement's padding the size of the UIElement will automatically adjust itself 
		/// to accommodate the entire size of each of its child elements.  For example, when using this property to specify the 
		/// MonthHeader padding the size of the MonthHeader will automatically be adjusted to be the 
		/// size of the month header text plus whatever padding is specified by this property.
		/// </p>
		/// <p class="body">A value of -1 resolves the padding based on the height of the month header text.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraMonthViewMultiBase_P_MonthHeaderPadding")]
		[LocalizedCategory("LC_Appearance")]
		public Size MonthHeaderPadding
		{
			get
			{
				return this.monthHeaderPadding;
			}
			set
			{
				if (this.monthHeaderPadding != value)
				{
					// -1 means automatic; anything below -1 is rejected.
					if (value.Width < -1 || value.Height < -1)
						throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_89"), value, SR.GetString("LE_V2_Exception_135"));

					this.monthHeaderPadding = value;
					this.MetricsChanged();
					this.AdjustSizeIfPossible();
					this.NotifyPropChange(PropertyIds.MonthHeaderPadding);
				}
			}
		}
		/// <summary>
		/// Returns true if the MonthHeaderPadding property should be serialized. This may be the case when the value of MonthHeaderPadding has been changed from its default value.
		/// </summary>
		protected bool ShouldSerializeMonthHeaderPadding()
		{
			return (this.monthHeaderPadding != UltraMonthViewMultiBase.monthHeaderPaddingDefault);
		}
		/// <summary>
		/// Resets the MonthHeaderPadding property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMonthHeaderPadding()
		{
			this.MonthHeaderPadding = UltraMonthViewMultiBase.monthHeaderPaddingDefault;
		}

        #endregion // MonthHeaderPadding

		#region MonthHeaderPaddingResolved

		/// <summary>
		/// Returns the resolved MonthHeaderPadding.
		/// </summary>
		/// <seealso cref="MonthHeaderPadding"/>
		[Browsable(false)]
		[LocalizedDescription("LD_UltraMonthViewMultiBase_P_MonthHeaderPaddingResolved")]
		public Size MonthHeaderPaddingResolved
		{
			get
			{
				return MonthSizeInfo.MonthHeaderPadding;
			}
		}

        #endregion // MonthHeaderPaddingResolved
		
		#region MonthOrientation

        /// <summary>
        /// Determines how the month calendars are displayed across and down.
        /// </summary>
        /// <seealso cref="MonthOrientation"/>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_MonthOrientation")]
        [LocalizedCategory("LC_Appearance")]
        public MonthOrientation MonthOrientation
        {
            get
            {
                return this.monthOrientation;
            }
            set
            {
                if (this.monthOrientation != value)
                {
                    if (Enum.IsDefined(typeof(MonthOrientation), value) == false)
                        throw new ArgumentException();

                    this.monthOrientation = value;
                    this.DirtyCalendarElements();
                    this.NotifyPropChange(PropertyIds.MonthOrientation);
                }
            }
        }
        /// <summary>
        /// Returns true if the MonthOrientation property should be serialized. This may be the case when the value of MonthOrientation has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeMonthOrientation()
        {
            return (this.monthOrientation != UltraMonthViewMultiBase.monthOrientationDefault);
        }
        /// <summary>
        /// Resets the MonthOrientation property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetMonthOrientation()
        {
            this.MonthOrientation = UltraMonthViewMultiBase.monthOrientationDefault;
        }
        #endregion // MonthOrientation
		
		#region MonthPopupAppearance

        /// <summary>
        /// Returns or sets the appearance object assigned to the month popup control
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_MonthPopupAppearance")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase MonthPopupAppearance
        {
            get 
            { 
                if (this.monthPopupAppearance == null)
                {
                    this.monthPopupAppearance = new AppearanceHolder();
                    this.monthPopupAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // The holder is bound to the Appearances collection on every read, so a changed
                // collection is picked up.
                this.monthPopupAppearance.Collection = this.Appearances;

                return this.monthPopupAppearance.Appearance;
            }

            set 
            { 
                // Also assigns when the holder has no appearance yet, so assigning the default
                // value still creates one.
                if (this.monthPopupAppearance == null ||
                    !this.monthPopupAppearance.HasAppearance ||
                    (value != this.monthPopupAppearance.Appearance))
                {
                    if (this.monthPopupAppearance == null)
                    {
                        this.monthPopupAppearance = new AppearanceHolder();
                        this.monthPopupAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.monthPopupAppearance.Collection = this.Appearances;
                    this.monthPopupAppearance.Appearance = value;
                    this.NotifyPropChange(PropertyIds.MonthPopupAppearance);
                }
            }
        }

        /// <summary>
        /// Determines if the month popup appearance has been set since its creation.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasMonthPopupAppearance
        {
            get
            {
                return this.monthPopupAppearance != null && this.monthPopupAppearance.HasAppearance;
            }
        }

        /// <summary>
        /// Determines if the MonthPopupAppearance property should be serialized.
        /// </summary>
        /// <returns>True if the MonthPopupAppearance property has been set to a non-default value; else false.</returns>
        protected bool ShouldSerializeMonthPopupAppearance()
        {
            return this.HasMonthPopupAppearance && this.monthPopupAppearance.ShouldSerialize();
        }

        /// <summary>
        /// Resets the MonthPopupAppearance property to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetMonthPopupAppearance()
        {
            if (this.HasMonthPopupAppearance)
            {
                this.monthPopupAppearance.Reset();
                this.NotifyPropChange(PropertyIds.MonthPopupAppearance);
            }
        }

        /// <summary>
        /// Gets the root appearance used by the month popup appearance. Will return null if no appearance has been allocated.
        /// </summary>
        protected AppearanceBase MonthPopupRootAppearance
        {
            get
            {
                if (this.HasMonthPopupAppearance)
                    return this.monthPopupAppearance.RootAppearance;

                return null;
            }
        }

        #endregion // MonthPopupAppearance
		
		#region MonthPadding

        /// <summary>
        /// Gets/Sets the padding around each month.
        /// </summary>
        /// <remarks>
        /// <p class="note">
        /// <b>Note</b>: This property corresponds to the amount of padding around the edges of a UIElement.  Another way to 
        /// think of it would be to simply think of these properties as margin properties.
        /// </p>
        /// <br />
        /// <p class="body">
        /// When using these properties to set a UIElement's padding the size of the UIElement will automatically adjust itself 
        /// to accommodate the entire size of each of its child elements.  For example, when using this property to specify the 
        /// month padding the size of each month will automatically be adjusted to be the 
        /// size of the month object plus whatever padding is specified by this property.  If no padding is specified the 
        /// size of the months will not be adjusted.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_MonthPadding")]
        [LocalizedCategory("LC_Appearance")]
        public Size MonthPadding
        {
            get
            {
                return this.monthPadding;
            }
            set
            {
                if (this.monthPadding != value)
                {
                    if (value.Width < 0 || value.Height < 0)
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_87"));

                    this.monthPadding = value;
                    this.MetricsChanged();
                    this.AdjustSizeIfPossible();
                    this.NotifyPropChange(PropertyIds.MonthPadding);
                }
            }
        }
        /// <summary>
        /// Resets the MonthPadding property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetMonthPadding()
        {
            this.MonthPadding = UltraMonthViewMultiBase.monthPaddingDefault;
        }
        /// <summary>
        /// Returns true if the MonthPadding property should be serialized. This may be the case when the value of MonthPadding has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeMonthPadding()
        {
            return (this.monthPadding != UltraMonthViewMultiBase.monthPaddingDefault);
        }

        #endregion // MonthPadding
		
		#region OverrideFontSettings

        /// <summary>
        /// Gets or sets whether the Font property of the control's appearance controls the font of the ScrollButton, month 
        /// header, day of week header and day cell areas.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_OverrideFontSettings")]
        [LocalizedCategory("LC_Behavior")]
        public bool OverrideFontSettings
        {
            get
            {
                return this.overrideFontSettings;
            }
            set
            {
                if (value != this.overrideFontSettings)
                {
                    this.overrideFontSettings = value;
					this.InvalidateCalendarControlUIElement();
                    this.NotifyPropChange(PropertyIds.OverrideFontSettings);
                }
            }
        }
        /// <summary>
        /// Resets the OverrideFontSettings property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetOverrideFontSettings()
        {
            this.OverrideFontSettings = true;
        }
        /// <summary>
        /// Returns true if the OverrideFontSettings property should be serialized. This may be the case when the value of OverrideFontSettings has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeOverrideFontSettings()
        {
            bool defaul = true;
            return (this.overrideFontSettings != defaul);
        }

        #endregion // OverrideFontSettings
		
		#region ScrollButtonAppearance

        /// <summary>
        /// Returns or sets the appearance object assigned to the scroll buttons.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_ScrollButtonAppearance")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase ScrollButtonAppearance
        {
            get 
            { 
                if (this.scrollButtonAppearance == null)
                {
                    this.scrollButtonAppearance = new AppearanceHolder();
                    this.scrollButtonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.scrollButtonAppearance.Collection = this.Appearances;

                return this.scrollButtonAppearance.Appearance;
            }

            set 
            { 
                if (this.scrollButtonAppearance == null ||
                    !this.scrollButtonAppearance.HasAppearance ||
                    (value != this.scrollButtonAppearance.Appearance))
                {
                    if (this.scrollButtonAppearance == null)
                    {
                        this.scrollButtonAppearance = new AppearanceHolder();
                        this.scrollButtonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.scrollButtonAppearance.Collection = this.Appearances;
                    this.scrollButtonAppearance.Appearance = value;
					this.InvalidateCalendarControlUIElement();
                    this.NotifyPropChange(PropertyIds.ScrollButtonAppearance);
                }
            }
        }

        /// <summary>
        /// Determines if the scroll button appearance has been set since its creation.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasScrollButtonAppearance
        {
            get
            {
                return this.scrollButtonAppearance != null && this.scrollButtonAppearance.HasAppearance;
            }
        }

        /// <summary>
        /// Determines if the ScrollButtonAppearance property should be serialized.
        /// </summary>
        /// <returns>True if the ScrollButtonAppearance property has been set to a non-default value; else false.</returns>
        protected bool ShouldSerializeScrollButtonAppearance()
        {
            return this.HasScrollButtonAppearance && this.scrollButtonAppearance.ShouldSerialize();
        }

        /// <summary>
        /// Resets the ScrollButtonAppearance property to its default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetScrollButtonAppearance()
        {
            if (this.HasScrollButtonAppearance)
            {
                this.scrollButtonAppearance.Reset();
				this.InvalidateCalendarControlUIElement();
                this.NotifyPropChange(PropertyIds.ScrollButtonAppearance);
            }
        }

        /// <summary>
        /// Gets the root appearance used by the scroll button appearance. Will return null if no appearance has been allocated.
        /// </summary>
        protected AppearanceBase ScrollButtonRootAppearance
        {
            get
            {
                if (this.HasScrollButtonAppearance)
                    return this.scrollButtonAppearance.RootAppearance;

                return null;
            }
        }

        #endregion // ScrollButtonAppearance
				
		#region ScrollChange

		/// <summary>
		/// Returns or sets a value indicating the number of months to move per scroll when clicking on the scrollbutton.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMultiBase_P_ScrollChange")]
		[LocalizedCategory("LC_Behavior")]
		public int ScrollChange
		{
			get
			{ 
				return this.scrollChange;
			}
			set
			{
				if (this.scrollChange != value)
				{
					// Zero is allowed and turns off ScrollMonths; negative values throw.
					if (value < 0)
						throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_90"));

					this.scrollChange = value;

					this.NotifyPropChange( PropertyIds.ScrollChange );
				}
			}
		}
		/// <summary>
		/// Returns true of the ScrollChange property should be serialized. This may occur if the value of ScrollChange is
		/// not set to the default value.
		/// <seealso cref="ScrollChange"/>
		/// </summary>
		protected bool ShouldSerializeScrollChange()
		{
			return this.ScrollChange != UltraMonthViewMultiBase.scrollChangeDefault;
		}
		/// <summary>
		/// Resets the ScrollChange to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetScrollChange()
		{
			this.ScrollChange = UltraMonthViewMultiBase.scrollChangeDefault;
		}

        #endregion // ScrollChange
		
		#region TipStyle

        /// <summary>
        /// Returns or sets a value indicating how information is displayed next to a day when the mouse is hovered over it for a brief period of time.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_TipStyle")]
        [LocalizedCategory("LC_Behavior")]
        public TipStyleDay TipStyle
        {
            get
            {
                return this.tipStyle;
            }

            set
            {
                if (value != this.tipStyle)
                {
                    if (Enum.IsDefined(typeof(TipStyleDay), value) == false)
                        throw new ArgumentException();

                    this.tipStyle = value;
                    // Tooltips already set are cleared so the old style is not shown.
                    this.HideDayToolTip();
                    this.NotifyPropChange(PropertyIds.TipStyle);
                }
            }
        }

        /// <summary>
        /// Returns true if the TipStyle property should be serialized. This may be the case when the value of TipStyle has been changed from its default value.
        /// </summary>
        protected bool ShouldSerializeTipStyle()
        {
            return (this.tipStyle != TipStyleDay.None);
        }

        /// <summary>
        /// Resets the TipStyle property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetTipStyle()
        {
            this.TipStyle = UltraMonthViewMultiBase.tipStyleDefault;
        }

        #endregion // TipStyle

		#region UseAlternateMonthAppearances

        /// <summary>
        /// Returns or sets a value that determines if alternate months will be displayed with a different appearance.
        /// </summary>
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_UseAlternateMonthAppearances")]
        [LocalizedCategory("LC_Appearance")]
        public bool UseAlternateMonthAppearances
        {
            get
            {
                return this.useAlternateMonthAppearances;
            }

            set
            {
                if (value != this.useAlternateMonthAppearances)
                {
                    this.useAlternateMonthAppearances = value;
					this.InvalidateCalendarControlUIElement();
                    this.NotifyPropChange(PropertyIds.UseAlternateMonthAppearances);
                }
            }
        }
        /// <summary>
        /// Resets the UseAlternateMonthAppearances property to its default value
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetUseAlternateMonthAppearances()
        {
            this.UseAlternateMonthAppearances = false;
        }

        #endregion // UseAlternateMonthAppearances

        #region VisibleMonths

        /// <summary>
        /// Returns an object containing the list of months being displayed.
        /// </summary>
        /// <seealso cref="VisibleMonths"/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_VisibleMonths")]
        public Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonths VisibleMonths
        {
            get
            {
                if (this.visibleMonths == null)
                    this.visibleMonths = new Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonths(this );

                return this.visibleMonths;
            }
        }
        #endregion // VisibleMonths

        #region FirstMonth

        /// <summary>
        /// Returns or sets the month of the first day shown in the calendar.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_UltraMonthViewMultiBase_P_FirstMonth")]
        public Month FirstMonth
        {
            get
            {
                if (this.firstMonth == null)
                {
                    // Starts from today's month, moved to the nearest selectable day. Handlers of
                    // BeforeMonthScroll may replace it.
                    DateTime now = DateTime.Today;

                    UltraCalendarInfo ci = this.CalendarInfo;

                    Day firstDayOfMonth = ci.GetClosestSelectableDay(now, ClosestDayToReturn.BeforeOnOrAfter);

                    Month targetMonth = null;

                    if (null == firstDayOfMonth)
                    {
                        targetMonth = ci.GetMonth(now);
                    }
                    else
                    {
                        targetMonth = firstDayOfMonth.Month;
                    }

                    BeforeMonthScrollEventArgs e = new BeforeMonthScrollEventArgs(targetMonth);
                    this.OnBeforeMonthScroll(e);
                    
                    // On the first read, Cancel is ignored and NewFirstMonth is used as it comes.
                    this.firstMonth = e.NewFirstMonth;

					this.VerifyScrollButtonsEnabled();

                    // Fire the AfterMonthScroll here since its the initial scroll of the control.
                    //
                    this.OnAfterMonthScroll(new EventArgs());
                }

                return this.firstMonth;
            }
            set
            {
                if (value != this.FirstMonth)
                {
                    if (null == value)
                        throw new ArgumentNullException();

                    // A month from another CalendarInfo is replaced by the same month and year
                    // from this one.
                    if (value.CalendarInfo != CalendarInfo)
                        value = CalendarInfo.GetMonth(value.MonthNumber, value.Year.YearNumber);

                    BeforeMonthScrollEventArgs e = new BeforeMonthScrollEventArgs(value);
                    this.OnBeforeMonthScroll(e);
                    
                    // When the handler returns the same month as the current one, nothing happens.
                    if (e.Cancel || this.firstMonth == e.NewFirstMonth)
                        return;

                    // The value that is stored is the argument, not e.NewFirstMonth, so a month
                    // changed by a handler is not used here.
                    this.firstMonth = value;

					// Dirty the cache so that we recalculate the visible months.
					//
					this.VisibleMonths.Reset();

					this.DirtyCalendarElements();

					// Fire the AfterMonthScroll event after all the initialization since
					// the developer might modify the view in the event.
					//
					this.OnAfterMonthScroll(new EventArgs());

					this.NotifyPropChange(PropertyIds.FirstMonth);
				}
			}
		}
        #endregion // FirstMonth
		
		#region ButtonStyle

		/// <summary>
		/// Returns or sets a value indicating the border style for the elements in the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMultiBase_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{ 
				return this.buttonStyle;
			}
			set
			{
				if (this.buttonStyle != value)
				{
					this.buttonStyle = value;

					this.ButtonStyleChanged();

					this.NotifyPropChange( PropertyIds.ButtonStyle );
				}
			}
		}
		/// <summary>
		/// Returns true if the ButtonStyle property should be serialized. This may occur if the value of ButtonStyle is
		/// not set to the default value.
		/// <seealso cref="ButtonStyle"/>
		/// </summary>
		protected bool ShouldSerializeButtonStyle()
		{
			return (this.ButtonStyle != UIElementButtonStyle.Default);
		}
		/// <summary>
		/// Resets the ButtonStyle to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetButtonStyle()
		{
			this.ButtonStyle = UIElementButtonStyle.Default;
		}

        #endregion // ButtonStyle
		
		#region FilteredByOwnerKeys
		
		/// <summary>
		/// Returns or sets the collection of <see cref="UltraCalendarInfo.Owners"/>s by which to filter notes and appointments. 
		/// This determines the set of notes and appointments being accessed via Ranges.
		/// </summary>
		[ Browsable( false ), 
            DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public string[] FilteredByOwnerKeys
		{
			get
			{
				if ( null == this.filterByOwnerKeys )
					return null;

				// A copy is returned so callers cannot change the filter without going through the
				// setter.
				return (string[])this.filterByOwnerKeys.Clone( );
			}
			set
			{
				// This is a reference comparison: an equal but different array is still copied and
				// the cache is still cleared.
				if ( value == this.filterByOwnerKeys )
					return;

				// clone the owner keys array
				//
				if ( null == value )
				{
					this.filterByOwnerKeys = null;
				}
				else 
				{
					// reject any null keys in the list
					//
					foreach ( string key in value )
					{
						if ( null == key )
							throw new ArgumentNullException( );
					}

					this.filterByOwnerKeys = (string[])value.Clone( );
				}

				this.DirtyFilterByOwners( );
			}
		}

		/// <summary>
		/// Resolves the keys to Owner objects and caches them. Keys without a match are skipped.
		/// Null means no filtering.
		/// </summary>
		internal Owner[] FilteredByOwners
		{
			get
			{
				if ( null == this.filterByOwnerKeys || 0 == this.filterByOwnerKeys.Length )
					return null;

				// if the filter by owners list has not yet been built then
				// build it now and cache it
				//
				if ( null == this.filterByOwners )
				{
					// the number of owner items should be no bigger than
					// the number of keys
					//
					ArrayList owners = new ArrayList( this.filterByOwnerKeys.Length );
					UltraCalendarInfo ci = this.CalendarInfo;

					foreach (string key in this.filterByOwnerKeys )
					{
						// If the key does not exist in the owners list just move on.
						//
						int ownerIndex = ci.Owners.IndexOf( key );
						if ( ownerIndex < 0 )
							continue;
						
						owners.Add( ci.Owners[ ownerIndex ] );
					}

					owners.TrimToSize( );

					this.filterByOwners = (Owner[])owners.ToArray( typeof( Owner ) );
				}

				// return null for no owners so we don't have to expend the extra checks
				//
				if ( this.filterByOwners.Length == 0 )
					return null;

				return this.filterByOwners;
			}
		}
		#endregion // FilteredByOwnerKeys
		
		#region GetDayFromPoint

		/// <summary>
		/// Returns the Day relative to the given point or null if a day cannot be reached at the specified point
		/// </summary>
		/// <param name="point">The point relative to the control</param>		
		/// <param name="calendarControlUIElement">The CalendarControlUIElement containing all the child elements that make up the UI of the calendar.</param>
		/// <returns>If a day is found relative to the given point, returns a valid day; otherwise return null</returns>
		protected Day InternalGetDayFromPoint( Point point, ControlUIElementBase calendarControlUIElement )
		{
			Day day = null;

			UIElement ele = calendarControlUIElement.ElementFromPoint( point );
			if ( null != ele )
			{
				object obj = ele.GetContext( typeof( Day ), true );
				day = obj as Day;
			}

			return day;
		}

		#endregion //GetDayFromPoint

        #region InternalScroll

        /// <summary>
        /// Scrolls the displayed months by the specified number of months.
        /// </summary>
        /// <param name="numberOfMonths"></param>
        protected void InternalScroll(int numberOfMonths)
        {
            Month newMonth = this.FirstMonth;

            // Goes through the FirstMonth setter, so scroll events and the visible month reset
            // happen. AddMonths clamps at the DateTime limits.
            this.FirstMonth = this.AddMonths(newMonth, numberOfMonths);
        }
        #endregion  // InternalScroll

		#region ResolveMonthPopupAppearance

        /// <summary>
        /// Determines the resolved appearance of the month popup control.
        /// </summary>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">Which specific properties to request from the appearance.</param>
        public void ResolveMonthPopupAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasMonthPopupAppearance)
                this.MonthPopupAppearance.MergeData(ref appearance, ref requestedProps);

            // Each default is applied only when asked for and not yet set, and its flag is then
            // cleared so later merges skip it.
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = SystemColors.Window;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appearance.ForeColor = SystemColors.WindowText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = SystemColors.WindowFrame;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
        }
        #endregion // ResolveMonthPopupAppearance

		#region ResolveDayAppearance

		/// <summary>
		/// Callback method that determines the resolved appearance prescribed for a given UI role.
		/// </summary>
		/// <param name="date">The date for which the appearance is being resolved.</param>
		/// <param name="visibleMonth">The visible month containing the day being resolved.</param>
		/// <param name="appearance">The appearance to be resolved.</param>
		/// <param name="requestedProps">Which specific properties to request from the appearance.</param> 
		public void ResolveDayAppearance(DateTime date, VisibleMonth visibleMonth, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveDayAppearance( date, visibleMonth, ref appearance, ref requestedProps, true );
		}
		
		/// <summary>
		/// Callback method that determines the resolved appearance prescribed for a given UI role.
		/// </summary>
		/// <param name="date">The date for which the appearance is being resolved.</param>
		/// <param name="visibleMonth">The visible month containing the day being resolved.</param>
		/// <param name="appearance">The appearance to be resolved.</param>
		/// <param name="requestedProps">Which specific properties to request from the appearance.</param> 
		/// <param name="resolveFontOverrides">Determines if the override font settings are used when resolving.</param>
		protected internal virtual void ResolveDayAppearance(DateTime date, VisibleMonth visibleMonth, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveFontOverrides)
		{
			UltraCalendarInfo ci = this.CalendarInfo;
			// HideSelection draws selected days as unselected.
			bool isSelected = this.HideSelection ? false : ci.SelectedDateRanges.Exists(date);
			bool isActive = (ci.ActiveDay != null && ci.ActiveDay.Date == date) ? true : false;
			// A null visibleMonth counts as outside the range, giving the gray text of leading and
			// trailing days.
			bool isOutsideRange = (visibleMonth != null && date.Month == visibleMonth.Month.MonthNumber) ? false : true;
			bool isAlternateMonth = Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth.IsMonthAlternate(date.Month) && this.UseAlternateMonthAppearances;

            // Office 2003 calendar uses default values for the selection colors.
            //
            if ( ViewStyle.Office2003 == this.CalendarLook.ViewStyle )
            {
                // If selected, use the selection colors as the default colors.
                //
                if ( isSelected )
                {
                    if ( 0 != ( AppearancePropFlags.BackColor & requestedProps) )
                    {
                        // The Office 2003 selection colors are used only when neither the
                        // active-day nor the selected-day appearance sets that color.
                        bool activeDayProvidesBackColor = isActive && this.CalendarLook.HasActiveDayAppearance &&
                            this.CalendarLook.ActiveDayAppearance.HasPropertyBeenSet( AppearancePropFlags.BackColor );
                        bool selectedDayProvidesBackColor = this.CalendarLook.HasSelectedDayAppearance &&
                            this.CalendarLook.SelectedDayAppearance.HasPropertyBeenSet( AppearancePropFlags.BackColor );
                        if ( !activeDayProvidesBackColor && !selectedDayProvidesBackColor )
                        {
                            appearance.BackColor = Outlook2003Colors.GetSelectedDayBackColor( this.SupportThemes );
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }
                    }

                    if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps) )
                    {
                        bool activeDayProvidesForeColor = isActive && this.CalendarLook.HasActiveDayAppearance &&
                            this.CalendarLook.ActiveDayAppearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor );
                        bool selectedDayProvidesForeColor = this.CalendarLook.HasSelectedDayAppearance &&
                            this.CalendarLook.SelectedDayAppearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor );
                        if ( !activeDayProvidesForeColor && !selectedDayProvidesForeColor )
                        {
                            appearance.ForeColor = Color.Black;
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }
                    }
                }
            }

            // Activity uses the owner filter, so only appointments of filtered owners make a day
            // bold.
            DefaultableBoolean hasActivity = ci.DoesDayHaveActivityHelper( date, false, this.FilteredByOwners ) ? DefaultableBoolean.True : DefaultableBoolean.False;

			this.CalendarLook.ResolveDayAppearance( date, ref appearance, ref requestedProps, isSelected, isActive, isOutsideRange, isAlternateMonth, ci, false, hasActivity, null );

            // Office 2003 look has a special border color for today that highlights the day.
            //
            if ( ViewStyle.Office2003 == this.CalendarLook.ViewStyle &&
                date.Date == DateTime.Today && 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
            {
                appearance.BorderColor = Outlook2003Colors.GetTodayBorderColor( this.SupportThemes );
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            // Bold Dates are not supported on the single month control.
            if (this is UltraMonthViewMulti)
			{
                if (!appearance.HasFontData || !appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold))
				{
					if (hasActivity == DefaultableBoolean.True)
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontBold;
					}
				}
			}

			if ( this.OverrideFontSettings 
				&& resolveFontOverrides != false
				)
			{
				// With the override on, the font name and size from the look are cleared so the
				// calendar's font takes their place.
				AppearancePropFlags overFlags = AppearancePropFlags.FontData | AppearancePropFlags.AppFeatures;
				
				// get rid of the text appearance font settings. 
				if ( appearance.HasFontData )
				{
					appearance.FontData.Name = null;
					appearance.FontData.SizeInPoints = 0;
				}
				
				this.ResolveCalendarAppearance( ref appearance, ref overFlags );

				requestedProps &= ~AppearancePropFlags.FontData;
				requestedProps &= ~AppearancePropFlags.AppFeatures;
			}
			else
			{
				// we don't want to request the appfeatures since they are based on the calendar look and
				// will be the same for the entire calendar.
				requestedProps &= ~AppearancePropFlags.FontData;
				requestedProps &= ~AppearancePropFlags.AppFeatures;
			}

			// Days outside the month default to gray text unless an appearance set a fore color.
			if ( isOutsideRange && ((AppearancePropFlags.ForeColor & requestedProps) != 0) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ))
			{
				appearance.ForeColor = SystemColors.GrayText;

				requestedProps &= ~(AppearancePropFlags.ForeColor);
			}
			
			// Merge in the default values.
			AppearanceData.Merge(ref appearance, ref DayUIElement.defaultAppData, ref requestedProps);

			// A second pass takes font, gradient and app features from the calendar for whatever
			// is still unset.
			if (resolveFontOverrides )
			{
				AppearancePropFlags overFlags = 
					AppearancePropFlags.FontData | AppearancePropFlags.FontBold | AppearancePropFlags.Active | 
					AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ImageBackgroundStretchMargins | 
					AppearancePropFlags.AppFeatures;
				this.ResolveCalendarAppearance( ref appearance, ref overFlags );

				requestedProps &= ~(AppearancePropFlags.FontData | AppearancePropFlags.FontBold | AppearancePropFlags.Active 
					| AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ImageBackgroundStretchMargins
					| AppearancePropFlags.AppFeatures);
			}
		}
		#endregion // ResolveDayAppearance

		#region ResolveDayOfWeekHeaderAppearance

        /// <summary>
        /// Determines the resolved appearance of the day of week header area.
        /// </summary>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">Which specific properties to request from the appearance.</param>
        public void ResolveDayOfWeekHeaderAppearance(DayOfWeekEnum dow, ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps)
        {
            this.ResolveDayOfWeekHeaderAppearance(dow, ref appearance, ref requestedProps, true);
		}

		/// <summary>
		/// Determines the resolved appearance of the day of week header area.
		/// </summary>
		/// <param name="appearance">The appearance to be resolved.</param>
		/// <param name="requestedProps">Which specific properties to request from the appearance.</param>
		/// <param name="resolveFontOverrides">Determines if the override font settings are used when resolving.</param>
		protected internal virtual  void ResolveDayOfWeekHeaderAppearance(DayOfWeekEnum dow, ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, bool resolveFontOverrides)
        {
			
            this.CalendarLook.ResolveDayOfWeekHeaderAppearance(dow, ref appearance, ref requestedProps, false);

			if ( this.OverrideFontSettings 
				&& resolveFontOverrides != false
				)
			{
				AppearancePropFlags overFlags = AppearancePropFlags.FontData | AppearancePropFlags.AppFeatures;
				
				// get rid of the text appearance font settings. 
				if ( appearance.HasFontData )
				{
					appearance.FontData.Name = null;
					appearance.FontData.SizeInPoints = 0;
				}
				
				this.ResolveCalendarAppearance( ref appearance, ref overFlags );

				requestedProps &= ~AppearancePropFlags.FontData;
				requestedProps &= ~AppearancePropFlags.AppFeatures;
			}
			else
			{
				// we don't want to request the appfeatures since they are based on the calendar look and
				// will be the same for the entire calendar.
				requestedProps &= ~AppearancePropFlags.FontData;
				requestedProps &= ~AppearancePropFlags.AppFeatures;
			}

			// Merge in the default values.
			AppearanceData.Merge(ref appearance, ref DayOfWeekHeaderUIElement.defaultAppData, ref requestedProps);			

			if (resolveFontOverrides )
			{
				AppearancePropFlags overFlags = 
					AppearancePropFlags.FontData | AppearancePropFlags.FontBold | AppearancePropFlags.Active | 
					AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ImageBackgroundStretchMargins | 
					AppearancePropFlags.AppFeatures;
				this.ResolveCalendarAppearance( ref appearance, ref overFlags );

				requestedProps &= ~(AppearancePropFlags.FontData | AppearancePropFlags.FontBold | AppearancePropFlags.Active 
					| AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ImageBackgroundStretchMargins
					| AppearancePropFlags.AppFeatures);
			}
        }
		#endregion // ResolveDayOfWeekHeaderAppearance

		#region ResolveWeekAppearance

        /// <summary>
        /// Determines the resolved appearance prescribed for a given UI role.
        /// </summary>
        /// <param name="week">The week being resolved.</param>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">Which specific properties to request from the appearance.</param>
        public void ResolveWeekAppearance(Week week, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // A null week throws here.
            if ( null == week )
                throw new ArgumentNullException();

            this.CalendarLook.ResolveWeekAppearance(week.WeekNumber, week.Year.YearNumber, ref appearance, ref requestedProps, false);

			// Merge in the default values.
			AppearanceData.Merge(ref appearance, ref WeekUIElement.defaultAppData, ref requestedProps);
        }
        #endregion // ResolveWeekAppearance
		
		#region ResolveWeekHeaderAppearance

        /// <summary>
        /// Determines the resolved appearance prescribed for a given UI role.
        /// </summary>
        /// <param name="week">The week being resolved.</param>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">Which specific properties to request from the appearance.</param>
        public void ResolveWeekHeaderAppearance(Week week, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ResolveWeekHeaderAppearance(week, ref appearance, ref requestedProps, true);
		}

		/// <summary>
		/// Determines the resolved appearance prescribed for a given UI role.
		/// </summary>
		/// <param name="week">The week being resolved.</param>
		/// <param name="appearance">The appearance to be resolved.</param>
		/// <param name="requestedProps">Which specific properties to request from the appearance.</param>
		/// <param name="resolveFontOverrides">Determines if the override font settings are used when resolving.</param>
		protected internal virtual void ResolveWeekHeaderAppearance(Week week, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveFontOverrides)
		{
			// Unlike ResolveWeekAppearance, week is not null-checked.
			this.CalendarLook.ResolveWeekHeaderAppearance(week.WeekNumber, week.Year.YearNumber, ref appearance, ref requestedProps, false);

			// Selectable week headers get the right-arrow cursor. The flag is cleared so defaults
			// merged later do not replace it.
			if ( (requestedProps & AppearancePropFlags.Cursor) != 0 && this.AllowWeekSelection  && week.EnabledResolved )
			{
				// prevent the cursor from being applied by whats below
				requestedProps &= ~AppearancePropFlags.Cursor;

                appearance.Cursor = UltraMonthViewMultiBase.RightArrowCursor;
			}

			if ( this.OverrideFontSettings 
				&& resolveFontOverrides != false
				)
			{
				AppearancePropFlags overFlags = AppearancePropFlags.FontData | AppearancePropFlags.AppFeatures;
				
				// get rid of the text appearance font settings. 
				if ( appearance.HasFontData )
				{
					appearance.FontData.Name = null;
					appearance.FontData.SizeInPoints = 0;
				}
				
				this.ResolveCalendarAppearance( ref appearance, ref overFlags );

				// Week numbers are drawn at 70% of the calendar font size.
				appearance.FontData.SizeInPoints *= UltraMonthViewMultiBase.MetricInfo.WeekNumberPercent;

				requestedProps &= ~AppearancePropFlags.FontData;
				requestedProps &= ~AppearancePropFlags.AppFeatures;
			}
			else
			{
				// we don't want to request the appfeatures since they are based on the calendar look and
				// will be the same for the entire calendar.
				requestedProps &= ~AppearancePropFlags.FontData;
				requestedProps &= ~AppearancePropFlags.AppFeatures;
			}

			// Merge in the default values.
			AppearanceData.Merge(ref appearance, ref WeekNumberUIElement.defaultAppData, ref requestedProps);

			if ( resolveFontOverrides )
			{
				AppearancePropFlags overFlags = 
					AppearancePropFlags.FontData | AppearancePropFlags.FontBold | AppearancePropFlags.Active | 
					AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ImageBackgroundStretchMargins | 
					AppearancePropFlags.AppFeatures;
				this.ResolveCalendarAppearance( ref appearance, ref overFlags );

				requestedProps &= ~(AppearancePropFlags.FontData | AppearancePropFlags.FontBold | AppearancePropFlags.Active 
					| AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ImageBackgroundStretchMargins
					| AppearancePropFlags.AppFeatures);
			}
		}
        #endregion // ResolveWeekHeaderAppearance

        #region ResolveScrollButtonAppearance

        /// <summary>
        /// Determines the resolved appearance of the scroll button.
        /// </summary>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">Which specific properties to request from the appearance.</param>
        public void ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if(this.HasScrollButtonAppearance)
                this.ScrollButtonAppearance.MergeData(ref appearance, ref requestedProps);

			// Merge in the default values.
			AppearanceData.Merge(ref appearance, ref MonthScrollButtonUIElement.defaultAppData, ref requestedProps);
        }
        #endregion // ResolveScrollButtonAppearance
		
		#region ResolveMonthAppearance

        /// <summary>
        /// Determines the resolved appearance prescribed for a given calendar month.
        /// </summary>
        /// <param name="visibleMonth">The visible month being resolved.</param>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">Which specific properties to request from the appearance.</param>
        public void ResolveMonthAppearance(VisibleMonth visibleMonth, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ( null != visibleMonth && null != visibleMonth.Month )
            {
                bool isAlternateMonth = null != visibleMonth && visibleMonth.IsAlternateMonth && 
                    this.UseAlternateMonthAppearances;

                this.CalendarLook.ResolveMonthAppearance( (YearMonthEnum)visibleMonth.Month.MonthNumber, visibleMonth.Month.Year.YearNumber, 
                    ref appearance, ref requestedProps, isAlternateMonth, false );

                // Alternate months default to ControlLight when no back color is set.
                if ( isAlternateMonth && 0 != ( AppearancePropFlags.BackColor & requestedProps) &&
                    !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                {
                    appearance.BackColor = SystemColors.ControlLight;

                    requestedProps &= ~(AppearancePropFlags.BackColor);
                }
            }
			
			// Merge in the default values.
			AppearanceData.Merge(ref appearance, ref MonthDayAreaUIElement.defaultAppData, ref requestedProps);
        }
        #endregion // ResolveMonthAppearance

		#region ResolveMonthHeaderAppearance

        /// <summary>
        /// Determines the resolved appearance prescribed for a given calendar month.
        /// </summary>
        /// <param name="visibleMonth">The visible month for the monthheader.</param>
        /// <param name="appearance">The appearance to be resolved.</param>
        /// <param name="requestedProps">Which specific properties to request from the appearance.</param>
        public void ResolveMonthHeaderAppearance(VisibleMonth visibleMonth, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			this.ResolveMonthHeaderAppearance(visibleMonth, ref appearance, ref requestedProps, true);
		}

		/// <summary>
		/// Determines the resolved appearance prescribed for a given calendar month.
		/// </summary>
		/// <param name="visibleMonth">The visible month for the monthheader.</param>
		/// <param name="appearance">The appearance to be resolved.</param>
		/// <param name="requestedProps">Which specific properties to request from the appearance.</param>
		/// <param name="resolveFontOverrides">Determines if the override font settings are used when resolving.</param>
		protected internal virtual void ResolveMonthHeaderAppearance(VisibleMonth visibleMonth, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveFontOverrides)
		{
			if ( null != visibleMonth && null != visibleMonth.Month )
			{
				bool isAlternateMonth = null != visibleMonth && visibleMonth.IsAlternateMonth && 
					this.UseAlternateMonthAppearances;

				AppearanceData defaultAppearance = new AppearanceData();

				// Gives a default header back color for each look: Office 2003, print
				// (transparent), or the system Control color.
				if ( ViewStyle.Office2003 == this.CalendarLook.ViewStyle )
                    defaultAppearance.BackColor = Outlook2003Colors.GetMonthHeaderColor( this.SupportThemes );
				else if ( this.IsPrint )
					defaultAppearance.BackColor = Color.Transparent;
				else
					defaultAppearance.BackColor = SystemColors.Control;

				this.CalendarLook.ResolveMonthHeaderAppearance( (YearMonthEnum)visibleMonth.Month.MonthNumber, visibleMonth.Month.Year.YearNumber, 
					ref appearance, ref requestedProps, isAlternateMonth, ref defaultAppearance );
			}

			if ( this.OverrideFontSettings 
				&& resolveFontOverrides != false
				)
			{
				AppearancePropFlags overFlags = AppearancePropFlags.FontData | AppearancePropFlags.AppFeatures;
				
				// get rid of the text appearance font settings. 
				if ( appearance.HasFontData )
				{
					appearance.FontData.Name = null;
					appearance.FontData.SizeInPoints = 0;
				}
				
				this.ResolveCalendarAppearance( ref appearance, ref overFlags );

				requestedProps &= ~AppearancePropFlags.FontData;
				requestedProps &= ~AppearancePropFlags.AppFeatures;
			}
			else
			{
				// we don't want to request the appfeatures since they are based on the calendar look and
				// will be the same for the entire calendar.
				requestedProps &= ~AppearancePropFlags.FontData;
				requestedProps &= ~AppearancePropFlags.AppFeatures;
			}

			if ( resolveFontOverrides )
			{
				AppearancePropFlags overFlags = 
					AppearancePropFlags.FontData | AppearancePropFlags.FontBold | AppearancePropFlags.Active | 
					AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ImageBackgroundStretchMargins | 
					AppearancePropFlags.AppFeatures;
				this.ResolveCalendarAppearance( ref appearance, ref overFlags );

				requestedProps &= ~(AppearancePropFlags.FontData | AppearancePropFlags.FontBold | AppearancePropFlags.Active 
					| AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ImageBackgroundStretchMargins
					| AppearancePropFlags.AppFeatures);
			}
		}
        #endregion // ResolveMonthHeaderAppearance

		#region OnBeforeDisplayDayToolTip

		/// <summary>
		/// Called before displaying the day tool tip.
		/// </summary>
        /// <param name="e">Provides information about the the day and text that will be displayed in the tool tip.</param>
		protected virtual void OnBeforeDisplayDayToolTip(DayToolTipEventArgs e)
		{
		}
		#endregion	//OnBeforeDisplayDayToolTip

		#region Event OnBeforeMonthScroll

		/// <summary>
        /// This event is called before the month scrolls in any direction.
		/// </summary>
		/// <param name="e">Returns a BeforeMonthScrollEventArgs object that contains the new first month 
        /// and a Cancel property that can be set by the subscriber to cancel the scroll.</param>
		/// <seealso cref="BeforeMonthScrollEventArgs"/>
		/// <seealso cref="OnAfterMonthScroll(EventArgs)"/>
		protected virtual void OnBeforeMonthScroll(BeforeMonthScrollEventArgs e)
		{
		}

		#endregion // OnBeforeMonthScroll

        #region OnAfterMonthScroll

        /// <summary>
        /// This event is called after the month scrolls.
        /// </summary>
        /// <param name="e">Returns an EventArgs object.</param>
        /// <seealso cref="EventArgs"/>
        /// <seealso cref="OnBeforeMonthScroll(BeforeMonthScrollEventArgs)"/>        
        protected virtual void OnAfterMonthScroll(EventArgs e)
        {
        }

        #endregion // OnAfterMonthScroll

		#region OnVisibleMonthsChanged

		/// <summary>
		/// Called when the visible months have changed.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnVisibleMonthsChanged( EventArgs e )
		{
		}
		#endregion //OnVisibleMonthsChanged

		#region OnBeforeDisplayMonthPopup

		/// <summary>
		/// Called before the monthpopup is displayed.
		/// </summary>
		/// <param name="e">A <see cref="BeforeDisplayMonthPopupEventArgs"/> object that contains information about the event.</param>
		/// <seealso cref="BeforeDisplayMonthPopupEventArgs"/>
		protected virtual void OnBeforeDisplayMonthPopup(BeforeDisplayMonthPopupEventArgs e)
		{
		}
		#endregion //OnBeforeDisplayMonthPopup

		#region OnAfterDisplayMonthPopup

		/// <summary>
		/// Called after the month popup window is closed.
		/// </summary>
		/// <param name="e">A <see cref="AfterDisplayMonthPopupEventArgs"/> object that exposes event specific data for this event.</param>
		protected virtual void OnAfterDisplayMonthPopup(AfterDisplayMonthPopupEventArgs e)
		{
		}
		#endregion //OnAfterDisplayMonthPopup

		#region FireOnVisibleMonthsChanged

		/// <summary>
		/// Fires the OnVisibleMonthsChanged event.
		/// </summary>
		internal void FireOnVisibleMonthsChanged( )
		{
			this.OnVisibleMonthsChanged( new EventArgs( ) );
		}
		#endregion //FireOnVisibleMonthsChanged



		#endregion // Public Properties

		#region Non-Browsable

		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
		public override Color BackColor
		{ 
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}
		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
        public override Image BackgroundImage
		{ 
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}
		/// <summary>
		/// This property is not relevant for this control, the font is controlled 
		/// by appearances.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
		public override Font Font
		{ 
			get { return base.Font; }
			set { base.Font = value; }
		}
		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
		public override Color ForeColor
		{ 
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}
		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
        public override Cursor Cursor
		{ 
			get { return base.Cursor; }
			set { base.Cursor = value; }
		}

		#endregion // Non-Browsable		

		#endregion // Properties
		
		#region Nested Classes

		#region MetricInfo

		/// <summary>
		/// Caches measured layout sizes for the control. Each getter recomputes them when the
		/// control's metrics version has changed since the last measure.
		/// </summary>
		internal partial class MetricInfo
		{
			#region Constants

			/// <summary>
			/// Room is always left for six weeks, the most any month's grid can need.
			/// </summary>
			private const int weeksInMonth = 6;
			private const float weekNumberPercent = 0.7f;
			private const int monthExtraWidthSpace = 8;

			#endregion // Constants

            #region Private Vars

            private UltraMonthViewMultiBase multiMonthCtrl = null;

            private int metricsVersion = Int32.MinValue;
            private Size daySizeActual = Size.Empty;
            private Size weekNumberSize = Size.Empty;
            private Size weekAreaSize = Size.Empty;
            private Size monthHeaderSize = Size.Empty;
            private Size singleMonthNoHeader = Size.Empty;
            private Size sizeToShowAllMonths = Size.Empty;
            private Size maxMonthAreaSizeFromCtrlSize = Size.Empty;
            private int maxMonthRows = 0;
            private int maxMonthColumns = 0;
            private int visibleDaysOfWeekCount = 7;
            private Size daySize = Size.Empty;
            private Size scrollButtonSize = Size.Empty;
            private bool showWeekNumbers = true;
            private Size monthHeaderPadding = UltraMonthViewMultiBase.monthHeaderPaddingDefault;
            private bool needLeftDayBorder = false;
            private bool isPartialDayBorder = false;
            private System.DayOfWeek firstVisibleDayOfWeek = System.DayOfWeek.Sunday;

            // After computing the text size for the various elements that use a font by default
            // check if the font will let us determine it more accurately by slightly increasing
            // the height of each so that chars like 'g' or '2' dont get clipped.
            private Size textUIElementAdjustment = Size.Empty;

            #endregion 
            #region Constructor

            internal MetricInfo(UltraMonthViewMultiBase multiMonthCtrl)
            {
                if (multiMonthCtrl == null)
                    throw new ArgumentNullException();

                this.multiMonthCtrl = multiMonthCtrl;
            }

            #endregion // Constructor

			#region Properties

			public static float WeekNumberPercent
			{
				get { return weekNumberPercent; }
			}

			public int VisibleDaysOfWeekCount
			{
				get
				{
					this.UpdateSizeCache();
					return this.visibleDaysOfWeekCount;
				}
			}

			public Size DaySize
			{
				get
				{
					this.UpdateSizeCache();
					return this.daySize;
				}
			}

			public Size DaySizeActual
			{
				get
				{
					this.UpdateSizeCache();
					return this.daySizeActual;
				}
			}

			public Size WeekNumberSize
			{
				get
				{
					this.UpdateSizeCache();
					return this.weekNumberSize;
				}
			}

			public Size WeekAreaSize
			{
				get
				{
					this.UpdateSizeCache();
					return this.weekAreaSize;
				}
			}

			public Size MonthHeaderSize
			{
				get
				{
					this.UpdateSizeCache();
					return this.monthHeaderSize;
				}
			}

			public Size SingleMonthWithoutHeader
			{
				get
				{
					this.UpdateSizeCache();
					return this.singleMonthNoHeader;
				}
			}

			public virtual Size SizeToShowAllMonths
			{
				get
				{
					this.UpdateSizeCache();
					return this.sizeToShowAllMonths;
				}
			}

			public Size MaxMonthAreaSize
			{
				get
				{
					this.UpdateSizeCache();
					return this.maxMonthAreaSizeFromCtrlSize;
				}
			}

			public int MaxMonthRows
			{
				get
				{
					this.UpdateSizeCache();
					return this.maxMonthRows;
				}
			}

			public int MaxMonthColumns
			{
				get
				{
					this.UpdateSizeCache();
					return this.maxMonthColumns;
				}
			}

			public bool IsPartialDayBorder
			{
				get
				{
					this.UpdateSizeCache();
					return this.isPartialDayBorder;
				}
			}

			public int DayAreaExtraPaddingOnRight
			{
				get { return monthExtraWidthSpace; }
			}

			public System.DayOfWeek FirstVisibleDayOfWeek
			{
				get
				{
					this.UpdateSizeCache();
					return this.firstVisibleDayOfWeek;
				}
			}

			public Size ScrollButtonSize
			{
				get
				{
					this.UpdateSizeCache();
					return this.scrollButtonSize;
				}
			}

			public Size TextUIElementAdjustment
			{
				get
				{
					this.UpdateSizeCache();
					return this.textUIElementAdjustment;
				}
			}

			#endregion // Properties

            #region Private/Internal Methods

                #region MeasureString

                /// <summary>
                /// Calculates the size of the string to be measured using the Graphics.MeasureString method
                /// </summary>
                /// <param name="text">The string that is to be measured</param>
                /// <param name="font">The font that is to be applied on the string</param>
                /// <param name="g">The handle to the graphics that'll be painting the text</param>
                /// <returns>The size of the string to be measured</returns>
                protected Size MeasureString(String text, Font font, Graphics g)
                {
					// Round the size up because the measure string can return fractional values.
					//
                    return Size.Ceiling( g.MeasureString(text, font) );
                }
                #endregion  // MeasureString
                
				#region CheckIfIsPartialDayBorder

				///<summary>
				///Determines whether there will be a partial border drawn around day areas.  Calculated on demand.
				///</summary>
				private bool CheckIfIsPartialDayBorder()
				{
					switch (this.multiMonthCtrl.BorderStyleDayResolved)
					{
						case UIElementBorderStyle.Default:
						case UIElementBorderStyle.Dotted:
						case UIElementBorderStyle.Dashed:
						case UIElementBorderStyle.Solid:
							return true;
						case UIElementBorderStyle.Etched:
						default:
							// Etched and other styles give a partial border only in flat mode.
							return this.multiMonthCtrl.FlatMode;
						case UIElementBorderStyle.None:
							return false;
					}
				}

				#endregion CheckIfIsPartialDayBorder
				
				#region GetTextUIElementAdjustment

				/// <summary>
                /// Returns the size by which the text UI element needs to be adjusted
                /// </summary>
                /// <param name="font">The font to measure</param>
                /// <param name="g">The handle to the graphics to get the font</param>
                /// <returns>The size by which the string should be adjusted</returns>
				protected Size GetTextUIElementAdjustment(Font font, Graphics g)
                {
                    FontStyle style = font.Style;
                    int emHeight = font.FontFamily.GetEmHeight(style);

                    GraphicsUnit pageUnits = g.PageUnit;
                    g.PageUnit = GraphicsUnit.Pixel;
                    float height = font.GetHeight( g );
                    g.PageUnit = pageUnits;
                
                    // Named cellAscent, but it adds ascent and descent, so it is the full cell
                    // height in design units.
                    int cellAscent = font.FontFamily.GetCellAscent(style) + font.FontFamily.GetCellDescent(style);
                    int lineSpacing = font.FontFamily.GetLineSpacing(style);

                    // One sixth of the cell height in pixels is added. For example, a 12-pixel
                    // cell gives 2.
                    int heightToAdd = (int)System.Math.Round(cellAscent * height / emHeight / 6.0, 0);
                    int heightOfLine = Convert.ToInt32((lineSpacing - cellAscent) * height / emHeight);

                    return new Size( Math.Max(heightToAdd, 0), Math.Max(heightOfLine, 0));
                    
                }
                #endregion  // GetTextUIElementAdjustment
                
				#region GetScrollButtonSize

				/// <summary>
                /// Computes the size of the scroll button given the size of the month header text
                /// </summary>
                /// <param name="monthHeaderText">The size of the month header text</param>
                /// <returns>The size of the scroll button</returns>
				private Size GetScrollButtonSize(Size monthHeaderText)
                {
                    // Square buttons as tall as the header text. Min guards against an empty
                    // caption with no width.
                    int monthHeaderHeight = Math.Min(monthHeaderText.Width, monthHeaderText.Height);
                    return new Size(monthHeaderHeight, monthHeaderHeight);
                }
                #endregion  // GetScrollButtonSize
                
				#region CheckDayOfWeekSize

				/// <summary>
                /// Calculates the size of the day of the week header. It'll be used to verify if it has exceeded the value
                /// of what has already been computed for the day size. If so, adjusts the metric cache accordingly
                /// </summary>
                /// <param name="font">The font that is to be used for measuring the string size</param>
                /// <param name="g">The handle to the graphics used for measuring the string size</param>
                private void CheckDayOfWeekSize(Font font, Graphics g)
                {
                    int width = 0;
                    int height = 0;
                    Size sizeText = new Size(0, 0);

					if ( this.multiMonthCtrl.DayOfWeekDisplayStyle == DayOfWeekDisplayStyle.None )
						return;

                    foreach (DayOfWeek dayOfWeek in this.multiMonthCtrl.CalendarInfo.DaysOfWeek)
                    {
						if ( !this.multiMonthCtrl.IsDayOfWeekVisible( dayOfWeek ) )
							continue;

                        // Just pass in the given font and graphics
                        sizeText = MeasureString(multiMonthCtrl.GetDayOfWeekCaption(dayOfWeek), 
                            font, g); 

                        height = System.Math.Max(height, sizeText.Height);
                        width = System.Math.Max(width, sizeText.Width);
                    }

                    // The +1 leaves a pixel of space. The day size only grows here, so headers
                    // never shrink the day cells.
                    sizeText.Width = System.Math.Max(width + 1, this.daySize.Width);
                    sizeText.Height = System.Math.Max(height + 1, this.daySize.Height);

                    this.daySize = sizeText;
                }
                #endregion  // CheckDayOfWeekSize
                
				#region GetDaySizeMinimum
                
				private Size GetDaySizeActual(Font font, Graphics g)
                {
                    int width = 0;
                    int height = 0;
                    Size sizeText = new Size(0, 0);

                    // Measures 20 to 31, the widest two-digit day numbers, so every day number
                    // fits.
                    for (int i = 20; i <= 31; i++)
                    {
                        // Just pass in the given font and graphics
                        sizeText = MeasureString(i.ToString(), font, g); 
                        
						height = Math.Max(height, sizeText.Height);
                        width = Math.Max(width, sizeText.Width);
                    }

                    sizeText.Width = width;
                    sizeText.Height = height;
					
					this.AdjustSizeForBorder( ref sizeText, this.multiMonthCtrl.BorderStyleDayResolved, this.isPartialDayBorder );					
					return sizeText;
                }

                private Size GetDaySizeWithMinimum()
                {
                    Size sizeText = this.daySizeActual;

                    sizeText.Width = Math.Max(this.daySizeActual.Width, this.multiMonthCtrl.MinimumDaySize.Width);
                    sizeText.Height = Math.Max(this.daySizeActual.Height, this.multiMonthCtrl.MinimumDaySize.Height);
                    return sizeText;
                }

                #endregion  // GetDaySizeMinimum
                
				#region GetWeekNumberSize

				private Size GetWeekNumberSize(Font font, Graphics g)
                {
                    int width = 0;
                    int height = 0;
                    // Size converts implicitly to SizeF.
                    SizeF sizeText = new Size(0, 0);

                    // Get the widest digit and use that x2 for a maximum
                    // two digit size.
                    for (int i = 0; i <= 9; i++)
                    {
                        // Just pass in the given font and graphics
                        sizeText = MeasureString(i.ToString(), font, g); 
                        
                        height = Math.Max(height, (int)sizeText.Height);
                        width = Math.Max(width, (int)sizeText.Width);
                    }

                    // Two of the widest digit, plus a pixel, fit any two-digit week number.
                    sizeText.Width = width * 2;
                    sizeText.Height = height;
                    sizeText.Width += 1;

                    return sizeText.ToSize();
                }
                #endregion  // GetWeekNumberSize
                
				#region GetWeekAreaSize

				private Size GetWeekAreaSize()
                {
                    if (this.showWeekNumbers)
                    {
						Size totalWeekArea = new Size( weekNumberSize.Width + ( this.daySize.Width * this.visibleDaysOfWeekCount ), 
							Math.Max( this.daySize.Height, weekNumberSize.Height ) );

                        return totalWeekArea;
                    }
                    else
						return new Size( this.daySize.Width * this.visibleDaysOfWeekCount , this.daySize.Height );
                }
                #endregion  // GetWeekAreaSize
                
				#region AdjustSizeForBorder

				/// <summary>
				/// Adjust the given size for the given border and if needed, reserve space for the possible overlap
                /// due to partial border
				/// </summary>
				/// <param name="size">The size to adjust for the given border</param>
				/// <param name="borderStyle">The border style with which to adjust size</param>
				protected void AdjustSizeForBorder( ref Size size, UIElementBorderStyle borderStyle, bool possibleOverlap )
                {
					Size borderWidth = this.BorderWidth( borderStyle, possibleOverlap );
					size = size + borderWidth;
                }

				/// <summary>
				/// Returns the total horizontal and vertical number of pixels the border will be drawn on.
				/// </summary>
				/// <param name="borderStyle">The border style for which the number of pixels need to be returned</param>
				/// <param name="possibleOverlap">True if adjacent borders overlap.</param>
				/// <returns></returns>
				public Size BorderWidth(UIElementBorderStyle borderStyle, bool possibleOverlap)
                {
					Border3DSide allSides = Border3DSide.All;
				
					switch (borderStyle)
					{
						case (UIElementBorderStyle.Dotted):
						case (UIElementBorderStyle.Dashed):
						case (UIElementBorderStyle.Solid):
							if (possibleOverlap)
							{
								// Two borders will overlap so they end up being adjacent to one another.
								allSides = Border3DSide.Left | Border3DSide.Top;
							}
							break;
						case (UIElementBorderStyle.Default):
						case (UIElementBorderStyle.None):
							{
								return new Size(0, 0);
							}
					}

					// The uielement may contain a custom border style, so compute
					// the sides accordingly.
					UIElementBorderWidths borderW = DrawUtility.CalculateBorderWidths( borderStyle, allSides, multiMonthCtrl.CalendarControlUIElement());
					return new Size(borderW.Left + borderW.Right, 
						borderW.Top + borderW.Bottom);
                }
                #endregion  // AdjustSizeForBorder

				#region GetMonthHeaderSize

				private Size GetMonthHeaderSize(Font font, Graphics g)
				{
					int maxWidth = 0;
					int maxHeight = 0;
					UltraCalendarInfo ci = this.multiMonthCtrl.CalendarInfo;

					for (int month = 1; month <= 12; month++)
					{
						// Measures all twelve captions for a fixed year so the header fits the
						// longest month name. A culture that shows the year with varying width is
						// not covered.
						string caption = this.multiMonthCtrl.GetMonthCaption(ci.MonthsOfYear[month], 2000);
						Size captionSize = this.MeasureString(caption, font, g);

						maxWidth = Math.Max(maxWidth, captionSize.Width);
						maxHeight = Math.Max(maxHeight, captionSize.Height);
					}

					Size size = new Size(maxWidth, maxHeight);

					this.scrollButtonSize = this.GetScrollButtonSize(size);

					if (this.multiMonthCtrl.ScrollButtonsVisible)
						size.Width += this.scrollButtonSize.Width * 2;

					if (this.multiMonthCtrl.MonthHeaderPadding.Width == -1)
						this.monthHeaderPadding.Width = maxHeight / 8;
					else
						this.monthHeaderPadding.Width = this.multiMonthCtrl.MonthHeaderPadding.Width;

					if (this.multiMonthCtrl.MonthHeaderPadding.Height == -1)
						this.monthHeaderPadding.Height = maxHeight / 8;
					else
						this.monthHeaderPadding.Height = this.multiMonthCtrl.MonthHeaderPadding.Height;

					size.Height += this.monthHeaderPadding.Height * 2;
					size.Width += this.monthHeaderPadding.Width * 2;

					this.AdjustSizeForBorder(ref size, this.multiMonthCtrl.BorderStyleMonthHeaderResolved, false);

					return size;
				}

				#endregion // GetMonthHeaderSize
                
				#region CheckMonthHeaderSize

				/// <summary>
				/// Accessor for the ShowWeekNumberArea property by the public layout
				/// </summary>
				public bool ShowWeekNumberArea
                {
                    get
                    {
						this.UpdateSizeCache();
						
						return this.showWeekNumbers;
					}
                }

				/// <summary>
				/// Returns the month header padding to be applied on the header elements
				/// </summary>
				public Size MonthHeaderPadding
				{
					get
					{
						this.UpdateSizeCache();
						
						return this.monthHeaderPadding;
					}
				}

				/// <summary>
				/// Returns the size the control requires to display the specified number of columns and rows of months.
				/// </summary>
				/// <param name="columns"></param>
				/// <param name="rows"></param>
				/// <param name="dayOfWeekDisplayStyle"></param>
				/// <param name="resizeModeValue"></param>
				/// <param name="borderStyleControl"></param>
				/// <param name="borderStyleCalendar"></param>
				/// <returns></returns>
				public virtual Size GetPotentialControlSize( int columns, int rows, DayOfWeekDisplayStyle dayOfWeekDisplayStyle, ResizeMode resizeModeValue, UIElementBorderStyle borderStyleControl, UIElementBorderStyle borderStyleCalendar )
				{
					this.UpdateSizeCache();

					return this.CalculateRequiredControlSize( columns, rows, dayOfWeekDisplayStyle, 
						resizeModeValue, borderStyleControl, borderStyleCalendar );
				}

				#endregion
                #region UpdateSizeCache

            internal void UpdateSizeCache()
                {
                    // Recomputes only when the control's version changed. The version is taken
                    // first, so what the measure reads of the metrics does not measure again.
                    if (this.multiMonthCtrl.MetricsVersion != this.metricsVersion)
                    {
                        this.metricsVersion = this.multiMonthCtrl.MetricsVersion;
                        this.isPartialDayBorder = this.CheckIfIsPartialDayBorder();
                        this.UpdateVisibleDaysOfWeek();

                        // Obtain the graphics, font as well as the string to measure
                        using (Graphics graphics = DrawUtility.GetCachedGraphics(this.multiMonthCtrl.ControlUIElement))
                        {
                            // Get the current font
                            Font currentFont = this.multiMonthCtrl.CalendarLook.ResolveWeekNumberAppearance(true);
                            Size textSize = new Size(0, 0);

                            // Obtain the max size of the day
                            this.daySizeActual = this.GetDaySizeActual(currentFont, graphics);

                            textSize = GetTextUIElementAdjustment(currentFont, graphics);
                            this.textUIElementAdjustment.Height = Math.Max(textSize.Height, this.textUIElementAdjustment.Height);
                            this.textUIElementAdjustment.Width = Math.Max(textSize.Width, this.textUIElementAdjustment.Width);
						
                            this.daySize = this.GetDaySizeWithMinimum();

                            // Get the size of the weeks (if needed)
                            this.weekNumberSize = this.GetWeekNumberSize(currentFont, graphics);

                            textSize = GetTextUIElementAdjustment(currentFont, graphics);
                            this.textUIElementAdjustment.Height = Math.Max(textSize.Height, this.textUIElementAdjustment.Height);
                            this.textUIElementAdjustment.Width = Math.Max(textSize.Width, this.textUIElementAdjustment.Width);

                            // Check the size of the day of the week header
                            // make sure it's size is > the day size
                            // Modify the size of dimensions if needed.
                            this.CheckDayOfWeekSize(currentFont, graphics);					

                            textSize = GetTextUIElementAdjustment(currentFont, graphics);
                            this.textUIElementAdjustment.Height = Math.Max(textSize.Height, this.textUIElementAdjustment.Height);
                            this.textUIElementAdjustment.Width = Math.Max(textSize.Width, this.textUIElementAdjustment.Width);

                            this.showWeekNumbers = this.multiMonthCtrl.WeekNumbersVisible;

                            // Find the maximum height of the weeks
                            this.weekAreaSize = this.GetWeekAreaSize();

                            // Find the month header size
                            // Get the font
                            currentFont = this.multiMonthCtrl.CalendarLook.ResolveMonthHeaderAppearance();

                            this.monthHeaderSize = this.GetMonthHeaderSize(currentFont, graphics);

                            textSize = GetTextUIElementAdjustment(currentFont, graphics);
                            this.textUIElementAdjustment.Height = Math.Max(textSize.Height, this.textUIElementAdjustment.Height);
                            this.textUIElementAdjustment.Width = Math.Max(textSize.Width, this.textUIElementAdjustment.Width);

                            // Compute the size of a month
                            this.singleMonthNoHeader = this.GetSingleMonthSize();

                            this.UpdateControlSizes();
							
                        } // using
                    }
                }
                #endregion  // UpdateSizeCache
                
                #region GetSingleMonthSize

                private Size GetSingleMonthSize()
                {
                    // This will be used to calculate the minimum width
                    int tempWidth = weekAreaSize.Width + multiMonthCtrl.MonthPadding.Width * 2;

					// When the width is narrow, the month header may be wider than
					// all the month days.
					int monthWidth = System.Math.Max( tempWidth + monthExtraWidthSpace, monthHeaderSize.Width );

					if ( !this.showWeekNumbers )
						monthWidth += monthExtraWidthSpace;

                    // Six week rows, plus the header, plus the vertical padding once.
                    int monthHeight = weekAreaSize.Height * weeksInMonth + monthHeaderSize.Height + multiMonthCtrl.MonthPadding.Height;

                    // An extra pixel holds the bottom edge of a partial border.
                    if (this.isPartialDayBorder)
                        monthHeight++;

                    return new Size(monthWidth, monthHeight);
                }

                #endregion  // GetSingleMonthSize

				#region CalculateRequiredControlSize

				private Size CalculateRequiredControlSize( int columns, int rows, 
					DayOfWeekDisplayStyle dayOfWeekDisplayStyle, ResizeMode resizeModeValue, 
					UIElementBorderStyle borderStyleControl, UIElementBorderStyle borderStyleCalendar)
                {
                    // The week area size isn't on a per month basis
                    // It's just a constant.
                    int dayOfWeekFactor = 0;
                    // Day-of-week rows are not part of singleMonthNoHeader. They are added per
                    // month row, once, or not at all.
                    switch (dayOfWeekDisplayStyle)
                    {
                        case DayOfWeekDisplayStyle.AllMonths:
                            dayOfWeekFactor = rows;
                            break;
                        case DayOfWeekDisplayStyle.FirstRow:                        
                            dayOfWeekFactor = 1;
                            break;
                        case DayOfWeekDisplayStyle.None:
                            dayOfWeekFactor = 0;
                            break;
                    }

                    Size inner = new Size(
                        singleMonthNoHeader.Width * columns,
                        ( singleMonthNoHeader.Height * rows ) + ( dayOfWeekFactor * weekAreaSize.Height ) );

					// Just need to adjust for control's rect.
					this.AdjustSizeForBorder( ref inner, borderStyleControl, false );
					if ( resizeModeValue == ResizeMode.BaseOnControlSize || multiMonthCtrl.UseCalendarBorderStyle )
					{
						this.AdjustSizeForBorder( ref inner, borderStyleCalendar, false );
					}

                    return inner;
                }
                #endregion  // CalculateRequiredControlSize
                
				#region internalGetMaxMonthSize

				/// <summary>
                /// Returns the size occupied by the months that fit in the specified size.
                /// </summary>
                /// <param name="width"></param>
                /// <param name="height"></param>
                /// <param name="monthsWide"></param>
                /// <param name="monthsHigh"></param>
                /// <returns></returns>
                protected virtual Size internalGetMaxMonthSize(int width, int height, out int monthsWide, out int monthsHigh)
                {
                    Size monthCalSize = singleMonthNoHeader;

                    // With no measured size or no room, no months fit. The 1×1 size keeps callers
                    // from using an empty size.
                    if (monthCalSize.Width <= 0 || monthCalSize.Height <= 0 || width <= 0 || height <= 0)
                    {
                        monthsWide = 0;
                        monthsHigh = 0;

						return new Size(1, 1);
                    }

					// The single month size is a constant per month so we have to account for 
					// the day of week area.

                    int reducedWidth = width / monthCalSize.Width;

                    int newHeight = height;
                    int reducedHeight = 0;
                    
                    int weekAreaHeight = weekAreaSize.Height;

                    switch (this.multiMonthCtrl.DayOfWeekDisplayStyle)
                    {
                        case DayOfWeekDisplayStyle.AllMonths:
							monthCalSize.Height += weekAreaHeight;
							break;
                        case DayOfWeekDisplayStyle.FirstRow:						
							// With FirstRow, one header row is taken from the height before
							// dividing by rows.
							newHeight -= weekAreaHeight;
							break;
                        case DayOfWeekDisplayStyle.None:
							break;
					}
					
					reducedHeight = newHeight / monthCalSize.Height;

					monthsWide = reducedWidth;
					monthsHigh = reducedHeight;

					if ( reducedWidth == 0 || reducedHeight == 0 )
						return new Size(0, 0);

					// Only whole months are counted; leftover pixels are dropped. The height drops
					// newHeight's remainder, not height's.
					return new Size(
						width - width % monthCalSize.Width,
						height - newHeight % monthCalSize.Height); 
                }
                #endregion  // internalGetMaxMonthSize
                
				#region GetMaxMonthSize

				internal Size GetMaxMonthSize(Rectangle rectAvailable, out int monthsWide, out int monthsHigh)
                {
                    return this.GetMaxMonthSize(rectAvailable.Width, rectAvailable.Height, out monthsWide, out monthsHigh);
                }

                internal Size GetMaxMonthSize(Size size, out int monthsWide, out int monthsHigh)
                {
                    return GetMaxMonthSize(size.Width, size.Height, out monthsWide, out monthsHigh);
                }

                internal Size GetMaxMonthSize(int width, int height, out int monthsWide, out int monthsHigh)
                {
                    this.UpdateSizeCache();

                    // The control border, and the calendar border when it is used, are taken away
                    // before fitting months.
                    Size borderWidth = this.BorderWidth(multiMonthCtrl.CalendarControlBorderStyleResolved(), false);

                    if (this.multiMonthCtrl.UseCalendarBorderStyle)
                    {
                        AdjustSizeForBorder(ref borderWidth, multiMonthCtrl.BorderStyleCalendarResolved, false);
                    }

                    int newWidth = width - borderWidth.Width;
                    int newHeight = height - borderWidth.Height;

                    return this.internalGetMaxMonthSize(newWidth, newHeight, out monthsWide, out monthsHigh);
                }
                #endregion  // GetMaxMonthSize
            #endregion  // Private/Internal Methods

        }

        #endregion  //MetricInfo
		
		#region MonthCalendarAction

		/// <summary>
		/// An internal enumeration of the actions that can change the active day, the selection or the displayed months.
		/// </summary>
		protected enum MonthCalendarAction
		{
				CloseMonthPopup,
				ToggleDaySelection,

				SameDayInPreviousMonth,
				SameDayInPreviousMonthKeepSelection,      
				SameDayInNextMonth,
				SameDayInNextMonthKeepSelection,      

				ScrollNext,
				ScrollPrevious,

				SameDayInNextWeekKeepSelection,
				SameDayInNextWeek,
				SameDayInPreviousWeek,
				SameDayInPreviousWeekKeepSelection,

                NextDay,
                PreviousDay,
				NextDayKeepSelection,
				PreviousDayKeepSelection,

                NextControl,
                PreviousControl,

                FirstVisibleDayKeepSelection,
				FirstVisibleDay,
				LastVisibleDayKeepSelection,
				LastVisibleDay,
				FirstDayOfMonth,
				FirstDayOfMonthKeepSelection,
				LastDayOfMonth,
				LastDayOfMonthKeepSelection,
				FirstVisibleDayOfWeekKeepSelection,
				FirstVisibleDayOfWeek,
				LastVisibleDayOfWeek,
				LastVisibleDayOfWeekKeepSelection
		}
		#endregion //MonthCalendarAction

		#endregion // Nested Classes
    }
}
