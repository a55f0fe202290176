using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;
using System.Globalization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	#region AppointmentRecurrence class

	/// <summary>
	/// Encapsulates the recurrence information for an <see cref="Appointment"/> object whose <see cref="Appointment.IsRecurring"/> property is set to true. 
	/// </summary>
	/// <remarks>
	/// <p class="body">An instance of an AppointmentRecurrence defines the frequency, interval and ending selection for a recurring appointment.
	/// </p>
	/// </remarks>
	[Serializable()]
	public partial class AppointmentRecurrence : SubObjectBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback
	{
		#region Member Variables

		// default property values
		internal readonly static Guid               defaultId                               = Guid.Empty;
		internal readonly static TimeSpan           defaultOccurrenceDuration               = TimeSpan.Zero;
		internal readonly static DateTime           defaultOccurrenceStartTime              = DateTime.MinValue;
		internal readonly static int                defaultPatternDayOfMonth                = 0;
		internal readonly static RecurrencePatternDaysOfWeek	defaultPatternDaysOfWeek	= RecurrencePatternDaysOfWeek.None;
		internal readonly static RecurrencePatternFrequency		defaultPatternFrequency		= RecurrencePatternFrequency.Weekly;
		internal readonly static int                defaultPatternInterval                  = 1;
		internal readonly static int                defaultPatternMonthOfYear               = 0;
		internal readonly static RecurrencePatternOccurrenceOfDayInMonth defaultPatternOccurrenceOfDayInMonth = RecurrencePatternOccurrenceOfDayInMonth.None;
		internal readonly static DateTime           defaultRangeEndDate                     = DateTime.MinValue;
		internal readonly static DateTime           defaultRangeStartDate                   = DateTime.MinValue;
		internal readonly static RecurrenceRangeLimit			defaultRangeLimit			= RecurrenceRangeLimit.NoLimit;
		internal readonly static int                defaultRangeMaxOccurrences              = 10;
		internal readonly static RecurrencePatternType	defaultPatternType					= RecurrencePatternType.Explicit;
		
		internal readonly static int maxPatternDayOfMonth	= 31;
		internal readonly static int maxPatternMonthOfYear	= 12;
		internal readonly static int maxMaxOccurrences		= 999;

		// property variables
		Guid			id							= defaultId;
		TimeSpan		occurrenceDuration			= defaultOccurrenceDuration;
		DateTime		occurrenceStartTime			= defaultOccurrenceStartTime;
		int				patternDayOfMonth			= defaultPatternDayOfMonth;
		RecurrencePatternDaysOfWeek	patternDaysOfWeek		= defaultPatternDaysOfWeek;
		RecurrencePatternFrequency	patternFrequency		= defaultPatternFrequency;
		int				patternInterval				= defaultPatternInterval;
		int				patternMonthOfYear			= defaultPatternMonthOfYear;
		RecurrencePatternOccurrenceOfDayInMonth	patternOccurrenceOfDayInMonth	= defaultPatternOccurrenceOfDayInMonth;			
		DateTime		rangeEndDate				= defaultRangeEndDate;
		DateTime		rangeStartDate				= defaultRangeStartDate;
		RecurrenceRangeLimit		rangeLimit				= defaultRangeLimit;
		int				rangeMaxOccurrences			= defaultRangeMaxOccurrences;
		Appointment		rootAppointment				= null;
		RecurrencePatternType		patternType				= defaultPatternType;
		VariancesCollection			variances				= null;

		// when the number of variances change on a recurring appointment, we increment this
		int				variancesVersion			= 0;

		// boolean to track cloned status
		bool			isClone						= false;

		// Instead of saving the times in local time, save them in UTC. That way
		// when we serialize the dates, we will not have to get the time zone
		// conversion information. This call will only get the time zone information
		// once.
		//
		private bool deserializeDatesAsUniversalTime = false;

		/// <summary>
		/// A flag that is set while we are determining if new property values are
		/// allowable in the VerifyPropertySetting method. 
		/// </summary>
		/// <remarks>
		/// <para class="body">We need to ignore property changes that get triggered while we 
		/// are calculating the values of the properties in the VerifyPropertySetting
		/// method, otherwise it would cause infinite recursion and eventually a stack
		/// overflow.</para>
		/// </remarks>
		private bool isInVerifyPropertySetting = false;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Initializes an instance of an <b>AppointmentRecurrence</b> object.
		/// </summary>
		public AppointmentRecurrence()
		{
		}

		#endregion Constructors

		#region Public Properties

		#region Id

		/// <summary>
		/// Gets the unique identifier of the recurrence.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_P_AppointmentRecurrence_Id") ]
		public Guid Id
		{
			get
			{
				if (this.id == Guid.Empty)
					this.id = Guid.NewGuid();

				return this.id;
			}
		}

		#endregion Id

		#region OccurrenceDuration

		/// <summary>
		/// Gets/sets the duration of each occurrence.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedDescription("LD_P_AppointmentRecurrence_OccurrenceDuration") ]
		public TimeSpan OccurrenceDuration
		{
			get { return this.occurrenceDuration; }
			set
			{
				if (value != this.occurrenceDuration)
				{
					this.VerifyPropertySetting(PropertyIds.OccurrenceDuration, value);
					this.occurrenceDuration = value;

					// keep the root appointment's end time in sync with the duration
					if (!this.isClone && this.rootAppointment != null)
					{
						DateTime endDateTime = this.RootAppointment.StartDateTime.Add(this.occurrenceDuration);
						this.RootAppointment.SetDateProperties(this.RootAppointment.StartDateTime, endDateTime, false);
					}

					this.NotifyPropChange(PropertyIds.OccurrenceDuration);
				}
			}
		}

		/// <summary>
		/// Determines whether the OccurrenceDuration property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializeOccurrenceDuration()
		{
			return this.occurrenceDuration != defaultOccurrenceDuration;
		}

		/// <summary>
		/// Resets the OccurrenceDuration property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetOccurrenceDuration()
		{
			this.OccurrenceDuration = defaultOccurrenceDuration;
		}

		#endregion OccurrenceDuration

		#region OccurrenceStartTime

		/// <summary>
		/// Gets/sets the start time of each occurrence.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_P_AppointmentRecurrence_OccurrenceStartTime") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public DateTime OccurrenceStartTime
		{
			get { return this.occurrenceStartTime; }
			set
			{
				if (value != this.occurrenceStartTime)
				{
					this.VerifyPropertySetting(PropertyIds.OccurrenceStartTime, value);
					this.occurrenceStartTime = value;
					this.NotifyPropChange(PropertyIds.OccurrenceStartTime);
				}
			}
		}

		/// <summary>
		/// Determines whether the OccurrenceStartTime property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializeOccurrenceStartTime()
		{
			return this.occurrenceStartTime != defaultOccurrenceStartTime;
		}

		/// <summary>
		/// Resets the OccurrenceStartTime property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetOccurrenceStartTime()
		{
			this.OccurrenceStartTime = defaultOccurrenceStartTime;
		}

		#endregion OccurrenceStartTime

		#region PatternDayOfMonth

		/// <summary>
		/// Gets/sets the day of the month on which the appointment recurs.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_P_AppointmentRecurrence_PatternDayOfMonth") ]
		public int PatternDayOfMonth
		{
			get { return this.patternDayOfMonth; }
			set
			{
				if (value != this.patternDayOfMonth)
				{
					this.VerifyPropertySetting(PropertyIds.PatternDayOfMonth, value);
					this.patternDayOfMonth = value;
					this.NotifyPropChange(PropertyIds.PatternDayOfMonth);
				}
			}
		}

		/// <summary>
		/// Determines whether the PatternDayOfMonth property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializePatternDayOfMonth()
		{
			return this.patternDayOfMonth != defaultPatternDayOfMonth;
		}

		/// <summary>
		/// Resets the PatternDayOfMonth property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetPatternDayOfMonth()
		{
			this.PatternDayOfMonth = defaultPatternDayOfMonth;
		}

		#endregion PatternDayOfMonth

		#region PatternDaysOfWeek

		/// <summary>
		/// Gets/sets the days of the week on which the appointment recurs.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedDescription("LD_P_AppointmentRecurrence_PatternDaysOfWeek") ]
		public RecurrencePatternDaysOfWeek PatternDaysOfWeek
		{
			get { return this.patternDaysOfWeek; }
			set
			{
				if (value != this.patternDaysOfWeek)
				{
					this.VerifyPropertySetting(PropertyIds.PatternDaysOfWeek, value);
					this.patternDaysOfWeek = value;
					this.NotifyPropChange(PropertyIds.PatternDaysOfWeek);
				}
			}
		}

		/// <summary>
		/// Determines whether the PatternDaysOfWeek property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializePatternDaysOfWeek()
		{
			return this.patternDaysOfWeek != defaultPatternDaysOfWeek;
		}

		/// <summary>
		/// Resets the PatternDaysOfWeek property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetPatternDaysOfWeek()
		{
			this.PatternDaysOfWeek = defaultPatternDaysOfWeek;
		}

		#endregion PatternDaysOfWeek

		#region PatternFrequency

		/// <summary>
		/// Gets/sets the frequency with which the appointment recurs.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedDescription("LD_P_AppointmentRecurrence_PatternFrequency") ]
		public RecurrencePatternFrequency PatternFrequency
		{
			get { return this.patternFrequency; }
			set
			{
				if (value != this.patternFrequency)
				{
					this.VerifyPropertySetting(PropertyIds.PatternFrequency, value);
					this.patternFrequency = value;
					this.NotifyPropChange(PropertyIds.PatternFrequency);
				}
			}
		}

		/// <summary>
		/// Determines whether the PatternFrequency property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializePatternFrequency()
		{
			return this.patternFrequency != defaultPatternFrequency;
		}

		/// <summary>
		/// Resets the PatternFrequency property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetPatternFrequency()
		{
			this.PatternFrequency = defaultPatternFrequency;
		}

		#endregion PatternFrequency

		#region PatternInterval

		/// <summary>
		/// Gets/sets the interval between recurrences.
		/// </summary>
		[ LocalizedDescription("LD_P_AppointmentRecurrence_PatternInterval") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int PatternInterval
		{
			get { return this.patternInterval; }
			set
			{
				if (value != this.patternInterval)
				{
					this.VerifyPropertySetting(PropertyIds.PatternInterval, value);
					this.patternInterval = value;
					this.NotifyPropChange(PropertyIds.PatternInterval);
				}
			}
		}

		/// <summary>
		/// Determines whether the PatternInterval property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializePatternInterval()
		{
			return this.patternInterval != defaultPatternInterval;
		}

		/// <summary>
		/// Resets the PatternInterval property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetPatternInterval()
		{
			this.PatternInterval = defaultPatternInterval;
		}

		#endregion PatternInterval

		#region PatternMonthOfYear

		/// <summary>
		/// Gets/sets the month of the year in which the appointment recurs.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_P_AppointmentRecurrence_PatternMonthOfYear") ]
		public int PatternMonthOfYear
		{
			get { return this.patternMonthOfYear; }
			set
			{
				if (value != this.patternMonthOfYear)
				{
					this.VerifyPropertySetting(PropertyIds.PatternMonthOfYear, value);
					this.patternMonthOfYear = value;
					this.NotifyPropChange(PropertyIds.PatternMonthOfYear);
				}
			}
		}

		/// <summary>
		/// Determines whether the PatternMonthOfYear property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializePatternMonthOfYear()
		{
			return this.patternMonthOfYear != defaultPatternMonthOfYear;
		}

		/// <summary>
		/// Resets the PatternMonthOfYear property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetPatternMonthOfYear()
		{
			this.PatternMonthOfYear = defaultPatternMonthOfYear;
		}

		#endregion PatternMonthOfYear

		#region PatternOccurrenceOfDayInMonth

		/// <summary>
		/// Gets/sets which occurrence of the day in the month the appointment recurs on.
		/// </summary>
		[ LocalizedDescription("LD_P_AppointmentRecurrence_PatternOccurrenceOfDayInMonth") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public RecurrencePatternOccurrenceOfDayInMonth PatternOccurrenceOfDayInMonth
		{
			get { return this.patternOccurrenceOfDayInMonth; }
			set
			{
				if (value != this.patternOccurrenceOfDayInMonth)
				{
					this.VerifyPropertySetting(PropertyIds.PatternOccurrenceOfDayInMonth, value);
					this.patternOccurrenceOfDayInMonth = value;
					this.NotifyPropChange(PropertyIds.PatternOccurrenceOfDayInMonth);
				}
			}
		}

		/// <summary>
		/// Determines whether the PatternOccurrenceOfDayInMonth property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializePatternOccurrenceOfDayInMonth()
		{
			return this.patternOccurrenceOfDayInMonth != defaultPatternOccurrenceOfDayInMonth;
		}

		/// <summary>
		/// Resets the PatternOccurrenceOfDayInMonth property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetPatternOccurrenceOfDayInMonth()
		{
			this.PatternOccurrenceOfDayInMonth = defaultPatternOccurrenceOfDayInMonth;
		}

		#endregion PatternOccurrenceOfDayInMonth

		#region PatternType

		/// <summary>
		/// Gets/sets whether the occurrence dates are explicit or calculated.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedDescription("LD_P_AppointmentRecurrence_PatternType") ]
		[ LocalizedCategory("LC_Behavior") ]
		public RecurrencePatternType PatternType
		{
			get { return this.patternType; }
			set
			{
				if (value != this.patternType)
				{
					this.VerifyPropertySetting(PropertyIds.PatternType, value);
					this.patternType = value;
					this.NotifyPropChange(PropertyIds.PatternType);
				}
			}
		}

		/// <summary>
		/// Determines whether the PatternType property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializePatternType()
		{
			return this.patternType != defaultPatternType;
		}

		/// <summary>
		/// Resets the PatternType property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetPatternType()
		{
			this.PatternType = defaultPatternType;
		}

		#endregion PatternType

		#region RangeEndDate

		/// <summary>
		/// Gets/sets the date on which the recurrence ends.
		/// </summary>
		[ LocalizedDescription("LD_P_AppointmentRecurrence_RangeEndDate") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public DateTime RangeEndDate
		{
			get
			{
				if (this.RangeLimit != RecurrenceRangeLimit.LimitByDate)
					this.VerifyRangeEndDate();

				return this.rangeEndDate;
			}
			set
			{
				// the end date can only be set when the range is limited by date
				if (this.RangeLimit != RecurrenceRangeLimit.LimitByDate)
					return;

				if (value != this.rangeEndDate)
				{
					DateTime date = value.Date;
					this.VerifyPropertySetting(PropertyIds.RangeEndDate, date);
					this.rangeEndDate = date;
					this.NotifyPropChange(PropertyIds.RangeEndDate);
				}
			}
		}

		/// <summary>
		/// Determines whether the RangeEndDate property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializeRangeEndDate()
		{
			return this.rangeEndDate != defaultRangeEndDate;
		}

		/// <summary>
		/// Resets the RangeEndDate property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetRangeEndDate()
		{
			this.RangeEndDate = defaultRangeEndDate;
		}

		#endregion RangeEndDate

		#region RangeLimit

		/// <summary>
		/// Gets/sets how the range of the recurrence is limited.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedDescription("LD_P_AppointmentRecurrence_RangeLimit") ]
		public RecurrenceRangeLimit RangeLimit
		{
			get { return this.rangeLimit; }
			set
			{
				if (value != this.rangeLimit)
				{
					this.VerifyPropertySetting(PropertyIds.RangeLimit, value);
					this.rangeLimit = value;
					this.NotifyPropChange(PropertyIds.RangeLimit);
				}
			}
		}

		/// <summary>
		/// Determines whether the RangeLimit property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializeRangeLimit()
		{
			return this.rangeLimit != defaultRangeLimit;
		}

		/// <summary>
		/// Resets the RangeLimit property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetRangeLimit()
		{
			this.RangeLimit = defaultRangeLimit;
		}

		#endregion RangeLimit

		#region RangeMaxOccurrences

		/// <summary>
		/// Gets/sets the maximum number of occurrences of the recurrence.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_P_AppointmentRecurrence_RangeMaxOccurrences") ]
		public int RangeMaxOccurrences
		{
			get { return this.rangeMaxOccurrences; }
			set
			{
				if (value != this.rangeMaxOccurrences)
				{
					this.VerifyPropertySetting(PropertyIds.RangeMaxOccurrences, value);
					this.rangeMaxOccurrences = value;
					this.NotifyPropChange(PropertyIds.RangeMaxOccurrences);
				}
			}
		}

		/// <summary>
		/// Determines whether the RangeMaxOccurrences property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializeRangeMaxOccurrences()
		{
			return this.rangeMaxOccurrences != defaultRangeMaxOccurrences;
		}

		/// <summary>
		/// Resets the RangeMaxOccurrences property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetRangeMaxOccurrences()
		{
			this.RangeMaxOccurrences = defaultRangeMaxOccurrences;
		}

		#endregion RangeMaxOccurrences

		#region RangeStartDate

		/// <summary>
		/// Gets/sets the date on which the recurrence starts.
		/// </summary>
		[ LocalizedDescription("LD_P_AppointmentRecurrence_RangeStartDate") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public DateTime RangeStartDate
		{
			get { return this.rangeStartDate; }
			set
			{
				if (value != this.rangeStartDate)
				{
					DateTime date = value.Date;
					this.VerifyPropertySetting(PropertyIds.RangeStartDate, date);
					this.rangeStartDate = date;
					this.VerifyRootAppointmentTimes();
					this.NotifyPropChange(PropertyIds.RangeStartDate);
				}
			}
		}

		/// <summary>
		/// Determines whether the RangeStartDate property requires serialization.
		/// </summary>
		/// <returns>True if the property differs from its default value.</returns>
		protected bool ShouldSerializeRangeStartDate()
		{
			return this.rangeStartDate != defaultRangeStartDate;
		}

		/// <summary>
		/// Resets the RangeStartDate property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetRangeStartDate()
		{
			this.RangeStartDate = defaultRangeStartDate;
		}

		#endregion RangeStartDate

		#region RootAppointment

		/// <summary>
		/// Gets the appointment this recurrence belongs to.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedDescription("LD_P_AppointmentRecurrence_RootAppointment") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Appointment RootAppointment
		{
			get { return this.rootAppointment; }
		}

		#endregion RootAppointment

		#region Variances

		/// <summary>
		/// Gets the collection of occurrences that vary from the recurrence pattern.
		/// </summary>
		public VariancesCollection Variances
		{
			get
			{
				if (this.variances == null)
					this.variances = new VariancesCollection(this);

				return this.variances;
			}
		}

		#endregion Variances

		#region Description

		/// <summary>
		/// Gets a readable description of the recurrence.
		/// </summary>
		[ LocalizedCategory("LC_Data") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedDescription("LD_P_AppointmentRecurrence_Description") ]
		public string Description
		{
			get
			{
				StringBuilder patternText = new StringBuilder(" ", 50);
				StringBuilder effectiveText = new StringBuilder(" ", 50);
				StringBuilder untilText = new StringBuilder(" ", 50);
				StringBuilder timeText = new StringBuilder(" ", 50);
				string monthName;

				switch (this.patternFrequency)
				{
					case RecurrencePatternFrequency.Daily:
						if (this.patternDaysOfWeek == RecurrencePatternDaysOfWeek.All)
						{
							patternText.Append("every");
							if (this.patternInterval == 1)
								patternText.Append(" day");
							else
							{
								patternText.Append(" ");
								patternText.Append(this.patternInterval.ToString());
								patternText.Append(" days");
							}
						}
						else if (this.patternDaysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays)
						{
							patternText.Append("every weekday");
						}
						break;

					case RecurrencePatternFrequency.Weekly:
						patternText.Append("every");
						if (this.patternInterval > 1)
						{
							patternText.Append(" ");
							patternText.Append(this.patternInterval.ToString());
							patternText.Append(" weeks on");
						}
						patternText.Append(" ");
						patternText.Append(AppointmentRecurrence.GetRecurrencePatternDaysOfWeekString(this.patternDaysOfWeek));
						break;

					case RecurrencePatternFrequency.Monthly:
						if (this.patternType == RecurrencePatternType.Explicit)
						{
							patternText.Append("day ");
							patternText.Append(this.patternDayOfMonth.ToString());
						}
						else
						{
							patternText.Append("the ");
							patternText.Append(this.patternOccurrenceOfDayInMonth.ToString().ToLower());
							patternText.Append(" ");
							patternText.Append(AppointmentRecurrence.GetRecurrencePatternDaysOfWeekString(this.patternDaysOfWeek));
						}

						patternText.Append(" of every");
						if (this.patternInterval == 1)
							patternText.Append(" month");
						else
						{
							patternText.Append(" ");
							patternText.Append(this.patternInterval.ToString());
							patternText.Append(" months");
						}
						break;

					case RecurrencePatternFrequency.Yearly:
						monthName = AppointmentRecurrence.MonthsOfYear[this.patternMonthOfYear - 1];
						if (this.patternType == RecurrencePatternType.Explicit)
						{
							patternText.Append("every ");
							patternText.Append(monthName);
							patternText.Append(" ");
							patternText.Append(this.patternDayOfMonth.ToString());
						}
						else
						{
							patternText.Append("the ");
							patternText.Append(this.patternOccurrenceOfDayInMonth.ToString().ToLower());
							patternText.Append(" ");
							patternText.Append(AppointmentRecurrence.GetRecurrencePatternDaysOfWeekString(this.patternDaysOfWeek));
							patternText.Append(" of ");
							patternText.Append(monthName);
						}
						break;
				}

				effectiveText.Append("effective ");
				effectiveText.Append(this.rangeStartDate.ToShortDateString());

				if (this.rangeLimit != RecurrenceRangeLimit.NoLimit)
				{
					this.VerifyRangeEndDate();
					untilText.Append("until ");
					untilText.Append(this.rangeEndDate.ToShortDateString());
				}
				else
					untilText.Remove(0, untilText.Length);

				// an all day occurrence has no times to describe
				bool isAllDay = this.occurrenceDuration.TotalDays == 1d && this.occurrenceStartTime.Hour == 0 && this.occurrenceStartTime.Minute == 0;

				if (!isAllDay)
				{
					timeText.Append("from ");
					timeText.Append(this.occurrenceStartTime.ToShortTimeString());

					if (this.occurrenceDuration.TotalDays >= 1d)
					{
						timeText.Append(" for ");
						timeText.Append(AppointmentRecurrence.FormatTimeSpan(this.occurrenceDuration, false));
					}
					else
					{
						timeText.Append(" to ");
						timeText.Append(this.occurrenceStartTime.Add(this.occurrenceDuration).ToShortTimeString());
					}
				}
				else
					timeText.Remove(0, timeText.Length);

				StringBuilder description = new StringBuilder("Occurs", 200);

				if (patternText.Length > 0)
					description.Append(patternText.ToString());

				if (effectiveText.Length > 0)
					description.Append(effectiveText.ToString());

				if (untilText.Length > 0)
					description.Append(untilText.ToString());

				if (timeText.Length > 0)
					description.Append(timeText.ToString());

				description.Append(".");

				return description.ToString();
			}
		}

		#endregion Description

		#endregion Public Properties

		#region Base Class Overrides

		#region OnDispose

		/// <summary>
		/// Clears the variances when the recurrence is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.Variances.Count > 0)
				this.Variances.Clear();

			base.OnDispose();
		}

		#endregion OnDispose

		#endregion Base Class Overrides

		#region Public Methods

		#region Reset

		/// <summary>
		/// Resets all values to their defaults.
		/// </summary>
		public void Reset()
		{
			this.ResetOccurrenceDuration();
			this.ResetOccurrenceStartTime();
			this.ResetPatternDayOfMonth();
			this.ResetPatternDaysOfWeek();
			this.ResetPatternFrequency();
			this.ResetPatternInterval();
			this.ResetPatternMonthOfYear();
			this.ResetPatternOccurrenceOfDayInMonth();
			this.ResetPatternType();
			this.ResetRangeEndDate();
			this.ResetRangeLimit();
			this.ResetRangeMaxOccurrences();
			this.ResetRangeStartDate();
			this.ResetTag();
		}
		
		#endregion Reset

		#region ShouldSerialize
		
		/// <summary>
		/// Used by the prop grid designer to determine whether a property value requires serialization.
		/// </summary>
		/// <returns>True if the object requires serializing.</returns>
		public bool ShouldSerialize()
		{
			if ( this.ShouldSerializeOccurrenceDuration() ||
				this.ShouldSerializeOccurrenceStartTime() ||
				this.ShouldSerializePatternDayOfMonth() ||
				this.ShouldSerializePatternDaysOfWeek() ||
				this.ShouldSerializePatternFrequency() ||
				this.ShouldSerializePatternInterval() ||
				this.ShouldSerializePatternMonthOfYear() ||
				this.ShouldSerializePatternOccurrenceOfDayInMonth() ||
				this.ShouldSerializePatternType() || 
                this.ShouldSerializeRangeEndDate() ||
				this.ShouldSerializeRangeLimit() ||
				this.ShouldSerializeRangeMaxOccurrences() ||
				this.ShouldSerializeRangeStartDate() ||
				this.ShouldSerializeTag() )
			{
				return true;
			}

			return false;
		}
		
		#endregion ShouldSerialize

		#endregion Public Methods

		#region Internal Methods/Properties

		#region VariancesVersion

		/// <summary>
		/// Gets the version number for the Variances collection. 
		/// </summary>
		internal int VariancesVersion
		{
			get { return this.variancesVersion; }
		}

		#endregion VariancesVersion

		#region CalendarInfo

		/// <summary>
		/// Gets the UltraCalendarInfo instance the recurrence's parent appointment is associated with
		/// </summary>
		internal UltraCalendarInfo CalendarInfo
		{
			get { return this.RootAppointment.CalendarInfo; }
		}

		#endregion CalendarInfo	
    
		#region EndOfRecurrence

		/// <summary>
		/// Gets the end date of a recurring appointment
		/// </summary>
		internal DateTime EndOfRecurrence
		{
			get
			{
				if (this.rangeLimit == RecurrenceRangeLimit.NoLimit)
					return DateTime.MaxValue;

				DateTime endOfRecurrence;
				DateTime maxEndTime = DateTime.MaxValue;

				// If the expansion of the OccurrenceDuration will cause an overflow return 
				// DateTime.MaxValue
				if (maxEndTime.Subtract(this.occurrenceDuration) < this.rangeEndDate)
					return DateTime.MaxValue;

				endOfRecurrence = new DateTime(this.rangeEndDate.Year, this.rangeEndDate.Month, this.rangeEndDate.Day,
					this.occurrenceStartTime.Hour, this.occurrenceStartTime.Minute, 0);

				endOfRecurrence = endOfRecurrence.Add(this.occurrenceDuration);

				return endOfRecurrence;
			}
		}
		#endregion RootAppointmentEndTime
	
		#region MaxPatternInterval

		/// <summary>
		/// Gets the maximum value of the PatternInterval supported by the 
		/// recurrence engine.
		/// </summary>
		internal int MaxPatternInterval
		{
			get
			{ 
				if (this.PatternFrequency == RecurrencePatternFrequency.Daily)
					return 999;

				return 99;
			}
		}

		#endregion MaxPatternInterval	
    
		#region InitializeFromAppointment

		/// <summary>
		/// Initializes the recurrence from an appointment
		/// </summary>
		/// <param name="appointment">The parent appointment of this recurrence</param>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ Browsable(false) ]
		public void InitializeFromAppointment(Appointment appointment)
		{
			if (this.rootAppointment == appointment)
				return;

			if (this.rootAppointment != null)
				throw new Exception(SR.GetString("LE_AppointmentRecurrence_CannotAssignToMultipleAppointments"));

			this.rootAppointment = appointment;

			VerifyRootAppointmentTimes();
			InitializePropertyValuesFromRootAppointment();
		}

		#endregion InitializeFromAppointment

		#region VerifyPropertySetting

		/// <summary>
		/// Verifies that new property settings are allowable
		/// </summary>
		/// <param name="propId">The property being set</param>
		/// <param name="propVal">The new value of the property</param>
		private void VerifyPropertySetting(PropertyIds propId, object propVal)
		{
			// We need to ignore property changes that are hit while we are calculating
			// the values of the properties, otherwise it will cause infinite recursion.
			if (this.isInVerifyPropertySetting)
				return;

			try
			{
				this.isInVerifyPropertySetting = true;

				switch (propId)
				{
					case PropertyIds.OccurrenceDuration:
					{
						TimeSpan maxAppointmentDuration = TimeSpan.Zero;

						// if the setting is OK make the assignment and return
						if (this.IsOccurrenceDurationValid((TimeSpan)propVal, out maxAppointmentDuration))
							break;

						throw new ArgumentOutOfRangeException(SR.GetString("LE_AppointmentRecurrence_OccurrenceDuration_OutOfRange"));
					}

					case PropertyIds.PatternDayOfMonth:
					{
						int val = (int)propVal;
						if (val >= 1 && val <= AppointmentRecurrence.maxPatternDayOfMonth)
							break;

						throw new ArgumentOutOfRangeException(SR.GetString("LE_AppointmentRecurrence_PatternDayOfMonth_OutOfRange", AppointmentRecurrence.maxPatternDayOfMonth));
					}

					case PropertyIds.PatternDaysOfWeek:
					{
						if ((int)propVal < 0 || (int)propVal > 0x7F)
							throw new ArgumentOutOfRangeException();

						RecurrencePatternDaysOfWeek val = (RecurrencePatternDaysOfWeek)propVal;

						if (this.PatternFrequency == RecurrencePatternFrequency.Daily)
						{
							if (val != RecurrencePatternDaysOfWeek.All && val != RecurrencePatternDaysOfWeek.AllWeekdays)
								throw new Exception(SR.GetString("LE_AppointmentRecurrence_InvalidPatternDaysOfWeekValue_Daily"));
						}
						else if (this.PatternFrequency == RecurrencePatternFrequency.Weekly)
						{
							if (val == RecurrencePatternDaysOfWeek.None)
								throw new Exception(SR.GetString("LE_AppointmentRecurrence_InvalidPatternDaysOfWeekValue_Weekly"));

							TimeSpan shortestDuration = AppointmentRecurrence.GetShortestDurationFromDaysOfWeek(val);

							if (shortestDuration.TotalMinutes < this.occurrenceDuration.TotalMinutes)
								throw new Exception(SR.GetString("LE_AppointmentRecurrence_PatternDaysOfWeek_DurationCannotExceedFrequency"));
						}
						else
						{
							if (val != RecurrencePatternDaysOfWeek.All &&
								val != RecurrencePatternDaysOfWeek.AllWeekdays &&
								val != RecurrencePatternDaysOfWeek.AllWeekendDays &&
								val != RecurrencePatternDaysOfWeek.Sunday &&
								val != RecurrencePatternDaysOfWeek.Monday &&
								val != RecurrencePatternDaysOfWeek.Tuesday &&
								val != RecurrencePatternDaysOfWeek.Wednesday &&
								val != RecurrencePatternDaysOfWeek.Thursday &&
								val != RecurrencePatternDaysOfWeek.Friday &&
								val != RecurrencePatternDaysOfWeek.Saturday)
								throw new Exception(SR.GetString("LE_AppointmentRecurrence_InvalidPatternDaysOfWeekValue_MonthlyYearly"));
						}

						break;
					}

					case PropertyIds.PatternFrequency:
					{
						RecurrencePatternFrequency val = (RecurrencePatternFrequency)propVal;
                        
						if (!Enum.IsDefined(typeof(RecurrencePatternFrequency), propVal))
							throw new ArgumentOutOfRangeException();

						if (val == RecurrencePatternFrequency.Daily && 
							this.PatternDaysOfWeek != RecurrencePatternDaysOfWeek.AllWeekdays)
						{
							this.PatternDaysOfWeek = RecurrencePatternDaysOfWeek.All;
						}
						else if (val == RecurrencePatternFrequency.Weekly &&
							this.patternDaysOfWeek == RecurrencePatternDaysOfWeek.None)
						{
							if (this.RootAppointment != null)
								this.PatternDaysOfWeek = AppointmentRecurrence.GetRecurrencePatternDaysOfWeekFromDayOfWeek(this.RangeStartDate.DayOfWeek);
							else
								this.PatternDaysOfWeek = AppointmentRecurrence.GetRecurrencePatternDaysOfWeekFromDayOfWeek(DateTime.Today.DayOfWeek);
						}

						break;
					}

					case PropertyIds.PatternInterval:
					{
						int val = (int)propVal;
						if (val >= 1 && val <= this.MaxPatternInterval)
							break;

						throw new ArgumentOutOfRangeException(SR.GetString("LE_AppointmentRecurrence_PatternInterval_OutOfRange", this.MaxPatternInterval));	
					}

					case PropertyIds.PatternMonthOfYear:
					{
						int val = (int)propVal;
						if (val >= 1 && val <= AppointmentRecurrence.maxPatternMonthOfYear)
							break;

						throw new ArgumentOutOfRangeException(SR.GetString("LE_AppointmentRecurrence_PatternMonthOfYear_OutOfRange", AppointmentRecurrence.maxPatternMonthOfYear));
					}

					case PropertyIds.PatternOccurrenceOfDayInMonth:
					{
						if (Enum.IsDefined(typeof(RecurrencePatternOccurrenceOfDayInMonth), propVal))
							break;

						throw new ArgumentOutOfRangeException();
					}

					case PropertyIds.RangeEndDate:
					{
						DateTime val = (DateTime)propVal;

						if (this.IsDateInMinMaxRange(val))
							break;

						throw new Exception(SR.GetString("LE_AppointmentRecurrence_InvalidRangeDate", "RangeEndDate"));
					}

					case PropertyIds.RangeLimit:
					{
						if (Enum.IsDefined(typeof(RecurrenceRangeLimit), propVal))
							break;

						throw new ArgumentOutOfRangeException();
					}

					case PropertyIds.RangeMaxOccurrences:
					{
						int val = (int)propVal;
						if (val >= 1 && val <= AppointmentRecurrence.maxMaxOccurrences)
							break;

						throw new ArgumentOutOfRangeException(SR.GetString("LE_AppointmentRecurrence_RangeMaxOccurrences_OutOfRange", AppointmentRecurrence.maxMaxOccurrences));
					}

					case PropertyIds.RangeStartDate:
					{
						DateTime val = (DateTime)propVal;

						if (this.IsDateInMinMaxRange(val))
							break;

						throw new Exception(SR.GetString("LE_AppointmentRecurrence_InvalidRangeDate", "RangeStartDate"));
					}

					case PropertyIds.PatternType:
					{
						if (Enum.IsDefined(typeof(RecurrencePatternType), propVal))
							break;

						throw new ArgumentOutOfRangeException();
					}
				}
			}
			finally
			{
				this.isInVerifyPropertySetting = false;
			}
		}

		#endregion VerifyPropertySetting

		#region InitializePropertyValuesFromRootAppointment

		/// <summary>
		/// Initializes the recurrence's property values from its parent appointment
		/// </summary>
		private void InitializePropertyValuesFromRootAppointment()
		{
			// initialize all relevant property values by firing a property change notification for rangeStartDate
			InitializePropertyValuesFromRootAppointment(PropertyIds.RangeStartDate, true, false);
		}

		#endregion InitializePropertyValuesFromRootAppointment

		#region DoesDateRangeHaveActivity

		/// <summary>
		/// Determines if a recurrence has any activity (instances) in a specified date range
		/// </summary>
		/// <param name="rangeStartDate">The start date of the range</param>
		/// <param name="rangeEndDate">The end date of the range</param>
		/// <returns>True if the recurrence has activity in the date range</returns>
		internal bool DoesDateRangeHaveActivity(DateTime rangeStartDate, DateTime rangeEndDate)
		{
			return this.DoesDateRangeHaveActivity(rangeStartDate, rangeEndDate, true);
		}

		/// <summary>
		/// Determines if a recurrence has any activity (instances) in a specified date range
		/// </summary>
		/// <param name="rangeStartDate">The start date of the range</param>
		/// <param name="rangeEndDate">The end date of the range</param>
		/// <param name="includeHidden">true if hidden appointments should count</param>
		/// <returns>True if the recurrence has activity in the date range</returns>
		internal bool DoesDateRangeHaveActivity(DateTime rangeStartDate, DateTime rangeEndDate, bool includeHidden)
		{
			// We need to make sure that we have calculated the recurrence range 
			// otherwise we can get us into an infinite loop when doing a query as
			// we loop until we get back enough items to satify the startIndex and 
			// count parameters
			//
			this.VerifyRangeEndDate();

			bool hasActivity = false;

			// if we are fetching hidden appointments and the root appointment is not visible bail
			if (!includeHidden && !this.RootAppointment.Visible)
				hasActivity = false;
			else
				hasActivity = this.AddAppointmentsForDateRange(null, rangeStartDate, rangeEndDate, RecurrenceEngineTaskType.QueryHasActivity);

			// if we have calculated activity in the range return true
			if (hasActivity)
				return true;

			// if we didn't have any calculated activity and no variances return false
			if (this.Variances.Count == 0)
				return false;

			// enumerate the variances and if any of the intersect the range return true
			for (int i = 0; i < this.Variances.Count; i++)
			{
				Appointment variance = this.Variances[i];

				DateTime varianceStartDate = variance.StartDateTime;
				DateTime varianceEndDate = variance.EndDateTime;

				// if the variance range intersects our range return true
				if (UltraCalendarInfo.DoDateRangesIntersect(varianceStartDate, varianceEndDate, rangeStartDate, rangeEndDate))
				{
					if (variance.Visible || includeHidden)
						return true;
				}
			}

			return false;
		}
		#endregion DoesDateRangeHaveActivity

		#region AddAppointmentsForDateRange (PopulateList)
		internal bool AddAppointmentsForDateRange(System.Collections.ArrayList list, DateTime rangeStartDate, DateTime rangeEndDate)
		{
			this.VerifyRangeEndDate();
			return this.AddAppointmentsForDateRange(list, rangeStartDate, rangeEndDate, RecurrenceEngineTaskType.PopulateList);
		}

		#endregion // AddAppointmentsForDateRange (PopulateList)	
    
		#region AddAppointmentsForDateRange

		private bool AddAppointmentsForDateRange(ArrayList list, DateTime rangeStartDate, DateTime rangeEndDate, RecurrenceEngineTaskType task)
		{
			// We shouldn't let the list be null if we're asking the engine
			// to populate it.
			if (task == RecurrenceEngineTaskType.PopulateList && list == null)
				return false;

			rangeStartDate = UltraCalendarInfo.RemoveSeconds(rangeStartDate);
			rangeEndDate = UltraCalendarInfo.RemoveSeconds(rangeEndDate);
			
			if (RootAppointment == null)
				return false;

			// make sure ranges are ordered chronologically
			if (rangeStartDate > rangeEndDate)
			{
				DateTime temp = rangeStartDate;
				rangeStartDate = rangeEndDate;
				rangeEndDate = temp;
			}

			if (CalendarInfo != null)
			{
				if (rangeEndDate < CalendarInfo.MinDate || rangeStartDate > CalendarInfo.MaxDate)
					return false;
			}

			DateTime endOfRecurrence;

			switch (task)
			{
				// The calculation of EndOfRecurrence can cause infinite recursion
				// if we are in one of the calculations of these tasks, so skip it in that case.
				case RecurrenceEngineTaskType.CalculateRangeEndDate:
				case RecurrenceEngineTaskType.GetNextOccurrence:
					endOfRecurrence = DateTime.MaxValue;
					break;
				default:
					// Otherwise, calculate the end of recurrence.
					endOfRecurrence = this.EndOfRecurrence;
					break;
			}

			if (rangeEndDate < this.RangeStartDate || rangeStartDate > endOfRecurrence)
				return false;

			int occurrenceCount = 0;
			DateTime curOccurrenceDateTime = GetExactOccurrenceStartDateTime(RangeStartDate.Date);
			bool occurrencesAdded = false;

			switch (this.PatternFrequency)
			{
				case RecurrencePatternFrequency.Daily:

					int multiplier = this.PatternDaysOfWeek == RecurrencePatternDaysOfWeek.All ? this.PatternInterval : 1;
					TimeSpan recurrenceTimeSpan = new TimeSpan(multiplier, 0, 0, 0);

					// loop until we've finished calculating the activity in the date range
					while (curOccurrenceDateTime <= rangeEndDate)
					{
						// Skip weekends if DaysOfWeek is set to RecurrencePatternDaysOfWeek.AllWeekdays
						if (this.PatternDaysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays)
						{
							if (curOccurrenceDateTime.DayOfWeek == System.DayOfWeek.Saturday ||
								curOccurrenceDateTime.DayOfWeek == System.DayOfWeek.Sunday)
							{
								curOccurrenceDateTime = curOccurrenceDateTime.Add(recurrenceTimeSpan);
								continue;
							}
						}

						bool occurrenceInDateRange = this.IsOccurrenceInRange(curOccurrenceDateTime, rangeStartDate, rangeEndDate);

						occurrenceCount++;

						if (occurrenceCount == this.RangeMaxOccurrences && task == RecurrenceEngineTaskType.CalculateRangeEndDate)
						{
							this.rangeEndDate = curOccurrenceDateTime;
							return occurrenceInDateRange;
						}

						// break out of the loop if we are finished
						if (this.RangeLimit == RecurrenceRangeLimit.LimitByNumberOfOccurrences && occurrenceCount > this.RangeMaxOccurrences || 
							this.RangeLimit == RecurrenceRangeLimit.LimitByDate && curOccurrenceDateTime > endOfRecurrence ||
							!this.IsDateInMinMaxRange(curOccurrenceDateTime))
							break;

						// if the occurrence is in range, add it
						if (occurrenceInDateRange)
						{
							bool hasVariance = HasVariance(curOccurrenceDateTime);
							bool isRemoved = hasVariance && this.Variances[curOccurrenceDateTime].IsRemoved;

							occurrencesAdded = !isRemoved;

							if (!hasVariance && list != null)
							{
								Appointment occurrence = GetAppointmentForOccurrence(curOccurrenceDateTime);
								list.Add(occurrence);
							}

							if (task == RecurrenceEngineTaskType.GetNextOccurrence) 
							{
								if (occurrencesAdded)
									return true;
							}

							if (task == RecurrenceEngineTaskType.QueryHasActivity)
							{
								// if this occurrence was added bail
								if (occurrencesAdded)
									return true;
							}
						}
						// increment the occurrence date
						curOccurrenceDateTime = curOccurrenceDateTime.Add(recurrenceTimeSpan);
					}

					break;

				case RecurrencePatternFrequency.Weekly:

					// increment date by the pattern interval's worth of weeks 
					recurrenceTimeSpan = new TimeSpan(this.PatternInterval * 7, 0, 0, 0);

					// start back up at beginning of week 
					while (curOccurrenceDateTime.DayOfWeek != System.DayOfWeek.Sunday) 
						curOccurrenceDateTime = curOccurrenceDateTime.AddDays(-1); 

					// loop until we've finished calculating the activity in the date range
					while (curOccurrenceDateTime <= rangeEndDate)
					{
						int incrementFactor = 0;	// the number of days past the start of the week
						bool foundIt = false;

						// loop through the days of the week to see if they match any of our occurrence frequency's days
						for (int factor = 1; factor <= 0x40; factor *= 2)
						{
							DateTime dateTimeToUse = incrementFactor == 0 ? curOccurrenceDateTime : curOccurrenceDateTime.AddDays(incrementFactor);

							// once we are past the end of the range we are done
							if (dateTimeToUse > rangeEndDate)
							{
								foundIt = true;
								break;
							}

							incrementFactor++;

							bool occurrenceInDateRange = this.IsOccurrenceInRange(dateTimeToUse, rangeStartDate, rangeEndDate);

							// only count pattern days on or after the recurrence start
							if (((int)this.PatternDaysOfWeek & factor) == factor)
							{
								if (dateTimeToUse.Date >= this.RangeStartDate.Date)
									occurrenceCount++;
							}

							if (occurrenceCount == this.RangeMaxOccurrences && task == RecurrenceEngineTaskType.CalculateRangeEndDate)
							{
								this.rangeEndDate = dateTimeToUse;
								return occurrenceInDateRange;
							}

							// break out of both loops if we are finished
							if (this.rangeLimit == RecurrenceRangeLimit.LimitByNumberOfOccurrences && occurrenceCount > this.rangeMaxOccurrences)
							{
								foundIt = true;
								break;
							}

							if (this.rangeLimit == RecurrenceRangeLimit.LimitByDate && dateTimeToUse.Date > endOfRecurrence)
							{
								foundIt = true;
								break;
							}

							if (!this.IsDateInMinMaxRange(dateTimeToUse))
							{
								foundIt = true;
								break;
							}

							if (((int)this.PatternDaysOfWeek & factor) == factor)
							{
								if (occurrenceInDateRange)
								{
									bool hasVariance = HasVariance(dateTimeToUse);
									bool isRemoved = hasVariance && this.Variances[dateTimeToUse].IsRemoved;

									occurrencesAdded = !isRemoved;

									if (!hasVariance && list != null)
									{
										Appointment occurrence = GetAppointmentForOccurrence(dateTimeToUse);
										list.Add(occurrence);
									}

									if (task == RecurrenceEngineTaskType.GetNextOccurrence) 
									{
										if (occurrencesAdded)
											return true;
									}
								
									if (task == RecurrenceEngineTaskType.QueryHasActivity)
									{
										// if this occurrence was added bail
										if (occurrencesAdded)
											return true;
									}
								}
							}
						}

						if (foundIt)
							break;

						curOccurrenceDateTime = curOccurrenceDateTime.Add(recurrenceTimeSpan);
					}

					break;

				case RecurrencePatternFrequency.Monthly:
				case RecurrencePatternFrequency.Yearly:
					bool isYearly = this.PatternFrequency == RecurrencePatternFrequency.Yearly;
					curOccurrenceDateTime = new DateTime(curOccurrenceDateTime.Year, isYearly ? 1 : curOccurrenceDateTime.Month, 1, curOccurrenceDateTime.Hour, curOccurrenceDateTime.Minute, 0);

					// We should have an array of the months of the date range
					// that will be used to compare to see which months are used
					// based on the pattern's month interval.
					// We can then use the months in that array to compare to
					// the current occurrence date to see if it falls
					// within those months.
					//
					int[] rangeMonths = new int[12];
					
					// initialize all months in the range to 0 - not valid
					int index;
					for (index = 0; index < 12; index++)
						rangeMonths[index] = 0;

					rangeMonths[0] = this.RangeStartDate.Month;

					// now loop through the range and mark all appropriate months
					for (index = 1; index < 12; index++)
					{
						rangeMonths[index] = this.RangeStartDate.Month + (this.PatternInterval * index);
						if (rangeMonths[index] > 12)
						{
							// below is the code to convert back to standard		
							if (rangeMonths[index] % 12 == 0)
							{
								rangeMonths[index] = 12;
								continue;
							}
							int quotient = rangeMonths[index] / 12;
							rangeMonths[index] = rangeMonths[index] - (12 * quotient);
						}
					}

					while (curOccurrenceDateTime <= rangeEndDate)
					{
						// Check the month of the current occurrence date to see if it is a valid one based on the interval
						bool validMonth = false;
						if (isYearly)
							validMonth = this.PatternMonthOfYear == curOccurrenceDateTime.Month;
						else
						{
							for (index = 0; index < 12; index++)
							{
								if (curOccurrenceDateTime.Month == rangeMonths[index])
								{
									validMonth = true;
									break;
								}
							}
						}

						// if its not a valid month then add the increment and iterate
						if (!validMonth)
						{
							curOccurrenceDateTime = isYearly ? curOccurrenceDateTime.AddMonths(1) : curOccurrenceDateTime.AddMonths(this.PatternInterval);
							continue;
						}

						DateTime dateTimeToUse = curOccurrenceDateTime;

						// -------------------------------------------------------
						// Determine the date to use in this iteration
						// -------------------------------------------------------

						int day = this.PatternDayOfMonth;

						// convert recurrence pattern day to Calendar's number of days in month if greater
						day = Math.Min(day, GetTotalNumberOfDaysInMonth(curOccurrenceDateTime)); 

						// generate new date/apply proper month of year to recurrence time-period
						if (isYearly)
							dateTimeToUse = new DateTime(curOccurrenceDateTime.Year, this.PatternMonthOfYear, day, curOccurrenceDateTime.Hour, curOccurrenceDateTime.Minute, 0);
						else
							dateTimeToUse = new DateTime(curOccurrenceDateTime.Year, curOccurrenceDateTime.Month, day, curOccurrenceDateTime.Hour, curOccurrenceDateTime.Minute, 0);

						// adjust for when user wants to use the calculated occurrence method
						if (PatternType == RecurrencePatternType.Calculated)
						{
							dateTimeToUse = GetDateByDayOfWeekAndOccurrenceOfDayInMonth(curOccurrenceDateTime, this.PatternDaysOfWeek, this.PatternOccurrenceOfDayInMonth);
						}

						bool occurrenceInDateRange = this.IsOccurrenceInRange(dateTimeToUse, rangeStartDate, rangeEndDate);

						if (dateTimeToUse.Date >= this.RangeStartDate.Date)
							occurrenceCount++;

						if (occurrenceCount == this.RangeMaxOccurrences && task == RecurrenceEngineTaskType.CalculateRangeEndDate)
						{
							this.rangeEndDate = dateTimeToUse;
							return occurrenceInDateRange;
						}

						// break out of the loop if we are finished
						if (this.RangeLimit == RecurrenceRangeLimit.LimitByNumberOfOccurrences && occurrenceCount > this.rangeMaxOccurrences ||
							this.RangeLimit == RecurrenceRangeLimit.LimitByDate && dateTimeToUse > endOfRecurrence ||
							!this.IsDateInMinMaxRange(dateTimeToUse))
							break;

						if (occurrenceInDateRange)
						{
							bool hasVariance = HasVariance(dateTimeToUse);
							bool isRemoved = hasVariance && this.Variances[dateTimeToUse].IsRemoved;

							occurrencesAdded = !isRemoved;

							if (!hasVariance && list != null)
							{
								Appointment occurrence = GetAppointmentForOccurrence(dateTimeToUse);
								list.Add(occurrence);
							}

							if (task == RecurrenceEngineTaskType.GetNextOccurrence) 
							{
								if (occurrencesAdded)
									return true;
							}

							if (task == RecurrenceEngineTaskType.QueryHasActivity)
							{
								// if this occurrence was added bail
								if (occurrencesAdded)
									return true;
							}
						}

						// ------------------------------------
						// Increment to start date for next pass ...
						// ------------------------------------
						curOccurrenceDateTime = isYearly ? curOccurrenceDateTime.AddMonths(1) : curOccurrenceDateTime.AddMonths(this.PatternInterval);
					}
					
					break;
			}

			return occurrencesAdded;
		}
		#endregion // AddAppointmentsForDateRange
    
		#region HasVariance
		/// <summary>
		/// Determines if a recurring appointment has a variance for a specified date
		/// </summary>
		/// <param name="date">The date of the occurrence to search for</param>
		/// <returns>True if the recurring appointment has variance</returns>
		private bool HasVariance(DateTime date)
		{
			return (this.Variances[date] != null);
		}
		#endregion HasVariance

		#region IsDateInMinMaxRange

		/// <summary>
		/// Determines whether the date passed in is within the min/max range supported
		/// by the calendar info associated with this recurrence 
		/// </summary>
		/// <param name="date">The date to check</param>
		/// <returns>True if the date is within the supported range</returns>
		private bool IsDateInMinMaxRange(DateTime date)
		{
			if (RootAppointment == null)
				return true;

			if (this.CalendarInfo != null)
			{
				if (date < CalendarInfo.MinDate || date > CalendarInfo.MaxDate)
					return false;
			}

			return true;
		}
		#endregion //IsDateInMinMaxRange

		#region GetAppointmentForOccurrence

		/// <summary>
		/// Returns a recurring appointment object given a specified occurrence date
		/// </summary>
		/// <param name="date">The date of the occurrence to search for</param>
		/// <returns>The appointment that occurs on the specified date</returns>
		private Appointment GetAppointmentForOccurrence(DateTime date)
		{
			if (RootAppointment == null)
				return null;

			Appointment appointment = null;

			if (this.Variances.Count > 0)
				appointment = this.Variances[date];

			// if no variance, clone the reference appt to create occurrence
			if (appointment == null)
			{
				appointment = RootAppointment.Clone(false, false);

				DateTime newStartDate = new DateTime(date.Year, date.Month, date.Day, this.OccurrenceStartTime.Hour, this.OccurrenceStartTime.Minute, 0, 0);
				TimeSpan duration = this.OccurrenceDuration;

				if (this.rootAppointment.AllDayEvent && this.occurrenceStartTime.Hour == 0 && this.occurrenceStartTime.Minute == 0)
					duration = duration.Subtract(new TimeSpan(0,1,0));
				DateTime newEndDate = newStartDate.Add(duration);

				appointment.SetDateProperties(newStartDate, newEndDate, true);

				// store origin info - needed to fix up our list after a change
				appointment.VariancesVersion = this.VariancesVersion;

				appointment.SetRecurringAppointmentRoot(this.RootAppointment);
			}
			
			return appointment;
		}

		#endregion GetAppointmentForOccurrence

		#region BumpVariancesVersion
		/// <summary>
		/// Increments the variances version count
		/// </summary>
		internal void BumpVariancesVersion()
		{
			this.variancesVersion++;
		}
		#endregion BumpVariancesVersion

		#region Clone

		/// <summary>
		/// Clones a recurrence
		/// </summary>
		/// <returns>A cloned recurrence</returns>
		internal AppointmentRecurrence Clone()
		{
			AppointmentRecurrence newRecurrence = new AppointmentRecurrence();
			newRecurrence.InitializeFrom(this, true);
			return newRecurrence;
		}
		#endregion Clone

		#region InitializeFrom

		/// <summary>
		/// Initializes a new recurrence from an existing one
		/// </summary>
		/// <param name="source">The recurrence to copy the settings from</param>
		/// <param name="includeRootAppointment">True to also take over the root appointment</param>
		[ Browsable(false) ]
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void InitializeFrom(AppointmentRecurrence source, bool includeRootAppointment)
		{
			this.occurrenceStartTime = source.OccurrenceStartTime;
			this.occurrenceDuration= source.OccurrenceDuration;
			this.patternDayOfMonth = source.PatternDayOfMonth;
			this.patternDaysOfWeek = source.PatternDaysOfWeek;
			this.patternFrequency = source.PatternFrequency;
			this.patternInterval = source.PatternInterval;
			this.patternMonthOfYear = source.PatternMonthOfYear;
			this.patternOccurrenceOfDayInMonth = source.PatternOccurrenceOfDayInMonth;
			this.patternType = source.PatternType;
			this.rangeEndDate = source.RangeEndDate;
			this.rangeLimit = source.RangeLimit;
			this.rangeMaxOccurrences = source.RangeMaxOccurrences;
			this.rangeStartDate = source.RangeStartDate;

			if (includeRootAppointment)
				this.rootAppointment = source.RootAppointment;

			this.id = source.Id;
		
			VerifyRootAppointmentTimes();
			
			// set the cloned flag
			isClone = true;
		}

		#endregion InitializeFrom

		#region IsSameAs

		/// <summary>
		/// Determines whether the specified recurrence is equivalent to this one
		/// </summary>
		/// <param name="recurrence">The recurrence to compare with</param>
		/// <returns>True if all settings are equal</returns>
		internal bool IsSameAs(AppointmentRecurrence recurrence)
		{
			if (recurrence == null)
				return false;

			return (this.OccurrenceStartTime == recurrence.OccurrenceStartTime) &&
					(this.OccurrenceDuration == recurrence.OccurrenceDuration) &&
					(this.PatternDayOfMonth == recurrence.PatternDayOfMonth) &&
					(this.PatternDaysOfWeek == recurrence.PatternDaysOfWeek) &&
					(this.PatternFrequency == recurrence.PatternFrequency) &&
					(this.PatternInterval == recurrence.PatternInterval) &&
					(this.PatternMonthOfYear == recurrence.PatternMonthOfYear) &&
					(this.PatternOccurrenceOfDayInMonth == recurrence.PatternOccurrenceOfDayInMonth) &&
					(this.PatternType == recurrence.PatternType) &&
					(this.RangeEndDate == recurrence.RangeEndDate) &&
					(this.RangeLimit == recurrence.RangeLimit) &&
					(this.RangeMaxOccurrences == recurrence.RangeMaxOccurrences) &&
					(this.RangeStartDate == recurrence.RangeStartDate);
		}

		#endregion IsSameAs

		#region IsOccurrenceInRange

		/// <summary>
		/// Determines whether an occurrence occurs within a specified range
		/// </summary>
		/// <remarks>Note: the appointment's recurrence pattern occurrence time is used in determining
		/// the occurrence times</remarks>
		/// <param name="occurrenceDate">The occurrence data to test for</param>
		/// <param name="rangeStart">The start of the range to test for</param>
		/// <param name="rangeEnd">The end of the range to test for</param>
        /// <returns>True if the occurrence intersects the range</returns>
		private bool IsOccurrenceInRange(DateTime occurrenceDate, DateTime rangeStart, DateTime rangeEnd)
		{
			// The occurrence date is before our range start so its not in 
			// range
			//
			if (occurrenceDate.Date < rangeStartDate.Date)
				return false;

			DateTime occurrenceStart = GetExactOccurrenceStartDateTime(occurrenceDate);
			DateTime occurrenceEnd = occurrenceStart.Add(this.occurrenceDuration);

			// all day occurrences have to be adjusted by one min.
            if (this.rootAppointment != null && this.rootAppointment.AllDayEvent && 
				occurrenceStart.Hour == 0 && occurrenceStart.Minute == 0 && 
				this.occurrenceDuration.TotalDays >= 1d)
                occurrenceEnd = occurrenceEnd.Subtract(new TimeSpan(0, 1, 0));

            return UltraCalendarInfo.DoDateRangesIntersect(occurrenceStart, occurrenceEnd, rangeStart, rangeEnd);

		}

		#endregion IsOccurrenceInRange

		#region GetExactOccurrenceStartDateTime

		/// <summary>
		/// Gets the start of the occurrence on the specified date
		/// </summary>
		/// <param name="occurrenceDate">The date of the occurrence</param>
		/// <returns>The date combined with the occurrence start time</returns>
		private DateTime GetExactOccurrenceStartDateTime(DateTime occurrenceDate) 
		{
			return new DateTime(occurrenceDate.Year, occurrenceDate.Month, occurrenceDate.Day, this.occurrenceStartTime.Hour, this.occurrenceStartTime.Minute, 0);
		}

		#endregion GetExactOccurrenceStartDateTime

		#region GetExactOccurrenceEndDateTime

		/// <summary>
		/// Gets the end of the occurrence on the specified date
		/// </summary>
		/// <param name="occurrenceDate">The date of the occurrence</param>
		/// <returns>The occurrence start plus the occurrence duration</returns>
		private DateTime GetExactOccurrenceEndDateTime(DateTime occurrenceDate) 
		{
			return GetExactOccurrenceStartDateTime(occurrenceDate).Add(this.occurrenceDuration);
		}

		#endregion GetExactOccurrenceEndDateTime

		#region VerifyRangeEndDate and overload

		// These methods set the range end date by running the recurrence engine
		// with the CalculateRangeEndDate task, which stores the date of the last
		// allowed occurrence.

		/// <summary>
		/// Check to see if rangeEndDate needs to be set.  If true, set it.
		/// </summary>
		private void VerifyRangeEndDate()
		{
			VerifyRangeEndDate(false);
		}

		private void VerifyRangeEndDate(bool ignoreRangeLimit)
		{
			if (this.rangeLimit != RecurrenceRangeLimit.LimitByDate || ignoreRangeLimit)
				this.AddAppointmentsForDateRange(null, this.RangeStartDate, DateTime.MaxValue, RecurrenceEngineTaskType.CalculateRangeEndDate);
		}
		#endregion VerifyRangeEndDate

		#region VerifyRootAppointmentTimes

		private void VerifyRootAppointmentTimes()
		{
			if (this.rootAppointment == null)
				return;

			if (this.rangeStartDate != DateTime.MinValue)
			{
				DateTime newStartTime = new DateTime(this.rangeStartDate.Year, this.rangeStartDate.Month, 
					this.rangeStartDate.Day, this.occurrenceStartTime.Hour, this.occurrenceStartTime.Minute, 0);
				DateTime newEndTime = newStartTime.Add(this.occurrenceDuration);

				// We need to ignore the revert flag because if we don't then when we were initializing from
				// the appointment the revert flag would be set to true on the appointment clobbering its datetime properties.
				this.rootAppointment.SetDateProperties(newStartTime, newEndTime, false);
			}
		}

		#endregion VerifyRootAppointmentTimes

		#region GetNextNonVarianceOccurrence

		internal Appointment GetNextNonVarianceOccurrence(DateTime rangeStart)
		{
			if (rangeStart < this.RangeStartDate || rangeStart > this.EndOfRecurrence)
                return null;

			//Compute the next range occurrence...
            ArrayList nextAppt = new ArrayList(1);
            System.DateTime rangeEnd = System.DateTime.MaxValue;

			this.AddAppointmentsForDateRange(nextAppt, rangeStart, rangeEnd, RecurrenceEngineTaskType.GetNextOccurrence);

			if (nextAppt.Count == 0)
				return null;

            return nextAppt[0] as Appointment;
		}

		#endregion GetNextNonConflictingOccurrenceOfNonVariance

		#region IsConflicting

		/// <summary>
		/// Determines whether this recurring appointment has any conflicts
		/// </summary>
		/// <param name="conflicts">Send back the number of conflicts</param>
		/// <returns>True if conflicting</returns>
		/// <remarks>By definition ...a recurring apppointment <b>cannot</b> conflict with appointments of its own series
		/// ...only against appointments unrelated.</remarks>
		internal bool HasConflicts(out int conflicts)
		{
			conflicts = 0;

			// If we don't have a reference appt or a calendar info object, bail
			if (this.rootAppointment == null || this.rootAppointment.CalendarInfo == null)
				return false;

			// Examine the appointments from the range start to a year out, and if the
			// recurrence has no limit, exit once we find the first conflicting occurrence.
			DateTime startDateTime = this.RangeStartDate;
			DateTime endDateTime = this.RangeStartDate.AddYears(1);
			UltraCalendarInfo calInfo = this.rootAppointment.CalendarInfo;
			Owner owner = this.rootAppointment.Owner;
			bool noLimit = this.RangeLimit == RecurrenceRangeLimit.NoLimit;

			// Get a list of all appoitnments that overlap this time range...
			AppointmentsSubsetCollection appointments = calInfo.GetAppointmentsInRange(startDateTime, endDateTime, owner);

			// for each one that does not belong to this series, check for activity in its time range
			for (int i = 0; i < appointments.Count; i++ )
			{
				Appointment appointment = appointments[i];

				// do an early check to see if the associated reference appointment is this one...bail
				if (appointment.RecurringAppointmentRoot == this.rootAppointment)
					continue;

				if (this.DoesDateRangeHaveActivity(appointment.StartDateTime, appointment.EndDateTime))
				{
					conflicts++;

					if (noLimit)
					{
						conflicts = 0;
						return true;
					}
				}
			}

			if (conflicts > 0)
				return true;

			return false;
		}

		#endregion // IsConflicting	
    
		#region GetRecurrencePatternDaysOfWeekFromDayOfWeek

		/// <summary>
		/// Implicitly converts between DayOfWeek and RecurrencePatternDaysOfWeek.
		/// </summary>
		/// <param name="dayOfWeek">The day of the week to convert</param>
		/// <returns>The matching RecurrencePatternDaysOfWeek value</returns>
		internal static RecurrencePatternDaysOfWeek GetRecurrencePatternDaysOfWeekFromDayOfWeek(System.DayOfWeek dayOfWeek)
		{
			int power = (int)dayOfWeek;
			int recurrenceDayOfWeek = (int)Math.Pow(2, power);

			return (RecurrencePatternDaysOfWeek)recurrenceDayOfWeek;
		}

		#endregion GetRecurrencePatternDaysOfWeekFromDayOfWeek

		#region GetDayOfWeekFromRecurrencePatternDaysOfWeek

		/// <summary>
		/// Converts between RecurrencePatternDaysOfWeek and DayOfWeek
		/// </summary>
		/// <param name="daysOfWeek">The pattern day to convert</param>
		/// <returns>The matching DayOfWeek, or Sunday when there is no single match</returns>
		internal static System.DayOfWeek GetDayOfWeekFromRecurrencePatternDaysOfWeek(RecurrencePatternDaysOfWeek daysOfWeek)
		{
			RecurrencePatternDaysOfWeek dayOfWeek = daysOfWeek;
			switch (dayOfWeek)
			{
				case RecurrencePatternDaysOfWeek.Sunday:
					return System.DayOfWeek.Sunday;
				case RecurrencePatternDaysOfWeek.Monday:
					return System.DayOfWeek.Monday;
				case RecurrencePatternDaysOfWeek.Tuesday:
					return System.DayOfWeek.Tuesday;
				case RecurrencePatternDaysOfWeek.Wednesday:
					return System.DayOfWeek.Wednesday;
				case RecurrencePatternDaysOfWeek.Thursday:
					return System.DayOfWeek.Thursday;
				case RecurrencePatternDaysOfWeek.Friday:
					return System.DayOfWeek.Friday;
				case RecurrencePatternDaysOfWeek.Saturday:
					return System.DayOfWeek.Saturday;
				default:
					return System.DayOfWeek.Sunday;
			}
		}
		#endregion GetDayOfWeekFromRecurrencePatternDaysOfWeek

		#region GetOccurrenceOfDayInMonth

		/// <summary>
		/// Gets an ascending value comparison of the date's day of the week for its month
		/// </summary>
		/// <param name="date">The date to compare</param>
		/// <returns>Which occurrence of its day of the week the date is within its month</returns>
		internal static RecurrencePatternOccurrenceOfDayInMonth GetOccurrenceOfDayInMonth(DateTime date)
		{
			DateTime firstDateInMonth = new DateTime(date.Year, date.Month, 1, 0, 0, 0);

			// get the first date having the same day of week as the passed date
			for (int i = 1; i<=7; i++)
			{
				if (firstDateInMonth.DayOfWeek == date.DayOfWeek)
					break;
				firstDateInMonth = firstDateInMonth.AddDays(1);
			}

			if (firstDateInMonth.Date == date.Date)
				return RecurrencePatternOccurrenceOfDayInMonth.First;

			// get the next dates with the same day of week following the firstDateInMonth
			DateTime temp = firstDateInMonth.Date.AddDays(7);
			if (temp.Month != date.Month)
				return RecurrencePatternOccurrenceOfDayInMonth.Last;

			if (temp == date.Date)
				return RecurrencePatternOccurrenceOfDayInMonth.Second;

			temp = firstDateInMonth.Date.AddDays(14);

			// Return last if the generated date falls outside the current month 
			if (temp.Month != date.Month)
				return RecurrencePatternOccurrenceOfDayInMonth.Last;

			if (temp == date.Date)
				return RecurrencePatternOccurrenceOfDayInMonth.Third;

			temp = firstDateInMonth.Date.AddDays(21);

			// Return last if the generated date falls outside the current month 
			if (temp.Month != date.Month)
				return RecurrencePatternOccurrenceOfDayInMonth.Last;

			if (temp == date.Date)
				return RecurrencePatternOccurrenceOfDayInMonth.Fourth;

			return RecurrencePatternOccurrenceOfDayInMonth.Last;
		}

		#endregion GetOccurrenceOfDayInMonth

		#region GetShortestDurationFromDaysOfWeek

		/// <summary>
		/// Returns the shortest duration (in days) between days of the week.  For Instance,
		/// MonThu would return 3, as thu - mon = 3, while MonTue would return 1.
		/// This calculation is circular as well, so SatSun returns 1.
		/// </summary>
		/// <param name="daysOfWeek">The pattern days of week.</param>
		/// <returns>The shortest span between two selected days</returns>
		internal static TimeSpan GetShortestDurationFromDaysOfWeek(RecurrencePatternDaysOfWeek daysOfWeek)
		{
			// The array of days is 14 days long, 7 for the normal week, and another
			// 7 for the following week so we can determine circularly what the
			// shortest distance between two selected days is.
			bool[] daysArray = new bool[14];

			int i;
			for (i = 0; i < 7; i++)
			{
				int curVal = (int)Math.Pow(2d, i);
				daysArray[i] = ((int)daysOfWeek & curVal) == curVal ;
			}

			// Shift all our values right by 7 days
			for (i = 7; i < 14; i++)
				daysArray[i] = daysArray[i - 7];

			int currentDay = -1;
			int shortestSpan = 7;
			for (int j = 0; j < 14; j++)
			{
				if (daysArray[j])
				{
					if (daysArray[j] && currentDay == -1)
					{
						currentDay = j;
					}
					else if (daysArray[j] && currentDay != -1)
					{
						// Get the span of the current series
						int span = j - currentDay;
						shortestSpan = Math.Min(shortestSpan, span);
						currentDay = j;
					}
				}
			}

			return new TimeSpan(shortestSpan, 0, 0, 0);
		}

		#endregion GetShortestDurationFromDaysOfWeek

		#region GetDateByDayOfWeekAndOccurrenceOfDayInMonth

		/// <summary>
		/// Gets a date in a calander month defined by the month of the passed
		/// date(ignoring its day), and other passed params
		/// </summary>
		/// <param name="initialDate">The date containing the month.</param>
		/// <param name="daysOfWeek">The days of week specified which occurence to use or matches the specified day of the week to retrieve</param>
		/// <param name="occurrence">The occurrence defining which date is used, or matches the occurence to the days of week</param>
		/// <returns>The date corresponding to the params used</returns>
		internal static DateTime GetDateByDayOfWeekAndOccurrenceOfDayInMonth(DateTime initialDate, RecurrencePatternDaysOfWeek daysOfWeek, RecurrencePatternOccurrenceOfDayInMonth occurrence)
		{
			// Get the number of calendar days in a month
			int maxDaysInMonth = GetTotalNumberOfDaysInMonth(initialDate);

			// Create a month from the passed date with the same month & year and the day is always 1.
			DateTime curDate = new DateTime(initialDate.Year, initialDate.Month, 1);

			// Semantically, this returns an instance of the specified occurrence ("Third Monday of every month")
			// where first, second, third and fourth signify weeks of the month; "Last Monday of every month" and "Last day" 
			// also fit right into it.
			if (occurrence != RecurrencePatternOccurrenceOfDayInMonth.Last)
			{
				// if its a single day of the week, e.g. "First Monday of every month"
				if (daysOfWeek != RecurrencePatternDaysOfWeek.All &&
					daysOfWeek != RecurrencePatternDaysOfWeek.None &&
					daysOfWeek != RecurrencePatternDaysOfWeek.AllWeekdays &&
					daysOfWeek != RecurrencePatternDaysOfWeek.AllWeekendDays)
				{
					System.DayOfWeek dayOfWeek = AppointmentRecurrence.GetDayOfWeekFromRecurrencePatternDaysOfWeek(daysOfWeek);

					// Loop from the beginning of the month
					for (int i = 1; i <= maxDaysInMonth; i++)
					{
						// if the current date's day of week matches the one we want
						if (curDate.DayOfWeek == dayOfWeek)
						{
							// and we're on the correct occurrence...we've got it
							if (AppointmentRecurrence.GetOccurrenceOfDayInMonth(curDate) == occurrence)
							{
								return curDate;
							}
						}

						// Otherwise increment the date.
						curDate = curDate.AddDays(1);
					}
				}
				else // pattern options for "All", "AllWeekdays", "AllWeekendDays" or none
				{
					// "First Day of the Month", "First Weekday of the Month", "First Weekend Day of the month" and so on
					if (daysOfWeek == RecurrencePatternDaysOfWeek.All || daysOfWeek == RecurrencePatternDaysOfWeek.None)
					{
						int day = 1;
						switch (occurrence)
						{
							case RecurrencePatternOccurrenceOfDayInMonth.First:
							case RecurrencePatternOccurrenceOfDayInMonth.Second:
							case RecurrencePatternOccurrenceOfDayInMonth.Third:
							case RecurrencePatternOccurrenceOfDayInMonth.Fourth:
								day = (int)occurrence;
								break;
						}
						
						return new DateTime(initialDate.Year, initialDate.Month, day);
					}
					else if (daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays || daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekendDays)
					{
						// Loop from the beginning of the month. We're going to 
						// count the number of weekdays or weekend days.
						int count = 0;
						for (int i = 1; i <= maxDaysInMonth; i++)
						{
							// Only count while the wanted occurrence has not been reached
							if (count < (int) occurrence)
							{
								bool skip = false;
								if (daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays )
								{
									if (curDate.DayOfWeek == System.DayOfWeek.Saturday || curDate.DayOfWeek == System.DayOfWeek.Sunday)
										skip = true;
								}

								if (daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekendDays && curDate.DayOfWeek != (System.DayOfWeek.Saturday) && curDate.DayOfWeek != (System.DayOfWeek.Sunday))
									skip = true;

								if (!skip)
									count++;
							}

							if (count == (int)occurrence)
								return curDate;

							curDate = curDate.AddDays(1);
						}
					}
				}
			}
			else
			{
				// For "Last" the result is the last day of the month matching the condition:
				// the last day, last weekday or last weekend day.
				if (daysOfWeek == RecurrencePatternDaysOfWeek.All )
					return new DateTime(initialDate.Year, initialDate.Month, maxDaysInMonth);
				
				if (daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekendDays || daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays )
				{
					for (int i = maxDaysInMonth; i >= 1; i--)
					{
						curDate = new DateTime(initialDate.Year, initialDate.Month, i);

						if (daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekendDays && (curDate.DayOfWeek == System.DayOfWeek.Saturday || curDate.DayOfWeek == System.DayOfWeek.Sunday))
							return curDate;

						if (daysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays && curDate.DayOfWeek != System.DayOfWeek.Saturday && curDate.DayOfWeek != System.DayOfWeek.Sunday)
							return curDate;
					}
				}
				else
				{
					for (int i = maxDaysInMonth; i >= 1; i--)
					{
						curDate = new DateTime(initialDate.Year, initialDate.Month, i);
						System.DayOfWeek dayOfWeek = AppointmentRecurrence.GetDayOfWeekFromRecurrencePatternDaysOfWeek(daysOfWeek);

						if (curDate.DayOfWeek == dayOfWeek)
							return curDate;

					}

				}
			}

			return initialDate;
		}

		#endregion GetDateByDayOfWeekAndOccurrenceOfDayInMonth

		#region GetTotalNumberOfDaysInMonth

		/// <summary>
		/// Gets the total number of days in the month of the passed date
		/// </summary>
		/// <param name="date">A date in the month</param>
		/// <returns>The number of days in the month</returns>
		internal static int GetTotalNumberOfDaysInMonth(DateTime date)
		{
			GregorianCalendar gregorianCalendar = new GregorianCalendar();
			return gregorianCalendar.GetDaysInMonth(date.Year, date.Month);
		}
		#endregion GetTotalNumberOfDaysInMonth

		#region DaysOfWeek

		/// <summary>
		/// Gets the names of the days of the week in the current culture
		/// </summary>
		internal static string[] DaysOfWeek
		{
			get
			{
				return CultureInfo.CurrentCulture.DateTimeFormat.DayNames; 
			}
		}
		#endregion DaysOfWeek

		#region MonthsOfYear

		/// <summary>
		/// Gets the names of the twelve months in the current culture
		/// </summary>
		internal static string[] MonthsOfYear
		{
			get
			{
				string[] monthsOfYear = new string[12];

				string[] months = CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;
				for (int i = 0; i < 12; i++)
					monthsOfYear[i] = months[i];

				return monthsOfYear;
			}
		}
		#endregion MonthsOfYear

		#region FormatTimeSpan

		/// <summary>
		/// Formats a timepsan to use maximum level of granularity
		/// </summary>
		/// <param name="timeSpan">The timespan to format</param>
		/// <param name="encloseInParentheses">True to enclose the result in parentheses</param>
		/// <returns>The formatted timespan</returns>
		internal static string FormatTimeSpan(TimeSpan timeSpan, bool encloseInParentheses)
		{
			double minutes = timeSpan.TotalMinutes;
			double hours = Math.Abs(timeSpan.TotalHours);
			double days = Math.Abs(timeSpan.TotalDays);
			double weeks = Math.Abs(days / 7);
			double months = Math.Abs(days / (float)30);

			if (minutes == 0)
			{
				if (!encloseInParentheses)
					return SR.GetString("LOC_ZeroMinutes");
				return String.Format("({0})", SR.GetString("LOC_ZeroMinutes"));
			}

			string formatSpecifier = "f0";

			String output = String.Empty;

			if (IsFormattable(months, out formatSpecifier))
				output = months > 1 ? SR.GetString("LOC_Months", months.ToString(formatSpecifier)) : SR.GetString("LOC_Month", months.ToString(formatSpecifier));
			else if (IsFormattable(weeks, out formatSpecifier))
				output = weeks > 1 ? SR.GetString("LOC_Weeks", weeks.ToString(formatSpecifier)) : SR.GetString("LOC_Week", weeks.ToString(formatSpecifier));
			else if (IsFormattable(days, out formatSpecifier))
				output = days > 1 ? SR.GetString("LOC_Days", days.ToString(formatSpecifier)) : SR.GetString("LOC_Day", days.ToString(formatSpecifier));
			else if (IsFormattable(hours, out formatSpecifier))
				output =  hours > 1 ? SR.GetString("LOC_Hours", hours.ToString(formatSpecifier)) : SR.GetString("LOC_Hour", hours.ToString(formatSpecifier));
			else
				output = minutes > 1 ? SR.GetString("LOC_Minutes", minutes.ToString(formatSpecifier)) : SR.GetString("LOC_Minute", minutes.ToString(formatSpecifier));
			
			if (encloseInParentheses)
			{
				StringBuilder enclosedOutput = new	StringBuilder(10);
				enclosedOutput.Append("(");
				enclosedOutput.Append(output);
				enclosedOutput.Append(")");
				output = enclosedOutput.ToString();
			}
			return output;
		}
		#endregion FormatTimeSpan

		#region IsFormattable

		/// <summary>
		/// Determines whether the value is formattable to a few decimal places or not at all
		/// </summary>
		/// <param name="value">The value to check</param>
		/// <param name="formatSpecifier">Receives the format specifier to use</param>
		/// <returns>True if the value can be formatted</returns>
		private static bool IsFormattable(double value, out string formatSpecifier)
		{
			formatSpecifier = "f0";
			bool isFormattable = false;

			// values below one are not formattable
			if (value < 1)
				return false;
			
			// if there's nothing after the decimal point
			if ((value % 1) == 0)
			{
				isFormattable = true;
				formatSpecifier = "f0";
			}
			// if the number of decimal places equals one
			// .5, 1.5, 2.5
			else if ((value % 0.5) == 0) 
			{
				isFormattable = true;
				formatSpecifier = "f1";
			}
			// have to provide for .25 and .75 because otherwise we'll show .5 
			// if the value is .25 or .75 because that is to one decimal place. The result
			// will be that .25 will come out as .5, and .75 will come out as 1
			else if (((value % 0.25) == 0) || ((value % 0.75) == 0)) 
			{
				isFormattable = true;
				formatSpecifier = "f2";
			}

			return isFormattable;
		}
		#endregion IsFormattable

		#region ParseTimeSpan
		/// <summary>
		/// Parses a string such as "2 hours" into a timespan
		/// </summary>
		/// <param name="value">The string to parse</param>
		/// <param name="timeSpan">Receives the parsed timespan</param>
		/// <returns>True if the string could be parsed</returns>
		internal static bool ParseTimeSpan(string value, out TimeSpan timeSpan)
		{
			timeSpan = TimeSpan.Zero;
			string output = String.Empty;

			if (  value.IndexOf("minute") > -1 ||
				value.IndexOf("hour") > -1 ||
				value.IndexOf("day") > -1 ||
				value.IndexOf("week") > -1 ||
				value.IndexOf("month") > -1 ||
				value.IndexOf("year") > -1 )
			{
				output = value;

				bool minutes = false;
				bool hours = false;
				bool days = false;
				bool weeks = false;
				bool months = false;
				bool years = false;

				if ( value.IndexOf("minute") > -1)
				{
					output = output.Replace("minute", string.Empty);
					minutes = true;
				}
				else if ( value.IndexOf("hour") > -1)
				{
					output = output.Replace("hour", string.Empty);
					hours = true;
				}
				else if ( value.IndexOf("day") > -1)
				{
					output = output.Replace("day", string.Empty);
					days = true;
				}
				else if ( value.IndexOf("week") > -1)
				{
					output = output.Replace("week", string.Empty);
					weeks = true;
				}
				else if ( value.IndexOf("month") > -1)
				{
					output = output.Replace("month", string.Empty);
					months = true;
				}
				else if ( value.IndexOf("year") > -1)
				{
					output = output.Replace("year", string.Empty);
					years = true;
				}

				output = output.Replace("s", string.Empty);
				output = output.Replace(" ", string.Empty);
				
				try
				{
					double val = Convert.ToDouble(output);

					if (minutes)
						timeSpan = TimeSpan.FromMinutes(val);
					else if (hours)
						timeSpan = TimeSpan.FromHours(val);
					else if (days)
						timeSpan = TimeSpan.FromDays(val);
					else if (weeks )
						timeSpan = TimeSpan.FromDays(val * 7);
					else if (months)
						timeSpan = TimeSpan.FromDays(val * 30);
					else if (years)
						timeSpan = TimeSpan.FromDays(val * 365);

					return true;
				}
				catch
				{
					return false;
				}
			}

			return false;
		}
		#endregion ParseTimeSpan

		#region GetRecurrencePatternDaysOfWeekString

		/// <summary>
		/// Gets a string representation of the pattern days of week condition
		/// </summary>
		/// <param name="patternDaysOfWeek">The pattern days of week</param>
		/// <returns>The readable list of days</returns>
		internal static string GetRecurrencePatternDaysOfWeekString(RecurrencePatternDaysOfWeek patternDaysOfWeek)
		{
			// if theres no days of week return the name of the value
			if (patternDaysOfWeek == RecurrencePatternDaysOfWeek.None)
				return Enum.GetName(typeof(RecurrencePatternDaysOfWeek), patternDaysOfWeek);

			if (patternDaysOfWeek == RecurrencePatternDaysOfWeek.All)
				return "day";
			
			if(patternDaysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays)
				return "weekday";
			
			if (patternDaysOfWeek == RecurrencePatternDaysOfWeek.AllWeekendDays)
				return "weekend day";

			StringBuilder output = new StringBuilder(String.Empty, 100);

			// first, loop through the selected days to see how many there are and which
			// are the first and the last
			int numDaysSelected = 0;
			int lastSelectedDayFactor = 0;
			int firstSelectedDayFactor = 0;
			for (int factor = 1; factor <= 0x40; factor *= 2)
			{
				if (0 != ((int)patternDaysOfWeek & factor))
				{
					numDaysSelected++;
					if (firstSelectedDayFactor == 0)
						firstSelectedDayFactor = factor;

					lastSelectedDayFactor = factor;
				}
			}

			// next, loop through again to add the text(s).
			string[] daysOfWeek = AppointmentRecurrence.DaysOfWeek;
			int dowCount = 0;
			for (int factor = 1; factor <= 0x40; factor *= 2)
			{
				if (0 != ((int)patternDaysOfWeek & factor))
				{
					if (factor != firstSelectedDayFactor && factor != lastSelectedDayFactor)
						output.Append(", ");
					else if (factor == lastSelectedDayFactor && numDaysSelected > 1)
						output.Append(" and ");
					
					output.Append(daysOfWeek[dowCount]);
				}
				dowCount++;
			}

			return output.ToString();
		}
		#endregion GetRecurrencePatternDaysOfWeekString

		#endregion Internal Methods/Properties

		#region System.Runtime.Serialization.ISerializable

		/// <summary>
		/// Constructor for the ISerializable interface
		/// </summary>
		protected AppointmentRecurrence(SerializationInfo info, StreamingContext context)
		{
			id = defaultId;
			occurrenceDuration = defaultOccurrenceDuration;
			occurrenceStartTime = defaultOccurrenceStartTime;
			patternDayOfMonth = defaultPatternDayOfMonth;
			patternDaysOfWeek = defaultPatternDaysOfWeek;
			patternFrequency = defaultPatternFrequency;
			patternInterval = defaultPatternInterval;
			patternMonthOfYear = defaultPatternMonthOfYear;
			patternOccurrenceOfDayInMonth = defaultPatternOccurrenceOfDayInMonth;
			rangeEndDate = defaultRangeEndDate;
			rangeStartDate = defaultRangeStartDate;
			rangeLimit = defaultRangeLimit;
			rangeMaxOccurrences = defaultRangeMaxOccurrences;
			rootAppointment = null;
			patternType = defaultPatternType;
			variances = null;
			variancesVersion = 0;
			isClone = false;

			this.deserializeDatesAsUniversalTime = false;

			this.isInVerifyPropertySetting = false;

			this.Reset();

			SerializationEntry serializationEntry;
			SerializationInfoEnumerator en = info.GetEnumerator();

			while (en.MoveNext())
			{
				serializationEntry = en.Current;

				switch (serializationEntry.Name)
				{
					case "DatesAsUniversalTime":
						this.deserializeDatesAsUniversalTime = (bool)Utils.DeserializeProperty(serializationEntry, typeof(bool), this.deserializeDatesAsUniversalTime);
						break;

					case "Id":
						id = (Guid)Utils.DeserializeProperty(serializationEntry, typeof(Guid), this.Id);
						break;

					case "OccurrenceDuration":
						occurrenceDuration = (TimeSpan)Utils.DeserializeProperty(serializationEntry, typeof(TimeSpan), this.OccurrenceDuration);
						break;

					case "OccurrenceStartTime":
						// The date is converted in ConvertDeserializedDates after all
						// deserialization has finished.
						occurrenceStartTime = (DateTime)Utils.DeserializeProperty(serializationEntry, typeof(DateTime), this.OccurrenceStartTime);
						break;

					case "PatternDayOfMonth":
						patternDayOfMonth = (int)Utils.DeserializeProperty(serializationEntry, typeof(int), this.PatternDayOfMonth);
						break;

					case "PatternDaysOfWeek":
						patternDaysOfWeek = (RecurrencePatternDaysOfWeek)Utils.DeserializeProperty(serializationEntry, typeof(RecurrencePatternDaysOfWeek), this.PatternDaysOfWeek);
						break;

					case "PatternFrequency":
						patternFrequency = (RecurrencePatternFrequency)Utils.DeserializeProperty(serializationEntry, typeof(RecurrencePatternFrequency), this.PatternFrequency);
						break;

					case "PatternInterval":
						patternInterval = (int)Utils.DeserializeProperty(serializationEntry, typeof(int), this.PatternInterval);
						break;

					case "PatternMonthOfYear":
						patternMonthOfYear = (int)Utils.DeserializeProperty(serializationEntry, typeof(int), this.PatternMonthOfYear);
						break;

					case "PatternOccurrenceOfDayInMonth":
						patternOccurrenceOfDayInMonth = (RecurrencePatternOccurrenceOfDayInMonth)Utils.DeserializeProperty(serializationEntry, typeof(RecurrencePatternOccurrenceOfDayInMonth), this.PatternOccurrenceOfDayInMonth);
						break;

					case "PatternType":
						patternType = (RecurrencePatternType)Utils.DeserializeProperty(serializationEntry, typeof(RecurrencePatternType), this.PatternType);
						break;

					case "RangeEndDate":
						rangeEndDate = (DateTime)Utils.DeserializeProperty(serializationEntry, typeof(DateTime), this.RangeEndDate);
						break;

					case "RangeLimit":
						rangeLimit = (RecurrenceRangeLimit)Utils.DeserializeProperty(serializationEntry, typeof(RecurrenceRangeLimit), this.RangeLimit);
						break;

					case "RangeMaxOccurrences":
						rangeMaxOccurrences = (int)Utils.DeserializeProperty(serializationEntry, typeof(int), this.RangeMaxOccurrences);
						break;

					case "RangeStartDate":
						rangeStartDate = (DateTime)Utils.DeserializeProperty(serializationEntry, typeof(DateTime), this.RangeStartDate);
						this.VerifyRootAppointmentTimes();
						break;

					case "Variances":
						variances = (VariancesCollection)Utils.DeserializeProperty(serializationEntry, typeof(VariancesCollection), this.variances);
						if (this.variances != null)
							this.variances.InitRecurrence(this);
						break;

					case "Tag":
						this.DeserializeTag(serializationEntry);
						break;
				}
			}
		}

		/// <summary>
		/// Implementation of ISerializable.GetObjectData
		/// </summary>
		void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Instead of saving the times in local time, save them in UTC. That way
			// when we serialize the dates, we will not have to get the time zone
			// conversion information. This call will only get the time zone information
			// once.
			bool serializeDatesAsUniversalTime = false;
			if (context.Context is bool)
				serializeDatesAsUniversalTime = (bool)context.Context;

			if (serializeDatesAsUniversalTime)
				Utils.SerializeProperty(info, "DatesAsUniversalTime", true);

			// Always serialize the Id.
			Utils.SerializeProperty(info, "Id", this.Id);

			if (this.ShouldSerializeOccurrenceDuration())
				Utils.SerializeProperty(info, "OccurrenceDuration", this.OccurrenceDuration);

			if (this.ShouldSerializeOccurrenceStartTime())
			{
				DateTime occurrenceStartTime = this.OccurrenceStartTime;

				if (serializeDatesAsUniversalTime)
				{
					// If the occurrence start time is before 1900, then the ToUniversalTime can fail because of time zone conversion.
					// That is because we have not accounted for date changes which occurred prior to 1900. 
					// To work around this, we will change the year, month, and day to today since we are only concerned with the
					// time. We will also not mess with the time if the year is not prior to 1900.
					if (occurrenceStartTime.Year < 1900)
					{
						DateTime today = DateTime.Today;
						occurrenceStartTime = new DateTime(today.Year, today.Month, today.Day, occurrenceStartTime.Hour, occurrenceStartTime.Minute, occurrenceStartTime.Second);
					}

					occurrenceStartTime = occurrenceStartTime.ToUniversalTime();
				}

				Utils.SerializeProperty(info, "OccurrenceStartTime", occurrenceStartTime);
			}

			if (this.ShouldSerializePatternDayOfMonth())
				Utils.SerializeProperty(info, "PatternDayOfMonth", this.PatternDayOfMonth);

			if (this.ShouldSerializePatternDaysOfWeek())
				Utils.SerializeProperty(info, "PatternDaysOfWeek", this.PatternDaysOfWeek);

			if (this.ShouldSerializePatternFrequency())
				Utils.SerializeProperty(info, "PatternFrequency", this.PatternFrequency);

			if (this.ShouldSerializePatternInterval())
				Utils.SerializeProperty(info, "PatternInterval", this.PatternInterval);

			if (this.ShouldSerializePatternMonthOfYear())
				Utils.SerializeProperty(info, "PatternMonthOfYear", this.PatternMonthOfYear);

			if (this.ShouldSerializePatternOccurrenceOfDayInMonth())
				Utils.SerializeProperty(info, "PatternOccurrenceOfDayInMonth", this.PatternOccurrenceOfDayInMonth);

			if (this.ShouldSerializePatternType())
				Utils.SerializeProperty(info, "PatternType", this.PatternType);

			if (this.ShouldSerializeRangeEndDate())
				Utils.SerializeProperty(info, "RangeEndDate", this.RangeEndDate);

			if (this.ShouldSerializeRangeLimit())
				Utils.SerializeProperty(info, "RangeLimit", this.RangeLimit);

			if (this.ShouldSerializeRangeMaxOccurrences())
				Utils.SerializeProperty(info, "RangeMaxOccurrences", this.RangeMaxOccurrences);

			if (this.ShouldSerializeRangeStartDate())
				Utils.SerializeProperty(info, "RangeStartDate", this.RangeStartDate);

			if (this.Variances.Count > 0)
				Utils.SerializeProperty(info, "Variances", this.Variances);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);

			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Allows derived classes to add their own data during serialization.
		/// </summary>
		/// <param name="info">The serialization info to add to</param>
		/// <param name="context">The streaming context</param>
        protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }

		#endregion System.Runtime.Serialization.ISerializable
    
		#region InitAppointment

		/// <summary>
		/// Sets the root appointment of the recurrence.
		/// </summary>
		/// <param name="appointment">The root appointment</param>
		internal void InitAppointment(Appointment appointment)
		{
			rootAppointment = appointment;
		}
		#endregion InitAppointment

		#region IDeserializationCallback Members

		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
		{
			this.ConvertDeserializedDates();
		}

		// Converts the deserialized dates back to local time.
		internal void ConvertDeserializedDates()
		{
			// Only convert the dates if we should have deserialized them as universal times.
			if (this.deserializeDatesAsUniversalTime)
			{
				if (this.ShouldSerializeOccurrenceStartTime())
					occurrenceStartTime = occurrenceStartTime.ToLocalTime();

				this.deserializeDatesAsUniversalTime = false;
			}
		}

		#endregion

		#region Static Save/Load, used to version control the appointment format

		internal void Save(Stream stream, bool serializeDatesAsUniversalTime)
		{
			BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Persistence, serializeDatesAsUniversalTime));
			formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
			formatter.Serialize(stream, this);
		}

		internal byte[] Save(bool serializeDatesAsUniversalTime)
		{
			byte[] bytes;

			using (MemoryStream stream = new MemoryStream())
			{
				this.Save(stream, serializeDatesAsUniversalTime);
				bytes = stream.ToArray();
			}

			return bytes;
		}

		internal static AppointmentRecurrence FromBytes(byte[] bytes)
		{
			AppointmentRecurrence recurrence;

			using (MemoryStream stream = new MemoryStream(bytes) )
			{
				recurrence = AppointmentRecurrence.FromBinary(stream);
			}

			return recurrence;
		}

		internal static AppointmentRecurrence FromBinary(Stream stream)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
			formatter.Binder = new Serialization.Binder();

			return formatter.Deserialize(stream) as AppointmentRecurrence;
		}

		#endregion Static Save/Load, used to version control the appointment format
	}

	#endregion AppointmentRecurrence class
}
