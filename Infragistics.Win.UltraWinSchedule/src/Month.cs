using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule 
{
	/// <summary>
	/// Specifies information about a particular month for specified year in an <see cref="UltraCalendarInfo"/> object.
	/// </summary>
	[Serializable]
	public class Month : SubObjectBase, ISerializable, ISelectableItem
	{	
		#region Constants
		private const bool enabledDefault		= true;
		#endregion //Constants

		#region Member Variables

		private bool enabled;

		private UltraCalendarInfo owningCalendarInfo		= null;
		private Year owningYear								= null;
		/// <summary>
		/// The array index for a day is its day number minus one.
		/// </summary>
		private int month									= 0;					// 1-12

		/// <summary>
		/// 31 slots cover the longest month. Slots stay null until a day is needed, and slots past
		/// DaysInMonth are never filled by GetDay.
		/// </summary>
		private Day[] days									= new Day[31];

		// Collection objects
		private AppointmentsSubsetCollection appointments	= null;
		private HolidaysSubsetCollection holidays			= null;
		private NotesSubsetCollection notes					= null;

		// Used to ensure that the initialize event only gets fired a single time for a month.
		private bool wasInitializeEventInvoked				= false;

		#endregion //Member Variables

		#region Constructor/Overrides

		internal Month(UltraCalendarInfo owningCalendarInfo, Year owningYear, int month)
		{

			this.owningCalendarInfo = owningCalendarInfo;
			this.owningYear = owningYear;
			this.month = month;

			// This sets the defaults and resets any existing days. The initialize flag is left
			// unchanged.
			this.Reset();
		}

		/// <summary>
		/// Resets all properties on the object to their default values. Properties of type object are set to null.
		/// </summary>
		public void Reset() 
		{
			this.Reset(false);
		}

		internal void Reset(bool resetInitializedFlag)
		{
			// Properties
			this.ResetEnabled();

			// base class
			this.ResetTag();

			// May need to reset this
			if (resetInitializedFlag)
				this.wasInitializeEventInvoked = false;

			// Also iterate thru my Day objects and call their Reset methods
			this.ResetDays(resetInitializedFlag);
		}

		private void ResetDays(bool resetInitializedFlag)
		{
			int i;
			for (i = 0; i < this.days.Length; i++)
			{
				if (this.days[i] != null)
				{
					// Only days already created are reset. Null slots stay null, and no Day is
					// created here.
					this.days[i].Reset(resetInitializedFlag);

					if (resetInitializedFlag)
						this.days[i].WasInitializeEventInvoked = false;
				}
			}
		}

		/// <summary>
		/// Returns null for a day that does not exist yet when createIfNull is false and the
		/// calendar reports no activity on that date.
		/// </summary>
		internal Day GetDay(int day, bool createIfNull)
		{
			// Check range
			GregorianCalendar cal = new GregorianCalendar();
			// The upper bound comes from the real month length, so February 30 is rejected even
			// though the array has a slot for it.
			if (day < 1 || day > cal.GetDaysInMonth(this.owningYear.YearNumber, this.month))
			{
				StringBuilder errorMessage = new StringBuilder(100);
		        errorMessage.Append("Invalid value '");
                errorMessage.Append(day);
                errorMessage.Append("' supplied for month number.  Must be in the range 1-");
                errorMessage.Append(cal.GetDaysInMonth(this.owningYear.YearNumber, this.month).ToString());
                errorMessage.Append(".");
				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_12"), errorMessage.ToString());
			}

			// Watch for null slot
			if (this.days[day - 1] == null)
			{
				// Without createIfNull, a Day is still created when the calendar has activity on
				// that date. This keeps days with data reachable.
				if (createIfNull || this.owningCalendarInfo.DoesDateRangeHaveActivity(new DateTime(owningYear.YearNumber, month, day)))
				{
					// Slot is null - but we are to create the Day
					this.days[day - 1] = new Day(this.owningCalendarInfo, this, day);

					// Hook up prop change notifications from the new Day
					this.days[day - 1].SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);		
				}
			}

			if (this.days[day - 1] != null)
			{
				// Before allowing off array access, verify the Initialize event has been invoked
				this.days[day - 1].VerifyInitializeEventWasInvoked();
			}

			return this.days[day - 1];
		}
		#endregion //Constructor/Overrides

		#region Properties

		#region Public Properties

		#region MonthNumber
		/// <summary>
		/// Returns the month number for the month.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int MonthNumber
		{
			get { return this.month; }
		}
		#endregion //MonthNumber

        #region Year

        /// <summary>
        /// Gets the year to which the month belongs.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Year Year
        {
            get { return this.owningYear; }
        }
        #endregion //Year

        #region Appointments
        /// <summary>
        /// Returns the collection of appointments that occur in the month.
        /// </summary>
        [LocalizedDescription("LD_Month_P_Appointments")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AppointmentsSubsetCollection Appointments
		{
			get
			{
				// Create the collection if it's null
				if (this.appointments == null)
					this.appointments = new AppointmentsSubsetCollection(this.owningCalendarInfo,
						new DateTime(this.owningYear.YearNumber, this.month, 1),
						new DateTime(this.owningYear.YearNumber, this.month, this.DaysInMonth),
						true);

				return this.appointments;
			}
		}
		#endregion //Appointments	
		
		#region Holidays
		/// <summary>
        /// Gets the collection of holidays that occur in the <see cref="Month"/>
        /// </summary>
		[LocalizedDescription("LD_Month_P_Holidays")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HolidaysSubsetCollection Holidays
		{
			get
			{
				// Create the collection if it's null
				if (this.holidays == null)
					this.holidays = new HolidaysSubsetCollection(this.owningCalendarInfo,
						new DateTime(this.owningYear.YearNumber, this.month, 1),
						new DateTime(this.owningYear.YearNumber, this.month, this.DaysInMonth));

				return this.holidays;
			}
		}
		#endregion //Holidays	
		
		#region Notes
		/// <summary>
        /// Gets the collection of notes that occur in the <see cref="Month"/>
		/// </summary>
		[LocalizedDescription("LD_Month_P_Notes")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NotesSubsetCollection Notes
		{
			get
			{
				// Create the collection if it's null
				if (this.notes == null)
					this.notes = new NotesSubsetCollection(this.owningCalendarInfo,
						new DateTime(this.owningYear.YearNumber, this.month, 1),
						new DateTime(this.owningYear.YearNumber, this.month, this.DaysInMonth));

				return this.notes;
			}
		}
		#endregion //Notes	
		
		#region Enabled
		/// <summary>
		/// Returns or sets whether the month should be enabled when it is used in a View object.  The enabled setting of 
		/// an individual Month object takes precedence over the enabled setting for a given month in a MonthFilter object.
		/// </summary>
		[LocalizedDescription("LD_Month_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				// A change notification is raised only when the value actually changes.
				if (value != this.enabled)
				{
					this.enabled = value;
					this.NotifyPropChange((Enum)PropertyIds.Enabled);
				}
			}
		}

		/// <summary>
		/// Returns true if the Enabled property is set to a non-default value.
		/// </summary>
		/// <returns>True if the property needs to be serialized.</returns>
		protected bool ShouldSerializeEnabled()
		{
			bool defaultVal = enabledDefault;
			return this.enabled != defaultVal;
		}

		/// <summary>
		/// Resets the value for the Enabled property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			this.Enabled = enabledDefault;
		}		
		#endregion //Enabled

		#region HasActivity

		/// <summary>
		///  Gets a value indicating whether any activity exists on the <see cref="Month"/> or not. 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActivity
		{
			get
			{
				// HasActivity forces all three collections to be created.
				return this.Appointments.Count > 0 || this.Holidays.Count > 0 || this.Notes.Count > 0;
			}
		}
		#endregion //HasActivity

		#region DaysInMonth
		/// <summary>
		/// Gets the count of days in the month
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int DaysInMonth
		{
			get
			{
				// Get the days in month from the gregorian calendar.
				GregorianCalendar gc = new GregorianCalendar();
				// Uses the Gregorian calendar whatever the current culture is, matching the range
				// check in GetDay.
				return gc.GetDaysInMonth(this.Year.YearNumber, this.MonthNumber);
			}
		}
		#endregion //DaysInMonth
	
		#region EnabledResolved
		/// <summary>
		/// Returns True if the month is enabled in the view in which it is contained - based on month/year filters.
		/// </summary>
		[LocalizedDescription("LD_Month_P_EnabledResolved")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EnabledResolved
		{
			// This resolves through the calendar's month and year filters. The Enabled setting of
			// this object is said to take precedence there.
			get { return this.owningCalendarInfo.IsMonthEnabled(this.month, this.owningYear.YearNumber); }
		}
		#endregion //EnabledResolved

		#endregion //Public Properties

		#region Internal Properties

		#region WasInitializeEventInvoked
		internal bool WasInitializeEventInvoked
		{
			get { return this.wasInitializeEventInvoked; }
			set { this.wasInitializeEventInvoked = value; }
		}
		#endregion //WasInitializeEventInvoked

		#region CalendarInfo

		/// <summary>
		/// Gets the <see cref="UltraCalendarInfo"/> object associated with this month object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}
		#endregion //CalendarInfo
	
		#endregion //Internal Properties

		#endregion //Properties

		#region Methods

		#region Internal

		#region VerifyInitializeEventWasInvoked
		internal void VerifyInitializeEventWasInvoked()
		{
			if (this.wasInitializeEventInvoked == false && this.owningCalendarInfo != null)
			{
				// The flag is set before the event fires, so a handler that reaches this month
				// again does not fire it a second time.
				this.wasInitializeEventInvoked = true;

				this.owningCalendarInfo.FireInitializeMonth(new InitializeMonthEventArgs(this));
			}				
		}
		#endregion //VerifyInitializeEventWasInvoked

		#region InitCalendarInfo
		internal void InitCalendarInfo(UltraCalendarInfo owningCalendarInfo, Year owningYear)
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.owningYear = owningYear;

			// Iterate through our child Day objects and call their InitCalendarInfo methods
			for (int i = 0; i < 31; i++)
			{
				if (this.days[i] != null)
				{
					this.days[i].InitCalendarInfo(owningCalendarInfo, this);

					// Hook up prop change notifications from the Day
					this.days[i].SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);		
				}
			}
		}
		#endregion //InitCalendarInfo

		#endregion //Internal

		#region Protected

		#region GetObjectData
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Call a helper method to serialize us
			this.Serialize(info);
		}
		#endregion GetObjectData

		#region Serialize
		private void Serialize(SerializationInfo info)
		{
			// Iterate over our child Day objects and serialize them
			for (int i = 0; i < 31; i++)
			{
				// Days are keyed by their day number as text. The deserialization constructor
				// parses that text back to find the array slot.
				if (this.days[i] != null && this.days[i].ShouldSerialize())
					Utils.SerializeProperty(info, this.days[i].DayNumber.ToString(), this.days[i]);
			}

			// Serialize our properties
			if (this.ShouldSerializeEnabled())
				Utils.SerializeProperty(info, "Enabled", this.enabled);

			// Base class
			this.SerializeTag(info);

			// Serialize our regular variables
			Utils.SerializeProperty(info, "MonthNumber", this.month);
		}
		#endregion Serialize

		#region ShouldSerialize
		internal bool ShouldSerialize()
		{
			// MonthNumber is not considered here, so a month that has only defaults is not saved
			// at all.
			if (this.ShouldSerializeEnabled()
				|| base.ShouldSerializeTag())
				return true;

			// Iterate over our child Day objects and see if any need serialization
			for (int i = 0; i < 31; i++)
			{
				if (this.days[i] != null && this.days[i].ShouldSerialize())
					return true;
			}
		
			return false;
		}		
		#endregion //ShouldSerialize

		#endregion //Protected

		#region Private


		#region Deserialization Constructor
		/// <summary>
		/// Deserializes an object from the specified SerializationInfo container.
		/// </summary>
		/// <param name="info">The SerializationInfo containing serialization data.</param>
		/// <param name="context">The context for the serialization.</param>
		protected Month(SerializationInfo info, StreamingContext context)
		{
			// Call the Reset methods to set up default values for the appropriate properties
			this.owningCalendarInfo = null;
			this.owningYear = null;
			this.month = 0;
			// Field initializers are set again explicitly before Reset, so Reset sees a blank
			// state.
			this.days = new Day[31];
			this.appointments = null;
			this.holidays = null;
			this.notes = null;
			this.wasInitializeEventInvoked = false;

			this.Reset();

			// Get the enumerator
			SerializationInfoEnumerator e = info.GetEnumerator();
			while ( e.MoveNext() )
			{
				SerializationEntry entry = e.Current;

				// Is the entry a Day serialized property?
				if (entry.ObjectType == typeof(Day))
				{
					// Get the index
					int iDay = Int32.Parse(entry.Name);
					
					// Set it into our array
					this.days[iDay - 1] = (Day)Utils.DeserializeProperty(entry, typeof(Day), this.days[iDay - 1]);
				}
				else
				{
					switch ( entry.Name )
					{					
						
						case "Enabled":
							this.enabled  = (System.Boolean)Utils.DeserializeProperty( entry, typeof(System.Boolean), this.enabled);
							break;
						case "MonthNumber":
							this.month  = (System.Int32)Utils.DeserializeProperty( entry, typeof(System.Int32), this.month);
							break;					
						case "Tag":
							this.DeserializeTag( entry );
							break;
						default:
							// An unknown entry is ignored in release builds.
							Debug.Assert(false, "Invalid entry in Month de-serialization ctor!");
							break;
					}
				}
			}
		}
		#endregion Deserialization Constructor

		#region OnSubObjectPropChanged
		/// <summary>
		/// Virtual method called when a sub object has a property change.
		/// </summary>
		/// <param name="propChange">Object encapsulating information about the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Check to see if the day collection notified us about a Day object's property change.
			if (propChange.Source.GetType() == typeof(Day))
				this.NotifyPropChange((Enum)PropertyIds.Day, propChange);
		}
		#endregion //OnSubObjectPropChanged

		#endregion //Private

		#region Overrides

		#region ToString
		/// <summary>
		/// Returns the name of the month. It is used by the property grid to represent the object.
		/// </summary>
		/// <returns>Returns the name of the month.</returns>
		public override string ToString()
		{
			string monthName = DateTimeFormatInfo.CurrentInfo.MonthNames[this.MonthNumber - 1].ToString();

			// The bracket shows the zero-based index. Example: March shows as [2].
			return this.GetType().Name + " [" + (this.MonthNumber - 1).ToString("d1") + "] - " + monthName;
		}
		#endregion //ToString

		#endregion //Overrides
	
		#endregion //Methods

		#region ISelectableItem Members
		bool Infragistics.Shared.ISelectableItem.IsTabStop
		{
			get	{ return true; }
		}

		bool Infragistics.Shared.ISelectableItem.IsDraggable
		{
			get { return false; }
		}

		bool Infragistics.Shared.ISelectableItem.IsSelectable
		{
			get { return this.EnabledResolved;  }
		}

		bool Infragistics.Shared.ISelectableItem.IsSelected
		{
			get 
			{ 									
				// A month can be selected only if it is enabled after filters.
				if (!this.EnabledResolved)
					return false;

				// Get the current month number
				int monthNumber = this.MonthNumber;

				// Set up a starting date value to loop through the days of the month
				DateTime currentDate = new DateTime(this.Year.YearNumber, monthNumber, 1);

				// Iterate through

				while (currentDate.Month == monthNumber)
				{
					if (!this.owningCalendarInfo.SelectedDateRanges.Exists(currentDate, false))
						return false;

					// Increment the day by one day
					currentDate = currentDate.AddDays(1.0);
				}

				return true; 
			}
		}
		#endregion

		#region Operator Overrides
		/// <summary>
		/// Returns true if <paramref name="m1"/> is greater than <paramref name="m2"/>
		/// </summary>
		/// <param name="m1">The first month</param>
		/// <param name="m2">The second month</param>
		/// <returns>True if <paramref name="m1"/> is greater than <paramref name="m2"/></returns>
        public static bool operator >(Month m1, Month m2)
        {
            // Compares by year and then by month. Months in the same year and month compare equal
            // even if they are different objects.
            return m1.Year.YearNumber > m2.Year.YearNumber ||
                (m1.Year.YearNumber == m2.Year.YearNumber &&
                m1.MonthNumber > m2.MonthNumber);
        }

		/// <summary>
		/// Returns true if <paramref name="m1"/> is less than <paramref name="m2"/>
		/// </summary>
		/// <param name="m1">The first month</param>
		/// <param name="m2">The second month</param>
		/// <returns>True if <paramref name="m1"/> is less than <paramref name="m2"/></returns>
        public static bool operator <(Month m1, Month m2)
        {
            return m1.Year.YearNumber < m2.Year.YearNumber ||
                (m1.Year.YearNumber == m2.Year.YearNumber &&
                m1.MonthNumber < m2.MonthNumber);
        }

		/// <summary>
		/// Returns true if <paramref name="m1"/> is less than or equal to <paramref name="m2"/>
		/// </summary>
		/// <param name="m1">The first month</param>
		/// <param name="m2">The second month</param>
		/// <returns>True if <paramref name="m1"/> is less than or equal to <paramref name="m2"/></returns>
        public static bool operator <=(Month m1, Month m2)
        {
            // The equality check is written out so that <= does not depend on an == overload.
            return (m1.Year.YearNumber == m2.Year.YearNumber &&
                m1.MonthNumber == m2.MonthNumber) ||
                m1 < m2;
        }

		/// <summary>
		/// Returns true if <paramref name="m1"/> is greater than or equal to <paramref name="m2"/>
		/// </summary>
		/// <param name="m1">The first month</param>
		/// <param name="m2">The second month</param>
		/// <returns>True if <paramref name="m1"/> is greater than or equal to <paramref name="m2"/></returns>
        public static bool operator >=(Month m1, Month m2)
        {
            return (m1.Year.YearNumber == m2.Year.YearNumber &&
                m1.MonthNumber == m2.MonthNumber) ||
                m1 > m2;
        }

		/// <summary>
		/// Returns true if <paramref name="m1"/> is greater than <paramref name="m2"/>
		/// </summary>
		/// <param name="m1">The first month</param>
		/// <param name="m2">The second month</param>
		/// <returns>True if <paramref name="m1"/> is greater than <paramref name="m2"/></returns>
        public static bool GreaterThan(Month m1, Month m2)
        {
            return m1 > m2;
        }

		/// <summary>
		/// Returns true if <paramref name="m1"/> is greater than or equal to <paramref name="m2"/>
		/// </summary>
		/// <param name="m1">The first month</param>
		/// <param name="m2">The second month</param>
		/// <returns>True if <paramref name="m1"/> is greater than or equal to <paramref name="m2"/></returns>
        public static bool GreaterThanOrEqual(Month m1, Month m2)
        {
            return m1 >= m2;
        }

		/// <summary>
		/// Returns true if <paramref name="m1"/> is less than <paramref name="m2"/>
		/// </summary>
		/// <param name="m1">The first month</param>
		/// <param name="m2">The second month</param>
		/// <returns>True if <paramref name="m1"/> is less than <paramref name="m2"/></returns>
        public static bool LessThan(Month m1, Month m2)
        {
            return m1 < m2;
        }

		/// <summary>
		/// Returns true if <paramref name="m1"/> is less than or equal to <paramref name="m2"/>
		/// </summary>
		/// <param name="m1">The first month</param>
		/// <param name="m2">The second month</param>
		/// <returns>True if <paramref name="m1"/> is less than or equal to <paramref name="m2"/></returns>
        public static bool LessThanOrEqual(Month m1, Month m2)
        {
            return m1 <= m2;
        }
		#endregion //Operator Overrides
	}
}
