using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Summary description for UltraCalendarInfo.
	/// </summary>
	[
		DefaultProperty("MinDate"),
		ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow),
		DefaultEvent("InitializeDay"),
		LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider)),
		UltraLicense("UltraCalendarInfo"),
		Designer( typeof(Infragistics.Win.UltraWinSchedule.UltraCalendarInfoDesigner) ),
		System.Drawing.ToolboxBitmap(typeof(Infragistics.Win.UltraWinSchedule.UltraCalendarInfo))]
	public partial class UltraCalendarInfo : System.ComponentModel.Component, IUltraLicensedComponent
	{
		#region Constructor

		/// <summary>
		/// UltraCalendarInfo constructor
		/// </summary>
		public UltraCalendarInfo()
		{
			// license validation
			//
			try
			{
				// A missing license file surfaces as FileNotFoundException and is ignored, leaving
				// license null. Any other validation failure propagates out of the constructor.
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(Infragistics.Win.UltraWinSchedule.UltraCalendarInfo), this) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			// Runs after validation, so an instance that fails licensing never reaches its
			// defaults. No handlers can be attached yet, so the notifications Reset raises go
			// nowhere.
			this.Reset();
		}

		/// <summary>
		/// UltraCalendarInfo constructor
		/// </summary>
		public UltraCalendarInfo( IContainer container ) : this( )
		{
			// The chained constructor has already validated the license and applied the defaults
			// before the component joins the container.
			this.container = container;

			if ( null != this.container )
				this.container.Add( this );
		}

		/// <summary>
		/// Constructor used internally by components of this suite. Creates the object
		/// without license validation.
		/// </summary>
		/// <param name="owner">The owning component.</param>
		internal UltraCalendarInfo( object owner )
		{
			// This path skips license validation entirely, so license stays null and
			// IUltraLicensedComponent.License returns null.
			if ( null == owner )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_38" ), Infragistics.Shared.SR.GetString( "LE_V2_Exception_136" ) );

			// The owner (or one of its base component classes) has to come from the same publisher.
			//
			System.Type ownerType = owner.GetType( );
			// Walks up the owner's base types until one passes the public key check. The walk ends
			// with an exception at Component itself, or at any type that does not derive from
			// Component.
			while ( !DisposableObject.HasSamePublicKey( ownerType ) )
			{
				if ( ownerType != typeof( System.ComponentModel.Component ) && ownerType.IsSubclassOf( typeof( System.ComponentModel.Component ) ) )
					ownerType = ownerType.BaseType;
				else
					throw new System.ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_38" ), Infragistics.Shared.SR.GetString( "LE_V2_Exception_136" ) );
			}

			// Applies the same defaults as the public constructor.
			this.Reset();
		}

		/// <summary>
		/// Container class. Default value is <b>Null</b>.
		/// </summary>
		private System.ComponentModel.IContainer container = null;

		#endregion // Constructor

		#region Dispose

		/// <summary>
		/// Releases the resources and sub objects held by this component.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only when called from Dispose(), not from a finalizer.
			if ( disposing )
			{
				if ( null != this.license )
				{
					this.license.Dispose( );
					this.license = null;
				}

				if ( null != this.dataBindingsForAppointments )
				{
					// Every sub-object holds a delegate back to this component. Detaching it keeps
					// late notifications from a surviving collection away from
					// OnSubObjectPropChanged of a disposed instance.
					this.dataBindingsForAppointments.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					// The binding is cut from its data source and binding context before the
					// appointment collection is cleared further down, so that clearing happens
					// with no source attached.
					this.dataBindingsForAppointments.SetDataBinding( null, null );
					this.dataBindingsForAppointments.BindingContext = null;
					this.dataBindingsForAppointments = null;
				}

				if ( null != this.dataBindingsForOwners )
				{
					this.dataBindingsForOwners.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.dataBindingsForOwners.SetDataBinding( null, null );
					this.dataBindingsForOwners.BindingContext = null;
					this.dataBindingsForOwners = null;
				}

				if ( null != this.reminderDialog )
				{
					this.reminderDialog.Dispose( );
					this.reminderDialog = null;
				}

				// Appointments, notes and holidays are cleared as well as released. The remaining
				// collections are only detached and dropped.
				if ( null != this.appointments )
				{
					this.appointments.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appointments.Clear( );
					this.appointments = null;
				}

				if ( null != this.notes )
				{
					this.notes.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.notes.Clear( );
					this.notes = null;
				}

				if ( null != this.holidays )
				{
					this.holidays.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.holidays.Clear( );
					this.holidays = null;
				}

				if ( null != this.appearances )
				{
					this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearances = null;
				}

				if ( null != this.daysOfMonth )
				{
					this.daysOfMonth.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.daysOfMonth = null;
				}

				if ( null != this.daysOfWeek )
				{
					this.daysOfWeek.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.daysOfWeek = null;
				}

				if ( null != this.daysOfYear )
				{
					this.daysOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.daysOfYear = null;
				}

				if ( null != this.monthsOfYear )
				{
					this.monthsOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.monthsOfYear = null;
				}

				if ( null != this.weeksOfYear )
				{
					this.weeksOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.weeksOfYear = null;
				}

				if ( null != this.selectedDateRanges )
				{
					this.selectedDateRanges.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.selectedDateRanges = null;
				}

				if ( null != this.selectedAppointments )
				{
					this.selectedAppointments.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.selectedAppointments = null;
				}

				if ( null != this.selectedHolidays )
				{
					this.selectedHolidays.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.selectedHolidays = null;
				}

				if ( null != this.selectedNotes )
				{
					this.selectedNotes.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.selectedNotes = null;
				}

				if ( null != this.owners )
				{
					this.owners.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.owners = null;
				}

				if ( null != this.visibleOwners )
					this.visibleOwners = null;

				// Released without raising the active-day events.
				this.activeDay = null;

				// Resets the cached years with notifications muted. If any years were created,
				// this still raises one CalendarInfoChanged (YearsList) to handlers that remain
				// attached.
				this.ResetYears( );
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region Private Variables

		/// <summary>
		/// Null when the license file is missing, when the internal constructor was used, and after
		/// Dispose.
		/// </summary>
		private Infragistics.Shared.UltraLicense license = null;

		/// <summary>
		/// Private storage for Appearances setting
		/// </summary>
		internal AppearancesCollection appearances = null;

		/// <summary>
		/// The MinDate and MaxDate setters keep minDate &lt;= maxDate: setting one past the other
		/// drags the other to the same value.
		/// </summary>
		private System.DateTime minDate;
		/// <summary>
		/// Constant of default value
		/// </summary>
		internal static System.DateTime minDateDefault;

		private System.DateTime maxDate;
		/// <summary>
		/// Constant of default value
		/// </summary>
		internal static System.DateTime maxDateDefault;

		/// <summary>
		/// Default value of the max selected days
		/// </summary>
		internal const int maxSelectedDaysDefault = 500;		
		/// <summary>
		/// Stores the value of the max selected days
		/// </summary>
		private int maxSelectedDays = maxSelectedDaysDefault;

		/// <summary>
		/// Default means the current culture's first day. Read FirstDayOfWeekResolved for the
		/// effective day.
		/// </summary>
		private FirstDayOfWeek firstDayOfWeek;
		// A work day runs from 8:00 to 17:00 by default, on the date that RemoveDate gives every work
		// day time.
		internal static readonly System.DateTime workDayStartTimeDefault = new DateTime( 2001, 12, 31, 8, 0, 0 );
		internal static readonly System.DateTime workDayEndTimeDefault = new DateTime( 2001, 12, 31, 17, 0, 0 );

		// default settings for the calendar
		internal const System.Globalization.CalendarWeekRule weekRuleDefault = System.Globalization.CalendarWeekRule.FirstFourDayWeek;
		internal const Infragistics.Win.UltraWinSchedule.SelectType selectTypeActivityDefault = Infragistics.Win.UltraWinSchedule.SelectType.ExtendedAutoDrag;
		internal const Infragistics.Win.UltraWinSchedule.SelectType selectTypeDayDefault = Infragistics.Win.UltraWinSchedule.SelectType.Extended;

		/// <summary>
		/// Stores the value of the WeekRule 
		/// </summary>
		private System.Globalization.CalendarWeekRule weekRule = weekRuleDefault;

		/// <summary>
		/// Stores the Appointments collection
		/// </summary>
		private AppointmentsCollection appointments = null;

		/// <summary>
		/// Stores the Holidays collection
		/// </summary>
		private HolidaysCollection holidays = null;

		/// <summary>
		/// Stores the Notes collection
		/// </summary>
		private NotesCollection notes = null;

		/// <summary>
		/// Stores the DaysOfWeek collection
		/// </summary>
		private DaysOfWeekCollection daysOfWeek = null;

		/// <summary>
		/// Stores the DaysOfMonth collection
		/// </summary>
		private DaysOfMonthCollection daysOfMonth = null;

		/// <summary>
		/// Stores the DaysOfYear collection
		/// </summary>
		private DaysOfYearCollection daysOfYear = null;

		/// <summary>
		/// Stores the MonthsOfYear collection
		/// </summary>
		private MonthsOfYearCollection monthsOfYear = null;

		/// <summary>
		/// Stores the WeeksOfYear collection
		/// </summary>
		private WeeksOfYearCollection weeksOfYear = null;

		/// <summary>
		/// Stores the Tag value
		/// </summary>
		private object tagValue = null;

		/// <summary>
		/// Stores the EventManager object for the calendar
		/// </summary>
		private CalendarInfoEventManager eventManager = null;

		/// <summary>
		/// Flag to indicate if Activity is allowed to be selected
		/// </summary>
		private SelectType selectTypeActivity = selectTypeActivityDefault;

		/// <summary>
		/// Flag to indicate if Days are allowed to be selected
		/// </summary>
		private SelectType selectTypeDay = selectTypeDayDefault;

		/// <summary>
		/// Stores the ActiveDay object
		/// </summary>
		private Day activeDay = null;

		/// <summary>
		/// Hashtable for storing the Year objects
		/// </summary>
		private System.Collections.Hashtable yearHash = null;

		/// <summary>
		/// Used as a dirty flag for invalidating the weeks cache
		/// </summary>
		private int weekVersion = 0;

		// This flag indicates whether the calendar is in the process of loading its deserialized props
		//
		private bool loadingDeserializedProps = false;

		/// <summary>
		/// Stores the SelectedDateRange collection
		/// </summary>
		private SelectedDateRanges selectedDateRanges = null;

		/// <summary>
		/// Stores the default ReminderImage object
		/// </summary>
		private System.Drawing.Image reminderImage = null;

		/// <summary>
		/// Static default value of the ReminderImage
		/// </summary>
		private static System.Drawing.Image reminderImageDefault;

		/// <summary>
		/// The ReminderDialog dialog.
		/// </summary>
		private ReminderDialog reminderDialog = null;

		/// <summary>
		/// Selected appointments
		/// </summary>
		private SelectedAppointmentsCollection selectedAppointments = null;

		/// <summary>
		/// Selected holidays.
		/// </summary>
		private SelectedHolidaysCollection selectedHolidays = null;

		/// <summary>
		/// Set to true while the years are being reset. Prevents the recursive notifications.
		/// </summary>
		private bool isResettingYears = false;

		/// <summary>
		/// Selected notes.
		/// </summary>
		private SelectedNotesCollection selectedNotes = null;

		/// <summary>
		/// Defaults to true. ShouldSerializeAllowAllDayEvents and ResetAllowAllDayEvents use the
		/// same value, and only false is written out.
		/// </summary>
		private bool allowAllDayEvents = true;

		private AppointmentsDataBinding dataBindingsForAppointments = null;
		private OwnersDataBinding dataBindingsForOwners = null;

		/// <summary>
		/// Defaults to true. SerializationHelper writes it only when false, and Reset sets it back
		/// directly without a change event.
		/// </summary>
		private bool appointmentActionsEnabled = true;

		/// <summary>
		/// Defaults to false and is written out only when true.
		/// </summary>
		private bool allowRecurringAppointments = false;

		/// <summary>
		/// Stores the Owners collection
		/// </summary>
		private OwnersCollection owners;

		/// <summary>
		/// Stores the VisibleOwners collection
		/// </summary>
		private VisibleOwnersCollection visibleOwners;

		/// <summary>
		/// Cached handler used for listening to the sub objects
		/// </summary>
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		#endregion // Private Variables

		#region Public Events

		// Each time a new event is added the following things need to be added
		// 1) Create custom EventArgs class derived off the EventArgs for passing to the event
		// 2) Declare the event
		// 3) Provide a protected virtual On<(Event name)> which will actually fire the event
		// 4) Add custom attributes and CalendarInfoEventIds

		/// <summary>
		/// Occurs before the active day changes.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeActiveDayChanged")]
		public event BeforeActiveDayChangedEventHandler BeforeActiveDayChanged;

		/// <summary>
		/// Occurs after the active day has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterActiveDayChanged")]
		public event AfterActiveDayChangedEventHandler AfterActiveDayChanged;

		/// <summary>
		/// Occurs when a calendar property has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_CalendarInfoChanged")]
		public event CalendarInfoChangedEventHandler CalendarInfoChanged;

		/// <summary>
		/// Occurs when a <b>Day</b> is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_InitializeDay")]
		public event InitializeDayEventHandler InitializeDay;

		/// <summary>
		/// Occurs when a <b>Week</b> is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_InitializeWeek")]
		public event InitializeWeekEventHandler InitializeWeek;

		/// <summary>
		/// Occurs when a <b>Month</b> is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_InitializeMonth")]
		public event InitializeMonthEventHandler InitializeMonth;

		/// <summary>
		/// Occurs when a <b>Year</b> is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_InitializeYear")]
		public event InitializeYearEventHandler InitializeYear;

		/// <summary>
		/// Occurs before the appointment dialog is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_event")]
		public event DisplayAppointmentDialogEventHandler BeforeDisplayAppointmentDialog;

		/// <summary>
		/// Occurs when an appointment view to <b>Appointment</b> is being entered.
		/// </summary>
		public event ValidateAppointmentEventHandler ValidateAppointment;

		/// <summary>
		/// Occurs after the appointment dialog has closed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterCloseAppointmentDialog")]
		public event AppointmentEventHandler AfterCloseAppointmentDialog;

		/// <summary>
		/// Occurs before the reminder dialog is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeDisplayReminderDialog")]
		public event CancelableAppointmentEventHandler BeforeDisplayReminderDialog;

		/// <summary>
		/// Occurs after the reminder dialog has closed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterCloseReminderDialog")]
		public event System.EventHandler AfterCloseReminderDialog;

		/// <summary>
		/// Occurs before an appointment action has been invoked.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeInvokeAppointmentAction")]
		public event CancelableAppointmentEventHandler BeforeInvokeAppointmentAction;

		/// <summary>
		/// Occurs after an appointment action has been invoked.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterInvokeAppointmentAction")]
		public event AppointmentEventHandler AfterInvokeAppointmentAction;

		/// <summary>
		/// Occurs before the selected notes change.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeSelectedNotesChange")]
		public event BeforeSelectedNotesChangeEventHandler BeforeSelectedNotesChange;

		/// <summary>
		/// Occurs after the selected notes change.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterSelectedNotesChange")]
		public event System.EventHandler AfterSelectedNotesChange;

		/// <summary>
		/// Occurs before the selected appointments change.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeSelectedAppointmentsChange")]
		public event BeforeSelectedAppointmentsChangeEventHandler BeforeSelectedAppointmentsChange;

		/// <summary>
		/// Occurs after the selected appointments change.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterSelectedAppointmentsChange")]
		public event System.EventHandler AfterSelectedAppointmentsChange;

		/// <summary>
		/// Occurs before the selected holidays change.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeSelectedHolidaysChange")]
		public event BeforeSelectedHolidaysChangeEventHandler BeforeSelectedHolidaysChange;

		/// <summary>
		/// Occurs after the selected holidays change.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterSelectedHolidaysChange")]
		public event System.EventHandler AfterSelectedHolidaysChange;

		/// <summary>
		/// Occurs before an appointment has been added to the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeAppointmentAdded")]
		public event CancelableAppointmentEventHandler BeforeAppointmentAdded;

		/// <summary>
		/// Occurs after an appointment has been added to the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterAppointmentAdded")]
		public event AppointmentEventHandler AfterAppointmentAdded;

		/// <summary>
		/// Occurs before an appointment has been removed from the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeAppointmentRemoved")]
		public event CancelableAppointmentEventHandler BeforeAppointmentRemoved;

		/// <summary>
		/// Occurs after an appointment has been removed from the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterAppointmentRemoved")]
		public event System.EventHandler AfterAppointmentRemoved;

		/// <summary>
		/// Occurs before a holiday has been added to the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeHolidayAdded")]
		public event CancelableHolidayEventHandler BeforeHolidayAdded;

		/// <summary>
		/// Occurs after a holiday has been added to the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterHolidayAdded")]
		public event HolidayEventHandler AfterHolidayAdded;

		/// <summary>
		/// Occurs before a holiday has been removedfrom the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeHolidayRemoved")]
		public event CancelableHolidayEventHandler BeforeHolidayRemoved;

		/// <summary>
		/// Occurs after a holiday has been removed from the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterHolidayRemoved")]
		public event System.EventHandler AfterHolidayRemoved;

		/// <summary>
		/// Occurs before a note has been added to the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeNoteAdded")]
		public event CancelableNoteEventHandler BeforeNoteAdded;

		/// <summary>
		/// Occurs after a note has been added to the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterNoteAdded")]
		public event NoteEventHandler AfterNoteAdded;

		/// <summary>
		/// Occurs before a note has been removed from the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeNoteRemoved")]
		public event CancelableNoteEventHandler BeforeNoteRemoved;

		/// <summary>
		/// Occurs after a note has been removed from the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterNoteRemoved")]
		public event System.EventHandler AfterNoteRemoved;

		/// <summary>
		/// Occurs before the selected date range changes.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeSelectedDateRangeChange")]
		public event BeforeSelectedDateRangeChangeEventHandler BeforeSelectedDateRangeChange;

		/// <summary>
		/// Occurs after the selected date range has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterSelectedDateRangeChange")]
		public event System.EventHandler AfterSelectedDateRangeChange;

		/// <summary>
		/// Occurs when the appointment data has been initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AppointmentDataInitialized")]
		public event AppointmentDataInitializedEventHandler AppointmentDataInitialized;

		/// <summary>
		/// Occurs when the owner data has been initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_OwnerDataInitialized")]
		public event OwnerDataInitializedEventHandler OwnerDataInitialized;

		/// <summary>
		/// Occurs when an error has been encountered while retrieving the appointment binding data.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AppointmentDataError")]
		public event AppointmentDataErrorEventHandler AppointmentDataError;

		/// <summary>
		/// Occurs when an error has been encountered while retrieving the owner binding data.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_OwnerDataError")]
		public event OwnerDataErrorEventHandler OwnerDataError;

		/// <summary>
		/// Occurs before the <b>AppointmentRecurrenceDialog</b> is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeDisplayAppointmentRecurrenceDialog")]
		public event DisplayAppointmentRecurrenceDialogEventHandler BeforeDisplayAppointmentRecurrenceDialog;

		/// <summary>
		/// Occurs after the <b>AppointmentRecurrenceDialog</b> is closed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterCloseAppointmentRecurrenceDialog")]
		public event AppointmentEventHandler AfterCloseAppointmentRecurrenceDialog;

		/// <summary>
		/// Occurs before a recurring appointment is deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_BeforeRecurringAppointmentDeleted")]
		public event BeforeRecurringAppointmentDeletedEventHandler BeforeRecurringAppointmentDeleted;

		/// <summary>
		/// Occurs after a recurring appointment is deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_AfterRecurringAppointmentDeleted")]
		public event AfterRecurringAppointmentDeletedEventHandler AfterRecurringAppointmentDeleted;

		#endregion // Public Events

		#region About

		/// <summary>
		/// Displays the about dialog at design time.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_About")]
		[LocalizedCategory("LC_Design")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignOnly(true)]
		public object About
		{
			// Always null; the property exists only for the designer's about editor.
			get
			{
				return null;
			}
		}

		#endregion // About

		#region IUltraLicensedComponent

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion // IUltraLicensedComponent

		#region Public Methods

		/// <summary>
		/// Resets all the properties to default values.
		/// </summary>
		public void Reset()
		{
			// Reset per property values
			ResetActiveDay();
			ResetAppearances();
			ResetAppointments();
			ResetFirstDayOfWeek();
			ResetHolidays();
			// MaxDate is reset before MinDate. Each setter drags the other bound when they cross,
			// so the pair ends up ordered whatever the previous values were.
			ResetMaxDate();
			ResetMaxSelectedDays();
			ResetMinDate();
			ResetNotes();
			ResetSelectTypeActivity();
			ResetSelectTypeDay();
			ResetTag();
			// The week rule follows the current culture, not weekRuleDefault, so the field
			// initializer's value is replaced during construction.
			ResetWeekRule();
			ResetReminderImage();
			ResetDaysOfMonth();
			ResetDaysOfWeek();
			ResetDaysOfYear();
			ResetMonthsOfYear();
			ResetWeeksOfYear();
			ResetYears();
			ResetAllowAllDayEvents();
			// Assigned directly, so no CalendarInfoChanged is raised for this property on reset.
			this.appointmentActionsEnabled = true;
			this.ResetAllowRecurringAppointments( );
		}

		/// <summary>
		///  Determines if properties contain other than default values.
		///  For internal use only.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerialize()
		{
			// if any of the properties don't equal default return true
			return 
				  !this.appointmentActionsEnabled ||
				  ShouldSerializeAppearances() ||
				  ShouldSerializeAppointments() || 
				  ShouldSerializeCalendarInfoStreamer() || 
				  ShouldSerializeDaysOfWeek() ||
				  ShouldSerializeDaysOfMonth() ||
				  ShouldSerializeDaysOfYear() ||
				  ShouldSerializeMonthsOfYear() ||
				  ShouldSerializeWeeksOfYear() ||
				  ShouldSerializeFirstDayOfWeek() || 
				  ShouldSerializeHolidays() || 
				  ShouldSerializeMaxDate() || 
				  ShouldSerializeMaxSelectedDays() || 
				  ShouldSerializeMinDate() || 
				  ShouldSerializeNotes() || 
				  ShouldSerializeSelectTypeActivity() || 
				  ShouldSerializeSelectTypeDay() || 
				  ShouldSerializeTag() ||
				  ShouldSerializeWeekRule() ||
				  ShouldSerializeReminderImage() || 
				  ShouldSerializeAllowAllDayEvents( ) || 
				  ShouldSerializeAllowRecurringAppointments( )

				  ;
		}

		/// <summary>
		/// Called when a sub object notifies that one of its properties has changed.
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// ResetYears sets this flag while it resets every Year. Those per-year notifications
			// are dropped here, and ResetYears raises a single YearsList change at the end
			// instead.
			if ( this.isResettingYears )
				return;

			// VS.NET will make a lot of properties dirty especially on deserialization.
			// We call a IComponentChangeService's OnComponentChanged here and VS.NET 
			// will mark the control dirty which will cause it to serialize it again.
			//
			if ( this.DesignMode )
			{
				// Failures of the designer service are swallowed so the change still reaches the
				// code below and the CalendarInfoChanged handlers.
				try
				{
					System.ComponentModel.Design.IComponentChangeService componentChangeService =
						this.GetService( typeof( System.ComponentModel.Design.IComponentChangeService ) ) as System.ComponentModel.Design.IComponentChangeService;

					if ( null != componentChangeService )
						componentChangeService.OnComponentChanged( this, null, null, null );
				}
				catch( System.Exception )
				{
				}
			}    

			// Make sure that the active day is not set to a day that is not
			// visible or disabled.
			//
			if ( propChangeInfo.Source is DaysOfWeekCollection )
			{
				// Only a change coming from a DayOfWeek object inside the collection is acted on.
				// A change to the collection itself yields null here.
				DayOfWeek dayOfWeek = propChangeInfo.FindSource( typeof( DayOfWeek ) ) as DayOfWeek;

				// If the day of the week just got disabled or hidden, then we will need to 
				// automatically adjust the active day to the one that is visible.
				//
				if ( null != dayOfWeek )
				{
					// Enabled property of Days of the week overrides the Active property
					// of the DayOfWeek so check for either one seperately.
					//
					if ( !dayOfWeek.Visible || !dayOfWeek.Enabled )
					{
						if ( null != this.activeDay )
						{
							// Both sides are compared as integers, so DayOfTheWeek must share
							// System.DayOfWeek's numbering (Sunday = 0).
							if ( (int)this.activeDay.Date.DayOfWeek == (int)dayOfWeek.DayOfTheWeek )
							{
								DateTime newActiveDate = this.activeDay.Date;
								// Closest date should be the next day.
								//
								this.GetClosestSelectableDate( newActiveDate, ClosestDayToReturn.After, ref newActiveDate );
								// The field is assigned directly, so no BeforeActiveDayChanged or
								// AfterActiveDayChanged is raised and the move cannot be
								// cancelled. If the search finds nothing, newActiveDate still
								// holds the old date and the active day does not move.
								this.activeDay = this.GetDay( newActiveDate, true );
							}
						}
					}
				}
			}

			// Skips the type dispatch below when nobody listens.
			// FireCalendarInfoChangedEventHelper checks for listeners again.
			if ( null != this.CalendarInfoChanged )
			{
				// These are exact type matches. A subclass of any of these collections maps to no
				// property id and raises nothing, and sources not listed here are ignored.
				if ( propChangeInfo.Source.GetType() == typeof(Year) )
				{
					FireCalendarInfoChangedEventHelper(   
						propChangeInfo, 
						PropertyIds.YearsList );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(AppearancesCollection) )
				{
					FireCalendarInfoChangedEventHelper(   
						propChangeInfo, 
						PropertyIds.Appearances );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(AppointmentsCollection) )
				{
					FireCalendarInfoChangedEventHelper(   
						propChangeInfo, 
						PropertyIds.Appointments );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(HolidaysCollection) )
				{
					FireCalendarInfoChangedEventHelper(   
						propChangeInfo, 
						PropertyIds.Holidays );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(NotesCollection) )
				{
					FireCalendarInfoChangedEventHelper(   
						propChangeInfo, 
						PropertyIds.Notes );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(DaysOfWeekCollection) )
				{
					FireCalendarInfoChangedEventHelper(   
						propChangeInfo, 
						PropertyIds.DaysOfWeek );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(DaysOfMonthCollection) )
				{
					FireCalendarInfoChangedEventHelper(   
						propChangeInfo, 
						PropertyIds.DaysOfMonth );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(DaysOfYearCollection) )
				{
					FireCalendarInfoChangedEventHelper(   
						propChangeInfo, 
						PropertyIds.DaysOfYear );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(MonthsOfYearCollection) )
				{
					FireCalendarInfoChangedEventHelper(   
						propChangeInfo, 
						PropertyIds.MonthsOfYear );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(WeeksOfYearCollection) )
				{
					FireCalendarInfoChangedEventHelper(   
						propChangeInfo, 
						PropertyIds.WeeksOfYear );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(SelectedDateRanges) )
				{
					FireCalendarInfoChangedEventHelper( 
						propChangeInfo, 
						PropertyIds.SelectedDays );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(SelectedAppointmentsCollection) )
				{
					FireCalendarInfoChangedEventHelper( 
						propChangeInfo, 
						PropertyIds.SelectedAppointments );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(SelectedHolidaysCollection) )
				{
					FireCalendarInfoChangedEventHelper( 
						propChangeInfo, 
						PropertyIds.SelectedHolidays );
				}
				else if ( propChangeInfo.Source.GetType() == typeof(SelectedNotesCollection) )
				{
					FireCalendarInfoChangedEventHelper( 
						propChangeInfo, 
						PropertyIds.SelectedNotes );
				}
				else if ( propChangeInfo.Source.GetType( ) == typeof( Infragistics.Win.UltraWinSchedule.AppointmentsDataBinding ) )
				{
					FireCalendarInfoChangedEventHelper(
						propChangeInfo,
						PropertyIds.DataBindingsForAppointments );
				}
				else if ( propChangeInfo.Source.GetType( ) == typeof( Infragistics.Win.UltraWinSchedule.OwnersDataBinding ) )
				{
					FireCalendarInfoChangedEventHelper(
						propChangeInfo,
						PropertyIds.DataBindingsForOwners );
				}
				else if ( propChangeInfo.Source == this.owners )
				{
					// Matched by reference rather than by type, so only the collection currently
					// held in the owners field is reported.
					FireCalendarInfoChangedEventHelper(
						propChangeInfo,
						PropertyIds.Owners );
				}
			}			
		}

		/// <summary>
		/// Wraps a sub-object change (or null, for a direct property change) as the cause of a new
		/// change whose source is this component, then raises CalendarInfoChanged.
		/// </summary>
		private void FireCalendarInfoChangedEventHelper(PropChangeInfo propChangeInfo, PropertyIds propId)
		{
			// DeSerializationHelper sets this flag so that applying many loaded values does not
			// raise one event each. Load and LoadFromXml raise a single CalendarInfoStreamer
			// change afterwards.
			if ( this.loadingDeserializedProps )
				return;

			if ( null == this.CalendarInfoChanged )
				return;

			PropChangeInfo changeInfo = new PropChangeInfo( this, propId, propChangeInfo );

			CalendarInfoChangedEventArgs e = new CalendarInfoChangedEventArgs( changeInfo );
			this.OnCalendarInfoChanged( e );
		}

		/// <summary>
		/// Returns a reference to the day defined by the date parameter.
		/// </summary>
		/// <param name="date"></param>
		/// <param name="createIfNull"></param>
		/// <returns></returns>
		public Day GetDay(DateTime date, bool createIfNull)
		{
			// Year and month are always created; createIfNull governs only the Day itself.
			return this.GetYear(date.Year).GetMonth(date.Month).GetDay(date.Day, createIfNull);
		}

		/// <summary>
		/// Returns a reference to the year defined by the year parameter.
		/// </summary>
		/// <param name="year"></param>
		/// <returns></returns>
		public Year GetYear(int year)
		{
			// Years are cached by the decimal string of the year number, not by the int.
			// YearExists and the CalendarInfoStreamer setter use the same key, and any new lookup
			// must too.
			Year yearReference;

			// If the year hashtable contains the requested year then return the object
			if ( this.YearHash.ContainsKey(year.ToString()) )
			{
				yearReference = (Year)this.YearHash[year.ToString()];				
				yearReference.VerifyInitializeEventWasInvoked();
				return yearReference;
			}
			// otherwise create a new year object and add it to the hashtable
			else
			{
				// Created on demand, so merely asking for a year, or for a day, week or month in
				// it, grows the cache. Each new year is hooked to the sub-object handler so its
				// changes surface as YearsList changes.
				yearReference = new Year( this, year );
				this.YearHash.Add( year.ToString(), yearReference );
				yearReference.SubObjectPropChanged += this.SubObjectPropChangeHandler;				
				yearReference.VerifyInitializeEventWasInvoked();
				return yearReference;
			}
		}

		/// <summary>
		/// Returns a reference to a month in a specified year.
		/// </summary>
		/// <param name="month"></param>
		/// <param name="year"></param>
		/// <returns></returns>
		public Month GetMonth(int month, int year)
		{
			return this.GetYear(year).GetMonth(month);
		}

		/// <summary>
		/// Returns a reference to a month in a specified year.
		/// </summary>
		/// <param name="month"></param>
		/// <param name="year"></param>
		/// <returns></returns>
		public Month GetMonth(YearMonthEnum month, int year)
		{
			// The enum's integer value is used directly as the month number, 1 to 12.
			return this.GetYear(year).GetMonth( (int)month );
		}

		/// <summary>
		/// Returns a reference to the month for a given date.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public Month GetMonth(DateTime date)
		{
			return this.GetYear(date.Year).GetMonth(date.Month);
		}

		/// <summary>
		/// Returns a reference to a week in the specified year.
		/// </summary>
		/// <param name="week"></param>
		/// <param name="year"></param>
		/// <returns></returns>
		public Week GetWeek(int week, int year)
		{
			return this.GetYear(year).GetWeek(week);
		}

		/// <summary>
		/// Returns a reference to the week the date belongs to. If the date
		/// falls in the next year''s first few days then such a week will
		/// be returned (so it truely represents the week of the given date).
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public Week GetWeek(DateTime date)
		{
			int year = date.Year;
			// The initial date.Year is only a placeholder. GetWeekNumberForDate overwrites it with
			// the year that owns the week, which can be the next or the previous year.
			int week = this.GetWeekNumberForDate(date, out year);

			return this.GetYear(year).GetWeek(week);
		}

		/// <summary>
		/// Returns whether a Day is considered selectable. Checks the mindate, maxdate, other range issues.
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="direction"></param>
		/// <param name="closestDate"></param>
		/// <returns></returns>
		public bool GetClosestSelectableDate( DateTime startDate, ClosestDayToReturn direction, ref DateTime closestDate )
		{
			// The start date itself is returned only when the CurrentDay bit is set in the
			// direction. Otherwise the search always moves at least one day.
			if ( this.IsDateSelectable( startDate ) &&
				( ClosestDayToReturn.CurrentDay == ( direction & ClosestDayToReturn.CurrentDay ) ) )
			{
				closestDate = startDate;
				return true;
			}
			
			// When neither Before nor After is requested there is nothing to search, and
			// closestDate is left untouched.
			if ( 0 == ( direction & ClosestDayToReturn.BeforeOrAfter ) )
				return false;

			// A start before MinDate restarts the search at MinDate going forward, whatever
			// direction was requested. A Before request from below the range can therefore return
			// a date later than the start.
			if ( startDate < this.minDate )
				return this.GetClosestSelectableDate( this.minDate, ClosestDayToReturn.OnOrAfter, ref closestDate );

			// This is the mirror case: a start after MaxDate searches backward from MaxDate.
			if ( startDate > this.maxDate )
				return this.GetClosestSelectableDate( this.maxDate, ClosestDayToReturn.OnOrBefore, ref closestDate );

			// The ArgumentOutOfRangeException from AddDays derives from ArgumentException. Running
			// off either end of the DateTime range therefore ends the search with false and leaves
			// closestDate unchanged.
			try
			{
				// Walks forward one day at a time. The loop condition is tested after stepping, so
				// the last date tried is the day after MaxDate, which IsDateEnabled rejects.
				if ( ClosestDayToReturn.After == ( direction & ClosestDayToReturn.BeforeOrAfter ) )
				{
					DateTime tomorrow = startDate;
					do
					{
						tomorrow = tomorrow.AddDays(1);
						if ( this.IsDateSelectable( tomorrow ) )
						{
							closestDate = tomorrow;
							return true;
						}
					}while ( tomorrow <= this.maxDate );
				}
				else if ( ClosestDayToReturn.Before == ( direction & ClosestDayToReturn.BeforeOrAfter ) )
				{
					// The backward counterpart; its last date tried is one day below MinDate.
					DateTime yesterday = startDate;
					do 
					{
						yesterday = yesterday.AddDays(-1);
						if ( this.IsDateSelectable( yesterday ) )
						{
							closestDate = yesterday;
							return true;
						}
					}while ( yesterday >= this.minDate );

				}
				else if ( ClosestDayToReturn.BeforeOrAfter == ( direction & ClosestDayToReturn.BeforeOrAfter ) )
				{
					// Each pass tries one day back and then one day forward, so when two dates are
					// equally close the earlier one wins. This branch is bounded only by the
					// DateTime range, not by MinDate and MaxDate; dates outside those still fail
					// IsDateSelectable.
					DateTime before = startDate;
					DateTime after = startDate;
					bool downLoopContinue = true;
					bool upLoopContinue = true;

					do
					{
						// A side stops once it reaches the exact DateTime limit. A date carrying a
						// time of day never equals the limit; AddDays throws instead, and the
						// catch below turns that into false.
						downLoopContinue = before != DateTime.MinValue;
						upLoopContinue = after != DateTime.MaxValue;

						if ( downLoopContinue )
						{
							before = before.AddDays(-1);
							if ( this.IsDateSelectable( before ) )
							{
								closestDate = before;
								return true;
							}
						}
						if ( upLoopContinue )
						{
							after = after.AddDays(1);
							if ( this.IsDateSelectable(after) )
							{
								closestDate = after;
								return true;
							}
						}
					}while( ( downLoopContinue ) || ( upLoopContinue ) );
				}

			}
			catch( ArgumentException )
			{
				// seem to almost always run into an argument exception if the date goes to the max or min alloable.
			}

			// Reached when no selectable date exists in the searched direction. closestDate keeps
			// the caller's value.
			return false;
		}

		/// <summary>
		/// Returns a reference to the closest day defined by the date parameter. (Calls GetClosestSelectableDate)
		/// </summary>
		/// <param name="date"></param>
		/// <param name="direction"></param>
		/// <returns></returns>
		public Day GetClosestSelectableDay(DateTime date, ClosestDayToReturn direction)
		{
			// Any value would do here. A ref argument must be assigned before the call, and this
			// one is ignored unless a date is found.
			DateTime closestDate = System.DateTime.Today;

			bool result = this.GetClosestSelectableDate( date, direction, ref closestDate );

			if ( result )
				return this.GetDay(closestDate, true);

			// Null when no selectable day exists in the requested direction, for example when
			// every day of the week is hidden or the whole MinDate..MaxDate range is disabled.
			return null;
			
		}

		/// <summary>
		/// Removes the second portion of the date and time.
		/// </summary>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		internal static DateTime RemoveSeconds(DateTime dateTime) 
		{
			// Drops seconds and fractions of a second. The result has Kind Unspecified whatever
			// the input's Kind was.
			DateTime removedSeconds = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, 0);

			return removedSeconds;
		}

		/// <summary>
		/// Removes the time portion of the date and time.
		/// </summary>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		internal static DateTime RemoveTime(DateTime dateTime) 
		{
			return dateTime.Date;
		}

		/// <summary>
		/// Removes the date leaving 2001/12/31
		/// </summary>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		internal static DateTime RemoveDate(DateTime dateTime) 
		{
			// Moves a time of day onto the fixed date 2001-12-31 so that times compare regardless
			// of date; seconds and fractions are dropped. 4 Jul 2005 14:35:20 becomes 31 Dec 2001
			// 14:35:00.
			return new DateTime(2001, 12, 31, dateTime.Hour, dateTime.Minute, 0 );
		}
		
		/// <summary>
		/// Forces a time to the largest time of the day
		/// </summary>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		public static DateTime ForceLatestTimeOfDay(DateTime dateTime) 
		{
			// The bound is 23:59:59.000, so values in the final second after it (e.g. 23:59:59.5)
			// compare greater. The result has Kind Unspecified.
			DateTime latestTimeOfDay = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 23, 59, 59);

			return latestTimeOfDay;
		}

		/// <summary>
		/// Forces a time to the smallest time of the day
		/// </summary>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		public static DateTime ForceEarliestTimeOfDay(DateTime dateTime) 
		{
			return dateTime.Date;
		}


		/// <summary>
		/// Loads data from the specified stream that was serialized useing the the Save method
		/// </summary>
		/// <param name="stream">Stream with serialized calendar data</param>
		public void Load( System.IO.Stream stream , CalendarInfoCategories categories )
		{
			// Returns before touching the stream, so its position is unchanged and no change event
			// is raised.
			if ( CalendarInfoCategories.None == categories )
				return;

			// The formatter uses the default StreamingContext, so the universal-time flag passed
			// to Save is not supplied when reading.
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

			Infragistics.Win.UltraWinSchedule.CalendarInfoStreamerAllProps cia = null;

			// These lines of code are needed in order to ensure deserialization of fonts
			// with all their properties across all platforms. Pocket PC seems to not
			// serialize the font name just to die on deserialization resulting in "Font
			// 'null' does not exist" exception.
			// 
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			// The binder resolves the saved type names when reading; Save sets no binder because
			// only the reader needs the mapping. The Simple assembly style writes and matches type
			// names without the full assembly version.
			formatter.Binder = new Infragistics.Win.UltraWinSchedule.Serialization.Binder( );

			// A stream holding a different root type yields null here. Nothing is applied, yet the
			// CalendarInfoStreamer change below is still raised.
			cia = formatter.Deserialize(stream) as CalendarInfoStreamerAllProps;
			
			// cast and pass
			if ( null != cia )
				this.DeSerializationHelper( cia, categories );

			// Fire CalendarInfoChanged event for CalendarInfoStreamer.
			// 
			this.FireCalendarInfoChangedEventHelper( null, PropertyIds.CalendarInfoStreamer );
		}

		/// <summary>
		/// Loads data from the specified file that was serialized using the the Save method
		/// </summary>
		/// <param name="filename">file with serialized calendar data</param>
		public void Load( string filename, CalendarInfoCategories categories )
		{
			// FileMode.Open throws if the file does not exist. The stream is closed even when
			// deserialization throws.
			using ( System.IO.FileStream fs = new System.IO.FileStream( filename, System.IO.FileMode.Open, System.IO.FileAccess.Read ) )
			{
				Load( fs, categories );
			}
		}

		/// <summary>
		/// Saves data to a specified stream.
		/// </summary>
		/// <param name="stream">stream to write composite data to</param>
		public void Save( System.IO.Stream stream, CalendarInfoCategories categories )
		{
			this.Save( stream, categories, false );
		}

		/// <summary>
		/// Saves data to a specified stream.
		/// </summary>
		/// <param name="stream">stream to write composite data to</param>
		public void Save( System.IO.Stream stream, CalendarInfoCategories categories, bool serializeDatesAsUniversalTime )
		{
			if ( CalendarInfoCategories.None == categories )
				return;

			CalendarInfoStreamerAllProps cias = new CalendarInfoStreamerAllProps( this, categories );

			// The flag travels as the StreamingContext's additional state, where the serialization
			// code can read it. StreamingContextStates.Persistence marks the data as meant for
			// storage.
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = 
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter( null, new System.Runtime.Serialization.StreamingContext( System.Runtime.Serialization.StreamingContextStates.Persistence, serializeDatesAsUniversalTime ) );

			// These lines of code are needed in order to ensure deserialization of fonts
			// with all their properties across all platforms. Pocket PC seems to not
			// serialize the font name just to die on deserialization resulting in "Font
			// 'null' does not exist" exception. Only necessary when serializing the Font,
			// but doing it just in case.
			// 
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

			// Pass the cis to the formatter
			formatter.Serialize(stream, cias);
		}

		/// <summary>
		/// Saves data to the specified file.
		/// </summary>
		/// <param name="filename">File to write data to</param>
		public void Save( string filename, CalendarInfoCategories categories )
		{
			this.Save( filename, categories, false );
		}

		/// <summary>
		/// Saves data to the specified file.
		/// </summary>
		/// <param name="filename">File to write data to</param>
		public void Save( string filename, CalendarInfoCategories categories, bool serializeDatesAsUniversalTime )
		{
			// FileMode.Create overwrites an existing file. With no categories the file is still
			// created and left empty.
			using ( System.IO.FileStream fs = new System.IO.FileStream( filename, System.IO.FileMode.Create, System.IO.FileAccess.Write ) )
			{
				Save( fs, categories, serializeDatesAsUniversalTime );
			}
		}

		/// <summary>
		/// Saves data as XML to the specified stream. The data can be read back with the LoadFromXml method.
		/// </summary>
		/// <param name="stream">Stream to write the calendar data to</param>
		public void SaveAsXml( System.IO.Stream stream , CalendarInfoCategories categories )
		{
			this.SaveAsXml( stream, categories, false );
		}

		/// <summary>
		/// Saves data as XML to the specified stream. The data can be read back with the LoadFromXml method.
		/// </summary>
		/// <param name="stream">Stream to write the calendar data to</param>
		public void SaveAsXml( System.IO.Stream stream , CalendarInfoCategories categories, bool serializeDatesAsUniversalTime )
		{
			if ( CalendarInfoCategories.None == categories )
				return;

			CalendarInfoStreamerAllProps cias = new CalendarInfoStreamerAllProps( this, categories );

			System.Runtime.Serialization.Formatters.Soap.SoapFormatter formatter = 
				new System.Runtime.Serialization.Formatters.Soap.SoapFormatter( null, new System.Runtime.Serialization.StreamingContext( System.Runtime.Serialization.StreamingContextStates.Persistence, serializeDatesAsUniversalTime ) );				

			// Same formatter options as Save.
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

			// Pass the cis to the formatter
			formatter.Serialize(stream, cias);
		}

		/// <summary>
		/// Saves data as XML to the specified file. The data can be read back with the LoadFromXml method.
		/// </summary>
		/// <param name="filename">File to write the calendar data to</param>
		public void SaveAsXml( string filename , CalendarInfoCategories categories )
		{
			this.SaveAsXml( filename, categories, false );
		}

		/// <summary>
		/// Saves data as XML to the specified file. The data can be read back with the LoadFromXml method.
		/// </summary>
		/// <param name="filename">File to write the calendar data to</param>
		public void SaveAsXml( string filename , CalendarInfoCategories categories, bool serializeDatesAsUniversalTime )
		{
			using ( System.IO.FileStream fs = new System.IO.FileStream( filename, System.IO.FileMode.Create, System.IO.FileAccess.Write ) )
			{
				SaveAsXml( fs, categories, serializeDatesAsUniversalTime );
			}
		}

		/// <summary>
		/// Loads data from the specified stream that was serialized using the SaveAsXml method
		/// </summary>
		/// <param name="stream">Stream with serialized calendar data</param>
		public void LoadFromXml( System.IO.Stream stream , CalendarInfoCategories categories )
		{
			if ( CalendarInfoCategories.None == categories )
				return;

			// Same reading path as Load, with SOAP XML in place of the binary format.
			System.Runtime.Serialization.Formatters.Soap.SoapFormatter formatter =
				new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();

			Infragistics.Win.UltraWinSchedule.CalendarInfoStreamerAllProps cia = null;

			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			formatter.Binder = new Infragistics.Win.UltraWinSchedule.Serialization.Binder( );

			cia = formatter.Deserialize(stream) as CalendarInfoStreamerAllProps; 
			
			// cast and pass
			if ( null != cia )
				this.DeSerializationHelper( cia, categories );

			// Fire CalendarInfoChanged event for CalendarInfoStreamer.
			// 
			this.FireCalendarInfoChangedEventHelper( null, PropertyIds.CalendarInfoStreamer );
		}

		/// <summary>
		/// Loads data from the specified file that was serialized using the SaveAsXml method
		/// </summary>
		/// <param name="filename">file with serialized calendar data</param>
		public void LoadFromXml( string filename , CalendarInfoCategories categories )
		{
			using ( System.IO.FileStream fs = new System.IO.FileStream( filename, System.IO.FileMode.Open, System.IO.FileAccess.Read ) )
			{
				LoadFromXml( fs, categories );
			}
		}

		/// <summary>
		/// Returns an Appointment collection with all appointments that happen between startTime and endTime.
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public AppointmentsSubsetCollection GetAppointmentsInRange(DateTime startDateTime, DateTime endDateTime)
		{
			return this.GetAppointmentsInRange( startDateTime, endDateTime, false, true );
		}

		/// <summary>
		/// Returns an Appointment collection with all appointments that happen between startTime and endTime.
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public AppointmentsSubsetCollection GetAppointmentsInRange(DateTime startDateTime, DateTime endDateTime, bool includeNonVisibleOwners )
		{
			return this.GetAppointmentsInRange( startDateTime, endDateTime, includeNonVisibleOwners, true );
		}
		
		/// <summary>
		/// Returns an Appointment collection with all appointments that happen between startTime and endTime.
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public AppointmentsSubsetCollection GetAppointmentsInRange(DateTime startDateTime, DateTime endDateTime, bool includeNonVisibleOwners, bool includeVisibleOwners )
		{
			// The dates are swapped when needed, so the subset always receives start <= end. The
			// subset takes its flags as (visible, non-visible), the reverse of this method's
			// parameter order.
			if(startDateTime <= endDateTime)
				return new AppointmentsSubsetCollection( this, startDateTime, endDateTime, false, includeVisibleOwners, includeNonVisibleOwners, null );
			else 
				return new AppointmentsSubsetCollection( this, endDateTime, startDateTime, false, includeVisibleOwners, includeNonVisibleOwners , null);
		}

		/// <summary>
		/// Returns appointments that fall within the specified start and end date/time parameters for the specified owner.
		/// </summary>
		/// <param name="startDateTime">The UltraCalendarInfo returns any appointment which has a date/time that is after this date and before the endDateTime parameter.</param>
		/// <param name="endDateTime">The UltraCalendarInfo returns any appointment which has a date/time that is after startDateTime parameter and before this date.</param>
		/// <param name="owner">The UltraCalendarInfo will only return appointments associated with this owner.</param>
		/// <returns></returns>
		public AppointmentsSubsetCollection GetAppointmentsInRange( DateTime startDateTime, DateTime endDateTime, Owner owner )
		{
			// A null owner means no owner filter, which falls back to the default overload.
			return null == owner ? this.GetAppointmentsInRange( startDateTime, endDateTime ) 
				: this.GetAppointmentsInRange( startDateTime, endDateTime, new Owner[] { owner } );
		}

		/// <summary>
		/// Returns appointments that fall within the specified start and end date/time parameters for the specified owners.
		/// </summary>
		/// <param name="startDateTime">The UltraCalendarInfo returns any appointment which has a date/time that is after this date and before the endDateTime parameter.</param>
		/// <param name="endDateTime">The UltraCalendarInfo returns any appointment which has a date/time that is after startDateTime parameter and before this date.</param>
		/// <param name="owners">The UltraCalendarInfo will only return appointments associated with these owners.</param>
		/// <returns></returns>
		public AppointmentsSubsetCollection GetAppointmentsInRange( DateTime startDateTime, DateTime endDateTime, Owner[] owners )
		{
			// With an owner list, the flags passed are visible true and non-visible false.
			if ( startDateTime <= endDateTime )
				return new AppointmentsSubsetCollection( this, startDateTime, endDateTime, false, true, false, owners );
			else
				return new AppointmentsSubsetCollection( this, endDateTime, startDateTime, false, true, false, owners );
		}

		/// <summary>
		/// Returns an Notes collection with all notes that happen between startTime and endTime.
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public NotesSubsetCollection GetNotesInRange(DateTime startDateTime, DateTime endDateTime)
		{
			return this.GetNotesInRange( startDateTime, endDateTime, false, true );
		}

		/// <summary>
		/// Returns an Notes collection with all notes that happen between startTime and endTime.
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public NotesSubsetCollection GetNotesInRange(DateTime startDateTime, DateTime endDateTime, bool includeNonVisibleOwners )
		{
			return this.GetNotesInRange( startDateTime, endDateTime, includeNonVisibleOwners, true );
		}

		/// <summary>
		/// Returns an Notes collection with all notes that happen between startTime and endTime.
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public NotesSubsetCollection GetNotesInRange(DateTime startDateTime, DateTime endDateTime, bool includeNonVisibleOwners, bool includeVisibleOwners )
		{
			// Same order swap as for appointments.
			if(startDateTime <= endDateTime)
				return new NotesSubsetCollection( this, startDateTime, endDateTime, includeVisibleOwners , includeNonVisibleOwners, null);
			else
				return new NotesSubsetCollection( this, endDateTime, startDateTime, includeVisibleOwners, includeNonVisibleOwners , null);
		}

		/// <summary>
		/// Returns notes that fall within the specified start and end date/time parameters for the specified owner.
		/// </summary>
		/// <param name="startDateTime"></param>
		/// <param name="endDateTime"></param>
		/// <param name="owner"></param>
		/// <returns></returns>
		public NotesSubsetCollection GetNotesInRange( DateTime startDateTime, DateTime endDateTime, Owner owner )
		{
			return null == owner ? 
				this.GetNotesInRange( startDateTime, endDateTime ) :
				this.GetNotesInRange( startDateTime, endDateTime, new Owner[] { owner } );
		}

		/// <summary>
		/// Returns notes that fall within the]specified start and end date/time parameters for the specified owners.
		/// </summary>
		/// <param name="startDateTime"></param>
		/// <param name="endDateTime"></param>
		/// <param name="owner"></param>
		/// <returns></returns>
		public NotesSubsetCollection GetNotesInRange( DateTime startDateTime, DateTime endDateTime, Owner[] owners )
		{
			if ( startDateTime <= endDateTime )
				return new NotesSubsetCollection( this, startDateTime, endDateTime, true, false, owners );
			else
				return new NotesSubsetCollection( this, endDateTime, startDateTime, true, false, owners );
		}

		/// <summary>
		/// Returns an Holidays collection with all Holidays that happen between startTime and endTime.
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public HolidaysSubsetCollection GetHolidaysInRange(DateTime startDateTime, DateTime endDateTime)
		{
			// Holidays have no owner filter; only the order swap applies.
			if(startDateTime <= endDateTime)
				return new HolidaysSubsetCollection( this, startDateTime, endDateTime );
			else
				return new HolidaysSubsetCollection( this, endDateTime, startDateTime );
		}

		/// <summary>
		/// Displays the appointment dialog.
		/// </summary>
		/// <param name="appointment"></param>
		public void DisplayAppointmentDialog(Appointment appointment)
		{
			if ( null == appointment )
				throw new ArgumentNullException();

			AppointmentDialog appointmentDialog = null;

			// If the appointment already has a dialog affiliated with it such as the recurring
			// appointment's root appointment, use that dialog instead of creating a new one.
			//
			AppointmentDialog existingDialog = null != appointment.apptDialog
				? appointment.apptDialog
				: null != appointment.RecurringAppointmentRoot && null != appointment.RecurringAppointmentRoot.apptDialog
					? appointment.RecurringAppointmentRoot.apptDialog
					: null;

			// An open dialog for the appointment or its series root is reused and brought forward.
			// In that case BeforeDisplayAppointmentDialog is not raised and no recurrence prompt
			// appears.
			if ( null == existingDialog || existingDialog.IsDisposed )
			{
				// fire event so supplementary data can be added to the dialog
				DisplayAppointmentDialogEventArgs eventArg = new DisplayAppointmentDialogEventArgs( appointment, true );
				// Handlers may cancel, or may set RecurrenceEditType so that the prompt below is
				// skipped.
				this.OnBeforeDisplayAppointmentDialog( eventArg );

				if ( eventArg.Cancel )
					return;

				// If this is a recurring appointment, then display the recurrence type dialog.
				//
				if ( null != appointment.RecurringAppointmentRoot )
				{
					if ( RecurrenceEditType.UserSelect == eventArg.RecurrenceEditType )
					{
						RecurrenceEditTypeDialog dlg = new RecurrenceEditTypeDialog( appointment, RecurrenceEditTypeDialogType.Open );
						dlg.ShowDialog( );
						if ( dlg.Result == RecurrenceEditTypeDialogResult.Cancel )
							return;

						// A cast across enums: the dialog's result values must share numbering
						// with RecurrenceEditType. Cancel has already been handled above.
						eventArg.RecurrenceEditType = (RecurrenceEditType)dlg.Result;
					}

					// Choosing the series opens the dialog on the root. An Occurrence choice edits
					// this occurrence.
					if ( RecurrenceEditType.Series == eventArg.RecurrenceEditType )
						appointment = appointment.RecurringAppointmentRoot;
				}

				//Display Appointment Dialog
				appointmentDialog = new AppointmentDialog( this, appointment, true );
				// Stored on the appointment actually edited (possibly the root), which is the one
				// the reuse check looks at next time.
				appointment.apptDialog = appointmentDialog;
			}
			else
			{
				appointmentDialog = existingDialog;
			}

			try
			{
				// unpinned check - restore form from icon if user clicked active appointment
				if(appointmentDialog.WindowState == FormWindowState.Minimized)
					appointmentDialog.WindowState = FormWindowState.Normal;

				// Show is modeless. Errors while showing or activating are swallowed, as in the
				// other overload.
				appointmentDialog.Show();
				appointmentDialog.Activate();
			}
			catch {}
		}

		/// <summary>
		/// Displays the appointment dialog based on the start date/time, the end date/time
		/// and whether it has an all day event.
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <param name="allDayEvent"></param>
		public void DisplayAppointmentDialog(DateTime startDate, DateTime endDate, bool allDayEvent)
		{
			this.DisplayAppointmentDialog( startDate, endDate, allDayEvent, (Owner)null );
		}

		/// <summary>
		/// Displays the appointment dialog based on the start date/time, the end date/time,
		/// the owner and whether it has an all day event.
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <param name="allDayEvent"></param>
		/// <param name="owner"></param>
		public void DisplayAppointmentDialog( DateTime startDate, DateTime endDate, bool allDayEvent, Owner owner )
		{
			//Create new appointment with start, end and allDayEvent attributes
			Appointment theAppointment = new Appointment( startDate, endDate );
			// The new appointment is not added to Appointments here.
			theAppointment.AllDayEvent = allDayEvent;

			if ( null != owner )
				theAppointment.Owner = owner;

			// fire event so supplementary data can be added to the dialog
			DisplayAppointmentDialogEventArgs eventArg = new DisplayAppointmentDialogEventArgs( theAppointment, false );
			// Handlers may add the appointment to Appointments, or cancel.
			this.OnBeforeDisplayAppointmentDialog( eventArg );

			if ( eventArg.Cancel )
			{
				// Only free the appointment if it has not been added to the Appointments collection.
				//
				if ( !this.Appointments.Contains( eventArg.Appointment ) )
					theAppointment.Dispose( );

				return;
			}

			try
			{
				AppointmentDialog appointmentDialog = new AppointmentDialog( this, theAppointment, false );
				appointmentDialog.Show( );
			}		
			catch {}
		}

		/// <summary>
		/// Sets up the calendar object from a deserialization with the given
		/// categories listed.
		/// </summary>
		/// <param name="cis">The CalendarInfoStreamerAllProps that contains the props we are copying</param>
		/// <param name="categories">An flag field enumerated to determine what we will copy into this object</param>
		protected internal virtual void DeSerializationHelper( CalendarInfoStreamerAllProps cis, CalendarInfoCategories categories )
		{
			if ( CalendarInfoCategories.None == categories )
				return;

			// Mutes CalendarInfoChanged while values are applied. The flag is cleared at the end,
			// and the Load methods then raise one summary change.
			this.loadingDeserializedProps = true;

			if ( 0 != ( categories & CalendarInfoCategories.AppearancesCollection ) )
			{
				// Every collection category follows this pattern: detach the handler from the
				// current collection, adopt the loaded one, then hook the handler. If the category
				// is selected but the saved data had no such collection, the field becomes null
				// and the lazy getter builds an empty one on the next read.
				if ( null != this.appearances )
					this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.appearances = cis.appearances;

				if ( null != cis.appearances )
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( 0 != ( categories & CalendarInfoCategories.Appointments ) )
			{
				if ( null != this.appointments )
					this.appointments.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.appointments = cis.appointments;

				if ( null != cis.appointments )
				{
					// A deserialized collection has no back reference. InitCalendarInfo attaches
					// it to this calendar before it is used or hooked.
					this.appointments.InitCalendarInfo( this );
					this.appointments.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			if ( 0 != ( categories & CalendarInfoCategories.Years ) )
			{
				// Replaces every cached Year with the saved ones through the CalendarInfoStreamer
				// setter.
				this.CalendarInfoStreamer = cis.calendarInfoStreamer;
			}

			if ( 0 != ( categories & CalendarInfoCategories.DaysOfWeek ) )
			{
				if ( null != this.daysOfWeek )
					this.daysOfWeek.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.daysOfWeek = cis.daysOfWeek;

				if ( null != cis.daysOfWeek )
				{
					this.daysOfWeek.InitCalendarInfo( this );	
					this.daysOfWeek.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			if ( 0 != ( categories & CalendarInfoCategories.DaysOfMonth ) )
			{
				if ( null != this.daysOfMonth )
					this.daysOfMonth.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.daysOfMonth = cis.daysOfMonth;
				
				if ( null != cis.daysOfMonth )
				{
					this.daysOfMonth.InitCalendarInfo( this );	
					this.daysOfMonth.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			if ( 0 != ( categories & CalendarInfoCategories.DaysOfYear ) )
			{
				if ( null != this.daysOfYear )
					this.daysOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.daysOfYear = cis.daysOfYear;
				
				if ( null != cis.daysOfYear )
				{
					this.daysOfYear.InitCalendarInfo( this );
					this.daysOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			if ( 0 != ( categories & CalendarInfoCategories.WeeksOfYear ) )
			{
				if ( null != this.weeksOfYear )
					this.weeksOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.weeksOfYear = cis.weeksOfYear;
				
				if ( null != cis.weeksOfYear )
				{
					this.weeksOfYear.InitCalendarInfo( this );
					this.weeksOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			if ( 0 != ( categories & CalendarInfoCategories.MonthsOfYear ) )
			{
				if ( null != this.monthsOfYear )
					this.monthsOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.monthsOfYear = cis.monthsOfYear;
				
				if ( null != cis.monthsOfYear )
				{
					this.monthsOfYear.InitCalendarInfo( this );
					this.monthsOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			if ( 0 != ( categories & CalendarInfoCategories.Holidays ) )
			{
				if ( null != this.holidays )
					this.holidays.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.holidays = cis.holidays;
				
				if ( null != cis.holidays )
				{
					this.holidays.InitCalendarInfo( this );
					this.holidays.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
			

			if ( 0 != ( categories & CalendarInfoCategories.Notes ) )
			{
				if ( null != this.notes )
					this.notes.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.notes = cis.notes;
				
				if ( null != cis.notes )
				{
					this.notes.InitCalendarInfo( this );
					this.notes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			if ( 0 != ( categories & CalendarInfoCategories.Owners ) )
			{
				if ( null != this.owners )
					this.owners.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.owners = cis.owners;

				if ( null != cis.owners )
				{
					this.owners.InitCalendarInfo( this );
					this.owners.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			if ( 0 != ( categories & CalendarInfoCategories.General ) )
			{
				// General values assigned through fields skip validation and change events. Those
				// assigned through properties go through their setters' checks.
				this.appointmentActionsEnabled = cis.appointmentActionsEnabled;

				this.allowRecurringAppointments = cis.allowRecurringAppointments;

				// Goes through the setter, which validates the value and bumps the week version.
				this.FirstDayOfWeek = cis.firstDayOfWeek;

				// MaxDate is applied before MinDate. Because each setter drags the other bound
				// when they cross, a saved pair with min <= max comes out exactly as saved,
				// whatever the current values were.
				this.MaxDate = cis.maxDate;

				// The setter throws if the current selection holds more days than the saved value
				// (unless the saved value is 0), or if a date range selection change is in
				// progress.
				this.MaxSelectedDays = cis.maxSelectedDays;

				this.MinDate = cis.minDate;

				this.SelectTypeActivity = cis.selectTypeActivity;

				this.SelectTypeDay = cis.selectTypeDay;

				// The tag property
				this.Tag = cis.tagValue;

				this.WeekRule = cis.weekRule;

				// Copy the reference over
				this.reminderImage = cis.reminderImage;

				this.allowAllDayEvents = cis.allowAllDayaEvents;
			}

			this.loadingDeserializedProps = false;
		}

		/// <summary>
		/// Sets up a colletion of serializable props from using the settings of this object
		/// depending on the categories listed.
		/// </summary>
		/// <param name="info">The target of serialization for storing our parameters</param>
		protected internal virtual void SerializationHelper (  System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context , 
			CalendarInfoCategories categories )
		{			
			// Each entry is written only when its category is selected and its value differs from
			// the default. A missing entry therefore means the default when read back.
			if ( CalendarInfoCategories.None == categories )
				return;

			if ( this.ShouldSerializeAppearances() && 
				( 0 != ( categories & CalendarInfoCategories.AppearancesCollection ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearances", this.appearances );

			if ( this.ShouldSerializeAppointments() && 
				( 0 != ( categories & CalendarInfoCategories.Appointments ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appointments", this.appointments );

			if ( this.ShouldSerializeCalendarInfoStreamer() && 
				( 0 != ( categories & CalendarInfoCategories.Years ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CalendarInfoStreamer", this.CalendarInfoStreamer );

			if ( this.ShouldSerializeDaysOfWeek() && 
				( 0 != ( categories & CalendarInfoCategories.DaysOfWeek ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "DaysOfWeek", this.daysOfWeek );

			if ( this.ShouldSerializeDaysOfMonth() && 
				( 0 != ( categories & CalendarInfoCategories.DaysOfMonth ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "DaysOfMonth", this.daysOfMonth );

			if ( this.ShouldSerializeDaysOfYear() && 
				( 0 != ( categories & CalendarInfoCategories.DaysOfYear ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "DaysOfYear", this.daysOfYear );

			if ( this.ShouldSerializeMonthsOfYear() && 
				( 0 != ( categories & CalendarInfoCategories.MonthsOfYear ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MonthsOfYear", this.monthsOfYear );

			if ( this.ShouldSerializeWeeksOfYear() && 
				( 0 != ( categories & CalendarInfoCategories.WeeksOfYear ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "WeeksOfYear", this.weeksOfYear );

			if ( this.ShouldSerializeHolidays() && 
				( 0 != ( categories & CalendarInfoCategories.Holidays ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Holidays", this.holidays );
			
			if ( this.ShouldSerializeNotes() && 
				( 0 != ( categories & CalendarInfoCategories.Notes ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Notes", this.notes );

			// Owners are tested with the collection's own ShouldSerialize rather than
			// ShouldSerializeOwners.
			if ( null != this.owners && this.owners.ShouldSerialize( ) && 0 != ( categories & CalendarInfoCategories.Owners ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Owners", this.owners );

			if ( 0 != ( categories & CalendarInfoCategories.General ) )
			{
				// Written only when false, its non-default value.
				if ( this.appointmentActionsEnabled == false )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AppointmentActionsEnabled", this.appointmentActionsEnabled );

				// Written only when true, its non-default value.
				if ( this.allowRecurringAppointments )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AllowRecurringAppointments", this.allowRecurringAppointments );

				// Enum values are stored as int.
				if ( this.ShouldSerializeFirstDayOfWeek() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FirstDayOfWeek", (int)this.firstDayOfWeek );

				if ( this.ShouldSerializeMaxDate() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaxDate", this.maxDate );

				if ( this.ShouldSerializeMaxSelectedDays() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaxSelectedDays", this.maxSelectedDays );

				if ( this.ShouldSerializeMinDate() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MinDate", this.minDate );

				if ( this.ShouldSerializeSelectTypeActivity() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SelectTypeActivity", (int)this.selectTypeActivity );

				if ( this.ShouldSerializeSelectTypeDay() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SelectTypeDay", (int)this.selectTypeDay );

				// ShouldSerializeTag holds only for tags the serialization utilities accept, so
				// any other tag is left out.
				if ( this.ShouldSerializeTag() )
					Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "Tag", this.Tag );

				if ( this.ShouldSerializeWeekRule() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "WeekRule", (int)this.weekRule );

				if ( this.ShouldSerializeReminderImage() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ReminderImage", this.reminderImage );

				if ( this.ShouldSerializeAllowAllDayEvents( ) )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AllowAllDayEvents", this.allowAllDayEvents );
			}
		}

		/// <summary>
		/// Returns whether the specified day has any activity on it. This
		/// is similiar in concept to Day.HasActivity.
		/// </summary>
		/// <param name="date">The day to check</param>
		/// <returns></returns>
		private bool DoesDayHaveActivityHelper( DateTime date, bool includeHidden )
		{
			return this.DoesDayHaveActivityHelper( date, includeHidden, null );
		}

		internal bool DoesDayHaveActivityHelper( DateTime date, bool includeHidden, Owner[] filterByOwners )
		{
			// Only the items indexed into the date's Month are examined. Getting the month creates
			// its Year and Month if they are not cached yet.
			Month month = this.GetMonth( date );

			// Strip off the time part of the date as we have to check the onlyDate as opposed to the full date/time.
			//
			date = date.Date;
			
			DateTime date1 = UltraCalendarInfo.ForceEarliestTimeOfDay( date );
			// The day's upper bound is 23:59:59 with no fraction, so anything starting within the
			// last second of the day falls outside.
			DateTime date2 = UltraCalendarInfo.ForceLatestTimeOfDay( date );

			foreach ( Appointment appointment in month.Appointments )
			{
				if ( appointment.DoesDateRangeHaveActivity( date1, date2, includeHidden ) 
					// Check if the appointment matches any of the specified owners, if it doesn't match, continue.
					// 
					&& ( null == filterByOwners || appointment.IsAssociatedWithOwners( filterByOwners ) ) )

					return true;
			}
            
			foreach( Infragistics.Win.UltraWinSchedule.Note note in month.Notes )
			{            
				// Notes are filtered by VisibleResolved, while holidays below use Visible.
				if(!includeHidden && !note.VisibleResolved)
					continue;

				// This is an exact match against the midnight date, so a note whose Date carries a
				// time of day never matches here.
				if(note.Date == date)
				{
					if ( null != filterByOwners )
					{
						bool found = false;
						foreach ( Owner owner in filterByOwners ) 
						{
							if ( note.Owner == owner )
								found = true;
						}

						if ( !found )
							continue;
					}

					return true;
				}
			}

			foreach ( Infragistics.Win.UltraWinSchedule.Holiday holiday in month.Holidays )
			{
				if(!includeHidden && !holiday.Visible)
					continue;

				// Inclusive on both ends.
				if(DoDateRangesIntersect(holiday.StartDate, holiday.EndDate, date1, date2) == true)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns whether the specified day has any activity on it. This 
		/// function is similiar in concept to Day.HasActivity. Activity that
		/// isn't visible is included.
		/// </summary>
		/// <param name="startAndEndDate"></param>
		/// <returns></returns>
		public bool DoesDateRangeHaveActivity( DateTime startAndEndDate )
		{
			// Despite its name, this checks the single day containing the date, with hidden
			// activity included.
			return this.DoesDayHaveActivityHelper( startAndEndDate, true );
		}

		/// <summary>
		/// Returns whether this date range (startDate through endDate) has any activity within it.
		/// This compensates for overlapping dates (e.g. appointment starts a day before the startDate and ends a day before endDate).
		/// The day is compared including any activity that isn't visible.
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		public bool DoesDateRangeHaveActivity(DateTime startDate, DateTime endDate)
		{
			return DoesDateRangeHaveActivity( startDate, endDate, false );
		}

		/// <summary>
		/// Returns whether this date/time range (startDate through endDate) has any activity within it.
		/// This compensates for overlapping dates (e.g. appointment starts a day before the startDate and ends a day before endDate).
		/// The day is compared including any activity that isn't visible.
		/// If useTime == true then the dates are compared down to the minute instead of day, so events that start at noon, and end at noon aren't included.
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <param name="useTime"></param>
		/// <returns></returns>
		public bool DoesDateRangeHaveActivity( DateTime startDateTime, DateTime endDateTime, bool useTime )
		{
			return this.DoesDateRangeHaveActivityHelper( startDateTime, endDateTime, useTime, true );
		}

		internal bool DoesDateRangeHaveActivityHelper( DateTime startDateTime, DateTime endDateTime, bool useTime, bool includeHidden )
		{
			DateTime startDate;
			DateTime endDate;

			// The two arguments may come in either order. Without useTime the range widens to
			// whole days: 3 Mar 10:00 to 1 Mar 09:00 becomes 1 Mar 00:00:00 to 3 Mar 23:59:59.
			// Equal inputs take the else branch, with the same result.
			if ( startDateTime < endDateTime )
			{
				startDate = useTime ? startDateTime : UltraCalendarInfo.ForceEarliestTimeOfDay( startDateTime );
				endDate = useTime ? endDateTime : UltraCalendarInfo.ForceLatestTimeOfDay( endDateTime );
			}
			else
			{
				startDate = useTime ? endDateTime : UltraCalendarInfo.ForceEarliestTimeOfDay( endDateTime );
				endDate = useTime ? startDateTime : UltraCalendarInfo.ForceLatestTimeOfDay( startDateTime );
			}

			// Unlike the per-day helper, this scans whole collections rather than one month's
			// lists.
			if ( null != this.appointments && this.appointments.DoesDateRangeHaveActivity( startDate, endDate, includeHidden ) )
				return true;

			// Check for overlapping holidays and notes.
			//
			if ( null != this.holidays )
			{
				foreach ( Holiday holiday in this.holidays )
				{
					// Three overlap cases, both ends inclusive: the holiday starts inside the
					// range, ends inside it, or strictly encloses it.
					if( ( holiday.StartDate >= startDate && holiday.StartDate <= endDate ||
						holiday.EndDate >= startDate && holiday.EndDate <= endDate || 
						holiday.StartDate < startDate && holiday.EndDate > endDate ) &&
						( includeHidden || holiday.Visible ) )
						return true;
				}
			}

			if ( null != this.notes )
			{
				foreach ( Note note in this.notes )
				{
					// A note counts when its date falls within the range, bounds included.
					if ( note.Date >= startDate && note.Date <= endDate && ( includeHidden || note.Visible ) )
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns whether the specified day has any visible activity on it.
		/// </summary>
		/// <param name="startAndEndDate"></param>
		/// <returns></returns>
		internal bool DoesDateRangeHaveVisibleActivity( DateTime startAndEndDate )
		{
			return this.DoesDayHaveActivityHelper( startAndEndDate, false );
		}

		/// <summary>
		/// Returns whether this date range (startDate through endDate) has any visible activity within it.
		/// This compensates for overlapping dates (e.g. appointment starts a day before the startDate and ends a day before endDate).
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		internal bool DoesDateRangeHaveVisibleActivity(DateTime startDate, DateTime endDate)
		{
			return DoesDateRangeHaveVisibleActivity( startDate, endDate, false );
		}

		/// <summary>
		/// Returns whether this date/time range (startDate through endDate) has any visible activity within it.
		/// This compensates for overlapping dates (e.g. appointment starts a day before the startDate and ends a day before endDate).
		/// If useTime == true then the dates are compared down to the minute instead of day, so events that start at noon, and end at noon aren't included.
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		internal bool DoesDateRangeHaveVisibleActivity(DateTime startDateTime, DateTime endDateTime, bool useTime)
		{
			return this.DoesDateRangeHaveActivityHelper( startDateTime, endDateTime, useTime, false );
		}


		#endregion Public Methods

		#region Public Properties

		/// <summary>
		/// Object the represents the days appearance settings
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraCalendarInfo_P_Appearances")]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( this.appearances == null )
				{
					// Built without an image list provider.
					this.appearances = new AppearancesCollection( (IImageListProvider)null );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		/// <summary>
		/// Returns whether the Appearances has been changed.
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeAppearances()
		{
			// Serialize when nonnull and count > 0.
			//
			if ( this.appearances != null && this.appearances.Count > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the Appearances to default objects.
		/// Designer support
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearances()
		{
			if ( null != this.appearances )
			{
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// The collection is dropped instead of cleared. The next read of Appearances
				// builds a fresh empty one, and changes on the old instance no longer reach this
				// component.
				this.appearances = null;

				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.Appearances );
			}
		}

		/// <summary>
		/// Gets or sets minimum date that can be selected
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_MinDate")]
		[LocalizedCategory("LC_Behavior")]
		public DateTime MinDate
		{
			get
			{
				return this.minDate;
			}
			set
			{
				// Setting MinDate past MaxDate drags MaxDate along. With min 1 Jan 2000 and max 31
				// Dec 2000, setting MinDate = 1 Jun 2001 leaves both at 1 Jun 2001. Only a MinDate
				// change is raised, even when MaxDate moved.
				if ( value != this.minDate )
				{
					// If the mindate gets set to be bigger than the max date
					// then set the maxdate as well to the same value
					if ( value > this.maxDate )
						this.maxDate = value;

					// Set the value
					this.minDate = value;

					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.MinDate );
				}
			}
		}

		/// <summary>
		/// Returns whether the MinDate has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeMinDate()
		{
			return ( this.minDate != minDateDefault );
		}

		/// <summary>
		/// Resets the MinDate to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinDate()
		{
			this.MinDate = minDateDefault;
		}

		/// <summary>
		/// Gets or sets maximum date that can be selected
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_MaxDate")]
		[LocalizedCategory("LC_Behavior")]
		public DateTime MaxDate
		{
			get
			{
				return this.maxDate;
			}
			set
			{
				// Mirror of MinDate: a value below MinDate pulls MinDate down to it, and only the
				// MaxDate change is reported.
				if ( value != this.maxDate )
				{					
					// If the maxdate gets set to be smaller than the min date
					// then set the mindate as well to the same value
					if ( value < this.minDate )
						this.minDate = value;

					// Set the value
					this.maxDate = value;

					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.MaxDate );
				}
			}
		}

		/// <summary>
		/// Returns whether the MaxDate has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeMaxDate()
		{
			return ( this.maxDate != maxDateDefault );
		}

		/// <summary>
		/// Resets the MaxDate to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxDate()
		{
			this.MaxDate = maxDateDefault;
		}

		/// <summary>
		/// Gets or sets the maximum number of days that may be selected at one time.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalendarInfo_P_MaxSelectedDays")]
		public int MaxSelectedDays
		{
			get
			{
				return this.maxSelectedDays;
			}
			set
			{
				// 0 means no limit. The checks run in order (negative value, a date range
				// selection change in progress, then the current selection), and nothing changes
				// if any of them throws.
				if ( value != this.maxSelectedDays )
				{
					// The max selectable days needs to be greater than or equal to 0
					if ( value < 0 )
					{
						// The message text is fixed English, while the parameter name comes from
						// resources.
						System.Text.StringBuilder theStringBuilder = new System.Text.StringBuilder( 100 );
						theStringBuilder.Append( "The value supplied for MaxSelectedDays must be 0 or greater (0 = unlimited)" );
						throw new System.ArgumentOutOfRangeException( Infragistics.Shared.SR.GetString( "LE_ArgumentOutOfRangeException_40" ), theStringBuilder.ToString( ) );
					}

					if ( this.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedDateRangeChange ) )
						throw new System.NotSupportedException( Infragistics.Shared.SR.GetString( "LE_NotSupportedException_41" ) );

					// The limit cannot drop below the number of days already selected. With 10
					// days selected, setting 5 throws, while 0 or 12 are accepted.
					if ( value < this.SelectedDateRanges.SelectedDaysCount && value != 0 )
						throw new System.NotSupportedException( Infragistics.Shared.SR.GetString( "LE_NotSupportedException_42" ) );

					// Set the value
					this.maxSelectedDays = value;

					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.MaxSelectedDays );
				}
			}
		}

		/// <summary>
		/// Returns whether the MaxSelectedDays has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeMaxSelectedDays( )
		{
			return this.maxSelectedDays != maxSelectedDaysDefault;
		}

		/// <summary>
		/// Resets the MaxSelectedDays to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxSelectedDays()
		{
			this.MaxSelectedDays = maxSelectedDaysDefault;
		}

		/// <summary>
		/// Gets or sets a value that determined how the weekly calendar is calculated (e.g. FirstFourDayWeek means the week with the first 4 days in that year is considered week 1)
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_WeekRule")]
		[LocalizedCategory("LC_Behavior")]
		public System.Globalization.CalendarWeekRule WeekRule
		{
			get
			{
				return this.weekRule;
			}
			set
			{
				if ( value != this.weekRule )
				{
					// Rejects integers cast to the enum that name no member.
					if ( ! Enum.IsDefined( typeof( System.Globalization.CalendarWeekRule ), value ) )
						throw new System.ArgumentException();

					this.weekRule = value;

					// increment the week version so the week cache is recalculated
					this.weekVersion++;

					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.WeekRule );
				}
			}
		}

		/// <summary>
		/// Returns whether the WeekRule has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeWeekRule()
		{
			// The default is the current culture's rule, so the same value may be written out
			// under one culture and omitted under another.
			return ( this.weekRule != System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule );
		}

		/// <summary>
		/// Resets the WeekRule to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWeekRule()
		{
			// Goes through the setter, which raises a change only when the culture's rule differs
			// from the current value.
			this.WeekRule = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule;
		}

		/// <summary>
		/// Returns the resolved day of the week (FirstDayOfWeek, if set to default returns the DateTimeFormatInfo.currentinfo.FirstDayOfWeek).
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public DayOfWeekEnum FirstDayOfWeekResolved
		{
			get
			{
				if ( this.firstDayOfWeek == FirstDayOfWeek.Default )
				{
					// Use DateTimeFormatInfo.CurrentInfo which caches DateTimeFormatInfo
					// for the current thread. Thread.CurrentThread.CurrentCulture.DateTimeFormat
					// creates a clone each time it's called when the current culture is not read only.
					//
					return (DayOfWeekEnum)System.Globalization.DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;
				}

				// Non-default FirstDayOfWeek values are cast straight to DayOfWeekEnum, so the two
				// enums must share numbering for the actual days.
				return (DayOfWeekEnum)this.firstDayOfWeek;
			}
		}

		/// <summary>
		/// Gets or sets the day that will be used to determine when the weeks start.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCalendarInfo_P_FirstDayOfWeek")]
		public FirstDayOfWeek FirstDayOfWeek
		{
			get
			{
				return this.firstDayOfWeek;
			}
			set
			{
				if ( value != this.firstDayOfWeek )
				{
					// Rejects integers cast to the enum that name no member.
					if ( ! Enum.IsDefined( typeof( FirstDayOfWeek ), value ) )
						throw new System.ArgumentException();

					// Store the value
					this.firstDayOfWeek = value;

					// increment the week version, the week cache has to be recalculated with the new day of the week
					this.weekVersion++;

					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.FirstDayOfWeek );
				}
			}
		}

		/// <summary>
		/// Returns whether the FirstDayOfWeek has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeFirstDayOfWeek()
		{
			return ( this.firstDayOfWeek != FirstDayOfWeek.Default );
		}

		/// <summary>
		/// Resets the FirstDayOfWeek to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFirstDayOfWeek()
		{
			this.FirstDayOfWeek = FirstDayOfWeek.Default;
		}

		/// <summary>
		/// Gets or sets a value that indicates activity within the calendar through any normal selection means (e.g. mouse down) (Default to ExtendedAutoDrag)
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_SelectTypeActivity")]
		[LocalizedCategory("LC_Behavior")]
		public SelectType SelectTypeActivity
		{
			get
			{
				return this.selectTypeActivity;
			}
			set
			{
				if ( value != selectTypeActivity )
				{
					if ( ! Enum.IsDefined( typeof( SelectType ), value ) )
						throw new System.ArgumentException();

					// Don't let the selections change when we're inside of a selection event
					if ( this.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedAppointmentsChange ) )
						throw new System.NotSupportedException( Infragistics.Shared.SR.GetString("LE_NotSupportedException_43") );

					if ( this.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedNotesChange ) )
						throw new System.NotSupportedException( Infragistics.Shared.SR.GetString("LE_NotSupportedException_44") );

					if ( this.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedHolidaysChange ) )
						throw new System.NotSupportedException( Infragistics.Shared.SR.GetString("LE_NotSupportedException_45") );

					this.selectTypeActivity = value;

					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.SelectTypeActivity );
				}
			}
		}

		/// <summary>
		/// Returns whether the SelectTypeActivity has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSelectTypeActivity()
		{
			return ( this.selectTypeActivity != Infragistics.Win.UltraWinSchedule.SelectType.ExtendedAutoDrag );
		}

		/// <summary>
		/// Resets the SelectTypeActivity to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectTypeActivity()
		{
			this.SelectTypeActivity = Infragistics.Win.UltraWinSchedule.SelectType.ExtendedAutoDrag;
		}

		/// <summary>
		/// Gets or sets a value that indicates selecting days within the calendar through any normal selection means (e.g. mouse down) (Default to Extended)
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalendarInfo_P_SelectTypeDay")]
		public SelectType SelectTypeDay
		{
			get
			{
				return this.selectTypeDay;
			}
			set
			{
				if ( value != selectTypeDay )
				{
					if ( ! Enum.IsDefined( typeof( Infragistics.Win.UltraWinSchedule.SelectType ), value ) )
						throw new System.ArgumentException();

					// Don't let the selections change when we're inside of a selection event
					if ( this.EventManager.InProgress( CalendarInfoEventIds.BeforeSelectedDateRangeChange ) )
						throw new System.NotSupportedException( Infragistics.Shared.SR.GetString("LE_NotSupportedException_46") );

					// The new type must fit the current selection: None needs no selected days and
					// Single at most one; other types accept any selection. With 3 days selected,
					// switching to Single throws.
					switch ( value )
					{
						case SelectType.None:
							if ( this.SelectedDateRanges.SelectedDaysCount > 0 )
								throw new System.NotSupportedException( Infragistics.Shared.SR.GetString("LE_NotSupportedException_47") );
							break;
						case SelectType.Single:
							if ( this.SelectedDateRanges.SelectedDaysCount > 1 )
								throw new System.NotSupportedException( Infragistics.Shared.SR.GetString("LE_NotSupportedException_48") );
							break;
					}

					this.selectTypeDay = value;

					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.SelectTypeDay );
				}
			}
		}

		/// <summary>
		/// Returns whether the SelectTypeDay has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSelectTypeDay()
		{
			return ( this.selectTypeDay != Infragistics.Win.UltraWinSchedule.SelectType.Extended );
		}

		/// <summary>
		/// Resets the SelectTypeDay to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectTypeDay()
		{
			this.SelectTypeDay = Infragistics.Win.UltraWinSchedule.SelectType.Extended;
		}

		/// <summary>
		/// Object the represents the collection of appointments.
		/// </summary>
        [BrowsableAttribute( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AppointmentsCollection Appointments
		{
			get
			{
				if ( this.appointments == null )
				{
					this.appointments = new AppointmentsCollection( this );
					this.appointments.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Every read asks the appointment binding to sync with its data source, except
				// while that binding is handling a list change itself, which would otherwise
				// re-enter it.
				if ( null != this.dataBindingsForAppointments && ! this.dataBindingsForAppointments.IsInOnBindingListChanged )
					this.dataBindingsForAppointments.SyncCallback( );

				return this.appointments;
			}
		}

		/// <summary>
		/// Returns whether the Appointments has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppointments()
		{
			return( ( this.appointments != null ) && ( this.appointments.Count > 0 ) );
		}

		/// <summary>
		/// Resets the Appointments to the an Appointments object with no Appointments.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointments()
		{
			if ( null != this.appointments )
			{
				// Clears in place, so existing references to the collection stay valid.
				this.appointments.Clear();
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.Appointments );
			}
		}

		/// <summary>
		/// Gets or sets whether all-day events are allowed.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_AllowAllDayEvents")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowAllDayEvents
		{
			get
			{
				return this.allowAllDayEvents;
			}
			set
			{
				if ( value != this.allowAllDayEvents )
				{
					this.allowAllDayEvents = value;
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.AllowAllDayEvents );
				}
			}
		}

		/// <summary>
		/// Returns whether the AllowAllDayEvents has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAllowAllDayEvents()
		{
			const bool defaultValue = true;
			return defaultValue != this.allowAllDayEvents;
		}

		/// <summary>
		/// Resets the AllowAllDayEvents to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowAllDayEvents()
		{
			this.AllowAllDayEvents = true;
		}

		/// <summary>
		/// Object the represents the collection of Holidays.
		/// </summary>
        [BrowsableAttribute( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public HolidaysCollection Holidays
		{
			get
			{
				if ( this.holidays == null )
				{
					this.holidays = new HolidaysCollection( this );
					this.holidays.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.holidays;
			}
		}

		/// <summary>
		/// Returns whether the Holidays has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeHolidays()
		{
			return( ( this.holidays != null ) && ( this.holidays.Count > 0 ) );
		}

		/// <summary>
		/// Resets the Holidays to the a Holidays object with no Holidays.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHolidays()
		{
			if ( null != this.holidays )
			{
				this.holidays.Clear();
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.Holidays );
			}
		}

		/// <summary>
		/// Object the represents the collection of Notes.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraCalendarInfo_P_Notes")]
        [LocalizedCategory( "LC_Data" ), Browsable( false )]
		public NotesCollection Notes
		{
			get
			{
				if ( this.notes == null )
				{
					this.notes = new NotesCollection( this );
					this.notes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.notes;
			}
		}

		/// <summary>
		/// Returns whether the Notes has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeNotes()
		{
			return( ( this.notes != null ) && ( this.notes.Count > 0 ) );
		}

		/// <summary>
		/// Resets the Notes to the a Notes object with no Notes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNotes()
		{
			if ( null != this.notes )
			{
				this.notes.Clear();
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.Notes );
			}
		}

		/// <summary>
		/// Object that represents all the settings of the DaysOfWeekCollection
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraCalendarInfo_P_DaysOfWeek")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public DaysOfWeekCollection DaysOfWeek
		{
			get
			{
				if ( this.daysOfWeek == null )
				{
					this.daysOfWeek = new DaysOfWeekCollection( this );
					this.daysOfWeek.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.daysOfWeek;
			}
		}

		/// <summary>
		/// Returns whether the DaysOfWeek has been changed.
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeDaysOfWeek()
		{
			return( this.daysOfWeek != null && daysOfWeek.ShouldSerialize() );
		}

		/// <summary>
		/// Resets the DaysOfWeek collection to default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDaysOfWeek()
		{
			if ( null != this.daysOfWeek )
			{
				this.daysOfWeek.ResetExistingItems();
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.DaysOfWeek );
			}
		}

		/// <summary>
		/// Object that represents all the settings of the DaysOfMonthCollection
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_DaysOfMonth")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public DaysOfMonthCollection DaysOfMonth
		{
			get
			{
				if ( this.daysOfMonth == null )
				{
					this.daysOfMonth = new DaysOfMonthCollection( this );
					this.daysOfMonth.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.daysOfMonth;
			}
		}

		/// <summary>
		/// Returns whether the DaysOfMonth has been changed.
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeDaysOfMonth()
		{
			return( this.daysOfMonth != null && this.daysOfMonth.ShouldSerialize() );
		}

		/// <summary>
		/// Resets the DaysOfMonth collection to default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDaysOfMonth()
		{
			if ( null != this.daysOfMonth )
			{
				// Because of lazy construction of the collection on the DaysOfMonthCollection class we have to do this kind of silly iterating
				for ( int i = 1; i <= this.daysOfMonth.Count; i++ )
				{	
					// Only items already created are reset; Exists keeps the rest from being
					// created. Indexes start at 1.
					if ( this.daysOfMonth.Exists( i ) )
						this.daysOfMonth[i].Reset();
				}

				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.DaysOfMonth );
			}
		}

		/// <summary>
		/// Object that represents all the settings of the DaysOfYearCollection
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_DaysOfYear")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Infragistics.Win.UltraWinSchedule.DaysOfYearCollection DaysOfYear
		{
			get 
			{ 
				if ( this.daysOfYear == null )
				{
					this.daysOfYear = new DaysOfYearCollection( this );
					this.daysOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.daysOfYear; 
			}
		}

		/// <summary>
		/// Returns whether the DaysOfYear has been changed.
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeDaysOfYear()
		{
			return( this.daysOfYear != null && this.daysOfYear.ShouldSerialize() );
		}

		/// <summary>
		/// Resets the DaysOfYear collection to default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDaysOfYear()
		{
			if ( null != this.daysOfYear )
			{
				// Because of lazy construction of the collection on the DaysOfYearCollection class we have to do this kind of silly iterating
				for ( int i = 1; i <= this.DaysOfYear.Count; i++ )
				{					
					// Same pattern as DaysOfMonth: only items already created are reset, with
					// indexes starting at 1.
					if ( this.daysOfYear.Exists( i ) )
						this.daysOfYear[i].Reset();
				}

				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.DaysOfYear );
			}
		}

		/// <summary>
		/// Object that represents all the settings of the MonthsOfYearCollection
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_MonthsOfYear")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public MonthsOfYearCollection MonthsOfYear
		{
			get
			{
				if ( this.monthsOfYear == null )
				{
					this.monthsOfYear = new MonthsOfYearCollection( this );
					this.monthsOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.monthsOfYear;
			}
		}

		/// <summary>
		/// Returns whether the MonthsOfYear has been changed.
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeMonthsOfYear()
		{
			return( this.monthsOfYear != null && this.monthsOfYear.ShouldSerialize() );
		}

		/// <summary>
		/// Resets the MonthsOfYear collection 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMonthsOfYear()
		{
			if ( null != this.monthsOfYear )
			{
				this.monthsOfYear.ResetExistingItems();
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.MonthsOfYear );
			}
		}

		/// <summary>
		/// Object that represents all the settings of the WeeksOfYearCollection
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_WeeksOfYear")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Infragistics.Win.UltraWinSchedule.WeeksOfYearCollection WeeksOfYear
		{
			get 
			{ 
				if ( this.weeksOfYear == null )
				{
					this.weeksOfYear = new WeeksOfYearCollection( this );
					this.weeksOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.weeksOfYear; 
			}
		}

		/// <summary>
		/// Returns whether the WeeksOfYear has been changed.
		/// For internal use only.
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeWeeksOfYear()
		{
			return( this.weeksOfYear != null && this.weeksOfYear.ShouldSerialize() );
		}

		/// <summary>
		/// Resets the WeeksOfYear collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWeeksOfYear()
		{
			if ( null != this.weeksOfYear )
			{
				this.weeksOfYear.ResetExistingItems();
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.WeeksOfYear );
			}
		}

		/// <summary>
		/// Returns the CalendarInfoStreamer helper object
		/// Designer support
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [Browsable( false )]
		public CalendarInfoStreamer CalendarInfoStreamer
		{
			get	
			{ 
				// A new wrapper is created on every read, so instances are not shared between
				// callers.
				CalendarInfoStreamer returnCalendarInfoStreamer = new CalendarInfoStreamer( this );

				return returnCalendarInfoStreamer;
			}
			set
			{
				if ( null != this.yearHash )
				{
					// Existing years are first reset, which raises one YearsList change, and then
					// removed. Afterwards the hash holds only the loaded years.
					this.ResetYears();
					if ( null != this.yearHash )
					{
						this.yearHash.Clear();
					}
				}

				// A null streamer, or one with no years, leaves the cache empty.
				if ( null == value || null == value.DeserializedYears )
					return;
				
				for ( int i = 0; i <= value.DeserializedYears.GetUpperBound(0); i++ )
				{
					// Keyed by the year number string, as in GetYear. Hashtable.Add throws if two
					// loaded years share a number.
					this.YearHash.Add( value.DeserializedYears[i].YearNumber.ToString(), value.DeserializedYears[i] );
					// Loaded years come without a back reference. InitCalendarInfo attaches them
					// before the handler is hooked.
					value.DeserializedYears[i].InitCalendarInfo( this );
					value.DeserializedYears[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		/// <summary>
		/// Returns whether the calendar info streamer should be serialized
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeCalendarInfoStreamer()
		{	
			// Reading YearHash creates the table if needed. The method returns true as soon as any
			// cached year holds non-default state.
			foreach ( System.Collections.DictionaryEntry tempDE in this.YearHash )
			{
				if ( true == ( (Year)tempDE.Value ).ShouldSerialize() )
					return true;
			}
			return false;
		}

		/// <summary>
		/// Gets or sets this Day's object tag.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraCalendarInfo_P_Tag")]
		[TypeConverter(typeof(System.ComponentModel.StringConverter))]
		public object Tag
		{
			get
			{ 
				return this.tagValue; 
			}

			set 
			{
				// A reference comparison: assigning a freshly boxed value equal to the current one
				// still counts as a change.
				if ( value != this.tagValue )
				{
					this.tagValue = value; 
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.Tag );
				}
			}
		}

		/// <summary>
		/// Returns whether the Tag has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTag()
		{
			// Decided by whether the serialization utilities can handle the tag, not by comparison
			// with the default.
			return Infragistics.Shared.Serialization.Utils.IsSafelySerializable( this.Tag );
		}

		/// <summary>
		/// Resets the Tag back to the default value (null)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTag()
		{
			this.Tag = null;
		}

		/// <summary>
		/// Gets the event manager that manages the calendar's events so events cannot
		/// be re-entered/recursed
		/// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
		public CalendarInfoEventManager EventManager
		{
			get 
			{
				if ( this.eventManager == null )
				{
					this.eventManager = new CalendarInfoEventManager( this );
				}
				return this.eventManager;
			}
		}

		/// <summary>
		/// Resets the Years hashtabled to be empty again.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetYears()
		{
			// Returns early when no year was ever requested; nothing is reset and no change is
			// raised.
			if ( null == this.yearHash )
				return;

			// Each Year.Reset raises notifications, and this flag makes OnSubObjectPropChanged
			// drop them. finally clears the flag even if a reset throws.
			this.isResettingYears = true;

			try
			{
				System.Collections.IDictionaryEnumerator hashtableEnum = this.yearHash.GetEnumerator();

				// Years are reset in place and stay in the hash.
				while ( hashtableEnum.MoveNext() )
				{ 
					System.Collections.DictionaryEntry entry = (System.Collections.DictionaryEntry)
						hashtableEnum.Current; 

					Year year = entry.Value as Year;

					if ( null != year )
						year.Reset( true );
				} 
			}
			finally
			{
				this.isResettingYears = false;
			}

			// The active day survives the reset, so its year, month and day are run through
			// VerifyInitializeEventWasInvoked again.
			if ( null != this.activeDay )	
			{
				if ( null != this.activeDay.Month )
				{
					if ( null != this.activeDay.Month.Year	)
						this.activeDay.Month.Year.VerifyInitializeEventWasInvoked();
					this.activeDay.Month.VerifyInitializeEventWasInvoked();
				}

				this.activeDay.VerifyInitializeEventWasInvoked();
			}

			// A single change is raised for the whole batch.
			this.FireCalendarInfoChangedEventHelper( null, PropertyIds.YearsList );
		}

		/// <summary>
		/// Returns the SelectedDateRanges collection.
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ),
		LocalizedDescription("LD_UltraCalendarInfo_P_SelectedDateRanges") ]
		public SelectedDateRanges SelectedDateRanges
		{
			get
			{
				if ( this.selectedDateRanges == null )
				{
					this.selectedDateRanges = new SelectedDateRanges( this );
					this.selectedDateRanges.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.selectedDateRanges;
			}
		}

		/// <summary>
		/// Gets or sets the image to display if an appointment doesn't have a default
		/// icon specified.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_ReminderImage")]
		[LocalizedCategory("LC_Appearance")]
		public System.Drawing.Image ReminderImage
		{
			get
			{
				// A null field falls back to the shared static default.
				if ( null == this.reminderImage )
					return reminderImageDefault;	
				
				return this.reminderImage;
			}
			set
			{
				if ( this.reminderImage != value )
				{
					this.reminderImage = value;
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.DefaultReminderImage );
				}
			}
		}

		/// <summary>
		/// Resets the ReminderImage back to the Image that is normally used. (Appointment.ico)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReminderImage()
		{
			// Stores the default object itself. ShouldSerializeReminderImage compares references,
			// so after a reset it reports no change.
			this.ReminderImage = reminderImageDefault;
		}

		/// <summary>
		/// Returns whether the ReminderImage has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeReminderImage()
		{
			return ( this.reminderImage != reminderImageDefault );
		}

		/// <summary>
		/// Returns the collection of currently selected appointments.
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public SelectedAppointmentsCollection SelectedAppointments
		{
			get 
			{ 
				if ( null == this.selectedAppointments )
				{
					this.selectedAppointments = new SelectedAppointmentsCollection( this );
					this.selectedAppointments.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.selectedAppointments;
			}
		}

		/// <summary>
		/// Returns the collection of currently selected holidays.
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public SelectedHolidaysCollection SelectedHolidays
		{
			get 
			{ 
				if ( null == this.selectedHolidays )
				{
					this.selectedHolidays = new SelectedHolidaysCollection( this );
					this.selectedHolidays.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.selectedHolidays;
			}
		}

		/// <summary>
		/// Returns the collection of currently selected notes.
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
		public SelectedNotesCollection SelectedNotes
		{
			get 
			{ 
				if ( null == this.selectedNotes )
				{
					this.selectedNotes = new SelectedNotesCollection( this );
					this.selectedNotes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.selectedNotes;
			}
		}

		/// <summary>
		/// Returns the date for the first day of the week the <em>date</em> parameter belongs to.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public DateTime GetDateForFirstDayOfWeek( DateTime date )
		{
			int year;
			// The out year, not date.Year, is passed on. This way a late December date resolves
			// against the next year's week 1.
			int week = this.GetWeekNumberForDate( date, out year );

			DateTime returnDate = this.GetDateForFirstDayOfWeek( week, year );

			return returnDate;
		}

		/// <summary>
		/// Returns the first day of the week parameter passed in.
		/// </summary>
		/// <param name="week"></param>
		/// <returns></returns>
		public DateTime GetDateForFirstDayOfWeek( int week, int year )
		{
			// Only the fixed WeekOfYear bounds are checked here. Whether the week actually exists
			// in this year under the current rule is tested by IsWeekNumberValid.
			if ( week < WeekOfYear.minWeekNumber || week > WeekOfYear.maxWeekNumber )
				throw new ArgumentOutOfRangeException( Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_49"), week, Infragistics.Shared.SR.GetString("LE_V2_Exception_137") );

			// Weeks are consecutive 7-day blocks counted from the year's first-week date. Week 2
			// of 2003, with FirstFourDayWeek and Monday first, is 30 Dec 2002 + 7 = 6 Jan 2003.
			// For week 1 the result can lie in the previous calendar year.
			DateTime returnDate = this.GetFirstWeekOfYearDate(year).AddDays( 7 * ( week - 1 ) );

			return returnDate;
		}

		/// <summary>
		/// Returns true unless the date lies outside MinDate..MaxDate, or the date's day, week, month or
		/// year, or its day of the week, month or year, is explicitly disabled.
		/// </summary>
		internal bool IsDateEnabled( DateTime date )
		{
			// The time is dropped and MinDate/MaxDate are compared by date only, so a MinDate of 1
			// Jan 10:00 still enables 1 Jan.
			date = date.Date;
			if ( date < this.MinDate.Date || date > this.MaxDate.Date )
				return false;

			// Each check asks Exists first, so testing a date never creates day, month, year or
			// week objects. Anything not yet created counts as enabled.
			if ( null != this.daysOfWeek && this.daysOfWeek.Exists( (int)date.DayOfWeek ) && false == this.daysOfWeek[ date.DayOfWeek ].Enabled )
				return false;
			if ( null != this.daysOfMonth && this.daysOfMonth.Exists( date.Day ) && false == this.daysOfMonth[ date.Day ].Enabled )
				return false;
			if ( null != this.daysOfYear && this.daysOfYear.Exists( date.DayOfYear ) && false == this.daysOfYear[ date.DayOfYear ].Enabled )
				return false;
			if ( null != this.monthsOfYear && this.monthsOfYear.Exists( date.Month ) && false == this.monthsOfYear[ date.Month ].Enabled )
				return false;

			// The week is addressed by the year that owns it, which differs from date.Year near
			// New Year. With FirstFourDayWeek and Monday first, 30 Dec 2002 is checked as week 1
			// of 2003.
			int yearContainingWeek;
			int week = this.GetWeekNumberForDate( date, out yearContainingWeek );
			if ( null != this.weeksOfYear && this.weeksOfYear.Exists( week ) && false == this.weeksOfYear[ week ].Enabled )
				return false;

			if ( this.YearExists( date.Year ) )
			{
				Year year = this.GetYear( date.Year );
				if ( false == year.Enabled )
					return false;
				if ( year.MonthExists( date.Month ) )
				{
					Month month = year.GetMonth( date.Month );
					if ( false == month.Enabled )
						return false;
					// GetDay with false returns null for a day that was never created, and that is
					// treated as enabled.
					Day day = month.GetDay( date.Day, false );
					if ( null != day && false == day.Enabled )
						return false;
				}
			}

			if ( this.YearExists( yearContainingWeek ) && this.GetYear( yearContainingWeek ).WeekExists( week )
				&& false == this.GetWeek( week, yearContainingWeek ).Enabled )
				return false;

			return true;
		}

		/// <summary>
		/// Returns true if the date is enabled and falls on a visible day of the week, so that it
		/// may be activated and selected.
		/// </summary>
		internal bool IsDateSelectable( DateTime date )
		{
			// Reads DaysOfWeek through the property, which creates the collection on first call.
			// IsDateEnabled reads the fields instead.
			return this.IsDateEnabled( date ) && this.DaysOfWeek[ date.DayOfWeek ].Visible;
		}

		/// <summary>
		/// Returns true unless the week or the year is explicitly disabled or if the entire week is disabled
		/// </summary>
		/// <param name="week"></param>
		/// <param name="year"></param>
		/// <returns></returns>
		internal bool IsWeekEnabled( int week, int year )
		{
			if ( null != this.weeksOfYear )
				if ( weeksOfYear.Exists( week ) )
					if ( false == this.WeeksOfYear[week].Enabled )
						return false;

			if ( this.YearExists( year ) )
				if ( this.GetYear(year).WeekExists( week ) )
					if ( false == this.GetWeek(week, year).Enabled )
						return false;

			// After the explicit week flags, the week counts as enabled when IsDateEnabled accepts
			// one of the days tried below, counted from the week's first date.
			DateTime date = this.GetDateForFirstDayOfWeek( week, year );

			// This prevents an infinite loop if we are trying to return an interval to increment
			// to a newer week
			for ( int retryCounter = 0; retryCounter < 6; retryCounter++ )
			{
				if ( true == this.IsDateEnabled( date.AddDays( retryCounter ) ) )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true unless the month or the year is explicitly disabled or if the entire month is disabled
		/// </summary>
		/// <param name="month"></param>
		/// <param name="year"></param>
		/// <returns></returns>
		internal bool IsMonthEnabled( int month, int year )
		{
			if ( null != this.monthsOfYear )
				if ( monthsOfYear.Exists( month ) )
					if ( false == this.MonthsOfYear[(YearMonthEnum)month].Enabled )
						return false;

			if ( this.YearExists( year ) )
				if ( this.GetYear(year).MonthExists(month) )
					if ( false == this.GetMonth(month, year).Enabled )
						return false;

			// Walks every day of the month, and a single enabled day makes the month enabled. new
			// DateTime throws for a month outside 1 to 12.
			for (DateTime date = new DateTime( year, month, 1); date.Month == month; date = date.AddDays(1) )
			{    
				if ( true == this.IsDateEnabled( date ) )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true unless the year is explicitly disabled or if the entire year is disabled
		/// </summary>
		/// <param name="year"></param>
		/// <returns></returns>
		internal bool IsYearEnabled( int year )
		{
			if ( this.YearExists( year ) )
				if ( false == this.GetYear( year ).Enabled )
					return false;

			// A year is enabled when any month is, which in turn needs one enabled day. A fully
			// disabled year walks all 365 or 366 days.
			for ( int month = 1; month <= 12; month++ )
			{    
				if ( true == this.IsMonthEnabled( month, year ) )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns whether the year exists in the yearHash.
		/// </summary>
		/// <param name="year"></param>
		/// <returns></returns>
		private bool YearExists( int year )
		{
			// Tests the cache without creating anything, unlike GetYear.
			return null != this.yearHash && this.yearHash.ContainsKey( year.ToString() );
		}

		/// <summary>
		/// The message names both the week rule and the resolved first day, because whether a week
		/// number exists depends on both.
		/// </summary>
		internal string WeekDoesNotExistErrorString(int week, int year)
		{
            // Report the values as well as the settings that make the week invalid.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("Week #");
            sb.Append(week);
            sb.Append(" does not exist in year ");
            sb.Append(year);
            sb.Append(" based on the current week rule [");
            sb.Append(this.WeekRule.ToString());
            sb.Append("] and starting day of week [");
            sb.Append(this.FirstDayOfWeekResolved.ToString());
            sb.Append("].");
            return sb.ToString();
		}

        /// <summary>
        /// Returns true if it is a valid week.
        /// </summary>
        /// <param name="week"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        internal bool IsWeekNumberValid( int week, int year )
        {
            // Only the upper bound is tested. With FirstFourDayWeek and Monday first, 2002 ends at
            // week 52, so week 53 of 2002 is invalid while week 53 of 2004 is valid.
            int lastWeekInYear = this.LastWeekNumberInYear( year );

            if( week <= lastWeekInYear )
            {
                return true;
            }

            return false;
        }

		/// <summary>
		/// Removes the appointment from this calendar and inserts it into the destination.
		/// </summary>
		/// <param name="appointment"></param>
		/// <param name="destination"></param>
		internal bool ReparentAppointment( Appointment appointment, UltraCalendarInfo destination )
		{
			// Null, disposed, null-destination and same-calendar requests are rejected up front,
			// before anything on the appointment is touched.
			if ( appointment == null || appointment.Disposed )
				return false;
			if ( destination == null )
				return false;
			if ( destination == this )
				return false;

			bool fixupCalendarInfoOnError = false;
			// Save the selected state of the appointment.
			//
			bool selected = appointment.Selected;

			try
			{
				// Stays set for the whole move and is cleared in finally on every path.
				appointment.IsBeingReparented = true;

				// Close any dialog it might be dealing with
				if ( null != appointment.apptDialog )
					appointment.apptDialog.Close();
				if ( null != appointment.reminderDialog )
					appointment.reminderDialog.Close();

				// fix book keeping in this object
				// Clear the appearances collection manually. Appointment.Add was clearing the appearances
				// collection which was causing problems sine it was messing with the subobjects'
				// appearance collections.
				// 
				appointment.SetAppearancesCollection( null );
				// Removal may not take place; the Contains check below detects that case and
				// leaves the appointment where it is.
				this.Appointments.Remove( appointment );

				// If the appointment couldn't be removed from this calendar info, don't move it.
				// 
				if ( this.Appointments.Contains( appointment ) )
				{
					// Leaving this flag set makes finally give the appointment back this
					// calendar's appearances.
					fixupCalendarInfoOnError = true;
					return false;
				}

				// Clear any Year, Month, or Week
				appointment.ClearCalendarInfo();

				// fix book keeping in the destination object
				destination.Appointments.Add( appointment );

				// If the appointment failed to be added to the destination, then make
				// sure we add it back to this calendar info else the appointment would be disposed
				// and it would put the calendar info control in an inconsistent state where
				// activedate.month.appointments may still contain some appointments.
				//
				if ( !destination.Appointments.Contains( appointment ) )
				{
					// The following will add the appointment back to this owner's appointments
					// collection and update the actievedate, month and week collections and also
					// update the selectedappointments collection.
					//
					appointment = this.Appointments.Add( appointment );

					// Restore the selected state.
					// 
					if ( selected )
						appointment.Selected = selected;

					// After a failed add the appointment is back in this calendar. The instance
					// returned by Add is used from here on, including in finally.
					fixupCalendarInfoOnError = true;
					return false;
				}

				return true;
			}
			catch ( System.Exception )
			{
				// Any exception is swallowed. finally then restores this calendar's appearances,
				// and the method returns false.
				fixupCalendarInfoOnError = true;
			}
			finally
			{
				// On success nothing is set here; the appointment keeps whatever the destination's
				// Add gave it.
				if ( fixupCalendarInfoOnError )
					appointment.SetAppearancesCollection( this.Appearances );

				appointment.IsBeingReparented = false;

				// The reminder timer is re-checked on every outcome, success or failure.
				if ( appointment.HasReminder )
					appointment.CheckTimer();
			}

			return false;
		}

		/// <summary>
		/// Returns true when the date ranges intersect
		/// </summary>
		/// <param name="start1">Start of first range.</param>
		/// <param name="end1">End of first range.</param>
		/// <param name="start2">Start of second range.</param>
		/// <param name="end2">End of second range.</param>
		/// <returns></returns>
		static internal bool DoDateRangesIntersect( DateTime rangeStart1, DateTime rangeEnd1, DateTime rangeStart2, DateTime rangeEnd2) 
		{
			// All ends are inclusive. test1 covers range 1 starting inside range 2, test3 covers
			// it ending inside, and test2 covers it strictly enclosing range 2. Range 2 enclosing
			// range 1 is caught by test1. Touching ends count as intersecting: [1 Jan, 5 Jan] and
			// [5 Jan, 9 Jan] intersect.
			bool test1 = rangeStart1 >= rangeStart2 && rangeStart1 <= rangeEnd2;
			bool test2 = rangeStart1 <  rangeStart2 && rangeEnd1   >  rangeEnd2;
			bool test3 = rangeEnd1   >= rangeStart2 && rangeEnd1   <= rangeEnd2; 

			return test1 || test2 || test3;	
		}

		/// <summary>
		/// Returns the last week number in the year. This function takes the WeekRule
		/// into account i.e. if the last week starts a couple of days before the first
		/// day of the week, then this function returns the first week for the next year.
		/// </summary>
		/// <param name="year"></param>
		/// <returns></returns>
		public int LastWeekNumberInYear( int year )
		{
			// Start at the end of the year
			DateTime dateToCheck = new DateTime( year, 12, 31);

			// Step back until we reach the week before the first day of the next year
			while( this.GetWeekNumberForDate(dateToCheck) == 1 )
				dateToCheck = dateToCheck.AddDays(-1);

			// The loop above walks back from 31 Dec while the day still counts as week 1 of the
			// next year. The number returned here is therefore the last week this year actually
			// owns. With FirstFourDayWeek and Monday first, 30 and 31 Dec 2002 are week 1 of 2003,
			// and 29 Dec 2002 gives week 52.
			return this.GetWeekNumberForDate(dateToCheck);
		}

		/// <summary>
		/// Returns the first date of the week based on WeekRule and FirstDayOfWeek set for this object.
		/// </summary>
		/// <param name="year"></param>
		/// <returns></returns>
		public DateTime GetFirstWeekOfYearDate(int year)
		{
			System.Globalization.CalendarWeekRule weekRule		= this.WeekRule;

			DayOfWeekEnum							firstDayOfWeek= this.FirstDayOfWeekResolved;

			DateTime firstWeekOfYearDate = new DateTime( year, 1, 1);

			// Jan 1's weekday minus the first day of the week, in the range -6 to 6. A negative
			// value means Jan 1 lies 7 + difference days into its week. For example, Saturday as
			// first day with Jan 1 on a Tuesday gives -4, which is three days into the week.
			int difference = (int)firstWeekOfYearDate.DayOfWeek - (int)firstDayOfWeek;  

			try
			{
				switch (weekRule) 
				{
					// Week 1 is the first week with at least four days in the new year. If Jan 1
					// is 0 to 3 days into its week, that week is kept and the result moves back to
					// its start. If Jan 1 is 4 to 6 days in, week 1 moves to the next week start.
					// With Monday first: 2003 (Wednesday, difference 2) gives 30 Dec 2002, and
					// 2005 (Saturday, difference 5) gives 3 Jan 2005. With Saturday first, 2003
					// gives difference -3 (four days in), so the result moves forward to 4 Jan
					// 2003.
					case CalendarWeekRule.FirstFourDayWeek:
						if ( difference > 3 )
							firstWeekOfYearDate = firstWeekOfYearDate.AddDays( 7 - difference );
						else if ( difference < -3 )
							firstWeekOfYearDate = firstWeekOfYearDate.AddDays( -( 7 + difference ) );
						else
							firstWeekOfYearDate = firstWeekOfYearDate.AddDays( -difference );
						break;

					// Week 1 is the first week that lies entirely in the new year. The result is
					// therefore always on or after Jan 1, and equals Jan 1 only when Jan 1 falls
					// on the first day of the week. With Monday first, 2003 gives 6 Jan 2003.
					case CalendarWeekRule.FirstFullWeek:
						if ( difference > 0 )
							firstWeekOfYearDate = firstWeekOfYearDate.AddDays( 7 - difference );
						else if ( difference < 0 )
							firstWeekOfYearDate = firstWeekOfYearDate.AddDays( -difference );
						break;
					
					// Week 1 is the week that contains Jan 1, so the result is on or before Jan 1,
					// up to six days into the previous year. With Monday first, 2003 gives 30 Dec
					// 2002. Any rule not matched above falls through to this case.
					case CalendarWeekRule.FirstDay:
					default:
						if ( difference < 0 )
							firstWeekOfYearDate = firstWeekOfYearDate.AddDays( -( 7 + difference ) );
						else
							firstWeekOfYearDate = firstWeekOfYearDate.AddDays( -difference );
						break;
				}
			}
			catch
			{
				// Stepping back from 1 Jan 0001 throws because the result would precede
				// DateTime.MinValue; the first week then starts on Jan 1 of year 1. In any caught
				// case the variable still holds the unshifted Jan 1, because the failed AddDays
				// never assigned to it.
				if (year == 1)
					firstWeekOfYearDate = new DateTime(1,1,1);
			}
			return firstWeekOfYearDate;
		}

		/// <summary>
		/// Returns the week number for the passed Day.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public int GetWeekNumberForDate(DateTime date)
		{
			int yearContainingWeek;

			return this.GetWeekNumberForDate( date, out yearContainingWeek );
		}

		/// <summary>
		/// Returns the week number for the passed Day.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public int GetWeekNumberForDate(DateTime date, out int yearContainingWeek)
		{
			// Get the year under consideration.
			int year = date.Year;
			// Years go from January to December. The last few weeks of some years have
			// the first few days of the next year i.e. for example Dec 30, 2002 might have
			// the same week number as Jan 1, 2003. We don't allow the same week number to
			// be present in the same year. So for the case above, Dec 30 would be in the
			// week 'Week 1' that belongs to the year 2003, since Jan 1, 2003 belongs to 
			// 'Week 1' of the year 2003. In the same manner Jan 1, 2004 might belong to
			// 'Week 52/53' of the year 2003.
			//
			if ( date.Year != DateTime.MaxValue.Year )
				year = date.Year + 1;

			// The walk begins at the first week of the following year and steps back. This is
			// needed because week 1 of year Y+1 can start in late December of Y. With WeekRule
			// FirstFourDayWeek and Monday as the first day, 1 Jan 2003 is a Wednesday, so week 1
			// of 2003 begins 30 Dec 2002, and 30 Dec 2002 is reported as week 1 of 2003. For dates
			// in year 9999 the walk starts at 9999 itself, because year 10000 cannot be
			// constructed.
			DateTime firstWeekOfYear = this.GetFirstWeekOfYearDate( year );

			// Steps back one year at a time until the first-week date is on or before the date.
			// The year where it stops owns the week. Early January dates can fall back into the
			// previous year: with the same settings, 2005's first week starts 3 Jan 2005, so 1 Jan
			// 2005 belongs to 2004, whose first week starts 29 Dec 2003.
			while ( firstWeekOfYear > date )
			{
				// Get the date for the first week of the year before the last.
				// (at most we will have to go three years)
				firstWeekOfYear = this.GetFirstWeekOfYearDate(--year);
			}

			// This year can be one more or one less than date.Year. Callers such as IsDateEnabled
			// and GetWeek must use it, not date.Year, to address the Week object.
			yearContainingWeek = year;

			// The result is the number of whole weeks since the owning year's first week, plus
			// one. Integer division maps offsets of 0 to 6 days onto week 1. For 1 Jan 2005 the
			// offset is 369 days after 29 Dec 2003, and 369 / 7 = 52, so the date is week 53 of
			// 2004.
			TimeSpan difference = date.Subtract( firstWeekOfYear );
	
			// Return the amount of weeks the difference has
			return ( ( difference.Days / 7 ) + 1 );			
		}

		/// <summary>
		/// Returns whether the passed in date is the first day of the week.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		internal bool IsDateFirstDayOfWeek( DateTime date )
		{
			// Compared as integers, which relies on DayOfWeekEnum sharing System.DayOfWeek's
			// numbering.
			if ( (int)this.FirstDayOfWeekResolved == (int)date.DayOfWeek )
				return true;

			return false;
		}

		/// <summary>
		/// Returns the week number for the first day of the specified month.
		/// </summary>
		/// <param name="month"></param>
		/// <param name="year"></param>
		/// <returns></returns>
		public int GetWeekNumberForFirstDayOfMonth(int month, int year)
		{
			DateTime date = new DateTime(year, month, 1);

			return this.GetWeekNumberForDate(date);
		}

		/// <summary>
		/// Returns the week number for the last day of the specified month.
		/// </summary>
		/// <param name="month"></param>
		/// <param name="year"></param>
		/// <returns></returns>
		public int GetWeekNumberForLastDayOfMonth(int month, int year)
		{
			// DaysInMonth accounts for leap years, so month 2 of 2004 uses the 29th.
			DateTime date = new DateTime(year, month, DateTime.DaysInMonth(year, month));

			return this.GetWeekNumberForDate(date);
		}

		/// <summary>
		/// Property for retrieving the reminder dialog
		/// </summary>
		private ReminderDialog ReminderDialog
		{
			get
			{
				if ( this.reminderDialog == null || this.reminderDialog.IsDisposed )
					this.reminderDialog = new ReminderDialog( this );
				return this.reminderDialog;
			}
		}

		/// <summary>
		/// Displays the reminder dialog.
		/// </summary>
		internal void DisplayReminderDialog( Appointment appointment )
		{
			// Exceptions, including ones thrown by handlers, are swallowed.
			try
			{
				CancelableAppointmentEventArgs eventArg = new CancelableAppointmentEventArgs( appointment );
				this.OnBeforeDisplayReminderDialog( eventArg );

				if ( eventArg.Cancel )
				{
					return;
				}

				// Reminders are added to the single shared dialog. The window state is decided
				// only when the dialog is not yet visible.
				this.ReminderDialog.AddAppointmentReminder( appointment );

				if ( ! this.ReminderDialog.Visible )
				{
					// Don't popup the reminder dialog over an active form that is modal
					// or minimized. Show it minimized instead.
					//
					if ( null != Form.ActiveForm )
					{
						if ( Form.ActiveForm.Modal || Form.ActiveForm.WindowState == FormWindowState.Minimized )
							this.reminderDialog.WindowState = FormWindowState.Minimized;
						else
							this.reminderDialog.WindowState = FormWindowState.Normal;
					}
					else
						this.reminderDialog.WindowState = FormWindowState.Normal;

					// Shown modeless. The field used above is non-null because the property read
					// just before created it.
					this.ReminderDialog.Show();
				}
			}
			catch
			{
				return;
			}
		}

		/// <summary>
		/// Fires the OnCalendarInfoChanged event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnCalendarInfoChanged( CalendarInfoChangedEventArgs	e )
		{
			// Every On* method below follows this pattern. It returns early when there are no
			// handlers and lets EventManager veto the event. It marks the event in progress for
			// the handler's duration and clears the mark in finally, so a throwing handler does
			// not leave it set. Setters such as MaxSelectedDays and SelectTypeDay read these marks
			// to refuse changes during a selection event.
			if ( null == this.CalendarInfoChanged )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.CalendarInfoChanged ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.CalendarInfoChanged );
			try
			{
				this.CalendarInfoChanged( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.CalendarInfoChanged );
			}
		}

		/// <summary>
		/// Fires the OnInitializeDay event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnInitializeDay( InitializeDayEventArgs e )
		{
			if ( null == this.InitializeDay )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.InitializeDay ) ) return;

			this.EventManager.IncrementInProgress( CalendarInfoEventIds.InitializeDay );
			try
			{
				// Generate the event
				this.InitializeDay( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.InitializeDay );
			}
		}

		/// <summary>
		/// Fires the OnInitializeWeek event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnInitializeWeek( InitializeWeekEventArgs e )
		{
			if ( null == this.InitializeWeek )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.InitializeWeek ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.InitializeWeek );
			try
			{
				this.InitializeWeek( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.InitializeWeek );
			}
		}

		/// <summary>
		/// Fires the OnInitializeMonth event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnInitializeMonth( InitializeMonthEventArgs e )
		{
			if ( null == this.InitializeMonth )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.InitializeMonth ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.InitializeMonth );
			try
			{
				this.InitializeMonth( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.InitializeMonth );
			}
		}

		/// <summary>
		/// Fires the OnInitializeYear event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnInitializeYear( InitializeYearEventArgs e )
		{
			if ( null == this.InitializeYear )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.InitializeYear ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.InitializeYear );
			try
			{
				this.InitializeYear( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.InitializeYear );
			}
		}

		/// <summary>
		/// Fires the OnAfterActiveDayChanged event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterActiveDayChanged( AfterActiveDayChangedEventArgs e )
		{
			if ( null == this.AfterActiveDayChanged )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterActiveDayChanged ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterActiveDayChanged );
			try
			{
				this.AfterActiveDayChanged( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterActiveDayChanged );
			}
		}

		/// <summary>
		/// Fires the OnBeforeActiveDayChanged event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeActiveDayChanged( BeforeActiveDayChangedEventArgs e )
		{
			if ( null == this.BeforeActiveDayChanged )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeActiveDayChanged ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeActiveDayChanged );
			try
			{
				this.BeforeActiveDayChanged( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeActiveDayChanged );
			}
		}

		/// <summary>
		/// Fires the BeforeDisplayAppointmentDialog event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeDisplayAppointmentDialog( DisplayAppointmentDialogEventArgs e )
		{
			if ( null == this.BeforeDisplayAppointmentDialog )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeDisplayAppointmentDialog ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeDisplayAppointmentDialog );
			try
			{
				this.BeforeDisplayAppointmentDialog( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeDisplayAppointmentDialog );
			}
		}

		/// <summary>
		/// Fires the AfterCloseAppointmentDialog event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterCloseAppointmentDialog( AppointmentEventArgs e )
		{
			if ( null == this.AfterCloseAppointmentDialog )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterCloseAppointmentDialog ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterCloseAppointmentDialog );
			try
			{
				this.AfterCloseAppointmentDialog( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterCloseAppointmentDialog );
			}
		}

		/// <summary>
		/// Fires the BeforeDisplayAppointmentRecurrenceDialog event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeDisplayAppointmentRecurrenceDialog( DisplayAppointmentRecurrenceDialogEventArgs e )
		{
			if ( null == this.BeforeDisplayAppointmentRecurrenceDialog )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( !this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeDisplayAppointmentRecurrenceDialog ) ) 
				return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeDisplayAppointmentRecurrenceDialog );
			try
			{
				this.BeforeDisplayAppointmentRecurrenceDialog( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeDisplayAppointmentRecurrenceDialog );
			}
		}

		/// <summary>
		/// Fires the AfterCloseAppointmentRecurrenceDialog event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterCloseAppointmentRecurrenceDialog( AppointmentEventArgs e )
		{
			if ( null == this.AfterCloseAppointmentRecurrenceDialog )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( !this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterCloseAppointmentRecurrenceDialog ) ) 
				return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterCloseAppointmentRecurrenceDialog );
			try
			{
				this.AfterCloseAppointmentRecurrenceDialog( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterCloseAppointmentRecurrenceDialog );
			}
		}

		/// <summary>
		/// Fires the OnBeforeDisplayReminderDialog event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeDisplayReminderDialog( CancelableAppointmentEventArgs e )
		{
			if ( null == this.BeforeDisplayReminderDialog )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeDisplayReminderDialog ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeDisplayReminderDialog );
			try
			{
				this.BeforeDisplayReminderDialog( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeDisplayReminderDialog );
			}
		}

		/// <summary>
		/// Fires the OnAfterCloseReminderDialog event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterCloseReminderDialog( System.EventArgs e )
		{
			if ( null == this.AfterCloseReminderDialog )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterCloseReminderDialog ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterCloseReminderDialog );
			try
			{
				this.AfterCloseReminderDialog( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterCloseReminderDialog );
			}
		}

		/// <summary>
		/// Fires the OnBeforeInvokeAppointmentAction event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeInvokeAppointmentAction( CancelableAppointmentEventArgs e )
		{
			if ( null == this.BeforeInvokeAppointmentAction )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeInvokeAppointmentAction ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeInvokeAppointmentAction );
			try
			{
				this.BeforeInvokeAppointmentAction( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeInvokeAppointmentAction );
			}
		}

		/// <summary>
		/// Fires the OnAfterInvokeAppointmentAction event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterInvokeAppointmentAction( AppointmentEventArgs e )
		{
			if ( null == this.AfterInvokeAppointmentAction )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterInvokeAppointmentAction ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterInvokeAppointmentAction );
			try
			{
				this.AfterInvokeAppointmentAction( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterInvokeAppointmentAction );
			}
		}

		/// <summary>
		/// Fires the BeforeSelectedNotesChange event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeSelectedNotesChange( BeforeSelectedNotesEventArgs e )
		{
			if ( null == this.BeforeSelectedNotesChange )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeSelectedNotesChange ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeSelectedNotesChange );
			try
			{
				this.BeforeSelectedNotesChange( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeSelectedNotesChange );
			}
		}

		/// <summary>
		/// Fires the OnAfterSelectedNotesChange event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterSelectedNotesChange( System.EventArgs e )
		{
			if ( null == this.AfterSelectedNotesChange )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterSelectedNotesChange ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterSelectedNotesChange );
			try
			{
				this.AfterSelectedNotesChange( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterSelectedNotesChange );
			}		
		}

		/// <summary>
		/// Fires the OnBeforeSelectedHolidaysChange event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeSelectedHolidaysChange( BeforeSelectedHolidaysEventArgs e )
		{
			if ( null == this.BeforeSelectedHolidaysChange )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeSelectedHolidaysChange ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeSelectedHolidaysChange );
			try
			{
				this.BeforeSelectedHolidaysChange( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeSelectedHolidaysChange );
			}
		}

		/// <summary>
		/// Fires the OnAfterSelectedHolidaysChange event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterSelectedHolidaysChange( System.EventArgs e )
		{
			if ( null == this.AfterSelectedHolidaysChange )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterSelectedHolidaysChange ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterSelectedHolidaysChange );
			try
			{
				this.AfterSelectedHolidaysChange( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterSelectedHolidaysChange );
			}		
		}

		/// <summary>
		/// Fires the OnBeforeSelectedAppointmentsChange event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeSelectedAppointmentsChange( BeforeSelectedAppointmentsEventArgs e )
		{
			if ( null == this.BeforeSelectedAppointmentsChange )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeSelectedAppointmentsChange ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeSelectedAppointmentsChange );
			try
			{
				this.BeforeSelectedAppointmentsChange( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeSelectedAppointmentsChange );
			}
		}

		/// <summary>
		/// Fires the OnAfterSelectedAppointmentsChange event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterSelectedAppointmentsChange( System.EventArgs e )
		{
			if ( null == this.AfterSelectedAppointmentsChange )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterSelectedAppointmentsChange ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterSelectedAppointmentsChange );
			try
			{
				this.AfterSelectedAppointmentsChange( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterSelectedAppointmentsChange );
			}		
		}

		/// <summary>
		/// Fires the OnBeforeAppointmentAdded event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeAppointmentAdded( CancelableAppointmentEventArgs e )
		{
			if ( null == this.BeforeAppointmentAdded )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeAppointmentAdded ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeAppointmentAdded );
			try
			{
				this.BeforeAppointmentAdded( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeAppointmentAdded );
			}
		}

		/// <summary>
		/// Fires the OnAfterAppointmentAdded event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterAppointmentAdded( AppointmentEventArgs e )
		{
			if ( null == this.AfterAppointmentAdded )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterAppointmentAdded ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterAppointmentAdded );
			try
			{
				this.AfterAppointmentAdded( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterAppointmentAdded );
			}
		}

		/// <summary>
		/// Fires the OnBeforeAppointmentRemoved event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeAppointmentRemoved( CancelableAppointmentEventArgs e )
		{
			if ( null == this.BeforeAppointmentRemoved )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeAppointmentRemoved ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeAppointmentRemoved );
			try
			{
				this.BeforeAppointmentRemoved( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeAppointmentRemoved );
			}
		}

		/// <summary>
		/// Fires the OnAfterAppointmentRemoved event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterAppointmentRemoved( System.EventArgs e )
		{
			if ( null == this.AfterAppointmentRemoved )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterAppointmentRemoved ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterAppointmentRemoved );
			try
			{
				this.AfterAppointmentRemoved( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterAppointmentRemoved );
			}
		}

		/// <summary>
		/// Fires the OnBeforeNoteAdded event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeNoteAdded( CancelableNoteEventArgs e )
		{
			if ( null == this.BeforeNoteAdded )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeNoteAdded ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeNoteAdded );
			try
			{
				this.BeforeNoteAdded( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeNoteAdded );
			}
		}

		/// <summary>
		/// Fires the OnAfterNoteAdded event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterNoteAdded( NoteEventArgs e )
		{
			if ( null == this.AfterNoteAdded )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterNoteAdded ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterNoteAdded );
			try
			{
				this.AfterNoteAdded( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterNoteAdded );
			}
		}

		/// <summary>
		/// Fires the OnBeforeNoteRemoved event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeNoteRemoved( CancelableNoteEventArgs e )
		{
			if ( null == this.BeforeNoteRemoved )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeNoteRemoved ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeNoteRemoved );
			try
			{
				this.BeforeNoteRemoved( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeNoteRemoved );
			}
		}

		/// <summary>
		/// Fires the OnAfterNoteRemoved event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterNoteRemoved( System.EventArgs e )
		{
			if ( null == this.AfterNoteRemoved )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterNoteRemoved ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterNoteRemoved );
			try
			{
				this.AfterNoteRemoved( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterNoteRemoved );
			}
		}

		/// <summary>
		/// Fires the OnBeforeHolidayAdded event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeHolidayAdded( CancelableHolidayEventArgs e )
		{
			if ( null == this.BeforeHolidayAdded )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeHolidayAdded ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeHolidayAdded );
			try
			{
				this.BeforeHolidayAdded( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeHolidayAdded );
			}
		}

		/// <summary>
		/// Fires the OnAfterHolidayAdded event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterHolidayAdded( HolidayEventArgs e )
		{
			if ( null == this.AfterHolidayAdded )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterHolidayAdded ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterHolidayAdded );
			try
			{
				this.AfterHolidayAdded( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterHolidayAdded );
			}
		}

		/// <summary>
		/// Fires the OnBeforeHolidayRemoved event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeHolidayRemoved( CancelableHolidayEventArgs e )
		{
			if ( null == this.BeforeHolidayRemoved )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeHolidayRemoved ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeHolidayRemoved );
			try
			{
				this.BeforeHolidayRemoved( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeHolidayRemoved );
			}
		}

		/// <summary>
		/// Fires the OnAfterHolidayRemoved event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterHolidayRemoved( System.EventArgs e )
		{
			if ( null == this.AfterHolidayRemoved )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterHolidayRemoved ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterHolidayRemoved );
			try
			{
				this.AfterHolidayRemoved( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterHolidayRemoved );
			}
		}

		/// <summary>
		/// Fires the OnBeforeSelectedDateRangeChange event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeSelectedDateRangeChange( BeforeSelectedDateRangeChangeEventArgs e )
		{
			if ( null == this.BeforeSelectedDateRangeChange )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeSelectedDateRangeChange ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeSelectedDateRangeChange );
			try
			{
				this.BeforeSelectedDateRangeChange( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeSelectedDateRangeChange );
			}
		}

		/// <summary>
		/// Fires the OnAfterSelectedDateRangeChange event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterSelectedDateRangeChange( System.EventArgs e )
		{
			if ( null == this.AfterSelectedDateRangeChange )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterSelectedDateRangeChange ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterSelectedDateRangeChange );
			try
			{
				this.AfterSelectedDateRangeChange( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterSelectedDateRangeChange );
			}
		}

		/// <summary>
		/// This event is fired when appointment editing is complete.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnValidateAppointment( ValidateAppointmentEventArgs e )
		{
			if ( null == this.ValidateAppointment )
				return;

			if ( !this.EventManager.CanFireEvent(CalendarInfoEventIds.ValidateAppointment) ) 
				return;

			this.EventManager.IncrementInProgress( CalendarInfoEventIds.ValidateAppointment );
			try
			{
				this.ValidateAppointment( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.ValidateAppointment );
			}
		}

		/// <summary>
		/// Raises the BeforeRecurringAppointmentDeleted event of the UltraCalendarInfo.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeforeRecurringAppointmentDeleted( BeforeRecurringAppointmentDeletedEventArgs e )
		{
			// Unlike the other On* methods, a null argument throws even when no handler is
			// attached.
			if ( null == e )
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_59" ), Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_69" ) );

			if ( null == this.BeforeRecurringAppointmentDeleted )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( !this.EventManager.CanFireEvent( CalendarInfoEventIds.BeforeRecurringAppointmentDeleted ) )
				return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeRecurringAppointmentDeleted );
			try
			{
				this.BeforeRecurringAppointmentDeleted( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeRecurringAppointmentDeleted );
			}
		}

		/// <summary>
		/// Raises the AfterRecurringAppointmentDeleted event of the UltraCalendarInfo.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterRecurringAppointmentDeleted( AfterRecurringAppointmentDeletedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_59" ), Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_69" ) );
			
			if ( null == this.AfterRecurringAppointmentDeleted )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( !this.EventManager.CanFireEvent( CalendarInfoEventIds.AfterRecurringAppointmentDeleted ) )
				return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AfterRecurringAppointmentDeleted );
			try
			{
				this.AfterRecurringAppointmentDeleted( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AfterRecurringAppointmentDeleted );
			}
		}

		/// <summary>
		/// Returns or sets the active date, this is used for calendar navigation and setting the focus
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public Day ActiveDay
		{
			get 
			{ 
				// Computed lazily as the selectable day nearest to today, taking the earlier day
				// on a tie. It stays null when nothing is selectable, and the search then repeats
				// on every read.
				if ( null == this.activeDay )
				{
					// returns the closest day to today
					this.activeDay = this.GetClosestSelectableDay( DateTime.Today, ClosestDayToReturn.BeforeOnOrAfter );
				}
				return this.activeDay; 
			}
			set 
			{	
				if ( value != this.activeDay )
				{
					// Null is refused here; use ResetActiveDay to clear the active day.
					if ( null == value )
						throw new ArgumentNullException();

					// A day that is not enabled is replaced by the nearest selectable one before
					// any event sees it, so handlers receive the substituted day.
					if (value != null && value.EnabledResolved == false)
						value = this.GetClosestSelectableDay(value.Date, ClosestDayToReturn.BeforeOnOrAfter);

					// Fire the BeforeActiveDayChanged event
					BeforeActiveDayChangedEventArgs activeDayArgs = new BeforeActiveDayChangedEventArgs( value );
					// The order is BeforeActiveDayChanged (which can cancel), then the assignment,
					// then CalendarInfoChanged, then AfterActiveDayChanged.
					this.OnBeforeActiveDayChanged( activeDayArgs );

					// If the user has cancelled the date change then exit
					if ( ! activeDayArgs.Cancel )
					{
						// Then we can change the active date to the value
						this.activeDay = value;
				
						// Fire the CalendarInfoChanged event
						this.FireCalendarInfoChangedEventHelper( null, PropertyIds.ActiveDay );

						// Fire the AfterActiveDayChanged event as a notification
						AfterActiveDayChangedEventArgs eventArgs = new AfterActiveDayChangedEventArgs( value );
						this.OnAfterActiveDayChanged( eventArgs );
					}
				}
			}
		}

		/// <summary>
		/// Resets the ActiveDay to the default value. (Today)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActiveDay()
		{
			// Clears without raising the Before/After active-day events. The next read picks the
			// day nearest to today.
			this.activeDay = null;

			// Fire the CalendarInfoChanged event
			this.FireCalendarInfoChangedEventHelper( null, PropertyIds.ActiveDay );
		}

		/// <summary>
		/// Returns the hashtable that holds the current lazy initialized years
		/// </summary>
		internal System.Collections.Hashtable YearHash
		{
			get 
			{
				if ( null == this.yearHash )
				{
					// Initial capacity is 20; the table grows as more years are touched.
					this.yearHash = new System.Collections.Hashtable( 20 );
				}
					
				return yearHash;
			}
		}

		/// <summary>
		/// Returns the value that is incremented each time a week property is set causing the week cache to be dirtied in the UI
		/// </summary>
		internal int WeekVersion
		{
			// Bumped by the WeekRule and FirstDayOfWeek setters. A cached week layout built under
			// an older value must be recomputed.
			get { return this.weekVersion; }
		}

		/// <summary>
		/// Internal property storing the generic sub object handler
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
				{
					// A single delegate instance is reused for every sub-object subscription.
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				}
				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// ValidateAppointmentEvent
		/// </summary>
		internal void FireValidateAppointment(ValidateAppointmentEventArgs e)
		{
			OnValidateAppointment( e );
		}


		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterCloseAppointmentDialog event.
		/// </summary>
		/// <param name="appointment"></param>
		internal void FireAfterCloseAppointmentDialog( Appointment appointment )
		{
			AppointmentEventArgs e = new AppointmentEventArgs( appointment );
			this.OnAfterCloseAppointmentDialog( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// InitializeDay event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireInitializeDay(InitializeDayEventArgs e)
		{
			this.OnInitializeDay( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// InitializeMonth event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireInitializeMonth(InitializeMonthEventArgs e)
		{
			this.OnInitializeMonth( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// InitializeWeek event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireInitializeWeek(InitializeWeekEventArgs e)
		{
			this.OnInitializeWeek( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// InitializeYear event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireInitializeYear(InitializeYearEventArgs e)
		{
			this.OnInitializeYear( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterCloseReminderDialog event.
		/// </summary>
		internal void FireAfterCloseReminderDialog()
		{
			System.EventArgs e = new System.EventArgs();
			this.OnAfterCloseReminderDialog( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// BeforeInvokeAppointmentAction event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireBeforeInvokeAppointmentAction( CancelableAppointmentEventArgs e )
		{
			this.OnBeforeInvokeAppointmentAction( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterInvokeAppointmentAction event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireAfterInvokeAppointmentAction( AppointmentEventArgs e )
		{
			this.OnAfterInvokeAppointmentAction( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// BeforeSelectedNotesChange event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireBeforeSelectedNotesChange( BeforeSelectedNotesEventArgs e )
		{
			this.OnBeforeSelectedNotesChange( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterSelectedNotesChange event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireAfterSelectedNotesChange( System.EventArgs e )
		{
			this.OnAfterSelectedNotesChange( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// BeforeSelectedAppointmentsChange event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireBeforeSelectedAppointmentsChange( BeforeSelectedAppointmentsEventArgs e )
		{
			this.OnBeforeSelectedAppointmentsChange( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterSelectedAppointmentsChange event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireAfterSelectedAppointmentsChange( System.EventArgs e )
		{
			this.OnAfterSelectedAppointmentsChange( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// BeforeSelectedHolidaysChange event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireBeforeSelectedHolidaysChange( BeforeSelectedHolidaysEventArgs e )
		{
			this.OnBeforeSelectedHolidaysChange( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterSelectedHolidaysChange event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireAfterSelectedHolidaysChange( System.EventArgs e )
		{
			this.OnAfterSelectedHolidaysChange( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// BeforeAppointmentAdded event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireBeforeAppointmentAdded( CancelableAppointmentEventArgs e )
		{
			this.OnBeforeAppointmentAdded( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterAppointmentAdded event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireAfterAppointmentAdded( AppointmentEventArgs e )
		{
			this.OnAfterAppointmentAdded( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// BeforeAppointmentRemoved event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireBeforeAppointmentRemoved( CancelableAppointmentEventArgs e )
		{
			this.OnBeforeAppointmentRemoved( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterAppointmentRemoved event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireAfterAppointmentRemoved( System.EventArgs e )
		{
			this.OnAfterAppointmentRemoved( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// BeforeNoteAdded event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireBeforeNoteAdded( CancelableNoteEventArgs e )
		{
			this.OnBeforeNoteAdded( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterNoteAdded event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireAfterNoteAdded( NoteEventArgs e )
		{
			this.OnAfterNoteAdded( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// BeforeNoteRemoved event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireBeforeNoteRemoved( CancelableNoteEventArgs e )
		{
			this.OnBeforeNoteRemoved( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterNoteRemoved event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireAfterNoteRemoved( System.EventArgs e )
		{
			this.OnAfterNoteRemoved( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// BeforeHolidayAdded event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireBeforeHolidayAdded( CancelableHolidayEventArgs e )
		{
			this.OnBeforeHolidayAdded( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterHolidayAdded event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireAfterHolidayAdded( HolidayEventArgs e )
		{
			this.OnAfterHolidayAdded( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// BeforeHolidayRemoved event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireBeforeHolidayRemoved( CancelableHolidayEventArgs e )
		{
			this.OnBeforeHolidayRemoved( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterHolidayRemoved event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireAfterHolidayRemoved( System.EventArgs e )
		{
			this.OnAfterHolidayRemoved( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// BeforeSelectedDateRangeChange event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireBeforeSelectedDateRangeChange( BeforeSelectedDateRangeChangeEventArgs e )
		{
			this.OnBeforeSelectedDateRangeChange( e );
		}

		/// <summary>
		/// Internal method used by the forms and the control to fire the 
		/// AfterSelectedDateRangeChange event.
		/// </summary>
		/// <param name="e"></param>
		internal void FireAfterSelectedDateRangeChange( System.EventArgs e )
		{
			this.OnAfterSelectedDateRangeChange( e );
		}

		internal void FireAfterCloseAppointmentRecurrenceDialog( Appointment appointment )
		{
			AppointmentEventArgs e = new AppointmentEventArgs( appointment );
			this.OnAfterCloseAppointmentRecurrenceDialog( e );
		}

		internal void FireBeforeDisplayAppointmentRecurrenceDialog( DisplayAppointmentRecurrenceDialogEventArgs e )
		{
			this.OnBeforeDisplayAppointmentRecurrenceDialog( e );
		}

		internal void FireBeforeRecurringAppointmentDeleted( BeforeRecurringAppointmentDeletedEventArgs e )
		{
			this.OnBeforeRecurringAppointmentDeleted( e );
		}

		internal void FireAfterRecurringAppointmentDeleted( AfterRecurringAppointmentDeletedEventArgs e )
		{
			this.OnAfterRecurringAppointmentDeleted( e );
		}

		/// <summary>
		/// Returns a boolean depending on whether the calendar is sited and in the process of being sited
		/// in a design mode type IDE.
		/// </summary>
		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		/// <summary>
		/// Returns whether or not the NextDayIsInMinMaxRange
		/// </summary>
		internal bool NextDayIsInMinMaxRange
		{
			get
			{
				if ( null != this.ActiveDay )
				{
					DateTime nextDayDateTime = this.ActiveDay.Date;
					DateTime result = nextDayDateTime;
					// True when some selectable day exists after the active day; the date found is
					// discarded. Reading ActiveDay may compute the active day first.
					return this.GetClosestSelectableDate( nextDayDateTime, ClosestDayToReturn.After, ref result );
				}
				
				return false;
			}
		}

		/// <summary>
		/// Returns whether or not the PreviousDayIsInMinMaxRange.
		/// </summary>
		internal bool PreviousDayIsInMinMaxRange
		{
			get
			{
				if ( null != this.ActiveDay )
				{
					DateTime previousDayDateTime = this.ActiveDay.Date;
					DateTime result = previousDayDateTime;
					// Same as above, searching before the active day.
					return this.GetClosestSelectableDate( previousDayDateTime, ClosestDayToReturn.Before, ref result );
				}
				
				return false;
			}
		}

		/// <summary>
		/// Object the represents the data bindings defined for appointments.
		/// </summary>
		[LocalizedDescription( "LD_UltraCalendarInfo_P_DataBindingsForAppointments" )]
		[LocalizedCategory( "LC_Data" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppointmentsDataBinding DataBindingsForAppointments
		{
			get
			{
				if ( null == this.dataBindingsForAppointments )
				{
					// Hooked on creation, so binding changes surface as
					// DataBindingsForAppointments changes.
					this.dataBindingsForAppointments = new AppointmentsDataBinding( this );
					this.dataBindingsForAppointments.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.dataBindingsForAppointments;
			}
		}

		/// <summary>
		/// Returns whether the DataBindingsForAppointments has been changed. Called from VS.NET to see
		/// if it should serialize.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDataBindingsForAppointments()
		{
			return null != this.dataBindingsForAppointments && this.dataBindingsForAppointments.ShouldSerialize( );
		}

		/// <summary>
		/// Object the represents the data bindings defined for owners.
		/// </summary>
		[LocalizedDescription( "LD_UltraCalendarInfo_P_DataBindingsForOwners" )]
		[LocalizedCategory( "LC_Data" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public OwnersDataBinding DataBindingsForOwners
		{
			get
			{
				if ( null == this.dataBindingsForOwners )
				{
					// Hooked on creation, so binding changes surface as DataBindingsForOwners
					// changes.
					this.dataBindingsForOwners = new OwnersDataBinding( this );
					this.dataBindingsForOwners.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.dataBindingsForOwners;
			}
		}

		/// <summary>
		/// Returns whether the DataBindingsForOwners has been changed. Called from VS.NET to see
		/// if it should serialize.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDataBindingsForOwners()
		{
			return null != this.dataBindingsForOwners && this.dataBindingsForOwners.ShouldSerialize( );
		}

		/// <summary>
		/// Returns true if we are in the design mode.
		/// </summary>
		internal new bool DesignMode
		{
			get
			{
				// Use the base class' DesignMode. It does some more checks to determine
				// whether we are in design mode or not.
				//
				return base.DesignMode;
			}
		}

		/// <summary>
		/// Fires the OnAppointmentDataInitialized event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnAppointmentDataInitialized( AppointmentDataInitializedEventArgs e )
		{
			if ( null == this.AppointmentDataInitialized )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AppointmentDataInitialized ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AppointmentDataInitialized );
			try
			{
				this.AppointmentDataInitialized( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AppointmentDataInitialized );
			}
		}

		/// <summary>
		/// Fires the OnOwnerDataInitialized event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnOwnerDataInitialized( OwnerDataInitializedEventArgs e )
		{
			if ( null == this.OwnerDataInitialized )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.OwnerDataInitialized ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.OwnerDataInitialized );
			try
			{
				this.OwnerDataInitialized( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.OwnerDataInitialized );
			}
		}

		/// <summary>
		/// Fires the OnAppointmentDataError event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnAppointmentDataError( AppointmentDataErrorEventArgs e )
		{
			if ( null == this.AppointmentDataError )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.AppointmentDataError ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.AppointmentDataError );
			try
			{
				this.AppointmentDataError( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.AppointmentDataError );
			}
		}

		/// <summary>
		/// Fires the OnOwnerDataError event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnOwnerDataError( OwnerDataErrorEventArgs e )
		{
			if ( null == this.OwnerDataError )
				return;

			// Only fire the event if the event is allowed to be fired
			if ( ! this.EventManager.CanFireEvent( CalendarInfoEventIds.OwnerDataError ) ) return;

			// Generate the event
			this.EventManager.IncrementInProgress( CalendarInfoEventIds.OwnerDataError );
			try
			{
				this.OwnerDataError( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( CalendarInfoEventIds.OwnerDataError );
			}
		}

		/// <summary>
		/// Returns a string containing iCalendar formatted data for the specified appointment object.
		/// </summary>
		/// <param name="appointment">Appointment object to export.</param>
		/// <returns>The iCalendar formatted data.</returns>
		public static string ExportICalendar( Appointment appointment )
		{
			System.Text.StringBuilder str = new StringBuilder();

			Appointment.AppendICalendarHeader( str );

			appointment.AppendAppointment( str );

			Appointment.AppendICalendarFooter( str );

			return str.ToString();
		}

		/// <summary>
		/// Writes iCalendar formatted data for the specified appointment object to 
		/// the specified stream.
		/// </summary>
		/// <param name="appointment">Appointment object to export.</param>
		/// <param name="stream">Stream to write iCalendar format data to.</param>
		public static void ExportICalendar( Appointment appointment, System.IO.Stream stream )
		{
			string str = ExportICalendar( appointment );

			// convert it to ascii byte array
			ASCIIEncoding ascii = new ASCIIEncoding( );
			// ASCII encoding turns any non-ASCII character into '?'. It yields one byte per
			// character, so str.Length equals the number of bytes written.
			byte[] data = ascii.GetBytes( str );

			// The stream is neither flushed nor closed; the caller owns it.
			stream.Write( data, 0, str.Length );
		}

		/// <summary>
		/// Returns a string containing iCalendar formatted data for the specified appointment object collection.
		/// </summary>
		/// <param name="appointments">Appointment object to export.</param>
		/// <returns>The iCalendar formatted data.</returns>
		public static string ExportICalendar( Appointment[] appointments )
		{
			System.Text.StringBuilder str = new StringBuilder();

			Appointment.AppendICalendarHeader( str );

			for ( int i = 0; i < appointments.Length; i++ )
				appointments[ i ].AppendAppointment( str );

			Appointment.AppendICalendarFooter( str );

			return str.ToString();
		}

		/// <summary>
		/// Writes iCalendar formatted data for the specified appointment object collection to 
		/// the specified stream.
		/// </summary>
		/// <param name="appointments">Appointment object to export.</param>
		/// <param name="stream">Stream to write iCalendar format data to.</param>
		public static void ExportICalendar( Appointment[] appointments, System.IO.Stream stream )
		{
			string str = ExportICalendar( appointments );

			// convert it to ascii byte array
			ASCIIEncoding ascii = new ASCIIEncoding( );
			byte[] data = ascii.GetBytes( str );

			stream.Write( data, 0, str.Length );
		}

		#region AllowRecurringAppointments

		/// <summary>
		/// Indicates whether to allow users to create recurring appointments from within the UI or not.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription( "LD_P_UltraCalendarInfo_AllowRecurringAppointments" )]
		public bool AllowRecurringAppointments
		{
			get
			{
				return this.allowRecurringAppointments;
			}
			set
			{
				if ( value != this.allowRecurringAppointments )
				{					
					this.allowRecurringAppointments = value;
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.AllowRecurringAppointments );
				}
			}
		}

		/// <summary>
		/// Resets the AllowRecurringAppointments to the default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowRecurringAppointments( )
		{
			this.AllowRecurringAppointments = false;
		}

		#endregion // AllowRecurringAppointments

		/// <summary>
		/// Deletes the specified appointment as per the rules for deletion of a recurring appointment.
		/// </summary>
		/// <param name="appointment">Appointment object to be deleted.</param>
		/// <returns>Returns false if the operation was cancelled, returns true otherwise.</returns>
		internal bool DeleteRecurringAppointment( Appointment appointment )
		{			
			// If the appointment is part of a recurring appointment series
			if ( null != appointment.RecurringAppointmentRoot && null != appointment.RecurringAppointmentRoot.Recurrence )
			{				
				// Only members of a series whose root still has a Recurrence get here. Handlers
				// start from UserSelect and may cancel or pick Occurrence or Series.
				BeforeRecurringAppointmentDeletedEventArgs args = new BeforeRecurringAppointmentDeletedEventArgs( appointment, RecurrenceEditType.UserSelect );
				this.FireBeforeRecurringAppointmentDeleted( args );

				if ( args.Cancel )
					return false;

				// Delete the selected appointment (RecurrenceEditType.Occurrence) or 
				// the whole series (RecurrenceEditType.Series).
				//
				RecurrenceEditType recurrenceEditType = args.RecurrenceEditType;

				if ( RecurrenceEditType.UserSelect == recurrenceEditType )
				{
					RecurrenceEditTypeDialog dlg = new RecurrenceEditTypeDialog( appointment, RecurrenceEditTypeDialogType.Delete );
					dlg.ShowDialog( );

					if ( dlg.Result == RecurrenceEditTypeDialogResult.Cancel )
						return false;

					// Mapped explicitly: any result other than Occurrence (Cancel is already
					// handled) means the series.
					recurrenceEditType = dlg.Result == RecurrenceEditTypeDialogResult.Occurrence 
						? RecurrenceEditType.Occurrence : RecurrenceEditType.Series;
				}

				// The after event reports the occurrence, or the root when the whole series was
				// removed.
				Appointment removedAppointment = appointment;
				bool isVariance = false, seriesRemoved = false;

				if ( RecurrenceEditType.Occurrence == recurrenceEditType )
				{
					// Read before the occurrence is marked removed, so the after event reports its
					// original variance state.
					isVariance = appointment.IsVariance;

					// An occurrence is flagged as removed rather than taken out of Appointments.
					appointment.IsRemoved = true;
				}
				else
				{
					Appointment seriesRoot = appointment.RecurringAppointmentRoot;

					removedAppointment = seriesRoot;

					if ( null != seriesRoot )
					{
						seriesRemoved = true;

						// Recurrence is cleared before the root leaves Appointments.
						seriesRoot.Recurrence = null;

						this.Appointments.Remove( seriesRoot );
					}
				}

				// After the appointment has been deleted, fire the events.
				//
				this.FireAfterRecurringAppointmentDeleted( new AfterRecurringAppointmentDeletedEventArgs( removedAppointment, isVariance, seriesRemoved ) );
			}

			// Also returned for appointments outside a recurring series; nothing is deleted for
			// those here.
			return true;
		}

		/// <summary>
		/// Indicates whether to enable or disable Actions menu button on the appointment dialogs.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription( "LD_UltraCalendarInfo_P_AppointmentActionsEnabled" )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( true )]
		public bool AppointmentActionsEnabled
		{
			get
			{
				return this.appointmentActionsEnabled;
			}
			set
			{
				if ( value != this.appointmentActionsEnabled )
				{					
					this.appointmentActionsEnabled = value;
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.AppointmentActionsEnabled );
				}
			}
		}

		/// <summary>
		/// Object the represents the collection of Owners.
		/// </summary>
        [BrowsableAttribute( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public OwnersCollection Owners
		{
			get
			{
				if ( this.owners == null )
				{
					this.owners = new OwnersCollection( this );
					this.owners.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Every read syncs the owner binding. Unlike Appointments, there is no guard for a
				// list change in progress.
				if ( null != this.dataBindingsForOwners )
					this.dataBindingsForOwners.SyncCallback( );

				return this.owners;
			}
		}

		/// <summary>
		/// Returns whether the Owners has been changed.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeOwners()
		{
			// A count of one is treated as nothing to serialize.
			return( ( this.owners != null ) && ( this.owners.Count > 1 ) );
		}

		/// <summary>
		/// Resets the Owners to the a Owners object with no Owners.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOwners()
		{
			if ( null != this.owners )
			{
				this.owners.Clear();
				this.FireCalendarInfoChangedEventHelper( null, PropertyIds.Owners );
			}
		}

		/// <summary>
		/// Returns a collection of visible owners in the calendar. If the calendar doesn't have
		/// any visible owners in it, returns only single owner in the collection, which is the
		/// Default Owner.
		/// </summary>
        [BrowsableAttribute( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Infragistics.Win.UltraWinSchedule.VisibleOwnersCollection VisibleOwners 
		{
			get
			{
				// Not hooked to the sub-object handler, so it raises no change notification here.
				if ( null == this.visibleOwners )
					this.visibleOwners = new VisibleOwnersCollection( this );

				return this.visibleOwners;
			}
		}

		#endregion // Public Properties
	}
}
