/*
 * Lays out and paginates schedule printouts by configuring hidden views. BeginPrint turns the
 * document's print range into dates or appointments in a PrintPageInfo. For each page, the
 * committed state is copied into a working copy, the print control and its day, week, month or
 * year views are set up for the print style, and the working copy is advanced; PrintPageEnd
 * commits it back and reports whether pages remain. Calendar details and memo styles measure text
 * with a printer Graphics and carry partial descriptions to the next page. The nested PrintCache
 * lazily creates the controls, Graphics and fonts, released when printing ends.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// Owns all per-job print state: two PrintPageInfo snapshots, settings captured from the hidden
	/// views when they are created, and flags that make the grouping setup run once per job.
	/// BeginPrint must run before any page member, because the page properties read workingPageInfo
	/// and calendarInfo, which BeginPrint assigns. FreeState later clears the cache, both snapshots
	/// and the once-per-job flags.
	/// </summary>
	internal class PrintManager : Infragistics.Shared.DisposableObject
	{
		/// <summary>
		/// Created on first use by PrintCacheInstance and disposed and nulled by FreeState, so each
		/// print job gets fresh hidden controls, measurement Graphics and fonts.
		/// </summary>
		private PrintManager.PrintCache printCache = null;
		/// <summary>
		/// Height cap applied to the day view when it is drawn; int.MaxValue means uncapped.
		/// InitializeDayViewTimeSlots recomputes it for each laid-out day view page, and
		/// MaximumCalendarSectionHeight derives from it.
		/// </summary>
		private int maxDayViewHeight = 2147483647;
		/// <summary>
		/// Once-per-job guards for InitializeMonthlyGroupingSettings and
		/// InitializeWeeklyGroupingSettings, cleared by FreeState.
		/// </summary>
		private bool wasMonthlySettingsInitialized = false;
		private bool wasWeeklySettingsInitialized = false;
		/// <summary>
		/// Committed page state, meaning what the next page should print. It only moves forward
		/// when PrintPageEnd copies the working state into it.
		/// </summary>
		private PrintPageInfo currentPageInfo = null;
		/// <summary>
		/// Scratch copy that the per-style layout methods read and advance. It is reloaded from
		/// currentPageInfo before each layout, so a reprint starts from the same place.
		/// </summary>
		private PrintPageInfo workingPageInfo = null;
		/// <summary>
		/// True when the tri-fold panel that controls pagination is date based; when false the
		/// tri-fold job prints a single page.
		/// </summary>
		private bool triFoldHasDateSection = false;
		private UltraSchedulePrintDocument printDocument = null;
		/// <summary>
		/// Snapshot taken in BeginPrint; the layout methods switch on this copy, not on the
		/// document's current value.
		/// </summary>
		private SchedulePrintStyle printStyle;
		private UltraCalendarInfo calendarInfo;
		/// <summary>
		/// Time-of-day window for day view pages, resolved from the document in BeginPrint and used
		/// to count and scroll time slots.
		/// </summary>
		private System.TimeSpan startTime;
		private System.TimeSpan endTime;
		/// <summary>
		/// Day view slot interval captured in OnControlCreated; time-slot fitting starts from it
		/// and may move to coarser intervals.
		/// </summary>
		private TimeSlotInterval timeSlotInterval;
		/// <summary>
		/// True only for the tri-fold style. It suppresses the mini-calendar in date headers and
		/// switches the year layout to the narrower month grids.
		/// </summary>
		private bool hasMultipleCalendarSections;
		/// <summary>
		/// Section styles of the three tri-fold panels, read in BeginPrint.
		/// </summary>
		private TriFoldSectionStyle triFoldLeft;
		private TriFoldSectionStyle triFoldCenter;
		private TriFoldSectionStyle triFoldRight;
		/// <summary>
		/// Set by PrintPage and cleared by PrintPageStart; tells PrintPageEnd whether this page's
		/// layout already ran or has to be simulated.
		/// </summary>
		private bool wasPagePrinted = false;
		/// <summary>
		/// Date header settings per print style, created lazily and kept for the manager's
		/// lifetime, since FreeState does not clear them.
		/// </summary>
		private DateHeaderInfo dateHeaderInfoDaily;
		private DateHeaderInfo dateHeaderInfoWeekly;
		private DateHeaderInfo dateHeaderInfoMonthly;
		private DateHeaderInfo dateHeaderInfoYearly;
		private DateHeaderInfo dateHeaderInfoCalendarDetails;
		/// <summary>
		/// Number of weekdays the document shows, computed in BeginPrint; zero makes BeginPrint
		/// report no pages for any date-based style.
		/// </summary>
		private int visibleDaysPerWeek;
		/// <summary>
		/// Tri-fold panel whose section has the finest date unit; its layout advances the page
		/// cursor shared by all three panels.
		/// </summary>
		private TriFoldArea limitingTriFoldArea = TriFoldArea.Left;
		/// <summary>
		/// Items laid out for the current calendar details page, replaced on every
		/// InitializeCalendarDetailsPage call.
		/// </summary>
		private CalendarDetailItem[] currentPageCalendarDetails = null;
		/// <summary>
		/// Day view grouping and sizing values captured from the hidden day view when it is
		/// created; the grouping setup reads them and may overwrite them.
		/// </summary>
		private DayViewGroupingStyle dayViewGroupingStyle;
		private int dayViewPreferredColumnCount;
		private int dayViewPreferredGroupCount;
		private int dayViewPreferredMinColWidth;
		/// <summary>
		/// Dates and owners shown per daily page, computed once per job by
		/// InitializeDailyGroupingSettings.
		/// </summary>
		private int dailyDatesPerPage = 0;
		private int dailyOwnersPerPage = 0;
		/// <summary>
		/// Once-per-job guard for the daily grouping setup, cleared by FreeState.
		/// </summary>
		private bool wasDailyGroupSettingsInitialized = false;
		/// <summary>
		/// Memo items laid out for the current memo page.
		/// </summary>
		private MemoItem[] currentPageMemoItems = null;
		/// <summary>
		/// Owner display settings captured from the month and week views when created, or forced by
		/// the grouping setup; Merged puts every owner on one page.
		/// </summary>
		private OwnerDisplayStyle monthlyOwnerDisplayStyle;
		private int monthlyMaxOwnersPerPage;
		private OwnerDisplayStyle weeklyOwnerDisplayStyle;
		private int weeklyMaxOwnersPerPage;

		/// <summary>
		/// Only stores the document. The cache, the controls and the page state are created later,
		/// by BeginPrint and by first property access.
		/// </summary>
		internal PrintManager( UltraSchedulePrintDocument printDocument )
		{
			this.printDocument = printDocument;
		}

		#region Preview Controls

		/// <summary>
		/// PrintCacheInstance creates the cache on first access, and the cache creates the control
		/// on first access, so reading this property builds the hidden control. VerifyNotDisposed
		/// throws once the manager is disposed.
		/// </summary>
		internal UltraSchedulePrintControl PrintControl
		{
			get
			{
				this.VerifyNotDisposed();
				if ( this.PrintCacheInstance != null )
					return this.printCache.PrintControl;
				return null;
			}
		}

		/// <summary>
		/// Each view below is created the same lazy way; a new view is added to the print control
		/// and its settings are captured by OnControlCreated.
		/// </summary>
		internal UltraDayView DayView
		{
			get
			{
				this.VerifyNotDisposed();
				if ( this.PrintCacheInstance != null )
					return this.printCache.DayView;
				return null;
			}
		}

		internal UltraWeekView WeekView
		{
			get
			{
				this.VerifyNotDisposed();
				if ( this.PrintCacheInstance != null )
					return this.printCache.WeekView;
				return null;
			}
		}

		internal UltraMonthViewSingle MonthViewSingle
		{
			get
			{
				this.VerifyNotDisposed();
				if ( this.PrintCacheInstance != null )
					return this.printCache.MonthViewSingle;
				return null;
			}
		}

		internal UltraMonthViewMulti MonthViewMulti
		{
			get
			{
				this.VerifyNotDisposed();
				if ( this.PrintCacheInstance != null )
					return this.printCache.MonthViewMulti;
				return null;
			}
		}

		internal UltraMonthViewMulti MonthViewMultiDateHeader
		{
			get
			{
				this.VerifyNotDisposed();
				if ( this.PrintCacheInstance != null )
					return this.printCache.MonthViewMultiDateHeader;
				return null;
			}
		}

		/// <summary>
		/// Fonts resolved by the cache from the document's appearances; each one falls back to the
		/// base font when its appearance sets no font data.
		/// </summary>
		internal System.Drawing.Font DateCaptionFont
		{
			get
			{
				this.VerifyNotDisposed();
				if ( this.PrintCacheInstance != null )
					return this.printCache.DateCaptionFont;
				return null;
			}
		}

		internal System.Drawing.Font DayCaptionFont
		{
			get
			{
				this.VerifyNotDisposed();
				if ( this.PrintCacheInstance != null )
					return this.printCache.DayCaptionFont;
				return null;
			}
		}

		internal System.Drawing.Font NoteFont
		{
			get
			{
				this.VerifyNotDisposed();
				if ( this.PrintCacheInstance != null )
					return this.printCache.NoteFont;
				return null;
			}
		}

		#endregion //Preview Controls

		/// <summary>
		/// Creates the cache on first access after construction, or after FreeState released the
		/// previous one.
		/// </summary>
		internal PrintManager.PrintCache PrintCacheInstance
		{
			get
			{
				this.VerifyNotDisposed();
				if ( this.printCache == null )
				{
					this.printCache = new PrintManager.PrintCache( this );
				}

				return this.printCache;
			}
		}

		#region Design-Time Items

		internal UltraSchedulePrintDocument PrintDocument
		{
			get
			{
				return this.printDocument;
			}
		}

		#endregion //Design-Time Items

		#region Print Properties

		/// <summary>
		/// Created with a back reference to this manager; the same instance serves every page of
		/// every job.
		/// </summary>
		internal DateHeaderInfo DateHeaderInfoDaily
		{
			get
			{
				if ( this.dateHeaderInfoDaily == null )
				{
					this.dateHeaderInfoDaily = new DateHeaderInfo( this, DateHeaderSection.Daily );
				}

				return this.dateHeaderInfoDaily;
			}
		}

		internal DateHeaderInfo DateHeaderInfoWeekly
		{
			get
			{
				if ( this.dateHeaderInfoWeekly == null )
				{
					this.dateHeaderInfoWeekly = new DateHeaderInfo( this, DateHeaderSection.Weekly );
				}

				return this.dateHeaderInfoWeekly;
			}
		}

		internal DateHeaderInfo DateHeaderInfoMonthly
		{
			get
			{
				if ( this.dateHeaderInfoMonthly == null )
				{
					this.dateHeaderInfoMonthly = new DateHeaderInfo( this, DateHeaderSection.Monthly );
				}

				return this.dateHeaderInfoMonthly;
			}
		}

		internal DateHeaderInfo DateHeaderInfoYearly
		{
			get
			{
				if ( this.dateHeaderInfoYearly == null )
				{
					this.dateHeaderInfoYearly = new DateHeaderInfo( this, DateHeaderSection.Yearly );
				}

				return this.dateHeaderInfoYearly;
			}
		}

		internal DateHeaderInfo DateHeaderInfoCalendarDetails
		{
			get
			{
				if ( this.dateHeaderInfoCalendarDetails == null )
				{
					this.dateHeaderInfoCalendarDetails = new DateHeaderInfo( this, DateHeaderSection.CalendarDetails );
				}

				return this.dateHeaderInfoCalendarDetails;
			}
		}

		/// <summary>
		/// These page members read workingPageInfo, so they are valid only between BeginPrint and
		/// EndPrint; once FreeState sets it to null, reading them throws NullReferenceException.
		/// </summary>
		internal int PageInProgress
		{
			get
			{
				return this.workingPageInfo.PageInProgress;
			}
		}

		/// <summary>
		/// Physical pages per logical page as chosen by GetPageCountPerLogicalPage; daily and
		/// weekly use 1 or 2, and monthly can use more.
		/// </summary>
		internal int PagesInLogicalPage
		{
			get
			{
				return this.workingPageInfo.PagesPerLogicalPage;
			}
		}

		internal System.DateTime PageStartDate
		{
			get
			{
				return this.workingPageInfo.CurrentPageStartDate;
			}
		}

		internal System.DateTime PageEndDate
		{
			get
			{
				return this.workingPageInfo.CurrentPageEndDate;
			}
		}

		/// <summary>
		/// Set by InitializeCalendarDetailsPage; null before the first calendar details page of the
		/// manager.
		/// </summary>
		internal CalendarDetailItem[] CurrentCalendarDetails
		{
			get
			{
				return this.currentPageCalendarDetails;
			}
		}

		internal int FirstOwnerInPage
		{
			get
			{
				return this.workingPageInfo.CurrentPageFirstOwnerIndex;
			}
		}

		internal int LastOwnerInPage
		{
			get
			{
				return this.workingPageInfo.CurrentPageLastOwnerIndex;
			}
		}

		/// <summary>
		/// Set by InitializeMemoPage; null before the first memo page of the manager.
		/// </summary>
		internal MemoItem[] CurrentMemoItems
		{
			get
			{
				return this.currentPageMemoItems;
			}
		}

		/// <summary>
		/// Example: with 5 visible owners, first 0 and last 4 gives true. With no visible owners
		/// the page's last index is -1 and so is Count - 1, so the result is also true.
		/// </summary>
		internal bool AreAllOwnersIncludedInPage
		{
			get
			{
				return ( this.FirstOwnerInPage == 0 && this.LastOwnerInPage == this.calendarInfo.VisibleOwners.Count - 1 );
			}
		}

		/// <summary>
		/// Copies the inclusive index range of visible owners on this page. First 2 and last 4
		/// returns 3 owners, those at visible indexes 2, 3 and 4; first 0 and last -1 yields an
		/// empty array.
		/// </summary>
		internal Owner[] OwnersInPage
		{
			get
			{
				int firstOwnerIndex = this.FirstOwnerInPage;
				int lastOwnerIndex = this.LastOwnerInPage;
				int ownerCount = ( lastOwnerIndex - firstOwnerIndex ) + 1;
				Owner[] owners = new Owner[ ownerCount ];

				VisibleOwnersCollection visOwners = this.calendarInfo.VisibleOwners;
				for ( int i = firstOwnerIndex; i <= lastOwnerIndex; i++ )
				{
					owners[ i - firstOwnerIndex ] = visOwners[ i ];
				}

				return owners;
			}
		}

		/// <summary>
		/// Same owner range as OwnersInPage, as keys, which is the form the mini-calendars take for
		/// FilteredByOwnerKeys.
		/// </summary>
		internal string[] OwnerKeysInPage
		{
			get
			{
				int firstOwnerIndex = this.FirstOwnerInPage;
				int lastOwnerIndex = this.LastOwnerInPage;
				int ownerCount = ( lastOwnerIndex - firstOwnerIndex ) + 1;
				string[] ownerKeys = new string[ ownerCount ];

				VisibleOwnersCollection visOwners = this.calendarInfo.VisibleOwners;
				for ( int i = firstOwnerIndex; i <= lastOwnerIndex; i++ )
				{
					ownerKeys[ i - firstOwnerIndex ] = visOwners[ i ].Key;
				}

				return ownerKeys;
			}
		}

		/// <summary>
		/// Height the calendar section may take: the day view cap plus, when a date header prints,
		/// the weekly header height for the weekly style or the daily one otherwise, plus 2.
		/// Example: cap 400 and a 30-pixel header give 432. An uncapped day view returns
		/// int.MaxValue before any addition, so the sum cannot overflow.
		/// </summary>
		internal int MaximumCalendarSectionHeight
		{
			get
			{
				if ( this.maxDayViewHeight == int.MaxValue )
					return int.MaxValue;

				int height = this.maxDayViewHeight;
				if ( this.printDocument.IncludeDateHeaderArea )
				{
					if ( this.printStyle == SchedulePrintStyle.Weekly )
					{
						height += this.DateHeaderInfoWeekly.AreaHeight;
					}
					else
					{
						height += this.DateHeaderInfoDaily.AreaHeight;
					}

					height += 2;
				}

				return height;
			}
		}

		#endregion //Print Properties

		#region Action Implementations

		/// <summary>
		/// Starts a job. It snapshots style and calendar, builds the first PrintPageInfo sized for
		/// the style's pages per logical page, fills either DatesToPrint or Appointments from the
		/// print range, and returns whether anything will print. Print ranges other than Selection
		/// and SpecifiedDateRange add nothing, which yields no pages.
		/// </summary>
		internal bool BeginPrint()
		{
			this.printStyle = this.printDocument.PrintStyle;
			this.calendarInfo = this.printDocument.CalendarInfo;

			// Initialize pageInfo
			this.currentPageInfo = new PrintPageInfo( this.GetPageCountPerLogicalPage( this.printStyle ) );
			// Computed before the style switch, because zero visible weekdays stops every
			// date-based style below.
			this.visibleDaysPerWeek = this.GetVisibleDaysPerWeek();

			switch ( this.printStyle )
			{
				case SchedulePrintStyle.Daily:
				case SchedulePrintStyle.Weekly:
				case SchedulePrintStyle.Monthly:
				case SchedulePrintStyle.Yearly:
				case SchedulePrintStyle.TriFold:
				case SchedulePrintStyle.CalendarDetails:
				{
					// Only the tri-fold style has several calendar sections; the panel styles are
					// read only for it.
					this.hasMultipleCalendarSections = ( this.printStyle == SchedulePrintStyle.TriFold );
					if ( this.hasMultipleCalendarSections )
					{
						this.triFoldLeft = this.printDocument.TriFoldStyleLeft;
						this.triFoldCenter = this.printDocument.TriFoldStyleCenter;
						this.triFoldRight = this.printDocument.TriFoldStyleRight;
						// The limiting panel is the one with the finest date unit, picked by rank
						// in GetLimitingTriFoldArea.
						this.limitingTriFoldArea = PrintManager.GetLimitingTriFoldArea( this.triFoldLeft, this.triFoldCenter, this.triFoldRight );

						// Whether that panel is date based decides, in InitializePrintPageTriFold,
						// whether more than one page can print.
						switch (this.limitingTriFoldArea)
						{
							case TriFoldArea.Left:
								this.triFoldHasDateSection = IsDateSection( this.triFoldLeft );
								break;
							case TriFoldArea.Center:
								this.triFoldHasDateSection = IsDateSection( this.triFoldCenter );
								break;
							case TriFoldArea.Right:
								this.triFoldHasDateSection = IsDateSection( this.triFoldRight );
								break;
						}
					}

					// True only for Daily and for a tri-fold whose limiting panel is Daily; for
					// those, dates are filtered to selectable, visible days, while other styles
					// keep every date of the range.
					bool ensureSelectable;
					switch ( this.printStyle )
					{
						case SchedulePrintStyle.Daily:

							ensureSelectable = true;
							break;
						case SchedulePrintStyle.TriFold:
							switch ( this.limitingTriFoldArea )
							{
								case TriFoldArea.Left:
									ensureSelectable = ( this.triFoldLeft == TriFoldSectionStyle.Daily );
									break;
								case TriFoldArea.Center:
									ensureSelectable = ( this.triFoldCenter == TriFoldSectionStyle.Daily );
									break;
								default:
									ensureSelectable = ( this.triFoldRight == TriFoldSectionStyle.Daily );
									break;
							}
							break;
						default:
							ensureSelectable = false;
							break;
					}

					// Collects midnight DateTime values in range order, one per accepted day of
					// each range.
					System.Collections.ArrayList dateList = new System.Collections.ArrayList();

					switch ( this.printDocument.PrintRange )
					{
						case SchedulePrintRange.Selection:
						{
							// Each selected range passes ensureSelectable for both filters, so one
							// flag controls selectability and hidden weekdays together.
							foreach ( Infragistics.Win.UltraWinSchedule.DateRange range in this.calendarInfo.SelectedDateRanges )
							{
								System.DateTime startDate = range.StartDate;
								System.DateTime endDate = range.EndDate;
								AddDaysHelper( this.printDocument, dateList, startDate, endDate, ensureSelectable, ensureSelectable );
							}

							// With no usable selection, only the active day is printed; its
							// selectability is not checked, but daily output still drops it when
							// its weekday is hidden.
							if ( dateList.Count == 0 )
							{
								Day day = this.calendarInfo.ActiveDay;
								if ( day != null )
								{
									AddDaysHelper( this.printDocument, dateList, day.Date, day.Date, false, ensureSelectable );
								}
							}

							break;
						}
						case SchedulePrintRange.SpecifiedDateRange:
						{
							// DateTime.MinValue on either end means the range was not set, and
							// nothing is added.
							if ( this.printDocument.StartDate != System.DateTime.MinValue &&
								this.printDocument.EndDate != System.DateTime.MinValue )
							{
								AddDaysHelper( this.printDocument, dateList, this.printDocument.StartDate, this.printDocument.EndDate, false, ensureSelectable );
							}

							break;
						}
					}

					// Resolved once per job; the day view time slot fitting and scrolling use
					// these.
					this.startTime = this.printDocument.StartTimeResolved;
					this.endTime = this.printDocument.EndTimeResolved;

					this.currentPageInfo.DatesToPrint = (System.DateTime[]) dateList.ToArray( typeof( System.DateTime ) );
					// No pages when no date survived filtering or when every weekday is hidden.
					this.currentPageInfo.HasMorePagesToPrint = dateList.Count > 0 && this.visibleDaysPerWeek > 0;

					// Calendar details can be empty (if no date range has activity) so check.
					if ( this.currentPageInfo.HasMorePagesToPrint &&
						this.printStyle == SchedulePrintStyle.CalendarDetails )
					{
						// DoesDateRangeHaveActivity returns true at the first date with activity,
						// so activity on any one day is enough to print.
						this.currentPageInfo.HasMorePagesToPrint = DoesDateRangeHaveActivity( this.calendarInfo, this.currentPageInfo.DatesToPrint );
					}

					// Pages start with the full owner range, which the per-style layouts narrow to
					// the owners on each page; with no owners the last index is -1.
					int visOwnerCount = this.calendarInfo.VisibleOwners.Count;
					this.currentPageInfo.CurrentPageFirstOwnerIndex = 0;
					this.currentPageInfo.CurrentPageLastOwnerIndex = visOwnerCount - 1;
					break;
				}
				// Memo collects appointments instead of dates, so DatesToPrint stays unset for
				// this style.
				case SchedulePrintStyle.Memo:
				{
					Appointment[] appts = null;

					switch ( this.printDocument.PrintRange )
					{
						case SchedulePrintRange.Selection:
						{
							SelectedAppointmentsCollection selAppts = this.calendarInfo.SelectedAppointments;
							// Selected appointments win; otherwise the active day's appointments
							// are used, or an empty array when there is no active day.
							if ( selAppts.Count > 0 )
							{
								appts = new Appointment[ selAppts.Count ];
								selAppts.CopyTo( appts, 0 );
							}
							else
							{
								if ( this.calendarInfo.ActiveDay == null )
								{
									appts = new Appointment[ 0 ];
								}
								else
								{
									AppointmentsSubsetCollection apptSubset = this.calendarInfo.ActiveDay.Appointments;
									appts = new Appointment[ apptSubset.Count ];
									apptSubset.CopyTo( appts, 0 );
								}
							}

							break;
						}
						case SchedulePrintRange.SpecifiedDateRange:
						{
							if ( this.printDocument.StartDate != System.DateTime.MinValue &&
								this.printDocument.EndDate != System.DateTime.MinValue )
							{
								// Appointments in range are copied into an array that
								// InitializeMemoPage walks by AppointmentIndex.
								AppointmentsSubsetCollection apptSubset = this.calendarInfo.GetAppointmentsInRange( this.printDocument.StartDate, this.printDocument.EndDate );
								appts = new Appointment[ apptSubset.Count ];
								apptSubset.CopyTo( appts, 0 );
							}

							break;
						}
					}

					this.currentPageInfo.Appointments = appts;
					// Both a null array, from an unset range, and an empty one yield no pages.
					this.currentPageInfo.HasMorePagesToPrint = appts != null && appts.Length > 0;

					break;
				}
			}

			// The working copy starts equal to the committed state; PrintPage and PrintPageEnd
			// reload it with InitializeFrom before each layout.
			this.workingPageInfo = this.currentPageInfo.Clone() as PrintPageInfo;
			return this.currentPageInfo.HasMorePagesToPrint;
		}

		/// <summary>
		/// Called before each page; PrintPage sets the flag again only if the page is actually
		/// rendered.
		/// </summary>
		internal void PrintPageStart( Infragistics.Win.Printing.PagePrintingEventArgs e )
		{
			this.wasPagePrinted = false;
		}

		/// <summary>
		/// Reloads the working state from the committed one, lays the controls out for real
		/// (calculationOnly false) in the margin bounds and draws them. The advanced state is
		/// committed later by PrintPageEnd.
		/// </summary>
		internal void PrintPage( System.Drawing.Printing.PrintPageEventArgs e )
		{
			this.wasPagePrinted = true;
			this.workingPageInfo.InitializeFrom( this.currentPageInfo );
			this.InitializeForPrintPage( false, e.MarginBounds );
			this.Print( e );
		}

		/// <summary>
		/// Commits or discards a page's progress. A reprint reloads the working copy so the same
		/// page is produced again. Otherwise, if PrintPage did not run, the layout is replayed in
		/// calculation-only mode so the cursor advances as a rendered page would, and then the
		/// working copy becomes the committed state.
		/// </summary>
		internal void PrintPageEnd( Infragistics.Win.Printing.PagePrintedEventArgs e )
		{
			if ( e.ReprintPage )
			{
				this.workingPageInfo.InitializeFrom( this.currentPageInfo );
			}
			else
			{
				if ( !this.wasPagePrinted )
				{
					// Even though the PrintPageEvent-related logic calculates the page body rect
					// without considering margins, that's intentional. In that code, afterwards,
					// it applies the margins to the calculated page body rect. Here, we have to 
					// account for the page body margins to be consistent.
					System.Drawing.Rectangle pageBodyRect = e.PageBodyRect;
					// Margins, border widths and padding are taken off in that order to get the
					// area the page body content occupies.
					Infragistics.Win.Printing.PageSection pageBody = this.printDocument.PageBody;
					if (pageBody.HasMargins)
						pageBodyRect = pageBody.Margins.AdjustRect(pageBodyRect, false);

					// The page body's border and padding can impact the page body rect, 
					// such as when the border style is double (4 pixels with one row of padding).
					UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(pageBody.BorderStyle, pageBody.BorderSides);

					// Example: a rect 600 wide with 2-pixel left and right borders becomes 596
					// wide and starts 2 pixels further right.
					pageBodyRect.X += borderWidths.Left;
					pageBodyRect.Width -= borderWidths.Left + borderWidths.Right;
					pageBodyRect.Y += borderWidths.Top;
					pageBodyRect.Height -= borderWidths.Top + borderWidths.Bottom;

					if (pageBody.HasPadding)
						pageBodyRect = pageBody.Padding.AdjustRect( pageBodyRect, false );;

					// Reloaded before simulating, so the calculation starts from the state
					// PrintPage would have used.
					this.workingPageInfo.InitializeFrom( this.currentPageInfo );
					this.InitializeForPrintPage( true, pageBodyRect );
				}

				// The commit happens in both the rendered and the simulated case.
				this.currentPageInfo.InitializeFrom( this.workingPageInfo );
			}

			// Only ever sets HasMorePages to true; when nothing remains, the event's existing
			// value is left as it is.
			if ( this.currentPageInfo.HasMorePagesToPrint )
			{
				e.HasMorePages = true;
			}
		}

		/// <summary>
		/// Releases the cache and page state so the next BeginPrint starts from fresh controls and
		/// flags.
		/// </summary>
		internal void EndPrint()
		{
			this.FreeState();
		}

		#endregion //Action Implementations

		/// <summary>
		/// Calendar details and memo text is measured against a Graphics created from the printer
		/// settings, created once per cache.
		/// </summary>
		internal System.Drawing.Graphics GetMeasurementGraphics()
		{
			this.VerifyNotDisposed();
			return this.PrintCacheInstance.MeasurementGraphics;
		}

		/// <summary>
		/// WasMonthViewMultiDateHeaderCreated is tested first, so the comparison never creates the
		/// header mini-calendar as a side effect.
		/// </summary>
		internal bool IsDateHeaderMonthViewMulti( 	UltraMonthViewMulti control )
		{
			return control != null && 
					this.PrintCacheInstance.WasMonthViewMultiDateHeaderCreated &&
					control == this.PrintCacheInstance.MonthViewMultiDateHeader;
		}

		#region Helpers

		/// <summary>
		/// Appends each day from startDate to endDate, clamped to the calendar's MinDate and
		/// MaxDate. It skips days whose weekday is hidden when ensureDayIsVisible is set and days
		/// the calendar reports as unselectable when ensureSelectable is set. Example: Monday to
		/// Sunday with weekends hidden and ensureDayIsVisible true adds Monday to Friday.
		/// </summary>
		private static void AddDaysHelper( UltraSchedulePrintDocument printDocument, System.Collections.ArrayList list, System.DateTime startDate, System.DateTime endDate, bool ensureSelectable, bool ensureDayIsVisible )
		{
			UltraCalendarInfo calInfo = printDocument.CalendarInfo;
			System.DateTime minDate = calInfo.MinDate;
			System.DateTime maxDate = calInfo.MaxDate;

			// Starting from midnight of startDate means a time of day on endDate still includes
			// that day, since midnight is not later than it.
			System.DateTime date = startDate.Date;
			if ( date < minDate )
				date = minDate.Date;

			if ( endDate > maxDate )
				endDate = maxDate.Date;

			// The hidden-day table is indexed by the DayOfWeek number, 0 for Sunday through 6 for
			// Saturday.
			bool[] hiddenDays = new bool[ 7 ];
			bool hasHidden = false;
			for ( int d = 0; d < 7; d++ )
			{
				bool isDayHidden = !printDocument.IsDayOfWeekVisible( (System.DayOfWeek) d );
				hiddenDays[ d ] = isDayHidden;
				if ( isDayHidden )
					hasHidden = true;
			}

			while ( date <= endDate )
			{
				// hasHidden skips the table lookup when all seven days show.
				bool skipDate = ensureDayIsVisible && hasHidden && hiddenDays[ (int) date.DayOfWeek ];
				if ( ensureSelectable && !calInfo.IsDateSelectable( date ) )
				{
					skipDate = true;
				}

				if ( !skipDate )
				{
					list.Add( date );
				}

				date = date.AddDays( 1 );
			}
		}

		/// <summary>
		/// Disposes the cache with its views, print control, measurement Graphics and fonts, drops
		/// both page snapshots and clears the once-per-job grouping flags. Date header infos and
		/// the values captured from views stay; the captured values are taken again when the next
		/// job's cache creates new views.
		/// </summary>
		private void FreeState()
		{
			if ( this.printCache != null )
			{
				this.printCache.Dispose();

				this.printCache = null;
			}

			this.workingPageInfo = null;
			this.currentPageInfo = null;
			this.wasDailyGroupSettingsInitialized = false;
			this.wasWeeklySettingsInitialized = false;
			this.wasMonthlySettingsInitialized = false;
		}

		/// <summary>
		/// Copies the range and display flags into the header. When the header includes a
		/// mini-calendar, it starts at the first primary month of the range and is filtered to the
		/// page's owners, where null means all owners.
		/// </summary>
		private void InitializeDateHeader( DateHeaderInfo headerInfo, System.DateTime startDate, System.DateTime endDate, bool includeMonthViewMulti, bool displayMonthViewMulti, bool displayDateCaption )
		{
			headerInfo.StartDate = startDate;
			headerInfo.EndDate = endDate;
			headerInfo.IncludeMonthViewMulti = includeMonthViewMulti;
			headerInfo.DisplayDateCaptions = displayDateCaption;
			headerInfo.DisplayMonthViewMulti = displayMonthViewMulti;

			if ( includeMonthViewMulti )
			{
				UltraCalendarInfo calInfo = this.MonthViewMultiDateHeader.CalendarInfo;
				System.DateTime[] primaryMonths = DateHeaderFormatManager.GetPrimaryMonths( startDate, endDate );
				this.MonthViewMultiDateHeader.FirstMonth = calInfo.GetMonth( primaryMonths[ 0 ] );

				if ( this.AreAllOwnersIncludedInPage )
				{
					this.MonthViewMultiDateHeader.FilteredByOwnerKeys = null;
				}
				else
				{
					this.MonthViewMultiDateHeader.FilteredByOwnerKeys = this.OwnerKeysInPage;
				}
			}
		}

		/// <summary>
		/// Sizes the hidden view for a placeholder to that placeholder's rectangle in the laid-out
		/// print control, so its in-view counts and heights are taken at print size. A placeholder
		/// absent from the layout gives Size.Empty.
		/// </summary>
		private void VerifyControlSize( SchedulePlaceHolderType section )
		{
			System.Drawing.Size size = this.GetPlaceHolderSize( section );
			System.Windows.Forms.Control control = null;
			switch ( section )
			{
				case SchedulePlaceHolderType.DayView:
					control = this.DayView;
					break;
				case SchedulePlaceHolderType.WeekView:
					control = this.WeekView;
					break;
				case SchedulePlaceHolderType.MonthViewMulti:
					control = this.MonthViewMulti;
					break;
				case SchedulePlaceHolderType.MonthViewSingle:
					control = this.MonthViewSingle;
					break;
				case SchedulePlaceHolderType.MonthViewMultiDateHeader:
					control = this.MonthViewMultiDateHeader;
					break;
			}

			if ( control != null )
				control.Size = size;
		}

		/// <summary>
		/// Marks the print control's elements for re-layout so changed view settings show up in
		/// placeholder sizes; returns early rather than create the print control just to dirty it.
		/// </summary>
		private void DirtyPrintControlElements()
		{
			if ( !this.PrintCacheInstance.WasPrintControlCreated )
				return;

			UIElement element = ( (IUltraControlElement) this.PrintControl ).MainUIElement;
			if ( element != null )
			{
				element.DirtyChildElements( false );
			}
		}




				#region DailyPageHelpers

		/// <summary>
		/// Picks a per-page count that spreads items more evenly. If the capacity divides the
		/// total, it is kept; otherwise the total is divided by the number of pages the capacity
		/// needs and rounded. Example: 10 items at 4 per page need 3 pages, and 10 / 3 rounds to 3.
		/// A total of 0 returns the capacity; a capacity of 0 throws DivideByZeroException.
		/// </summary>
		private static int EnsureIntervalIsEvenlyDistributed( int totalItems, int potentialItemsPerPage )
		{
			if ( ( totalItems % potentialItemsPerPage ) == 0 )
				return potentialItemsPerPage;

			int numPages = totalItems / potentialItemsPerPage;
			numPages++;

			return (int) System.Math.Round( (float) totalItems / (float) numPages );
		}

		#endregion //DailyPageHelpers



		/// <summary>
		/// Forces the print control to lay out its elements before searching, so the size returned
		/// matches the current control size and settings.
		/// </summary>
		private System.Drawing.Size GetPlaceHolderSize( SchedulePlaceHolderType section )
		{
			UIElement controlElement = ( (IUltraControlElement) this.PrintControl ).MainUIElement;
			if ( controlElement != null )
			{
				controlElement.VerifyChildElements(true);

				UIElement element = PrintManager.GetPlaceHolderElement( controlElement, section );

				if ( element != null )
					return element.Rect.Size;
			}

			return System.Drawing.Size.Empty;
		}

		/// <summary>
		/// Depth-first search for the first placeholder of the given type; the search does not
		/// enter placeholder elements themselves.
		/// </summary>
		private static UIElement GetPlaceHolderElement( UIElement element, SchedulePlaceHolderType style )
		{
			if ( element.HasChildElements )
			{
				UIElementsCollection.UIElementEnumerator enumerator = element.ChildElements.GetEnumerator();
				while ( enumerator.MoveNext() )
				{
					UIElement childElem = enumerator.Current;
					if ( childElem is ScheduleControlPlaceHolderUIElement )
					{
						if ( ( (ScheduleControlPlaceHolderUIElement) childElem ).PlaceHolderType != style )
							continue;

						return childElem;
					}
					else if ( childElem.HasChildElements )
					{
						UIElement newChildElem = GetPlaceHolderElement( childElem, style );
						if ( newChildElem != null )
						{
							return newChildElem;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Physical pages per logical page. Daily splits into 2 only when more than one page per
		/// day is allowed and a notes area is included. Weekly splits into 2 when allowed and more
		/// than 3 days show, so 5 visible days with a limit of 2 gives 2. Monthly takes the smaller
		/// of its limit and the visible day count, except that 2 visible days with compressed
		/// weekends give 1. Other styles, tri-fold included, use 1.
		/// </summary>
		private int GetPageCountPerLogicalPage( SchedulePrintStyle printStyle )
		{
			UltraSchedulePrintDocument document = this.printDocument;

			switch ( printStyle )
			{
				case SchedulePrintStyle.Daily:
				{
					bool hasNotes = document.IncludeBlankNotesArea || document.IncludeCalendarInfoNotesArea || document.IncludeLinedNotesArea;
					return ( document.MaximumPagesPerDay > 1 && hasNotes ) ? 2 : 1;
				}
				case SchedulePrintStyle.Weekly:
				{
					int visibleDayCount = this.GetVisibleDaysPerWeek();
					bool splitWeek = ( document.MaximumPagesPerWeek > 1 ) && ( visibleDayCount > 3 );
					return splitWeek ? 2 : 1;
				}
				case SchedulePrintStyle.Monthly:
				{
					int visibleDayCount = this.GetVisibleDaysPerWeek();
					if ( visibleDayCount == 2 && document.CompressWeekendsResolved )
					{
						return 1;
					}
					return System.Math.Min( document.MaximumPagesPerMonth, visibleDayCount );
				}
				case SchedulePrintStyle.Yearly:
				case SchedulePrintStyle.CalendarDetails:
				case SchedulePrintStyle.Memo:
					return 1;
				default:
					return 1;
			}
		}

		/// <summary>
		/// Counts the document's visible weekdays, from 0 to 7.
		/// </summary>
		internal int GetVisibleDaysPerWeek()
		{
			int count = 0;

			for ( int i = 0; i < 7; i++ )
			{
				if ( this.printDocument.IsDayOfWeekVisible( (System.DayOfWeek) i ) )
				{
					count++;
				}
			}

			return count;
		}

		#region EventHandlers

		/// <summary>
		/// Called once per created control. The print control gets the base font, a white
		/// background and the document's draw and creation filters. Each schedule view is first
		/// handed to the document, then its grouping, column, owner and interval settings are
		/// copied into fields that the layout methods use as defaults.
		/// </summary>
		private void OnControlCreated( UltraControlBase control )
		{
			control.BeginUpdate();

			if ( control is UltraSchedulePrintControl )
			{
				control.Font = this.printCache.BaseFont;
				control.BackColor = System.Drawing.Color.White;
				control.DrawFilter = this.printDocument.DrawFilter;
				control.CreationFilter = this.printDocument.CreationFilter;
			}
			else if ( control is UltraScheduleControlBase )
			{
				this.printDocument.OnScheduleControlCreated( control as UltraScheduleControlBase );

				if ( control is UltraDayView )
				{
					UltraDayView view = control as UltraDayView;
					this.timeSlotInterval = view.TimeSlotInterval;

					this.dayViewGroupingStyle = view.GroupingStyle;
					this.dayViewPreferredColumnCount = view.PreferredInViewColumnCount;
					this.dayViewPreferredGroupCount = view.PreferredInViewGroupCount;
					this.dayViewPreferredMinColWidth = view.MinimumColumnWidth;
				}
				else if ( control is UltraMonthViewSingle )
				{
					UltraMonthViewSingle view = control as UltraMonthViewSingle;
					this.monthlyOwnerDisplayStyle = view.OwnerDisplayStyle;
					this.monthlyMaxOwnersPerPage = view.MaximumOwnersInView;
				}
				else if ( control is UltraWeekView )
				{
					UltraWeekView view = control as UltraWeekView;
					this.weeklyOwnerDisplayStyle = view.OwnerDisplayStyle;
					this.weeklyMaxOwnersPerPage = view.MaximumOwnersInView;
				}
			}
		}

		#endregion //EventHandlers

		#endregion //Helpers






		#region PageHelpers – across print styles

		/// <summary>
		/// Shared entry for rendering and for simulated layout. It does nothing when the working
		/// state has no pages left, sizes the print control to the page body so placeholders get
		/// their print sizes, records the page in progress and dispatches to the style's layout.
		/// Only a real render dirties the elements first; an unrecognised style ends the job.
		/// </summary>
		private void InitializeForPrintPage( bool calculationOnly, System.Drawing.Rectangle pageBodyRect )
		{
			if ( !this.workingPageInfo.HasMorePagesToPrint )
				return;

			// The control is created once, before its first layout.
			if ( !this.PrintControl.Created )
				this.PrintControl.CreateControl();

			this.PrintControl.Font = this.printCache.BaseFont;
			this.PrintControl.Size = pageBodyRect.Size;

			this.workingPageInfo.StorePageInProgress();

			if ( !calculationOnly )
			{
				this.DirtyPrintControlElements();
			}

			switch ( this.printStyle )
			{
				case SchedulePrintStyle.Daily:
				{
					this.InitializePrintPageDaily( calculationOnly, true, true, DefaultableBoolean.Default );
					break;
				}
				case SchedulePrintStyle.Weekly:
				{
					this.InitializePrintPageWeekly( calculationOnly, true, true, this.printDocument.WeeklyLayoutStyle, DefaultableBoolean.Default );
					break;
				}
				case SchedulePrintStyle.Monthly:
				{
					this.InitializePrintPageMonthly( calculationOnly, true, true, this.printDocument.MonthlyLayoutStyle, DefaultableBoolean.Default );
					break;
				}
				case SchedulePrintStyle.Yearly:
				{
					this.InitializePrintPageYearly( calculationOnly, true, true );
					break;
				}
				case SchedulePrintStyle.TriFold:
				{
					this.InitializePrintPageTriFold( calculationOnly );
					break;
				}
				case SchedulePrintStyle.CalendarDetails:
				{
					this.InitializeCalendarDetailsPage( calculationOnly, pageBodyRect.Size );
					break;
				}
				case SchedulePrintStyle.Memo:
				{
					this.InitializeMemoPage( calculationOnly, pageBodyRect.Size );
					break;
				}
				default:
				{
					this.workingPageInfo.HasMorePagesToPrint = false;
					break;
				}
			}
		}

		/// <summary>
		/// Runs once per print job. The flag stays set afterwards, so later pages reuse the dates and
		/// owners per page computed for the first page.
		/// </summary>
		private void InitializeDailyGroupingSettings( PrintPageInfo pageInfo, DefaultableBoolean ownerPerPage )
		{
			if ( this.wasDailyGroupSettingsInitialized )
				return;

			this.wasDailyGroupSettingsInitialized = true;

			// The day view is sized to its placeholder first, so the in-view counts read below are
			// taken at print size.
			this.VerifyControlSize( SchedulePlaceHolderType.DayView );

			UltraDayView dayView = this.DayView;
			int ownerCount = this.calendarInfo.VisibleOwners.Count;

			switch ( ownerPerPage )
			{
				case DefaultableBoolean.Default:
				{
					// Ensure that the visible dates are correct.
					int maxDates = dayView.MaximumVisibleDaysResolved;
					// A resolved maximum of 0 is treated as no limit.
					if ( maxDates == 0 )
						maxDates = int.MaxValue;

					bool hasGrouping = this.dayViewGroupingStyle != DayViewGroupingStyle.NoGrouping;

					// With grouping, the view is given the first dates to print so its in-view
					// group and column counts are based on real dates before they are read.
					if ( hasGrouping )
					{
						int numDates = System.Math.Min( maxDates, pageInfo.DatesToPrint.Length );
						System.DateTime[] dates = new System.DateTime[ numDates ];
						for ( int i = 0; i < numDates; i++ )
						{
							dates[ i ] = pageInfo.DatesToPrint[ i ];
						}

						dayView.InitializeVisibleDays( dates );
					}

					switch ( this.dayViewGroupingStyle )
					{
						case DayViewGroupingStyle.NoGrouping:
						{
							// Without grouping, a page shows as many dates as the preferred column
							// count, at least 1 and no more than the view allows, with every owner
							// merged.
							this.dailyDatesPerPage = System.Math.Min( maxDates, System.Math.Max( 1, this.dayViewPreferredColumnCount ) );
							this.dailyOwnersPerPage = ownerCount;
							break;
						}
						case DayViewGroupingStyle.OwnerWithinDate:
						{
							// Example: 2 groups and 6 columns in view give 2 dates per section and
							// 3 owners per date. When no preferred count is set (0), the count is
							// spread by EnsureIntervalIsEvenlyDistributed; 5 dates at 2 per
							// section give 2. InViewGroupCount must be nonzero for the division.
							int maxDatesPerSection = dayView.InViewGroupCount;
							int maxOwnersPerSection = dayView.InViewColumnCount / dayView.InViewGroupCount;

							this.dailyDatesPerPage = ( this.dayViewPreferredGroupCount == 0 )
								? PrintManager.EnsureIntervalIsEvenlyDistributed( pageInfo.DatesToPrint.Length, maxDatesPerSection )
								: maxDatesPerSection;

							this.dailyOwnersPerPage = ( this.dayViewPreferredColumnCount == 0 )
								? PrintManager.EnsureIntervalIsEvenlyDistributed( ownerCount, maxOwnersPerSection )
								: maxOwnersPerSection;

							break;
						}
						case DayViewGroupingStyle.DateWithinOwner:
						{
							// Mirror of OwnerWithinDate: the groups are owners and the columns
							// within a group are dates, so owners come from the group count and
							// dates from the columns per group.
							int maxOwnersPerSection = dayView.InViewGroupCount;
							int maxDatesPerSection = dayView.InViewColumnCount / dayView.InViewGroupCount;

							this.dailyOwnersPerPage = ( this.dayViewPreferredGroupCount == 0 )
								? PrintManager.EnsureIntervalIsEvenlyDistributed( ownerCount, maxOwnersPerSection )
								: maxOwnersPerSection;

							this.dailyDatesPerPage = ( this.dayViewPreferredColumnCount == 0 )
								? PrintManager.EnsureIntervalIsEvenlyDistributed( pageInfo.DatesToPrint.Length, maxDatesPerSection )
								: maxDatesPerSection;
							break;
						}
					}
					break;
				}
				// Forcing one owner per page: each page shows one date for one owner, and the
				// view's grouping and preferred counts are set to match.
				case DefaultableBoolean.True:
				{
					this.dayViewGroupingStyle = DayViewGroupingStyle.OwnerWithinDate;
					this.dayViewPreferredColumnCount = 1;
					this.dayViewPreferredGroupCount = 1;

					this.DayView.GroupingStyle = this.dayViewGroupingStyle;
					this.DayView.PreferredInViewColumnCount = this.dayViewPreferredColumnCount;
					this.DayView.PreferredInViewGroupCount = this.dayViewPreferredGroupCount;

					this.dailyDatesPerPage = 1;
					this.dailyOwnersPerPage = 1;
					break;
				}
				// Forcing merged owners: no grouping, one date per page with every owner.
				case DefaultableBoolean.False:
				{
					this.dayViewGroupingStyle = DayViewGroupingStyle.NoGrouping;
					this.dayViewPreferredColumnCount = 1;
					this.dayViewPreferredGroupCount = 1;

					this.DayView.GroupingStyle = this.dayViewGroupingStyle;
					this.DayView.PreferredInViewColumnCount = this.dayViewPreferredColumnCount;
					this.DayView.PreferredInViewGroupCount = this.dayViewPreferredGroupCount;

					this.dailyDatesPerPage = 1;
					this.dailyOwnersPerPage = ownerCount;
					break;
				}
			}

			// Lowers the column width floor to one pixel more than the time slot color bar.
			dayView.MinimumColumnWidth = Infragistics.Win.UltraWinSchedule.DayView.TimeSlotUIElement.COLOR_BAR_WIDTH + 1;
			this.DirtyPrintControlElements();
		}

		#endregion //PageHelpers – across print styles


		#region PageHelpers - Daily

		/// <summary>
		/// Lays out one daily page from DateIndex and CurrentOwnerIndex. updateCurrentDateRange
		/// publishes the page's dates and owners, calculationOnly leaves the controls untouched,
		/// and updatePageInfoForNextPage advances the cursor; tri-fold calls it with different
		/// combinations of these flags.
		/// </summary>
		private void InitializePrintPageDaily( bool calculationOnly, bool updatePageInfoForNextPage, bool updateCurrentDateRange, DefaultableBoolean ownerPerPage )
		{
			PrintPageInfo pageInfo = this.workingPageInfo;

			this.InitializeDailyGroupingSettings( pageInfo, ownerPerPage );

			System.DateTime startDate = pageInfo.DatesToPrint[ pageInfo.DateIndex ];
			// Example: 10 dates, DateIndex 8 and 3 dates per page give end index min(9, 10) = 9
			// and 2 dates on this page.
			System.DateTime endDate = pageInfo.DatesToPrint[ System.Math.Min( pageInfo.DatesToPrint.Length - 1, pageInfo.DateIndex + this.dailyDatesPerPage - 1 ) ];
			int datesPerPage = System.Math.Min( pageInfo.DatesToPrint.Length - pageInfo.DateIndex, this.dailyDatesPerPage );

			int ownerCount = this.calendarInfo.VisibleOwners.Count;
			// Owners left from CurrentOwnerIndex; the page takes at most dailyOwnersPerPage of
			// them.
			int unprintedOwnerCount = ownerCount - pageInfo.CurrentOwnerIndex;
			int ownersPerPage = System.Math.Min( unprintedOwnerCount, this.dailyOwnersPerPage );


			if ( updateCurrentDateRange )
			{
				pageInfo.CurrentPageStartDate = startDate;
				pageInfo.CurrentPageEndDate = endDate;
				pageInfo.CurrentPageFirstOwnerIndex = pageInfo.CurrentOwnerIndex;
				pageInfo.CurrentPageLastOwnerIndex = pageInfo.CurrentOwnerIndex + ownersPerPage - 1;
			}

			if ( !calculationOnly )
			{
				// Only pages outside tri-fold include the header mini-calendar. On a two-page
				// logical page the mini-calendar shows on page 2 and the date caption on page 1;
				// single pages show both.
				this.InitializeDateHeader( this.DateHeaderInfoDaily, startDate, endDate, !this.hasMultipleCalendarSections,
					( this.PagesInLogicalPage == 1 || this.PageInProgress == 2 ), ( this.PagesInLogicalPage == 1 || this.PageInProgress == 1 ) );

				System.DateTime[] dates = new System.DateTime[ datesPerPage ];
				for ( int d = 0; d < dates.Length; d++ )
				{
					dates[ d ] = pageInfo.DatesToPrint[ pageInfo.DateIndex + d ];
				}

				// The day view gets this page's dates and refits its time slots only when the
				// document draws the schedule placeholder in the calendar section.
				if ( this.printDocument.DisplaySchedulePlaceHolderInCalendarSection )
				{
					this.InitializePrintPageDailyHelper( dates );
				}

				// With grouping, the view's preferred counts are set to exactly this page's dates
				// and owners and it is scrolled so the page's first date and owner lead. Example:
				// 2 dates and 3 owners with OwnerWithinDate give 6 columns in 2 groups.
				if ( this.dayViewGroupingStyle != DayViewGroupingStyle.NoGrouping )
				{
					UltraDayView dayView = this.DayView;
					if ( this.dayViewGroupingStyle == DayViewGroupingStyle.OwnerWithinDate )
					{
						dayView.PreferredInViewGroupCount = datesPerPage;
						dayView.PreferredInViewColumnCount = ownersPerPage * datesPerPage;
					}
					else
					{
						dayView.PreferredInViewGroupCount = ownersPerPage;
						dayView.PreferredInViewColumnCount = ownersPerPage * datesPerPage;
					}

					dayView.EnsureColumnInView( startDate, this.calendarInfo.VisibleOwners[ pageInfo.CurrentOwnerIndex ], true );
				}
			}

			// The day after the page's last date is the cursor for the next date block.
			System.DateTime nextDateToPrint = endDate.AddDays( 1.0 );
			if ( updatePageInfoForNextPage )
			{
				// The cursor only moves after the last physical page of a logical page; earlier
				// pages of it repeat the same dates.
				if ( pageInfo.IsLastPageInLogicalPage )
				{
					switch ( this.dayViewGroupingStyle )
					{
						// Without grouping every owner is on each page, so the owner index returns
						// to 0 while dates remain and is parked at ownerCount when they run out,
						// leaving the dates to end the job.
						case DayViewGroupingStyle.NoGrouping:
						{
							pageInfo.MoveIndexTo( nextDateToPrint );
							if ( pageInfo.DateIndex < pageInfo.DatesToPrint.Length )
							{
								pageInfo.CurrentOwnerIndex = 0;
							}
							else
							{
								pageInfo.CurrentOwnerIndex = ownerCount;
							}

							break;
						}
						// Owners advance first, and the date block moves only after the last owner
						// block. Example: 5 owners at 2 per page print owners 0-1, 2-3 and then 4
						// before the next dates.
						case DayViewGroupingStyle.OwnerWithinDate:
						{
							pageInfo.CurrentOwnerIndex += this.dailyOwnersPerPage;
							if ( pageInfo.CurrentOwnerIndex >= ownerCount )
							{
								pageInfo.MoveIndexTo( nextDateToPrint );
								if ( pageInfo.DateIndex < pageInfo.DatesToPrint.Length )
								{
									pageInfo.CurrentOwnerIndex = 0;
								}
							}

							break;
						}
						// Dates advance first; when they run out, the next owner block starts
						// again from the first date.
						case DayViewGroupingStyle.DateWithinOwner:
						{
							pageInfo.MoveIndexTo( nextDateToPrint );
							if ( pageInfo.DateIndex >= pageInfo.DatesToPrint.Length )
							{
								pageInfo.CurrentOwnerIndex += this.dailyOwnersPerPage;
								if ( pageInfo.CurrentOwnerIndex < ownerCount )
								{
									pageInfo.DateIndex = 0;
								}
							}
							break;
						}
					}
				}

				pageInfo.IncrementLogicalPage();

				// Printing continues while either dates or owners remain.
				pageInfo.HasMorePagesToPrint = ( pageInfo.DateIndex < pageInfo.DatesToPrint.Length ) || ( pageInfo.CurrentOwnerIndex < ownerCount );
			}
		}

		/// <summary>
		/// Collects the visible weekdays among numberOfConsecutiveDays calendar days starting at
		/// startDate. Example: a Monday start over 7 days with weekends hidden gives Monday to
		/// Friday. If none is visible the day view is left unchanged.
		/// </summary>
		private void InitializePrintPageDailyHelper( System.DateTime startDate, int numberOfConsecutiveDays )
		{
			System.DateTime [] consecutiveDates = new System.DateTime[ numberOfConsecutiveDays ];

			System.DateTime date = startDate;
			int index = 0;
			for ( int i = 0; i < numberOfConsecutiveDays; i++ )
			{
				if ( this.printDocument.IsDayOfWeekVisible( date.DayOfWeek ) )
				{
					consecutiveDates[ index++ ] = date;
				}

				date = date.AddDays( 1 );
			}

			if ( index == 0 )
				return; // nothing visible! oh well.

			if ( index < numberOfConsecutiveDays )
			{
				System.DateTime [] visibleDates = new System.DateTime[ index ];
				System.Array.Copy( consecutiveDates, 0, visibleDates, 0, index );
				consecutiveDates = visibleDates;
			}

			this.InitializePrintPageDailyHelper( consecutiveDates );
		}

		/// <summary>
		/// Shows the dates in the day view, then refits the time slots to the new layout.
		/// </summary>
		private void InitializePrintPageDailyHelper( System.DateTime [] dates )
		{
			this.DayView.InitializeVisibleDays( dates );
			this.InitializeDayViewTimeSlots();
		}

		/// <summary>
		/// Fits the time window into the day view's placeholder height. Minimum heights and the
		/// height cap are cleared first so the view reports natural sizes, and the day header is
		/// hidden when one day shows. Border widths come off the available height and are kept as
		/// required height. The configured interval is tried first, then coarser ones until one
		/// fits or sixty minutes is reached, which always succeeds; finally the view scrolls to the
		/// slot of startTime.
		/// </summary>
		private void InitializeDayViewTimeSlots()
		{
			TimeSlotInterval interval = this.timeSlotInterval;

			UltraDayView dayView = this.DayView;
			bool isSingleDayView = dayView.VisibleDays.Count == 1;

			dayView.MinimumTimeSlotHeight = 0;
			dayView.MinimumHeadingAreaHeight = 0;
			dayView.ShowDayHeader = !isSingleDayView;
			this.maxDayViewHeight = int.MaxValue;

			// update placeholder element sizes
			this.VerifyControlSize( SchedulePlaceHolderType.DayView );
			int controlHeight = this.GetPlaceHolderSize( SchedulePlaceHolderType.DayView ).Height;
			int controlRequiredHeight = 0;

			if ( dayView.UIElement != null )
			{
				UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths( dayView.UIElement.BorderStyle, dayView.UIElement.BorderSides, dayView.UIElement );
				controlRequiredHeight = widths.Top + widths.Bottom;
				controlHeight -= controlRequiredHeight;
			}

			if ( !this.InitializeDayViewTimeSlots( interval, controlHeight, controlRequiredHeight ) )
			{
				while ( interval != TimeSlotInterval.SixtyMinutes )
				{
					interval = PrintManager.GetIntervalWithLessTimeSlots( interval );
					bool solved = this.InitializeDayViewTimeSlots( interval, controlHeight, controlRequiredHeight );

					if ( solved )
						break;
				}
			}

			this.DayView.FirstVisibleTimeSlotIndex = PrintManager.GetTimeSlotIndex( this.DayView.TimeSlotInterval, this.startTime );
		}

		/// <summary>
		/// Returns true when all slots of the interval plus the heading fit in controlHeight, and
		/// also at sixty minutes even when they do not, so the caller's search always ends. When
		/// they fit, the leftover height is spread over the slots through MinimumTimeSlotHeight,
		/// and maxDayViewHeight is set to the height used or left unlimited.
		/// </summary>
		private bool InitializeDayViewTimeSlots( TimeSlotInterval interval, int controlHeight, int requiredControlHeight )
		{
			int numberOfSlots = PrintManager.GetNumberOfTimeSlots( interval, this.startTime, this.endTime );
			// A zero slot count, such as start and end times that round up to the same slot, makes
			// a finer interval fail so a coarser one is tried; at sixty minutes one slot is
			// forced.
			if ( numberOfSlots == 0 )
			{
				if ( interval != TimeSlotInterval.SixtyMinutes )
					return false;

				numberOfSlots = 1;
			}

			UltraDayView dayView = this.DayView;
			dayView.TimeSlotInterval = interval;

			// Read after the interval is set, so it is the slot height at that interval.
			int slotHeight = dayView.TimeSlotHeight;

			// Example: 8:00 to 17:00 at 30 minutes is slot 34 minus slot 16, 18 slots; at 20
			// pixels each plus a 40-pixel heading that needs 400.
			int minSlotsHeight = ( numberOfSlots * slotHeight ) + dayView.HeadingAreaHeight;

			if ( minSlotsHeight <= controlHeight )
			{
				// We can fit all the timeslots and heading into the control. Now,
				// inorder to print the same effect only filled to the max 
				// (or as close as possible) we are going to let the scheduler 
				// distribute any excess 'empty' space for us.
				//
				int maxHeadingAreaHeight = ( controlHeight - dayView.HeadingAreaHeight );

				// Continuing the example with 700 available: (700 - 40) / 18 = 36 pixels per slot,
				// with integer division dropping the remainder.
				int increaseSlotHeightFraction = maxHeadingAreaHeight / numberOfSlots;
				dayView.MinimumTimeSlotHeight = increaseSlotHeightFraction;

				if ( dayView.HeadingAreaHeight == 0 )
				{
					// No heading: the cap is the slot area plus the border height, 36 × 18 = 648
					// plus the border in the example.
					this.maxDayViewHeight = ( increaseSlotHeightFraction * numberOfSlots ) + requiredControlHeight;
					this.DirtyPrintControlElements();
				}
				else
				{
					// Without all-day events the cap adds the owner header, minimum day header and
					// all-day area heights to the slot area and border; with them the view stays
					// uncapped and the height beyond the slots goes to the heading area.
					if ( this.calendarInfo.AllowAllDayEvents == false )
					{
						// Let the control grow to its smallest since we don't need to distribute
						// space across a potential all-day event area strip.
						this.maxDayViewHeight = ( increaseSlotHeightFraction * numberOfSlots ) + dayView.OwnerHeaderHeight + dayView.DayHeaderHeightMinimum + dayView.AllDayEventManager.AllDayEventAreaHeight + requiredControlHeight;
						this.DirtyPrintControlElements();
					}
					else
					{
						// Ok, let them grow and grow and grow!
						this.maxDayViewHeight = int.MaxValue;
						
						this.DayView.MinimumHeadingAreaHeight = ( controlHeight - ( increaseSlotHeightFraction * numberOfSlots ) );
					}
				}

				return true;
			}
			else
			{
				// Too tall: finer intervals fail so a coarser one is tried, while sixty minutes is
				// accepted with the view's own slot heights.
				if ( interval != TimeSlotInterval.SixtyMinutes )
					return false;

				return true;
			}
		}

		private static int GetNumberOfTimeSlots( TimeSlotInterval interval, System.TimeSpan startTime, System.TimeSpan endTime )
		{
			// Slots between the two times after both are rounded up to a slot boundary.
			return PrintManager.GetTimeSlotIndex( interval, endTime ) - PrintManager.GetTimeSlotIndex( interval, startTime );
		}

		/// <summary>
		/// Index of the first slot starting at or after the time, rounded up; the enum's numeric
		/// value is used as the interval in minutes. Example: 8:10 at 15 minutes is 490 / 15 = 32
		/// remainder 10, so 33.
		/// </summary>
		private static int GetTimeSlotIndex( TimeSlotInterval interval, System.TimeSpan time )
		{
			int intervalInMinutes = (int) interval;
			int totalMinutes = (int) time.TotalMinutes;
			int timeSlotIndex = totalMinutes / intervalInMinutes;

			if ( ( totalMinutes % intervalInMinutes ) != 0 )
				timeSlotIndex += 1;

			return timeSlotIndex;

		}

		/// <summary>
		/// Steps to the next coarser interval. Sixty minutes and any unlisted value throw, and the
		/// caller stops before reaching sixty.
		/// </summary>
		private static TimeSlotInterval GetIntervalWithLessTimeSlots( TimeSlotInterval interval )
		{
			switch ( interval )
			{
				case TimeSlotInterval.OneMinute:
					return TimeSlotInterval.TwoMinutes;
				case TimeSlotInterval.TwoMinutes:
					return TimeSlotInterval.ThreeMinutes;
				case TimeSlotInterval.ThreeMinutes:
					return TimeSlotInterval.FourMinutes;
				case TimeSlotInterval.FourMinutes:
					return TimeSlotInterval.FiveMinutes;
				case TimeSlotInterval.FiveMinutes:
					return TimeSlotInterval.SixMinutes;
				case TimeSlotInterval.SixMinutes:
					return TimeSlotInterval.TenMinutes;
				case TimeSlotInterval.TenMinutes:
					return TimeSlotInterval.TwelveMinutes;
				case TimeSlotInterval.TwelveMinutes:
					return TimeSlotInterval.FifteenMinutes;
				case TimeSlotInterval.FifteenMinutes:
					return TimeSlotInterval.TwentyMinutes;
				case TimeSlotInterval.TwentyMinutes:
					return TimeSlotInterval.ThirtyMinutes;
				case TimeSlotInterval.ThirtyMinutes:
					return TimeSlotInterval.SixtyMinutes;
				default:
					throw new System.InvalidOperationException( "The largest 'TimeSlotInterval' is 60 minutes." );
			}
		}

		#endregion //PageHelpers - Daily


		#region PageHelpers - Weekly

		/// <summary>
		/// Runs once per print job, like the daily version. Default keeps the views' own owner
		/// settings. True and False force one owner per page or merged owners.
		/// </summary>
		private void InitializeWeeklyGroupingSettings( PrintPageInfo pageInfo, WeeklyLayoutStyle layoutStyle, DefaultableBoolean ownerPerPage )
		{
			if ( this.wasWeeklySettingsInitialized )
				return;

			this.wasWeeklySettingsInitialized = true;

			switch ( ownerPerPage )
			{
				case DefaultableBoolean.Default:
				{
					switch ( layoutStyle )
					{
						case WeeklyLayoutStyle.DayView:
						{
							// Sized to its placeholder first so the view's layout matches its
							// print space.
							this.VerifyControlSize( SchedulePlaceHolderType.DayView );

							// A day view without grouping prints all owners merged. With grouping,
							// owners are separate, as many per page as the preferred group count
							// (at least 1), and the view switches to DateWithinOwner so each
							// owner's days sit together.
							if ( this.dayViewGroupingStyle == DayViewGroupingStyle.NoGrouping )
							{
								this.weeklyOwnerDisplayStyle = OwnerDisplayStyle.Merged;
								this.weeklyMaxOwnersPerPage = this.calendarInfo.VisibleOwners.Count;
							}
							else
							{
								this.weeklyOwnerDisplayStyle = OwnerDisplayStyle.Separate;
								this.weeklyMaxOwnersPerPage = System.Math.Max( 1, this.dayViewPreferredGroupCount );
								this.DayView.GroupingStyle = DayViewGroupingStyle.DateWithinOwner;
							}

							// A week needs up to 7 days in view.
							if ( this.DayView.MaximumVisibleDaysResolved < 7 )
							{
								this.DayView.MaximumVisibleDays = 7;
							}

							break;
						}
						// The week view keeps the owner settings captured when it was created.
						case WeeklyLayoutStyle.WeekView:
							this.VerifyControlSize( SchedulePlaceHolderType.WeekView );
							break;
						case WeeklyLayoutStyle.MonthView:
						{
							this.VerifyControlSize( SchedulePlaceHolderType.MonthViewSingle );

							// A month-view week uses the month view's captured owner settings.
							this.weeklyMaxOwnersPerPage = this.monthlyMaxOwnersPerPage;
							this.weeklyOwnerDisplayStyle = this.monthlyOwnerDisplayStyle;
							break;
						}
					}
					break;
				}
				case DefaultableBoolean.True:
				case DefaultableBoolean.False:
				{
					switch ( layoutStyle )
					{
						case WeeklyLayoutStyle.DayView:
							// Delegates to the daily setup, which has its own once-per-job flag.
							this.InitializeDailyGroupingSettings( pageInfo, ownerPerPage );
							break;
						case WeeklyLayoutStyle.WeekView:
							this.VerifyControlSize( SchedulePlaceHolderType.WeekView );

							// One owner per view; True shows owners separately, False merges them.
							this.weeklyMaxOwnersPerPage = 1;
							this.weeklyOwnerDisplayStyle = (ownerPerPage == DefaultableBoolean.True) ? OwnerDisplayStyle.Separate : OwnerDisplayStyle.Merged;
							this.WeekView.OwnerDisplayStyle = this.weeklyOwnerDisplayStyle;
							this.WeekView.MaximumOwnersInView = this.weeklyMaxOwnersPerPage;
							break;
						case WeeklyLayoutStyle.MonthView:
							this.InitializeMonthlyGroupingSettings( pageInfo, ownerPerPage );
							break;
					}

					break;
				}
			}

			this.DirtyPrintControlElements();
		}

		/// <summary>
		/// Lays out one week page from the week that holds the date at DateIndex; the flags work as
		/// in the daily layout.
		/// </summary>
		private void InitializePrintPageWeekly( bool calculationOnly, bool updatePageInfoForNextPage, bool updateCurrentDateRange, WeeklyLayoutStyle layoutStyle, DefaultableBoolean ownerPerPage )
		{
			PrintPageInfo pageInfo = this.workingPageInfo;

			this.InitializeWeeklyGroupingSettings( pageInfo, layoutStyle, ownerPerPage );


			System.DateTime date = pageInfo.DatesToPrint[ pageInfo.DateIndex ];
			System.DateTime firstVisibleDateInWeek;
			switch ( layoutStyle )
			{
				case WeeklyLayoutStyle.DayView:
				{
					// Steps back to the calendar's first day of week. Example: Thursday (4) with
					// Monday (1) first goes back (4 - 1 + 7) % 7 = 3 days, and Sunday (0) goes
					// back 6.
					int dow = (int) date.DayOfWeek;
					int fdow = (int) this.calendarInfo.FirstDayOfWeekResolved;
					if ( dow != fdow )
					{
						firstVisibleDateInWeek = date.AddDays( -( ( dow - fdow + 7 ) % 7 ) );
					}
					else
					{
						firstVisibleDateInWeek = date;
					}

					// Then forward to the first visible weekday. BeginPrint reports no pages when
					// no weekday is visible, so this loop finds one within a week.
					while ( !this.printDocument.IsDayOfWeekVisible( firstVisibleDateInWeek.DayOfWeek ) )
					{
						firstVisibleDateInWeek = firstVisibleDateInWeek.AddDays( 1 );
					}

					break;
				}
				case WeeklyLayoutStyle.WeekView:
				default:
				{
					// Week and month views compute the first visible date themselves.
					firstVisibleDateInWeek = this.WeekView.GetFirstVisibleDateInWeekFromDate( date );
					break;
				}
				case WeeklyLayoutStyle.MonthView:
				{
					firstVisibleDateInWeek = this.MonthViewSingle.GetFirstVisibleDateInWeekFromDate( date );
					break;
				}
			}


			// End cursor of the week: seven calendar days after the first visible date; the page
			// ends the day before.
			System.DateTime weekEndDate = firstVisibleDateInWeek.AddDays( 7 );

			int ownerCount = this.calendarInfo.VisibleOwners.Count;
			int unprintedOwnerCount = ownerCount - pageInfo.CurrentOwnerIndex;
			int ownersPerPage;
			// Merged puts every owner on the page; otherwise the page takes at most
			// weeklyMaxOwnersPerPage of the owners left.
			if ( this.weeklyOwnerDisplayStyle == OwnerDisplayStyle.Merged )
			{
				ownersPerPage = ownerCount;
			}
			else
			{
				ownersPerPage = System.Math.Min( unprintedOwnerCount, this.weeklyMaxOwnersPerPage );
			}


			if ( updateCurrentDateRange )
			{
				pageInfo.CurrentPageStartDate = firstVisibleDateInWeek;
				pageInfo.CurrentPageEndDate = weekEndDate.AddDays( -1 );
				pageInfo.CurrentPageFirstOwnerIndex = pageInfo.CurrentOwnerIndex;
				pageInfo.CurrentPageLastOwnerIndex = pageInfo.CurrentOwnerIndex + ownersPerPage - 1;
			}

			if ( !calculationOnly )
			{
				switch ( layoutStyle )
				{
					case WeeklyLayoutStyle.DayView:
					{
						// Header covers the week's seven days starting at the first visible date,
						// with the same mini-calendar and caption rules as the daily page.
						this.InitializeDateHeader( this.DateHeaderInfoWeekly, firstVisibleDateInWeek, firstVisibleDateInWeek.AddDays( 6 ), !this.hasMultipleCalendarSections,
							( this.PagesInLogicalPage == 1 || this.PageInProgress == 2 ), ( this.PagesInLogicalPage == 1 || this.PageInProgress == 1 ) );

						int daysToShow;
						System.DateTime firstDayOnPage;
						// A split week gives the first half of the visible day count to page 1 and
						// the rest to page 2. Example: 5 visible days starting Monday with
						// weekends hidden give Monday and Tuesday, then 3 days from Wednesday. An
						// unsplit page passes 7 calendar days, filtered to visible ones by the
						// helper.
						if ( pageInfo.PagesPerLogicalPage > 1 )
						{
							int halfDays = this.visibleDaysPerWeek/2;
							if ( pageInfo.CurrentPageInLogicalPage == 1 )
							{
								daysToShow = halfDays;
								firstDayOnPage = firstVisibleDateInWeek;
							}
							else
							{
								daysToShow =  this.visibleDaysPerWeek - halfDays;
								firstDayOnPage = firstVisibleDateInWeek.AddDays( halfDays );
							}
						}
						else
						{
							daysToShow = 7;
							firstDayOnPage = firstVisibleDateInWeek;
						}

						// Preferred counts are set before the days are shown, so the view builds
						// owners × days columns for this page.
						if ( this.weeklyOwnerDisplayStyle != OwnerDisplayStyle.Merged )
						{
							UltraDayView dayView = this.DayView;
							dayView.PreferredInViewGroupCount = ownersPerPage;
							dayView.PreferredInViewColumnCount = ownersPerPage * daysToShow;
						}

						this.InitializePrintPageDailyHelper( firstDayOnPage, daysToShow );

						// Scrolls so the page's first owner leads.
						if ( this.weeklyOwnerDisplayStyle != OwnerDisplayStyle.Merged )
						{
							UltraDayView dayView = this.DayView;
							dayView.EnsureColumnInView( firstDayOnPage, this.calendarInfo.VisibleOwners[ pageInfo.CurrentOwnerIndex ], true );
						}

						break;
					}
					case WeeklyLayoutStyle.WeekView:
					default:
					{
						this.InitializeDateHeader( this.DateHeaderInfoWeekly, firstVisibleDateInWeek, firstVisibleDateInWeek.AddDays( 6 ), !this.hasMultipleCalendarSections,
							( this.PagesInLogicalPage == 1 || this.PageInProgress == 2 ), ( this.PagesInLogicalPage == 1 || this.PageInProgress == 1 ) );

						// The week view shows the whole week or one half per physical page,
						// matching the split of the logical page.
						this.WeekView.VisibleWeek = this.calendarInfo.GetWeek( firstVisibleDateInWeek );
						if ( pageInfo.PagesPerLogicalPage > 1 )
						{
							if ( pageInfo.CurrentPageInLogicalPage == 1 )
							{
								this.WeekView.WeekDisplayMode = WeekDisplayMode.FirstHalf;
							}
							else
							{
								this.WeekView.WeekDisplayMode = WeekDisplayMode.SecondHalf;
							}
						}
						else
						{
							this.WeekView.WeekDisplayMode = WeekDisplayMode.AllVisibleDays;
						}

						if ( this.weeklyOwnerDisplayStyle != OwnerDisplayStyle.Merged )
						{
							UltraWeekView view = this.WeekView;
							view.MaximumOwnersInView = ownersPerPage;
							view.EnsureOwnerInView( this.calendarInfo.VisibleOwners[ pageInfo.CurrentOwnerIndex ], true );
						}

						break;
					}
					case WeeklyLayoutStyle.MonthView:
					{
						this.InitializeDateHeader( this.DateHeaderInfoWeekly, firstVisibleDateInWeek, firstVisibleDateInWeek.AddDays( 6 ), !this.hasMultipleCalendarSections,
							( this.PagesInLogicalPage == 1 || this.PageInProgress == 2 ), ( this.PagesInLogicalPage == 1 || this.PageInProgress == 1 ) );

						// The month view scrolls to that week and uses the same half-week split.
						this.MonthViewSingle.ScrollDayIntoView( firstVisibleDateInWeek, true );
						if ( pageInfo.PagesPerLogicalPage > 1 )
						{
							if ( pageInfo.CurrentPageInLogicalPage == 1 )
							{
								this.MonthViewSingle.WeekDisplayMode = WeekDisplayMode.FirstHalf;
							}
							else
							{
								this.MonthViewSingle.WeekDisplayMode = WeekDisplayMode.SecondHalf;
							}
						}
						else
						{
							this.MonthViewSingle.WeekDisplayMode = WeekDisplayMode.AllVisibleDays;
						}

						if ( this.weeklyOwnerDisplayStyle != OwnerDisplayStyle.Merged )
						{
							UltraMonthViewSingleBase view = this.MonthViewSingle;
							view.MaximumOwnersInView = ownersPerPage;
							view.EnsureOwnerInView( this.calendarInfo.VisibleOwners[ pageInfo.CurrentOwnerIndex ], true );
						}

						break;
					}
				}
			}

			if ( updatePageInfoForNextPage )
			{
				if ( pageInfo.IsLastPageInLogicalPage )
				{
					// Merged: every owner printed, so the date cursor moves a week and the owner
					// index returns to 0 while dates remain; otherwise it stays at or past
					// ownerCount and the dates end the job.
					if ( this.weeklyOwnerDisplayStyle == OwnerDisplayStyle.Merged )
					{
						pageInfo.MoveIndexTo( weekEndDate );
						pageInfo.CurrentOwnerIndex += ownersPerPage;

						if ( pageInfo.DateIndex < pageInfo.DatesToPrint.Length )
						{
							pageInfo.CurrentOwnerIndex = 0;
						}
					}
					else
					{
						// Separate: the next owner block prints the same week, and the week moves
						// only after the last owner block.
						pageInfo.CurrentOwnerIndex += ownersPerPage;
						if ( pageInfo.CurrentOwnerIndex >= ownerCount )
						{
							pageInfo.MoveIndexTo( weekEndDate );
							if ( pageInfo.DateIndex < pageInfo.DatesToPrint.Length )
							{
								pageInfo.CurrentOwnerIndex = 0;
							}
						}
					}
				}

				pageInfo.IncrementLogicalPage();

				pageInfo.HasMorePagesToPrint = ( pageInfo.DateIndex < pageInfo.DatesToPrint.Length ) || ( pageInfo.CurrentOwnerIndex < ownerCount );
			}
		}

		#endregion //PageHelpers - Weekly


		#region PageHelpers – Monthly

		/// <summary>
		/// Runs once per print job. Default leaves the month view's own owner settings, which were
		/// captured when it was created.
		/// </summary>
		private void InitializeMonthlyGroupingSettings( PrintPageInfo pageInfo, DefaultableBoolean ownerPerPage )
		{
			if ( this.wasMonthlySettingsInitialized )
				return;

			this.wasMonthlySettingsInitialized = true;

			this.VerifyControlSize( SchedulePlaceHolderType.MonthViewSingle );

			switch ( ownerPerPage )
			{
				// One owner per view, shown separately.
				case DefaultableBoolean.True:
				{
					this.MonthViewSingle.OwnerDisplayStyle = OwnerDisplayStyle.Separate;
					this.MonthViewSingle.MaximumOwnersInView = 1;

					this.monthlyOwnerDisplayStyle = OwnerDisplayStyle.Separate;
					this.monthlyMaxOwnersPerPage = 1;
					break;
				}
				// Owners merged, with the view's owner maximum also set to 1.
				case DefaultableBoolean.False:
				{
					this.MonthViewSingle.OwnerDisplayStyle = OwnerDisplayStyle.Merged;
					this.MonthViewSingle.MaximumOwnersInView = 1;

					this.monthlyOwnerDisplayStyle = OwnerDisplayStyle.Merged;
					this.monthlyMaxOwnersPerPage = 1;
					break;
				}
			}

			this.DirtyPrintControlElements();
		}

		/// <summary>
		/// Lays out one month page, either five weeks from the week holding the date at DateIndex
		/// or that date's calendar month; the flags work as in the daily layout.
		/// </summary>
		private void InitializePrintPageMonthly( bool calculationOnly, bool updatePageInfoForNextPage, bool updateCurrentDateRange, MonthlyLayoutStyle layoutStyle, DefaultableBoolean ownerPerPage )
		{
			PrintPageInfo pageInfo = this.workingPageInfo;
			this.InitializeMonthlyGroupingSettings( pageInfo, ownerPerPage );


			System.DateTime date = pageInfo.DatesToPrint[ pageInfo.DateIndex ];

			int ownerCount = this.calendarInfo.VisibleOwners.Count;
			int unprintedOwnerCount = ownerCount - pageInfo.CurrentOwnerIndex;
			int ownersPerPage;
			if ( this.monthlyOwnerDisplayStyle == OwnerDisplayStyle.Merged )
			{
				ownersPerPage = ownerCount;
			}
			else
			{
				ownersPerPage = System.Math.Min( unprintedOwnerCount, this.monthlyMaxOwnersPerPage );
			}


			// Owners are published here because both layouts share them.
			if ( updateCurrentDateRange )
			{
				pageInfo.CurrentPageFirstOwnerIndex = pageInfo.CurrentOwnerIndex;
				pageInfo.CurrentPageLastOwnerIndex = pageInfo.CurrentOwnerIndex + ownersPerPage - 1;
			}

			System.DateTime firstVisibleDateInFirstWeekOfMonth, dateAfterLastVisibleDate;
			switch ( layoutStyle )
			{
				case MonthlyLayoutStyle.FiveWeeksPerPage:
				default:
				{
					// Example: a date of March 3 in a week starting March 2 gives a page from
					// March 2 to April 5, and the next page starts at April 6.
					firstVisibleDateInFirstWeekOfMonth = this.MonthViewSingle.GetFirstVisibleDateInWeekFromDate( date );
					dateAfterLastVisibleDate = firstVisibleDateInFirstWeekOfMonth.AddDays( 35 );

					if ( updateCurrentDateRange )
					{
						pageInfo.CurrentPageStartDate = firstVisibleDateInFirstWeekOfMonth; 
						pageInfo.CurrentPageEndDate = dateAfterLastVisibleDate.AddDays( -1 );
					}

					break;
				}
				case MonthlyLayoutStyle.OneMonthPerPage:
				case MonthlyLayoutStyle.OneMonthPerPageExact:
				{
					// Month pages start at the first of the date's month, so a range beginning
					// mid-month still prints the whole month, and the next page starts on the
					// first of the following month.
					System.DateTime firstMonthText = new System.DateTime( date.Year, date.Month, 1 );
					firstVisibleDateInFirstWeekOfMonth = this.MonthViewSingle.GetFirstVisibleDateInWeekFromDate( firstMonthText );
					dateAfterLastVisibleDate = firstMonthText.AddMonths( 1 );
					System.DateTime lastDateInMonth = dateAfterLastVisibleDate.AddDays( -1 );

					if ( layoutStyle == MonthlyLayoutStyle.OneMonthPerPageExact )
					{
						this.MonthViewSingle.EarliestActivityDateToDisplay = firstMonthText;
						this.MonthViewSingle.LatestActivityDateToDisplay = lastDateInMonth;
					}

					if ( updateCurrentDateRange )
					{
						pageInfo.CurrentPageStartDate = firstMonthText; 
						pageInfo.CurrentPageEndDate = lastDateInMonth;
					}

					break;
				}
			}

			if ( !calculationOnly )
			{
				// The header runs from the first visible week start to the last date of the page,
				// so month layouts include leading days of the previous month.
				this.InitializeDateHeader( this.DateHeaderInfoMonthly, firstVisibleDateInFirstWeekOfMonth, dateAfterLastVisibleDate.AddDays( -1 ), !this.hasMultipleCalendarSections,
					( this.PagesInLogicalPage == 1 || this.PageInProgress == 2 ), ( this.PagesInLogicalPage == 1 || this.PageInProgress == 1 ) );

				switch ( layoutStyle )
				{
					case MonthlyLayoutStyle.FiveWeeksPerPage:
					default:
					{
						this.MonthViewSingle.VisibleWeeks = 5;
						break;
					}
					case MonthlyLayoutStyle.OneMonthPerPage:
					case MonthlyLayoutStyle.OneMonthPerPageExact:
					{
						// Visible weeks round up. Example: a first visible date 3 days before a
						// 31-day month gives 34 days, 4 full weeks with remainder 6, so 5 weeks.
						int totalDays = (int) dateAfterLastVisibleDate.Subtract( firstVisibleDateInFirstWeekOfMonth ).TotalDays;
						int weeks = totalDays / 7;
						if ( ( totalDays % 7 ) != 0 )
							weeks++;

						this.MonthViewSingle.VisibleWeeks = weeks;
						break;
					}
				}

				// Split months show half of each week per physical page, as split weeks do.
				this.MonthViewSingle.ScrollDayIntoView( firstVisibleDateInFirstWeekOfMonth, true );
				if ( pageInfo.PagesPerLogicalPage > 1 )
				{
					if ( pageInfo.CurrentPageInLogicalPage == 1 )
					{
						this.MonthViewSingle.WeekDisplayMode = WeekDisplayMode.FirstHalf;
					}
					else
					{
						this.MonthViewSingle.WeekDisplayMode = WeekDisplayMode.SecondHalf;
					}
				}
				else
				{
					this.MonthViewSingle.WeekDisplayMode = WeekDisplayMode.AllVisibleDays;
				}

				// Separate owners: the view shows this page's owner count, scrolled to its first
				// owner.
				if ( this.monthlyOwnerDisplayStyle != OwnerDisplayStyle.Merged )
				{
					UltraMonthViewSingleBase view = this.MonthViewSingle;
					view.MaximumOwnersInView = ownersPerPage;
					view.EnsureOwnerInView( this.calendarInfo.VisibleOwners[ pageInfo.CurrentOwnerIndex ], true );
				}
			}

			if ( updatePageInfoForNextPage )
			{
				if ( pageInfo.IsLastPageInLogicalPage )
				{
					// Advancing matches the weekly layout: merged owners move straight to the next
					// range, separate owners cycle through every owner block before the range
					// moves.
					if ( this.monthlyOwnerDisplayStyle == OwnerDisplayStyle.Merged )
					{
						pageInfo.MoveIndexTo( dateAfterLastVisibleDate );
						pageInfo.CurrentOwnerIndex += ownersPerPage;

						if ( pageInfo.DateIndex < pageInfo.DatesToPrint.Length )
						{
							pageInfo.CurrentOwnerIndex = 0;
						}
					}
					else
					{
						pageInfo.CurrentOwnerIndex += ownersPerPage;
						if ( pageInfo.CurrentOwnerIndex >= ownerCount )
						{
							pageInfo.MoveIndexTo( dateAfterLastVisibleDate );
							if ( pageInfo.DateIndex < pageInfo.DatesToPrint.Length )
							{
								pageInfo.CurrentOwnerIndex = 0;
							}
						}
					}
				}

				pageInfo.IncrementLogicalPage();

				pageInfo.HasMorePagesToPrint = ( pageInfo.DateIndex < pageInfo.DatesToPrint.Length ) || ( pageInfo.CurrentOwnerIndex < ownerCount );
			}
		}

		#endregion //PageHelpers – Monthly


		#region PageHelpers – Yearly

		/// <summary>
		/// Lays out a page for the whole calendar year of the date at DateIndex; only the dates
		/// drive paging here, not owners.
		/// </summary>
		private void InitializePrintPageYearly( bool calculationOnly, bool updatePageInfoForNextPage, bool updateCurrentDateRange )
		{
			PrintPageInfo pageInfo = this.workingPageInfo;

			System.DateTime date = pageInfo.DatesToPrint[ pageInfo.DateIndex ];
			// Holds January 1 of the following year, the cursor for the next page.
			System.DateTime nextMonthDate = new System.DateTime( date.Year + 1, 1, 1 );

			if ( updateCurrentDateRange )
			{
				pageInfo.CurrentPageStartDate = new System.DateTime( date.Year, 1, 1 );
				pageInfo.CurrentPageEndDate = nextMonthDate.AddDays( -1 );
			}

			if ( !calculationOnly )
			{
				// The year header has no mini-calendar and always shows its caption.
				this.InitializeDateHeader( this.DateHeaderInfoYearly, new System.DateTime( date.Year, 1, 1 ), new System.DateTime ( date.Year + 1, 1, 1 ).AddDays( -1 ), false, false, true );

				bool landscape = this.printDocument.DefaultPageSettings.Landscape;
				// All twelve months go into a grid given as width by height in months: a tri-fold
				// panel uses 3 × 4 in landscape or 2 × 6 in portrait, a full page 4 × 3 in
				// landscape or 3 × 4 in portrait.
				if ( this.hasMultipleCalendarSections )
				{
					if ( landscape )
					{
						this.MonthViewMulti.MonthDimensions = new System.Drawing.Size( 3, 4 );
					}
					else
					{
						this.MonthViewMulti.MonthDimensions = new System.Drawing.Size( 2, 6 );
					}
				}
				else
				{
					if ( landscape )
					{
						this.MonthViewMulti.MonthDimensions = new System.Drawing.Size( 4, 3 );
					}
					else
					{
						this.MonthViewMulti.MonthDimensions = new System.Drawing.Size( 3, 4 );
					}
				}

				// UseMonthDimensions keeps that grid; PrintControlHelper then scales the view to
				// its placeholder.
				this.MonthViewMulti.ResizeMode = ResizeMode.UseMonthDimensions;
				this.MonthViewMulti.FirstMonth = this.calendarInfo.GetMonth( 1, date.Year);

				// Filtered to the page's owner range, with null when it covers every visible
				// owner.
				if ( this.AreAllOwnersIncludedInPage )
				{
					this.MonthViewMulti.FilteredByOwnerKeys = null;
				}
				else
				{
					this.MonthViewMulti.FilteredByOwnerKeys = this.OwnerKeysInPage;
				}
			}

			if ( updatePageInfoForNextPage )
			{
				if ( pageInfo.IsLastPageInLogicalPage )
				{
					pageInfo.MoveIndexTo( nextMonthDate );
				}

				pageInfo.IncrementLogicalPage();

				// Only the dates decide whether another year page follows.
				pageInfo.HasMorePagesToPrint = pageInfo.DateIndex < pageInfo.DatesToPrint.Length;
			}
		}

		#endregion //PageHelpers – Yearly

		/// <summary>
		/// Draws the print control into the margin bounds, then draws each embedded view over its
		/// placeholder.
		/// </summary>
		private void Print( System.Drawing.Printing.PrintPageEventArgs e )
		{
			this.PrintControlHelper( this.PrintControl, e.MarginBounds, e );

			this.PrintPlaceHolders( ( (IUltraControlElement) this.PrintControl ).MainUIElement, e );
		}

		/// <summary>
		/// Prints one control's elements at rect. Multi-month views other than the header
		/// mini-calendar are scaled uniformly to fit: with a 600 × 800 rect and a natural size of
		/// 800 × 1000 the scale is min(0.75, 0.8) = 0.75, and the rect is divided by it, giving 800
		/// × 1067, so after scaling it covers the same area. Day views are clipped to
		/// maxDayViewHeight. The previous PageScale is restored afterwards.
		/// </summary>
		private void PrintControlHelper( UltraControlBase control, System.Drawing.Rectangle rect, System.Drawing.Printing.PrintPageEventArgs e )
		{
			if ( !control.Created )
				control.CreateControl();

			System.Drawing.Rectangle newRect = rect;

			float pageScaleOrg = e.Graphics.PageScale;

			if ( control is UltraMonthViewMulti && !this.IsDateHeaderMonthViewMulti( (UltraMonthViewMulti) control ) )
			{
				UltraMonthViewMulti monthView = (UltraMonthViewMulti) control;
				System.Drawing.Size controlSize = monthView.GetControlSize( monthView.MonthDimensions.Width, monthView.MonthDimensions.Height );
				float xRatio = (float) rect.Width / (float) controlSize.Width;
				float yRatio = (float) rect.Height / (float) controlSize.Height;
				float pageScale = System.Math.Min( xRatio, yRatio );
				e.Graphics.PageScale = pageScale;
				// Position is divided too, because the translation below is also scaled by
				// PageScale.
				newRect.Width = (int) System.Math.Round( newRect.Width / pageScale );
				newRect.Height = (int) System.Math.Round( newRect.Height / pageScale );
				newRect.X = (int) System.Math.Round( newRect.X / pageScale );
				newRect.Y = (int) System.Math.Round( newRect.Y / pageScale );
			}
			else if ( control is UltraDayView && newRect.Height > this.maxDayViewHeight )
			{
				newRect.Height = this.maxDayViewHeight;
			}

			// The control is sized to the rect and placed at the origin; its position on the page
			// comes from the Graphics translation.
			control.Size = newRect.Size;
			control.Location = System.Drawing.Point.Empty;

			UIElement element = ( (IUltraControlElement) control ).MainUIElement;
			// Layout is forced so the elements match the new size before printing.
			element.VerifyChildElements( true );

			// Translate, print, then undo the translation so later controls start from the same
			// transform.
			e.Graphics.TranslateTransform( (float)newRect.X, (float)newRect.Y );
			element.Print( e.Graphics, this.printDocument.ClipText );
			e.Graphics.TranslateTransform( (float)-newRect.X, (float)-newRect.Y );

			if ( pageScaleOrg != e.Graphics.PageScale )
			{
				e.Graphics.PageScale = pageScaleOrg;
			}
		}

		/// <summary>
		/// Walks the element tree. Each placeholder's rect is relative to the print control, which
		/// was drawn at the margin origin, so it is offset by the margin before its control prints;
		/// placeholders are not descended into.
		/// </summary>
		private void PrintPlaceHolders( UIElement element, System.Drawing.Printing.PrintPageEventArgs e )
		{
			if ( !element.HasChildElements )
				return;

			UIElementsCollection.UIElementEnumerator enumerator = element.ChildElements.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				UIElement childElem = enumerator.Current;
				if ( childElem is ScheduleControlPlaceHolderUIElement )
				{
					SchedulePlaceHolderType placeholder = ((ScheduleControlPlaceHolderUIElement)childElem).PlaceHolderType;
					System.Drawing.Rectangle rect = childElem.Rect;
					rect.Offset( e.MarginBounds.Left, e.MarginBounds.Top );

					this.PrintControlHelper( this.printDocument.GetPlaceHolderControl( placeholder ), rect, e );
				}
				else
				{
					this.PrintPlaceHolders( childElem, e );
				}
			}
		}

		#region PageHelpers – TriFold

		/// <summary>
		/// Daily, weekly, monthly and yearly sections carry dates; any other section style returns
		/// false.
		/// </summary>
		private bool IsDateSection( TriFoldSectionStyle style )
		{
			switch ( style )
			{
				case TriFoldSectionStyle.Daily:
				case TriFoldSectionStyle.Weekly:
				case TriFoldSectionStyle.Monthly:
				case TriFoldSectionStyle.Yearly:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Returns the panel with the lowest rank; on a tie the leftmost wins, since only a
		/// strictly lower rank replaces it. Example: Monthly, Daily, Weekly gives Center, and three
		/// non-date panels give Left.
		/// </summary>
		private static TriFoldArea GetLimitingTriFoldArea( TriFoldSectionStyle left, TriFoldSectionStyle center, TriFoldSectionStyle right )
		{
			TriFoldArea area = TriFoldArea.Left;

			int leftVal = GetLimitingTriFoldAreaHelper( left );
			int centerVal = GetLimitingTriFoldAreaHelper( center );
			if ( centerVal < leftVal )
			{
				area = TriFoldArea.Center;
				leftVal = centerVal;
			}

			if ( GetLimitingTriFoldAreaHelper( right ) < leftVal )
				area = TriFoldArea.Right;

			return area;
		}

		/// <summary>
		/// Rank by date unit, finest first: Daily 1 through Yearly 4, anything else 5.
		/// </summary>
		private static int GetLimitingTriFoldAreaHelper( TriFoldSectionStyle section )
		{
			switch ( section )
			{
				case TriFoldSectionStyle.Daily:
					return 1;
				case TriFoldSectionStyle.Weekly:
					return 2;
				case TriFoldSectionStyle.Monthly:
					return 3;
				case TriFoldSectionStyle.Yearly:
					return 4;
				default:
					return 5;
			}
		}

		/// <summary>
		/// Lays out the three panels from one shared cursor. When rendering, the limiting panel
		/// first publishes the page's date and owner range without rendering or advancing. Then the
		/// other panels render without touching the page info, and the limiting panel renders last
		/// and advances the cursor, so every panel reads the same DateIndex. In calculation-only
		/// mode the publishing pass is skipped.
		/// </summary>
		private void InitializePrintPageTriFold( bool calculationOnly )
		{
			PrintPageInfo pageInfo = this.workingPageInfo;

			// Since the LimitingTriFoldSection controls how many pages are printed, 
			// we have to change the range over which it will print. No printing in this 
			// first step; just updating the page info; therefore, updateCurrentDateRange
			// is set to true.
			//
			if ( !calculationOnly )
			{
				switch ( this.limitingTriFoldArea )
				{
					case TriFoldArea.Left:
						this.InitializePrintPageTriFoldHelper( true, this.triFoldLeft, false, true );
						break;
					case TriFoldArea.Center:
						this.InitializePrintPageTriFoldHelper( true, this.triFoldCenter, false, true );
						break;
					case TriFoldArea.Right:
						this.InitializePrintPageTriFoldHelper( true, this.triFoldRight, false, true );
						break;
				}
			}

			// Now, actually print.
			if ( this.limitingTriFoldArea != TriFoldArea.Left )
			{
				this.InitializePrintPageTriFoldHelper( calculationOnly, this.triFoldLeft, false, false );
			}

			if ( this.limitingTriFoldArea != TriFoldArea.Center )
			{
				this.InitializePrintPageTriFoldHelper( calculationOnly, this.triFoldCenter, false, false );
			}

			if ( this.limitingTriFoldArea != TriFoldArea.Right )
			{
				this.InitializePrintPageTriFoldHelper( calculationOnly, this.triFoldRight, false, false );
			}

			switch ( this.limitingTriFoldArea )
			{
				case TriFoldArea.Left:
					this.InitializePrintPageTriFoldHelper( calculationOnly, this.triFoldLeft, true, false );
					break;
				case TriFoldArea.Center:
					this.InitializePrintPageTriFoldHelper( calculationOnly, this.triFoldCenter, true, false );
					break;
				case TriFoldArea.Right:
					this.InitializePrintPageTriFoldHelper( calculationOnly, this.triFoldRight, true, false );
					break;
			}

			// Only remaining dates decide whether another tri-fold page follows, replacing the
			// owner-aware result set by the limiting panel.
			pageInfo.HasMorePagesToPrint = pageInfo.DateIndex < pageInfo.DatesToPrint.Length;

			// Without a date-based limiting panel the job is one page.
			if ( !this.triFoldHasDateSection )
			{
				pageInfo.HasMorePagesToPrint = false;
			}
		}

		private void InitializePrintPageTriFoldHelper( bool calculationOnly, TriFoldSectionStyle style, bool updatePageInfoForNextPage, bool updateCurrentDateRange )
		{
			// PagePerOwner forces one owner per page (True); any other layout merges owners
			// (False). Weekly panels use the week view and monthly panels whole months, and other
			// section styles lay out nothing here.
			DefaultableBoolean ownerPerPage = ( this.printDocument.TriFoldLayoutStyle == TriFoldLayoutStyle.PagePerOwner ) ? DefaultableBoolean.True : DefaultableBoolean.False;
			switch ( style )
			{
				case TriFoldSectionStyle.Daily:
					this.InitializePrintPageDaily( calculationOnly, updatePageInfoForNextPage, updateCurrentDateRange, ownerPerPage );
					break;
				case TriFoldSectionStyle.Weekly:
					this.InitializePrintPageWeekly( calculationOnly, updatePageInfoForNextPage, updateCurrentDateRange, WeeklyLayoutStyle.WeekView, ownerPerPage );
					break;
				case TriFoldSectionStyle.Monthly:
					this.InitializePrintPageMonthly( calculationOnly, updatePageInfoForNextPage, updateCurrentDateRange, MonthlyLayoutStyle.OneMonthPerPage, ownerPerPage );
					break;
				case TriFoldSectionStyle.Yearly:
					this.InitializePrintPageYearly( calculationOnly, updatePageInfoForNextPage, updateCurrentDateRange );
					break;
			}
		}

		#endregion //PageHelpers – TriFold

		#region PageHelpers – Calendar Details

		/// <summary>
		/// Fills the page with appointment details day by day until the height runs out, a break
		/// mode boundary is reached, or the dates run out. Each item is measured with the printer
		/// Graphics; a description that does not fit is split, and the rest is kept in
		/// AppointmentDescriptionRemaining for the next page, which resumes at AppointmentIndex.
		/// The finally block disposes the formats and publishes the collected items on every exit
		/// path.
		/// </summary>
		private void InitializeCalendarDetailsPage( bool calculationOnly, System.Drawing.Size sizeAvailable )
		{
			PrintPageInfo pageInfo = this.workingPageInfo;
			UltraCalendarInfo calendarInfo = this.calendarInfo;

			System.Collections.ArrayList itemList = new System.Collections.ArrayList();

			System.Drawing.Graphics gMeasure = this.GetMeasurementGraphics();

			System.Drawing.StringFormat sfLeft = new System.Drawing.StringFormat( System.Drawing.StringFormatFlags.NoWrap );
			System.Drawing.StringFormat sfWrap = new System.Drawing.StringFormat( System.Drawing.StringFormatFlags.FitBlackBox | System.Drawing.StringFormatFlags.LineLimit );
			sfWrap.Trimming = System.Drawing.StringTrimming.Character;

			bool firstDay = true;
			System.DateTime dateBreak = System.DateTime.MinValue;
			CalendarDetailsBreakMode breakMode = this.printDocument.CalendarDetailsBreakMode;

			try
			{
				do
				{
					// Loads the current day's appointments or skips ahead to the next day that has
					// any; false means no dates remain.
					if ( !this.InitializeCalendarDetailsAppointments( pageInfo ) )
					{
						pageInfo.HasMorePagesToPrint = false;
						return;
					}

					System.DateTime date = pageInfo.DatesToPrint[ pageInfo.DateIndex ];

					// The first day on a page sets the break reference, and later days are checked
					// against it.
					if ( firstDay )
					{
						firstDay = false;
						dateBreak = date;
					}
					else
					{
						switch ( breakMode )
						{
							case CalendarDetailsBreakMode.None:
								break;
							// Day mode puts one day on a page.
							case CalendarDetailsBreakMode.Day:
								return;
							case CalendarDetailsBreakMode.Week:
							{
								// Week mode stops when the day is 7 or more days after the
								// reference or falls in a different week number.
								if ( date.Subtract( dateBreak ).TotalDays >= 7 )
									return;
							
								int weekBreak = calendarInfo.GetWeekNumberForDate( dateBreak );
								int weekDate = calendarInfo.GetWeekNumberForDate( date );
								if ( weekDate != weekBreak )
									return;

								break;
							}
							// Month and year modes stop when the month or year changes.
							case CalendarDetailsBreakMode.Month:
							{
								if ( date.Year != dateBreak.Year || date.Month != dateBreak.Month )
									return;

								break;
							}
							case CalendarDetailsBreakMode.Year:
							{
								if ( date.Year != dateBreak.Year )
									return;

								break;
							}
						}
					}

					DateHeaderInfo headerInfo = null;
					// Each day on the page gets its own header object rather than the shared
					// calendar details header info.
					if ( this.printDocument.IncludeDateHeaderArea)
					{
						headerInfo = new DateHeaderInfo( this, DateHeaderSection.CalendarDetails );

						// A page whose first item resumes a day part way through uses the
						// continued caption.
						if ( itemList.Count == 0 && pageInfo.AppointmentIndex > 0 )
						{
							headerInfo.CaptionTemplate = Infragistics.Shared.SR.GetString( "PrintCalendarDetailsContinuedDateHeader" );
						}

						this.InitializeDateHeader( headerInfo, date, date, false, false, true );
						// The header height plus 3 pixels of spacing comes off the space left.
						sizeAvailable.Height -= ( headerInfo.AreaHeight + 3 );
					}

					// If the header left no room, the day is not started on this page.
					if ( sizeAvailable.Height <= 0 )
						return;

					// AppointmentIndex is saved on every pass, so a page that stops resumes at
					// this appointment.
					for ( int i = pageInfo.AppointmentIndex; i < pageInfo.Appointments.Length; i++ )
					{
						Appointment appt = pageInfo.Appointments[ i ];
						pageInfo.AppointmentIndex = i;

						CalendarDetailItem item = new CalendarDetailItem( appt, this );
						// The header is attached to the day's first item only and cleared right
						// after.
						item.DateHeader = headerInfo;
						System.Drawing.Font headerFont = this.printCache.CalDetailHeaderFont;
						System.Drawing.Font descFont = this.printCache.CalDetailDescFont;

						// Label column width, capped at three quarters of the page width; the
						// description gets the rest minus 2.
						item.AppointmentTimeRangeWidth = this.CalculateCalDetailsLabelAreaExtent( sizeAvailable.Width, headerFont, gMeasure, sfLeft );
						headerInfo = null;

						string descRemaining = pageInfo.AppointmentDescriptionRemaining;
						int descExtent = sizeAvailable.Width - item.AppointmentTimeRangeWidth - 2;

						// A description carried over from the previous page prints first with no
						// header row, and is split again if it still does not fit.
						if ( descRemaining != null )
						{
							itemList.Add( item );
							item.AppointmentHeaderHeight = 0;
							item.IsFirstInstance = false;

							int charsFitted, linesFilled;
							System.Drawing.Size descSize = System.Drawing.Size.Ceiling( gMeasure.MeasureString( descRemaining, descFont, new System.Drawing.Size( descExtent, sizeAvailable.Height ), sfWrap, out charsFitted, out linesFilled ) );
							item.AppointmentDetailsHeight = descSize.Height;
							item.TotalAppointmentHeight = item.AppointmentDetailsHeight;

							if ( charsFitted < descRemaining.Length )
							{
								item.Description = descRemaining.Substring( 0, charsFitted );

								// Update PageInfo
								pageInfo.AppointmentDescriptionRemaining = descRemaining.Substring( charsFitted );

								// Save out calendar details and return
								pageInfo.HasMorePagesToPrint = true;
								return;
							}
							else
							{
								item.Description = descRemaining;

								// Save out calendar details and return
								pageInfo.AppointmentDescriptionRemaining = null;

								// Subtract out cal detail's height.
								sizeAvailable.Height -= ( descSize.Height + 3 );
							}
						}
						else
						{
							// A later day of an appointment already printed shows a
							// repeated-description text instead of the description.
							item.IsFirstInstance = this.IsFirstInstance( pageInfo, appt );


							// Single-day appointments show start to end. A multi-day appointment
							// shows the all-day text on days after its start, and on its start day
							// runs from its start to midnight of the next day.
							if ( !appt.IsMultiDay )
							{
								item.TimeRange = string.Format( Infragistics.Shared.SR.GetString( "PrintCalendarDetailsApptTimeRange" ), appt.StartDateTime, appt.EndDateTime );
							}
							else
							{
								if ( appt.StartDateTime.Date != date.Date )
								{
									item.TimeRange = Infragistics.Shared.SR.GetString( "PrintCalendarDetailsApptTimeRangeAllDay" );
								}
								else
								{
									item.TimeRange = string.Format( Infragistics.Shared.SR.GetString( "PrintCalendarDetailsApptTimeRange" ), appt.StartDateTime, date.Date.AddDays( 1 ) );
								}
							}

							// Subject and location are combined when both exist, otherwise
							// whichever exists, otherwise empty.
							bool hasSubject = ( appt.Subject != null && appt.Subject.Length > 0 );
							bool hasLocation = ( appt.Location != null && appt.Location.Length > 0 );

							if ( hasSubject && hasLocation )
							{
								item.AppointmentInfo = string.Format( Infragistics.Shared.SR.GetString( "PrintCalendarDetailsApptSubjectLocationCombined" ), appt.Subject, appt.Location );
							}
							else if ( hasSubject )
							{
								item.AppointmentInfo = appt.Subject;
							}
							else if ( hasLocation )
							{
								item.AppointmentInfo = appt.Location;
							}
							else
							{
								item.AppointmentInfo = String.Empty;
							}

							System.Drawing.Size headerLabelExtent = System.Drawing.Size.Ceiling( gMeasure.MeasureString( item.TimeRange, headerFont, item.AppointmentTimeRangeWidth, sfLeft ) );
							System.Drawing.Size headerInfoExtent;
							if ( item.AppointmentInfo == String.Empty )
							{
								headerInfoExtent = System.Drawing.Size.Empty;
							}
							else
							{
								headerInfoExtent = System.Drawing.Size.Ceiling( gMeasure.MeasureString( item.AppointmentInfo, headerFont, descExtent, sfWrap ) );
							}

							// The header row is as tall as the taller of the time range and the
							// wrapped subject and location.
							item.AppointmentHeaderHeight = System.Math.Max( headerLabelExtent.Height, headerInfoExtent.Height );

							// Subtract out header's height, plus 2 for the extra spacing between the header items and
							// the actual description.
							//
							sizeAvailable.Height -= ( item.AppointmentHeaderHeight + 2 );

							// If none of items will fit, save out calendar details and return
							if ( sizeAvailable.Height <= 0 )
								return;

							if ( !item.IsFirstInstance )
							{
								item.Description = Infragistics.Shared.SR.GetString( "PrintCalendarDetailsApptDescriptionRepeated" );
							}
							else if ( appt.Description == null )
							{
								item.Description = String.Empty;
							}
							else
							{
								item.Description = appt.Description == null ? String.Empty : appt.Description;
							}

							int charsFitted, linesFilled;
							// Measured against the height left, so charsFitted and linesFilled
							// report how much of the text fits on this page.
							System.Drawing.Size descSize = System.Drawing.Size.Ceiling( gMeasure.MeasureString( item.Description, descFont, new System.Drawing.Size( descExtent, sizeAvailable.Height ), sfWrap, out charsFitted, out linesFilled ) );
							item.AppointmentDetailsHeight = descSize.Height;
							item.TotalAppointmentHeight = item.AppointmentHeaderHeight + 2 + item.AppointmentDetailsHeight;

							// Not one line fits: the item stays for the next page, which resumes
							// at this appointment.
							if ( linesFilled < 1 && item.Description.Length > 0 )
							{
								pageInfo.HasMorePagesToPrint = true;
								return;
							}

							// Only a first instance is split; its remainder carries over to the
							// next page.
							if ( item.IsFirstInstance && charsFitted < item.Description.Length )
							{
								itemList.Add( item );
								pageInfo.AppointmentDescriptionRemaining = item.Description.Substring( charsFitted );
								item.Description = item.Description.Substring( 0, charsFitted );

								// Save out calendar details and return.
								pageInfo.HasMorePagesToPrint = true;
								return;
							}

							// Subtract out cal detail's height.
							sizeAvailable.Height -= descSize.Height;

							itemList.Add( item );
						}
					}

					// Day done: the cursor moves to the next date and the appointments are cleared
					// so the next pass loads that day.
					pageInfo.MoveIndexTo( date.AddDays( 1 ) );
					pageInfo.Appointments = null;
					pageInfo.AppointmentIndex = -1;
				}
				while ( sizeAvailable.Height > 0 );
			}
			finally
			{
				if ( sfLeft != null )
					sfLeft.Dispose();

				if ( sfWrap != null )
					sfWrap.Dispose();

				this.currentPageCalendarDetails = (CalendarDetailItem[]) itemList.ToArray( typeof( CalendarDetailItem ) );
			}
		}

		/// <summary>
		/// Estimates the time label column: the all-day text and eleven time ranges formatted with
		/// December 20 to 30 of year 9999 at 00:59:59.999 are measured, 20 pixels are added to
		/// each, and the widest is capped at 75% of the width. Example: 800 available caps the
		/// column at 600.
		/// </summary>
		private int CalculateCalDetailsLabelAreaExtent( int widthAvailable, System.Drawing.Font labelFont, System.Drawing.Graphics g, System.Drawing.StringFormat sf )
		{
			// create some strings to approximate what the date range string will look like.
			// put them in an array to measure all and determine our max.

			string allDayTimeRange = Infragistics.Shared.SR.GetString( "PrintCalendarDetailsApptTimeRangeAllDay" );
			string timeRange = Infragistics.Shared.SR.GetString( "PrintCalendarDetailsApptTimeRange" );
			string [] strs = new string[12];

			strs[0] = allDayTimeRange;
			for ( int i = 1; i < strs.Length; i++ )
			{
				System.DateTime bigDateTime = new System.DateTime( 9999, 12, 19 + i, 00, 59, 59, 999 );
				strs[i] = string.Format( timeRange, bigDateTime, bigDateTime );
			}

			int maxWidth = 0;
			for ( int i = 0; i < strs.Length; i++ )
			{
				if ( strs[i] != null )
				{
					int measure = System.Drawing.Size.Ceiling( g.MeasureString( strs[i], labelFont, System.Drawing.Point.Empty, sf ) ).Width;
					measure += 20; // about twenty pixels of padding

					if ( measure > maxWidth )
						maxWidth = measure;
				}
			}

			return System.Math.Min( maxWidth, (int) (widthAvailable * 0.75) );
		}

		/// <summary>
		/// Resumes the day already loaded, if any. Otherwise it moves through the dates, skipping
		/// days with no Day object or no appointments, and loads the first non-empty day's
		/// appointments at index 0; false when the dates run out.
		/// </summary>
		private bool InitializeCalendarDetailsAppointments( PrintPageInfo pageInfo )
		{
			if ( pageInfo.Appointments != null )
				return true;

			if ( pageInfo.DateIndex >= pageInfo.DatesToPrint.Length )
				return false;

			System.DateTime date = pageInfo.DatesToPrint[ pageInfo.DateIndex ];
			Day day = this.calendarInfo.GetDay( date, false );
			while ( day == null || day.Appointments.Count == 0 )
			{
				pageInfo.MoveIndexTo( date.AddDays( 1.0 ) );
				if ( pageInfo.DateIndex >= pageInfo.DatesToPrint.Length )
					return false;

				date = pageInfo.DatesToPrint[ pageInfo.DateIndex ];
				day = this.calendarInfo.GetDay( date, false );
			}

			pageInfo.Appointments = (Appointment[]) day.Appointments.All;
			pageInfo.AppointmentIndex = 0;

			return true;
		}

		/// <summary>
		/// First instance when this is the first date printed or when the previous date in the list
		/// is before the appointment's start date. Example: an appointment from March 3 to 5
		/// printed on March 4 right after March 3 is a repeat; with March 4 as the first date
		/// printed it is a first instance.
		/// </summary>
		private bool IsFirstInstance( PrintPageInfo pageInfo, Appointment appt )
		{
			int currentIndex = pageInfo.DateIndex - 1;
			if ( currentIndex < 0 )
				return true;

			System.DateTime apptStartDate = appt.StartDateTime.Date;
			System.DateTime prevDate = pageInfo.DatesToPrint[ currentIndex ];

			return prevDate < apptStartDate;
		}

		/// <summary>
		/// True at the first date with activity; an empty array gives false.
		/// </summary>
		private static bool DoesDateRangeHaveActivity( UltraCalendarInfo calInfo, System.DateTime[] dates )
		{
			foreach ( System.DateTime date in dates )
			{
				if ( calInfo.DoesDateRangeHaveActivity( date ) )
				{
					return true;
				}
			}

			return false;
		}

		#endregion //PageHelpers – Calendar Details

		#region PageHelpers – Memo

		/// <summary>
		/// Lays out memo items from AppointmentIndex until space or the break mode ends the page.
		/// Each appointment prints in this order: owner title, subject, location, start, end,
		/// recurrence, pattern, description. LastPrintedMemoField and
		/// AppointmentDescriptionRemaining let the first item on the next page resume after the
		/// last field printed or inside its description.
		/// </summary>
		private void InitializeMemoPage( bool calculationOnly, System.Drawing.Size sizeAvailable )
		{
			PrintPageInfo pageInfo = this.workingPageInfo;

			System.Collections.ArrayList memoList = new System.Collections.ArrayList( );

			System.Drawing.Graphics gMeasure = this.GetMeasurementGraphics();

			System.Drawing.StringFormat sfLeft = new System.Drawing.StringFormat( System.Drawing.StringFormatFlags.NoWrap );
			System.Drawing.StringFormat sfWrap = new System.Drawing.StringFormat( System.Drawing.StringFormatFlags.FitBlackBox | System.Drawing.StringFormatFlags.LineLimit );
			sfWrap.Trimming = System.Drawing.StringTrimming.Character;

			System.Drawing.Font labelFont = this.printCache.MemoLabelFont;
			System.Drawing.Font titleFont = this.printCache.MemoTitleFont;
			System.Drawing.Font valueFont = this.printCache.MemoValueFont;

			// Fixed 15-pixel gaps after the subject and location block and after each item.
			int verticalSpacingBetweenFields = 15;
			int verticalSpacingBetweenItems = 15;

			MemoBreakMode breakMode = this.printDocument.MemoBreakMode;
			for ( int i = pageInfo.AppointmentIndex; i < pageInfo.Appointments.Length; i++ )
			{
				Appointment appt = pageInfo.Appointments[ i ];

				// When having to break within an item, if this is the first item, we need
				// to repeat the header information. When not breaking, the first item may
				// not fit and there's no information to repeat, so we ignore the !firstItem
				// condition.
				//
				bool firstItem = ( memoList.Count == 0 );
				MemoItem memo = new MemoItem( appt, this );
				MemoField fieldToPrint= MemoField.First;
				if ( firstItem )
				{
					// Resumes at the field after the last one printed. After a finished item
					// (Description) with no description left, a new item starts at the title.
					if ( pageInfo.LastPrintedMemoField != MemoField.Description )
					{
						fieldToPrint = pageInfo.LastPrintedMemoField + 1;
					}
					else 
					{
						if ( pageInfo.AppointmentDescriptionRemaining != null )
						{
							fieldToPrint = MemoField.Description;
						}
					}
				}

				// Computed for every appointment, though the value depends only on width, font and
				// labels.
				int labelExtent = this.CalculateMemoLabelAreaExtent( sizeAvailable.Width, labelFont, gMeasure, sfLeft );
				memo.LabelColumnWidth = labelExtent;

				// Values get the width left after the label column and a 5-pixel gap.
				int fieldExtent = sizeAvailable.Width - ( labelExtent + 5 );

				if ( fieldToPrint <= MemoField.First )
				{
					// The owner title row prints for every later item, and for the first item only
					// when the owner has a name.
					if ( !firstItem || ( appt.Owner.NameResolved != null && appt.Owner.NameResolved.Length > 0 ) )
					{
						memo.OwnerName = appt.Owner.NameResolved;
						int ownerNameHeight = ( memo.OwnerName == null || memo.OwnerName.Length == 0 ) ? 0 : System.Drawing.Size.Ceiling( gMeasure.MeasureString( memo.OwnerName, titleFont, sizeAvailable.Width, sfLeft ) ).Height;
						// Title height plus 4, followed by 15 pixels of spacing.
						ownerNameHeight += 4;

						sizeAvailable.Height -= ownerNameHeight;
						sizeAvailable.Height -= 15; // content before space

						// A later item whose title does not fit is left wholly for the next page;
						// the first item always places its title.
						if ( sizeAvailable.Height <= 0 && !firstItem )
							break;

						pageInfo.LastPrintedMemoField = MemoField.First;
						memo.TitleHeight = ownerNameHeight;
						memo.TotalHeight += ownerNameHeight + 15;
					}
				}

				if ( fieldToPrint <= MemoField.Subject && appt.Subject != null )
				{
					memo.Subject = appt.Subject;
					int subjectHeight = CalculateMemoFieldHeight( gMeasure, labelFont, Infragistics.Shared.SR.GetString( "PrintMemoLabel_Subject" ), labelExtent, sfLeft, valueFont, memo.Subject, fieldExtent, sfWrap );
					sizeAvailable.Height -= subjectHeight;

					// Overflow handling, the same for each field: a later item in a break-inside
					// mode is dropped from this page with LastPrintedMemoField set to Description,
					// so with no description carried over the next page starts it at the title.
					// The first item, or any item in whole-item mode, is added with what it has
					// and the page ends. AppointmentIndex is not advanced, so the next page
					// returns to this appointment.
					if ( sizeAvailable.Height <= 0 )
					{
						if ( !firstItem && breakMode != MemoBreakMode.BreakAfterWholeItem )
						{
							// We're going to break in the middle of the item.
							//
							pageInfo.LastPrintedMemoField = MemoField.Description;
							break;
						}
						else
						{
							// Add what we have and get outta' here.
							//
							memoList.Add( memo );
							break;
						}
					}
					pageInfo.LastPrintedMemoField = MemoField.Subject;
					memo.SubjectHeight = subjectHeight;
					memo.TotalHeight += subjectHeight;
				}

				if ( fieldToPrint <= MemoField.Location && appt.Location != null )
				{
					memo.Location = appt.Location;
					int locationHeight = CalculateMemoFieldHeight( gMeasure, labelFont, Infragistics.Shared.SR.GetString( "PrintMemoLabel_Location" ), labelExtent, sfLeft, valueFont, memo.Location, fieldExtent, sfWrap );

					sizeAvailable.Height -= locationHeight;

					if ( sizeAvailable.Height <= 0 )
					{
						if ( !firstItem && breakMode != MemoBreakMode.BreakAfterWholeItem )
						{
							// We're going to break in the middle of the item.
							//
							pageInfo.LastPrintedMemoField = MemoField.Description;
							break;
						}
						else
						{
							// Add what we have - if anything - and get outta' here.
							//
							memoList.Add( memo );
							break;
						}
					}

					pageInfo.LastPrintedMemoField = MemoField.Location;
					memo.LocationHeight = locationHeight;
					memo.TotalHeight += locationHeight;
				}

				// The spacing after the subject and location block is added only when either was
				// present.
				if ( memo.Location != null || memo.Subject != null )
				{
					sizeAvailable.Height -= verticalSpacingBetweenFields;
					memo.TotalHeight += verticalSpacingBetweenFields;

					if ( sizeAvailable.Height <= 0 )
					{
						if ( !firstItem && breakMode != MemoBreakMode.BreakAfterWholeItem )
						{
							// We're going to break in the middle of the item.
							//
							pageInfo.LastPrintedMemoField = MemoField.Description;
							break;
						}
						else
						{
							// Add what we have and get outta' here.
							//
							memoList.Add( memo );
							break;
						}
					}
				}

				if ( fieldToPrint <= MemoField.Start )
				{
					// Start and end use the standard full date and short time pattern "f".
					memo.Start = appt.StartDateTime.ToString( "f" );
					int startHeight = CalculateMemoFieldHeight( gMeasure, labelFont, Infragistics.Shared.SR.GetString( "PrintMemoLabel_Start" ), labelExtent, sfLeft, valueFont, memo.Start, fieldExtent, sfWrap );

					sizeAvailable.Height -= startHeight;

					if ( sizeAvailable.Height <= 0 )
					{
						if ( !firstItem && breakMode != MemoBreakMode.BreakAfterWholeItem )
						{
							// We're going to break in the middle of the item.
							//
							pageInfo.LastPrintedMemoField = MemoField.Description;
							break;
						}
						else
						{
							// Add what we have - if anything - and get outta' here.
							//
							memoList.Add( memo );
							break;
						}
					}

					pageInfo.LastPrintedMemoField = MemoField.Start;
					memo.StartHeight = startHeight;
					memo.TotalHeight += startHeight;
				}

				if ( fieldToPrint <= MemoField.End )
				{
					memo.End = appt.EndDateTime.ToString( "f" );
					int endHeight = CalculateMemoFieldHeight( gMeasure, labelFont, Infragistics.Shared.SR.GetString( "PrintMemoLabel_End" ), labelExtent, sfLeft, valueFont, memo.End, fieldExtent, sfWrap );

					sizeAvailable.Height -= endHeight;

					if ( sizeAvailable.Height <= 0 )
					{
						if ( !firstItem && breakMode != MemoBreakMode.BreakAfterWholeItem )
						{
							// We're going to break in the middle of the item.
							//
							pageInfo.LastPrintedMemoField = MemoField.Description;
							break;
						}
						else
						{
							// Add what we have - if anything - and get outta' here.
							//
							memoList.Add( memo );
							break;
						}
					}

					pageInfo.LastPrintedMemoField = MemoField.End;
					memo.EndHeight = endHeight;
					memo.TotalHeight += endHeight;

					// Item spacing also follows the end time.
					sizeAvailable.Height -= verticalSpacingBetweenItems;
					memo.TotalHeight += verticalSpacingBetweenItems;

					if ( sizeAvailable.Height <= 0 )
					{
						if ( !firstItem && breakMode != MemoBreakMode.BreakAfterWholeItem )
						{
							// We're going to break in the middle of the item.
							//
							pageInfo.LastPrintedMemoField = MemoField.Description;
							break;
						}
						else
						{
							// Add what we have and get outta' here.
							//
							memoList.Add( memo );
							break;
						}
					}
				}

				// Recurrence rows print only when the calendar allows recurring appointments.
				if ( this.calendarInfo.AllowRecurringAppointments )
				{
					// A non-recurring appointment shows the no-recurrence text in the recurrence
					// row and no pattern row.
					if ( appt.Recurrence == null && appt.RecurringAppointmentRoot == null )
					{
						if ( fieldToPrint <= MemoField.Recurrence )
						{
							memo.Recurrence = Infragistics.Shared.SR.GetString( "PrintMemo_NoRecurrenceInformation" );
							int recurrenceHeight = CalculateMemoFieldHeight( gMeasure, labelFont, Infragistics.Shared.SR.GetString( "PrintMemoLabel_Recurrence" ), labelExtent, sfLeft, valueFont, memo.Recurrence, fieldExtent, sfWrap );

							sizeAvailable.Height -= recurrenceHeight;

							if ( sizeAvailable.Height <= 0 )
							{
								if ( !firstItem && breakMode != MemoBreakMode.BreakAfterWholeItem )
								{
									// We're going to break in the middle of the item.
									//
									pageInfo.LastPrintedMemoField = MemoField.Description;
									break;
								}
								else
								{
									// Add what we have - if anything - and get outta' here.
									//
									memoList.Add( memo );
									break;
								}
							}

							pageInfo.LastPrintedMemoField = MemoField.Recurrence;
							memo.RecurrenceHeight = recurrenceHeight;
							memo.TotalHeight += recurrenceHeight;
						}
					}
					else
					{
						AppointmentRecurrence recurrence;
						// An occurrence reads its pattern from the root appointment.
						if ( appt.IsRecurringAppointmentRoot )
						{
							recurrence = appt.Recurrence;
						}
						else
						{
							// If it is not the root, it must be an instance of a recurring appointment, 
							// and that has a reference to the root appointment.
							// We will not print exception appointments, this is a deliberate design decision.
							recurrence = appt.RecurringAppointmentRoot.Recurrence;
						}


						if ( fieldToPrint <= MemoField.Recurrence )
						{
							// Only the four listed frequencies set a text; any other leaves
							// Recurrence null.
							switch ( recurrence.PatternFrequency )
							{
								case RecurrencePatternFrequency.Daily:
									memo.Recurrence = Infragistics.Shared.SR.GetString( "PrintMemo_RecurrenceDaily" );
									break;
								case RecurrencePatternFrequency.Weekly:
									memo.Recurrence = Infragistics.Shared.SR.GetString( "PrintMemo_RecurrenceWeekly" );
									break;
								case RecurrencePatternFrequency.Monthly:
									memo.Recurrence = Infragistics.Shared.SR.GetString( "PrintMemo_RecurrenceMonthly" );
									break;
								case RecurrencePatternFrequency.Yearly:
									memo.Recurrence = Infragistics.Shared.SR.GetString( "PrintMemo_RecurrenceYearly" );
									break;
							}

							int recurrenceHeight = CalculateMemoFieldHeight( gMeasure, labelFont, Infragistics.Shared.SR.GetString( "PrintMemoLabel_Recurrence" ), labelExtent, sfLeft, valueFont, memo.Recurrence, fieldExtent, sfWrap );
							
							sizeAvailable.Height -= recurrenceHeight;

							if ( sizeAvailable.Height <= 0 )
							{
								if ( !firstItem && breakMode != MemoBreakMode.BreakAfterWholeItem )
								{
									// We're going to break in the middle of the item.
									//
									pageInfo.LastPrintedMemoField = MemoField.Description;
									break;
								}
								else
								{
									// Add what we have - if anything - and get outta' here.
									//
									memoList.Add( memo );
									break;
								}
							}

							pageInfo.LastPrintedMemoField = MemoField.Recurrence;
							memo.RecurrenceHeight = recurrenceHeight;
							memo.TotalHeight += recurrenceHeight;
						}

						if ( fieldToPrint <= MemoField.RecurrencePattern )
						{
							// The pattern text is built from the appointment's
							// OriginalStartDateTime.
							memo.RecurrencePattern = this.GenerateRecurrencePatternDescription( appt.OriginalStartDateTime, recurrence );
							int patternHeight = CalculateMemoFieldHeight( gMeasure, labelFont, Infragistics.Shared.SR.GetString( "PrintMemoLabel_RecurrencePattern" ), labelExtent, sfLeft, valueFont, memo.RecurrencePattern, fieldExtent, sfWrap );

							sizeAvailable.Height -= patternHeight;

							if ( sizeAvailable.Height <= 0 )
							{
								if ( !firstItem && breakMode != MemoBreakMode.BreakAfterWholeItem )
								{
									// We're going to break in the middle of the item.
									//
									pageInfo.LastPrintedMemoField = MemoField.Description;
									break;
								}
								else
								{
									// Add what we have - if anything - and get outta' here.
									//
									memoList.Add( memo );
									break;
								}
							}

							pageInfo.LastPrintedMemoField = MemoField.RecurrencePattern;
							memo.RecurrencePatternHeight = patternHeight;
							memo.TotalHeight += patternHeight;

						}

					}


					
					// Spacing after the recurrence block; overflow here adds the item and ends the
					// page in every break mode.
					sizeAvailable.Height -= verticalSpacingBetweenItems;
					memo.TotalHeight += verticalSpacingBetweenItems;

					if ( sizeAvailable.Height <= 0 )
					{
						memoList.Add( memo );
						break;
					}
				}

				// The description prints from the carried-over remainder when there is one,
				// measured in the full remaining width and height.
				if ( fieldToPrint <= MemoField.Description )
				{
					if ( appt.Description != null && appt.Description.Length > 0 )
					{
						if ( pageInfo.AppointmentDescriptionRemaining != null )
						{
							memo.Description = pageInfo.AppointmentDescriptionRemaining;
						}
						else
						{
							memo.Description = appt.Description;
						}

						int charsFitted, linesFilled;
						System.Drawing.Size descSize = System.Drawing.Size.Ceiling( gMeasure.MeasureString( memo.Description, valueFont, sizeAvailable, sfWrap, out charsFitted, out linesFilled ) );
						memo.DescriptionHeight = descSize.Height;

						// In whole-item mode, a later item whose description does not fit moves
						// entirely to the next page.
						if ( !firstItem && breakMode == MemoBreakMode.BreakAfterWholeItem && charsFitted < memo.Description.Length )
						{
							pageInfo.LastPrintedMemoField = MemoField.Description;
							break;
						}

						// Not a single line fits: the whole text carries over and the page ends.
						if ( linesFilled < 1 && memo.Description.Length > 0 )
						{
							pageInfo.AppointmentDescriptionRemaining = memo.Description;
							memo.Description = null;
							memo.DescriptionHeight = 0;
							break;
						}

						// Partial fit: the fitted part prints here and the rest carries over.
						if ( charsFitted < memo.Description.Length )
						{
							pageInfo.AppointmentDescriptionRemaining = memo.Description.Substring( charsFitted );
							memo.Description = memo.Description.Substring( 0, charsFitted );
							memo.TotalHeight += descSize.Height;
							memoList.Add( memo );

							pageInfo.LastPrintedMemoField = MemoField.Description;
							break;
						}
						else
						{
							pageInfo.AppointmentDescriptionRemaining = null;
							memo.TotalHeight += descSize.Height;
							sizeAvailable.Height -= memo.DescriptionHeight;
						}
					}

					pageInfo.LastPrintedMemoField = MemoField.Description;
				}

				// Finished item: the cursor moves to the next appointment and the item gap is
				// taken.
				memoList.Add( memo );

				pageInfo.LastPrintedMemoField = MemoField.Description;
				pageInfo.AppointmentIndex++;
				sizeAvailable.Height -= verticalSpacingBetweenItems;
				// BreakAfterEachItem puts one item on each page.
				if ( sizeAvailable.Height <= 0 || breakMode == MemoBreakMode.BreakAfterEachItem )
				{
					break;
				}
			}

			this.currentPageMemoItems = (MemoItem[]) memoList.ToArray( typeof( MemoItem ) );
			// More pages while appointments remain; a partly printed item keeps AppointmentIndex
			// on itself.
			pageInfo.HasMorePagesToPrint = pageInfo.AppointmentIndex < pageInfo.Appointments.Length;
		}

		/// <summary>
		/// A field row is as tall as the taller of its label and its wrapped value. Example: a
		/// 14-pixel label next to a three-line, 42-pixel value gives 42.
		/// </summary>
		private int CalculateMemoFieldHeight( System.Drawing.Graphics g, System.Drawing.Font labelFont, string label, int maxLabelExtent, System.Drawing.StringFormat sfLabel, System.Drawing.Font valueFont, string value, int maxValueExtent, System.Drawing.StringFormat sfValue )
		{
			int lblExtent = System.Drawing.Size.Ceiling( g.MeasureString( label, labelFont, maxLabelExtent, sfLabel ) ).Height;
			int valueExtent = System.Drawing.Size.Ceiling( g.MeasureString( value, valueFont, maxValueExtent, sfValue ) ).Height;

			return System.Math.Max( lblExtent, valueExtent );
		}

		/// <summary>
		/// The widest of the six field labels, capped at 75% of the available width.
		/// </summary>
		private int CalculateMemoLabelAreaExtent( int widthAvailable, System.Drawing.Font memoLabelFont, System.Drawing.Graphics g, System.Drawing.StringFormat sf )
		{
			string [] labels = new string[] {
				Infragistics.Shared.SR.GetString( "PrintMemoLabel_Subject" ),
				Infragistics.Shared.SR.GetString( "PrintMemoLabel_Location" ),
				Infragistics.Shared.SR.GetString( "PrintMemoLabel_Start" ),
				Infragistics.Shared.SR.GetString( "PrintMemoLabel_End" ),
				Infragistics.Shared.SR.GetString( "PrintMemoLabel_Recurrence" ),
				Infragistics.Shared.SR.GetString( "PrintMemoLabel_RecurrencePattern" )
			};

			int maxWidth = 0;
			for ( int i = 0; i < labels.Length; i++ )
			{
				if ( labels[i] != null )
				{
					int measure = System.Drawing.Size.Ceiling( g.MeasureString( labels[i], memoLabelFont, System.Drawing.Point.Empty, sf ) ).Width;
					if ( measure > maxWidth )
						maxWidth = measure;
				}
			}

			return System.Math.Min( maxWidth, (int) ( widthAvailable * 0.75 ) );
		}

		/// <summary>
		/// Builds a readable pattern description from resource format strings. The occurrence's
		/// time of day is applied to the given date to get a sample start and end. isDaily holds
		/// when the occurrence starts at midnight; with a duration of 0 or 1440 minutes it selects
		/// the forms without times. Daily patterns handle only all weekdays and all days; other day
		/// sets, and unlisted frequencies, give an empty string.
		/// </summary>
		private string GenerateRecurrencePatternDescription(System.DateTime date, AppointmentRecurrence recurrence )
		{
			System.DateTime occurrenceStart = recurrence.OccurrenceStartTime;
			System.TimeSpan time = occurrenceStart.TimeOfDay;
			System.TimeSpan duration = recurrence.OccurrenceDuration;
			int totalMinutes = (int) ( duration.TotalMinutes );
			int interval = recurrence.PatternInterval;
			int dayOfMonth = recurrence.PatternDayOfMonth;
			int monthOfYear = recurrence.PatternMonthOfYear;
			RecurrencePatternOccurrenceOfDayInMonth dayOfWeekOccurrence = recurrence.PatternOccurrenceOfDayInMonth;
			RecurrencePatternDaysOfWeek daysOfWeek = recurrence.PatternDaysOfWeek;

			System.DateTime actualStart = date.Date + time;
			System.DateTime actualEnd = actualStart + duration;

			bool isDaily = ( time == System.TimeSpan.Zero );
			switch ( recurrence.PatternFrequency )
			{
				case RecurrencePatternFrequency.Daily:
				{
					string rangeDescription;
					switch ( recurrence.PatternDaysOfWeek )
					{
						case RecurrencePatternDaysOfWeek.AllWeekdays:
							if ( isDaily )
							{
								if ( totalMinutes == 0 || totalMinutes == 24 * 60 )
								{
									return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Daily" ), Infragistics.Shared.SR.GetString( "Recurrence_Every_Weekday" ) );
								}
							}

							return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Daily_WithTime" ), Infragistics.Shared.SR.GetString( "Recurrence_Every_Weekday" ),
							this.GenerateRecurrenceInterval( actualStart, actualEnd, totalMinutes ) );

						case RecurrencePatternDaysOfWeek.All:
						{
							if ( isDaily )
							{
								if ( totalMinutes == 0 || totalMinutes == 24 * 60 )
								{
									// Interval 1 reads as every day, otherwise as every n days.
									if ( interval == 1 )
										return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Daily" ), Infragistics.Shared.SR.GetString( "Recurrence_Every_Day" ) );

									return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Daily" ), string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Every_Quantifier" ), Infragistics.Shared.SR.GetString( "LOC_Days", interval ) ) );
								}
							}

							rangeDescription = this.GenerateRecurrenceInterval( actualStart, actualEnd, totalMinutes );

							string daily;
							if ( interval == 1 )
							{
								daily = Infragistics.Shared.SR.GetString( "Recurrence_Every_Day" );
							}
							else
							{
								daily = Infragistics.Shared.SR.GetString( "Recurrence_Every_Quantifier", Infragistics.Shared.SR.GetString( "LOC_Days", interval ) );
							}

							return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Daily_WithTime" ), daily, rangeDescription );
						}
					}


					break;
				}
				case RecurrencePatternFrequency.Weekly:
				{
					// Weekly forms name the selected days and, for an interval above 1, the number
					// of weeks.
					string dowList = this.GenerateRecurrenceDayOfWeekList( daysOfWeek );

					if ( isDaily )
					{
						if ( totalMinutes == 0 || totalMinutes == 24 * 60 )
						{
							if ( interval == 1 )
							{
								return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Weekly_One_Week_DayList" ), string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Every_Quantifier" ), dowList ) );
							}

							return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Weekly_n_Weeks" ), string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Every_Quantifier" ), Infragistics.Shared.SR.GetString( "LOC_Weeks", interval ) ), dowList );
						}
					}

					string rangeDescription = this.GenerateRecurrenceInterval( actualStart, actualEnd, totalMinutes );

					if ( interval == 1 )
					{
						return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Weekly_One_Week_WithTime" ), dowList, rangeDescription );
					}
					else
					{
						return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Weekly_n_Weeks_WithTime" ),
							string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Every_Quantifier" ), Infragistics.Shared.SR.GetString( "LOC_Weeks", interval ) ), dowList,
							rangeDescription );
					}
				}
				case RecurrencePatternFrequency.Monthly:
				{
					// Explicit monthly patterns name a day number; calculated ones name an
					// occurrence (first to last) and a kind of day.
					if ( recurrence.PatternType == RecurrencePatternType.Explicit )
					{
						string quantifier;
						if ( interval == 1 )
						{
							quantifier = string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Every_Quantifier" ), Infragistics.Shared.SR.GetString( "LOC_Month", 1 ) );
						}
						else
						{
							quantifier = string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Every_Quantifier" ), Infragistics.Shared.SR.GetString( "LOC_Months", interval ) );
						}

						if ( isDaily )
						{
							if ( totalMinutes == 0 || totalMinutes == 24 * 60 )
							{
								return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Monthly_Explicit" ), Infragistics.Shared.SR.GetString( "Recurrence_DayNumber", dayOfMonth ), quantifier );
							}
						}

						string rangeDescription = this.GenerateRecurrenceInterval( actualStart, actualEnd, totalMinutes );

						return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Monthly_Explicit_WithTime" ), Infragistics.Shared.SR.GetString( "Recurrence_DayNumber", dayOfMonth ), quantifier, rangeDescription );
					}
					else
					{
						string dayOfMO = this.GenerateRecurrenceOccurrenceInMonth( dayOfWeekOccurrence );
						string dayOfWK = this.GenerateRecurrencePatternDayOfWeek( daysOfWeek );

						string quantifier;
						if ( interval == 1 )
						{
							quantifier = string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Every_Quantifier" ), Infragistics.Shared.SR.GetString( "LOC_Month", 1 ) );
						}
						else
						{
							quantifier = string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Every_Quantifier" ), Infragistics.Shared.SR.GetString( "LOC_Months", interval ) );
						}

						if ( isDaily )
						{
							if ( totalMinutes == 0 || totalMinutes == 24 * 60 )
							{
								return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Monthly_Calculated" ), dayOfMO, dayOfWK, quantifier );
							}
						}

						string rangeDescription = this.GenerateRecurrenceInterval( actualStart, actualEnd, totalMinutes );
						return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Monthly_Calculated_WithTime" ), dayOfMO, dayOfWK, quantifier, rangeDescription );
					}
				}
				case RecurrencePatternFrequency.Yearly:
				{
					// The month name comes from the calendar's months-of-year collection indexed
					// by PatternMonthOfYear.
					string monthName = this.calendarInfo.MonthsOfYear[ monthOfYear ].LongDescriptionResolved;

					if ( recurrence.PatternType == RecurrencePatternType.Explicit )
					{
						if ( isDaily )
						{
							if ( totalMinutes == 0 || totalMinutes == 24 * 60 )
							{
								return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Yearly_Explicit" ), monthName, dayOfMonth );
							}
						}

						string rangeDescription = this.GenerateRecurrenceInterval( actualStart, actualEnd, totalMinutes );
						return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Yearly_Explicit_WithTime" ), monthName, dayOfMonth, rangeDescription );
					}
					else
					{
						// Calculated yearly patterns always include the time description, unlike
						// the other forms.
						string dayOfMO = this.GenerateRecurrenceOccurrenceInMonth( dayOfWeekOccurrence );
						string dayOfWK = this.GenerateRecurrencePatternDayOfWeek( daysOfWeek );
						string rangeDescription = this.GenerateRecurrenceInterval( actualStart, actualEnd, totalMinutes );
						return string.Format( Infragistics.Shared.SR.GetString( "Recurrence_Yearly_Calculated_WithTime" ), dayOfMO, dayOfWK, monthName, rangeDescription );
					}
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Lists the selected weekday names. Bit i of the flags, 2 to the power i, is read as
		/// DayOfWeek i, with 0 for Sunday. One day uses "{0}"; more days use the resource format
		/// for that count, for example Recurrence_DayOfWeek3 for three days, filled with the names
		/// in Sunday-to-Saturday order.
		/// </summary>
		private string GenerateRecurrenceDayOfWeekList( RecurrencePatternDaysOfWeek daysOfWeek )
		{
			UltraCalendarInfo cal = this.calendarInfo;
			string formatString;
			string[] dayDescriptions;
			int dayList = 0;
			int daysPerWeek = 0;
			int index;
			RecurrencePatternDaysOfWeek patternToTest;

			for ( index = 0; index < 7; index++ )
			{
				patternToTest = (RecurrencePatternDaysOfWeek)System.Math.Pow( 2, index );
				if ( ( daysOfWeek & patternToTest ) != 0 )
				{
					daysPerWeek++;
				}
			}

			if ( daysPerWeek == 1 )
			{
				formatString = "{0}";
			}
			else
			{
				formatString = Infragistics.Shared.SR.GetString( ( string.Format( "Recurrence_DayOfWeek{0}", daysPerWeek ) ) );
			}

			dayDescriptions = new string[ daysPerWeek ];
			for ( index = 0; index < 7; index++ )
			{
				patternToTest = (RecurrencePatternDaysOfWeek)System.Math.Pow( 2, index );
				if ( ( daysOfWeek & patternToTest ) != 0 )
				{
                    dayDescriptions[dayList] = cal.DaysOfWeek[(System.DayOfWeek)index].LongDescriptionResolved;
					dayList++;
				}
			}

			return string.Format( formatString, dayDescriptions );
		}

		/// <summary>
		/// Describes the occurrence span in the largest unit giving whole or half values. Zero
		/// gives an at-time text; whole or half weeks (10080 minutes) count weeks, so 5040 gives
		/// 0.5 weeks; then whole or half days, so 720 gives 0.5 days and 2160 gives 1.5. Spans over
		/// a day otherwise use hours when whole or half (1530 gives 25.5) and minutes when not;
		/// shorter spans print start and end times.
		/// </summary>
		private string GenerateRecurrenceInterval( System.DateTime actualStart, System.DateTime actualEnd, int totalMinutes )
		{
			if ( totalMinutes == 0 )
			{
				return Infragistics.Shared.SR.GetString( "Recurrence_Time_At", actualStart );
			}
			else if ( totalMinutes % ( 60 * 24 * 7 ) == 0 || totalMinutes % ( 60 * 24 * 7 ) == ( ( 60 * 24 * 7 ) / 2 ) )
			{
				float quantity = (float) totalMinutes / ( 60 * 24 * 7 );
				if ( quantity == 1.0f )
				{
					return Infragistics.Shared.SR.GetString( "Recurrence_Time_From_For", actualStart, Infragistics.Shared.SR.GetString( "LOC_Week", 1 ) );
				}
				else
				{
					return Infragistics.Shared.SR.GetString( "Recurrence_Time_From_For", actualStart, Infragistics.Shared.SR.GetString( "LOC_Weeks", quantity ) );
				}
			}
			else if ( totalMinutes % ( 60 * 24 ) == 0 || totalMinutes % ( 60 * 24 ) == ( ( 60 * 24 ) / 2 ) )
			{
				float quantity = (float) totalMinutes / ( 60 * 24 );
				if ( quantity == 1.0f )
				{
					return Infragistics.Shared.SR.GetString( "Recurrence_Time_From_For", actualStart, Infragistics.Shared.SR.GetString( "LOC_Day", 1 ) );
				}
				else
				{
					return Infragistics.Shared.SR.GetString( "Recurrence_Time_From_For", actualStart, Infragistics.Shared.SR.GetString( "LOC_Days", quantity ) );
				}
			}
			else if ( totalMinutes > 24 * 60 )
			{
				if ( totalMinutes % 60 == 0 || totalMinutes % 60 == ( 60 / 2 ) )
				{
					float quantity = (float) totalMinutes / ( 60 );
					return Infragistics.Shared.SR.GetString( "Recurrence_Time_From_For", actualStart, Infragistics.Shared.SR.GetString( "LOC_Hours", quantity ) );
				}
				else
				{
					return Infragistics.Shared.SR.GetString( "Recurrence_Time_From_For", actualStart, Infragistics.Shared.SR.GetString( "LOC_Minutes", totalMinutes ) );
				}
			}
			else
			{
				return Infragistics.Shared.SR.GetString( "Recurrence_Time_From_To", actualStart, actualEnd );
			}
		}

		/// <summary>
		/// Maps the occurrence to its localized ordinal; unlisted values give an empty string.
		/// </summary>
		private string GenerateRecurrenceOccurrenceInMonth( RecurrencePatternOccurrenceOfDayInMonth patternDayInMonth )
		{
			switch ( patternDayInMonth )
			{
				case RecurrencePatternOccurrenceOfDayInMonth.First:
					return Infragistics.Shared.SR.GetString( "LOC_First" );
				case RecurrencePatternOccurrenceOfDayInMonth.Second:
					return Infragistics.Shared.SR.GetString( "LOC_Second" );
				case RecurrencePatternOccurrenceOfDayInMonth.Third:
					return Infragistics.Shared.SR.GetString( "LOC_Third" );
				case RecurrencePatternOccurrenceOfDayInMonth.Fourth:
					return Infragistics.Shared.SR.GetString( "LOC_Fourth" );
				case RecurrencePatternOccurrenceOfDayInMonth.Last:
					return Infragistics.Shared.SR.GetString( "LOC_Last" );
			}

			return string.Empty;
		}

		/// <summary>
		/// Named groups get their own word; any other combination is listed day by day.
		/// </summary>
		private string GenerateRecurrencePatternDayOfWeek( RecurrencePatternDaysOfWeek patternDaysOfWeek )
		{
			switch ( patternDaysOfWeek )
			{
				case RecurrencePatternDaysOfWeek.AllWeekdays:
					return Infragistics.Shared.SR.GetString( "Recurrence_WeekDay" );
				case RecurrencePatternDaysOfWeek.AllWeekendDays:
					return Infragistics.Shared.SR.GetString( "Recurrence_Weekend_Day" );
				case RecurrencePatternDaysOfWeek.All:
					return Infragistics.Shared.SR.GetString( "Recurrence_Day" );
				default:
					return this.GenerateRecurrenceDayOfWeekList( patternDaysOfWeek );
			}
		}

		#endregion //PageHelpers – Memo

		/// <summary>
		/// Disposing the manager releases the same state as ending a job.
		/// </summary>
		protected override void OnDispose()
		{
			this.FreeState();
		}




		/// <summary>
		/// Holds the hidden print control, the schedule views placed inside it, a printer
		/// measurement Graphics and fonts resolved from the document's appearances, each created on
		/// first access. It listens to the document's PropertyChanged so font changes mark fonts
		/// for rebuilding, and OnDispose unsubscribes and releases everything.
		/// </summary>
		internal class PrintCache : Infragistics.Shared.DisposableObject
		{
			private UltraDayView dayView = null;
			private UltraWeekView weekView = null;
			private UltraMonthViewSingle monthViewSingle = null;
			private UltraMonthViewMulti monthViewMulti = null;
			private UltraMonthViewMulti monthViewMultiDateHeader = null;
			private UltraSchedulePrintControl printControl = null;
			private UltraSchedulePrintDocument printDocument = null;

			private System.Drawing.Graphics measurementGraphics = null;
			private PrintManager printManager = null;

			private bool isDateCaptionFontDirty = true;
			private bool isDayCaptionFontDirty = true;
			private bool isBaseFontDirty = true;
			private bool isNoteFontDirty = true;
			private bool isCalDetailHeaderFontDirty = true;
			private bool isCalDetailDescFontDirty = true;
			private bool isMemoTitleFontDirty = true;
			private bool isMemoValueFontDirty = true;
			private bool isMemoLabelFontDirty = true;

			private System.Drawing.Font dateCaptionFont = null;
			private System.Drawing.Font dayCaptionFont = null;
			private System.Drawing.Font baseFont = null;
			private System.Drawing.Font noteFont = null;
			private System.Drawing.Font calDetailHeaderFont = null;
			private System.Drawing.Font calDetailDescFont = null;
			private System.Drawing.Font memoTitleFont = null;
			private System.Drawing.Font memoLabelFont = null;
			private System.Drawing.Font memoValueFont = null;

			internal PrintCache( PrintManager printManager )
			{
				this.printManager = printManager;
				this.printDocument = printManager.printDocument;
				// Removed again in OnDispose; while subscribed, the document's event keeps a
				// reference to this cache.
				this.printDocument.PropertyChanged += new PropertyChangedEventHandler( this.OnPrintDocumentChanged );
			}

			/// <summary>
			/// The print control is created for the document and reported to the manager, which
			/// applies font, background and filters.
			/// </summary>
			internal UltraSchedulePrintControl PrintControl
			{
				get
				{
					this.VerifyNotDisposed();
					if ( this.printControl == null )
					{
						this.printControl = new UltraSchedulePrintControl( this.printDocument );
						this.printManager.OnControlCreated( this.printControl );
					}

					return this.printControl;
				}
			}

			internal UltraDayView DayView
			{
				get
				{
					this.VerifyNotDisposed();
					// Views are created on first use and placed inside the print control by
					// OnScheduleControlCreatedHelper.
					if ( this.dayView == null )
					{
						this.dayView = new UltraDayView();
						this.OnScheduleControlCreatedHelper( this.dayView );
					}

					return this.dayView; 
				}
			}

			internal UltraWeekView WeekView
			{
				get
				{
					this.VerifyNotDisposed();
					if ( this.weekView == null )
					{
						this.weekView = new UltraWeekView();
						this.OnScheduleControlCreatedHelper( this.weekView );
					}

					return this.weekView; 
				}
			}

			internal UltraMonthViewSingle MonthViewSingle
			{
				get
				{
					this.VerifyNotDisposed();
					if ( this.monthViewSingle == null )
					{
						this.monthViewSingle = new UltraMonthViewSingle();
						this.OnScheduleControlCreatedHelper( this.monthViewSingle );
					}

					return this.monthViewSingle; 
				}
			}

			internal UltraMonthViewMulti MonthViewMulti
			{
				get
				{
					this.VerifyNotDisposed();
					if ( this.monthViewMulti == null )
					{
						this.monthViewMulti = new UltraMonthViewMulti();
						this.OnScheduleControlCreatedHelper( this.monthViewMulti );
					}

					return this.monthViewMulti; 
				}
			}

			internal UltraMonthViewMulti MonthViewMultiDateHeader
			{
				get
				{
					this.VerifyNotDisposed();
					if ( this.monthViewMultiDateHeader == null )
					{
						this.monthViewMultiDateHeader = new UltraMonthViewMulti();
						this.OnScheduleControlCreatedHelper( this.monthViewMultiDateHeader );
					}

					return this.monthViewMultiDateHeader; 
				}
			}

			/// <summary>
			/// The Was* properties test for existence without causing creation.
			/// </summary>
			internal bool WasPrintControlCreated
			{
				get
				{ return this.printControl != null; }
			}

			internal bool WasDayViewCreated
			{
				get
				{ return this.dayView != null; }
			}

			internal bool WasWeekViewCreated
			{
				get
				{return this.weekView != null; }
			}

			internal bool WasMonthViewSingleCreated
			{
				get
				{ return this.monthViewSingle != null; }
			}

			internal bool WasMonthViewMultiCreated
			{
				get
				{ return this.monthViewMulti != null; }
			}

			internal bool WasMonthViewMultiDateHeaderCreated
			{
				get
				{ return this.monthViewMultiDateHeader != null; }
			}

			internal System.Drawing.Graphics MeasurementGraphics
			{
				get
				{
					this.VerifyNotDisposed();
					// Created from the printer settings so text is measured with the printer's
					// metrics.
					if ( this.measurementGraphics == null )
						this.measurementGraphics = this.printDocument.PrinterSettings.CreateMeasurementGraphics();

					return this.measurementGraphics;
				}
			}

			/// <summary>
			/// Control.DefaultFont is shared and never disposed here; only fonts created from
			/// appearances are.
			/// </summary>
			private System.Drawing.Font DefaultFont
			{
				get
				{ return System.Windows.Forms.Control.DefaultFont; }
			}


			/// <summary>
			/// Rebuilt when dirty from the page body appearance; when that sets no font data, the
			/// default font is returned. Every other font is created from this one.
			/// </summary>
			internal System.Drawing.Font BaseFont
			{
				get
				{
					if ( this.isBaseFontDirty )
					{
						this.isBaseFontDirty = false;
						this.DisposeFont( ref this.baseFont );

						AppearanceData appData = new AppearanceData();
						AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
						this.printDocument.ResolvePageBodyAppearance( ref appData, ref requestedProps );

						if ( appData.HasFontData )
						{
							this.baseFont = appData.CreateFont( this.DefaultFont );
						}
					}

					if ( this.baseFont != null )
					{
						return this.baseFont;
					}
					else
					{
						return this.DefaultFont;
					}
				}
			}

			/// <summary>
			/// Dirty-flag pattern shared by the fonts below: dispose the old font, resolve the
			/// section's appearance, create a font based on BaseFont only when font data is set,
			/// and return BaseFont otherwise.
			/// </summary>
			internal System.Drawing.Font DateCaptionFont
			{
				get
				{
					if ( this.isDateCaptionFontDirty )
					{
						this.isDateCaptionFontDirty = false;
						this.DisposeFont( ref this.dateCaptionFont );
						
						AppearanceData appData = new AppearanceData();
						AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
						this.printDocument.ResolveDateHeaderAreaAppearance( ref appData, ref requestedProps );

						if ( appData.HasFontData )
						{
							this.dateCaptionFont = appData.CreateFont( this.BaseFont );
						}
						else
						{
							this.dateCaptionFont = null;
						}
					}

					if ( this.dateCaptionFont == null )
					{
						return this.BaseFont;
					}
					else
					{
						return this.dateCaptionFont;
					}
				}
			}

			internal System.Drawing.Font DayCaptionFont
			{
				get
				{
					if ( this.isDayCaptionFontDirty )
					{
						this.isDayCaptionFontDirty = false;
						this.DisposeFont( ref this.dayCaptionFont );

						AppearanceData appData = new AppearanceData();
						AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
						this.printDocument.ResolveDateHeaderDayAppearance( ref appData, ref requestedProps );

						if ( appData.HasFontData )
						{
							this.dayCaptionFont = appData.CreateFont( this.BaseFont );
						}
						else
						{
							this.dayCaptionFont = null;
						}
					}

					if ( this.dayCaptionFont == null )
					{
						return this.BaseFont;
					}
					else
					{
						return this.dayCaptionFont;
					}
				}
			}

			internal System.Drawing.Font NoteFont
			{
				get
				{
					if ( this.isNoteFontDirty )
					{
						this.isNoteFontDirty = false;
						this.DisposeFont( ref this.noteFont );

						AppearanceData appData = new AppearanceData();
						AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
						this.printDocument.ResolveNoteAppearance( null, ref appData, ref requestedProps );

						if ( appData.HasFontData )
						{
							this.noteFont = appData.CreateFont( this.BaseFont );
						}
						else
						{
							this.noteFont = null;
						}
					}

					if ( this.noteFont == null )
					{
						return this.BaseFont;
					}
					else
					{
						return this.noteFont;
					}
				}
			}

			internal System.Drawing.Font CalDetailHeaderFont
			{
				get
				{
					if ( this.isCalDetailHeaderFontDirty )
					{
						this.isCalDetailHeaderFontDirty = false;
						this.DisposeFont( ref this.calDetailHeaderFont );

						AppearanceData appData = new AppearanceData();
						AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
						this.printDocument.ResolveCalDetailApptHeaderAppearance( ref appData, ref requestedProps );

						if ( appData.HasFontData )
						{
							this.calDetailHeaderFont = appData.CreateFont( this.BaseFont );
						}
						else
						{
							this.calDetailHeaderFont = null;
						}
					}

					if ( this.calDetailHeaderFont == null )
					{
						return this.BaseFont;
					}
					else
					{
						return this.calDetailHeaderFont;
					}
				}
			}

			internal System.Drawing.Font CalDetailDescFont
			{
				get
				{
					if ( this.isCalDetailDescFontDirty )
					{
						this.isCalDetailDescFontDirty = false;
						this.DisposeFont( ref this.calDetailDescFont );

						AppearanceData appData = new AppearanceData();
						AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
						this.printDocument.ResolveCalDetailApptDescAppearance( ref appData, ref requestedProps );

						if ( appData.HasFontData )
						{
							this.calDetailDescFont = appData.CreateFont( this.BaseFont );
						}
						else
						{
							this.calDetailDescFont = null;
						}
					}

					if ( this.calDetailDescFont == null )
					{
						return this.BaseFont;
					}
					else
					{
						return this.calDetailDescFont;
					}
				}
			}

			internal System.Drawing.Font MemoLabelFont
			{
				get
				{
					if ( this.isMemoLabelFontDirty )
					{
						this.isMemoLabelFontDirty = false;
						this.DisposeFont( ref this.memoLabelFont );

						AppearanceData appData = new AppearanceData();
						AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
						this.printDocument.ResolveMemoFieldLabelAppearance( ref appData, ref requestedProps );

						if ( appData.HasFontData )
						{
							this.memoLabelFont = appData.CreateFont( this.BaseFont );
						}
						else
						{
							this.memoLabelFont = null;
						}
					}

					if ( this.memoLabelFont == null )
					{
						return this.BaseFont;
					}
					else
					{
						return this.memoLabelFont;
					}
				}
			}

			internal System.Drawing.Font MemoValueFont
			{
				get
				{
					if ( this.isMemoValueFontDirty )
					{
						this.isMemoValueFontDirty = false;
						this.DisposeFont( ref this.memoValueFont );

						AppearanceData appData = new AppearanceData();
						AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
						this.printDocument.ResolveMemoFieldValueAppearance ( ref appData, ref requestedProps );

						if ( appData.HasFontData )
						{
							this.memoValueFont = appData.CreateFont( this.BaseFont );
						}
						else
						{
							this.memoValueFont = null;
						}
					}

					if ( this.memoValueFont == null )
					{
						return this.BaseFont;
					}
					else
					{
						return this.memoValueFont;
					}
				}
			}

			internal System.Drawing.Font MemoTitleFont
			{
				get
				{
					if ( this.isMemoTitleFontDirty )
					{
						this.isMemoTitleFontDirty = false;
						this.DisposeFont( ref this.memoTitleFont );

						AppearanceData appData = new AppearanceData();
						AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
						this.printDocument.ResolveMemoTitleAppearance ( ref appData, ref requestedProps );

						if ( appData.HasFontData )
						{
							this.memoTitleFont = appData.CreateFont( this.BaseFont );
						}
						else
						{
							this.memoTitleFont = null;
						}
					}

					if ( this.memoTitleFont == null )
					{
						return this.BaseFont;
					}
					else
					{
						return this.memoTitleFont;
					}
				}
			}

			/// <summary>
			/// Wraps setup in BeginInit and EndInit. The view is added to the print control, which
			/// is created on first access, before the manager captures its settings.
			/// </summary>
			private void OnScheduleControlCreatedHelper( UltraScheduleControlBase control )
			{
				( (System.ComponentModel.ISupportInitialize) control ).BeginInit();
				this.PrintControl.Controls.Add( control );
				this.printManager.OnControlCreated( control );
				( (System.ComponentModel.ISupportInitialize) control ).EndInit();
			}

			/// <summary>
			/// Takes the field by reference so it is set to null after disposal, and the next dirty
			/// rebuild starts from nothing.
			/// </summary>
			private void DisposeFont( ref System.Drawing.Font font )
			{
				if ( font != null )
				{
					font.Dispose();
					font = null;
				}
			}


			/// <summary>
			/// Ignores changes without font data. A schedule print property dirties only the font
			/// it feeds, and the notes area and notes header both feed the notes font. A base print
			/// document property dirties every font, since all of them derive from the base font.
			/// </summary>
			private void OnPrintDocumentChanged( object sender, PropertyChangedEventArgs e )
			{
				if ( !IsFontDataChange( e.ChangeInfo ) )
					return;

				if ( e.ChangeInfo.PropId is PropertyIds )
				{
					// perform the delta calculation only...
					PropertyIds propId = (PropertyIds) e.ChangeInfo.PropId;

					switch ( propId )
					{
						case PropertyIds.MemoFieldLabelAppearance:
							this.isMemoLabelFontDirty = true;
							break;
						case PropertyIds.MemoFieldValueAppearance:
							this.isMemoValueFontDirty = true;
							break;
						case PropertyIds.MemoTitleAppearance:
							this.isMemoTitleFontDirty = true;
							break;
						case PropertyIds.DateHeaderAreaAppearance:
							this.isDateCaptionFontDirty = true;
							break;
						case PropertyIds.DateHeaderDayAppearance:
							this.isDayCaptionFontDirty = true;
							break;
						case PropertyIds.NotesAreaAppearance:
						case PropertyIds.NotesAreaHeaderAppearance:
							this.isNoteFontDirty = true;
							break;
						case PropertyIds.CalendarDetailsDescriptionAppearance:
							this.isCalDetailDescFontDirty = true;
							break;
						case PropertyIds.CalendarDetailsHeaderAppearance:
							this.isCalDetailHeaderFontDirty = true;
							break;
					}
				}
				else if ( e.ChangeInfo.PropId is Infragistics.Win.Printing.UltraPrintDocumentPropertyIds )
				{
					this.DirtyBaseFont();
				}
			}

			/// <summary>
			/// A font data property counts directly; a change raised by an appearance is followed
			/// down its trigger chain; an appearance's FontData or Font property counts; anything
			/// else, or null, does not.
			/// </summary>
			private static bool IsFontDataChange( Infragistics.Shared.PropChangeInfo propChangeInfo )
			{
				if ( propChangeInfo == null )
					return false;

				if ( propChangeInfo.PropId is FontDataPropIds )
					return true;

				if ( propChangeInfo.Source is AppearanceBase && propChangeInfo.Trigger != null )
					return IsFontDataChange( propChangeInfo.Trigger );

				if ( propChangeInfo.PropId is AppearancePropIds )
				{
					AppearancePropIds appearancePropId = (AppearancePropIds) propChangeInfo.PropId;
					return ( appearancePropId == AppearancePropIds.FontData || appearancePropId == AppearancePropIds.Font );
				}

				return false;
			}

			/// <summary>
			/// Used when the base font may change, since every other font is created from it.
			/// </summary>
			private void DirtyBaseFont()
			{
				this.isDateCaptionFontDirty = true;
				this.isDayCaptionFontDirty = true;
				this.isBaseFontDirty = true;
				this.isNoteFontDirty = true;
				this.isCalDetailHeaderFontDirty = true;
				this.isCalDetailDescFontDirty = true;
				this.isMemoTitleFontDirty = true;
				this.isMemoValueFontDirty = true;
				this.isMemoLabelFontDirty = true;
			}


			/// <summary>
			/// Unsubscribes first, then disposes the views, the print control that holds them, the
			/// measurement Graphics and every created font.
			/// </summary>
			protected override void OnDispose()
			{
				if ( this.printDocument != null )
				{
					this.printDocument.PropertyChanged -= new PropertyChangedEventHandler( this.OnPrintDocumentChanged );
				}

				if ( this.dayView != null )
				{
					this.dayView.Dispose();
					this.dayView = null;
				}

				if ( this.weekView != null )
				{
					this.weekView.Dispose();
					this.weekView = null;
				}

				if ( this.monthViewSingle != null )
				{
					this.monthViewSingle.Dispose();
					this.monthViewSingle = null;
				}

				if ( this.monthViewMulti != null )
				{
					this.monthViewMulti.Dispose();
					this.monthViewMulti = null;
				}

				if ( this.monthViewMultiDateHeader != null )
				{
					this.monthViewMultiDateHeader.Dispose();
					this.monthViewMultiDateHeader = null;
				}

				if ( this.printControl != null )
				{
					this.printControl.Dispose();
					this.printControl = null;
				}

				if ( this.measurementGraphics != null )
				{
					this.measurementGraphics.Dispose();
					this.measurementGraphics = null;
				}

				this.DisposeFont( ref this.baseFont );
				this.DisposeFont( ref this.dayCaptionFont );
				this.DisposeFont( ref this.dateCaptionFont );
				this.DisposeFont( ref this.noteFont );
				this.DisposeFont( ref this.calDetailHeaderFont );
				this.DisposeFont( ref this.calDetailDescFont );
				this.DisposeFont( ref this.memoLabelFont );
				this.DisposeFont( ref this.memoTitleFont );
				this.DisposeFont( ref this.memoValueFont );

			}
		}

	}
}
