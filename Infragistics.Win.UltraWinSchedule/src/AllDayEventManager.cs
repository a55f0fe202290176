using System;
using System.Collections;
using System.Drawing;

using Infragistics.Shared;

using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
    #region AllDayEventManager

    /// <summary>
    /// This class is used internally by the DayView to manage
    /// the all day event area. The AllDayEventManager builds a list
    /// of AllDayEvent objects, each of which manages the start and end
    /// day for which this all day event is in effect.
    /// </summary>
    internal class AllDayEventManager
    {
        // variables used to support the GetNextAvailableAllDayEventRow method. These are
        // initialized in the constructor.
        //
        private int             highestRowIndexUsed;
        private UltraDayView    dayView                 = null;
        private ArrayList       events                  = null;

        // used for internal tracking only.
        //
        private ArrayList       logicalColumnHelpers    = null;
        private bool            dirty                   = true;
        private int[]           rowHeights              = new int[UltraDayView.MAX_ALL_DAY_EVENT_ROWS];
        private int             visibleOwnersVersion    = 0;


        /// <summary>
        /// Constructs an instance of AllDayEventManager for the specified dayview.
        /// </summary>
        /// <param name="dayView"></param>
        internal AllDayEventManager(UltraDayView dayView)
        {
            this.dayView = dayView;
            this.logicalColumnHelpers = new ArrayList(100);
            this.events = new ArrayList(10);

            this.ResetRowHeights();
        }
		#region AllDayEventAreaHeight

        /// <summary>
        /// Gets the height of the all day event area.
        /// </summary>
        internal int AllDayEventAreaHeight
        {
            get
            {
                // If the dayview blocks all day event appointments,
                // then return 0.
                //
                if ( ! dayView.CalendarInfo.AllowAllDayEvents )
                    return 0;

                // With no rows in use the area keeps its default height, so it stays visible and
                // usable as a drop target.
                if ( this.TotalAllDayEventAreaRowsUsed < 1 )
                    return UltraDayView.DEFAULT_ALL_DAY_EVENT_AREA_HEIGHT;

                // The padding is counted once at the top and once after each row in use. Example:
                // rows of 15 and 17 with padding p give 32 + 3p, which is then raised to the
                // default height if smaller.
                int totalHeight = AllDayEventAreaUIElement.ALLDAYEVENT_VERTICAL_PADDING;

                // Sum up the heights of all the rows in use along with their padding.
				//
                foreach ( int rowHeight in rowHeights )
                {
                    if ( rowHeight > 0 )
                        totalHeight += rowHeight + AllDayEventAreaUIElement.ALLDAYEVENT_VERTICAL_PADDING;
                }

                if ( totalHeight < UltraDayView.DEFAULT_ALL_DAY_EVENT_AREA_HEIGHT )
                    return UltraDayView.DEFAULT_ALL_DAY_EVENT_AREA_HEIGHT;

                return totalHeight;
            }
        }

		#endregion // AllDayEventAreaHeight
 
        /// <summary>
        /// Returns the events visible in the dayview.
        /// </summary>
        internal ArrayList Events
        {
			get
			{
				this.RebuildAllDayEventInfo();
				return this.events;
			}
        }

        /// <summary>
        /// Indicates that the source of the events has changed.
        /// When dirty, events are rebuilt the next time the all day event 
        /// area is drawn.
        /// </summary>
        internal bool Dirty
        {
            get
            {
                return this.dirty;
            }
            set
            {
                this.dirty = value;
            }
        }       

        /// <summary>
        /// Returns the accumulated height of all the rows before the specified row.
        /// </summary>
        /// <param name="targetRow"></param>
        /// <returns></returns>
        internal int GetHeightOfPreceedingRows( int targetRow )
        {
            // rebuild the allDayEventInfo if necessary
            this.RebuildAllDayEventInfo();

            int retValue = AllDayEventAreaUIElement.ALLDAYEVENT_VERTICAL_PADDING; 
            for (int i = 0; i < targetRow; i++)
                retValue += rowHeights[i] + AllDayEventAreaUIElement.ALLDAYEVENT_VERTICAL_PADDING;

            return retValue;
        }

        /// <summary>
        /// Returns the height of the specified row.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        internal int GetRowHeight( int row )
        {
            // rebuild the allDayEventInfo if necessary
            this.RebuildAllDayEventInfo();

            return rowHeights[row];
        }

		#region TotalAllDayEventAreaRowsUsed

        /// <summary>
        /// This property returns the total number of allDayEventRows used
        /// by the events list
        /// </summary>
        private int TotalAllDayEventAreaRowsUsed
        {
            get
            {
                // rebuild the allDayEventInfo if the position of any day view components have changed
                // or the source events have changed.
                //
                this.RebuildAllDayEventInfo();

                // index vs. total counting starts at 0
                return this.highestRowIndexUsed + 1;
            }
        } 

		#endregion // TotalAllDayEventAreaRowsUsed

		#region RebuildAllDayEventInfo

        private void RebuildAllDayEventInfo()
        {
            // The cache holds only while nothing marked it dirty and the visible owners collection
            // has not changed since the last build; either one forces a full rebuild.
            if ( !this.dirty && this.visibleOwnersVersion == this.dayView.CalendarInfo.VisibleOwners.Version  )
                return;

            // Synchronize visible owners version to the CalendarInfo.VisibleOwners.
            //
            this.visibleOwnersVersion = this.dayView.CalendarInfo.VisibleOwners.Version;            

            // Starting at -1 makes TotalAllDayEventAreaRowsUsed return 0 when no events are found,
            // which makes AllDayEventAreaHeight fall back to the default height.
            this.highestRowIndexUsed = -1;

            // Reset the events array
            //
            this.events.Clear();
            // Trims the list back to a small capacity after a view that held many events, so the
            // memory is not kept.
            this.events.Capacity = 10;

            // Row occupancy must be cleared and sized to the current logical column count before
            // any event is placed, otherwise rows taken in the previous build would still look
            // used.
            this.ResetAvailableAllDayEventRows();

            // Reset the row heights. These store the maximum height of the row if 
            // only one event is included in the row.
            //
            this.ResetRowHeights();

            // Iterate through the day info, building a list of all day events
            //

            // The autocreated appointment is retrieved from the day view since it
            // is not stored in the calendar info.
            //
            Appointment selectedAppt = this.dayView.AutoCreatedAppointment;

            // Each event is found once per visible day it touches; AddEvent merges those hits into
            // one entry whose StartDay is the first day index and whose EndDay is the last.
            for (int i = 0; i < dayView.VisibleDays.Count; i++)
            {
                DateTime date = this.dayView.VisibleDays[i].Date;
                Day day = this.dayView.CalendarInfo.GetDay(date, false);

                // check to see whether this appointment should be displayed in the all day event area
                //
                if ( selectedAppt != null && dayView.DisplayAppointmentInAllDayEventArea(selectedAppt))
                { 
                    // The autocreated appointment is added for every visible day its range covers,
                    // checked before the day's own appointments so it is placed in the first free
                    // row.
                    if (!(selectedAppt.EndDateTime < date || selectedAppt.StartDateTime.Date > date))
                        AddEvent(selectedAppt, i, date);
                }

                // A null day means the calendar info holds nothing for that date, so its
                // appointments and holidays are skipped; only the autocreated appointment can show
                // on it.
                if (day != null)
                {
                    // collect the all day event appointments for this day
                    AppointmentsSubsetCollection appts = day.Appointments;
                    foreach (Appointment appt in appts)
                    {
                        // Appointments that are visible.
                        //
                        if (appt.VisibleResolved && this.dayView.DisplayAppointmentInAllDayEventArea(appt))
                            AddEvent(appt, i, date);
                    }

                    // collect the holidays for this day
                    HolidaysSubsetCollection holidays = this.dayView.CalendarInfo.GetHolidaysInRange(UltraCalendarInfo.ForceEarliestTimeOfDay(dayView.VisibleDays[i].Date), UltraCalendarInfo.ForceLatestTimeOfDay(dayView.VisibleDays[i].Date));
                    foreach (Holiday holiday in holidays)
                        AddEvent(holiday, i, date);

                    // The holiday subset is disposed here once it has been read.
                    holidays.Dispose();
                }
            }

            // Assign each event a row
            //
            foreach (AllDayEvent allDayEvent in events)
            {
                // Events are placed in the order they were first found, so an earlier event takes
                // the lower row. A result of -1 means every row was full across its span.
                allDayEvent.Row  = GetNextAvailableAllDayEventRow(allDayEvent);
                highestRowIndexUsed = Math.Max(highestRowIndexUsed, allDayEvent.Row);
            }           

            // The all day area height may have changed, and that height affects the time slot
            // scroll range.
            this.dayView.ResetTimeSlotScrollbarMetrics();

            this.dirty = false;
        } 

		#endregion // RebuildAllDayEventInfo

		#region AddEvent

        /// <summary>
        /// originatingDay is the index into VisibleDays, not a date; it becomes StartDay on a new
        /// entry and EndDay on an existing one.
        /// </summary>
        private void AddEvent(object eventToAdd, int originatingDay, DateTime date)
        {
            // find any events that are the same
            foreach(AllDayEvent allDayEvent in events)
            {
                // Appointments are compared with IsSameAppointment rather than Equals, so two
                // references to the same appointment merge into a single entry.
                if (allDayEvent.EventReference is Appointment && eventToAdd is Appointment)
                {
                    Appointment app1 = allDayEvent.EventReference as Appointment;
                    Appointment app2 = eventToAdd as Appointment;

                    if (app1.IsSameAppointment(app2) ) 
                    {
                        // this will happen if the user schedules an appointment that 
                        // spans multiple days.  Do not create another entry in the 
                        // events list, just extend the scanning range of
                        // this event
                        //
                        // The EndDay is NOT inclusive.
                        //
                        if ( app1.EndDateTime != app1.EndDateTime.Date || date != app1.EndDateTime )
                            allDayEvent.EndDay = originatingDay;

                        return;
                    }
                }
                else if ( allDayEvent.EventReference.Equals(eventToAdd) )
                {
                    // this will happen if the user schedules an appointment that 
                    // spans multiple days.  Do not create another entry in the 
                    // events list, just extend the scanning range of
                    // this event
                    //
                    allDayEvent.EndDay      = originatingDay;
                    return;
                }
            }

            // if we've gotten this far, then the object wasn't found, so add it.
            events.Add(new AllDayEvent(eventToAdd, originatingDay));
        } 

		#endregion // AddEvent

		#region GetNextAvailableAllDayEventRow

        /// <summary>
        /// Returns the lowest zero-based row that is free in every logical column this event
        /// covers, and marks that row as used in those columns. Returns -1 when all
        /// MAX_ALL_DAY_EVENT_ROWS rows are taken.
        /// </summary>
        private int GetNextAvailableAllDayEventRow(AllDayEvent allDayEvent)
        {
            // Each row is checked against the logical columns that the event spans
            // until a row is found that is free in all of them.
            //
            for (int row = 0; row < UltraDayView.MAX_ALL_DAY_EVENT_ROWS; row++)
            {
                bool freeInd = true;

                for (int i = 0; i < logicalColumnHelpers.Count; i++ )
                {
					// In group by owner appointment area mode, check to see if the specific 
					// logical column belongs to the owner we are checking for.
					//
					bool differentOwner = false;
					Owner owner = null;
					// The owner check applies only to appointments, only when grouping is on and
					// only when more than one owner is visible. In every other case all columns
					// with a matching date count, and holidays always do.
					if ( allDayEvent.EventReference is Appointment 
						&& DayViewGroupingStyle.NoGrouping != dayView.GroupingStyle 
						&& dayView.CalendarInfo.VisibleOwners.Count > 1 )
					{
						owner = ((Appointment)allDayEvent.EventReference).Owner;

						Owner tmpOwner = dayView.GetOwnerAtLogicalColumn( i );
						differentOwner = ( tmpOwner != owner );
					}

                    // Check the current row in all the necessary 
                    // logicalColumnHelpers to determine whether this row is available.
                    // All the logical columns that make up an appointment's 
                    // TimeSlotRange area are checked.
                    //
                    if ( !differentOwner && allDayEvent.IsDateInRange( dayView.GetDateAtLogicalColumn( i ) ) )
                    {
                        // logicalColumnHelperrs that are checked for free space
                        // are contiguous and mapped directly to the appointment object
                        //
                        if ( ((LogicalColumnHelper)logicalColumnHelpers[i]).RowsUsed[row] )
                        {
                            freeInd = false;
                            break;
                        }
                    }
                }

                // Marking runs over the same columns the check used, so the occupancy stays
                // consistent with the search.
                if ( freeInd )
                {
                    // Mark these logicalColumns as used, because they are about to take
                    // part in representing the appointment.
                    //
                    for ( int i = 0; i < logicalColumnHelpers.Count; i++ )
                    {
						// In group by owner appointment area mode, check to see if the specific 
						// logical column belongs to the owner we are checking for.
						//
						bool differentOwner = false;

						if ( allDayEvent.EventReference is Appointment 
							&& DayViewGroupingStyle.NoGrouping != dayView.GroupingStyle 
							&& dayView.CalendarInfo.VisibleOwners.Count > 1 )
						{
							Owner owner = dayView.GetOwnerAtLogicalColumn( i );
							differentOwner = ( owner != ((Appointment)allDayEvent.EventReference).Owner );
						}

						if ( !differentOwner && allDayEvent.IsDateInRange( dayView.GetDateAtLogicalColumn( i ) ) )
                            ((LogicalColumnHelper)logicalColumnHelpers[i]).RowsUsed[row] = true;
                    }       

                	// The row height grows to fit this event's font; it only ever increases during
                	// a rebuild.
                	this.SetAllDayEventRowHeight(row, allDayEvent);

                    // The row number returned is zero based.
                    //
                    return row;
                }
            }

            return -1; 
        }

		#endregion // GetNextAvailableAllDayEventRow

		#region SetAllDayEventRowHeight

        /// <summary>
        /// Measures the text height for this event's resolved font and stores it on the event, then
        /// raises the row height if this event is taller than the row.
        /// </summary>
        private void SetAllDayEventRowHeight(int row, AllDayEvent allDayEvent)
        {
            // measure the actual size of the string, change
            // the height of the row if necessary.
            //
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;
            dayView.ResolveAllDayEventAppearance(allDayEvent.EventReference, ref appearance, ref flags);

            Size s;
            try
            {
                // The font is built from the name and point size only, so the measurement does not
                // depend on bold or italic settings.
                Font f = new Font(appearance.FontData.Name,appearance.FontData.SizeInPoints);
                s = dayView.MeasureString(appearance, f, "Wy");
                f.Dispose();
            }
            catch
            {
                // this is strictly a fallback case.  It should not
                // be hit
                Font f = new Font(AllDayEventUIElement.FONT_NAME, AllDayEventUIElement.FONT_SIZE);
                s = dayView.MeasureString(appearance, f, "Wy");
                f.Dispose();
            }

            // Add padding to height to take into account the 1 pixel borders
            // that we are going to draw around the items in the day area.
            //
            s.Height += 2;

            allDayEvent.Height = s.Height;

            // If the measured string is bigger than  our default size, 
            // then increment the row height.
            if ( s.Height > rowHeights[row] )
                rowHeights[row] = s.Height;
        } 

		#endregion // SetAllDayEventRowHeight

		#region ResetAvailableAllDayEventRows

        // Manages expansion/shrinking of logicalColumnHelpers
        private void ResetAvailableAllDayEventRows()
        {
            // Resetting existing logicalColumnHelpers
            //
            // Existing logical column helpers may still be reused, so just reset the rows.
			//
            int i = 0;
            // Existing helpers are cleared and kept so they are not reallocated on every rebuild;
            // any new ones are created empty.
            for (; i < logicalColumnHelpers.Count; i++)
                ((LogicalColumnHelper)this.logicalColumnHelpers[i ]).RowsUsed.SetAll( false );

            int newLogicalColumnCount = this.dayView.LogicalColumnCount;

            // Reduce the size of LogicalColumnHelper
            //
            if (newLogicalColumnCount < this.logicalColumnHelpers.Count)
            {
                // Helpers are trimmed or added so that index i always lines up with logical column
                // i.
                this.logicalColumnHelpers.RemoveRange(newLogicalColumnCount, logicalColumnHelpers.Count - newLogicalColumnCount);
            }
            // Increase the size of LogicalColumnHelper
            //
            else if (newLogicalColumnCount > this.logicalColumnHelpers.Count)
            {
                LogicalColumnHelper [] logicalColumnHelperArray = 
                    new LogicalColumnHelper [newLogicalColumnCount - this.logicalColumnHelpers.Count];

                for(i = 0; i < logicalColumnHelperArray.Length; i++)
                    logicalColumnHelperArray[i] = new LogicalColumnHelper();

                this.logicalColumnHelpers.AddRange(logicalColumnHelperArray);
            }
        } 

		#endregion // ResetAvailableAllDayEventRows

		#region ResetRowHeights

        private void ResetRowHeights()
        {
            for ( int i = 0; i < UltraDayView.MAX_ALL_DAY_EVENT_ROWS; i++ )
                rowHeights[i] = 0;
        }

		#endregion // ResetRowHeights
    }
	#endregion // AllDayEventManager

	#region AllDayEvent

    /// <summary>
    /// This class encapsulates the span of the all day event from a
    /// start date to an end date.  It is instantiated by the daylistview
    /// to assist with adding multi-day events to the all day event area.
    /// </summary>
    internal class AllDayEvent
    {
        // The all day event is declared as object because it
        // can be either an appointment or a holiday.
        private object		allDayEvent;

		private int			startDay		= 0;
		private int			endDay			= 0;
		private int			row				= 0;
        private int         height          = 0;
		
		/// <summary>
		/// Initializes a all day event.
		/// </summary>
		/// <param name="allDayEvent">The event to encapsulate</param>
		/// <param name="originatingDay">The index of the day this event was found on.</param>
		internal AllDayEvent( object allDayEvent, int originatingDay )
		{ 
			this.allDayEvent	= allDayEvent;
			this.startDay		= originatingDay;
			this.endDay			= originatingDay;
			this.row			= - 1;
		} 

        /// <summary>
        /// Get or set the starting day the event is in effect on.
        /// </summary>
        internal int StartDay
		{
			get
			{
				return this.startDay;
			}
			set
			{
				this.startDay = value;
			}
		}

		/// <summary>
		/// Get or set the ending day for the event.
		/// </summary>
		internal int EndDay
		{
			get
			{
				return this.endDay;
			}
			set
			{
				this.endDay = value;
			}
        }

        /// <summary>
        /// Get or set the all day event area row this event is placed in.
        /// </summary>
        internal int Row
		{
            get
			{
                return this.row;
            }
            set
			{
                this.row = value;
            }
        }

		
        internal int Height
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}

        /// <summary>
        /// Inclusive count of days: StartDay 2 and EndDay 4 give 3.
        /// </summary>
        internal int TotalDays
		{
			get
			{
				return this.endDay - this.startDay + 1;
			}
		}

		//return the encapsulated event object
		internal object EventReference
		{
			get
			{
				return this.allDayEvent;
			}
			set
			{
				this.allDayEvent = value;
			}
		}

		internal DateTime StartTime
		{
			get
			{
				if(this.allDayEvent is Appointment)
				{
					// All day event appointments start at the beginning of their start day.
					//
					if ( ((Appointment)this.allDayEvent).AllDayEvent )
						return UltraCalendarInfo.ForceEarliestTimeOfDay( ((Appointment)this.allDayEvent).StartDateTime );

					// Return actual time.
					//
					return ((Appointment)allDayEvent).StartDateTime;
				}

				if(this.allDayEvent is Holiday)
				{
					return UltraCalendarInfo.ForceEarliestTimeOfDay( ((Holiday)allDayEvent).StartDate );
				}

				// Only Appointment and Holiday references are supported; any other type throws.
				throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_82"));
			}
		}

		internal DateTime EndTime
		{
			get
			{
				if ( this.allDayEvent is Appointment )
				{
					Appointment appt = this.allDayEvent as Appointment;

					if ( appt.AllDayEvent )
					{
						// An all day event that ends exactly at midnight of a later day
						// ends at that time.
						//
						// ------------------------------------------------------------
						if ( appt.EndDateTime == appt.EndDateTime.Date
							&& appt.StartDateTime != appt.EndDateTime )
							return appt.EndDateTime;
						// ------------------------------------------------------------

						return UltraCalendarInfo.ForceLatestTimeOfDay( ((Appointment)this.allDayEvent).EndDateTime );
					}

					// Return actual time.
					//
					return ((Appointment)allDayEvent).EndDateTime;
				}

				if(this.allDayEvent is Holiday)
				{	
					return UltraCalendarInfo.ForceLatestTimeOfDay( ((Holiday)allDayEvent).EndDate );
				}

				throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_82"));
			}
		}

		/// <summary>
		/// Determines if the date passed into the method
		/// is in the range for this all day event.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		internal bool IsDateInRange( DateTime date ) 
		{
			// Only the day of the start counts, so a timed appointment still covers its whole
			// start date.
			DateTime startTime = this.StartTime.Date;

			if ( date < startTime )
				return false;

			DateTime endTime = this.EndTime;
			// An end exactly at midnight is exclusive. Example: an event from the 3rd to midnight
			// on the 5th covers the 3rd and the 4th only.
			if ( endTime == endTime.Date )
				endTime = endTime.AddDays( -1 );
			
			if ( date > endTime )
				return false;

			return true;
		} 
    }
	#endregion // AllDayEvent

	#region LogicalColumnHelper

    /// <summary>
    /// A simple class that contains the bit array tracking all all day event azrea
    /// rows that have been used.  LogicalColumnHelper indexes must correspond
    /// exactly to logical column indexes.
    /// </summary>
    internal class LogicalColumnHelper
    {
        /// <summary>
        /// Each bit says whether that all day row is taken in this column; there is one bit per
        /// possible row.
        /// </summary>
        internal BitArray RowsUsed = new BitArray( UltraDayView.MAX_ALL_DAY_EVENT_ROWS );
    }

	#endregion // LogicalColumnHelper

	#region AppointmentResizeData
	
	/// <summary>
	/// internal class used to track appointment resizing status
	/// </summary>
    internal class AppointmentResizeData
	{
		#region Members
		// recordedInitialTimeSlotMouseUp - used to restore previously resized appointment.
		DateTime		originalApptStartTime               = System.DateTime.MinValue;
		DateTime		originalApptEndTime					= System.DateTime.MinValue;
		int				lastTotalTimeSlotsSpanned			= 0;
        bool            resizing                            = false;
        bool            resizingFromBottom                  = true;   //resize using a pivot of the top by default.		
        private Appointment appointment                     = null;
        private int pivotTimeSlotOverallPosition            = 0;
		#endregion// Members

		#region Constructor
       
		internal AppointmentResizeData()
		{
		}
		#endregion // Constructor

		#region StartResize

        /// <summary>
        /// Sets resizing flag to true.
        /// </summary>
		/// <param name="resizingFromBottom"></param>
        internal void StartResize(bool resizingFromBottom, Appointment appointment, int pivotTimeSlotOverallPosition)
        {
            // A null or locked appointment leaves the state untouched, so Resizing stays false and
            // callers must check it.
            if (appointment == null)
                return;

            if (appointment.LockedResolved)
                return;

            this.resizing = true;
            this.resizingFromBottom = resizingFromBottom;
            this.appointment = appointment;
            
            // The original times are kept so the appointment can be restored if the resize is
            // cancelled.
            originalApptStartTime = appointment.StartDateTime;
            originalApptEndTime   = appointment.EndDateTime;
            this.pivotTimeSlotOverallPosition = pivotTimeSlotOverallPosition;
        }

		#endregion // StartResize

        internal void EndResize()
        {
            // The original times and pivot are not cleared here; they stay valid until the next
            // StartResize.
            this.resizing = false;
            this.appointment = null;
        }

		#region Appointment
        /// <summary>
        /// Returns appointment.
        /// </summary>
        internal Appointment Appointment
        {
            get
            {
                return appointment;
            }
        }         
#endregion // Appointment

		#region LastTotalTimeSlotsSpanned
        
		/// <summary>
        /// Returns/set the last time slot that is included in a resize operation
		/// </summary>
		internal int LastTotalTimeSlotsSpanned
		{
			get
			{
				return this.lastTotalTimeSlotsSpanned;
			}
			set
			{
				this.lastTotalTimeSlotsSpanned = value;
			}
		}
		#endregion // LastTotalTimeSlotsSpanned

		#region Resizing
        
		/// <summary>
        /// Returns the resizing flag
		/// </summary>
		internal bool Resizing
		{
			get
			{
				return this.resizing;
			}
		}
		#endregion Resizing

        #region ResizingFromBottom
        /// <summary>
        /// Returns resizingFromBottom flag
        /// </summary>
        /// <remarks>If this flag is true, it means the pivot point is the top.  If false, 
        /// the pivot is the bottom point.  In other words, if the flag is true, then the 
        /// appointment is resized through the bottom edge; if false, the appointment is 
        /// resized through the top edge.</remarks>
        internal bool ResizingFromBottom
        {
            get
            {
                return this.resizingFromBottom;
            }
        }
        #endregion ResizingFromBottom

        internal DateTime OriginalAppointmentStartTime
        {
            get
            {
                return this.originalApptStartTime;
            }
        }
        internal DateTime OriginalAppointmentEndTime
        {
            get
            {
                return this.originalApptEndTime;
            }
        }

        internal int PivotTimeSlotOverallPosition
        {
            get
            {
                return this.pivotTimeSlotOverallPosition;
            }
        }

	}
	#endregion // AppointmentResizeData 

	#region AppointmentDragData

    #region AppointmentDragData

    internal class AppointmentDragData
    {
        private UltraDayView dayView;

        // Starts a drag of the selected appointments, led by primaryAppointment, from the time range
        // from-to of owner; each selected appointment's position is saved so the drag can be undone.
        internal AppointmentDragData(UltraDayView dayView, Appointment primaryAppointment, DateTime from, DateTime to, Owner owner)
        {
            this.dayView = dayView;
            this.PrimaryAppointment = primaryAppointment;
            this.OriginStartDateTime = from;
            this.OriginEndDateTime = to;
            this.OriginOwner = owner;
            this.DuplicatedAppointments = new ArrayList();
            this.HoldAppointmentInfo = new ArrayList();

            foreach (Appointment appt in dayView.CalendarInfo.SelectedAppointments)
            {
                TimeSpan offset = primaryAppointment != null ? appt.StartDateTime - primaryAppointment.StartDateTime : TimeSpan.Zero;
                this.HoldAppointmentInfo.Add(new AppointmentInfo(appt, appt.StartDateTime, appt.EndDateTime, appt.AllDayEvent,
                    dayView.DisplayAppointmentInAllDayEventArea(appt), offset, appt.Owner));
            }
        }

        /// <summary>
        /// The selected appointment. This is the appointment that user wants to move.
        /// </summary>
        ///
        internal Appointment PrimaryAppointment;

        /// <summary>
        /// Used to prevent unneeded recalculation. Stores the last all day event area date
        /// user mouse dragged over.
        /// </summary>
        internal DateTime LastAllDayEventAreaDragDate;

        /// <summary>
        /// Used to prevent unneeded recalculation. Stores the last timeslot mouse dragged over.
        /// </summary>
        internal Infragistics.Win.UltraWinSchedule.DayView.TimeSlotUIElement LastTimeSlot;

        /// <summary>
        /// The primary appointment and all its recurrences. Used to change 
        /// the primary appt start and end times when an ALT key is pressed.
        /// </summary>
        internal ArrayList DuplicatedAppointments;

        /// <summary>
        /// This objcet contains the data neccessary to restore the appt to its origin time.
        /// Specifically it contains copies of start and end times of the appt before it is moved.
        /// It is used when a user presses the ESC key or right classes the mouse.
        /// </summary>		
        internal ArrayList HoldAppointmentInfo;

        /// <summary>
        /// When an appointment is dropped onto a datalist, a dragenter and datadragover event are 
        /// fired.  This forces an appointment drag, which we don't want, therefore we
        /// must track when the first one occurs so that we can ignore it.  Otherwise, the dragdrop
        /// event is cancelled because the appointments is not visible.
        /// </summary>
        internal bool                   ReceivedInitialTimeSlotDrag;
        internal DateTime               OriginStartDateTime;
        internal DateTime               OriginEndDateTime;
        internal Owner                  OriginOwner;

        internal AppointmentInfo GetAppointmentInfo(Appointment appt)
        {   
            // Matches with IsSameAppointment, so any occurrence reference maps to its saved info.
            // Returns null when the appointment is not part of the drag.
            foreach (object attInfoObj in HoldAppointmentInfo)
            {
                if (((AppointmentInfo)attInfoObj).Appt.IsSameAppointment(appt))
                    return attInfoObj as AppointmentInfo;                
            }
            return null;
        }
    }
    #endregion // AppointmentDragData

    #region AppointmentInfo

    /// <summary>
    /// Internal class used to store information about appointments while they are being 
    /// dragged.  This is called by DragData.
    /// </summary>
    internal class AppointmentInfo
    {
        internal Appointment Appt;
        internal Owner OriginalOwner;
        internal DateTime OriginalStartDateTime;
        internal DateTime OriginalEndDateTime;
        internal bool OriginalAllDayEvent;
        internal bool OriginalDisplayInAllDayEventArea;

        // We also need to maintain offset of each of the supporting appointments when dragging
        // and dragend, because we may now change the owner of the dragged appointment.
        //
        internal TimeSpan OriginalOffsetFromPrimaryAppointment;

        // Dates don't need to change if we move appt to a different owner in single owner mode
        // or in group all days mode.
        //
        internal bool DatesAdjusted;

        internal AppointmentInfo(Appointment appt, DateTime startTime, DateTime endTime, bool allDayEvent, bool displayInAllDayEventArea,
            TimeSpan originalOffsetFromPrimaryAppointment, Owner originalOwner)
        {
            this.Appt = appt;
            this.OriginalStartDateTime = startTime;
            this.OriginalEndDateTime = endTime;
            this.OriginalAllDayEvent = allDayEvent;
            this.OriginalDisplayInAllDayEventArea = displayInAllDayEventArea;
            this.OriginalOffsetFromPrimaryAppointment = originalOffsetFromPrimaryAppointment;
            this.DatesAdjusted = false;
           
            this.OriginalOwner = originalOwner;
        }
    }
    #endregion // AppointmentInfo

	#endregion // AppointmentDragData

	#region InPlaceApptEditManager

    /// <summary>
    /// internal class used to assist with inline appointment editing
    /// </summary>
    internal class InPlaceApptEditManager
    {
        #region Members

        DateTime             appointmentDate         = System.DateTime.MinValue;
        UltraDayView         dayView                 = null;
        Appointment          appointment             = null;
        bool		         restoreLastCaretPosition   = false;

        // EditDelay timer tracks inline editing during autocreate style mouse drag operations
        System.Windows.Forms.Timer	editorDelayTimer            = null;		

        #endregion // Members
   
        #region Constructor

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dayView"></param>
        internal InPlaceApptEditManager(UltraDayView dayView)
        {
           this.dayView = dayView;
        }
        #endregion Constructor

        #region EditInProgress

        internal bool EditInProgress
        {
            get
            {
				return this.dayView.EditorInfoProvider.IsInEditMode;
            }
        }
        #endregion // EditInProgress

        #region EditIsPending

        internal bool EditIsPending
        {
            get
            {
                return this.EditorDelayTimer.Enabled;
            }
        }
  
        #endregion // EditIsPending

        #region Appointment
        
		/// <summary>
		/// returns the appointment
		/// </summary>
		internal Appointment Appointment
		{
			get
			{
				return this.appointment;
			}
		}
		#endregion // Appointment

		#region AppointmentDate
		/// <summary>
		/// returns the appointment date
		/// </summary>
		internal DateTime AppointmentDate
		{
			get
			{
				return this.appointmentDate;
			}
		}
		#endregion // AppointmentDate

		#region EditorDelayTimer
        
		/// <summary>
		/// Accessor for the editor delay timer
		/// </summary>
        private System.Windows.Forms.Timer EditorDelayTimer
		{
			get
			{
                if (editorDelayTimer == null)
				{
                    editorDelayTimer			    = Utilities.CreateTimer();
                    editorDelayTimer.Enabled        = false;
                    editorDelayTimer.Tick			+= new EventHandler( this.EditorDelayExpired );
				}

                return editorDelayTimer;
			}
		}
		#endregion // EditorDelayTimer

		#region StartEdit

        /// <summary>
        /// Method to begin editing an appointment.
        /// </summary>
        /// <param name="appt"></param>
        /// <param name="date"></param>
        internal void StartEdit(Appointment appt, DateTime date, bool restoreLastCaretPosition)
        {
            StartEdit(appt, date, restoreLastCaretPosition, true);
        }

		/// <summary>
        /// [Overloaded] Method to begin editing an appointment.
        /// </summary>
        /// <param name="appt"></param>
        /// <param name="date"></param>
        internal void StartEdit(Appointment appt, DateTime date, bool restoreLastCaretPosition, bool delayEnterEditMode)
        {
            if ( appt == null )
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_83"));

			// An appointment already being edited is left alone, which avoids restarting the edit
			// and resetting the caret.
			if ( this.dayView.EditorInfoProvider.IsActivityInEditMode( appt ) )
				return;

            if (appt.LockedResolved)
                return;

            // Fire BeforeAppointmentEdited event that can be cancelled.
            //
            CancelableAppointmentEventArgs e = new CancelableAppointmentEventArgs( appt );
            // The event fires before autocreate mode is left, so cancelling it keeps the
            // autocreated appointment and its selection.
            dayView.FireEvent( DayViewEventIds.BeforeAppointmentEdited, e );
            if ( e.Cancel )
                return;
            
            // Exit autocreate mode if we were in autocreate mode.
            //
            if ( null != dayView.AutoCreatedAppointment )
            {
                // Clear all selections instead of just exiting autocreate mode.
                // Pass in false for fireSelChangedEvent because the following code
                // already fires selected changed.
                //
                dayView.ClearSelections( false, true, false, false, false );

                // We also need to refresh appointment area as we may be displaying 
                // the autocreated appt as a regular appt.
                //
                if ( this.dayView.DisplayAppointmentInAllDayEventArea( dayView.AutoCreatedAppointment ) )
                    dayView.AllDayEventManager.Dirty = true;

                // Elements are rebuilt right away so GetUIElementFromAppointment below finds the
                // appointment's element in its new place.
                dayView.UIElement.DirtyChildElements( );
                dayView.UIElement.VerifyChildElements( true );
            }

            UIElement element = dayView.GetUIElementFromAppointment( appt, date );
            if ( null == element )
                return;

            EmbeddableUIElementBase embeddableElement = element.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
            if ( null == embeddableElement )
                return;

            // Any pending delayed edit is cancelled so it cannot open the previous appointment
            // after this one is chosen.
            if ( this.EditorDelayTimer.Enabled )
                this.EditorDelayTimer.Enabled = false;
			
            // An edit already open on another appointment is committed before the target changes.
            if ( this.EditInProgress )
                this.EndCurrentEdit( true );

            this.appointment = appt;
            this.appointmentDate = date;
            this.restoreLastCaretPosition = restoreLastCaretPosition;
            
            if ( delayEnterEditMode )
            {
                // A 400 ms delay gives a second click time to arrive; EnterEditMode then drops the
                // edit if a double click came in.
                this.EditorDelayTimer.Interval = 400;
                this.EditorDelayTimer.Enabled  = true;
            }
            else
            {
                this.EditorDelayTimer.Enabled  = false;
                this.EnterEditMode();
            }
        } 

		#endregion // StartEdit

		#region EndCurrentEdit

        internal void EndCurrentEdit( bool commitChanges )
        {
            this.dayView.EditorInfoProvider.ExitEditMode( commitChanges );
        }

		#endregion // EndCurrentEdit

		#region OnDispose

        internal void OnDispose()
        {
            if ( null != this.editorDelayTimer )
            {
                this.editorDelayTimer.Enabled = false;
                this.editorDelayTimer.Tick -= new EventHandler( this.EditorDelayExpired );
                this.editorDelayTimer.Dispose( );
            }
        }

		#endregion // OnDispose

		#region EditorDelayExpired

        private void EditorDelayExpired( object source, EventArgs e )
        {
            // A tick can still be delivered after the timer was disabled; this guard ignores it.
            if ( ! this.EditorDelayTimer.Enabled )
                return;

            // turn off the timer and enter edit mode
            this.EditorDelayTimer.Enabled = false;

            this.EnterEditMode();
        } 

		#endregion // EditorDelayExpired

		#region EnterEditMode

        private void EnterEditMode()
        {
            // A double click cancels this pending edit once and clears the flag, so the next edit
            // goes ahead.
            if (dayView.DoubleClickReceived)
            {
                // just reset the DoubleClickReceived flag and return
                dayView.DoubleClickReceived = false;
                return;
            }

            // validate our defensive code
            if (dayView.UIElement == null)
                return;

            // The element is looked up again because the layout may have changed during the delay.
            UIElement element = dayView.GetUIElementFromAppointment( appointment, appointmentDate );
            if ( element == null )
                return;

            // ----------------------------------------
            EmbeddableUIElementBase embeddableElement = element.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
            if ( null == embeddableElement )
                return;
            // ----------------------------------------

            this.dayView.EditorInfoProvider.EnterEditModeOnActivity( this.Appointment, embeddableElement );
        }

		#endregion // EnterEditMode
 
        #region EnsureFontFitsInEditor

		//possiblyAdjusts font to fit in editting window.
		internal void EnsureFontFitsInEditor(ref AppearanceData appearance, EmbeddableUIElementBase embeddableElement)
		{
            if (embeddableElement == null)
                return;

            bool fontFound =false;
            // Shrinks the font one point at a time until the "Wy" sample fits inside the editor's
            // height, never going below 8 points. At 8 points the loop stops even if the text
            // still does not fit.
            while(appearance.FontData.SizeInPoints >= 8 && !fontFound)
            {
                // Call MeasureString only passing in the appearance so that
                // bold/italic appointments do not get vertical clipping.
                //
                Size calcSize = dayView.MeasureString(appearance, null, "Wy");

                if (calcSize.Height > embeddableElement.RectInsideBorders.Height)
                {
                    appearance.FontData.SizeInPoints -= 1;
                }
                else
                    fontFound = true;
            }
        } 
        #endregion // EnsureFontFitsInEditor

        #region FontStyleFromAppearance
        private FontStyle FontStyleFromAppearance( AppearanceData appearance )
        {
            FontStyle fontStyle = 0;
            if (appearance.FontData.Bold == DefaultableBoolean.True)
                fontStyle = fontStyle | FontStyle.Bold;

            if (appearance.FontData.Italic == DefaultableBoolean.True)
                fontStyle = fontStyle | FontStyle.Italic;

            if (appearance.FontData.Underline == DefaultableBoolean.True)
                fontStyle = fontStyle | FontStyle.Underline;

            if (appearance.FontData.Strikeout == DefaultableBoolean.True)
                fontStyle = fontStyle | FontStyle.Strikeout;

            return fontStyle;
        }
		#endregion  // FontStyleFromAppearance

    }

	#endregion // InPlaceApptEditManager

    #region TimeSlotDescriptorAreaMetrics
    /// <summary>
    /// internal class to track timeslot descriptor metrics.
	///
    /// This is an internal class used by dayview.
    /// </summary>
    internal partial class TimeSlotDescriptorAreaMetrics
    {
        #region Members
        /// <summary>
        /// Value applied to DrawLines drawing method call for the divider 
        /// line connecting individual TimeSlotDescriptor's.  The value represents
        /// the starting and ending points of the divider line.
        /// </summary>
        internal static readonly int DIVIDER_LINE_EDGE_PADDING = 5;

        private UltraDayView		dayView = null;
        private bool				heightDirty = true;
        private bool				widthDirty = true;
        private int					width = 0;
        private int					height = 0;
        private Size				hourSize;
        private Size				minuteSize;
        private int					shortDividerLineLength = 0;
        #endregion // Members

        internal TimeSlotDescriptorAreaMetrics(UltraDayView dayView)
        {
            this.dayView = dayView;
        }

		#region VerifyHeight
		private void VerifyHeight()
		{
			// Calculate the timeslot areas overall height when the orientation/
			// dimensions of the area are dirty.
			//
            if (heightDirty)
            {
                // DayView must be created, otherwise, this method could get
                // called before the day view has resized.  In this case,
                // this method will calculate some incorrectly sized dimensions.
                //
				if ( ! dayView.Created )
					return;

				this.heightDirty = false;

				// Make sure that the height isn't a negative number.
				//
				this.height = Math.Max( this.dayView.UIElement.RectInsideBorders.Height - this.dayView.HeadingAreaHeight, 0 );
            }
		}
		#endregion // VerifyHeight

		#region DividerLineEdgePadding
		internal int DividerLineEdgePadding
		{
			get
			{
				return DIVIDER_LINE_EDGE_PADDING;
			}
		} 
		#endregion // DividerLineEdgePadding



        #region Height

		/// <summary>
		/// Gets the height of the timeslot descriptor area.
		/// </summary>
		internal int Height
		{
			get
			{
				// Verify the height - this will resize the height member variable
				// if the height of the area has changed.
				//
				this.VerifyHeight();

				return this.height;
			}
		}

		#endregion // Height

		#region HeightDirty
        /// <summary>
        /// Has the height of the TimeSlotDescriptorArea changed?
        /// </summary>
        internal bool HeightDirty
        {
            get
            {
                return this.heightDirty;
            }
            set
            {
                this.heightDirty = value;
            }
        }
        #endregion // HeightDirty

        #region HourSize

		/// <summary>
		/// Gets the size of a string representing an hour "00".
		/// This is used to determine the timeslotdescriptor UIElement
		/// that represents the hour/minute string vertical size.
		/// </summary>
		internal Size HourSize
		{
			get
			{
				// Verify the heights and widths
				//
				this.VerifyWidth();
				this.VerifyHeight();

                return this.hourSize;
			}
		}
		#endregion // HourSize

		#region MinuteSize

		/// <summary>
		/// Gets the size of a string representing a minute "00".
		/// This is used to determine the timeslotdescriptor UIElement
		/// that represents the hour/minute string horizontal/vertical size.
		/// </summary>
		internal Size MinuteSize
		{
			get
			{
				// Verify the heights and widths
				//
				this.VerifyWidth();
				this.VerifyHeight();

                return this.minuteSize;
			}
		}
		#endregion // MinuteSize


        #region ShortDividerLineLength

		/// <summary>
		/// Gets the length of a short minute divider line that spans the TimeSlotDescriptorArea.
		/// This is the length of a long minute divider line, minus whatever amount of padding 
		/// is reserved for the two longer divider lines.  This property verifies the width of 
		/// the timeslot descriptor area.
		/// </summary>
		internal int ShortDividerLineLength
		{
			get
			{				
				// Verify the width
				// 
				this.VerifyWidth();

				return this.shortDividerLineLength;
			}
		}
		#endregion // ShortDividerLineLength

        #region Width

		/// <summary>
		/// Gets the width of the timeslot desciptor area.
		/// </summary>
		internal int Width
		{
			get
			{
				// Verify the width
				//
				this.VerifyWidth();

				return this.width;
			}
		}
		#endregion // Width

		#region ContainerWidth
		internal int ContainerWidth
		{
			get
			{
                if ( ! this.dayView.AdditionalTimeZoneVisible )
                    return this.Width;

                // A second time zone column of the same width is shown next to the first when the
                // additional time zone is visible.
                return this.Width * 2;
			}
		} 
		#endregion // ContainerWidth

		#region WidthDirty
        /// <summary>
        /// Has the width of the TimeSlotDescriptorArea changed?
        /// </summary>
        internal bool WidthDirty
        {
            get
            {
                return this.widthDirty;
            }
            set
            {
                this.widthDirty = value;
            }
        }
        #endregion // WidthDirty
    }
	#endregion // TimeSlotDescriptorAreaMetrics
}

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	#region DayAreaUIElement

	/// <summary>
	/// The UIElement for the simple dayArea.  Contains individual
	/// days, all of which must get redrawn since any aspect of the day
	/// may have changed.
	/// </summary>
	public class DayAreaUIElement : UIElement
	{
		/// <summary>
		/// Construct an instance of the DayAreaUIElement.
		/// </summary>
		public DayAreaUIElement( UIElement parent ) : base( parent ) 
		{
		}   

		#region ClipChildren

		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#endregion // ClipChildren

		#region DrawBackColor

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			return;
		}

		#endregion // DrawBackColor

		#region DrawImageBackground

		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			return;
		}

		#endregion // DrawImageBackground

		#region DrawBorders

		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			return;
		}

		#endregion // DrawBorders

		#region DrawForeground

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			return;
		}

		#endregion // DrawForeground

		#region InitAppearance

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDayView dayView = this.DayView;

            // merge the caller's appearance in with the day area element appearance
            //
            if ( dayView.HasAppearance )
                dayView.Appearance.MergeData( ref appearance, ref requestedProps );

            // If the backcolor has not been resolved by now, then set the default to 
            // SystemColors.Control
            //
            if ( (requestedProps & AppearancePropFlags.BackColor) != 0 &&
                ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appearance.BackColor = SystemColors.Control;

                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
		} 

		#endregion // InitAppearance

		#region OnMousePanVertical

		protected override void OnMousePanVertical(int delta)
		{
			// Larger pan distances scroll more: above 15 scrolls 4, above 10 scrolls 3, above 5
			// scrolls 2, and anything else 1, including a delta of 0, which still scrolls down by
			// 1.
			bool negativeScroll = delta < 0;
			UltraDayView dayView = this.DayView;
			
			// ok to use abs because we already know reverse from above.
			if (Math.Abs(delta) > 15)
			{
				if (negativeScroll)
					dayView.ScrollBy( -4 );
				else
					dayView.ScrollBy( 4 );
			}
			else if (Math.Abs(delta) > 10)
			{
				if (negativeScroll)
					dayView.ScrollBy( -3 );
				else
					dayView.ScrollBy( 3 );
			}
			else if (Math.Abs(delta) > 5)
			{
				if (negativeScroll)
					dayView.ScrollBy( -2 );
				else
					dayView.ScrollBy( 2 );
			}
			else
			{
				if (negativeScroll)
					dayView.ScrollBy( -1 );
				else
					dayView.ScrollBy( 1 );
			}		
		}

		#endregion // OnMousePanVertical

		#region SupportsVerticalMousePanning

		protected override bool SupportsVerticalMousePanning
		{
			get
			{
				return true;
			}
		}

		#endregion // SupportsVerticalMousePanning

		#region PositionChildElements

		protected override void PositionChildElements() 
		{
			UltraDayView dayView = this.DayView;
			Rectangle	 deviceRect = RectInsideBorders;
			Rectangle    modRect;
			UIElementsCollection coll			= this.ChildElements;
			childElementsCollection				= null;
			int cumulativeWidth					= 0;

			InViewColumnsCollection inViewColumns = dayView.InViewColumns;
			InViewColumn firstColumn = null;

			InViewColumn inViewColumn;
			int totalColumns = inViewColumns.Count;

			// Start the loop from the first column. Needed for group mode.
			// 
			int i = 0;

			DateTime groupDate = DateTime.MinValue;
			Owner groupOwner = null;
			GroupUIElement groupElement = this.GetAncestor( typeof( GroupUIElement ) ) as GroupUIElement;
			// Inside a group only that group's columns are laid out, beginning at its first
			// column; a group with no first column gets no day elements.
			if ( null != groupElement )
			{
				groupDate = groupElement.FirstColumnDate;
				groupOwner = groupElement.FirstColumnOwner;

				firstColumn = groupElement.FirstColumn;
				if ( null == firstColumn )
					return;

				i = firstColumn.Index;
			}

			for ( ; i < totalColumns; i++ )
			{
				inViewColumn = inViewColumns[i];

				// If we are in groups mode, we should stop as soon as we hit a column that 
				// is not part of this group.
				// 
				if ( null != firstColumn && inViewColumn != firstColumn && ! inViewColumn.IsInSameGroup( groupDate, groupOwner ) )
					break;

				// Existing day elements are reused and taken out of the old collection, so any
				// left over are dropped.
				DayUIElement dayElement = (DayUIElement) UIElement.ExtractExistingElement(coll, typeof(DayUIElement), true);

                // ----------------------------------

				if ( dayElement == null )
                    dayElement = new DayUIElement(this, (i == 0), inViewColumn.Date, inViewColumn.Owner );
                else
                {
                    // IsFirstVisibleDay uses the overall column index, so only the first column of
                    // the whole view is marked first, not the first column of each group.
                    dayElement.IsFirstVisibleDay = i == 0;
                    dayElement.Initialize( inViewColumn.Date, inViewColumn.Owner );
                }

				// constuct a rect for this day
                // ----------------------------------
				modRect = deviceRect;
				// Columns are placed left to right at their running x offset; the widths come from
				// the day view and are not adjusted here, so their total can differ from the
				// area's width.
				modRect.X += cumulativeWidth;
				// ----------------------------------

				// The column widths have already been calculated, just
				// reference the values instead of calculating them again.
				//
				modRect.Width = dayView.GetColumnWidth(i);
				cumulativeWidth += modRect.Width;

				dayElement.Rect = modRect;
				this.ChildElements.Add(dayElement);

				// Perform defensive coding by verifying child elements of a particular 
				// (newly created in this case) element.
				//
				dayElement.VerifyChildElements();
			}
		} 

		#endregion // PositionChildElements

		#region Properties

		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView) this.Control;
			}
		}

		#endregion //Properties
	}

	#endregion // DayAreaUIElement
}
