namespace Infragistics.Win.UltraWinSchedule
{
    using System;
    using System.ComponentModel;
    using System.Security.Permissions;
    using System.Text;
	using System.Runtime.Serialization;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

    /// <summary>Year object.</summary>
	[Serializable()]
    public class Year : SubObjectBase, ISerializable
    {
		#region ConstructorAndInitializers

		/// <summary>Year object constructor.</summary>
		internal Year( UltraCalendarInfo owningCalendarInfo, int year )
		{
			this.owningCalendarInfo	= owningCalendarInfo;
			this.year				= year;

			this.Reset();

			this.UpdateWeekVersionInfo();
		}

		#region UpdateWeekVersionInfo

		/// <summary>
		/// The cached week data depends on the calendar's week settings. It is recomputed only when
		/// CalendarInfo.WeekVersion has moved on since the last computation.
		/// </summary>
		private void UpdateWeekVersionInfo()
		{
			// CalendarInfo must be set before this runs. With a null owner, the property access
			// throws.
			if (this.weekVersion != this.CalendarInfo.WeekVersion)
			{
				this.startOfWeekOne = this.CalendarInfo.GetDateForFirstDayOfWeek(1, this.year);
				// Weeks past this number do not exist in this year, and GetWeek refuses to create
				// them.
				this.lastWeekInYear = this.CalendarInfo.LastWeekNumberInYear(this.year);

				// Clear references to weeks that are not valid
				for (int i = this.lastWeekInYear+1; i <= Infragistics.Win.UltraWinSchedule.WeekOfYear.maxWeekNumber; i++)
				{
					// Week n lives at index n-1. With a last week of 52, slots 52 and 53 (weeks 53
					// and 54) are cleared.
					Week week = this.weeks[i-1];
					if (week != null)
					{
						// The handler is removed before the reference is dropped, so a discarded
						// week can no longer forward changes into this year.
						week.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler);
						this.weeks[i-1] = null;
					}
				}

				// The version is stored last, so the recomputation happens once per settings
				// change.
				this.weekVersion = this.CalendarInfo.WeekVersion;
			}
		}

		#endregion UpdateWeekVersionInfo

        #endregion	// ConstructorAndInitializers

        #region Utility routines

		#region Reset

		/// <summary>
		/// Resets this object to its default values.
		/// </summary>
		public void Reset()
		{
			this.Reset( false );
		}

		/// <summary>
		/// Passing true also clears the initialize-event flags, so the next access to this year,
		/// its months and its weeks fires the initialize events again.
		/// </summary>
		internal void Reset( bool resetInitializedFlag )
		{
			this.ResetEnabled();

			this.ResetStartOfWeekOne( );

			base.ResetTag();

			if ( resetInitializedFlag )
				this.wasInitializeEventInvoked = false;

			// Months and weeks are reset in place. Existing instances and their handlers are kept.
			this.ResetMonths( resetInitializedFlag );
			this.ResetWeeks( resetInitializedFlag );
		}

		private void ResetMonths( bool resetInitializedFlag )
		{
			for ( int i = 0; i < this.months.Length; i++ )
			{
				if ( null != this.months[ i ] )
				{
					this.months[ i ].Reset( resetInitializedFlag );

					if ( resetInitializedFlag )
						this.months[i].WasInitializeEventInvoked = false;
				}
			}
		}

		private void ResetWeeks( bool resetInitializedFlag )
		{
			for ( int i = 0; i < this.weeks.Length; i++ )
			{
				if ( null != this.weeks[ i ] )
				{
					this.weeks[ i ].Reset( resetInitializedFlag );

					if ( resetInitializedFlag )
						this.weeks[i].WasInitializeEventInvoked = false;
				}
			}
		}

		#endregion Reset

		#region MonthExists

