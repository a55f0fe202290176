/*
 * Lays out and describes one day cell of a week view. The element knows its date, its row and
 * column in the parent week area and its half-row position, and it fetches the schedule Day lazily
 * on first use. It builds or reuses child elements for the day number, holidays, appointments and
 * notes, and stacks them from the top of ActivityArea. Each placed activity shrinks that area by
 * its height plus interActivityPadding, so earlier activities sit higher and later ones are
 * dropped first; a dropped activity sets MoreActivityIndicatorVisible. It also picks a header date
 * format that fits the measured width and chooses which border sides to draw so neighbouring cells
 * share lines.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.WeekView
{
	/// <summary>
	/// Proovides UI for a day of a weekview in a ultrawinschedule.
	/// </summary>
	public partial class DayUIElement : UIElement
	{
		#region Member Variables

		/// <summary>
		/// Day this element represents; it feeds the Day lookup, the header text, the activity
		/// range checks and descendant searches.
		/// </summary>
		private DateTime		date;
		/// <summary>
		/// Cache for the Day property; it stays null until the Day getter first runs.
		/// </summary>
		private Day				day;

		/// <summary>
		/// Zero-based row and column of this cell in the parent WeekAreaUIElement. GetBorderSides
		/// compares them with the first and last row and column.
		/// </summary>
		private int				row;
		private int				col;
		/// <summary>
		/// Half-row position; GetBorderSides drops the bottom border when this is TopHalfOfRow.
		/// </summary>
		private DaySizeAndPositionInfo position;
				
		private Rectangle		activityArea;
		/// <summary>
		/// Set to true by each activity-adding method when an activity is taller than the remaining
		/// ActivityArea height.
		/// </summary>
		private bool			moreActivityIndicatorVisible;
		
		/// <summary>
		/// Added to the measured text width in the header fit test, and multiplied by
		/// horizontalPadding to give the horizontal inset of each activity rectangle.
		/// </summary>
		private int				defaultPadding;
		/// <summary>
		/// Extra height taken from the activity area after each placed activity, on top of the
		/// activity's own height.
		/// </summary>
		private int				interActivityPadding;
		private int				horizontalPadding;
		#endregion Member Variables

		#region Properties


		#region Date

		/// <summary>
		/// Gets the Boundary date of UIElement.
		/// </summary>
		public DateTime Date
		{ 
			get 
			{ 
				return this.date; 
			} 
		}
		#endregion Date
		#region Day
		/// <summary>
		/// Gets the Schedule Component Day
		/// </summary>
		public Day Day
		{ 
			get 
			{
				if (this.day == null)
				{
					// Asks CalendarInfo for the Day with a true second argument and caches the
					// result, so later reads skip the lookup.
					this.day = ((UltraWeekView) this.Control).CalendarInfo.GetDay(this.date , true);
				}
				return this.day; 
			} 
		}
		#endregion Day

		#endregion Properties
        
		#region Overrides
		#region GetContext
		/// <summary>
		/// Overridden. Returns a context of the requested type if exists.
		/// </summary>
		/// <param name="type">Requested context type.</param>
		/// <param name="checkParentElements">True if this method should also check the parent elements, false otherwise.</param>
		/// <returns>A context of the requested type if exists, null otherwise.</returns>
		public override object GetContext(Type type, bool checkParentElements)
		{
			// Only a Day request is answered here. Any other type goes to the parent, and only
			// when checkParentElements is true; otherwise the result is null.
			if (type == typeof(Day))
				return this.Day;

			if (checkParentElements && this.Parent != null)
				return this.Parent.GetContext(type);

			return null;
		}
		#endregion GetContext
		#region ContinueDescendantSearch
		/// <summary>
		/// Method used to determine if this UIElement should be returned 
		/// from a call to GetDescendant, if it does not match the search criteria
		/// check if we should continue searching into our child elements
		/// </summary>
		/// <param name="type"></param>
		/// <param name="contexts"></param>
		/// <returns></returns>
		protected override bool ContinueDescendantSearch(Type type, object[] contexts)
		{
			// With no contexts there is nothing to rule this element out, so the search continues
			// into its children.
			if (contexts == null)
				return true;
			
			// The first context that is a DateTime or a Day settles the result. Only the date
			// parts are compared, so a DateTime with any time of day matches this cell. Contexts
			// of other types are skipped, and if none of them match a type the search continues.
			for (int i = 0; i < contexts.Length; i++)
			{
				if (contexts[i] is DateTime)
					return this.date.Date == ((DateTime)contexts[i]).Date;
				
				if (contexts[i] is Day)
				{
					// When the Day is already cached it is compared by reference; otherwise the
					// date is compared, which avoids fetching the Day just to run a search.
					if (this.day != null)
						return this.day == contexts[i];
					else
						return ((Day)contexts[i]).Date == this.date.Date;
				}
			}

			return true;
		}
		#endregion ContinueDescendantSearch


		#region SelectableItem
		/// <summary>
		/// Returns the scheduling day which this ui element represents.
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			// Selecting this element selects the schedule Day, which the Day getter fetches if it
			// is not cached yet.
			get { return this.Day; }
		}
		#endregion SelectableItem

		#region Position,Column,Row

		internal DaySizeAndPositionInfo Position				{	get	{	return this.position;	}	}
		internal int	Column											{	get	{	return this.col;		}	}
		internal int	Row												{	get	{	return this.row;		}	}

		#endregion Position,Column,Row


		#region MoreActivityIndicatorVisible
		/// <summary>
		/// Gets or sets a boolean value controling whether a MoreActivityIndicator should be visible
		/// on this day. The default Value is false.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool MoreActivityIndicatorVisible 
		{
			get { return this.moreActivityIndicatorVisible; }
			set { this.moreActivityIndicatorVisible = value; }
		}
		#endregion MoreActivityIndicatorVisible

		#region BorderStyle
		/// <summary>
		/// Overridden. Returns the border style of the dayElement. If base resolution resolves 
		/// to default, the borderStyle of the control determines the borderStyle of the element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraWeekView wc = (UltraWeekView)this.Control;
				// The control resolves the day border style, so the value is the same for every
				// day cell.
				return wc.GetResolvedBorderStyleDay(); 
			}
		}
		#endregion BorderStyle

		#region BorderSides

		/// <summary>
		///	Overridden. Returns the sides of the element that the border should be drawn on.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns either 
		/// <see cref="Infragistics.Win.UIElement.BorderSides"/>, which provides information
		/// about border sides drawing, or the <see cref="System.Windows.Forms.Border3DSide"/>, which specifies
		/// which sides to draw. Similar to the corresponding Border3DStyle property. All bevel etc. attributes
		/// of the border style are drawn based on the background color because they always have to match 
		/// the neiborghood. Note, that this property is not used when you directly set the Border3DStyle
		/// property for the element. When you do this the BorderSides will default to All
		/// </p>
		/// </remarks>
		public override Border3DSide BorderSides
		{
			get 
			{
                // Without a border style no sides are drawn, and GetBorderSides is not consulted.
                if (this.BorderStyle == UIElementBorderStyle.None)
                    return 0;

				return GetBorderSides();
			}
		}

		#endregion BorderSides

		#region ClipChildren
		/// <summary>
		/// Overridden. Returns false always
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				// Children are not clipped to this element's rectangle.
				return false;
			}
		}
		#endregion ClipChildren


		#endregion Overrides

		#region Methods

		/// <summary>
		/// IUltraAppearance Position for the UIElement.
		/// </summary>
		/// <param name="appearance">Appearance to be stroed with values that define this UIElements appearance.</param>
		/// <param name="requestedProps">AppearancePropFlags requested to be stored.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraWeekView wc = (UltraWeekView)this.Control;
			
			// The Owner is passed along with the date, so the resolved appearance can differ per
			// owner as well as per day.
			wc.ResolveDayAppearance(this.Date, ref appearance ,ref requestedProps , this.Owner);
		}

		/// <summary>
		/// Builds the header text for the control's DayDisplayStyle. Auto picks a format by
		/// measuring the available width. Full, Medium and Short apply fixed reductions of the
		/// culture's long date pattern, matching the first, second and third steps of
		/// GetFormatString. Any other style returns an empty string.
		/// </summary>
		private string GetDisplayString()
		{
			UltraWeekView wc = (UltraWeekView)this.Control;
			string displayString = string.Empty;

			if (wc.DayDisplayStyle == DayDisplayStyleEnum.Auto)
			{
				string formatString = this.GetFormatString();

				// A format string that is only "d" would be read by DateTime.ToString as the
				// standard short date pattern, so the day number is taken directly instead.
				if ("d".Equals(formatString))
					displayString = this.Date.Day.ToString();
				else
					displayString = this.Date.ToString(formatString);

				return displayString;
			}

			if (wc.DayDisplayStyle == DayDisplayStyleEnum.Full)
			{
				// Full keeps the long date pattern without its year part, only cleaned and trimmed
				// of literals at the ends.
				string fullFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
				UltraScheduleControlBase.StripYearPortionFromFormatString(ref fullFormat);
				UltraScheduleControlBase.CleanFormatString(ref fullFormat);
				UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref fullFormat);
				wc.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref fullFormat);
				wc.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref fullFormat);
				return this.Date.ToString(fullFormat);
			}

			if (wc.DayDisplayStyle == DayDisplayStyleEnum.Medium)
			{
				// Medium also shortens a full month name (MMMM) to its abbreviated form (MMM).
				string mediumFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
				UltraScheduleControlBase.StripYearPortionFromFormatString(ref mediumFormat);
				UltraScheduleControlBase.CleanFormatString(ref mediumFormat);
				UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref mediumFormat);
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("MMMM", "MMM", ref mediumFormat);
				UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref mediumFormat);
				UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref mediumFormat);
				wc.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref mediumFormat);
				wc.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref mediumFormat);
				return this.Date.ToString(mediumFormat);
			}

			if (wc.DayDisplayStyle == DayDisplayStyleEnum.Short)
			{
				// Short removes every month token, shortens the full weekday name to ddd, deletes
				// commas and collapses double spaces, so typically only the weekday and day number
				// are left.
				string shortFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
				UltraScheduleControlBase.StripYearPortionFromFormatString(ref shortFormat);
				UltraScheduleControlBase.CleanFormatString(ref shortFormat);
				UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref shortFormat);
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("M", string.Empty, ref shortFormat);
				UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref shortFormat);
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("dddd", "ddd", ref shortFormat);
				UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref shortFormat);
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString(",", string.Empty, ref shortFormat);
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("  ", " ", ref shortFormat);
				wc.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref shortFormat);
				wc.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref shortFormat);
				return this.Date.ToString(shortFormat);
			}

			return displayString;
		}

		/// <summary>
		/// Starts from the current culture's long date pattern without its year and tries three
		/// shrinking versions. A version is accepted when its measured text width plus
		/// defaultPadding is less than the inner width minus 2. For example, with an inner width of
		/// 100 and defaultPadding 4, text narrower than 94 fits. If none fits, the shortest version
		/// is returned anyway.
		/// </summary>
		private string GetFormatString()
		{
			UltraWeekView wc = this.Control as UltraWeekView;
			Rectangle rectInsideBorders = this.RectInsideBorders;

			string formatString = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
			UltraScheduleControlBase.StripYearPortionFromFormatString(ref formatString);

			string testFormat = string.Empty;
			UltraScheduleControlBase.CleanFormatString(ref formatString);
			UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref formatString);
			UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref formatString);

			// Try the long format first
			testFormat = formatString;
			// The weekday and month descriptions are applied to a copy, so formatString stays free
			// of them and the next reduction step works on the plain pattern.
			wc.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref testFormat);
			wc.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref testFormat);
			string testString = this.Date.ToString(testFormat);
			Size textSize = wc.MeasureString(testString, this);

			if (textSize.Width + this.defaultPadding < rectInsideBorders.Width - 2)
			{
				// The accepted version gets the same descriptions as the measured copy, so the
				// returned format renders the text that was measured.
				wc.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref formatString);
				wc.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref formatString);
				return formatString;
			}

			// Abbreviate the month name
			UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("MMMM", "MMM", ref formatString);
			UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref formatString);

			testFormat = formatString;
			wc.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref testFormat);
			wc.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref testFormat);
			testString = this.Date.ToString(testFormat);
			textSize = wc.MeasureString(testString, this);

			if (textSize.Width + this.defaultPadding < rectInsideBorders.Width - 2)
			{
				wc.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref formatString);
				wc.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref formatString);
				return formatString;
			}

			// Drop the month and abbreviate the day of the week
			UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("M", string.Empty, ref formatString);
			UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref formatString);
			UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("dddd", "ddd", ref formatString);
			UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref formatString);
			UltraScheduleControlBase.ReplaceIfNotInsideLiteralString(",", string.Empty, ref formatString);
			UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("  ", " ", ref formatString);

			testFormat = formatString;
			wc.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref testFormat);
			wc.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref testFormat);
			testString = this.Date.ToString(testFormat);
			textSize = wc.MeasureString(testString, this);

			if (textSize.Width + this.defaultPadding < rectInsideBorders.Width - 2)
			{
				wc.ApplyDayOfWeekDescriptionToFormatString(this.Date, ref formatString);
				wc.ApplyMonthOfYearDescriptionToFormatString(this.Date, ref formatString);
				return formatString;
			}

			return formatString;
		}

        
        /// <summary>
        /// Picks the sides to draw so that adjacent cells do not draw double lines.
        /// </summary>
        private Border3DSide GetBorderSides()
        {
            UltraWeekView wc = (UltraWeekView)this.Control;
            WeekAreaUIElement weekUIElement = (WeekAreaUIElement)this.Parent;

            Border3DSide sidesToDraw = Border3DSide.All;

            // With no control border, each cell keeps its left and top sides, and only the last
            // column keeps a right side. The bottom is kept only in the last row, and never for a
            // top-half cell, whose bottom edge borders the lower half.
            if (wc.BorderStyle == UIElementBorderStyle.None)
            {
                if (this.col != weekUIElement.GetNumberOfColumns() - 1)
                    sidesToDraw &= ~Border3DSide.Right;

                if (this.row != weekUIElement.GetNumberOfRows() - 1 || this.Position == DaySizeAndPositionInfo.TopHalfOfRow)
                    sidesToDraw &= ~Border3DSide.Bottom;

                return sidesToDraw;
            }
            else
            {
                // With a control border and merging allowed, the outer frame already covers the
                // first column's left edge and the first row's top edge. Right and bottom are
                // always dropped because the next cell's left and top draw that line. For example,
                // a cell at column 2, row 1 keeps only its left and top sides.
                if (!weekUIElement.CanMergeAdjacentBorders())
                    return sidesToDraw;

                if (this.col == 0)
                    sidesToDraw &= ~Border3DSide.Left;
                if (this.row == 0)
                    sidesToDraw &= ~Border3DSide.Top;
            
                sidesToDraw &= ~Border3DSide.Right;
                sidesToDraw &= ~Border3DSide.Bottom;

                return sidesToDraw;
            }
        }


		/// <summary>
		/// Reuses a DayNumberUIElement from oldElements when there is one, otherwise creates one,
		/// then places it and updates this element's Enabled state from CalendarInfo.IsDateEnabled
		/// for the date.
		/// </summary>
		private void CreateDayNumberUIElement(UIElementsCollection oldElements, Rectangle rect, string displayString)
        {
            DayNumberUIElement dayNumberUIElement = (DayNumberUIElement)UIElement.ExtractExistingElement(oldElements, typeof(DayNumberUIElement), true);

            if (dayNumberUIElement == null)
                dayNumberUIElement = new DayNumberUIElement(this, displayString);
            else
                dayNumberUIElement.ReInitializeElement(displayString);

			dayNumberUIElement.Rect = rect;
            this.ChildElements.Add(dayNumberUIElement);
            
            UltraWeekView wc = (UltraWeekView)this.Control;
            if (!wc.CalendarInfo.IsDateEnabled( this.Date))
                this.Enabled = false;
            else
                this.Enabled = true;
		}

		/// <summary>
		/// Skips a holiday that already has an element under this day or does not cover this date.
		/// A holiday longer than one day gets the multi-day element, which receives start and end
		/// flags.
		/// </summary>
		private void AddHolidayUIElement(UIElementsCollection oldElements, Holiday holiday)
		{
			// Do not attempt to recreate an element that already
			// exists.
			//
			if (ElementAlreadyExists(holiday))
				return;

			if (!DoesActivityIncludeThisDay(holiday))
				return;

			UltraWeekView wc = (UltraWeekView)this.Control;
			
			if (holiday.NumberOfDays > 1 )
				this.AddMultiDayHolidayUIElement(oldElements, holiday);
			else
				this.AddSingleDayHolidayUIElement(oldElements, holiday);
        
		}

		/// <summary>
		/// Same checks as for holidays. IsMultiDay chooses between the multi-day and single-day
		/// appointment elements.
		/// </summary>
		private void AddAppointmentUIElement(UIElementsCollection oldElements, Appointment appointment)
		{
			// Do not attempt to recreate an element that already
			// exists.
			//
			if (ElementAlreadyExists(appointment))
				return;

			if (!DoesActivityIncludeThisDay(appointment))
				return;

			UltraWeekView wc = (UltraWeekView)this.Control;
			if (appointment.IsMultiDay)
				this.AddMultiDayAppointmentUIElement(oldElements, appointment);
			else
				this.AddSingleDayAppointmentUIElement(oldElements, appointment);
    
		}

		private void AddNoteUIElement(UIElementsCollection oldElements, Note note)
		{
			// Do not attempt to recreate an element that already
			// exists.
			//
			if (ElementAlreadyExists(note))
				return;

			if (!DoesActivityIncludeThisDay(note))
				return;

			UltraWeekView wc = (UltraWeekView)this.Control;
			
			// The note's height comes from the control and is compared with the remaining activity
			// space before any placement.
			int desiredHigh = wc.GetNoteRectHeight(note);
			
			WeekAreaUIElement parentWeekArea = this.Parent as WeekAreaUIElement;

            // The existing note element is looked up among the parent week area's descendants
            // instead of in oldElements, so it can be removed from there when the note no longer
            // fits.
            Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement oldNoteUIElement = this.Parent.GetDescendant(typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement), note) as Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement;

			if (desiredHigh > this.ActivityArea.Height)
			{
				this.MoreActivityIndicatorVisible = true;
				if ( oldNoteUIElement != null && parentWeekArea.ChildElements.Contains(oldNoteUIElement))
					parentWeekArea.ChildElements.Remove(oldNoteUIElement);
				return;
			}

			Rectangle noteRect = new Rectangle(
						this.ActivityArea.Left,
						this.ActivityArea.Top,
						this.ActivityArea.Width,
						desiredHigh);

			// Rectangle.Inflate with a negative x moves both side edges inward. For example,
			// defaultPadding 2 and horizontalPadding 1 inset each side by 2, so the width shrinks
			// by 4.
			noteRect.Inflate(this.defaultPadding * -1 * this.horizontalPadding,0);

			

			// If the edit mode is active, the edit mode's UIElement is positioned
			// directly on top of the activity UIElement, so we have to make
			// sure the activity UIElement is at least as big as the note
			// edit UIElement, or else it will not contain all of it and mouse
			// hit tests of the edit UIElement will fail.
			//
			if (wc.IsDefaultEditorInUse(note) && wc.EditorInfoProvider.IsActivityInEditMode(note))
			{
				// Both sizes are raised to at least the edit-mode minimums; neither is reduced.
				int minWidth = Math.Max(noteRect.Width, Note.EDIT_MODE_RECT_WIDTH);
				int minHeight = Math.Max(noteRect.Height, Note.EDIT_MODE_RECT_HEIGHT);

				noteRect = new Rectangle(noteRect.Left, noteRect.Top, minWidth, minHeight);

				this.VerifyNoteUIElementRect(ref noteRect);
			}	
			

			oldNoteUIElement.Rect = noteRect;
            
            // Moves the remaining activity space down past this note and the inter-activity gap.
            this.DecreaseActivityAreaHeight( desiredHigh + this.interActivityPadding);
		}
        /// <summary>
        /// A holiday that does not fit only sets the indicator flag; no element is created or
        /// reused for it.
        /// </summary>
        private void AddMultiDayHolidayUIElement(UIElementsCollection oldElements, Holiday holiday)
        {
            UltraWeekView wc = (UltraWeekView)this.Control;

            int desiredHigh = wc.GetHolidayRectHeight( holiday);

            if (desiredHigh> this.ActivityArea.Height)
            {
                this.MoreActivityIndicatorVisible = true;
                return;
            }
            // The holiday dates have their time part removed before they are compared with this
            // cell's date to set the start and end flags.
            DateTime holidayStartDate = wc.RemoveTime( holiday.StartDate);
            DateTime holidayEndDate = wc.RemoveTime( holiday.EndDate);
            DateTime appointmentDate = wc.RemoveTime( this.Date);

            bool startsInSlot = false;
            bool endsInSlot = false;

            if (holidayStartDate == this.Date)
                startsInSlot = true;

            if (holidayEndDate == this.Date)
                endsInSlot = true;

            Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayHolidayUIElement multiDayHolidayUIElement = 
                UIElement.ExtractExistingElement(oldElements, typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayHolidayUIElement), true, holiday) as Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayHolidayUIElement; 

            // A reused element is re-initialised because the start and end flags depend on which
            // day cell it is placed in.
            if (multiDayHolidayUIElement == null)
                multiDayHolidayUIElement = new Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayHolidayUIElement( this, holiday, startsInSlot, endsInSlot);
            else
                multiDayHolidayUIElement.Initialize( holiday, startsInSlot, endsInSlot);

            Rectangle holidayRect = new Rectangle(
                this.ActivityArea.Left,
                this.ActivityArea.Top,
                this.ActivityArea.Width,
                desiredHigh);

            holidayRect.Inflate(this.defaultPadding * -1 * this.horizontalPadding, 0);
            
            multiDayHolidayUIElement.Rect = holidayRect;
            this.ChildElements.Add( multiDayHolidayUIElement);

            this.DecreaseActivityAreaHeight( desiredHigh + this.interActivityPadding);
        }

        private void AddSingleDayHolidayUIElement(UIElementsCollection oldElements, Holiday holiday)
        {
            UltraWeekView wc = (UltraWeekView)this.Control;

            int desiredHigh = wc.GetHolidayRectHeight( holiday);

            if (desiredHigh> this.ActivityArea.Height)
            {
                this.MoreActivityIndicatorVisible = true;
                return;
            }
           
                // A reused single-day holiday element keeps its state; only its rectangle is set
                // again.
                Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayHolidayUIElement singleDayHolidayUIElement = 
                 UIElement.ExtractExistingElement(oldElements, typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayHolidayUIElement), true, holiday) as Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayHolidayUIElement; 
        

            
            if (singleDayHolidayUIElement == null)
                singleDayHolidayUIElement = new Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayHolidayUIElement( this, holiday);

            Rectangle holidayRect = new Rectangle(
                this.ActivityArea.Left,
                this.ActivityArea.Top,
                this.ActivityArea.Width,
                desiredHigh);

            holidayRect.Inflate(this.defaultPadding * -1 * this.horizontalPadding, 0);
            
            singleDayHolidayUIElement.Rect = holidayRect;
            this.ChildElements.Add( singleDayHolidayUIElement);

            
            this.DecreaseActivityAreaHeight( desiredHigh + this.interActivityPadding);
        }

		private void AddMultiDayAppointmentUIElement(UIElementsCollection oldElements, Appointment appointment)
		{
			UltraWeekView wc = (UltraWeekView)this.Control;

			// The height check runs first, so an appointment that does not fit never reaches
			// element creation.
			int desiredHigh = wc.GetAppointmentRectHeight( appointment);

			if (desiredHigh> this.ActivityArea.Height)
			{
				this.MoreActivityIndicatorVisible = true;
				return;
			}

			DateTime appointmentStartDate = wc.RemoveTime( appointment.StartDateTime);
			DateTime appointmentEndDate = wc.RemoveTime( appointment.EndDateTime);
			DateTime date = wc.RemoveTime( this.Date);

			// A timed appointment that ends exactly at midnight on a later day ends on the
			// previous day. For example, 22:00 on one day to 00:00 two days later gives an end day
			// of the middle day, so the middle cell sets endsInSlot. A same-day range is left as
			// is.
			if (appointment.AllDayEvent == false)
			{		
				if (appointment.EndDateTime == appointment.EndDateTime.Date && appointmentStartDate != appointmentEndDate)
				{
					appointmentEndDate = appointmentEndDate.AddDays( -1);
				}
			}
            
            bool startsInSlot = false;
            bool endsInSlot = false;

			// startsInSlot and endsInSlot are passed to the multi-day element, which gets them on
			// creation and again on reuse.
			if (appointmentStartDate == this.Date)
                startsInSlot = true;

			if (appointmentEndDate == this.Date)
                endsInSlot = true;
            
            Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement appointmentUIElement = 
                UIElement.ExtractExistingElement(oldElements, typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement), true, appointment) as Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement; 
            
            if (appointmentUIElement == null)
                appointmentUIElement = new Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement( this, appointment, startsInSlot, endsInSlot);
            else
                appointmentUIElement.Initialize( appointment, startsInSlot, endsInSlot);
            
            Rectangle appRect = new Rectangle(
				this.ActivityArea.Left,
				this.ActivityArea.Top,
				this.ActivityArea.Width,
				desiredHigh);

            appRect.Inflate(this.defaultPadding * -1 * this.horizontalPadding,0);
                        
            appointmentUIElement.Rect = appRect;
            this.ChildElements.Add( appointmentUIElement);

            this.DecreaseActivityAreaHeight( desiredHigh + this.interActivityPadding);
		}

		private void AddSingleDayAppointmentUIElement(UIElementsCollection oldElements, Appointment appointment)
        {
            UltraWeekView wc = (UltraWeekView)this.Control;

			// Single-day appointments take the same placement path as multi-day ones but have no
			// start or end flags.
			int desiredHigh = wc.GetAppointmentRectHeight( appointment);

			if (desiredHigh> this.ActivityArea.Height)
			{
				this.MoreActivityIndicatorVisible = true;
				return;
			}
           
            
            Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayAppointmentUIElement appointmentUIElement =  UIElement.ExtractExistingElement(oldElements, typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayAppointmentUIElement), true, appointment) as Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayAppointmentUIElement; 
        

            
            if (appointmentUIElement == null)
                appointmentUIElement = new Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayAppointmentUIElement(this, appointment);
            
            Rectangle appRect = new Rectangle(
                this.ActivityArea.Left,
                this.ActivityArea.Top,
                this.ActivityArea.Width,
                desiredHigh);

            appRect.Inflate(this.defaultPadding * -1 * this.horizontalPadding,0);
            
            appointmentUIElement.Rect = appRect;
            this.ChildElements.Add( appointmentUIElement);

            
            this.DecreaseActivityAreaHeight( desiredHigh + this.interActivityPadding);
        }
		/// <summary>
		/// Decides whether an activity covers this cell's date. Holiday and appointment ranges
		/// include both ends, and a note matches only its own day. Types other than Holiday,
		/// Appointment and Note return false.
		/// </summary>
		private bool DoesActivityIncludeThisDay ( object activity)
		{
			UltraWeekView wc = (UltraWeekView)this.Control;
			
			DateTime date = wc.RemoveTime( this.Date);
			if (activity is Holiday)
			{
				Holiday holiday = activity as Holiday;

				if (date>= holiday.StartDate && date <= holiday.EndDate)
					return true;
			}
			
            if (activity is Appointment)
			{
				Appointment appointment = activity as Appointment;
				

				if (appointment.AllDayEvent == false)
				{		
					// This cell's date has no time part, so this matches only an appointment that
					// ends exactly at midnight at the start of this day.
					if (date == appointment.EndDateTime)
					{		
						// A timed appointment ending at midnight is left off the day it ends on.
						// For example, 10:00 one day to 00:00 the next shows only on the first
						// day. An appointment whose start equals its end still shows.
						if( appointment.EndDateTime == appointment.EndDateTime.Date && appointment.StartDateTime != appointment.EndDateTime)
						{
							return false;
						}
                                                                        
					}
				}
				
				
				if ( date >= wc.RemoveTime( appointment.StartDateTime) && date <= wc.RemoveTime( appointment.EndDateTime))
					return true;

			}
			
			if (activity is Note)
			{
				Note note = activity as Note;
				if ( wc.RemoveTime( note.Date) == date)
					return true;
			}
			
			return false;
		}
		/// <summary>
		/// The indicator is a child of the parent week area rather than of this cell. The scan adds
		/// at most one indicator per date, however often this method is called.
		/// </summary>
		internal void AddMoreActivityUIElement()
		{
			foreach(UIElement element in this.Parent.ChildElements)
			{
				if (element is Infragistics.Win.UltraWinSchedule.MonthViewSingle.MoreActivityIndicatorUIElement)
				{
					Infragistics.Win.UltraWinSchedule.MonthViewSingle.MoreActivityIndicatorUIElement indicator = 
						(Infragistics.Win.UltraWinSchedule.MonthViewSingle.MoreActivityIndicatorUIElement)element;
					if ( indicator.Date.Date == this.Date.Date)
						return;
				}
			}
			Infragistics.Win.UltraWinSchedule.MonthViewSingle.MoreActivityIndicatorUIElement mActivityIndicator = 
				new Infragistics.Win.UltraWinSchedule.MonthViewSingle.MoreActivityIndicatorUIElement( this.Parent,this.Date);
			
			this.Parent.ChildElements.Add(mActivityIndicator);
		}
		
		/// <summary>
		/// Looks only at direct children and returns the first DayNumberUIElement found, or null.
		/// </summary>
		private DayNumberUIElement GetDayNumberUIElement()
		{
			foreach (UIElement element in this.ChildElements)
			{
				if (element is DayNumberUIElement)
				{
					return element as DayNumberUIElement;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Resolves only the Image property of the day header appearance and returns its pixel
		/// height. It returns 0 when the control is not an UltraWeekView or no image is set.
		/// </summary>
		private int GetImageHeight()
		{
			UltraWeekView wc = this.Control as UltraWeekView;
			if (wc == null)
				return 0;
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
			wc.ResolveDayHeaderAppearance(this.Date, ref appData, ref requestedProps);
			Image image = appData.Image as Image;
			if (image == null)
				return 0;
			else
				return image.Height;
		}

		#endregion Methods

		/// <summary>
		/// Unlike GetDayNumberUIElement, this searches descendants at any depth.
		/// </summary>
		private DayNumberUIElement DayNumberUIElement
		{
			get
			{
				return this.GetDescendant( typeof( DayNumberUIElement)) as DayNumberUIElement;
			}
		}

		/// <summary>
		/// Looks among this element's descendants for an element of a matching type that carries
		/// the same activity as context. Both the single-day and multi-day element types are
		/// checked for holidays and appointments.
		/// </summary>
		private bool ElementAlreadyExists ( object context)
		{
			if (! (context is Appointment || context is Holiday || context is Note))
				return false;
			
			if (context is Holiday)
			{
				Holiday holiday = context as Holiday;
				if ( this.GetDescendant( typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayHolidayUIElement), holiday) != null)
					return true;
				if ( this.GetDescendant( typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayHolidayUIElement), holiday) != null)
					return true;

				return false;
			}

			if (context is Appointment)
			{
				Appointment appointment = context as Appointment;
				if ( this.GetDescendant( typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayAppointmentUIElement), appointment) != null)
					return true;
				if ( this.GetDescendant( typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement), appointment) != null)
					return true;

				return false;
			}

			Note note = context as Note;
			if ( this.GetDescendant( typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement), note) != null)
				return true;

			return false;
		}
        /// <summary>
        /// Walks up to the nearest OwnerUIElement ancestor and returns its Owner, or null when this
        /// cell has no such ancestor.
        /// </summary>
        internal Owner Owner
        {
            get
            {
                Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement owner = this.GetAncestor(typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement)) as Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement;
                if (owner == null)
                    return null;
                return owner.Owner;
            }
        }
	}
}
