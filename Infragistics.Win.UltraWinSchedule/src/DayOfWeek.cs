using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Reflection;
using System.Drawing.Design;
using System.Security.Permissions;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win.UltraWinSchedule 
{
	/// <summary>
	/// Information for each day of the week.
	/// </summary>
	[ Serializable() ]
	[ TypeConverter(typeof(DayOfWeek.DayOfWeekTypeConverter)) ]
	public class DayOfWeek : Infragistics.Shared.SubObjectBase, ISerializable
	{
		#region TypeConverter Class

		/// <summary>
		/// VS.NET Designer type converter for <see cref="DayOfWeek"/>
		/// </summary>
		public sealed class DayOfWeekTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Gets whether a property can be converted to another type suitable for design time serialization.
			/// </summary>
			/// <param name="context">Descriptor context.</param>
			/// <param name="destinationType">destination type.</param>
			/// <returns>True if object can be converted</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Claiming InstanceDescriptor support lets the designer emit constructor-based
				// code for this object; the conversion is done in ConvertTo below.
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts the object to the requested type, including an InstanceDescriptor for design time serialization.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor) && value is DayOfWeek)
				{
					DayOfWeek day = (DayOfWeek)value;
					ConstructorInfo ctor = typeof(DayOfWeek).GetConstructor(new Type[] { typeof(System.DayOfWeek) });
					if (ctor != null)
						return new InstanceDescriptor(ctor, new object[] { (System.DayOfWeek)day.DayOfTheWeek }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion TypeConverter Class

		#region SerializationTags
		private const string serializeTag = "Tag";
		private const string serializeLongDesc = "LongDescription";
		private const string serializeShortDesc = "ShortDescription";
		private const string serializeDayOfWeek = "DayOfTheWeek";
		private const string serializeEnabled = "Enabled";
		private const string serializeVisible = "Visible";
		private const string serializeIsWorkDay = "IsWorkDay";
		private const string serializeWorkStartTime = "WorkStartTime";
		private const string serializeWorkEndTime = "WorkEndTime";
		#endregion 

		#region Member Variables
		private UltraCalendarInfo owningCalendarInfo = null;
		private DayOfWeekEnum dayOfWeek = DayOfWeekEnum.Sunday;
		private string longDescription = longDescriptionDefault;
		private string shortDescription = shortDescriptionDefault;
		private bool enabled = enabledDefault;
		private bool visible = visibleDefault;
		private bool isWorkDay = false;
		private DateTime workDayStartTime = UltraCalendarInfo.workDayStartTimeDefault;
		private DateTime workDayEndTime = UltraCalendarInfo.workDayEndTimeDefault;
		#endregion // Member Variables

		/// <summary>
		/// Initializes a new instance of the <see cref="DayOfWeek"/> class.
		/// </summary>
		/// 
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public DayOfWeek( System.DayOfWeek dayOfWeek )
		{
			this.owningCalendarInfo = null;     
			this.dayOfWeek          = DayOfWeekEnum.Sunday;
			this.longDescription    = longDescriptionDefault;
			this.shortDescription   = shortDescriptionDefault;
			this.enabled            = enabledDefault;
			this.visible            = visibleDefault;
			this.isWorkDay          = false;
			this.workDayStartTime   = UltraCalendarInfo.workDayStartTimeDefault;
			this.workDayEndTime     = UltraCalendarInfo.workDayEndTimeDefault;
			// The cast assumes DayOfWeekEnum uses the same numeric values as System.DayOfWeek, so
			// Sunday stays 0 and Saturday stays 6.
			this.dayOfWeek          = (DayOfWeekEnum)dayOfWeek;
			// Must run after the day is assigned above, since the work-day default depends on it;
			// done the other way round, every day would get Sunday's false.
			this.isWorkDay          = IsWorkDayDefault( this.dayOfWeek );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DayOfWeek"/> class.
		/// </summary>
		internal DayOfWeek( UltraCalendarInfo owningCalendarInfo, DayOfWeekEnum dayOfWeek )
		{
			this.owningCalendarInfo = owningCalendarInfo;			
			this.dayOfWeek          = dayOfWeek;
			// The other fields keep their declared defaults; only the work-day flag has to be
			// derived from the day.
			this.isWorkDay          = IsWorkDayDefault( this.dayOfWeek );
		}

		/// <summary>
		/// Resets everything to default.
		/// </summary>
		public void Reset()
		{
            // Each reset goes through the public setter, so a change notification fires only for
            // properties that actually differed from their default.
            this.ResetLongDescription();
            this.ResetShortDescription();
            this.ResetTag();
            this.ResetEnabled();
            this.ResetVisible();
            this.ResetIsWorkDay();
            this.ResetWorkDayStartTime();
            this.ResetWorkDayEndTime();
		}

		/// <summary>
		/// Used to determine when the designer serializes data.
		/// </summary>
		/// <returns>True if settings have changed from default</returns>
		public bool ShouldSerialize()
		{
            // True when any single property differs from its default; the day itself is never
            // counted, because it is fixed at construction.
            return ShouldSerializeTag() || 
                ShouldSerializeLongDescription() || 
                ShouldSerializeShortDescription() || 
                ShouldSerializeEnabled() || 
                ShouldSerializeVisible() || 
                ShouldSerializeIsWorkDay() || 
                ShouldSerializeWorkDayStartTime() || 
                ShouldSerializeWorkDayEndTime();
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected DayOfWeek( SerializationInfo info, StreamingContext context ) 
		{
			// initialize members
			owningCalendarInfo  = null;
			// Fields are set explicitly because this constructor does not rely on field
			// initializers having run before deserialization.
			dayOfWeek           = DayOfWeekEnum.Sunday;
			longDescription	    = longDescriptionDefault;
			shortDescription	= shortDescriptionDefault;
			enabled				= enabledDefault;
			visible             = visibleDefault;
			isWorkDay			= false;
			workDayStartTime    = UltraCalendarInfo.workDayStartTimeDefault;
			workDayEndTime      = UltraCalendarInfo.workDayEndTimeDefault;

			// Records whether the stream carried IsWorkDay, so a value that was omitted can be
			// told apart from an explicit false.
			bool serializedIsWorkDay = false;

			// reset objects
			this.Reset();

			// enumerate list of properties in SerializationInfo
			foreach ( SerializationEntry entry in info ) 
			{
                switch (entry.Name) 
                {
                    case serializeTag:
                        DeserializeTag(entry);
                        continue;

                    case serializeLongDesc:
                        this.longDescription = (string)Utils.DeserializeProperty( entry, typeof( string ), this.longDescription );
                        continue;

                    case serializeShortDesc:
                        this.shortDescription = (string)Utils.DeserializeProperty( entry, typeof( string ), this.shortDescription );
                        continue;

                    case serializeDayOfWeek:
                        // The stored integer is checked with Enum.IsDefined before use; an
                        // undefined number is skipped and the day keeps its earlier value, Sunday
                        // unless an earlier entry set it.
                        int intDayOfWeek = (int)Utils.DeserializeProperty( entry, typeof( DayOfWeekEnum ), this.dayOfWeek );
                        // validate enum
                        if ( ! Enum.IsDefined( typeof( DayOfWeekEnum ), intDayOfWeek ) )
                            continue;                                   	                        
                        this.dayOfWeek = (DayOfWeekEnum)intDayOfWeek;
                        continue;

                    case serializeEnabled:
                        this.enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
                        continue;

                    case serializeVisible:
                        this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
                        continue;

                    case serializeIsWorkDay:
                        // Set even when the value read equals the default, so the check after the
                        // loop does not overwrite it.
                        serializedIsWorkDay = true;
                        this.isWorkDay = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.isWorkDay );
                        continue;

                    case serializeWorkStartTime:
                        // Read straight into the field, skipping the setter, so the
                        // start-before-end adjustment and the removal of the date part are not
                        // applied to stored values.
                        this.workDayStartTime = (DateTime)Utils.DeserializeProperty( entry, typeof( DateTime ), this.workDayStartTime );
                        continue;

                    case serializeWorkEndTime:
                        this.workDayEndTime = (DateTime)Utils.DeserializeProperty( entry, typeof( DateTime ), this.workDayEndTime );
                        continue;

                    default:
                        // Unknown entry names are ignored, which lets streams that carry extra
                        // tags still load.
                        continue;
                }
			}

			// special case check to see if we need to reset this value
			if ( !serializedIsWorkDay )
				this.isWorkDay = IsWorkDayDefault( this.dayOfWeek );
		}

		/// <summary>
		/// The day is written without condition because every other default, including IsWorkDay,
		/// depends on it, and the deserialization constructor would otherwise fall back to Sunday.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// special case always serialize day of week regardless
			Utils.SerializeProperty(info, DayOfWeek.serializeDayOfWeek, this.dayOfWeek);

            this.SerializeTag(info);

			if (this.ShouldSerializeLongDescription())
				Utils.SerializeProperty(info, DayOfWeek.serializeLongDesc, this.longDescription);

			if (this.ShouldSerializeShortDescription())
				Utils.SerializeProperty(info, DayOfWeek.serializeShortDesc, this.shortDescription);

			if (this.ShouldSerializeEnabled())
				Utils.SerializeProperty(info, DayOfWeek.serializeEnabled, this.enabled);

			if (this.ShouldSerializeVisible())
				Utils.SerializeProperty(info, DayOfWeek.serializeVisible, this.visible);
			
			if (this.ShouldSerializeIsWorkDay())
				Utils.SerializeProperty(info, DayOfWeek.serializeIsWorkDay, this.isWorkDay);
			
			if (this.ShouldSerializeWorkDayStartTime())
				Utils.SerializeProperty(info, DayOfWeek.serializeWorkStartTime, this.workDayStartTime);
			
			if (this.ShouldSerializeWorkDayEndTime())
				Utils.SerializeProperty(info, DayOfWeek.serializeWorkEndTime, this.workDayEndTime);
		}

		/// <summary>
		/// Initializes the <see cref="DayOfWeek"/>
		/// </summary>
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo ) 
		{
			this.owningCalendarInfo = calendarInfo;
		}

		#region Public Properties

		/// <summary>
		/// Returns a reference to the CalendarInfo that this DayOfWeek instance is contained by.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public UltraCalendarInfo CalendarInfo 
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}

		/// <summary>
		///  Returns / sets the long description associated with this DayOfWeek object.
		/// </summary>
		/// <remarks>
		/// <para class="body">Defaults to an empty string.</para>
		/// </remarks>
		[ LocalizedDescription("LD_DayOfWeek_P_LongDescription") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public string LongDescription 
		{
			get 
			{
				return this.longDescription;
			}
			set 
			{
				// The comparison is by string value, so assigning equal text raises no
				// notification.
				if ( value != this.longDescription ) 
				{
					this.longDescription = value;
					this.NotifyPropChange( PropertyIds.LongDescription );
				}
			}
		}

		// This method is used by VS.NET to determine when to 
		// persist the property value by calling InitializeComponent().
		//
		protected bool ShouldSerializeLongDescription()
		{
			// The default is an empty string, so a null description counts as changed and is
			// persisted.
			return (this.longDescription != longDescriptionDefault);
		}

		/// <summary>
		/// Resets the LongDescription property to its default value of string.Empty
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetLongDescription()
		{
			this.LongDescription = longDescriptionDefault;
		}

		/// <summary>
		/// Returns the resolved value of <see cref="LongDescription"/>.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public string LongDescriptionResolved
		{
			get
			{
				// Both null and empty fall back to the culture's full day name; for example,
				// Monday under an English culture resolves to "Monday".
				return null == this.longDescription || this.longDescription.Length == 0
					? DateTimeFormatInfo.CurrentInfo.GetDayName( (System.DayOfWeek)this.dayOfWeek )
					: this.longDescription;
			}
		}

		/// <summary>
		///  Returns / sets the short description associated with this DayOfWeek object.
		/// </summary>
		/// <remarks>
		/// <para class="body">Defaults to an empty string.</para>
		/// </remarks>
		[ LocalizedDescription("LD_DayOfWeek_P_ShortDescription") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public string ShortDescription 
		{
			get 
			{
				return this.shortDescription;
			}
			set 
			{
				if ( value != this.shortDescription ) 
				{
					this.shortDescription = value;
					this.NotifyPropChange( PropertyIds.ShortDescription );
				}
			}
		}

		// This method is used by VS.NET to determine when to 
		// persist the property value by calling InitializeComponent().
		//
		protected bool ShouldSerializeShortDescription()
		{
			return (this.shortDescription != shortDescriptionDefault);
		}

		/// <summary>
		/// Resets the ShortDescription property to its default value of string.Empty
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetShortDescription()
		{
			this.ShortDescription = shortDescriptionDefault;
		}

		/// <summary>
		/// Returns the resolved value of <see cref="ShortDescription"/>.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public string ShortDescriptionResolved
		{
			get
			{
				// Both null and empty fall back to the culture's abbreviated name, such as "Mon".
				return null == this.shortDescription || this.shortDescription.Length == 0
					? DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName( (System.DayOfWeek)this.dayOfWeek )
					: this.shortDescription;
			}
		}

		/// <summary>
		///  Returns the enum value for this DayOfWeek object.
		/// </summary>
		[ LocalizedDescription("LD_DayOfWeek_P_DayOfTheWeek") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DayOfWeekEnum DayOfTheWeek
		{
			get 
			{
				return this.dayOfWeek;
			}
		}

		/// <summary>
		///  Returns / sets the Enabled value for this DayOfWeek object.
		/// </summary>
		[ LocalizedDescription("LD_DayOfWeek_P_Enabled") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public bool Enabled 
		{
			get 
			{
				return this.enabled;
			}
			set 
			{
				if ( this.enabled != value ) 
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		// This method is used by VS.NET to determine when to 
		// persist the property value by calling InitializeComponent().
		//
		protected bool ShouldSerializeEnabled()
		{
			return (this.enabled != enabledDefault);
		}

		/// <summary>
		/// Resets the Enabled property to its default value of "true"
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetEnabled()
		{
			this.Enabled = enabledDefault;
		}

		/// <summary>
		///  Returns / sets the Visible value for this DayOfWeek object.
		/// </summary>
		[ LocalizedDescription("LD_DayOfWeek_P_Visible") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public bool Visible 
		{
			get 
			{
				return this.visible;
			}
			set 
			{
				if ( this.visible != value ) 
				{
					this.visible = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		// This method is used by VS.NET to determine when to 
		// persist the property value by calling InitializeComponent().
		//
		protected bool ShouldSerializeVisible()
		{
			return (this.visible != visibleDefault);
		}

		/// <summary>
		/// Resets the Visible property to its default value of "true"
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetVisible()
		{
			this.Visible = visibleDefault;
		}

		/// <summary>
		///  Returns / sets whether this day is considered a WorkDay.  By Default all days are work days except for Saturday and Sunday.
		/// </summary>
		[ LocalizedDescription("LD_DayOfWeek_P_IsWorkDay") ]
		public bool IsWorkDay 
		{
			get 
			{
				return this.isWorkDay;
			}
			set 
			{
				if ( this.isWorkDay != value ) 
				{
					this.isWorkDay = value;

					this.NotifyPropChange( PropertyIds.IsWorkDay );
				}
			}
		}

		// This method is used by VS.NET to determine when to 
		// persist the property value by calling InitializeComponent().
		//
		protected bool ShouldSerializeIsWorkDay()
		{
			// The comparison is against the per-day default rather than a single constant, so
			// false is persisted for Monday but not for Sunday.
			return (this.isWorkDay != IsWorkDayDefault( this.dayOfWeek ));
		}

		/// <summary>
		/// Resets the IsWorkDay property to its default value for this day of the week.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetIsWorkDay()
		{
			this.IsWorkDay = IsWorkDayDefault( this.dayOfWeek );
		}

		/// <summary>
		/// Returns the text representation of the DayOfWeek instance.
		/// </summary>		
		public override string ToString()
		{
			// Format "d1" writes at least one digit, so Tuesday gives "DayOfWeek [2] - Tuesday"
			// under an English culture.
			return String.Format( "DayOfWeek [{0}] - {1}", ((int)this.DayOfTheWeek).ToString("d1"), this.LongDescriptionResolved );
		}

		#region Default Values

		/// <summary>
		/// Static fields rather than constants, yet they are compared and assigned as fixed
		/// defaults; changing them at run time would change what counts as modified.
		/// </summary>
		private static string longDescriptionDefault = string.Empty;
        private static string shortDescriptionDefault = string.Empty;

        private static bool enabledDefault = true;
        private static bool visibleDefault = true;

		#endregion // Default Values

		/// <summary>
		/// Only Saturday and Sunday default to non-work days; every other defined value, and any
		/// undefined one, returns true.
		/// </summary>
		private static bool IsWorkDayDefault( DayOfWeekEnum dayOfWeek )
		{
			switch( dayOfWeek )
			{
				case DayOfWeekEnum.Sunday:
				case DayOfWeekEnum.Saturday:
					return false;
				default:
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Gets/sets the start time that this day is considered work day time.
		/// </summary>
		[ Editor( typeof( TimeUIEditorDropdown), typeof(UITypeEditor)), TypeConverter(typeof(TimeTypeConverter)) ]
		public DateTime WorkDayStartTime
		{
			get
			{
				return this.workDayStartTime;                 			
			}

			set
			{
				// Only the time of day is kept, so two values on different dates with the same
				// time compare equal and raise no notification.
				DateTime timeValue = UltraCalendarInfo.RemoveDate( value );
				if ( timeValue != this.workDayStartTime )
				{
					// Keeps start no later than end by moving the end forward. For example,
					// setting start to 18:00 while end is 17:00 makes both 18:00. The end field is
					// changed directly, so no WorkDayEndTime notification is raised.
					if( timeValue > this.workDayEndTime )
						this.workDayEndTime = timeValue;
					this.workDayStartTime = timeValue;

					this.NotifyPropChange( PropertyIds.WorkDayStartTime );
				}
			}
		}

		/// <summary>
		/// Returns true if the workDayStartTime setting will be persisted.
		/// </summary>
		public bool ShouldSerializeWorkDayStartTime()
		{
			return this.workDayStartTime != UltraCalendarInfo.workDayStartTimeDefault;
		}

		/// <summary>
		/// Resets the WorkDayStartTime to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetWorkDayStartTime()
		{
			this.WorkDayStartTime = UltraCalendarInfo.workDayStartTimeDefault;
		}

		/// <summary>
		/// Gets/sets the end time that this day is considered work day time.
		/// </summary>
		[ Editor( typeof( TimeUIEditorDropdown), typeof(UITypeEditor)), TypeConverter(typeof(TimeTypeConverter)) ]
		public DateTime WorkDayEndTime
		{
			get
			{
				return this.workDayEndTime;                 			
			}

			set
			{
				DateTime timeValue = UltraCalendarInfo.RemoveDate( value );
				if ( timeValue != this.workDayEndTime )
				{
					// Keeps end no earlier than start by moving the start back, again without a
					// separate start notification. Because of this, when restoring both times, the
					// order of the two assignments can change the result.
					if( timeValue < this.workDayStartTime )
						this.workDayStartTime = timeValue;
					this.workDayEndTime = timeValue;

					this.NotifyPropChange( PropertyIds.WorkDayEndTime );
				}
			}
		}

		/// <summary>
		/// Returns true if the workDayEndTime setting will be persisted.
		/// </summary>
		public bool ShouldSerializeWorkDayEndTime()
		{
			return this.workDayEndTime != UltraCalendarInfo.workDayEndTimeDefault;
		}

		/// <summary>
		/// Resets the WorkDayEndTime to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetWorkDayEndTime()
		{
			this.WorkDayEndTime = UltraCalendarInfo.workDayEndTimeDefault;
		}

		#endregion // Public Properties
	}
}