		internal bool MonthExists( int month )
		{
			// Months are 1-based. Month n is stored at index n-1.
			if ( month < 1 || month > 12 )
				{
					System.Text.StringBuilder text = new System.Text.StringBuilder( );
					text.Append( "Invalid value '" ); text.Append( month.ToString( ) ); text.Append( "' supplied for month number.  Must be in the range 1-12.");
					throw new ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentOutOfRangeException_112" ), text.ToString( ) );
				}

			// This only reports whether the month was created. Unlike GetMonth, it never creates
			// one.
			return null != this.months[ month - 1 ];
		}

		#endregion // MonthExists

		#region WeekExists

		internal bool WeekExists( int week )
		{
			if ( week < WeekOfYear.minWeekNumber || week > WeekOfYear.maxWeekNumber )
				{
					System.Text.StringBuilder text = new System.Text.StringBuilder( );
					text.Append( "Invalid value '" ); text.Append( week.ToString( ) ); text.Append( "' supplied for week number.  Must be in the range 1-54.");
					throw new ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentOutOfRangeException_114" ), text.ToString( ) );
				}

			// This reports whether the week object exists, not whether the week falls within this
			// year.
			return null != this.weeks[ week - 1 ];
		}

		#endregion // WeekExists

		#region GetMonth

		internal Month GetMonth( int month )
		{
			if ( month < 1 || month > 12 )
				{
					System.Text.StringBuilder text = new System.Text.StringBuilder( );
					text.Append( "Invalid value '" ); text.Append( month.ToString( ) ); text.Append( "' supplied for month number.  Must be in the range 1-12.");
					throw new ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentOutOfRangeException_112" ), text.ToString( ) );
				}

			// Months are created on first request, and only requested months take memory.
			if (null == this.months[ month - 1 ] )
			{
				this.months[ month - 1 ] = new Month( this.owningCalendarInfo, this, month );
				// The new month's changes are routed through OnSubObjectPropChanged and reported
				// as Month changes.
				this.months[ month - 1 ].SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			// The initialize event is fired on first access, for both new and existing months.
			this.months[ month - 1 ].VerifyInitializeEventWasInvoked();

			return this.months[ month - 1 ];
		}

		#endregion // GetMonth

		#region GetWeek

		internal Week GetWeek( int week )
		{
			if ( week < WeekOfYear.minWeekNumber || week > WeekOfYear.maxWeekNumber )
				{
					System.Text.StringBuilder text = new System.Text.StringBuilder( );
					text.Append( "Invalid value '" ); text.Append( week.ToString( ) ); text.Append( "' supplied for week number.  Must be in the range 1-54.");
					throw new ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentOutOfRangeException_114" ), text.ToString( ) );
				}

			// The week cache is refreshed first, so both the lastWeekInYear check and any cleared
			// slots reflect the current week settings.
			this.UpdateWeekVersionInfo();

			if (null == this.weeks[ week - 1 ] )
			{
				// Only weeks not yet created are checked against the year's length. An existing
				// object is returned as is.
				if ( week > this.lastWeekInYear )
				{
					string text = this.CalendarInfo.WeekDoesNotExistErrorString(week, this.year);
					throw new ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentOutOfRangeException_49" ), text );
				}

				// The week is created on demand and subscribed to, the same way as months.
				this.weeks[ week - 1 ] = new Week( this.owningCalendarInfo, this, week );
				this.weeks[ week - 1 ].SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			this.weeks[ week - 1 ].VerifyInitializeEventWasInvoked();

			return this.weeks[ week - 1 ];
		}

		#endregion // GetWeek

		#endregion // Utility routines

		#region Serialization/Deserialization

		#region ISerializable

		/// <summary>
		/// Constructor used for deserialization
        /// </summary>
        /// <param name="info">An object that holds all the data needed to serialize or deserialize this instance</param>
        /// <param name="context">Describes the source and destination of a given serialized stream and provides an additional caller-defined context</param>
        protected Year( SerializationInfo info, StreamingContext context )
        {
            this.owningCalendarInfo	=	null;
            // Year 0 is only a placeholder here. The "YearNumber" entry replaces it during the
            // loop below.
            this.year				=	0; // year 0 in the ctor is OK!

            // Both arrays are allocated before Reset runs, because Reset walks them.
            this.months				=	new Month[ 12 ];
            this.weeks				=	new Week[ 54 ];
			this.appointments		=	null;
			this.holidays			=	null;
			this.notes				=	null;

			// A version of -1 forces UpdateWeekVersionInfo to recompute the week data the first
			// time it is called.
			this.weekVersion		=	-1;
			this.lastWeekInYear		=	-1;
			this.wasInitializeEventInvoked = false;

            // Reset runs before the entries are read, so values from the stream override the
            // defaults.
            this.Reset( );

            SerializationEntry serEntry;
            SerializationInfoEnumerator serEnum = info.GetEnumerator( );
            
			while( serEnum.MoveNext( ) )
            {
                serEntry = serEnum.Current;

				// Since the names of the months and weeks is their number, the switch
				// stmt won't handle them. Do the comparision using types.
				//
				if ( serEntry.ObjectType == typeof( Month ) )
				{
					this.months[ int.Parse( serEntry.Name ) - 1 ]
						= (Month)Utils.DeserializeProperty( serEntry, typeof( Month ),
							this.months[ int.Parse( serEntry.Name ) - 1 ] );
					continue;
				}
				else if ( serEntry.ObjectType == typeof( Week ) )
				{
					this.weeks[ int.Parse( serEntry.Name ) - 1 ]
						= (Week)Utils.DeserializeProperty( serEntry, typeof( Week ),
							this.weeks[ int.Parse( serEntry.Name ) - 1 ] );
					continue;
				}


                // Only named scalar entries reach here. Unknown names are ignored.
                switch( serEntry.Name )
                {
					case "Enabled":
						this.enabled				= (bool)Utils.DeserializeProperty( serEntry, typeof( bool ), this.enabled );
						break;

					case "Tag":
						base.DeserializeTag( serEntry );
						break;

					case "YearNumber":
						this.year				= (int)Utils.DeserializeProperty( serEntry, typeof( int ), this.year );
						break;
                }
            }   
        }

        /// <summary>
        /// Used by the runtime serialization infrastructure to serialized the Year object
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
			int i;
            // Only months that exist and hold non-default values are written.
            for ( i = 0; i < 12; i++ )
            {
				if ( null != this.months[ i ] && this.months[ i ].ShouldSerialize() )
					Utils.SerializeProperty( info, this.months[ i ].MonthNumber.ToString(), this.months[ i ]);
            }

			// The week cache is refreshed first, so weeks no longer valid under the current
			// settings are dropped and not written.
			this.UpdateWeekVersionInfo();


			// Each written week uses its week number as the entry name, which the deserialization
			// constructor parses back into an index.
			for ( i = 0; i < 54; i++ )
            {
				if ( null != this.weeks[ i ] && this.weeks[ i ].ShouldSerialize() )
					Utils.SerializeProperty( info, this.weeks[ i ].WeekNumber.ToString(), this.weeks[ i ] );
			}
            
			if ( this.ShouldSerializeEnabled() ) 
				Utils.SerializeProperty( info, "Enabled", this.enabled );

			base.SerializeTag( info );
            
			// YearNumber is always written, because the reader needs it to place the restored
			// months.
			Utils.SerializeProperty( info, "YearNumber", this.year );
        }
		#endregion	// ISerializable

		#region ShouldSerialize

		internal bool ShouldSerialize( )
		{
			// This returns true when Enabled, Tag or any month or week has a non-default value.
			if ( this.ShouldSerializeEnabled() || base.ShouldSerializeTag( ) )
				return true;

			for ( int i = 0; i < 12; i++ )
				if ( null != this.months[ i ] && this.months[ i ].ShouldSerialize() )
					return true;

			for ( int i = 0; i < 54; i++ )
				if ( null != this.weeks[ i ] && this.weeks[ i ].ShouldSerialize() )
					return true;

			return false;
		}

		#endregion // ShouldSerialize

		#region InitCalendarInfo
		internal 
			void InitCalendarInfo( UltraCalendarInfo owningCalendarInfo )
		{
			this.owningCalendarInfo = owningCalendarInfo;

			// Restored months and weeks get their owner and subscription here, since the
			// deserialization constructor could not set them.
			for ( int i = 0; i < 12; i++ )
			{
				if ( this.months[ i ] != null )
				{
					this.months[ i ].InitCalendarInfo( owningCalendarInfo, this);
					// Months restored by deserialization have no handler attached yet, and this
					// call subscribes them.
					this.months[ i ].SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}

			for ( int i = 0; i < 54; i++ )
			{
				if ( this.weeks[ i ] != null )
				{
					this.weeks[ i ].InitCalendarInfo( owningCalendarInfo, this);
					this.weeks[ i ].SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}

		}
		#endregion	// InitCalendarInfo

		#endregion	// Serialization/Deserialization

        #region CalendarInfo

        /// <summary>Returns the reference to the owning calendar-info.</summary>
		public UltraCalendarInfo CalendarInfo
		{
			get { return this.owningCalendarInfo; }
		}

		#endregion	// CalendarInfo

		#region Appointments

        /// <summary>Appointment array.</summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_Year_P_Appointments")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AppointmentsSubsetCollection Appointments
		{
			get
			{
				if ( this.appointments == null )
				{
					// Each collection covers January 1 through December 31 of this year. The year
					// must lie in DateTime's range, so year 0 throws here.
					this.appointments = new AppointmentsSubsetCollection( this.owningCalendarInfo, new DateTime(this.year,1,1), new DateTime(this.year,12,31), true );
				}

				return this.appointments;
			}
		}
		#endregion	// Appointments

		#region Holidays

        /// <summary>Holiday array.</summary>
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription( "LD_Year_P_Holidays" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public HolidaysSubsetCollection Holidays
		{
			get
			{
				if (this.holidays==null)
				{
					this.holidays = new HolidaysSubsetCollection( this.owningCalendarInfo, new DateTime(this.year,1,1), new DateTime(this.year,12,31) );
				}

				return this.holidays;
			}
		}
		#endregion	// Holidays

		#region Notes

        /// <summary>Note array.</summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_Year_P_Notes")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public NotesSubsetCollection Notes
		{
			get
			{
				if (this.notes==null)
				{
					this.notes = new NotesSubsetCollection( this.owningCalendarInfo, new DateTime(this.year,1,1), new DateTime(this.year,12,31) );
				}

				return this.notes;
			}
		}
		#endregion	// Notes

		#region Enabled

        /// <summary>Gets/Sets whether or not data is displayable and selectable.</summary>
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("LD_Year_P_Enabled")]
		public bool Enabled							{ get { return this.enabled;	}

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
		/// Returns true of the value for Enabled has been set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is other then the default value; otherwise it will return false.</returns>
		protected bool ShouldSerializeEnabled()
		{
			bool enabled = true;
			return this.enabled != enabled;
		}

		/// <summary>
		/// Resets the value for the property Enabled to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}

		#endregion	// Enabled

		#region YearNumber

        /// <summary>Returns the year (gregorian year).</summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("LD_Year_P_YearNumber")]
		public int YearNumber						{ get { return this.year;	}	}

		/// <summary>
		/// Returns true of the value for YearNumber has been set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is other than the default value; otherwise it will return false.</returns>
		protected bool ShouldSerializeYearNumber()
		{
			// Always serialize the Year because it is used on deserialization 
			// to identify the Year to which the associated months will be added.
			return true;
		}
		#endregion	// YearNumber



        #region HasActivity

        /// <summary>Returns true if the year has activity.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasActivity
		{
			// Reading this property creates all three collections if they do not exist yet.
			get { return this.Appointments.Count > 0 || this.Holidays.Count>0 || this.Notes.Count>0; }
		}
		#endregion	// HasActivity

		#region IsLeapYear

        /// <summary>Returns true if the year is leap year.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsLeapYear
		{
			get { return System.DateTime.IsLeapYear( this.year); }
		}
		#endregion	// IsLeapYear

		#region StartOfWeekOne

        /// <summary>Returns the first day of week one of this year.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal System.DateTime StartOfWeekOne
		{
			get 
			{
				this.UpdateWeekVersionInfo();
				// MinValue marks "not computed", so a reset value is recomputed on the next read.
				if (this.startOfWeekOne == Year.startOfWeekOneDefault )
					this.startOfWeekOne = this.CalendarInfo.GetDateForFirstDayOfWeek( 1, this.year );
				return this.startOfWeekOne; 
			}
		}

		/// <summary>
		/// Resets the value for the property StartOfWeekOne to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal void ResetStartOfWeekOne()
		{
			this.startOfWeekOne = Year.startOfWeekOneDefault ;
		}

		#endregion	// StartOfWeekOne

		#region EnabledResolved

		/// <summary>Returns whether the year or any if its contents are enabled.</summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_Year_P_EnabledResolved") ]
		public bool EnabledResolved
		{
			get
			{
				// The answer comes from the owner's IsYearEnabled for this year number. A null
				// owner throws here.
				return this.owningCalendarInfo.IsYearEnabled( this.year );
			}
		}

		#endregion // EnabledResolved

		#region OnSubObjectPropChanged

		/// <summary>
		/// Handles the prop change notifications for week and month elements.
		/// </summary>
		/// <param name="propChange">Source of the notification.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The exact type is compared, so a subclass of Month or Week forwards nothing.
			if ( propChange.Source.GetType() == typeof( Month ) )
				this.NotifyPropChange( PropertyIds.Month, propChange );
			else if ( propChange.Source.GetType() == typeof( Week ) )
				this.NotifyPropChange( PropertyIds.Week, propChange );
		}
		#endregion //OnSubObjectPropChanged

		#region ToString

		/// <summary>
		/// Overridden. Returns the string representation of this object.
		/// </summary>
		/// <returns>A string representing this object.</returns>
		public override string ToString()
		{
			return this.GetType( ).Name + " {YearNumber = " + this.YearNumber.ToString() + "}";
		}

		#endregion //ToString

		#region Member Vars

		private UltraCalendarInfo	owningCalendarInfo	=	null;
        private int					year				=	0; // year 0 in the ctor is OK!

		/// <summary>
		/// The default value for the "Enabled" property
		/// </summary>
		private const bool enabledDefault = true;

		private bool				enabled;
        private System.DateTime		startOfWeekOne;
		/// <summary>
		/// MinValue is the "not yet computed" marker that StartOfWeekOne checks for.
		/// </summary>
		private static System.DateTime startOfWeekOneDefault = System.DateTime.MinValue;

        private Month[]				months = new Month[ 12 ];
        private Week[]				weeks = new Week[ 54 ];

        private AppointmentsSubsetCollection appointments	= null;
        private HolidaysSubsetCollection holidays			= null;
		private NotesSubsetCollection notes					= null;

		/// <summary>
		/// -1 never matches a real WeekVersion, so the first call always computes the week data.
		/// </summary>
		private int weekVersion = -1;
		/// <summary>
		/// -1 means "not computed". UpdateWeekVersionInfo must run before GetWeek compares against
		/// it.
		/// </summary>
		private int lastWeekInYear = -1;
		private bool wasInitializeEventInvoked = false;


		#endregion	// Member Vars

		#region WasInitializeEventInvoked

		internal bool WasInitializeEventInvoked
		{
			get
			{
				return this.wasInitializeEventInvoked;
			}
			set
			{
				this.wasInitializeEventInvoked = value;
			}
		}

		internal void VerifyInitializeEventWasInvoked( )
		{
			// The event is skipped while no owner is attached, and it fires later once one is.
			if ( ! this.wasInitializeEventInvoked && null != this.owningCalendarInfo )
			{
				// The flag is set before the event fires, so a handler that accesses this year
				// again does not trigger the event a second time.
				this.wasInitializeEventInvoked = true;
				this.owningCalendarInfo.FireInitializeYear( new InitializeYearEventArgs( this ) );
			}
		}

		#endregion	// WasInitializeEventInvoked

	}
}
