/*
 * Supplies the answers the page layout asks for while printing, and wires up each schedule control
 * built for printing. Resolved times, weekend compression and notes placement come from the public
 * settings plus the PrintManager's page state, so reading most of them creates a manager if none
 * exists. The Resolve methods build an appearance in layers: the section's own override, then page
 * body and document appearance, then fixed defaults for properties still requested and unset,
 * clearing each flag they fill. OnScheduleControlCreated binds data and filters to a new control,
 * then applies print settings, template values, the user's event and final print settings in a
 * fixed order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class UltraSchedulePrintDocument : UltraPrintDocument
	{
		#region UltraSchedulePrintDocument Internal Members

		internal bool ClipText
		{
			get { return false; }
		}

		/// <summary>
		/// Example: with StartTime and EndTime both zero and visible work days starting at 08:30
		/// and 09:00, the earliest working time gives 08:30. With StartTime 07:00 and EndTime left
		/// at zero, the explicit branch applies and 07:00 is used.
		/// </summary>
		internal TimeSpan StartTimeResolved
		{
			get
			{
				TimeSpan time;

				// For some reason, when start and end times are not specified, it 
				// is printing nothing.  So, used earliest work time.
				// 
				if ( this.StartTime != TimeDefault || this.EndTime != TimeDefault )
					time = this.StartTime;
				else
					time = GetEarliestWorkingTime();

				// This is done so that the work hours will still be shown when its in the morning.
				// 23:59 instead of 24:00 in order for the maximum time to still 'jump' to the last half hour when not specified.
				// 
				if ( time > UltraSchedulePrintDocument.MaxDayViewTimeSlotTime )
					time = MaxDayViewTimeSlotTime;

				return time;
			}
		}

		/// <summary>
		/// Uses the EndTime getter, which returns startTime when endTime is earlier. Example:
		/// StartTime 10:00 with EndTime left at zero counts as an explicit range. EndTime then
		/// reads as 10:00, so this returns 10:00 rather than the end of working hours.
		/// </summary>
		internal TimeSpan EndTimeResolved
		{
			get
			{
				TimeSpan time;

				// For some reason, when start and end times are not specified, it 
				// is printing nothing.  So, used latest work time.
				// 
				if ( this.StartTime != TimeDefault || this.EndTime != TimeDefault )
					time = this.EndTime;
				else
					time = GetLatestWorkingTime();

				// This is done so that the work hours will still be shown when its in the morning.
				// 23:59 instead of 24:00 in order for the maximum time to still 'jump' to the last half hour when not specified.
				// 
				if ( time > UltraSchedulePrintDocument.MaxDayViewTimeSlotTime )
					time = MaxDayViewTimeSlotTime;

				return time;
			}
		}

		/// <summary>
		/// Created on first read and kept for the document's lifetime. It is not replaced between
		/// print jobs or by Reset.
		/// </summary>
		internal DateHeaderFormatManager DateHeaderFormatManager
		{
			get
			{
				if ( this.dateHeaderFormatManager == null )
					this.dateHeaderFormatManager = new DateHeaderFormatManager();

				return this.dateHeaderFormatManager;
			}
		}
		
		/// <summary>
		/// An explicit True or False is returned as is. With Default, compression happens only when
		/// both weekend days are visible and no month view template asks for full weekends.
		/// </summary>
		internal bool CompressWeekendsResolved
		{
			get
			{
				switch ( this.CompressWeekends )
				{
					case DefaultableBoolean.Default:
						break;

					case DefaultableBoolean.True:
						return true;

					case DefaultableBoolean.False:
						return false;
				}

				// A hidden or excluded Saturday or Sunday rules out compression. Example: with
				// ExcludeNonWorkingDays true and Saturday not a work day, IsDayOfWeekVisible is
				// false for Saturday, so this returns false.
				if ( IsDayOfWeekVisible( System.DayOfWeek.Saturday ) == false || IsDayOfWeekVisible( System.DayOfWeek.Sunday ) == false )
					return false;

				// A month view template whose weekend style resolves to Full turns compression
				// off. InitializePrintSettings then sets Full on the printed month view, keeping
				// the template's choice.
				if ( this.TemplateMonthViewSingle != null && 
					this.TemplateMonthViewSingle.InternalGetWeekendDisplayStyle( ) == WeekendDisplayStyleEnum.Full )
					return false;

				return true;
			}
		}

		/// <summary>
		/// Any one of the three notes flags puts a notes area beside the calendar section. TriFold
		/// never gets one, whatever the flags say.
		/// </summary>
		internal bool DoesCalendarSectionDisplayNotes
		{
			get
			{
				if ( this.PrintStyle == SchedulePrintStyle.TriFold )
					return false;

				return this.IncludeBlankNotesArea
					|| this.IncludeCalendarInfoNotesArea
					|| this.IncludeLinedNotesArea;
			}
		}

		/// <summary>
		/// On a single physical page the lined notes show whenever they are included. When a
		/// logical page is split over two pages, Daily, Weekly and Monthly put them on page 2, and
		/// other styles drop them.
		/// </summary>
		internal bool DisplayLinedNotesInCalendarSection
		{
			get
			{
				if ( this.PrintStyle == SchedulePrintStyle.TriFold )
					return false;

				if ( !this.IncludeLinedNotesArea )
					return false;

				if ( this.PrintManager.PagesInLogicalPage == 1 )
					return true;

				switch ( this.PrintStyle )
				{
					case SchedulePrintStyle.Daily:
						return this.PrintManager.PageInProgress == 2;

					case SchedulePrintStyle.Weekly:
					case SchedulePrintStyle.Monthly:
						return this.PrintManager.PageInProgress == 2;

					default:
						return false;

				}
			}
		}

		/// <summary>
		/// On split Weekly and Monthly pages, blank notes go to page 1 only when lined notes are on
		/// and calendar info notes are off, so each page gets one notes kind. Example: lined on,
		/// calendar info off gives blank notes on page 1 and lined notes on page 2. Otherwise blank
		/// notes go to page 2.
		/// </summary>
		internal bool DisplayBlankNotesInCalendarSection
		{
			get
			{
				if ( this.PrintStyle == SchedulePrintStyle.TriFold )
					return false;

				if ( !this.IncludeBlankNotesArea )
					return false;

				if ( this.PrintManager.PagesInLogicalPage == 1 )
					return true;

				switch ( this.PrintStyle )
				{
					case SchedulePrintStyle.Daily:
						return this.PrintManager.PageInProgress == 2;						

					case SchedulePrintStyle.Weekly:
					case SchedulePrintStyle.Monthly:
						if ( this.IncludeLinedNotesArea && !this.IncludeCalendarInfoNotesArea )
							return this.PrintManager.PageInProgress == 1;

						return this.PrintManager.PageInProgress == 2;

					default:
						return false;
				}
			}
		}

		/// <summary>
		/// On split Weekly and Monthly pages the calendar info notes land on page 1, while lined
		/// notes and, in that case, blank notes go to page 2. Daily puts them on page 2 with the
		/// other notes.
		/// </summary>
		internal bool DisplayCalInfoNotesInCalendarSection
		{
			get
			{
				if ( this.PrintStyle == SchedulePrintStyle.TriFold )
					return false;

				if ( !this.IncludeCalendarInfoNotesArea )
					return false;

				if ( this.PrintManager.PagesInLogicalPage == 1 )
					return true;

				switch ( this.PrintStyle )
				{
					case SchedulePrintStyle.Daily:
						return this.PrintManager.PageInProgress == 2;

					case SchedulePrintStyle.Weekly:
					case SchedulePrintStyle.Monthly:
						if ( !this.IncludeLinedNotesArea && !this.IncludeCalendarInfoNotesArea )
							return this.PrintManager.PageInProgress == 2;

						return this.PrintManager.PageInProgress == 1;

					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Matches the widths from GetNotesSectionWidth. A single page puts notes at the right. A
		/// split Daily print centres them on page 2, which is all notes. Split Weekly and Monthly
		/// put them on the left of page 1 and the right of page 2.
		/// </summary>
		internal HAlign NotesSectionAlignmentInPage
		{
			get
			{
				if ( this.PrintManager.PagesInLogicalPage == 1 )
					return HAlign.Right;

				switch ( this.PrintStyle )
				{
					case SchedulePrintStyle.Daily:
						return HAlign.Center;

					case SchedulePrintStyle.Weekly:
					case SchedulePrintStyle.Monthly:
						if ( this.PrintManager.PageInProgress == 1 )
							return HAlign.Left;

						return HAlign.Right;

					default:
						return HAlign.Right;
				}
			}
		}

		/// <summary>
		/// These values come through the PrintManager property, so reading them creates a manager
		/// if none exists. They give back whatever page state the manager currently holds.
		/// </summary>
		internal DateTime PageStartDate
		{
			get { return this.PrintManager.PageStartDate; }
		}

		internal DateTime PageEndDate
		{
			get { return this.PrintManager.PageEndDate; }
		}

		internal Font NoteFont
		{
			get { return this.PrintManager.NoteFont; }
		}

		/// <summary>
		/// Valid only while a PrintManager exists, as during a print job. It reads the field
		/// directly and does not create one. The same applies to CurrentPageMemoItems.
		/// </summary>
		internal CalendarDetailItem[] CurrentPageCalendarDetails
		{
			get { return printManager.CurrentCalendarDetails; }
		}

		internal Owner[] OwnersInPage
		{
			get { return this.PrintManager.OwnersInPage; }
		}

		internal MemoItem[] CurrentPageMemoItems
		{
			get { return printManager.CurrentMemoItems; }
		}

		internal int MaximumCalendarSectionHeight
		{
			get
			{
				return this.PrintManager.MaximumCalendarSectionHeight;
			}
		}

		/// <summary>
		/// Maps a placeholder kind to the matching control held by the PrintManager. An unlisted
		/// kind gives null, which callers must allow for.
		/// </summary>
		internal UltraScheduleControlBase GetPlaceHolderControl( SchedulePlaceHolderType placeHolderType )
		{
			switch ( placeHolderType )
			{
				case SchedulePlaceHolderType.DayView:
					return this.PrintManager.DayView;

				case SchedulePlaceHolderType.WeekView:
					return this.PrintManager.WeekView;

				case SchedulePlaceHolderType.MonthViewSingle:
					return this.PrintManager.MonthViewSingle;

				case SchedulePlaceHolderType.MonthViewMulti:
					return this.PrintManager.MonthViewMulti;

				case SchedulePlaceHolderType.MonthViewMultiDateHeader:
					return this.PrintManager.MonthViewMultiDateHeader;

				default:
					return null;
			}
		}

		internal Graphics GetMeasurementGraphics()
		{
			return this.PrintManager.GetMeasurementGraphics();
		}

		/// <summary>
		/// The System.DayOfWeek overloads look the day up in CalendarInfo.DaysOfWeek and end in the
		/// two-argument object overload, where the visibility rules are applied.
		/// </summary>
		internal bool IsDayOfWeekVisible( DayOfWeek dayOfWeek )
		{
			return this.IsDayOfWeekVisible( dayOfWeek, null );
		}

		internal bool IsDayOfWeekVisible( DayOfWeek dayOfWeek, UltraScheduleControlBase control )
		{
			// The date header month view skips the null and non-working-day checks. Its small
			// calendar therefore shows every day whose own Visible is true, even when
			// ExcludeNonWorkingDays is on.
			if ( !this.PrintManager.IsDateHeaderMonthViewMulti( control as UltraMonthViewMulti ) )
			{
				if ( dayOfWeek == null || ( this.excludeNonWorkingDays && !dayOfWeek.IsWorkDay ) )
					return false;
			}

			return dayOfWeek.Visible;
		}

		internal bool IsDayOfWeekVisible( System.DayOfWeek dayOfWeek )
		{
			return this.IsDayOfWeekVisible( dayOfWeek, null );
		}

		internal bool IsDayOfWeekVisible( System.DayOfWeek dayOfWeek, UltraScheduleControlBase control )
		{
			// Looking up DaysOfWeek goes through the CalendarInfo getter, which creates a default
			// calendar info if none was assigned.
			return this.IsDayOfWeekVisible( this.CalendarInfo.DaysOfWeek[dayOfWeek], control );
		}

		/// <summary>
		/// Takes the minimum WorkDayStartTime time of day over the work days that
		/// IsDayOfWeekVisible accepts, starting from 23:59. Example: visible work days starting at
		/// 09:00, 08:00 and 10:30 give 08:00.
		/// </summary>
		internal TimeSpan GetEarliestWorkingTime()
		{
			TimeSpan earliestTime = UltraSchedulePrintDocument.MaxTimeAllowed;
			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			bool hasWorkDay = false;

			foreach ( DayOfWeek dayOfWeek in calendarInfo.DaysOfWeek )
			{
				if ( dayOfWeek.IsWorkDay && this.IsDayOfWeekVisible( dayOfWeek ) )
				{
					hasWorkDay = true;

					TimeSpan time = dayOfWeek.WorkDayStartTime.TimeOfDay;
					if ( time < earliestTime )
						earliestTime = time;
				}
			}

			// When no work day is visible, for example when every work day is hidden, the 08:00
			// default is returned.
			if ( !hasWorkDay )
				return UltraSchedulePrintDocument.OutlookStartTimeDefault;

			return earliestTime;
		}

		/// <summary>
		/// Takes the maximum WorkDayEndTime time of day over the visible work days, starting from
		/// midnight. An end at or after 23:59 never raises the result. Example: ends of 17:00 and
		/// 18:30 give 18:30.
		/// </summary>
		internal TimeSpan GetLatestWorkingTime()
		{
			TimeSpan latestTime = UltraSchedulePrintDocument.MinTimeAllowed;
			TimeSpan maxTime = UltraSchedulePrintDocument.MaxTimeAllowed;
			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			bool hasWorkDay = false;

			foreach ( DayOfWeek dayOfWeek in calendarInfo.DaysOfWeek )
			{
				if ( dayOfWeek.IsWorkDay && this.IsDayOfWeekVisible( dayOfWeek ) )
				{
					hasWorkDay = true;

					TimeSpan time = dayOfWeek.WorkDayEndTime.TimeOfDay;
					if ( time > latestTime && time < maxTime )
						latestTime = time;
				}
			}

			// When no work day is visible, the 19:00 default is returned.
			if ( !hasWorkDay )
				return UltraSchedulePrintDocument.OutlookEndTimeDefault;

			return latestTime;
		}

		/// <summary>
		/// Returns the header info the manager keeps for a section. A Weekly print gets weekly info
		/// for the Monthly section too, and so does any section not listed.
		/// </summary>
		internal DateHeaderInfo GetDateHeaderInfo( DateHeaderSection section )
		{
			switch ( section )
			{
				case DateHeaderSection.Weekly:
					return this.PrintManager.DateHeaderInfoWeekly;

				case DateHeaderSection.Monthly:
					if ( this.printStyle == SchedulePrintStyle.Weekly )
						return this.PrintManager.DateHeaderInfoWeekly;

					return this.PrintManager.DateHeaderInfoMonthly;

				case DateHeaderSection.Yearly:
					return this.PrintManager.DateHeaderInfoYearly;

				case DateHeaderSection.CalendarDetails:
					return this.PrintManager.DateHeaderInfoCalendarDetails;
			}

			if ( this.printStyle == SchedulePrintStyle.Weekly )
				return this.PrintManager.DateHeaderInfoWeekly;

			// Sections not listed above fall back to daily info for every style except Weekly.
			return this.PrintManager.DateHeaderInfoDaily;
		}

		#endregion // UltraSchedulePrintDocument Internal Members

		#region UltraSchedulePrintDocument Private Members

		/// <summary>
		/// Created on first use. It holds any UltraCalendarInfo or UltraCalendarLook that the
		/// getters make, and Dispose disposes it along with them.
		/// </summary>
		private System.ComponentModel.IContainer ComponentContainer
		{
			get
			{
				if ( this.componentContainer == null )
					this.componentContainer = new System.ComponentModel.Container();

				return this.componentContainer;
			}
		}

		/// <summary>
		/// Any read creates a manager if none exists, including reads from the layout queries
		/// outside a job. The end-of-print handlers dispose it and null the field, so the next read
		/// builds a new one.
		/// </summary>
		private PrintManager PrintManager
		{
			get
			{
				if ( this.printManager == null )
					printManager = new PrintManager( this );

				return printManager;
			}
		}

		#endregion // UltraSchedulePrintDocument Private Members

		#region ResolveMethods

		/// <summary>
		/// Returns the resolved AppearanceBase for the date header area of the printed document.  
		/// Assumes that the AppearanceBase has not been previously initialized with any property values; 
		/// any set properties will <i>NOT</i> be preserved.
		/// </summary>
		/// <param name="appearance">The AppearanceData object to resolve the properties.</param>
		/// <param name="requestedProps">Requested properties.</param>
		[EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResolveDateHeaderAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// set the appearance until the specified property flags are resolved
			if ( this.HasDateHeaderAreaAppearance == true )
				this.DateHeaderAreaAppearance.MergeData( ref appearance, ref requestedProps );

			// Layers are applied in this order: the date header area override, then page body and
			// document appearance, then the defaults below. Each default applies only when nothing
			// earlier set that property and the caller still requests it.
			this.ResolvePageBodyAppearance( ref appearance, ref requestedProps );

			// resolve settings in this order, if requested
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				// Clearing the flag marks the property as resolved, so the caller and any later
				// step stop asking for it.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// Inherit the Font.
			// 
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) && ( requestedProps & AppearancePropFlags.FontName ) != 0 )
			{
				// Tahoma is the fallback font name for both date header appearances. The memo
				// sections fall back to Arial instead.
				appearance.FontData.Name = "Tahoma";
				requestedProps &= ~AppearancePropFlags.FontName;
			}

			// Example: an unset size resolves to 12 points on a TriFold print and to 24 on any
			// other style.
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontSizeInPoints ) && ( requestedProps & AppearancePropFlags.FontSizeInPoints ) != 0 )
			{
				// If the style is TriFold, then just the date header area is used
				// For any other style, the area below it is used as well
				if ( this.PrintStyle == SchedulePrintStyle.TriFold )
					appearance.FontData.SizeInPoints = 12;
				else
					appearance.FontData.SizeInPoints = 24;

				requestedProps &= ~AppearancePropFlags.FontSizeInPoints;
			}
		}

		/// <summary>
		/// Returns the resolved AppearanceBase for the date headers of the printed document.  
		/// Assumes that the AppearanceBase has not been previously initialized with any property values; 
		/// any set properties will <i>NOT</i> be preserved.
		/// </summary>
		/// <param name="appearance">The AppearanceData object to resolve the properties.</param>
		/// <param name="requestedProps">Requested properties.</param>
		[EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResolveDateHeaderDayAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// set the appearance until the specified property flags are resolved
			if ( this.HasDateHeaderDayAppearance == true )
				this.DateHeaderDayAppearance.MergeData( ref appearance, ref requestedProps );

			// Same layering as the date header area, but with no back colour default. Only the
			// font name and size are filled in.
			this.ResolvePageBodyAppearance( ref appearance, ref requestedProps );

			// Inherit the font.
			// 
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) && ( requestedProps & AppearancePropFlags.FontName ) != 0 )
			{
				appearance.FontData.Name = "Tahoma";
				requestedProps &= ~AppearancePropFlags.FontName;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontSizeInPoints ) && ( requestedProps & AppearancePropFlags.FontSizeInPoints ) != 0 )
			{
				// If we're using TriFold, then it's more important to see the stuff in the lined notes area, so
				// make the date appointment header smaller (8pt)
				// otherwise, use 14pt
				if ( this.PrintStyle != SchedulePrintStyle.TriFold )
					appearance.FontData.SizeInPoints = 14;
				else
					appearance.FontData.SizeInPoints = 8;

				requestedProps &= ~AppearancePropFlags.FontSizeInPoints;
			}
		}

		/// <summary>
		/// Merges the page body appearance and then the document appearance into the specified appearance data.
		/// </summary>
		/// <param name="appearance">The AppearanceData object to resolve the properties.</param>
		/// <param name="requestedProps">Requested properties.</param>
		internal void ResolvePageBodyAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// set the appearance until the specified property flags are resolved... first set & use 
			// PageBody appearance, then the PrintDocument appearance
			// 
			if ( this.PageBody.HasAppearance == true )
				this.PageBody.Appearance.MergeData( ref appearance, ref requestedProps );

			// Every section resolver calls this after merging its own override, so page body and
			// then document settings fill in whatever the section leaves unset.
			if ( this.HasAppearance == true )
				this.Appearance.MergeData( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Example with availableWidth 900: Monthly, Yearly and unlisted styles give 225; Weekly
		/// gives 300 split over two pages and 200 on one; Daily gives 300 on one page, and 0 then
		/// 900 on the two pages of a split.
		/// </summary>
		internal int GetNotesSectionWidth( int availableWidth )
		{
			switch ( this.PrintStyle )
			{
				case SchedulePrintStyle.Monthly:
				case SchedulePrintStyle.Yearly:
					return availableWidth / 4;

				case SchedulePrintStyle.Weekly:
					if ( this.PrintManager.PagesInLogicalPage == 2 )
						return availableWidth / 3;

					// The cast truncates, so 1000 / 4.5 = 222.2 gives 222.
					return (int)( availableWidth / 4.5 );

				case SchedulePrintStyle.Daily:
					if ( this.PrintManager.PagesInLogicalPage == 1 )
						return availableWidth / 3;

					// On a split Daily print the first page has no notes column and the second
					// gives notes the whole width. This matches the Center alignment and the
					// schedule placeholder being dropped on page 2.
					if ( this.PrintManager.PageInProgress == 1 )
						return 0;

					return availableWidth;

				default:
					return availableWidth / 4;
			}
		}

		/// <summary>
		/// After the notes area override, page body and document, unset requested properties
		/// default to black border and text with text centred both ways.
		/// </summary>
		internal void ResolveNotesAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( this.HasNotesAreaAppearance == true )
				this.NotesAreaAppearance.MergeData( ref appearance, ref requestedProps );

			this.ResolvePageBodyAppearance( ref appearance, ref requestedProps );

			// resolve settings in this order, if requested
			// 
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) 
				&& ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				appearance.BorderColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
			
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor )
				&& ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) && ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) && ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
		}

		/// <summary>
		/// Shares the notes area override with the other notes kinds, but fills in only black
		/// border and text colours. Text alignment is left to whatever the layers set.
		/// </summary>
		internal void ResolveCalendarInfoNotesAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasNotesAreaAppearance == true )
				this.NotesAreaAppearance.MergeData( ref appearance, ref requestedProps );

			this.ResolvePageBodyAppearance( ref appearance, ref requestedProps );

			// resolve settings in this order, if requested
			// 
			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) 
				&& ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				appearance.BorderColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
			
			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor )
				&& ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}			
		}


		/// <summary>
		/// Resolves the notes area header appearance.
		/// </summary>
		/// <param name="appearance">The AppearanceData object to resolve the properties.</param>
		/// <param name="requestedProps">Requested properties.</param>
		internal void ResolveNotesAreaHeaderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The header override is merged first, and the Control back colour default is applied
			// before the notes area and page body merges. Its flag is cleared, so those later
			// merges are no longer asked for the back colour.
			if ( this.HasNotesAreaHeaderAppearance == true )
				this.NotesAreaHeaderAppearance.MergeData( ref appearance, ref requestedProps );

			// resolve settings in this order, if requested
			// 
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// The notes area and page body settings then fill in the header's other requested
			// properties.
			if ( this.HasNotesAreaAppearance == true )
				this.NotesAreaAppearance.MergeData( ref appearance, ref requestedProps );

			this.ResolvePageBodyAppearance( ref appearance, ref requestedProps );

			// resolve settings in this order, if requested
			// 
			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) && ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
			
			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) && ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
		}

		/// <summary>
		/// No defaults are added. Anything the description override, page body and document leave
		/// unset stays unset for the caller.
		/// </summary>
		internal void ResolveCalDetailApptDescAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			// set the appearance until the specified property flags are resolved

			if ( this.HasCalendarDetailsDescriptionAppearance == true )
				this.CalendarDetailsDescriptionAppearance.MergeData( ref appearance, ref requestedProps );

			this.ResolvePageBodyAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Header text differs from the description only by defaulting to bold.
		/// </summary>
		internal void ResolveCalDetailApptHeaderAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			// set the appearance until the specified property flags are resolved

			if ( this.HasCalendarDetailsHeaderAppearance == true )
				this.CalendarDetailsHeaderAppearance.MergeData( ref appearance, ref requestedProps );

			this.ResolvePageBodyAppearance( ref appearance, ref requestedProps );

			// resolve settings in this order, if requested
			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) && ( requestedProps & AppearancePropFlags.FontBold ) != 0 )
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}
		}

		internal void ResolveNoteAppearance( Note note, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// With a note, the CalendarLook resolves that note's appearance. Without one, only the
			// look's general NoteAppearance is merged. Reading CalendarLook creates a default look
			// if none is set.
			if ( note != null )
			{
				this.CalendarLook.ResolveNoteAppearance( note,
					ref appearance,
					ref requestedProps,
					false, false );
			}
			else
			{
				if ( this.CalendarLook.HasNoteAppearance == true )
					this.CalendarLook.NoteAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( this.HasNotesAreaAppearance == true )
				this.NotesAreaAppearance.MergeData( ref appearance, ref requestedProps );

			this.ResolvePageBodyAppearance( ref appearance, ref requestedProps );

			// resolve settings in this order, if requested
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) && ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
			
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) && ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 )
			{
				// Notes default to left-aligned, vertically centred, word-trimmed text, unlike the
				// centred notes area and header.
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) && ( requestedProps & AppearancePropFlags.TextTrimming ) != 0 )
			{
				appearance.TextTrimming = TextTrimming.Word;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}
		}

		/// <summary>
		/// Memo titles default to Arial 12 point bold with a black border. Field labels default to
		/// Arial 10 bold, and field values to Arial 10 with no bold default.
		/// </summary>
		internal void ResolveMemoTitleAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// set the appearance until the specified property flags are resolved
			if ( this.HasMemoTitleAppearance == true )
				this.MemoTitleAppearance.MergeData( ref appearance, ref requestedProps );
			
			this.ResolvePageBodyAppearance( ref appearance, ref requestedProps );

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) && ( requestedProps & AppearancePropFlags.FontName ) != 0 )
			{
				appearance.FontData.Name = "Arial";
				requestedProps &= ~AppearancePropFlags.FontName;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontSizeInPoints ) && ( requestedProps & AppearancePropFlags.FontSizeInPoints ) != 0 )
			{
				appearance.FontData.SizeInPoints = 12;
				requestedProps &= ~AppearancePropFlags.FontSizeInPoints;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) && ( requestedProps & AppearancePropFlags.FontBold ) != 0 )
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) && ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				appearance.BorderColor = Color.Black;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		internal void ResolveMemoFieldLabelAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// set the appearance until the specified property flags are resolved
			if ( this.HasMemoFieldLabelAppearance == true )
				this.MemoFieldLabelAppearance.MergeData( ref appearance, ref requestedProps );

			this.ResolvePageBodyAppearance( ref appearance, ref requestedProps );

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) && ( requestedProps & AppearancePropFlags.FontName ) != 0 )
			{
				appearance.FontData.Name = "Arial";
				requestedProps &= ~AppearancePropFlags.FontName;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontSizeInPoints ) && ( requestedProps & AppearancePropFlags.FontSizeInPoints ) != 0 )
			{
				appearance.FontData.SizeInPoints = 10;
				requestedProps &= ~AppearancePropFlags.FontSizeInPoints;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) && ( requestedProps & AppearancePropFlags.FontBold ) != 0 )
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}
		}

		internal void ResolveMemoFieldValueAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// set the appearance until the specified property flags are resolved
			if ( this.HasMemoFieldValueAppearance == true )
				this.MemoFieldValueAppearance.MergeData( ref appearance, ref requestedProps );

			this.ResolvePageBodyAppearance( ref appearance, ref requestedProps );

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) && ( requestedProps & AppearancePropFlags.FontName ) != 0 )
			{
				appearance.FontData.Name = "Arial";
				requestedProps &= ~AppearancePropFlags.FontName;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontSizeInPoints ) && ( requestedProps & AppearancePropFlags.FontSizeInPoints ) != 0 )
			{
				appearance.FontData.SizeInPoints = 10;
				requestedProps &= ~AppearancePropFlags.FontSizeInPoints;
			}
		}

		#endregion // ResolveMethods

		#region OnInitializeMethods

		/// <summary>
		/// Raises the InitializeDayView event.
		/// </summary>
		/// <param name="e">The InitializeDayViewEventArgs used in the event.</param>
		protected virtual void OnInitializeDayView( InitializeDayViewEventArgs e )
		{
			// The handler is looked up by its static key and is null when no one subscribed. An
			// override that skips the base call suppresses the event. The four methods below work
			// the same way.
			InitializeDayViewEventHandler eventHandler = (InitializeDayViewEventHandler)this.Events[EVENT_INITIALIZEDAYVIEW];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the InitializeWeekView event.
		/// </summary>
		/// <param name="e">The InitializeWeekViewEventArgs used in the event.</param>
		protected virtual void OnInitializeWeekView( InitializeWeekViewEventArgs e )
		{
			InitializeWeekViewEventHandler eventHandler = (InitializeWeekViewEventHandler)this.Events[EVENT_INITIALIZEWEEKVIEW];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the InitializeMonthViewSingle event.
		/// </summary>
		/// <param name="e">The InitializeMonthViewSingleEventArgs used in the event.</param>
		protected virtual void OnInitializeMonthViewSingle( InitializeMonthViewSingleEventArgs e )
		{
			InitializeMonthViewSingleEventHandler eventHandler = (InitializeMonthViewSingleEventHandler)this.Events[EVENT_INITIALIZEMONTHVIEWSINGLE];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the InitializeMonthViewMulti event.
		/// </summary>
		/// <param name="e">The InitializeMonthViewMultiEventArgs used in the event.</param>
		protected virtual void OnInitializeMonthViewMulti( InitializeMonthViewMultiEventArgs e )
		{
			InitializeMonthViewMultiEventHandler eventHandler = (InitializeMonthViewMultiEventHandler)this.Events[EVENT_INITIALIZEMONTHVIEWMULTI];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the InitializeDateHeaderMonthViewMulti event.
		/// </summary>
		/// <param name="e">The InitializeMonthViewMultiEventArgs used in the event.</param>
		protected virtual void OnInitializeDateHeaderMonthViewMulti( InitializeMonthViewMultiEventArgs e )
		{
			InitializeMonthViewMultiEventHandler eventHandler = (InitializeMonthViewMultiEventHandler)this.Events[EVENT_INITIALIZEDATEHEADERMONTHVIEWMULTI];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnInitializeMethods

		#region OnScheduleControlCreated

		/// <summary>
		/// Occurs before a print operation commences and is used to set control specific properties.
		/// </summary>
		/// <param name="newControl">The schedule control.</param>
		protected internal virtual void OnScheduleControlCreated( UltraScheduleControlBase newControl )
		{
			// Every printed control gets this document's calendar data, look and filters, null
			// ones included. It is then linked back to this document before the type-specific
			// setup runs.
			newControl.CalendarInfo = this.CalendarInfo;
			newControl.CalendarLook = this.CalendarLook;

			// Pass on the filters
			newControl.DrawFilter = this.DrawFilter;
			newControl.CreationFilter = this.CreationFilter;

			newControl.PrintDocument = this;

			// Only the first matching type branch runs. Each branch follows the same order: early
			// print settings, template copy, user event, final print settings.
			if ( newControl is UltraDayView )
			{
				UltraDayView dayView = newControl as UltraDayView;

				// The solid border is set before the template and event, so either can still
				// change it.
				this.InitializePrintSettings( dayView, true );

				if ( this.templateDayView != null )
					CopyProperties( this.templateDayView, dayView );

				this.OnInitializeDayView( new InitializeDayViewEventArgs( dayView ) );

				// Applied last, so the scrolling and scrollbar settings override anything the
				// template or handler set.
				this.InitializePrintSettings( dayView, false );
			}
			else if ( newControl is UltraWeekView )
			{
				UltraWeekView weekView = newControl as UltraWeekView;

				this.InitializePrintSettings( weekView, true );

				if ( this.templateWeekView != null )
					CopyProperties( this.templateWeekView, weekView );

				this.OnInitializeWeekView( new InitializeWeekViewEventArgs( weekView ) );

				this.InitializePrintSettings( weekView, false );
			}
			else if ( newControl is UltraMonthViewSingle )
			{
				UltraMonthViewSingle monthViewSingle = newControl as UltraMonthViewSingle;

				this.InitializePrintSettings( monthViewSingle, true );

				if ( this.templateMonthViewSingle != null )
					CopyProperties( this.templateMonthViewSingle, monthViewSingle );

				this.OnInitializeMonthViewSingle( new InitializeMonthViewSingleEventArgs( monthViewSingle ) );

				this.InitializePrintSettings( monthViewSingle, false );
			}
			else if ( newControl is UltraMonthViewMultiBase )
			{
				UltraMonthViewMulti monthViewMulti = newControl as UltraMonthViewMulti;

				this.InitializePrintSettings( monthViewMulti, true );

				// A multi-month view used for date headers takes its own template and raises
				// InitializeDateHeaderMonthViewMulti instead of the ordinary template and event.
				if ( this.PrintManager.IsDateHeaderMonthViewMulti( monthViewMulti ) )
				{
					if ( this.templateDateHeaderMonthViewMulti != null )
						CopyProperties( this.templateDateHeaderMonthViewMulti, monthViewMulti );

					this.OnInitializeDateHeaderMonthViewMulti( new InitializeMonthViewMultiEventArgs( monthViewMulti ) );
				}
				else
				{
					if ( this.templateMonthViewMulti != null )
						CopyProperties( this.templateMonthViewMulti, monthViewMulti );

					this.OnInitializeMonthViewMulti( new InitializeMonthViewMultiEventArgs( monthViewMulti ) );
				}

				this.InitializePrintSettings( monthViewMulti, false );
			}
		}

		#endregion // OnScheduleControlCreated

		#region Reset related methods

		/// <summary>
		/// Unsubscribes before Reset, so this document does not forward any change the reset
		/// raises. The field is then nulled, which makes the matching Has property false and lets a
		/// later getter build a new holder.
		/// </summary>
		private void DisposeAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( appearanceHolder != null )
			{
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset();
				appearanceHolder = null;
			}
		}

		#endregion // Reset related methods

		#region Common Methods


		/// <summary>
		/// Guard called by the setters that cannot change during a job. It throws
		/// InvalidOperationException naming the property while isPrintInProgress is set.
		/// </summary>
		private void VerifyNotInPrint( string propertyName )
		{
			// Some property location may only be changed when not in print.
			// 
			if ( isPrintInProgress )
				throw new System.InvalidOperationException( string.Format( "The '{0}' property may not be changed while a print operation is in progress.", propertyName ) );
		}

		/// <summary>
		/// Enum.IsDefined accepts only a value equal to a declared member, so an out-of-range cast
		/// or a combination of flag members throws InvalidEnumArgumentException.
		/// </summary>
		private void VerifyEnumPropertyIsValid( Type enumType, int value )
		{
			if ( !Enum.IsDefined( enumType, value ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( "value", value, enumType );
		}

		/// <summary>
		/// Does nothing when a holder already exists. A new holder is subscribed at once, so its
		/// changes reach OnSubObjectPropChanged.
		/// </summary>
		private void CreateAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( appearanceHolder == null )
			{
				appearanceHolder = new AppearanceHolder();
				appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Assigns only when there is no holder, the holder is empty, or the value is a different
		/// appearance, so reassigning the current instance is skipped. The public setters raise
		/// their notification either way.
		/// </summary>
		private void SetAppearanceHolder( ref AppearanceHolder appearanceHolder, AppearanceBase value )
		{
			if ( appearanceHolder == null || !appearanceHolder.HasAppearance || value != appearanceHolder.Appearance )
			{
				if ( appearanceHolder == null )
					this.CreateAppearanceHolder( ref appearanceHolder );

				appearanceHolder.Appearance = value;
			}
		}

		/// <summary>
		/// Before the event the day view gets a solid border. After it, column scrolling and the
		/// scrollbar are turned off and MinimumVisibleTimeSlots is set to 0.
		/// </summary>
		private void InitializePrintSettings( UltraDayView control, bool beforeInitializeEvent )
		{
			if ( beforeInitializeEvent )
			{
				control.BorderStyle = UIElementBorderStyle.Solid;
			}
			else
			{
				control.ColumnScrolling = DayViewColumnScrolling.None;
				control.ScrollbarVisible = false;
				control.MinimumVisibleTimeSlots = 0;
			}
		}

		private void InitializePrintSettings( UltraWeekView control, bool beforeInitializeEvent )
		{
			if ( beforeInitializeEvent )
			{
				control.BorderStyle = UIElementBorderStyle.Solid;
			}
			else
			{
				control.ScrollbarVisible = false;
				control.OwnerNavigationStyle = OwnerNavigationStyle.None;

				// Outside the Weekly style the week view shows owners merged, one owner in view.
				if ( this.printStyle != SchedulePrintStyle.Weekly )
				{
					control.OwnerDisplayStyle = OwnerDisplayStyle.Merged;
					control.MaximumOwnersInView = 1;
				}
			}

		}

		private void InitializePrintSettings( UltraMonthViewSingle control, bool beforeInitializeEvent )
		{
			if ( beforeInitializeEvent )
			{
				control.BorderStyle = UIElementBorderStyle.Solid;
			}
			else
			{
				control.ScrollbarVisible = false;
				control.OwnerNavigationStyle = OwnerNavigationStyle.None;
				// The weekend style comes from CompressWeekendsResolved, which reads
				// TemplateMonthViewSingle's weekend style. Any WeekendDisplayStyle a handler set
				// is overwritten here.
				control.WeekendDisplayStyle = this.CompressWeekendsResolved ? WeekendDisplayStyleEnum.Compressed : WeekendDisplayStyleEnum.Full;

				// Weekly shows a single week, and Monthly leaves owners and weeks as configured.
				// Every other style reaches the default branch, which merges owners into one; a
				// default label placed before a case label is legal C#.
				switch ( this.printStyle )
				{
					case SchedulePrintStyle.Weekly:
						control.VisibleWeeks = 1;
						break;

					default:
						control.OwnerDisplayStyle = OwnerDisplayStyle.Merged;
						control.MaximumOwnersInView = 1;
						break;

					case SchedulePrintStyle.Monthly:
						break;
				}
			}

		}

		/// <summary>
		/// Before the event, month headers lose their border. The date header variant also gets a
		/// compact, transparent two-month strip in 6 point Tahoma with no trailing days.
		/// </summary>
		private void InitializePrintSettings( UltraMonthViewMulti control, bool beforeInitializeEvent )
		{
			bool isDateHeaderMonthViewMulti = this.PrintManager.IsDateHeaderMonthViewMulti( control );

			if ( beforeInitializeEvent )
			{
				// Initialize the border style.
				// 
				control.BorderStyleMonthHeader = UIElementBorderStyle.None;

				// Settings specific to date header.
				// 
				if ( isDateHeaderMonthViewMulti )
				{
					control.BorderStyle = UIElementBorderStyle.None;
					control.MonthDimensions = new Size( 2, 1 );
					control.AllowWeekSelection = false;
					control.Appearance.FontData.Name = "Tahoma";
					control.Appearance.FontData.SizeInPoints = 6;
					control.BorderStyle = UIElementBorderStyle.None;
					control.BorderStyleMonthHeader = UIElementBorderStyle.None;
					control.MinimumDaySize = new Size( 18, 0 );
					control.MonthHeaderPadding = Size.Empty;
					control.MonthPadding = new Size( 5, 0 );
					control.SupportThemes = false;
					control.TrailingDaysVisible = false;
					control.BackColor = Color.Transparent;
					control.Appearance.BackColorAlpha = Alpha.Transparent;
				}
			}

			// Runs in both phases. The final call follows the template copy and handler, so scroll
			// buttons end up hidden.
			control.ScrollButtonsVisible = false;
		}

		/// <summary>
		/// Copies the template's scalar settings and appends cloned copies of its Appearances
		/// collection. For individual appearances only the properties the template set are merged,
		/// so the destination keeps whatever else it already had.
		/// </summary>
		private static void CopyProperties( UltraDayView source, UltraDayView destination )
		{
			destination.AdditionalTimeZoneLabel = source.AdditionalTimeZoneLabel;
			destination.AdditionalTimeZoneUtcOffset = source.AdditionalTimeZoneUtcOffset;
			destination.AdditionalTimeZoneVisible = source.AdditionalTimeZoneVisible;
			destination.AppointmentShadowVisible = source.AppointmentShadowVisible;
			destination.BorderStyle = source.BorderStyle;
			destination.CurrentTimeIndicatorVisible = source.CurrentTimeIndicatorVisible;
			destination.CurrentTimeZoneLabel = source.CurrentTimeZoneLabel;
			destination.DayTextFormat = source.DayTextFormat;
			destination.GroupingStyle = source.GroupingStyle;
			destination.HideTimeSlotDescriptorArea = source.HideTimeSlotDescriptorArea;
			destination.IdleTimeBarColor = source.IdleTimeBarColor;
			destination.PreferredInViewColumnCount = source.PreferredInViewColumnCount;
			destination.PreferredInViewGroupCount = source.PreferredInViewGroupCount;
			destination.ShowEditorButtons = source.ShowEditorButtons;
			destination.ShowOwnerHeader = source.ShowOwnerHeader;
			destination.TimeSlotDescriptorLabelStyle = source.TimeSlotDescriptorLabelStyle;
			destination.TimeSlotInterval = source.TimeSlotInterval;

			// Copy the overridden appointment editors so that editors set on the 
			// template control are used by the print control.
			// 
			destination.AppointmentEditorControl = source.AppointmentEditorControl;
			destination.AppointmentEditor = source.AppointmentEditor;
			destination.MinimumColumnWidth = source.MinimumColumnWidth;

			// Copy the appearances.
			// 
			if ( source.Appearances.Count > 0 )
				destination.Appearances.CloneAndAppendContents( source.Appearances );

			// Since each resolution property has only one accessor instance .. namely the 
			// AllDayEventAreaAppearance property .. we don't want all the accessors automatically
			// created because that will reset the printing settings depending the order
			// in which resolution is done.
			// 
			// ------------------------------------------------------------------------------
			if ( source.HasAllDayEventAreaAppearance )
				MergeAppearance( source.AllDayEventAreaAppearance, destination.AllDayEventAreaAppearance );

			if ( source.HasAppearance )
				MergeAppearance( source.Appearance, destination.Appearance );

			if ( source.HasNonWorkingHourTimeSlotAppearance )
				MergeAppearance( source.NonWorkingHourTimeSlotAppearance, destination.NonWorkingHourTimeSlotAppearance );

			if ( source.HasTimeSlotDescriptorAppearance )
				MergeAppearance( source.TimeSlotDescriptorAppearance, destination.TimeSlotDescriptorAppearance );

			if ( source.HasWorkingHourTimeSlotAppearance )
				MergeAppearance( source.WorkingHourTimeSlotAppearance, destination.WorkingHourTimeSlotAppearance );
			// ------------------------------------------------------------------------------
		}

		/// <summary>
		/// Same pattern for the week view: the set appearance properties are merged, the collection
		/// is cloned, and editors, borders, display styles and owner settings are copied.
		/// </summary>
		private static void CopyProperties( UltraWeekView source, UltraWeekView destination )
		{
			destination.ActivityDisplayStyle = source.ActivityDisplayStyle;

			if ( source.HasAppearance )
				MergeAppearance( source.Appearance, destination.Appearance );

			if ( source.Appearances.Count > 0 )
				destination.Appearances.CloneAndAppendContents( source.Appearances );

			destination.AppointmentEditor = source.AppointmentEditor;
			destination.AppointmentEditorControl = source.AppointmentEditorControl;
			destination.AppointmentEndTimeVisible = source.AppointmentEndTimeVisible;
			destination.BorderStyle = source.BorderStyle;
			destination.BorderStyleDay = source.BorderStyleDay;
			destination.BorderStyleDayHeader = source.BorderStyleDayHeader;
			destination.DayDisplayStyle = source.DayDisplayStyle;
			destination.NoteEditor = source.NoteEditor;
			destination.NoteEditorControl = source.NoteEditorControl;
			destination.ShowEditorButtons = source.ShowEditorButtons;
			destination.TimeDisplayStyle = source.TimeDisplayStyle;
			destination.MaximumOwnersInView = source.MaximumOwnersInView;
			destination.OwnerDisplayStyle = source.OwnerDisplayStyle;
			destination.ShowOwnerHeader = source.ShowOwnerHeader;
		}

		/// <summary>
		/// Also copies WeekendDisplayStyle, but InitializePrintSettings replaces it after the event
		/// with the value from CompressWeekendsResolved.
		/// </summary>
		private static void CopyProperties( UltraMonthViewSingle source, UltraMonthViewSingle destination )
		{
			if ( source.HasAppearance )
				MergeAppearance( source.Appearance, destination.Appearance );

			if ( source.Appearances.Count > 0 )
				destination.Appearances.CloneAndAppendContents( source.Appearances );

			destination.ActivityDisplayStyle = source.ActivityDisplayStyle;
			destination.AppointmentEditor = source.AppointmentEditor;
			destination.AppointmentEditorControl = source.AppointmentEditorControl;
			destination.AppointmentEndTimeVisible = source.AppointmentEndTimeVisible;
			destination.BorderStyle = source.BorderStyle;
			destination.BorderStyleDay = source.BorderStyleDay;
			destination.BorderStyleDayOfWeekHeader = source.BorderStyleDayOfWeekHeader;
			destination.BorderStyleWeekNumber = source.BorderStyleWeekNumber;
			destination.DayDisplayStyle = source.DayDisplayStyle;
			destination.DayOfWeekHeaderDisplayStyle = source.DayOfWeekHeaderDisplayStyle;
			destination.NoteEditor = source.NoteEditor;
			destination.NoteEditorControl = source.NoteEditorControl;
			destination.ShowEditorButtons = source.ShowEditorButtons;
			destination.TimeDisplayStyle = source.TimeDisplayStyle;
			destination.WeekendDisplayStyle = source.WeekendDisplayStyle;
			destination.WeekNumbersVisible = source.WeekNumbersVisible;
			destination.YearDisplayStyle = source.YearDisplayStyle;
			destination.MaximumOwnersInView = source.MaximumOwnersInView;
			destination.OwnerDisplayStyle = source.OwnerDisplayStyle;
			destination.ShowOwnerHeader = source.ShowOwnerHeader;
		}

		/// <summary>
		/// For the date header view this overwrites the compact settings from the early phase,
		/// including MinimumDaySize, MonthPadding and TrailingDaysVisible, with the template's
		/// values.
		/// </summary>
		private static void CopyProperties( UltraMonthViewMulti source, UltraMonthViewMulti destination )
		{
			if ( source.HasAppearance )
				MergeAppearance( source.Appearance, destination.Appearance );

			if ( source.Appearances.Count > 0 )
				destination.Appearances.CloneAndAppendContents( source.Appearances );

			destination.BorderStyle = source.BorderStyle;
			destination.BorderStyleCalendar = source.BorderStyleCalendar;
			destination.BorderStyleDay = source.BorderStyleDay;
			destination.BorderStyleMonthHeader = source.BorderStyleMonthHeader;
			destination.ButtonStyle = source.ButtonStyle;
			destination.CalendarAlign = source.CalendarAlign;
			destination.DayDisplayStyle = source.DayDisplayStyle;
			destination.DayOfWeekCaptionStyle = source.DayOfWeekCaptionStyle;
			destination.DayOfWeekDisplayStyle = source.DayOfWeekDisplayStyle;
			destination.MinimumDaySize = source.MinimumDaySize;
			destination.MonthHeaderCaptionStyle = source.MonthHeaderCaptionStyle;
			destination.MonthHeaderPadding = source.MonthHeaderPadding;
			destination.MonthHeadersVisible = source.MonthHeadersVisible;
			destination.MonthOrientation = source.MonthOrientation;
			destination.MonthPadding = source.MonthPadding;
			destination.OverrideFontSettings = source.OverrideFontSettings;
			destination.PlaceHoldersVisible = source.PlaceHoldersVisible;
			destination.TrailingDaysVisible = source.TrailingDaysVisible;
			destination.UseAlternateMonthAppearances = source.UseAlternateMonthAppearances;
			destination.WeekNumbersVisible = source.WeekNumbersVisible;
		}

		/// <summary>
		/// Accepts 00:00 through 23:59 inclusive. A negative span or a full day of 24:00 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static void ValidateTime( TimeSpan timeSpan )
		{
			TimeSpan minTimeSpan = UltraSchedulePrintDocument.MinTimeAllowed;
			TimeSpan maxTimeSpan = UltraSchedulePrintDocument.MaxTimeAllowed;

			if ( timeSpan < minTimeSpan || timeSpan > maxTimeSpan )
				throw new ArgumentOutOfRangeException( "value", timeSpan, string.Format( "The time must be between '{0}' and '{1}'", minTimeSpan, maxTimeSpan ) );
		}

		/// <summary>
		/// Returns early when the source has nothing set, so no destination property is touched.
		/// Otherwise every value of AppearancePropFlags from Enum.GetValues is offered to the
		/// helper.
		/// </summary>
		private static void MergeAppearance( AppearanceBase source, AppearanceBase destination )
		{
			// prevents specified properties from being accessed (and created)
			// 
			if ( !source.HavePropertiesBeenSet( AppearanceBase.AllProps ) )
				return;

			Array propValues = System.Enum.GetValues( typeof( AppearancePropFlags ) );

			foreach ( object propFlag in propValues )
			{
				UltraSchedulePrintDocument.MergeAppearanceHelper( source, destination, (AppearancePropFlags)propFlag );
			}
		}

		/// <summary>
		/// Copies one property only when the source set it. Font flags copy into the matching
		/// FontData member. A flag value with no case is ignored.
		/// </summary>
		private static void MergeAppearanceHelper( AppearanceBase source, AppearanceBase target, AppearancePropFlags propId )
		{
			if ( !source.HasPropertyBeenSet( propId ) )
				return;

			switch ( propId )
			{
				case AppearancePropFlags.AlphaLevel:
					target.AlphaLevel = source.AlphaLevel;
					break;

				case AppearancePropFlags.BackColor:
					target.BackColor = source.BackColor;
					break;

				case AppearancePropFlags.BackColorAlpha:
					target.BackColorAlpha = source.BackColorAlpha;
					break;

				case AppearancePropFlags.BackColor2:
					target.BackColor2 = source.BackColor2;
					break;

				case AppearancePropFlags.BackGradientAlignment:
					target.BackGradientAlignment = source.BackGradientAlignment;
					break;

				case AppearancePropFlags.BackGradientStyle:
					target.BackGradientStyle = source.BackGradientStyle;
					break;

				case AppearancePropFlags.BackHatchStyle:
					target.BackHatchStyle = source.BackHatchStyle;
					break;

				case AppearancePropFlags.BackColorDisabled:
					target.BackColorDisabled = source.BackColorDisabled;
					break;

				case AppearancePropFlags.BackColorDisabled2:
					target.BackColorDisabled2 = source.BackColorDisabled2;
					break;

				case AppearancePropFlags.BorderAlpha:
					target.BorderAlpha = source.BorderAlpha;
					break;

				case AppearancePropFlags.BorderColor:
					target.BorderColor = source.BorderColor;
					break;

				case AppearancePropFlags.BorderColor3DBase:
					target.BorderColor3DBase = source.BorderColor3DBase;
					break;

				case AppearancePropFlags.Cursor:
					target.Cursor = source.Cursor;
					break;

				case AppearancePropFlags.FontName:
					target.FontData.Name = source.FontData.Name;
					break;

				case AppearancePropFlags.FontSizeInPoints:
					target.FontData.SizeInPoints = source.FontData.SizeInPoints;
					break;

				case AppearancePropFlags.FontBold:
					target.FontData.Bold = source.FontData.Bold;
					break;

				case AppearancePropFlags.FontItalic:
					target.FontData.Italic = source.FontData.Italic;
					break;

				case AppearancePropFlags.ForegroundAlpha:
					target.ForegroundAlpha = source.ForegroundAlpha;
					break;

				case AppearancePropFlags.FontStrikeout:
					target.FontData.Strikeout = source.FontData.Strikeout;
					break;

				case AppearancePropFlags.FontUnderline:
					target.FontData.Underline = source.FontData.Underline;
					break;

				case AppearancePropFlags.ForeColor:
					target.ForeColor = source.ForeColor;
					break;

				case AppearancePropFlags.ForeColorDisabled:
					target.ForeColorDisabled = source.ForeColorDisabled;
					break;

				case AppearancePropFlags.Image:
					target.Image = source.Image;
					break;

				case AppearancePropFlags.ImageAlpha:
					target.ImageAlpha = source.ImageAlpha;
					break;

				case AppearancePropFlags.ImageBackgroundAlpha:
					target.ImageBackgroundAlpha = source.ImageBackgroundAlpha;
					break;

				case AppearancePropFlags.ImageBackground:
					target.ImageBackground = source.ImageBackground;
					break;

				case AppearancePropFlags.ImageBackgroundOrigin:
					target.ImageBackgroundOrigin = source.ImageBackgroundOrigin;
					break;

				case AppearancePropFlags.ImageBackgroundStyle:
					target.ImageBackgroundStyle = source.ImageBackgroundStyle;
					break;

				case AppearancePropFlags.ImageHAlign:
					target.ImageHAlign = source.ImageHAlign;
					break;

				case AppearancePropFlags.ImageVAlign:
					target.ImageVAlign = source.ImageVAlign;
					break;

				case AppearancePropFlags.TextHAlign:
					target.TextHAlign = source.TextHAlign;
					break;

				case AppearancePropFlags.TextTrimming:
					target.TextTrimming = source.TextTrimming;
					break;

				case AppearancePropFlags.TextVAlign:
					target.TextVAlign = source.TextVAlign;
					break;

				case AppearancePropFlags.ThemedElementAlpha:
					target.ThemedElementAlpha = source.ThemedElementAlpha;
					break;
			}
		}

		#endregion // Common Methods
	}
}
