#region Using directives

using System;
using System.Timers;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region Day
	
	/// <summary>
	/// Object containing the information that represents a specific date within a <see cref="Month"/>. 
	/// </summary>
	/// <remarks>
	/// <para>An instance of this class is contained within a <see cref="Month"/>, <see cref="Week"/> or directly in the <see cref="UltraCalendarInfo"/> object.</para>
	/// </remarks>
	/// <seealso cref="UltraCalendarInfo"/>
	/// <seealso cref="Month"/>
	/// <seealso cref="Week"/>
	[Serializable()]
	public class Day : SubObjectBase, ISerializable, ISelectableItem
	{
		#region Base
		
		private const bool enabledDefault = true;
		
		internal const string Name = "Infragistics.Win.UltraWinSchedule";

		private UltraCalendarInfo owningCalendarInfo;
		private Month			  owningMonth;
		private DateTime		  date;
		private AppointmentsSubsetCollection appointments;
		private HolidaysSubsetCollection	 holidays;
		private NotesSubsetCollection notes;

		private bool  enabled;

		// Fixed a bug that was fixed initially for equality comparer but was lost
		// because the UltraCalendarLayout serialization and UltraCalendarInfo and its
		// components serialization got combined into one. Basically we need to be careful
		// of not wiping initialized day info when the UltraCalendarInfo is initialized
		// with a layout (this is just initialization and not intended to cause a reset
		// as happens now).
		//
		private bool wasInitializeEventInvoked;
		
		/// <summary>
		/// Resets all the properties of this object to their default values.
		/// </summary>
		public void Reset()
		{
			// The public reset keeps the initialize flag, so a later
			// VerifyInitializeEventWasInvoked will not fire InitializeDay a second time for this
			// day.
			this.Reset( false );
		}

		/// <summary>
		/// Pass true only when the day should count as uninitialized again, so that InitializeDay
		/// fires for it once more.
		/// </summary>
		internal void Reset( bool resetInitializedFlag )
		{
			// Goes through the Enabled setter, so a change from false to true raises a property
			// change notification.
			this.ResetEnabled();
			this.ResetTag();

			// Fixed a bug that was fixed initially for equality comparer but was lost
			// because the UltraCalendarLayout serialization and UltraCalendarInfo and its
			// components serialization got combined into one. Basically we need to be careful
			// of not wiping initialized day info when the UltraCalendarInfo is initialized
			// with a layout (this is just initialization and not intended to cause a reset
			// as happens now).
			//
			if ( resetInitializedFlag )
				this.wasInitializeEventInvoked = false;
		}
		
		/// <summary>
		/// Both owners may be null, and most members that go through CalendarInfo need a non-null
		/// calendar info.
		/// </summary>
		internal void InitCalendarInfo( UltraCalendarInfo owningCalendarInfo, Month owningMonth )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.owningMonth = owningMonth;
		}

		#endregion	//Base
		
		#region Serialization
		
		#region Constructor

		/// <summary>
		/// Creates the day <paramref name="dayNumber"/> of <paramref name="owningMonth"/>.
		/// </summary>
		internal Day( UltraCalendarInfo owningCalendarInfo, Month owningMonth, int dayNumber )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.owningMonth = owningMonth;
			this.date = new DateTime( owningMonth.Year.YearNumber, owningMonth.MonthNumber, dayNumber );
			this.enabled = enabledDefault;
		}

		/// <summary>
		/// De-serialization constructor.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		protected Day( SerializationInfo info, StreamingContext context )
		{
			// Every reference starts null; the appointment, holiday and note collections are built
			// lazily on first access.
			this.owningCalendarInfo	= null;
			this.owningMonth		= null;
			this.appointments		= null;
			this.holidays			= null;
			this.notes				= null;
			this.wasInitializeEventInvoked = false;

			// First reset all values to defaults
			//
			this.Reset();

			// Now go through serialized values and replace ones not containing
			// the defaults.
			//
			foreach (SerializationEntry myEntry in info)
			{
				switch (myEntry.Name)
				{	
					case "Date":
						// Date is always written by GetObjectData, so a stream made by this class
						// always restores it.
						this.date = (DateTime)Utils.DeserializeProperty( myEntry, typeof(DateTime), this.date );
						break;
						
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( myEntry, typeof(bool), this.enabled );
						break;
						
					case "Tag":
						this.DeserializeTag( myEntry );	
						break;

					default:
						// An unknown entry only fails in debug builds; release builds skip it and
						// carry on.
						System.Diagnostics.Debug.Fail("Unknown custom info value = " + myEntry.Name);
						break;
				}
			}
			return;
		}
		
		/// <summary>
		/// ISerializable Interface implementation. Provides custom serialization function for object
		/// to be serialized.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			#region Serialize

			// Serialize only values not containing the default value	
			//
			if (this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, "Enabled", this.enabled );
			
			// Date is written even when every other value is a default, because it identifies the
			// day.
			this.SerializeTag( info );

			Utils.SerializeProperty(info, "Date", this.date	);
			
			#endregion	//Serialize
			
		}
		
		/// <summary>
		/// Date is left out on purpose: a day is worth saving only when Enabled or Tag differ from
		/// their defaults.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return this.ShouldSerializeEnabled() ||
				this.ShouldSerializeTag();
		}

		#endregion	//Constructor
		
		#endregion	//Serialization

		#region Public Properties
		
		#region DayNumber
		
		/// <summary>
		/// Returns the day number of this day within the month.
		/// </summary>
		/// <seealso cref="Month"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DayNumber
		{
			get
			{
				return this.date.Day;
			}
		}

		#endregion	//DayNumber
			
		#region Date

		/// <summary>
		/// Returns the <see cref="DateTime"/> object that is being represented by this Day.
		/// </summary>
		/// <seealso cref="Month"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime Date
		{
			get
			{
				return this.date;
			}
		}

		#endregion //Date

		#region DayOfWeek
		/// <summary>
		/// Returns the <see cref="DayOfWeek"/> object for this date.
		/// </summary>
		/// <seealso cref="Month"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DayOfWeek DayOfWeek
		{
			get
			{
				// Looks up the per-weekday object held by the owning calendar info, not the
				// framework enum, so CalendarInfo must be set.
				return CalendarInfo.DaysOfWeek[ this.date.DayOfWeek ];
			}
		}
		#endregion DayOfWeek

		#region DayOfYear
		/// <summary>
		/// Returns the number of days the represented day falls within the year.
		/// </summary>
		/// <seealso cref="Month"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DayOfYear
		{
			get
			{
				return this.date.DayOfYear;
			}
		}
		#endregion DayOfYear

		#region Month

		/// <summary>
		/// Returns the <see cref="Month"/> instance that contains this Day.
		/// </summary>
		/// <seealso cref="Month"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Month Month
		{
			get
			{
				return this.owningMonth;
			}
		}

		#endregion	//Month

		#region Week

		/// <summary>
		/// Returns the object that represents the week that contains this day.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Week Week
		{
			get
			{
				// The week is fetched from the calendar info on every call and is not cached here.
				return this.owningCalendarInfo.GetWeek( this.date );
			}
		}

		#endregion	//Week

		#region Appointments
		/// <summary>
		/// Returns a collection that contains the appointments associated with this date.
		/// </summary>
		/// <seealso cref="AppointmentsCollection"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_Day_P_Appointments")]
		public AppointmentsSubsetCollection Appointments
		{
			get
			{
				// The subset is built once, over the single date this day was given, and cached
				// for later calls.
				if ( null == this.appointments )
					this.appointments = new AppointmentsSubsetCollection( this.owningCalendarInfo, this.date, this.date, true );
				return this.appointments;
			}
		}
		#endregion Appointments
		
		#region Holidays
		/// <summary>
		/// Returns a collection that contains the holidays associated with this date.
		/// </summary>
		/// <seealso cref="HolidaysCollection"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_Day_P_Holidays")]
		public HolidaysSubsetCollection	Holidays
		{
			get
			{
				if ( null == this.holidays )
					this.holidays = new HolidaysSubsetCollection( this.owningCalendarInfo, this.date, this.date );
				return this.holidays;
			}
		}
		#endregion Holidays

		#region Notes
		/// <summary>
		/// Returns a collection that contains the notes associated with this date.
		/// </summary>
		/// <seealso cref="NotesCollection"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_Day_P_Notes")]
		public NotesSubsetCollection Notes
		{
			get
			{
				if ( null == this.notes )
					this.notes = new NotesSubsetCollection( this.owningCalendarInfo, this.date, this.date );
				return this.notes;
			}
		}
		#endregion Notes

		#region Enabled
		/// <summary>
		/// Indicates whether the day can be interacted with by the end user as controlled by the owning <see cref="UltraCalendarInfo"/>.
		/// </summary>
		/// <seealso cref="UltraCalendarInfo"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable( true )]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Day_P_Enabled")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( value != this.enabled )
				{
					this.enabled = value;

					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}
		
		/// <summary>
		/// Indicates if a serialize is needed
		/// </summary>
		protected bool ShouldSerializeEnabled() 
		{ 
			return Day.enabledDefault != this.enabled; 
		}

		/// <summary>
		/// Resets the <see cref="Enabled"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetEnabled()		
		{ 
			this.Enabled = Day.enabledDefault; 
		}
		
		#endregion	//Enabled

		#region HasActivity
		
		/// <summary>
		/// Returns true if the date contains an appointment, holiday or note.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActivity
		{
			get
			{
				// Reading HasActivity builds all three subset collections if they do not exist
				// yet.
				return 0 < this.Appointments.Count ||
					0 < this.Holidays.Count ||
					0 < this.Notes.Count;
			}
		}
		#endregion	//HasActivity

		#region CalendarInfo

		/// <summary>
		/// Returns the owning <see cref="UltraCalendarInfo"/>
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}

		#endregion	//CalendarInfo

		#region EnabledResolved
		
		/// <summary>
		/// Returns the resolved value of the <see cref="Enabled"/> property. If the property is false
		/// then the day will be disabled regardless of whether the value is explictly set or whether
		/// it is required to resolve the colors using the default value logic of TrueFirst or FalseFirst. 
		/// </summary>
		/// <remarks>
		/// <para class="body">If the <see cref="Enabled"/> property is false then the <b>EnabledResolved</b> property
		/// will also be false since the <b>Enabled</b> settings has a higher precidence that any of the other
		/// properties that are used to resolve the enabled state of a day (such as the owning calendar's minimum/maximum
		/// dates, blackout colors, etc.).</para>
		/// </remarks>
		[Browsable( true )]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Day_P_EnabledResolved")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EnabledResolved
		{
			get
			{
				// The calendar info decides the result, which also takes minimum/maximum dates and
				// similar settings into account, not just Enabled.
				return this.CalendarInfo.IsDateEnabled( this.date );
			}
		}

		#endregion //EnabledResolved

		#region Selected
		
		/// <summary>
		/// Returns or sets whether the day is currently selected
		/// </summary>
		/// <seealso cref="UltraCalendarInfo.SelectionType"/>
		public virtual bool Selected
		{
			get
			{
				// Selection state is not stored on the day; it comes from the calendar's selected
				// date ranges.
				return this.CalendarInfo.SelectedDateRanges.Exists( this.date );
			}
			set
			{
				if ( value )
				{
					// Checks Exists first, so selecting an already selected day adds nothing and
					// deselecting an unselected day removes nothing.
					if ( !this.CalendarInfo.SelectedDateRanges.Exists( this.date ) )
						this.CalendarInfo.SelectedDateRanges.Add( this );
				}
				else
				{
					if ( this.CalendarInfo.SelectedDateRanges.Exists( this.date ) )
						this.CalendarInfo.SelectedDateRanges.Remove( this );
				}
			}
		}

		#endregion	//Selected

		#region Activated

		/// <summary>
		/// Indicates if this day is the currently active day as specified by <see cref="UltraCalendarInfo.ActiveDay"/>
		/// </summary>
		/// <seealso cref="UltraCalendarInfo.ActiveDay"/>
		public virtual bool Activated
		{
			get
			{
				// Reference comparison: a different Day object for the same date does not count as
				// activated.
				return (object)this == (object)this.CalendarInfo.ActiveDay;
			}
			set
			{
				// Setting false does nothing; a day can only be deactivated by making another day
				// active.
				if ( value && this != this.CalendarInfo.ActiveDay )
					this.CalendarInfo.ActiveDay = this;
			}
		}

		#endregion	//Activated

		#endregion	//Public Properties

		#region ISelectableItem

		bool ISelectableItem.IsSelectable
		{
			get
			{
				// A day is selectable only if the selected count does not exceed MaxSelectedDays
				// (0 sets no limit), the resolved enabled state is true, and the date lies within MinDate..MaxDate.
				if (
					(this.CalendarInfo.MaxSelectedDays == 0 || this.CalendarInfo.SelectedDateRanges.SelectedDaysCount <= this.CalendarInfo.MaxSelectedDays) &&
					this.EnabledResolved &&
					this.Date <= this.CalendarInfo.MaxDate &&
					this.Date >= this.CalendarInfo.MinDate
					)
					return true;
				else 
					return false;
			}
		}
		
		bool ISelectableItem.IsTabStop
		{
			get
			{
				return true;
			}
		}
		
		bool ISelectableItem.IsDraggable
		{
			get
			{
				return false;
			}
		}

		bool ISelectableItem.IsSelected
		{
			get
			{
				return this.Selected;
			}
		}

		#endregion		//ISelectableItem

		#region Infragistics Internal Methods

		internal bool IsInMinDateMaxDateRange()
		{
			// Drops the time of day before comparing, so a date with a time part is judged by its
			// calendar date alone.
			DateTime day = new DateTime( this.Date.Year, this.Date.Month, this.Date.Day );
			if ( day >= this.CalendarInfo.MinDate && day <= this.CalendarInfo.MaxDate )
				return true;
			else
				return false;
		}

		#endregion //Infragistics Internal Methods	
	
		#region ToString

		/// <summary>
		/// Returns a representation of the object used for debugging purposes.
		/// </summary>
		public override string ToString()
		{
			// The "U" format gives the universal full date/time pattern, which adds the time of
			// day to the output.
			return ( GetType() ).Name + " {Date = " + this.date.ToString("U") + "}";
		}
		
		#endregion ToString

		#region WasInitializeEventInvoked

		internal bool WasInitializeEventInvoked
		{
			get { return this.wasInitializeEventInvoked; }
			set { this.wasInitializeEventInvoked = value; }
		}

		#endregion // WasInitializeEventInvoked

		#region VerifyInitializeEventWasInvoked

		internal void VerifyInitializeEventWasInvoked( )
		{
			if ( ! this.wasInitializeEventInvoked && null != this.owningCalendarInfo )
			{
				// The flag is set before the event fires, so a handler that causes another verify
				// call will not raise InitializeDay again for this day.
				this.wasInitializeEventInvoked = true;
				this.owningCalendarInfo.FireInitializeDay( new InitializeDayEventArgs( this ) );
			}  
		}

		#endregion // VerifyInitializeEventWasInvoked
	}
	#endregion	//Day
}
