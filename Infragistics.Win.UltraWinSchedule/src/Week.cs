using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents a particular week within a <see cref="Year"/>.
	/// </summary>
	[Serializable()]
	public class Week : SubObjectBase, ISerializable, ISelectableItem
	{
		#region Private Members

		/// <summary>
		/// Ensures InitializeWeek fires at most once until Reset(true) clears this flag.
		/// </summary>
		private bool wasInitializeEventInvoked = false;

		private const bool enabledDefault = true;

		// enabled state
		private bool enabled;

		// cached first date of the week
		private DateTime firstDate;

		// owning calendar information
		private UltraCalendarInfo owningCalendarInfo = null;

		// owning week display area
		private Year owningYear = null;

		// week #
		private int week = 0;

		// appointments collection
		private AppointmentsSubsetCollection appointments = null;

		// Holidays collection
		private HolidaysSubsetCollection holidays = null;

		// Notes collection
		private NotesSubsetCollection notes = null;

		/// <summary>
		/// -1 never equals a calendar WeekVersion, so the first FirstDate read always computes the
		/// date.
		/// </summary>
		private int weekVersion = -1;
		/// <summary>
		/// default(DateTime) marks a first date that has not been computed yet.
		/// </summary>
		private static readonly DateTime firstDateDefault = new DateTime( );
		
		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Throws ArgumentOutOfRangeException when the week number does not exist in the given
		/// year, before any other state is set.
		/// </summary>
		internal Week( UltraCalendarInfo owningCalendarInfo, Year owningYear, int week )

		{	
			this.owningCalendarInfo = owningCalendarInfo;

			if ( ! this.owningCalendarInfo.IsWeekNumberValid( week, owningYear.YearNumber ) )
			{
				string owningWeekDoesntExistError = owningCalendarInfo.WeekDoesNotExistErrorString( week, owningYear.YearNumber );
				throw new ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentOutOfRangeException_49" ), owningWeekDoesntExistError );
			}

			this.owningYear = owningYear;
			this.week = week;

			this.Reset();
		}

		#endregion Constructors

		#region Methods

		#region Public

		#region Reset

		/// <summary>
		/// Resets the properties of a <see cref="Infragistics.Win.UltraWinSchedule.Week"/> object to their default values.
		/// </summary>
		/// <remarks>
		/// <p class="body">The method resets the <see cref="Infragistics.Win.UltraWinSchedule.Week.Enabled"/> property to it's default value <strong><see langword="true"/></strong>.</p>
		/// </remarks>
		public void Reset()
		{
			this.Reset( false );
		}

		/// <summary>
		/// The public Reset passes false, so only the internal path re-arms the InitializeWeek
		/// event.
		/// </summary>
		internal void Reset( bool resetInitializedFlag ) 	
		{
			this.ResetEnabled();
			this.ResetTag();

			if ( resetInitializedFlag )
				this.wasInitializeEventInvoked = false;
		}

		#endregion Reset

		#region ResetEnabled

		/// <summary>
		/// Resets the <see cref="Enabled"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}

		#endregion ResetEnabled
		
		#endregion Public

		#region Internal
		/// <summary>
		/// Attaches owners after construction, for example to a deserialized week whose owners
		/// start out null.
		/// </summary>
		internal void InitCalendarInfo( UltraCalendarInfo owningCalendarInfo, Year owningYear )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.owningYear = owningYear;
		}

		/// <summary>
		/// True when Enabled differs from its default or a Tag is set.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return this.ShouldSerializeEnabled( ) || this.ShouldSerializeTag( );
		}
		#endregion Internal

		#region Protected

		#region ShouldSerializeEnabled

		/// <summary>
		/// Determines whether the <see cref="Enabled"/> property is persisted.
		/// </summary>
		protected bool ShouldSerializeEnabled()
		{
			// A week is persisted only when it has been disabled, because true is the default.
			bool boolValue = true;
			return ! ( enabled == boolValue );
		}

		#endregion ShouldSerializeEnabled

		#endregion Protected

		#region Private

		#region GetObjectData

		/// <summary>
		/// WeekNumber is always written. Enabled is written only when false, and a missing Enabled
		/// entry deserializes as true.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{			
			// Enabled
			if ( this.ShouldSerializeEnabled( ) )
				Utils.SerializeProperty( info, "Enabled", this.enabled );			
			
			// Tag
			this.SerializeTag( info );

			Utils.SerializeProperty( info, "WeekNumber", this.week );
		}
		#endregion GetObjectData
		#pragma warning restore 1591
		#endregion Private

		#endregion Methods

		#region Constructors And DeSerialization

		#region DeSerialization Constructor

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected Week( SerializationInfo info, StreamingContext context )
		{
			// Owners are null until InitCalendarInfo runs. Members that read them, such as
			// FirstDate and EnabledResolved, fail before then.
			this.owningCalendarInfo = null;
			this.owningYear = null;
			this.week = 0;
			this.appointments = null;
			this.holidays = null;
			this.notes = null;

			this.weekVersion = -1;
			this.wasInitializeEventInvoked = false;

			// Establishes the defaults first so that entries missing from the stream keep their
			// default values.
			this.Reset();

			// Unknown entry names are ignored.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Enabled":
						this.enabled = (bool) Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "WeekNumber":
						this.week = (int) Utils.DeserializeProperty( entry, typeof( int ), this.week );
						break;					
				}
			}
		}

		#endregion DeSerialization Constructor

		#endregion Constructors And DeSerialization

		#region Properties

		#region Public

		#region Appointments

		/// <summary>
		/// Returns a collection of <see cref="Appointment">appointments</see> scheduled for 
		/// the week.
		/// </summary>
		/// <returns>An <see cref="AppointmentsSubsetCollection"/> which contains the week's appointments.</returns>
		/// <remarks>
		/// <p class="note">
		/// An appointment with multiple owners will only appear in the <see cref="AppointmentsSubsetCollection"/> once.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Week_P_Appointments")]
		public AppointmentsSubsetCollection Appointments
		{
			get
			{
				// Sanity check in case week hasn't been initialized.
				if ( this.appointments == null )
					this.appointments = new AppointmentsSubsetCollection( owningCalendarInfo, this.FirstDate, this.LastDate, true );

				return this.appointments;
			}
		}

		#endregion Appointments

		#region Holidays

		/// <summary>
		/// Returns a collection of <see cref="Holiday"/> objects that occur during the week.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The collection returned will contain the <see cref="Infragistics.Win.UltraWinSchedule.Holiday"/> objects that occur during the week.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Week_P_Holidays")]
		public HolidaysSubsetCollection Holidays
		{
			get
			{
				// Sanity check in case week hasn't been initialized.
				if ( holidays == null )
					holidays = new HolidaysSubsetCollection( owningCalendarInfo, FirstDate, LastDate );

				return holidays;
			}
		}

		#endregion Holidays

		#region Notes

		/// <summary>
		/// Returns the collection of <see cref="Note" /> objects that occur during the week.
		/// </summary>
		[LocalizedCategory("LC_Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Week_P_Notes")]
		public NotesSubsetCollection Notes
		{
			get
			{
				// Sanity check in case week hasn't been initialized.
				if ( notes == null )
					notes = new NotesSubsetCollection( owningCalendarInfo, FirstDate, LastDate );

				return notes;
			}
		}

		#endregion Notes

		#region Enabled

		/// <summary>
		/// Determines whether the user will be able to select the week.
		/// </summary>
		/// <remarks>	
		/// <p class="body">
		/// You can also set the value of this property by adding an entry to the <see cref="UltraCalendarInfo.WeeksInfo"/> collection.
		/// </p>
		/// <p class="body">
		/// If the <b>Enabled</b> property is set to <b>false</b>,
		/// the Schedule component will not be able to select the week.
		/// Additionally, the Schedule component will not select
		/// <see cref="Appointment">appointments</see> scheduled during this week even
		/// if the <see cref="Control.Enabled"/> property is set to true.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_Week_P_Enabled")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}

			set
			{
				// A change notification is raised only on a real change, so setting the same value
				// again is silent.
				if ( value != this.enabled )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		#endregion Enabled

		#region EnabledResolved

		/// <summary>
		/// Checks if the week is considered <i>enabled</i>.
		/// </summary>
		/// <value>True if the week is considered <i>enabled</i>, or False if it is not.</value>
		/// <returns>True if both UltraCalendarInfo and Week are enabled, or False if not.</returns>
		/// <remarks>
		/// <p class="body">
		/// An appointment's owner can override the <see cref="Enabled"/> value of the 
		/// Week's UltraCalendarInfo, but cannot override the Enabled property for the Week. 
		/// </p>
		/// <p class="body">
		/// As a result, an appointment will return Enabled as false when either the Week or Appointment's 
		/// UltraCalendarInfo is enabled as false.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_Week_P_EnabledResolved")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EnabledResolved
		{
			get
			{
				// Delegates to the calendar info by week and year, so the calendar-level state is
				// taken into account, not only this week's Enabled flag.
				return this.owningCalendarInfo.IsWeekEnabled( this.week, this.owningYear.YearNumber );
			}
		}

		#endregion EnabledResolved	

		#region Week

		/// <summary>
		/// Indicates the number of this week within the year collection
		/// </summary>
		/// <remarks><p class="body">The week number in its owning <see cref="Year"/>.</p></remarks>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int WeekNumber
		{
			get
			{
				return this.week;
			}
		}

		#endregion Week

		#region WeekHasActivity

		/// <summary>
		/// Returns a boolean indicating if the week is considered active. A 
		/// week with <see cref="Appointment">appointments</see>, <see cref="Holiday">holidays</see> or 
		/// <see cref="Note">notes</see> during its time period is considered active.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActivity
		{
			get
			{	
				// Short-circuits, so the Holidays and Notes collections are only created when the
				// earlier checks find nothing.
				return this.Appointments.Count > 0 
					|| this.Holidays.Count > 0 
					|| this.Notes.Count > 0;
			}
		}

		#endregion WeekHasActivity

		#region FirstDate

		/// <summary>
		/// Returns the <b>DateTime</b> of the first day of the week.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime FirstDate
		{
			get
			{
				// Recomputed when the calendar's WeekVersion differs from weekVersion or no date
				// is cached yet. weekVersion is never updated, so it stays -1 and every read
				// recomputes the date.
				if ( this.weekVersion != this.owningCalendarInfo.WeekVersion || firstDate == firstDateDefault )
					this.firstDate = this.owningCalendarInfo.GetDateForFirstDayOfWeek( this.week, this.owningYear.YearNumber );

				return this.firstDate;
			}
		}

		#endregion FirstDate

		#region LastDate

		/// <summary>
		/// Returns the <b>DateTime</b> of the last day of the week.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>DateTime</b> returned is 6 days after the <see cref="FirstDate"/>. 
		/// </p>
		/// </remarks>
		/// <seealso cref="FirstDate"/>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime LastDate
		{
			get
			{
				// Example: FirstDate 2 Jan gives 8 Jan, seven days inclusive.
				return this.FirstDate.AddDays( 6 );
			}
		}

		#endregion LastDate

		#region Year

		/// <summary>
		/// Returns the <see cref="Year"/> to which the week belongs.
		/// </summary>
		public Year Year
		{
			get
			{
				return this.owningYear;
			}
		}

		#endregion Year

		#endregion Public

		#region ISelectableItem Implementation

		#region IsTabStop

		bool ISelectableItem.IsTabStop
		{
			get
			{
				return true;
			}
		}

		#endregion IsTabStop

		#region IsDraggable

		bool ISelectableItem.IsDraggable
		{
			get
			{
				return false;
			}
		}

		#endregion IsDraggable	

		#region IsSelectable
		
		bool ISelectableItem.IsSelectable
		{
			get 
			{ 
				return this.EnabledResolved;
			}
		}
		#endregion IsSelectable

		#region IsSelected 

		bool ISelectableItem.IsSelected
		{
			get
			{
				// A week that is not resolved as enabled is never reported selected, whatever the
				// selected ranges hold.
				if ( ! this.EnabledResolved )
					return false;

				DateTime currentDate = FirstDate;

				// Selected only when every one of the seven days from FirstDate is in
				// SelectedDateRanges. The first missing day stops the loop.
				for( int i = 0; i < 7; i++ )
				{
					if ( ! this.owningCalendarInfo.SelectedDateRanges.Exists( currentDate, false ) )
						return false;

					currentDate = currentDate.AddDays( 1 );
				}
				return true;
			}
		}
		#endregion IsSelected

		#endregion ISelectableItem Implementation

		#endregion Properties

		#region Methods	(overridden from System.Object)

		#region ToString

		/// <summary>
		/// Returns the class name and the assigned WeekNumber.
		/// </summary>
		public override string ToString()
		{
			return base.GetType().Name 
				+ " {WeekNumber = " 
				+ this.WeekNumber.ToString() + "}";
		}

		#endregion ToString	

		#endregion Methods	(overridden from System.Object)

		#region Initialize Event

		#region WasInitializeEventInvoked
		internal bool WasInitializeEventInvoked
		{
			get { return this.wasInitializeEventInvoked; }
			set { this.wasInitializeEventInvoked = value; }
		}
		#endregion WasInitializeEventInvoked

		#region VerifyInitializeEventWasInvoked
		internal void VerifyInitializeEventWasInvoked()
		{
			// Fires once per week and only when attached to a calendar info. The flag is set
			// before firing so a handler that re-enters does not fire the event again.
			if ( this.wasInitializeEventInvoked == false && this.owningCalendarInfo != null )
			{
				this.wasInitializeEventInvoked = true;
				this.owningCalendarInfo.FireInitializeWeek( new InitializeWeekEventArgs( this ) );
			}
		}
		#endregion VerifyInitializeEventWasInvoked

		#endregion Initialize Event
	}
}
