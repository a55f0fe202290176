namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Infragistics.Win.UltraWinSchedule;
    using Infragistics.Shared;

    using Day = Infragistics.Win.UltraWinSchedule.Day;

    #endregion //Using Directives

    /// <summary>
    /// The day element within the UltraMonthViewSingle.
    /// </summary>
	public partial class DayUIElement : UIElement
    {
        #region Members

        private System.DateTime date;
        private Day day;
        private int visiblePosition;
        private System.Drawing.Rectangle multiDayActivityArea;

        // Added for V2 
        private DayNumberUIElement dayNumberElement;
        private bool moreActivityIndicatorVisible;

        #endregion //Members	
	
        #region InitDate

        /// <summary>
        /// Called when the element is reused for another cell. The cached Day is dropped only when
        /// the date changes, so the Day getter fetches the right one again on next access.
        /// </summary>
        internal void InitDate(int visiblePosition, System.DateTime date)
        {
            if (this.day != null &&
                this.date != date)
            {
                this.day = null;
            }

            this.visiblePosition = visiblePosition;
            this.date = date;

            // If date is disabled then disable the UIElement
            //
			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
            // A disabled date makes the whole cell disabled; the DayNumberElement getter repeats
            // this check so the caption follows the same rule.
            if (!control.CalendarInfo.IsDateEnabled(this.Date))
                this.Enabled = false;
            else
                this.Enabled = true;

            // The multi-day area and the more-activity flag are per-layout state, so they are
            // reset for every new date before children are positioned again.
            this.multiDayActivityArea = System.Drawing.Rectangle.Empty;
            this.moreActivityIndicatorVisible = false;
        }

        #endregion //InitDate
	
        #region GetDayNumberUIElement

        internal DayNumberUIElement GetDayNumberUIElement()
        {
            return this.DayNumberElement;
        }

        #endregion //GetDayNumberUIElement	
    
        #region Properties 

        #region PUBLIC

        /// <summary>
        /// The date that this intended to represent.
        /// </summary>
		[ LocalizedDescription("DN_DayUIElement_Date")]
		public System.DateTime Date
		{
			get
			{
				return this.date;
			}
		}
        
        /// <summary>
        /// The day object that is the context for this UIElement.
        /// </summary>
		[ LocalizedDescription("DN_DayUIElement_Day")]
		public Day Day
		{
			get
			{
                // Lazily created: passing true to GetDay asks CalendarInfo for a Day even when
                // none is stored, unlike the lookups in PositionChildElements and
                // HasMultiDayActivity, which pass false.
                if (this.day == null)
                    this.day = ((UltraMonthViewSingle)this.Control).CalendarInfo.GetDay(this.date, true);

                return this.day;
			}
		}

        /// <summary>
        /// Returns the selectable item associated with this UIElement, which is the day it represents.
        /// </summary>
        public override ISelectableItem SelectableItem
        {
            get
            {
                return this.Day;
            }
        }

        /// <summary>
        /// The position of the day within its week.
        /// </summary>
        public int VisiblePosition
        {
            get
            {
                return this.visiblePosition;
            }
        }

        #endregion //PUBLIC

        #region INTERNAL

        /// <summary>
        /// A value indicating whether an indicator will displayed to show that there are additional activities in the day.
        /// </summary>
        public bool MoreActivityIndicatorVisible
        {
            get { return this.moreActivityIndicatorVisible; }
            set { this.moreActivityIndicatorVisible = value; }
        }

        /// <summary>
        /// The owner that multi-owner activities will be filetered by when attempting to draw them in the UltraMonthViewSingle.
        /// </summary>
        internal Owner Owner
        {
            get
            {
                // Null when the cell is not inside an OwnerUIElement; then appointments and notes
                // are not filtered by owner.
                OwnerUIElement owner = this.GetAncestor(typeof(OwnerUIElement)) as OwnerUIElement;
                if (owner == null)
                    return null;
                else
                    return owner.Owner;
            }
        }

        #endregion //INTERNAL

        #region PRIVATE

        private int GetRow() 
        {
            // Assumes the parent is always a WeekUIElement; any other parent throws
            // InvalidCastException here.
            WeekUIElement parentWeek = (WeekUIElement)this.Parent;
            return parentWeek.VisiblePosition;
        }

        /// <summary>
        /// Returns what border style the UIElement will render with.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
				return control.GetResolvedBorderStyleDay();
			}
		}

        /// <summary>
        /// The Border3DSide of the UIElement's border that is to be drawn.
        /// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides 
		{
			get 
			{
				// If border style doesn't display borders, there's nothing more to do here
				//
				if (this.BorderStyle == UIElementBorderStyle.None)
					return (Border3DSide)0;

				return this.GetBorderSides();
			}
		}

        /// <summary>
        /// Since this UIElement has full control over the rendering of the elements, we want to ensure that no clipping is done by the base.
        /// </summary>
        protected override bool ClipChildren
		{
			get { return false; }
		}

        private DayNumberUIElement DayNumberElement
        {
            get
            {
                // If date is disabled then ensure the element
                // is also disabled
                //
                UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
                if ( !control.CalendarInfo.IsDateEnabled( this.Date ) )
                    this.Enabled = false;
                else
                    this.Enabled = true;

                // Created once and kept across layouts, so its state survives repeated
                // PositionChildElements calls.
                if ( this.dayNumberElement == null )
				{
					this.dayNumberElement = new DayNumberUIElement( this );
				}

				return this.dayNumberElement;
            }
        }

        /// <summary>
        /// If PositionChildElements is ever called, it is called immediately after draw and so it is safe to reposition the child elements without verifying if they should or should not be repositioned.
        /// </summary>
        /// <remarks>The areas of the a part of the UIElement that their is no current child UIElement will remain blank until it is required, and then a child will be created.</remarks>
		protected override void PositionChildElements()
		{
			Rectangle bounds = this.RectInsideBorders;

            // The old children are kept so existing holiday and appointment elements can be pulled
            // out and reused instead of being created again.
            UIElementsCollection oldElements = this.ChildElements;
            if (this.childElementsCollection != null)
                this.childElementsCollection = null;

            // The day number element is obtained through a property getter
            // so that the disabled state of the date is verified
            //
            DayNumberElement.InitText( this.GetDisplayString() );
            this.ChildElements.Add( DayNumberElement );

			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
			int padding = control.GetDefaultPaddingConst();
			int activityPadding = control.GetInterActivityPaddingConst();
			int dayNumberPadding = control.GetDayNumberBorderPaddingConst();
			WeekUIElement parentWeek = (WeekUIElement)this.Parent;

			bool moreIndicatorVisible = !control.HideMoreActivityIndicator;

			// Find out which times of activities are allowed
			//
			bool areHolidaysAllowed = false;
			bool areAppointmentsAllowed = false;
			bool areNotesAllowed = false;

			if ( (control.ActivityDisplayStyle & ActivityDisplayStyleEnum.Holidays) != 0 )
				areHolidaysAllowed = true;

			if ( (control.ActivityDisplayStyle & ActivityDisplayStyleEnum.Appointments) != 0 )
				areAppointmentsAllowed = true;

			if ( (control.ActivityDisplayStyle & ActivityDisplayStyleEnum.Notes) != 0 )
				areNotesAllowed = true;

			// "Wj" measures one line of text with both a tall capital and a descender, giving the
			// caption's full height.
			Size size = control.MeasureString("Wj", this);
            DayNumberElement.Rect = new Rectangle( bounds.Left + dayNumberPadding, bounds.Top + dayNumberPadding, 
                bounds.Width - dayNumberPadding * 2, control.DayNumberHeightPadding + size.Height + dayNumberPadding );

            // Without multi-day activity the reserved area is cleared here before any single-day
            // item is placed.
            if (!this.HasMultiDayActivity())
                this.multiDayActivityArea = System.Drawing.Rectangle.Empty;

			Day dayInfo = control.CalendarInfo.GetDay( this.Date, false );

			// When the control does not show activity for this date, all three kinds are turned
			// off, but the day number is still laid out.
			if ( ! control.DisplayActivityInDay( this.Date ) )
				areHolidaysAllowed = areAppointmentsAllowed = areNotesAllowed = false;
			
			int rectHeight = 0;

			// Render the holidays
			if ( dayInfo != null && dayInfo.Holidays.Count > 0 )
			{
				if ( areHolidaysAllowed )
				{
					Holiday holiday = null;
					// Loops over every holiday in CalendarInfo, not just this day's list, and
					// keeps only single-day visible ones whose start date matches this date.
					for ( int i = 0; i < control.CalendarInfo.Holidays.Count; i++ )
					{
						holiday = control.CalendarInfo.Holidays[i];

						if ( holiday.NumberOfDays > 1 || !holiday.Visible )
							continue;

						if ( control.RemoveTime( this.Date ) != control.RemoveTime( holiday.StartDate ) )
							continue;

						SingleDayHolidayUIElement uIElement = GetSingleDayHolidayUIElement( oldElements, holiday );
						rectHeight = control.GetHolidayRectHeight( uIElement.Holiday );
						Rectangle nextArea = this.GetNextSingleDayActivityArea( rectHeight + activityPadding );

						// When the next item does not fit, layout stops for the whole cell, so
						// later appointments and notes are skipped too; the week may add a
						// more-activity indicator.
						if ( nextArea.Height < rectHeight )
						{
							if ( moreIndicatorVisible )
								parentWeek.AddMoreActivityUIElement( this );

							return;
						}
						// Each item is narrowed by padding on both sides, and activityPadding is
						// taken off its height. Example: padding 2 and activityPadding 1 turn a
						// 100x20 slot into 96x19.
						nextArea.Inflate( padding * -1, 0 );
						nextArea.Height -= activityPadding;
						uIElement.Rect = nextArea;

						this.ChildElements.Add( uIElement );

						// Shrinks the free area by the same height that was asked for, so the next
						// item starts below this one.
						this.DecreaseMultiDayActivityAreaHeight( rectHeight + activityPadding );
					}
				}
			}

			// Render the appointment        
			if ( dayInfo != null && dayInfo.Appointments.Count > 0 )
			{
				if ( areAppointmentsAllowed )
				{
					Appointment appointment = null;
					for ( int i = 0; i < dayInfo.Appointments.Count; i++ )
					{
						appointment = dayInfo.Appointments[i];

						if ( appointment.IsMultiDay )
							continue;

						// With an owner present, only activities linked to that owner are shown in
						// this cell.
						if ( (this.Owner != null) 
							&& ! appointment.IsAssociatedWithOwner(this.Owner) )
							continue;

						if ( !appointment.Visible )
							continue;

						if ( control.RemoveTime( this.Date ) != control.RemoveTime( appointment.StartDateTime ) )
							continue;

						SingleDayAppointmentUIElement uIElement = this.GetSingleDayAppointmentUIElement( oldElements, appointment );
						rectHeight = control.GetAppointmentRectHeight( appointment );
						Rectangle nextArea = this.GetNextSingleDayActivityArea( rectHeight + activityPadding );

						if ( nextArea.Height < rectHeight )
						{
							if ( moreIndicatorVisible )
								parentWeek.AddMoreActivityUIElement( this );

							return;
						}

						nextArea.Inflate( padding * -1, 0 );
						nextArea.Height -= activityPadding;
						uIElement.Rect = nextArea;

						this.ChildElements.Add( uIElement );

						this.DecreaseMultiDayActivityAreaHeight( rectHeight + activityPadding );
					}
				}
			}

			// Render the notes       
			Note note = null;
			if ( dayInfo != null && dayInfo.Notes.Count > 0 )
			{
				if ( areNotesAllowed )
				{
					for ( int i = 0; i < control.CalendarInfo.Notes.Count; i++ )
					{
						note = control.CalendarInfo.Notes[i];

						if ( (this.Owner != null) 
							&& ! note.IsAssociatedWithOwner(this.Owner)  )
							continue;

						if ( ! note.Visible)
							continue;

						if (control.RemoveTime( this.Date ) != control.RemoveTime( note.Date ) )
							continue;

						NoteUIElement uIElement = this.GetNoteUIElement( oldElements, note );
						// Unlike the other kinds, a note without an element is skipped rather than
						// dereferenced.
						if (uIElement == null)
							continue;

						rectHeight = control.GetNoteRectHeight( note );
						Rectangle nextArea = this.GetNextSingleDayActivityArea( rectHeight + activityPadding );

						if ( nextArea.Height < rectHeight )
						{
							if ( moreIndicatorVisible )
								parentWeek.AddMoreActivityUIElement( this );
                        	
							// The note element may already be in the week's children from an
							// earlier layout; it is removed so a note that no longer fits is not
							// drawn.
							NoteUIElement noteElement = parentWeek.GetDescendant(typeof(NoteUIElement), note) as NoteUIElement;
							if (noteElement != null && parentWeek.ChildElements.Contains(noteElement))
								parentWeek.ChildElements.Remove(noteElement);

							return;
						}
						nextArea.Inflate( padding * -1, 0 );
						nextArea.Height -= activityPadding;

						// A note being edited is given at least the edit-mode size and may reach
						// outside its slot; VerifyNoteUIElementRect adjusts the rect before it is
						// assigned.
						if ( control.EditorInfoProvider.IsActivityInEditMode( note ) )
						{
							int width = Math.Max( nextArea.Width, Note.EDIT_MODE_RECT_WIDTH );
							int height = Math.Max( nextArea.Height, Note.EDIT_MODE_RECT_HEIGHT );

							nextArea = new Rectangle( nextArea.Left, nextArea.Top, width, height );

                            this.VerifyNoteUIElementRect( ref nextArea );
						}

						// Note elements are not added to ChildElements here; GetNoteUIElement may
						// return an element that already lives elsewhere under the month area.
						uIElement.Rect = nextArea;

						this.DecreaseMultiDayActivityAreaHeight( rectHeight + activityPadding );
					}
				}
			}
		}

        /// <summary>
        /// If the InitAppearance event is ever raised on a UIElement, we can safely get the current portion of the appearance that it requests and we have been asked to return by setting the values in the incoming AppearanceData.
        /// </summary>
        /// <remarks>The reference sent in is effectively ByRef.</remarks>
		/// <param name="appearance">The incoming appearance with all properties and default values supplied.</param>
		/// <param name="requestedProps">An object that consumes specific a portion of an appearance, typically this object is called when its properties return FromAppearance because there is no local value for it.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
            control.ResolveDayAppearance(this.Date, ref appearance, ref requestedProps, this.Owner);
		}

		#endregion // PRIVATE

		#endregion

		#region GetDisplayString

		private string GetDisplayString()
		{
			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
			string value = string.Empty;
			string format = string.Empty;
			string tempFormat = string.Empty;
			Size size;
			Rectangle bounds = this.RectInsideBorders;

			// No day number ... return empty string
			//
            if (!control.DisplayDayNumber(this.Date))
				return string.Empty;

			if ( control.DayDisplayStyle == DayDisplayStyleEnum.Auto )
			{
                // Starts from the culture's long date pattern and removes weekday names so only
                // day, month and year remain.
                format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;

				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("dddd", string.Empty, ref format);
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("ddd", string.Empty, ref format);
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("dd", "d", ref format);
				UltraScheduleControlBase.CleanFormatString( ref format );
				UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref format);

				// A longer caption is tried only on the first of a month or on the top-left cell;
				// every other day shows just the day number.
				if ((this.Date.Day == 1 ) || (this.visiblePosition == 0 && this .GetRow () == 0 ) )
				{
					// The year stays, shortened to two digits, only on the first of the month when
					// YearDisplayStyle asks for it; otherwise it is removed.
					if (this.Date.Day == 1 && 
						((control.YearDisplayStyle == YearDisplayStyleEnum.FirstDayOfYear && this.Date.Month == 1) ||
						(control.YearDisplayStyle == YearDisplayStyleEnum.FirstDayOfMonth)))
					{
						UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("yyyy", "yy", ref format);
					}
					else
					{
						UltraScheduleControlBase.StripYearPortionFromFormatString( ref format );
						UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref format);
					}

					tempFormat = format;
					control.ApplyMonthOfYearDescriptionToFormatString( this.Date, ref tempFormat );
					value = this.Date.ToString(tempFormat);
					size = control.MeasureString(value, this);
					
					// The 2 pixels leave a small margin inside the cell. If the text is too wide,
					// the month is shortened to its abbreviation, then only the day is shown.
					if (size.Width < bounds.Width - 2)
						return value;

					UltraScheduleControlBase.ReplaceIfNotInsideLiteralString( "MMMM", "MMM", ref format );
					tempFormat = format;
					control.ApplyMonthOfYearDescriptionToFormatString( this.Date, ref tempFormat );
					value = this.Date.ToString(tempFormat);
					size = control.MeasureString(value, this);

					if (size.Width < bounds.Width - 2)
					{
						return value;
					}

					return control.GetDayPortionOfDisplayString(Date.Day);
				}
				else
					return control.GetDayPortionOfDisplayString(Date.Day);
			}
			else if (control.DayDisplayStyle == DayDisplayStyleEnum.Full || control.DayDisplayStyle == DayDisplayStyleEnum.Medium)
			{
                format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;

				if (this.Date.Day == 1 && 
					((control.YearDisplayStyle == YearDisplayStyleEnum.FirstDayOfYear && this.Date.Month == 1) ||
					(control.YearDisplayStyle == YearDisplayStyleEnum.FirstDayOfMonth)))
				{
					UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("yyyy", "yy", ref format);
				}
				else
				{
					UltraScheduleControlBase.StripYearPortionFromFormatString( ref format );
					UltraScheduleControlBase.CleanFormatString( ref format );
					UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref format);
				}

				if (control.DayDisplayStyle == DayDisplayStyleEnum.Medium)
				{
					// Both calls shorten the month; the plain Replace also changes "MMMM" inside
					// quoted literals, which the second call would skip.
					format = format.Replace("MMMM", "MMM");
					UltraScheduleControlBase.ReplaceIfNotInsideLiteralString( "MMMM", "MMM", ref format );
				}

				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("dddd", string.Empty, ref format);
				UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("ddd", string.Empty, ref format);
				UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref format);

				control.ApplyMonthOfYearDescriptionToFormatString( this.Date, ref format );

                value = this.Date.ToString(format);
				return value;
			}
			else if (control.DayDisplayStyle == DayDisplayStyleEnum.Short)
				return control.GetDayPortionOfDisplayString(Date.Day);

            return control.GetDayPortionOfDisplayString(Date.Day);
        }

		#endregion //GetDisplayString

		#region GetBorderSides
		private System.Windows.Forms.Border3DSide GetBorderSides()
		{
			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
			WeekUIElement parentWeek = (WeekUIElement)this.Parent;
			Border3DSide sideToRender = Border3DSide.All;

			// Skip all the logic below if we can't or shouldn't merge borders
			//
			if (!parentWeek.CanMergeAdjacentBorders())
				return sideToRender;

			// Don't show the left border for the first day 
			//
			if (this.visiblePosition == 0)
			{
				sideToRender &= ~Border3DSide.Left;
			}

			// Don't show the top border for the days in the first week,
			// unless this day is a compressed sunday
			//
			if ( parentWeek.VisiblePosition == 0 && !this.IsCompressedSunday() )
			{
				sideToRender &= ~Border3DSide.Top;
			}

			// Don't show the right border for any day
			//
			sideToRender &= ~Border3DSide.Right;

			// Don't show the bottom for any day other than the last day in the last week
			//
			if ( parentWeek.VisiblePosition != control.VisibleWeeks - 1 ||
				control.BorderStyle != UIElementBorderStyle.None || 
				this.IsCompressedSaturday() )
			{
				sideToRender &= ~Border3DSide.Bottom;
			}

			return sideToRender;
		}

		private bool IsCompressedSaturday()
		{
			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

			if ( control.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed )
			{
				if ( this.Date.DayOfWeek == System.DayOfWeek.Saturday )
					return true;
			}

			return false;
		}

		private bool IsCompressedSunday()
		{
			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

			if ( control.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed )
			{
				if ( this.Date.DayOfWeek == System.DayOfWeek.Sunday )
					return true;
			}

			return false;
		}

		#endregion //GetBorderSides

        #region HasMultiDayActivity

        private bool HasMultiDayActivity()
        {
            UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

            // Passing false means no Day is created, so a date without stored data reports no
            // multi-day activity.
            Day day = control.CalendarInfo.GetDay(this.Date, false);
            if (day == null)
                return false;

            foreach (Appointment appointment in day.Appointments)
                if (appointment.IsMultiDay)
                    return true;

            foreach ( Holiday holiday in day.Holidays )
                if ( holiday.NumberOfDays > 1 )
                    return true;

            return false;
        }
        #endregion //HasMultiDayActivity

        #region GetSingleDayAppointmentUIElement

        private SingleDayAppointmentUIElement GetSingleDayAppointmentUIElement(UIElementsCollection oldElements, Appointment appointment)
        {
            SingleDayAppointmentUIElement element = UIElement.ExtractExistingElement( oldElements, typeof(SingleDayAppointmentUIElement), true, appointment) as SingleDayAppointmentUIElement;
            if (element != null)
                return element;

            return new SingleDayAppointmentUIElement(this, appointment);	
        }

        #endregion //GetSingleDayAppointmentUIElement	
    
        #region GetSingleDayHolidayUIElement

        private SingleDayHolidayUIElement GetSingleDayHolidayUIElement(UIElementsCollection oldElements, Holiday holiday)
        {
            SingleDayHolidayUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(SingleDayHolidayUIElement), true, holiday) as SingleDayHolidayUIElement;
            if (element != null)
                return element;

            return new SingleDayHolidayUIElement(this, holiday); 
        }

        #endregion //GetSingleDayHolidayUIElement	
 
        #region GetNoteUIElement

        private NoteUIElement GetNoteUIElement(UIElementsCollection oldElements, Note note)
        {
            // Searches the whole month area, not just this cell, so a note element created under
            // another day can be reused.
            MonthAreaUIElement monthArea = this.GetAncestor(typeof(MonthAreaUIElement)) as MonthAreaUIElement;
            
            NoteUIElement noteElement = monthArea.GetDescendant(typeof(NoteUIElement), note) as NoteUIElement;
            

            if (noteElement == null)
                return new NoteUIElement(this, note); 
            else
                return noteElement;
        }

        #endregion //GetNoteUIElement	
		#region Methods

		#region PUBLIC

		/// <summary>
		/// Returns the context for a given Type
		/// </summary>
		/// <param name="type">The type of the context that the caller is interested in.</param>
		/// <param name="checkParentElements">If true, then the ancestors of this UI element will be queried if the context is not found on the element.</param>
		/// <returns>Themost recent context of the specified type or null if no matching contexts are found in the hierarchy. </returns>
		public override object GetContext(Type type, bool checkParentElements)
		{
			if ( type == typeof(Day) )
				return this.Day;

			if (checkParentElements && this.Parent != null)
				return this.Parent.GetContext(type);

			return null;
		}
		#endregion // PUBLIC

		#region PROTECTED

		/// <summary>
		/// UIElement virtual method derived from the base class. Returns a bool indicating whether the UIElement should continue search beyond "this" level for an element or object of a certain type. This is called if one of the contexts do not match the context type specified in the call.
		/// </summary>
		/// <param name="type">The type of the context that the caller is interested in.</param>
		/// <param name="contexts">The value of the context on this element or the default.</param>
		/// <returns></returns>
		protected override bool ContinueDescendantSearch(Type type, object[] contexts)
		{
			if ( contexts == null )
				return true;

			for ( int i = 0; i < contexts.Length; i++ )
			{
				// The first DateTime or Day context decides the result; for a DateTime, only the
				// date part is compared.
				if ( contexts[i] is DateTime )
					return this.date.Date == ((DateTime)contexts[i]).Date;

				if ( contexts[i] is Day )
				{
					// Compares by reference once the Day is cached; otherwise by date, which
					// avoids creating a Day just to answer the search.
					if (this.day != null)
						return this.day == contexts[i];
					else
						return ((Day)contexts[i]).Date == this.date.Date;
				}
			}

			return true;
		}

		#endregion //PROTECTED

		#region INTERNAL

		/// <summary>
		/// Returns a rectangle that represents an area on which the specified height can be drawn without occupying an area used for multi-day activity.
		/// </summary>
		/// <param name="height">Height of the rectangle.</param>
		/// <returns>The next rectangle within inside the day's borders on which the specified height can be drawn.</returns>
		/// <remarks>If no rectangle can be found that can fit the specified height then the method returns Rectangle.Empty.</remarks>
		internal Rectangle GetNextSingleDayActivityArea( int height ) 
		{
			// Returns Empty when the free area is already shorter than asked; callers see a zero
			// height and stop laying out.
			if ( this.MultiDayActivityArea.Height < height )
				return Rectangle.Empty;

			UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

			// If activity collection has no activity return - assumption is that activites have to be sorted (mult day first) for day
			if ( !control.CalendarInfo.DoesDateRangeHaveVisibleActivity(this.Date) )
				return new Rectangle( this.MultiDayActivityArea.Left, this.MultiDayActivityArea.Top, this.MultiDayActivityArea.Width, height );

			// If no multi day activity you can exit early
			if ( !this.HasMultiDayActivity() )
				return new Rectangle( this.MultiDayActivityArea.Left, this.MultiDayActivityArea.Top, this.MultiDayActivityArea.Width, height );

			WeekUIElement weekUIElement = (WeekUIElement)this.Parent;
			Rectangle dayBounds = this.RectInsideBorders;
			// The scan checks the column at the middle of the cell, so multi-day bars that cross
			// the middle count as taken.
			int dayLeft = dayBounds.Left + dayBounds.Width / 2;
			UIElement testElement = null;
			Point point = new Point();
			int rectCount = 0;
			int lastStart = 0;

			// We have to be carefull not to walk more pixels than there are in the day
			for ( int i = this.DayNumberElement.Rect.Bottom + 1; i < dayBounds.Bottom; i++ )
			{
				point.X = dayLeft;
				point.Y = i;
				testElement = control.GetControlUIElement().ElementFromPoint( point );				
				
				if ( testElement is DayUIElement )
				{
					if (rectCount == 0)
						lastStart = i;

					rectCount++; 				
				}
				else
					rectCount = 0;

				// Example: height 20 is satisfied after 20 free pixels in a row starting at
				// lastStart; the result is moved down by the inter-activity padding.
				if ( rectCount >= height )				
					return new Rectangle( dayBounds.Left, lastStart + control.GetInterActivityPaddingConst(), dayBounds.Width, height );						
			}

			// Returned when no free run is tall enough; it has zero height, the same as
			// Rectangle.Empty.
			return new Rectangle( 0, 0, 0, 0 );
		}

		#endregion //INTERNAL

		#endregion Methods

	
	}
}
