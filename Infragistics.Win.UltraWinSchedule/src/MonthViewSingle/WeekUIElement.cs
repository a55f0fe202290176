namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	using System;
	using System.Collections;
	using System.Drawing;
    using Infragistics.Win;
 

	public partial class WeekUIElement : UIElement
	{
		private System.DateTime firstVisibleDayInWeek;
		private int visiblePosition = -1;
		private Week week = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="visiblePosition">The visible position of this week.</param>
        /// <param name="firstVisibleDayInWeek">The first visible date in this week to be displayed.</param>
		public WeekUIElement(UIElement parent,int visiblePosition,DateTime firstVisibleDayInWeek):base(parent)
		{
			this.visiblePosition = visiblePosition;
			this.firstVisibleDayInWeek = firstVisibleDayInWeek;
		}

		/// <summary>
		/// Return week visible position.
		/// </summary>
		public int VisiblePosition { get { return this.visiblePosition; } }
		

		/// <summary>
		/// Returns week.
		/// </summary>
		public Week Week
		{
			get {
				// The Week is looked up once from the first visible date and then cached.
				// InitElement clears the cache when that date changes.
				if (null == this.week)
					this.week = ((UltraMonthViewSingle)Control).CalendarInfo.GetWeek(this.firstVisibleDayInWeek) ;

				return this.week; 
			}
		}

		internal System.DateTime FirstVisibleDayInWeek
		{
			get{ 
				return this.firstVisibleDayInWeek;
			}
		}

		/// <summary>
		/// Initialize appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{	
			UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)Control;
			monthViewSingle.CalendarLook.ResolveWeekAppearance( this.Week.WeekNumber, this.Week.Year.YearNumber, ref appearance, ref requestedProps );
		}

		
		/// <summary>
		/// Define and position child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)Control;
			// The current children are kept so that existing day and activity elements can be
			// pulled out and reused. Clearing the collection first means the week is rebuilt from
			// scratch on every layout.
			UIElementsCollection oldElements = this.ChildElements;

			if (null != this.childElementsCollection)
				this.childElementsCollection = null;

			this.AddDayUIElements( oldElements );

			// Day cells are always laid out. Activity bars are skipped only when the display style
			// turns all activities off.
			if (ActivityDisplayStyleEnum.None == monthViewSingle.ActivityDisplayStyle)
				return;
	
			DayUIElement[] visibleDayUIElements;
			visibleDayUIElements = new DayUIElement[ this.ChildElements.Count ];

			// first and last visible date inside this weeek
			System.DateTime firstDateInWeek = this.Week.FirstDate;
			System.DateTime lastDateInWeek = this.Week.LastDate;
			
			// find the first and last day in this week
			for(int i=0; i< this.ChildElements.Count; i++)
			{ 
				DayUIElement dayUI = this.ChildElements[i] as DayUIElement;
				if (null == dayUI)
					continue;

				// The query range is narrowed to the dates actually shown, from the start of the
				// first cell to the end of the last. This matters for half-week display. If the
				// week has only one visible cell, that cell is both the first and the last.
				if (0 == i)
				{
					firstDateInWeek = UltraCalendarInfo.ForceEarliestTimeOfDay( dayUI.Date );
				}
				if (i == this.ChildElements.Count - 1)
				{
					lastDateInWeek = UltraCalendarInfo.ForceLatestTimeOfDay( dayUI.Date );
				}

				visibleDayUIElements[ i ] = dayUI;
			}

			monthViewSingle.AdjustActivityDateRange( ref firstDateInWeek,  ref lastDateInWeek );

			AppointmentsSubsetCollection appointments = null;
			HolidaysSubsetCollection     holidays     = null;
			NotesSubsetCollection        notes        = null;

			Owner owner = this.Owner;
			if( null != owner )
			{
				appointments = monthViewSingle.CalendarInfo.GetAppointmentsInRange (
																		firstDateInWeek, 
																		lastDateInWeek,
																		owner );
				holidays = monthViewSingle.CalendarInfo.GetHolidaysInRange (
																		firstDateInWeek, 
																		lastDateInWeek );

				notes = monthViewSingle.CalendarInfo.GetNotesInRange  ( 
																		firstDateInWeek, 
																		lastDateInWeek, 
																		owner );
			}
			else
			{
				appointments = monthViewSingle.CalendarInfo.GetAppointmentsInRange (
					firstDateInWeek, 
					lastDateInWeek );
				holidays = monthViewSingle.CalendarInfo.GetHolidaysInRange (
					firstDateInWeek, 
					lastDateInWeek );

				notes = monthViewSingle.CalendarInfo.GetNotesInRange  ( 
					firstDateInWeek, 
					lastDateInWeek );
			}

			// Which kinds are queried does not depend on the style flags. The flags only decide
			// which kinds are added to the list that gets laid out.
			ActivitiesArrayList activities = new ActivitiesArrayList( 
				appointments.Count + holidays.Count + notes.Count );

			ActivityDisplayStyleEnum activityDisplayStyle = monthViewSingle.ActivityDisplayStyle;
			if (( activityDisplayStyle & ActivityDisplayStyleEnum.Appointments ) == ActivityDisplayStyleEnum.Appointments )
				activities.AddAppointments( appointments );
			if (( activityDisplayStyle & ActivityDisplayStyleEnum.Holidays ) == ActivityDisplayStyleEnum.Holidays)
				activities.AddHolidays( holidays );
			if (( activityDisplayStyle & ActivityDisplayStyleEnum.Notes ) == ActivityDisplayStyleEnum.Notes)
				activities.AddNotes( notes );

			// When there is nothing to draw, no bars are added at all and no more-activity
			// indicators are shown.
			if (0 == activities.Count)
				return;

			activities.Sort( activities );

			// get width of a single day
			int dayWidth = ( this.ChildElements.Count > 0 && this.ChildElements[ 0 ] is DayUIElement ) ? this.ChildElements[ 0 ].Rect.Width : 0;
			// A zero width means there is no cell to measure bars against, so positioning stops
			// there.
			if (0 == dayWidth)
				return;

			// position multiday activities
			Rectangle rectWeek	= this.RectInsideBorders;
			int top		= visibleDayUIElements[ 0 ].MultiDayActivityArea.Top;
			int maxActivityHeight	= 0;
			
			int activityCount = activities.Count;
			ArrayList absoluteDaysPositionedActivities = new ArrayList( activityCount );
			DateTime activityDate= visibleDayUIElements[ 0 ].Date.Date;

			int innerLeftMargin = monthViewSingle.GetDefaultPaddingConst();
			int interMultiDayActivityPadding = monthViewSingle.GetInterActivityPaddingConst();
			bool compressWeekend		= ( monthViewSingle.WeekendDisplayStyle == WeekendDisplayStyleEnum.Compressed );

			bool showMoreActivityIndicator = !monthViewSingle.HideMoreActivityIndicator;
			bool addedMultiDayActivity  = false;
			
			// Each pass of the outer loop fills one horizontal lane of bars. The loop ends only
			// once every activity has been recorded as positioned, whether or not it was actually
			// drawn, because it is added to the list before any skip.
			while ( absoluteDaysPositionedActivities.Count < activityCount )
			{
				// After a lane in which a bar was drawn, the next lane starts below the tallest
				// bar placed so far, plus padding.
				if ( addedMultiDayActivity )
					top += maxActivityHeight + interMultiDayActivityPadding; 

				addedMultiDayActivity = false;

				// position an activity on the days it spans
                for (int k = 0;k<visibleDayUIElements.GetLength(0);k++)
                {
                    DayUIElement dayUIElement = visibleDayUIElements[k];
                   
					if ( dayUIElement.Date.Date < activityDate )
						continue;

                    // if we get activity list back, there are multiday activities that need 
                    //to be positioned
					ArrayList activitiesList = activities.GetActivitiesForDate(activityDate, (k > 0));
					if (null == activitiesList)
					{
						//if this is the last day of the week move the activityDate to the 
						//Beginning of week
						if (k == visibleDayUIElements.GetUpperBound(0))
						{
							activityDate = visibleDayUIElements[0].Date.Date;
							break;
						}

						activityDate = visibleDayUIElements[k + 1].Date.Date;
						continue;
					}
					 
					bool addedActivity = false;
					// there was a multiday activity
					for (int activityNo = 0; activityNo < activitiesList.Count; activityNo++)
					{
						// don't process an activity twice
						if ( absoluteDaysPositionedActivities.Contains( activitiesList[ activityNo ] ) )
							continue;

						addedActivity = true;
						// convert into an appointment and holiday if necessary
						Appointment activity = activitiesList[ activityNo ] as Appointment;
						Holiday holiday = activitiesList[ activityNo ] as Holiday;
						Note note = activitiesList[activityNo] as Note;

						absoluteDaysPositionedActivities.Add( activitiesList[ activityNo ] );

						bool isWeekend = ( activityDate.DayOfWeek == DayOfWeek.Saturday || activityDate.DayOfWeek == DayOfWeek.Sunday);

						// exclude weekends if they are to the right of a multiday activity
						// when compressing weekends
						if ( compressWeekend && isWeekend )
							continue;

						bool starts		= activities.IsStartDate( activitiesList[ activityNo ], dayUIElement.Date );
						int activityDays = activities.GetNumberOfVisibleDaysActivitySpans( activitiesList[ activityNo ], activityDate );

						int heightOfActivity = activities.GetActivityHeight( monthViewSingle, activitiesList[ activityNo ] );
                        maxActivityHeight = Math.Max(maxActivityHeight, 
													  heightOfActivity );

						// if there is not enough vertical space 
						// for a new line of activities
						// reduce the height of dayUIElements for all the days we need
						// minimize height for the days this activity spans
						if ( maxActivityHeight + interMultiDayActivityPadding > dayUIElement.MultiDayActivityArea.Height )
						{
							for (int j = k; j < k + activityDays; j++)
							{
								if ( j <= visibleDayUIElements.GetUpperBound(0) )
								{
									visibleDayUIElements[j].DecreaseMultiDayActivityAreaHeight( maxActivityHeight + interMultiDayActivityPadding ) ;

									if ( showMoreActivityIndicator )
										this.AddMoreActivityUIElement( visibleDayUIElements[ j ] );
								}
							}
						}
						else if (!activities.IsMultiDay(activitiesList[activityNo]))
						{
							//If its not a multiday activity and its not on the last day of the week continue on
                            if (k == visibleDayUIElements.GetUpperBound(0))
                            {
                                activityDate = visibleDayUIElements[0].Date.Date;
                            }
                            else
                            {
                                activityDate = visibleDayUIElements[k + 1].Date.Date;
                            }
                            continue;
						}
						else
						{
							//If this activity is the last one in this week or ends within the
							//current week then finish positioning
							bool lastActivityEndingInThisWeek = activityDate.AddDays( activityDays ).Date <= lastDateInWeek;

							int widthOfActivity = 0; 
							
							// if the last day is in this week, 
							// position an activity across the number of days
							// it spans
							if (lastActivityEndingInThisWeek)
							{
								//Set width equal to the day width times the number of days the activity spans
								// minus the padding on either side plus a little more to allow space for the border
								widthOfActivity = dayWidth * activityDays - innerLeftMargin * 2 - 1;
							}
							else
							{
								// If the end is not in this week, position an activity 
								// across to the end of the row
								widthOfActivity = rectWeek.Right - dayUIElement.RectInsideBorders.Left - innerLeftMargin * 2 - 1;
							}

							Rectangle rect = new Rectangle( dayUIElement.RectInsideBorders.Left + innerLeftMargin, 
                                                           top, 
                                                           widthOfActivity, 
                                                           heightOfActivity );

							//Save where the actual activity ends
							bool foundLastActivityEnding = lastActivityEndingInThisWeek;

							// compress weekend days if needed
							if ( compressWeekend )
							{
								// A bar that ends inside a compressed weekend cell covers a
								// half-height cell. If it ends on Sunday, it is shortened by one
								// column so it does not overlap Saturday. If it ends on Saturday
								// and there is no room left there, it is also trimmed. Either way
								// the bar is then drawn without its end cap, because
								// foundLastActivityEnding becomes false.
								for (int i=0; i < visibleDayUIElements.GetLength(0); i++)
								{
									DayUIElement dUIelement = visibleDayUIElements[i];
									Rectangle rectDUIE = dUIelement.Rect;
									if (rectDUIE.Contains(new Point( rect.Right, rect.Bottom )))
									{
										DateTime dUIDate = dUIelement.Date;

										if ( System.DayOfWeek.Saturday == dUIDate.DayOfWeek )
										{
											if ( dUIelement.MultiDayActivityArea.Height < rect.Height + interMultiDayActivityPadding )
											{
												rect = new Rectangle(rect.Left, 
													rect.Top, 
													rect.Width - dayWidth, 
													rect.Height);
												dUIelement.DecreaseMultiDayActivityAreaHeight( rect.Height + interMultiDayActivityPadding );

												if ( showMoreActivityIndicator )
													this.AddMoreActivityUIElement( dUIelement );

												foundLastActivityEnding = false;
											}
										}
										else if ( System.DayOfWeek.Sunday == dUIDate.DayOfWeek )
										{
											rect = new Rectangle(rect.Left,  rect.Top , rect.Width - dayWidth, rect.Height);

											if ( i > 0 )
											{
												visibleDayUIElements[ i - 1 ].DecreaseMultiDayActivityAreaHeight( rect.Height + interMultiDayActivityPadding );
												if ( showMoreActivityIndicator )
													this.AddMoreActivityUIElement( visibleDayUIElements[ i - 1 ] );

												foundLastActivityEnding = false;
											}
										}
									}
								}
							}

							if (  null != activity || null != holiday )
								this.AdjustActivityRect( ref rect, innerLeftMargin );

							if ( null != activity )
							{
								MultiDayAppointmentUIElement monthViewItemUIElement = 
									this.GetMultiDayAppointmentUIElement( 
									oldElements, 
									activity, 
									starts,
									foundLastActivityEnding); 

								monthViewItemUIElement.Rect = rect;

								this.ChildElements.Add( monthViewItemUIElement );
								addedMultiDayActivity = true;
							}
							else if ( null != holiday )
							{
								MultiDayHolidayUIElement upcomingHolidayUIElement = 
									this.GetMultiDayHolidayUIElement( 
                                    oldElements, 
                                    holiday, 
                                    starts,
									foundLastActivityEnding);

								upcomingHolidayUIElement.Rect = rect;
								this.ChildElements.Add( upcomingHolidayUIElement );
								addedMultiDayActivity = true;
							}
							
							// Change the multiday activity area heights of all the days
							// so that the next multiday activity doesn't overlap this one
							// on those days
							for (int l = k; l < k + activityDays; l++)
							{
								if ( l <= visibleDayUIElements.GetUpperBound(0) )
								{
									//Weekend handled specially below else we could wind up
									//with two indicators for one day in compressed weekend
									if (visibleDayUIElements[ l ].Date.DayOfWeek != System.DayOfWeek.Sunday)
									{
										visibleDayUIElements[ l ].DecreaseMultiDayActivityAreaHeight( maxActivityHeight + interMultiDayActivityPadding ) ;								
									}
								}
							}
						

							// advance activityDate to first day after this activity
							activityDate = activityDate.AddDays( activityDays ).Date;
							// If the span runs past the last visible day, positioning wraps back
							// to the first day and starts a new lane.
							if ( activityDate > visibleDayUIElements[ visibleDayUIElements.GetUpperBound(0) ].Date.Date )
							{
								// start activity positioning from the beginning of the week again
								activityDate = visibleDayUIElements[ 0 ].Date.Date;

								// if an activity has been displayed in this previous row
								// go to the second row for next activity
								if ( addedMultiDayActivity )
									top += maxActivityHeight + interMultiDayActivityPadding; 
							}

							// Only one drawn bar is placed per day pass. Otherwise the other
							// activities for that day would land on the same row.
							if ( addedMultiDayActivity || !lastActivityEndingInThisWeek)
								break;
						}
					}
					//If an activity was not yet added for this day then reposition
					//the activities for the next or first day in the week
					if ( !addedActivity )
					{
						//If we are on the last day then act on the first day of next
						//week, else go to the next day of the week
						if (k == visibleDayUIElements.GetUpperBound(0))
						{
							activityDate = visibleDayUIElements[0].Date.Date;
						}
						else
						{
							activityDate = visibleDayUIElements[k + 1].Date.Date;
						}
					}
				}

                // Every lane scan starts again from the first visible day.
                activityDate = visibleDayUIElements[0].Date.Date;
			}

			//Positon multi day activities that are single day anchored
			//Only have to process areas on Saturday and Sunday.
			if (compressWeekend)
			{
				for (int k = 0; k < visibleDayUIElements.GetLength(0); k++)
				{
					DayUIElement dUIElement = visibleDayUIElements[k];
					top = dUIElement.MultiDayActivityArea.Top;
				
					if( dUIElement.Date.DayOfWeek != DayOfWeek.Saturday 
						&& dUIElement.Date.DayOfWeek != DayOfWeek.Sunday )
						continue;

					bool startsOnSaturday = dUIElement.Date.DayOfWeek == DayOfWeek.Saturday;
					ArrayList singleDayActs = activities.GetActivitiesForDate( dUIElement.Date, startsOnSaturday );
					if ( null == singleDayActs )
						continue;

					for (int j = 0; j < singleDayActs.Count; j++)
					{
						
						Appointment act = singleDayActs[ j ] as Appointment;
						Holiday hol = singleDayActs[ j ] as Holiday;
						Note note = singleDayActs[ j ] as Note;
						int activityHeight = activities.GetActivityHeight( monthViewSingle, singleDayActs[ j ] );

						// if there is not enough vertical space 
						// for a new line of activities
						// reduce the height of dayUIElements for all the days we need
						// minimize height for the days this activity spans
						if ( activityHeight + interMultiDayActivityPadding > dUIElement.MultiDayActivityArea.Height )
						{
							//Try to find another rect
							Rectangle nextRect = dUIElement.GetNextSingleDayActivityArea( activityHeight + interMultiDayActivityPadding );
							// When no lower free area fits, the day is marked full. The rest of
							// that day's items are dropped, and an indicator is shown only if
							// indicators are enabled.
							if (nextRect.Height < activityHeight + interMultiDayActivityPadding)
							{
								dUIElement.DecreaseMultiDayActivityAreaHeight( maxActivityHeight + interMultiDayActivityPadding );

								if ( !showMoreActivityIndicator )
									break;

								this.AddMoreActivityUIElement( dUIElement );
								break;
							}
							top = nextRect.Top;
						}

						if( activities.IsMultiDay( singleDayActs[ j ] ) )
						{
							// The only items that reach this line are multi-day appointments and
							// holidays. Any item that is not an appointment is treated as a
							// holiday.
							DateTime startDateTime_ = ( act != null ) ? act.StartDateTime : hol.StartDate;
							DateTime endDateTime_ = ( act != null ) ? act.EndDateTime : hol.EndDate;
							startDateTime_ = UltraCalendarInfo.RemoveSeconds( startDateTime_ );
							endDateTime_ = UltraCalendarInfo.RemoveSeconds( endDateTime_ );

							bool hasStartDate = dUIElement.Date.Date == startDateTime_.Date;
							bool hasEndDate = dUIElement.Date.Date == endDateTime_.Date;

							Rectangle parentRect = dUIElement.RectInsideBorders;
							Rectangle rect = new Rectangle( parentRect.Left + innerLeftMargin,  
															top, 
															parentRect.Width - innerLeftMargin * 2, 
															activityHeight );

							//Increment now to avoid single and multiday overlapping
							top += activityHeight + interMultiDayActivityPadding;
							bool addedActivity = false;

							if ( act != null )
							{
								MultiDayAppointmentUIElement monthViewItemUIElement = 
									this.GetMultiDayAppointmentUIElement( 
									oldElements, 
									act, 
									hasStartDate,
									hasEndDate); 

								monthViewItemUIElement.Rect = rect;

								this.ChildElements.Add( monthViewItemUIElement );
								addedActivity = true;
							}
							else if ( hol != null)
							{
								MultiDayHolidayUIElement upcomingHolidayUIElement = 
									this.GetMultiDayHolidayUIElement( 
									oldElements, 
									hol, 
									hasStartDate,
									hasEndDate);

								upcomingHolidayUIElement.Rect = rect;
								this.ChildElements.Add( upcomingHolidayUIElement );
								addedActivity = true;
							}

							if (addedActivity)
								dUIElement.DecreaseMultiDayActivityAreaHeight( activityHeight + interMultiDayActivityPadding ) ;
						}
					}
				}
			}
		}

		private void AddDayUIElements( UIElementsCollection oldElements )
		{
			UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)Control;
			// If there are no headers, the week has no day cells, and PositionChildElements leaves
			// the week empty.
			int dayCount = monthViewSingle.GetNumberOfVisibleHeaders();
			if (dayCount < 1)
				return;

			bool compressWeekend = ( monthViewSingle.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed );
			System.DateTime date = this.firstVisibleDayInWeek;
			Rectangle rectWeek = this.RectInsideBorders;
			int height;
			int top = rectWeek.Top;
			int left = rectWeek.Left;
			int columnCount = dayCount;
			int firstShownColumn = 0;
			int lastShownColumn = dayCount - 1;

			// only a part of the week may be displayed
			if (dayCount > 1)
			{
				switch (monthViewSingle.WeekDisplayMode)
				{
					case WeekDisplayMode.FirstHalf:
						firstShownColumn = 0;
						// In half-week mode only part of the columns are shown, but every column
						// is still walked so that the date advances past the hidden days. With 7
						// headers, FirstHalf shows columns 0 to 2 and SecondHalf shows columns 3
						// to 6. The odd column goes to the second half.
						lastShownColumn = dayCount / 2 - 1;
						dayCount = lastShownColumn - firstShownColumn + 1;
						break;
					case WeekDisplayMode.SecondHalf:
						firstShownColumn = dayCount / 2;
						lastShownColumn = dayCount - 1;
						dayCount = lastShownColumn - firstShownColumn + 1;
						break;
				}
			}

			int remainingWidth = rectWeek.Width;
			// Each shown day gets an equal share of the row width; any pixels left over go to the
			// last shown day. For example, a 703 pixel row with 7 days gives 100 pixels to each of
			// the first six days and 103 to the last.
			int dayWidth = remainingWidth / dayCount;
			int extraWidth = remainingWidth - dayWidth * dayCount;
			// Dividing the remainder by dayCount gives zero whenever the remainder is smaller than
			// dayCount, and plain integer division always leaves one smaller than dayCount. The
			// real leftover is absorbed by the last shown column instead.
			extraWidth /= dayCount;
			dayWidth += extraWidth;

			for (int column = 0; column < columnCount; column++)
			{
				bool isShown = column >= firstShownColumn && column <= lastShownColumn;

				// the last shown day takes the remaining width
				if (column == lastShownColumn)
					dayWidth = remainingWidth;

				if (compressWeekend && monthViewSingle.IsWeekendDay( date ))
				{
					// Saturday and Sunday share one column
					height = rectWeek.Height / 2;
					if (System.DayOfWeek.Saturday == date.DayOfWeek)
					{
						top = rectWeek.Top;
						if (isShown)
							this.CreateDayUIElement( oldElements, new Rectangle( left, top, dayWidth, height ), column, date );

						date = monthViewSingle.GetNextVisibleDay( date );
					}

					// This is not an else branch. After Saturday is placed, date has already moved
					// on, so Sunday is placed in the same column during the same iteration.
					if (System.DayOfWeek.Sunday == date.DayOfWeek)
					{
						top = rectWeek.Top + height;
						if (height * 2 < rectWeek.Height)
							height = rectWeek.Height - height;

						if (isShown)
							this.CreateDayUIElement( oldElements, new Rectangle( left, top, dayWidth, height ), column, date );

						date = monthViewSingle.GetNextVisibleDay( date );
					}
				}
				else
				{
					height = rectWeek.Height;
					top = rectWeek.Top;
					if (isShown)
						this.CreateDayUIElement( oldElements, new Rectangle( left, top, dayWidth, height ), column, date );

					date = monthViewSingle.GetNextVisibleDay( date );
				}

				// Hidden columns consume neither width nor a left offset, so the shown days pack
				// from the left edge.
				if (isShown)
				{
					left += dayWidth;
					remainingWidth -= dayWidth;
				}
			}
		}

		private DayUIElement GetLastDayUIElement()
		{
			for (int i = this.ChildElements.Count - 1; i >= 0; i --)
			{
				if (this.ChildElements[ i ] is DayUIElement)
					return (DayUIElement)this.ChildElements[ i ];
			}

			return null;
		}

		private DayUIElement GetFirstDayUIElement()
		{
			for (int i = 0; i < this.ChildElements.Count; i++)
			{
				if (this.ChildElements[ i ] is DayUIElement)
					return (DayUIElement)this.ChildElements[ i ];
			}

			return null;
		}


		private void CreateDayUIElement( UIElementsCollection oldElements, Rectangle rect, int visiblePosition, DateTime date )
		{
			DayUIElement dayUIElement 
                = (DayUIElement)DayUIElement.ExtractExistingElement( oldElements, typeof( DayUIElement ), true );

			if (null == dayUIElement)
				dayUIElement = new DayUIElement ( this, visiblePosition, date );
			else
				dayUIElement.InitDate( visiblePosition, date);

            dayUIElement.Rect = rect;
            this.ChildElements.Add(dayUIElement);
		}

		internal void InitElement( int visiblePosition, System.DateTime firstVisibleDayInWeek )
		{
			// The cached Week is dropped only when the first visible date changes. It is then
			// looked up again lazily.
			if (null != this.week)
			{
				if ( this.firstVisibleDayInWeek != firstVisibleDayInWeek )
					this.week = null;
			}

			this.visiblePosition = visiblePosition;
			this.firstVisibleDayInWeek = firstVisibleDayInWeek;
		}

		internal void AddMoreActivityUIElement( DayUIElement dayUIElement )
		{
			// A day gets at most one indicator, because matching is by date with the time removed.
			if ( !this.HasMoreActivityUIElement( dayUIElement ) )
			{
				MoreActivityIndicatorUIElement moreActivityIndicatorUIElement = new MoreActivityIndicatorUIElement(this, dayUIElement.Date);
				this.ChildElements.Add( moreActivityIndicatorUIElement );
				dayUIElement.MoreActivityIndicatorVisible = true;
			}
			
		}

		private void RemoveMoreActivityUIElement( DayUIElement dayUIElement )
		{
			UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)Control;

			for (int i = 0; i < this.ChildElements.Count; i++)
			{
				if (this.ChildElements[ i ] is MoreActivityIndicatorUIElement)
				{
					MoreActivityIndicatorUIElement moreActivityIndicatorUIElement = (MoreActivityIndicatorUIElement)this.ChildElements[ i ];

					if (monthViewSingle.RemoveTime(dayUIElement.Date) == monthViewSingle.RemoveTime(moreActivityIndicatorUIElement.Date))
					{
						this.ChildElements.RemoveAt( i );
						dayUIElement.MoreActivityIndicatorVisible = false;

						break;
					}
				}
			}
		}


		private bool HasMoreActivityUIElement(DayUIElement dayUI)
		{
			UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)Control;

			for (int i = 0; i < this.ChildElements.Count; i++)
			{
				if (this.ChildElements[ i ] is MoreActivityIndicatorUIElement)
				{
					MoreActivityIndicatorUIElement moreActivityIndicatorUIElement = (MoreActivityIndicatorUIElement)this.ChildElements[ i ];

					if (monthViewSingle.RemoveTime(moreActivityIndicatorUIElement.Date) == monthViewSingle.RemoveTime(dayUI.Date))
						return true;

				}
			}

			return false;
		}

        /// <summary>
        /// Show more activities indicator for all the due days covered by the
        /// given appointments.
        /// </summary>
		private void ShowMoreActivityIndicatorForDayUIElements( Appointment appointment )
		{
			UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)Control;

			DateTime localStartDateTime = monthViewSingle.RemoveTime( appointment.StartDateTime );
			DateTime localEndDateTime = monthViewSingle.RemoveTime( appointment.EndDateTime );

			this.ShowMoreActivityIndicatorForDayUIElements (localStartDateTime, localEndDateTime );
		}

		private void ShowMoreActivityIndicatorForDayUIElements( Holiday holiday )
		{
			UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)Control;

			System.DateTime startDate = monthViewSingle.RemoveTime( holiday.StartDate );
			System.DateTime endDate = monthViewSingle.RemoveTime( holiday.EndDate );

			this.ShowMoreActivityIndicatorForDayUIElements( startDate, endDate );
		}

		private void ShowMoreActivityIndicatorForDayUIElements( System.DateTime startDate, System.DateTime endDate )
		{
			UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)Control;

			if (monthViewSingle.HideMoreActivityIndicator)
				return;

			// loop through the DayUIElements in this week and
			// if any of the days falls between startDate and endDate show
			// more activity indicator
			for (int i=0;i<this.ChildElements.Count;i++)
			{
				if ( this.ChildElements[ i ] is DayUIElement)
				{
					DayUIElement dayUIElement = (DayUIElement)this.ChildElements[ i ];

					if ( monthViewSingle.RemoveTime( dayUIElement.Date ) >= startDate 
						&& monthViewSingle.RemoveTime( dayUIElement.Date ) <= endDate )
					{
						dayUIElement.MoreActivityIndicatorVisible = true;

                            this.AddMoreActivityUIElement(dayUIElement);
					}
				}
			}
		}

		private object GetEarliestVisibleMultidayActivityInThisWeek()
		{
			// The maximum date acts as "not found". When dates are equal, the holiday wins.
			DateTime activityDt = new DateTime(9999,12,31);
			DateTime holidayDt = new DateTime(9999,12,31);
			object activity = null;
			object holiday = null;
			UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)Control;

			// find out the multiday events that this day UI element has
			// if there are no appointments show the more activities indicator
			foreach( UIElement e in this.ChildElements)
			{
                if ( e is DayUIElement )
				{
					DayUIElement dUIelement = (DayUIElement)e;
					if (monthViewSingle.CalendarInfo.DoesDateRangeHaveVisibleActivity(dUIelement.Date))
					{

						// check holidays
						foreach(Holiday holiday_ in monthViewSingle.CalendarInfo.Holidays )
						{	
							// is multiDay holiday
							if ( holiday_.NumberOfDays < 2 )
								continue;

							if ( monthViewSingle.RemoveTime( dUIelement.Date ) >= monthViewSingle.RemoveTime( holiday_.StartDate ) 
								&& monthViewSingle.RemoveTime (dUIelement.Date ) <= monthViewSingle.RemoveTime( holiday_.EndDate ) )
							{
								holidayDt = dUIelement.Date;
								holiday = holiday_;
								break;
							} 
						}

						AppointmentsSubsetCollection appointmentsSubset = this.Week.Appointments;
						for(int i=0; i< appointmentsSubset.Count; i++)
						{
							Appointment appt = appointmentsSubset[ i ];
							if ( appt.IsMultiDay && monthViewSingle.RemoveTime( dUIelement.Date ) >= monthViewSingle.RemoveTime( appt.StartDateTime ) 
								&& monthViewSingle.RemoveTime (dUIelement.Date ) <= monthViewSingle.RemoveTime( appt.EndDateTime ) )
							{
								activityDt = dUIelement.Date;
								activity = appt;
								break;
							} 
						}

						if ( null != activity || null != holiday )
						{
							if ( activityDt < holidayDt )
								return activity;
							else 
								return holiday;
						}
					}
				}
			}
			return null;
		}

		internal bool CanMergeAdjacentBorders()
		{
            UltraMonthViewSingle monthViewSingle = (UltraMonthViewSingle)Control;
            UIElementBorderStyle resolvedBorderStyle = monthViewSingle.GetResolvedBorderStyleDay();
            // Merging adjacent borders is allowed only for the line-based border styles.
            if (resolvedBorderStyle == UIElementBorderStyle.Dashed
                || resolvedBorderStyle == UIElementBorderStyle.Dotted
                || resolvedBorderStyle == UIElementBorderStyle.Solid)
            {
                return true;
            }
            return false;
		}
 

		private MultiDayAppointmentUIElement GetMultiDayAppointmentUIElement
                                    (   UIElementsCollection oldElements, 
                                        Appointment appointment, 
                                        bool hasStartDate,
                                        bool hasEndDate)
		{
            // An existing element bound to the same appointment is reused, keeping its identity
            // across layouts. Otherwise a new one is created.
            MultiDayAppointmentUIElement monthViewItemUIElement
                = UIElement.ExtractExistingElement(oldElements, typeof(MultiDayAppointmentUIElement), true, appointment) as MultiDayAppointmentUIElement;

            if (monthViewItemUIElement != null)
            {
                monthViewItemUIElement.Initialize(appointment, hasStartDate, hasEndDate);
                return monthViewItemUIElement;
            }

			return new MultiDayAppointmentUIElement(this, appointment, hasStartDate, hasEndDate);
		}

		private MultiDayHolidayUIElement GetMultiDayHolidayUIElement(
			UIElementsCollection oldElements, 
			Holiday holiday,
			bool hasStartDate,
			bool hasEndDate)
		{
            MultiDayHolidayUIElement upcomingHolidayUIElement
				= UIElement.ExtractExistingElement(oldElements, typeof(MultiDayHolidayUIElement), true, holiday) as MultiDayHolidayUIElement;	
			
			if ( null != upcomingHolidayUIElement )
			{
				upcomingHolidayUIElement.Initialize( holiday, hasStartDate, hasEndDate);
				return upcomingHolidayUIElement;
			}

			return new MultiDayHolidayUIElement( this, holiday, hasStartDate, hasEndDate);
		}

        /// <summary>
        /// Returns the owner of this UI element.
        /// </summary>
        internal Owner Owner
        {
            get
            {
                // This returns null when the week is not hosted under an owner element. In that
                // case activities for every owner are queried.
                OwnerUIElement owner = this.GetAncestor(typeof(OwnerUIElement)) as OwnerUIElement;
                if (null == owner)
                    return null;

                return owner.Owner;
            }
        }
    }
}
