#region Using directives

using System;
using System.ComponentModel;

using Infragistics.Shared;
#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region CalendarInfoEventManager

	/// <summary>
	/// Used to enable and disable events fired by the UltraCalendarInfo Object
	/// </summary>
	/// <seealso cref="UltraCalendarInfo.Events"/>
	/// <seealso cref="UltraCalendarInfo.EventManager"/>
	public class CalendarInfoEventManager : EventManagerBase
	{
		#region private members

		private static int[] beforeEventIndexes = null;
		private static int[] afterEventIndexes = null;

		private UltraCalendarInfo calendarInfo;

		#endregion private members
		#region constructor

		/// <summary>
		/// The count passed to the base class must cover every CalendarInfoEventIds value, since
		/// event ids are used as int indexes.
		/// </summary>
		internal CalendarInfoEventManager(UltraCalendarInfo calendarInfo) 
			: base( 42 )
		{
			this.calendarInfo = calendarInfo;
		}
		#endregion constructor

		#region properties

		#region Public

		/// <summary>
		/// Gets the UltraCalendarInfo associated with the CalendarInfoEventManager.
		/// </summary>
		[Browsable(false)]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.calendarInfo;
			}
		}
		#endregion Public
		#endregion properties

		#region Methods

		#region Public

		#region InProgress

		/// <summary>
		/// Checks if an event is currently being fired.
		/// </summary>
		/// <param name="eventid">Specifies the event to check</param>
		/// <returns>True if event is currently being fired, otherwise False</returns>
		/// <seealso cref="CalendarInfoEventIds"/>
		public bool InProgress( CalendarInfoEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}
		#endregion InProgress

		#region IsEnabled

		/// <summary>
		/// Returns if a specific CalendarInfoEvent is enabled or not
		/// </summary>
		/// <param name="eventid">specifies which event to check</param>
		/// <returns>True if event is enabled, otherwise false</returns>
		/// <seealso cref="CalendarInfoEventIds"/>
		public bool IsEnabled( CalendarInfoEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}
		#endregion IsEnabled

		#region SetEnabled

		/// <summary>
		/// Enables or Disables a specific CalendarInfoEvent.
		/// </summary>
		/// <param name="eventid">specifies which event to enable/disable</param>
		/// <param name="enabled">true=enable, false=disable</param>
		/// <seealso cref="CalendarInfoEventIds"/>
		public void SetEnabled( CalendarInfoEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		/// <summary>
		/// Enables or Disables a specific CalendarInfoEvent group.
		/// </summary>
		/// <param name="group">specifies which group</param>
		/// <param name="enabled">true=enable, false=disable</param>
		/// <seealso cref="CalendarInfoEventGroups"/>
		public void SetEnabled( CalendarInfoEventGroups group, bool enabled )
		{
			switch( group )
			{
				case CalendarInfoEventGroups.AllEvents:
					// AllEvents toggles the master switch and leaves the per-event flags
					// untouched.
					this.AllEventsEnabled = enabled;
					break;

				case CalendarInfoEventGroups.BeforeEvents:
					// Sets every event in the Before group; events outside it keep their state.
					this.SetEnabled( this.BeforeEventIndexes, enabled );
					break;

				case CalendarInfoEventGroups.AfterEvents:
					this.SetEnabled( this.AfterEventIndexes, enabled );
					break;
			}

		}
		#endregion SetEnabled

		#region IsEnabled

		/// <summary>
		/// Returns if a specific CalendarInfoEvent is enabled or not
		/// </summary>
		/// <param name="group">specifies which group to check</param>
		/// <returns>true if all events in the group are enabled, otherwise false</returns>
		/// <seealso cref="CalendarInfoEventGroups"/>
		public bool IsEnabled( CalendarInfoEventGroups group )
		{
			switch( group )
			{
				case CalendarInfoEventGroups.AllEvents:
					return this.AllEventsEnabled;

				case CalendarInfoEventGroups.BeforeEvents:
					// True only if every event in the group is enabled.
					return this.IsEnabled( this.BeforeEventIndexes );

				case CalendarInfoEventGroups.AfterEvents:
					return this.IsEnabled( this.AfterEventIndexes );
			}
		
			// Any group value not listed above reports disabled.
			return false;
		}
		#endregion IsEnabled

		#endregion Public

		#region Protected

		#region AfterEventIndexes

		/// <summary>
		/// Protected property used by the serialization code. Do not call this property directly.
		/// </summary>
		protected int[] AfterEventIndexes
		{
			get
			{
				if( afterEventIndexes == null )
				{
					// Built lazily once and shared by all instances. ValidateAppointmentData is
					// grouped with the After events.
					afterEventIndexes = new int[]{ (int)CalendarInfoEventIds.AfterActiveDayChanged,
														  (int)CalendarInfoEventIds.AfterAppointmentAdded,
														  (int)CalendarInfoEventIds.AfterAppointmentRemoved,
														  (int)CalendarInfoEventIds.AfterSelectedAppointmentsChange,
														  (int)CalendarInfoEventIds.AfterSelectedDateRangeChange,
														  (int)CalendarInfoEventIds.AfterNoteRemoved,
														  (int)CalendarInfoEventIds.AfterNoteAdded,
														  (int)CalendarInfoEventIds.AfterSelectedNotesChange,
														  (int)CalendarInfoEventIds.AfterHolidayAdded,
														  (int)CalendarInfoEventIds.AfterHolidayRemoved,
														  (int)CalendarInfoEventIds.AfterSelectedHolidaysChange,
														  (int)CalendarInfoEventIds.AfterCloseAppointmentDialog,
														  (int)CalendarInfoEventIds.AfterCloseReminderDialog,
														  (int)CalendarInfoEventIds.AfterInvokeAppointmentAction,
														  (int)CalendarInfoEventIds.AfterCloseAppointmentRecurrenceDialog,
														  (int)CalendarInfoEventIds.AfterRecurringAppointmentDeleted };
				}

				return afterEventIndexes;
			}
		}
		#endregion AfterEventIndexes

		#region BeforeEventIndexes

		/// <summary>
		/// Protected property used by the serialization code. Do not call this property directly.
		/// </summary>
		protected int[] BeforeEventIndexes
		{
			get
			{
				if( beforeEventIndexes == null )
				{
					// DisplayAppointmentDialog and ValidatingAppointmentData are grouped with the
					// Before events, since they run ahead of a change.
					beforeEventIndexes = new int[]{ (int)CalendarInfoEventIds.BeforeActiveDayChanged,
														   (int)CalendarInfoEventIds.BeforeAppointmentAdded,
														   (int)CalendarInfoEventIds.BeforeAppointmentRemoved,
														   (int)CalendarInfoEventIds.BeforeSelectedAppointmentsChange,
														   (int)CalendarInfoEventIds.BeforeSelectedDateRangeChange,
														   (int)CalendarInfoEventIds.BeforeNoteRemoved,
														   (int)CalendarInfoEventIds.BeforeNoteAdded,
														   (int)CalendarInfoEventIds.BeforeSelectedNotesChange,
														   (int)CalendarInfoEventIds.BeforeHolidayAdded,
														   (int)CalendarInfoEventIds.BeforeHolidayRemoved,
														   (int)CalendarInfoEventIds.BeforeSelectedHolidaysChange,
														   (int)CalendarInfoEventIds.BeforeDisplayAppointmentDialog,
														   (int)CalendarInfoEventIds.BeforeDisplayReminderDialog,
														   (int)CalendarInfoEventIds.BeforeInvokeAppointmentAction,
														   (int)CalendarInfoEventIds.BeforeDisplayAppointmentRecurrenceDialog,
														   (int)CalendarInfoEventIds.BeforeRecurringAppointmentDeleted }; 
				}

				return beforeEventIndexes;
			}
		}
		#endregion BeforeEventIndexes
			
		#region IncrementInProgress

		/// <summary>
		/// Allows a CalendarEvent method to express that processing of an event is in progress. 
		/// It may be necessary to disable events firing from members called while performing
		/// other actions, this method will express that.
		/// </summary>
		/// <seealso cref="CalendarInfoEventIds"/>
		/// <param name="eventid">specifies which event</param>
		internal void IncrementInProgress( CalendarInfoEventIds eventid ) 
		{ 
			// Each increment must be paired with a DecrementInProgress, or InProgress keeps
			// reporting the event as firing.
			base.IncrementInProgress( (int)eventid ); 
		}
		#endregion IncrementInProgress

		#region DecrementInProgress

		/// <summary>
		/// Allows a CalendarEvent method to express that processing of an event is in progress. 
		/// It may be necessary to disable events firing from members called while performing
		/// other actions, this method will express that.
		/// </summary>
		/// <seealso cref="CalendarInfoEventIds"/>
		/// <param name="eventid">specifies which event</param>
		internal void DecrementInProgress( CalendarInfoEventIds eventid )
		{ 
			base.DecrementInProgress( (int)eventid ); 
		}
		#endregion DecrementInProgress

		#region CanFireEvent

		/// <summary>
		/// Returns whether the specified event may be fired.
		/// </summary>
		/// <param name="eventid">specifies which event</param>
		/// <returns>True if the event may be fired, otherwise false</returns>
		public bool CanFireEvent( CalendarInfoEventIds eventid )
		{
			// CalendarInfoChanged bypasses the enabled flags, including the AllEvents switch, so
			// property-change notifications always arrive.
			if ( eventid == CalendarInfoEventIds.CalendarInfoChanged )
			{
				// You should be able to get notified of these property changes even when
				// the other events are disabled.
				// 
				return true;
			}
			return this.IsEnabled( eventid );
		}
		#endregion // CanFireEvent

		#endregion Protected

		#endregion Methods
	}
	#endregion CalendarInfoEventManager

	#region CalendarInfoChangedEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.CalendarInfoChanged"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to determine which behaviors of the control need to be updated.</p>
	/// </remarks>
	public class CalendarInfoChangedEventArgs : System.EventArgs
	{
		#region Private Vars
		
		private Infragistics.Shared.PropChangeInfo propChangeInfo;
		#endregion Private Vars

		#region Constructor
		/// <summary>
		/// CalendarInfoChanged event argument constructor.
		/// </summary>
		/// <param name="propChangeInfo">Change info for the event.</param>
		public CalendarInfoChangedEventArgs( Infragistics.Shared.PropChangeInfo propChangeInfo )
		{
			this.propChangeInfo = propChangeInfo;
		}
		#endregion // Constructor

		#region Properties

		#region PropChangeInfo
		/// <summary>
		/// Returns the <see cref="PropChangeInfo"/> object that caused the event to fire.
		/// </summary>
		public Infragistics.Shared.PropChangeInfo PropChangeInfo
		{
			get
			{
				return this.propChangeInfo;
			}
		}
		#endregion PropChangeInfo

		#endregion // Properties

	}
	#endregion CalendarInfoChangedEventArgs

	#region InitializeDayEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.InitializeDay"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to initialize Day objects as needed.</p>
	/// </remarks>
	public class InitializeDayEventArgs : System.EventArgs
	{
		#region private members
		private Day day;
		#endregion private members

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="day"></param>
		public InitializeDayEventArgs( Day day )
		{
			this.day = day;
		}
		#endregion Constructor

		#region properties
  
		#region Day

		/// <summary>
		/// Gets the day that is being initialized
		/// </summary>
		public Day Day
		{
			get
			{
				return this.day;
			}
		}
		#endregion // Day
		#endregion properties
	}
	#endregion InitializeDayEventArgs

	#region InitializeWeekEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.InitializeWeek"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to initialize Week objects as needed.</p>
	/// </remarks>
	public class InitializeWeekEventArgs : System.EventArgs
	{
		#region private members
		private Week week;
		#endregion private members

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="week"></param>
		public InitializeWeekEventArgs( Week week )
		{
			this.week = week;
		}
		#endregion Constructor

		#region properties
  
		#region Week

		/// <summary>
		/// Gets the week that is being initialized
		/// </summary>
		public Week Week
		{
			get
			{
				return this.week;
			}
		}
		#endregion // Week
		#endregion properties
	}
	#endregion InitializeWeekEventArgs

	#region InitializeMonthEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.InitializeMonth"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to initialize Month objects as needed.</p>
	/// </remarks>
	public class InitializeMonthEventArgs : System.EventArgs
	{

		#region private members
		private Month month;
		#endregion private members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="month"></param>
		public InitializeMonthEventArgs( Month month )
		{
			this.month = month;
		}
		#endregion Constructor

		#region properties
    
		#region Month

		/// <summary>
		/// Gets the month that is being initialized
		/// </summary>
		public Month Month
		{
			get
			{
				return this.month;
			}
		}
		#endregion // Month
		#endregion properties
	}
	#endregion InitializeMonthEventArgs

	#region InitializeYearEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.InitializeYear"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to initialize Year objects as needed.</p>
	/// </remarks>
	public class InitializeYearEventArgs : System.EventArgs
	{
		#region private members
		private Year year;
		#endregion private members

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="year"></param>
		public InitializeYearEventArgs( Year year )
		{
			this.year = year;
		}
		#endregion Constructor

		#region properties
    
		#region Year

		/// <summary>
		/// Gets the year that is being initialized
		/// </summary>
		public Year Year
		{
			get
			{
				return this.year;
			}
		}
		#endregion // Year
		#endregion properties
	}
	#endregion InitializeYearEventArgs

	#region AfterActiveDayChangedEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.AfterActiveDayChanged"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to sync the <see cref="UltraCalendarInfo.ActiveDay"/> with any outside objects as neccessary.</p>
	/// </remarks>
	public class AfterActiveDayChangedEventArgs : System.EventArgs
	{
		#region private members
		private Day newDay;
		#endregion private members

		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="newDay"></param>
		public AfterActiveDayChangedEventArgs( Day newDay )
		{
			this.newDay = newDay;
		}
		#endregion Constructor

		#region properties

		#region Day

		/// <summary>
		/// Gets the new <see cref="Day"/>
		/// </summary>
		public Day Day
		{
			get
			{
				return this.newDay;
			}
		}
		#endregion // Day

		#endregion properties
	}
	#endregion AfterActiveDayChangedEventArgs

	#region BeforeActiveDayChangedEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.BeforeActiveDayChanged"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to restrict the attempt to set the <see cref="Day"/> passed in via the <see cref="BeforeActiveDayChangedEventArgs.Day"/> property.</p>
	/// </remarks>
	public class BeforeActiveDayChangedEventArgs : CancelEventArgs
	{
		#region private members
		
		private Day newDay;
		#endregion private members

		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="newDay"></param>
		public BeforeActiveDayChangedEventArgs( Day newDay )
		{
			this.newDay = newDay;
		}
		#endregion Constructor

		#region properties

		#region Day

		/// <summary>
		/// Gets the <see cref="Day"/> that is trying to be set as the <see cref="UltraCalendarInfo.ActiveDay"/>
		/// </summary>
		public Day Day
		{
			get
			{
				return this.newDay;
			}
		}
		#endregion // Day

		#endregion properties
	}
	#endregion BeforeActiveDayChangedEventArgs

	#region BeforeSelectedNotesEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.BeforeSelectedNotes"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to restrict the attempt to set the <see cref="SelectedNotesCollection"/> passed in via the <see cref="BeforeSelectedNotesEventArgs.NewSelectedNotes"/> property.</p>
	/// </remarks>
	public class BeforeSelectedNotesEventArgs : CancelEventArgs
	{
		#region private members
		private SelectedNotesCollection newSelectedNotes = null;
		#endregion private members
		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="newSelectedNotes"></param>
		public BeforeSelectedNotesEventArgs( SelectedNotesCollection newSelectedNotes )
		{
			this.newSelectedNotes = newSelectedNotes;
		}
		#endregion Constructor

		#region properties
    
		#region NewSelectedNotes

		/// <summary>
		/// Gets the <see cref="SelectedNotesCollection"/> for the <see cref="UltraCalendarInfo.SelectedNotes"/> property
		/// </summary>
		public SelectedNotesCollection NewSelectedNotes
		{
			get
			{
				return this.newSelectedNotes;
			}
		}
		#endregion NewSelectedNotes

		#endregion properties
	}
	#endregion BeforeSelectedNotesEventArgs

	#region BeforeSelectedHolidaysEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.BeforeSelectedHolidays"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to restrict the attempt to set the <see cref="SelectedHolidaysCollection"/> passed in via the <see cref="BeforeSelectedHolidaysEventArgs.NewSelectedHolidays"/> property.</p>
	/// </remarks>
	public class BeforeSelectedHolidaysEventArgs : CancelEventArgs
	{
		#region private members
		private SelectedHolidaysCollection newSelectedHolidays = null;
		#endregion private members
		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="newSelectedHolidays">The new Holiday being selected.</param>
		public BeforeSelectedHolidaysEventArgs( SelectedHolidaysCollection newSelectedHolidays )
		{
			this.newSelectedHolidays = newSelectedHolidays;
		}
		#endregion Constructor

		#region properties
    
		#region NewSelectedHolidays

		/// <summary>
		/// Gets the <see cref="SelectedHolidaysCollection"/> for the <see cref="UltraCalendarInfo.SelectedHolidays"/> property
		/// </summary>
		public SelectedHolidaysCollection NewSelectedHolidays
		{
			get
			{
				return this.newSelectedHolidays;
			}
		}
		#endregion NewSelectedHolidays

		#endregion properties
	}
	#endregion BeforeSelectedHolidaysEventArgs

	#region BeforeSelectedAppointmentsEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.BeforeSelectedAppointments"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to restrict the attempt to set the <see cref="SelectedAppointmentsCollection"/> passed in via the <see cref="BeforeSelectedAppointmentsEventArgs.NewSelectedAppointments"/> property.</p>
	/// </remarks>
	public class BeforeSelectedAppointmentsEventArgs : CancelEventArgs
	{
		#region private members
		private SelectedAppointmentsCollection newSelectedAppointments = null;
		#endregion private members

		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="newSelectedAppointments"></param>
		public BeforeSelectedAppointmentsEventArgs( SelectedAppointmentsCollection newSelectedAppointments )
		{
			this.newSelectedAppointments = newSelectedAppointments;
		}
		#endregion Constructor

		#region properties
    
		#region NewSelectedAppointments

		/// <summary>
		/// Gets the <see cref="SelectedAppointmentsCollection"/> for the <see cref="UltraCalendarInfo.SelectedAppointments"/> property
		/// </summary>
		public SelectedAppointmentsCollection NewSelectedAppointments
		{
			get
			{
				return this.newSelectedAppointments;
			}
		}
		#endregion NewSelectedAppointments

		#endregion properties
	}
	#endregion BeforeSelectedAppointmentsEventArgs

	#region CancelableNoteEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.SelectedNote"/> and <see cref="UltraCalendarInfo.InitializeNote"/> events.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to manipulate the <see cref="Note"/>'s behavior or cancel the event altogether.</p>
	/// </remarks>
	public class CancelableNoteEventArgs : CancelEventArgs
	{
		#region private members
		private Note note = null;
		#endregion private members
		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="note"></param>
		public CancelableNoteEventArgs( Note note )
		{
			this.note = note;
		}
		#endregion Constructor

		#region properties

		#region Note

		/// <summary>
		/// Gets the note associated with the event.
		/// </summary>
		public Note Note
		{
			get
			{
				return this.note;
			}
		}
		#endregion //Note

		#endregion properties
	}
	#endregion CancelableNoteEventArgs

	#region CancelableHolidayEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.SelectedHoliday"/> and <see cref="UltraCalendarInfo.InitializeNote"/> events.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to manipulate the <see cref="Holiday"/>'s behavior or cancel the event altogether.</p>
	/// </remarks>
	public class CancelableHolidayEventArgs : CancelEventArgs
	{
		#region private members
		private Holiday holiday = null;
		#endregion private members
		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="holiday"></param>
		public CancelableHolidayEventArgs( Holiday holiday )
		{
			this.holiday = holiday;
		}
		#endregion Constructor

		#region properties

		#region Holiday

		/// <summary>
		/// Gets the holiday associated with the event.
		/// </summary>
		public Holiday Holiday
		{
			get
			{
				return this.holiday;
			}
		}
		#endregion //Holiday

		#endregion properties
	}
	#endregion CancelableHolidayEventArgs

	#region NoteEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.ReleasingNote"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to determine the <see cref="Note"/> the is being released.</p>
	/// </remarks>
	public class NoteEventArgs : System.EventArgs
	{
		#region private members
		private Note note = null;
		#endregion private members
		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="note"></param>
		public NoteEventArgs( Note note )
		{
			this.note = note;
		}
		#endregion Constructor

		#region properties

		#region Note

		/// <summary>
		/// Gets the note that is being released.
		/// </summary>
		public Note Note
		{
			get
			{
				return this.note;
			}
		}
		#endregion // Note
		#endregion properties
	}
	#endregion NoteEventArgs

	#region HolidayEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.ReleasingHoliday"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to determine the <see cref="Holiday"/> the is being released.</p>
	/// </remarks>
	public class HolidayEventArgs : System.EventArgs
	{
		#region private members
        
		private Holiday holiday = null;
		#endregion private members
		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="holiday"></param>
		public HolidayEventArgs( Holiday holiday )
		{
			this.holiday = holiday;
		}
		#endregion Constructor

		#region properties

		#region Holiday

		/// <summary>
		/// Gets the holiday that is being released.
		/// </summary>
		public Holiday Holiday
		{
			get
			{
				return this.holiday;
			}
		}
		#endregion //Holiday

		#endregion properties
	}
	#endregion HolidayEventArgs

	#region BeforeSelectedDateRangeChangeEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.BeforeSelectedDateRangeChange"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to restrict the attempt to set the <see cref="SelectedDateRanges"/> passed in via the <see cref="BeforeSelectedDateRangeChangeEventArgs.NewSelectedDateRanges"/> property.</p>
	/// </remarks>
	public class BeforeSelectedDateRangeChangeEventArgs : CancelEventArgs
	{
		#region private members
		private SelectedDateRanges newSelectedDateRanges = null;
		/// <summary>
		/// This flag is read-only for handlers; only DisplayMaxSelectedDaysErrorMsg and Cancel can
		/// be changed.
		/// </summary>
		private bool wasMaxSelectedDaysExceeded = false;
		private bool displayMaxSelectedDaysErrorMsg = false;
		#endregion private members
		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="newSelectedDateRanges">New selected date ranges.</param>
		/// <param name="wasMaxSelectedDaysExceeded">Was maximum selected days exceeded.</param>
		/// <param name="displayMaxSelectedDaysErrorMsg">Should the error message display.</param>
		public BeforeSelectedDateRangeChangeEventArgs( SelectedDateRanges newSelectedDateRanges, bool wasMaxSelectedDaysExceeded, bool displayMaxSelectedDaysErrorMsg )
		{
			this.newSelectedDateRanges = newSelectedDateRanges;
			this.wasMaxSelectedDaysExceeded = wasMaxSelectedDaysExceeded;
			this.displayMaxSelectedDaysErrorMsg = displayMaxSelectedDaysErrorMsg;
		}
		#endregion Constructor

		#region properties
  
		#region NewSelectedDateRanges

		/// <summary>
		/// Gets the new <see cref="SelectedDateRanges"/> collection being passed into the <see cref="UltraCalendarInfo.SelectedDateRanges"/> property
		/// </summary>
		public SelectedDateRanges NewSelectedDateRanges
		{
			get
			{
				return this.newSelectedDateRanges;
			}
		}
		#endregion // NewSelectedDateRanges

		#region WasMaxSelectedDaysExceeded

		/// <summary>
		/// Gets the value that determines whether an attempt to add more selected days to the <see cref="UltraCalendarInfo.SelectedDateRanges"/> collection was made that exceeded the alloted amount.
		/// </summary>
		/// <remarks>
		/// <p class="body">To override the behavior of the control when more days are added to the collection than the <see cref="UltraCalendarInfo.MaxSelectedDays"/> property indicates, you must set the
        /// <see cref="BeforeSelectedDateRangeChangeEventArgs.DisplayMaxSelectedDaysErrorMsg"/> property to false to inhibit the control from
		/// displaying the <see cref="UltraCalendarInfo.MaxSelectedDaysMessage"/>. Next, by setting the 
		/// <see cref="BeforeSelectedDateRangeChangeEventArgs.Cancel"/> property to true, you can inhibit the addition of days to the collection.
		///</p>
		///<p class="body">If you want the selected range to extend from the original selected day to the one that resulted
		///in the <b>SelectionChanging</b> event being triggered then simply adjust the <see cref="SelectedDateRange.SelectionEnd"/> property of the
		///<see cref="SelectedDateRanges"/> instance, which is accessible via the <see cref="BeforeSelectedDateRangeChangeEventArgs.NewSelectedDateRanges"/> property.</p>
		/// 
		/// </remarks>
		public bool WasMaxSelectedDaysExceeded
		{
			get
			{
				return this.wasMaxSelectedDaysExceeded;
			}
		}
		#endregion // WasMaxSelectedDaysExceeded

		#region DisplayMaxSelectedDaysErrorMsg

		/// <summary>
		/// Gets/Sets value that determines whether the <see cref="UltraCalendarInfo.MaxSelectedDaysMessage"/> is displayed.
		/// </summary>
		/// <remarks>
		/// Setting this property to true or false will enable or disable the display of the <see cref="UltraCalendarInfo.MaxSelectedDaysMessage"/>
		/// if the condition that determines whether it is displayed is true. Throwing an exception is not effected by this setting.
		/// </remarks>
		public bool DisplayMaxSelectedDaysErrorMsg
		{
			get
			{
				return this.displayMaxSelectedDaysErrorMsg;
			}
			set
			{
				this.displayMaxSelectedDaysErrorMsg = value;
			}
		}
		#endregion // DisplayMaxSelectedDaysErrorMsg
		#endregion // properties
	}
	#endregion BeforeSelectedDateRangeChangeEventArgs

	#region DisplayAppointmentDialogEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.DisplayAppointmentDialog"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to custom space conscious <see cref="Appointment"/>s.</p>
	/// </remarks>
	public class DisplayAppointmentDialogEventArgs : CancelableAppointmentEventArgs
	{
		#region private members
		// type of appointment
		private bool isExistingAppointment;
			
		// Edit mode - single a series
		private RecurrenceEditType recurrenceEditType = Infragistics.Win.UltraWinSchedule.RecurrenceEditType.UserSelect;
		#endregion private members
		
		#region constructor
		
		/// <summary>
		/// Event constructor.
		/// </summary>
		/// <param name="appointment">Specifies which appointment.</param>
		/// <param name="isExistingAppointment">Specifies whether it's an existing appointment or a new one.</param>
		public DisplayAppointmentDialogEventArgs(Appointment appointment, bool isExistingAppointment) : base(appointment)
		{
			// The appointment must be non-null, although the base constructor has already received
			// it.
			if (appointment == null) 
			{
				throw new ArgumentNullException();
			}
			// Passes the field's initializer, UserSelect, as the default edit mode for this
			// overload.
			Initialize( isExistingAppointment, this.recurrenceEditType );
		}
		
		/// <summary>
		/// Event constructor.
		/// </summary>
		/// <param name="appointment">Specifies which appointment.</param>
		/// <param name="isExistingAppointment">Specifies whether it's an existing appointment or a new one.</param>
		/// <param name="recurrenceEditType">Specifies the serieries edit mode.</param>
		public DisplayAppointmentDialogEventArgs(Appointment appointment, bool isExistingAppointment, 
			RecurrenceEditType recurrenceEditType ) : base(appointment)
		{
			if (appointment == null) 
			{
				throw new ArgumentNullException();
			}
			Initialize( isExistingAppointment, recurrenceEditType );
		}
		#endregion constructor

		#region Initialize
		internal void Initialize(bool isExistingAppointment, RecurrenceEditType recurrenceEditType ) 
		{
			this.isExistingAppointment = isExistingAppointment;
			this.recurrenceEditType = recurrenceEditType;
		}
		#endregion // Initialize

		#region properties
    
		#region IsExistingAppointment

		/// <summary>
		/// Queries whether the appointment being displayed in the <see cref="Appointment"/> dialog is an existing one (in the calendar), or a new one (not yet in the calendar).
		/// </summary>
		public bool IsExistingAppointment
		{
			get
			{
				return this.isExistingAppointment;
			}
		}
		#endregion // IsExistingAppointment

		#region RecurrenceEditType

		/// <summary>
		/// Used to determine if you are editing a single <see cref="Appointment"/> or a series of appointments as determined via the <see cref="RecurrenceEditType"/> enumeration.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value can be set if setting the value via the <see cref="Appointment.RecurrenceEditType"/> property isn't allowed.</p>
		/// </remarks>
		public RecurrenceEditType RecurrenceEditType
		{
			get
			{
				return this.recurrenceEditType;
			}
			set
			{
				this.recurrenceEditType = value;
			}
		}
		#endregion // RecurrenceEditType

		#endregion properties
	}
	#endregion DisplayAppointmentDialogEventArgs

	#region ValidateAppointmentEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.ValidatingAppointmentData"/> and <see cref="UltraCalendarInfo.ValidateAppointmentData"/> events.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to determine if the <see cref="Appointment"/>s that are being edited via the <see cref="Appointment"/> dialog should be validated.</p>
	/// </remarks>
	public class ValidateAppointmentEventArgs : System.EventArgs
	{
		#region private members
		private bool closeDialog;
		/// <summary>
		/// Defaults to true, so edits are saved unless a handler clears this.
		/// </summary>
		private bool saveChanges = true;

		private Appointment appointment;
		/// <summary>
		/// Unlike the appointment argument, this may be null; it is not checked.
		/// </summary>
		private Appointment originalAppointment;
		#endregion private members

		#region constructor
		
		/// <summary>
		/// Event constructor.
		/// </summary>
		/// <param name="appointment">Cloned copy of the <see cref="Appointment"/> being edited.</param>
		/// <param name="originalAppointment">Specifies which <see cref="Appointment"/> is being edited.</param>
		/// <param name="closeDialog">Specifies whether to close the dialog if validation succeeds.</param>
		public ValidateAppointmentEventArgs(Appointment appointment, Appointment originalAppointment, bool closeDialog)
		{
			if (appointment == null) 
			{
				throw new ArgumentNullException();
			}
			this.closeDialog = closeDialog;
			this.appointment = appointment;
			this.originalAppointment = originalAppointment;
		}
		#endregion constructor

		#region properties
  
		#region SaveChanges
		/// <summary>
		/// Used to indicate if the edits made to the appointment via the <see cref="Appointment"/> dialog should be saved.
		/// </summary>
		public bool SaveChanges
		{
			get
			{
				return this.saveChanges;
			}
			set
			{
				this.saveChanges = value;
			}
		}
		#endregion // SaveChanges

		#region CloseDialog

		/// <summary>
		/// Used to determine if the dialog should close after validation is successful.
		/// </summary>
		public bool CloseDialog
		{
			get
			{
				return this.closeDialog;
			}
			set
			{
				this.closeDialog = value;
			}
		}
		#endregion // CloseDialog

		#region OriginalAppointment

		/// <summary>
		/// Used to get the <see cref="Appointment"/> being edited/created by the dialog.
		/// </summary>
		public Appointment OriginalAppointment
		{
			get
			{
				return this.originalAppointment;
			}
		}
		#endregion // OriginalAppointment

		#region Appointment

		/// <summary>
		/// Used to get the cloned <see cref="Appointment"/> being edited/created by the dialog.
		/// </summary>
		public Appointment Appointment
		{
			get
			{
				return this.appointment;
			}
		}
		#endregion // Appointment

		#endregion properties
	}
	#endregion ValidateAppointmentEventArgs

	#region AppointmentDataInitializedEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.InitializeAppointmentData"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to initialize the <see cref="Appointment"/>s.</p>
	/// </remarks>
	public class AppointmentDataInitializedEventArgs : System.EventArgs
	{
		#region private members
		private Appointment appointment;
		#endregion private members
		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="appointment"></param>
		internal AppointmentDataInitializedEventArgs( Appointment appointment )
		{
			this.appointment = appointment;
		}
		#endregion Constructor

		#region properties

		#region Appointment

		/// <summary>
		/// Gets the Appointment that is being initialized.
		/// </summary>
		public Appointment Appointment
		{
			get
			{
				return this.appointment;
			}
		}
		#endregion // Appointment

		#endregion // properties
	}
	#endregion AppointmentDataInitializedEventArgs

	#region OwnerDataInitializedEventArgs

	/// <summary>
	/// Provides additional information for the <see cref="UltraCalendarInfo.InitializeOwnerData"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the information provided in the properties of this class to initialize the <see cref="Owner"/>s.</p>
	/// </remarks>
	public class OwnerDataInitializedEventArgs : System.EventArgs
	{
		#region private members
		private Owner owner;
		#endregion private members

		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner"></param>
		internal OwnerDataInitializedEventArgs( Owner owner )
		{
			this.owner = owner;
		}
		#endregion Constructor

		#region properties

		#region Owner

		/// <summary>
		/// Gets the Owner that is being initialized.
		/// </summary>
		public Owner Owner
		{
			get
			{
				return this.owner;
			}
		}
		#endregion // Owner

		#endregion // properties
	}
	#endregion OwnerDataInitializedEventArgs
   
	#region DataErrorEventArgsBase

	/// <summary>
	/// This is the common event argument for the <see cref="UltraCalendarInfo.ErrorInOwnerData"/> and <see cref="UltraCalendarInfo.ErrorInAppointmentData"/> data error events.
	/// </summary>
	/// <remarks>
	/// <p class="body">A valid <b>DataErrorEventArgsBase</b> object is passed via the <b>DataErrorEventArgs</b> parameter of the <see cref="UltraCalendarInfo.ErrorInAppointmentData"/> 
	/// and <see cref="UltraCalendarInfo.ErrorInOwnerData"/> events.
	///  It contains information identifying the data value and member involved, as well as the error that occurred.</p>
	/// </remarks>
	public class DataErrorEventArgsBase : System.EventArgs
	{
		#region private members
		private bool showMessageBox;
		
		/// <summary>
		/// These defaults are overwritten by the constructor, so a null argument stays null.
		/// </summary>
		private string memberName = string.Empty;
		private object boundValue = null;
		private string message = string.Empty;
		#endregion private members

		#region Constructor

		internal DataErrorEventArgsBase( bool showMessageBox, string memberName, object boundValue, string message )
		{
			this.showMessageBox = showMessageBox;
			this.memberName = memberName;
			this.boundValue = boundValue;
			this.message = message;
		}
		#endregion Constructor

		#region Public properties

		#region ShowMessageBox

		/// <summary>Used to indicate if the control should automatically display an error message box when an error occurs during the set operation.</summary>
		public bool ShowMessageBox
		{
			get
			{
				return this.showMessageBox;
			}
			set
			{
				this.showMessageBox = value;
			}
		}
		#endregion // ShowMessageBox

		#region MemberName

		/// <summary>Returns the name of the bound member being set when an error occurred. This will not be set if the error occurred because of the duplicate value in the key/ID field.</summary>
		public string MemberName
		{
			get
			{
				return this.memberName;
			}
		}
		#endregion // MemberName

		#region BoundValue

		/// <summary>Returns the bound string value that caused the error.</summary>
		public object BoundValue
		{
			get
			{
				return this.boundValue;
			}
		}
		#endregion // BoundValue

		#region Message

		/// <summary>
		/// Gets/Sets the error message that is generated based on the error that occurred while setting the data source value.
		/// </summary>
		public string Message
		{
			get
			{
				return this.message;
			}
			set
			{
				this.message = value;
			}
		}
		#endregion // Message

		#endregion // Public properties
	}
	#endregion DataErrorEventArgsBase

	#region AppointmentDataErrorEventArgs

	/// <summary>Used as <see cref="UltraCalendarInfo.ErrorInAppointmentData"/> event argument.</summary>
	public class AppointmentDataErrorEventArgs : DataErrorEventArgsBase
	{
		private Appointment appointment;
		// column id for setting the property
		private AppointmentsDataBindingPropertyId propertyId = AppointmentsDataBindingPropertyId.StartDateTimeMember;

		internal AppointmentDataErrorEventArgs( Appointment appointment, AppointmentsDataBindingPropertyId propertyId, bool showMessageBox, string memberName, object boundValue, string message )
			: base( showMessageBox, memberName, boundValue, message )
		{
			this.appointment = appointment;
			this.propertyId = propertyId;
		}
		#region Appointment

		/// <summary>Returns the Appointment being updated when the error occurred.</summary>
		public Appointment Appointment
		{
			get
			{
				return this.appointment;
			}
		}
		#endregion // Appointment

		#region PropertyId

		/// <summary>Returns the Columnid of the column being updated when the error occurred.</summary>
		public AppointmentsDataBindingPropertyId PropertyId
		{
			get
			{
				return this.propertyId;
			}
		}
		#endregion // PropertyId
	}
	#endregion AppointmentDataErrorEventArgs

	#region OwnerDataErrorEventArgs
    
	/// <summary>Used as <see cref="UltraCalendarInfo.ErrorInOwnerData"/> event argument.</summary>
	public class OwnerDataErrorEventArgs : DataErrorEventArgsBase
	{
		private Owner owner;
		// column id for setting the property
		private OwnersDataBindingPropertyId propertyId = OwnersDataBindingPropertyId.KeyMember;

		internal OwnerDataErrorEventArgs( Owner owner, OwnersDataBindingPropertyId propertyId, bool showMessageBox, string memberName, object boundValue, string message )
			: base( showMessageBox, memberName, boundValue, message )
		{
			this.owner = owner;
			this.propertyId = propertyId;
		}
		#region Owner

		/// <summary>Returns the Owner being updated when the error occurred.</summary>
		public Owner Owner
		{
			get
			{
				return this.owner;
			}
		}
		#endregion // Owner

		#region PropertyId

		/// <summary>Returns the Columnid of the column being updated when the error occurred.</summary>
		public OwnersDataBindingPropertyId PropertyId
		{
			get
			{
				return this.propertyId;
			}
		}
		#endregion // PropertyId
	}
	#endregion OwnerDataErrorEventArgs

}
