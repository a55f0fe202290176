#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.Serialization ;
using Infragistics.Shared;
using Infragistics.Shared.Serialization ;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// This class represents a time slot.
    /// </summary>
    [Serializable()]
    public class TimeSlot : SubObjectBase, System.Runtime.Serialization.ISerializable
    {
        #region Private Vars

		// The DayView is needed for this object to function properly, but giving the DayView
		// a DayViewElement can create circular references. To avoid that problem this object,
		// and all private objects derived from SubObjectBase, use this dayView reference
		// for the "Element" rather than directly accessing the reference in SubObjectBase.
		private UltraDayView	dayView = null;
        private AppearanceHolder nonWorkingHourAppearanceHolder = null;
        private AppearanceHolder workingHourAppearanceHolder = null;
        private AppearanceHolder selectedAppearanceHolder = null;
        private TimeSlotsCollection timeSlotsCollection = null; 

        private DateTime startTime;
        private DateTime endTime;

		#endregion Private Vars

		#region Constructor

		internal TimeSlot(UltraDayView	dayView,
                          DateTime      startTime,
                          DateTime      endTime)
		{
			this.dayView = dayView;
            this.startTime = startTime;
            this.endTime   = endTime;

			// Runs before the appearance holders are created, so here it only clears fields that
			// are still null.
			this.PrivateReset();
		}

		#endregion Constructor

		#region Deserialization Constructor

		/// <summary>
		/// Constructor for implementing ISerializable.
		/// </summary>
		protected TimeSlot( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name, so unknown names are skipped and missing ones leave
			// their defaults in place.
			this.PrivateReset();

			SerializationEntry 		entry;
			SerializationInfoEnumerator
									en		= info.GetEnumerator();
			while ( en.MoveNext() )
			{	
				entry = en.Current;


				switch ( entry.Name )
				{
					case "NonWorkingHourAppearance":
						// The current holder is passed in as the default, which is kept if the
						// entry cannot be read.
						this.nonWorkingHourAppearanceHolder =
									(AppearanceHolder) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, 
									typeof(AppearanceHolder), this.nonWorkingHourAppearanceHolder );
						break;

					case "WorkingHourAppearance":
						this.workingHourAppearanceHolder =
									(AppearanceHolder) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, 
									typeof(AppearanceHolder), this.workingHourAppearanceHolder );
						break;

					case "SelectedAppearance":
						this.selectedAppearanceHolder =
									(AppearanceHolder) Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, 
									typeof(AppearanceHolder), this.selectedAppearanceHolder );
						break;

					case "StartTime":
						this.startTime =
							(DateTime)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, 
							typeof(System.DateTime), this.startTime );
						break;
                    
					case "EndTime":
						this.endTime =
							(DateTime)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry,
							typeof(System.DateTime), this.endTime );
						break;

					case "Tag":
						// Tag restoration is handled by the base class.
						this.DeserializeTag(entry);
						break;
				}
			}
		}
		#endregion Deserialization Constructor

		#region ISerializable.GetObjectData

		/// <summary>
		/// Returns serialization data for this TimeSlot.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{

			// Appearances are written only when set and not at their default, which keeps the
			// serialized data small.
			if ( this.ShouldSerializeNonWorkingHourAppearance()  )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
						"NonWorkingHourAppearance", this.nonWorkingHourAppearanceHolder );

			if ( this.ShouldSerializeWorkingHourAppearance()  )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
						"WorkingHourAppearance", this.workingHourAppearanceHolder );

			if ( this.ShouldSerializeSelectedAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
						"SelectedAppearance", this.selectedAppearanceHolder );

			this.SerializeTag( info );

			// Start and end times are always written, because the deserialization constructor has
			// no other source for them.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "StartTime", this.startTime );
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EndTime", this.endTime );
			
			// give derives a chance to add
			this.GetObjectData( info, context );
		}
		#endregion ISerializable.GetObjectData

		#region PrivateReset

		private void PrivateReset()
		{
			// Do not reset this.nonWorkingHourAppearanceHolder, rather unhook 
			// the event notifications.
			if ( this.HasNonWorkingHourAppearance )
			{
				// Unhooks from the Appearance object, although the getters subscribe on the holder
				// itself.
				this.nonWorkingHourAppearanceHolder.Appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.nonWorkingHourAppearanceHolder = null;
			}

			// Do not reset this.workingHourAppearanceHolder, rather unhook 
			// the event notifications.
			if ( this.HasWorkingHourAppearance )
			{
				this.workingHourAppearanceHolder.Appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.workingHourAppearanceHolder = null;
			}
		}

		#endregion PrivateReset

		#region Public methods, properties and events

		#region EnsureVisible

		/// <summary>
		/// Scrolls to this time slot
		/// </summary>
		/// <param name="forceIntoFirstVisibleTimeSlot">
		/// If true, forces the time slot into the very first visible time slot position. Otherwise, scrolls 
		/// the time slot into view needed, i.e. if the time slot is already visible, does nothing, otherwise
		/// if the time slot is before the first visible time slot, scrolls to the time slot into the very 
		/// first visible time slot. If the time slot is after the last visible time slot, scroll into the last 
		/// visible time slot.
		/// </param>
		public void EnsureVisible( bool forceIntoFirstVisibleTimeSlot )
		{
			// The position is found by searching the parent collection on each call, and a day
			// view must be attached.
			this.dayView.EnsureTimeSlotVisible( this.Index, forceIntoFirstVisibleTimeSlot );
		}

		#endregion EnsureVisible

		#region DayView
		/// <summary>
		/// The DayView this TimeSlot belongs to.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable(false) ]
		public UltraDayView DayView
		{
			get  
			{
				return this.dayView;
			}
		}
		#endregion DayView

		#region EndTime
		/// <summary>
		/// The end time of the time slot.
		/// </summary>
		[
		LocalizedCategoryAttribute( "LC_Data" ),
		LocalizedDescriptionAttribute( "LD_TimeSlot_P_EndTime" ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public DateTime EndTime
		{
			get 
			{	
				return this.endTime;
			}
		}
		#endregion EndTime

		#region Index

		/// <summary>
		/// Relative index of this object in the parent collection
		/// </summary>
		[
		LocalizedCategoryAttribute( "LC_Data" ),
		LocalizedDescriptionAttribute( "LD_TimeSlot_P_Index" ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int Index
		{
			// A linear search costs O(n) per call, and the value is -1 if the slot is not in its
			// ParentCollection.
			get { return this.ParentCollection.IndexOf( this ); }
		}

		#endregion // Index

		#region IsVisible

		/// <summary>
		/// Determines if this time slot is visible in the current view.
		/// </summary>
		[
		LocalizedCategoryAttribute( "LC_Data" ),
		LocalizedDescriptionAttribute( "LD_TimeSlot_P_IsVisible" ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool IsVisible
		{
			get
			{
				// Visible means the index is in the half-open range from FirstVisibleTimeSlotIndex
				// up to that index plus TotalVisibleTimeSlots.
				return this.Index >= this.DayView.FirstVisibleTimeSlotIndex &&
					this.Index < ( this.DayView.FirstVisibleTimeSlotIndex + this.DayView.TotalVisibleTimeSlots );
			}
		}

		#endregion // IsVisible

		#region NonWorkingHourAppearance
		/// <summary>
		/// Gets/sets the appearance of time slot when time falls on non-working hours.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ),
		  LocalizedDescription( "LD_TimeSlot_P_NonWorkingHourAppearance" ), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public AppearanceBase NonWorkingHourAppearance
		{
			get 
			{
				// The holder is created lazily on first read, so reading the property alone does
				// not make HasNonWorkingHourAppearance true.
				if ( this.nonWorkingHourAppearanceHolder == null )
				{
					this.nonWorkingHourAppearanceHolder = new AppearanceHolder( );
                    this.nonWorkingHourAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is re-pointed at the day view's shared appearances on every access,
				// so a view attached later through InitControl is picked up.
				if ( null != this.DayView )
					this.nonWorkingHourAppearanceHolder.Collection = this.DayView.Appearances;

				return this.nonWorkingHourAppearanceHolder.Appearance;
			}
			set 
			{
				// A change notification is raised only when the value actually differs, or when no
				// appearance has been set yet.
				if ( this.nonWorkingHourAppearanceHolder == null ||
					!this.nonWorkingHourAppearanceHolder.HasAppearance ||
					value != this.nonWorkingHourAppearanceHolder.Appearance )
				{
                    if ( this.nonWorkingHourAppearanceHolder == null )
					{
						this.nonWorkingHourAppearanceHolder = new AppearanceHolder( );
                        this.nonWorkingHourAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.DayView )
						this.nonWorkingHourAppearanceHolder.Collection = this.DayView.Appearances;

					this.nonWorkingHourAppearanceHolder.Appearance = value;

					// Fire the prop change notifications.
					//
					this.NotifyPropChange( PropertyIds.NonWorkingHourAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if NonWorkingHourAppearance has been set.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasNonWorkingHourAppearance
		{
			get { return null != this.nonWorkingHourAppearanceHolder && this.nonWorkingHourAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Resets the NonWorkingHourAppearance to default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetNonWorkingHourAppearance( )
		{
			if ( this.HasNonWorkingHourAppearance )
			{
				this.nonWorkingHourAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NonWorkingHourAppearance );
			}
		}

		/// <summary>
		/// Returns true if the NonWorkingHourAppearance should be serialized.
		/// </summary>
		protected bool ShouldSerializeNonWorkingHourAppearance( )
		{
			// Both the presence check and the holder's own check must pass before the appearance
			// is serialized.
			return this.HasNonWorkingHourAppearance && this.nonWorkingHourAppearanceHolder.ShouldSerialize( );
		}
		#endregion NonWorkingHourAppearance

		#region SelectedAppearance
		/// <summary>
		/// Gets/sets the appearance of time slot cell when it is selected.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" )]
		[ LocalizedDescription( "LD_TimeSlot_P_SelectedAppearance" ), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public AppearanceBase SelectedAppearance
		{
			get 
			{
				if ( this.selectedAppearanceHolder == null )
				{
					this.selectedAppearanceHolder = new AppearanceHolder( );
                    this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.DayView )
					this.selectedAppearanceHolder.Collection = this.DayView.Appearances;

				return this.selectedAppearanceHolder.Appearance;
			}
			set 
			{
				if ( this.selectedAppearanceHolder == null ||
					!this.selectedAppearanceHolder.HasAppearance ||
					value != this.selectedAppearanceHolder.Appearance )
				{
					if ( this.selectedAppearanceHolder == null )
					{
						this.selectedAppearanceHolder = new AppearanceHolder( );
                        this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.DayView )
						this.selectedAppearanceHolder.Collection = this.DayView.Appearances;

					this.selectedAppearanceHolder.Appearance = value;

					// Fire the prop change notifications.
					//
					this.NotifyPropChange( PropertyIds.SelectedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if SelectedAppearance has been set.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSelectedAppearance
		{
			get { return null != this.selectedAppearanceHolder && this.selectedAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Resets the SelectedAppearance to default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedAppearance( )
		{
			if ( this.HasSelectedAppearance )
			{
				this.selectedAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.SelectedAppearance );
			}
		}

		/// <summary>
		/// Returns true if the SelectedAppearance should be serialized.
		/// </summary>
		protected bool ShouldSerializeSelectedAppearance( )
		{
			return this.HasSelectedAppearance && this.selectedAppearanceHolder.ShouldSerialize( );
		}
		#endregion SelectedAppearance

		#region StartTime
		/// <summary>
		/// The start time of the time slot.
		/// </summary>
		[
		LocalizedCategoryAttribute( "LC_Data" ),
		LocalizedDescriptionAttribute( "LD_TimeSlot_P_StartTime" ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public DateTime StartTime
		{
			get 
			{	
				return this.startTime;
			}
		}
		#endregion StartTime

		#region WorkingHourAppearance
		/// <summary>
		/// Gets/sets the appearance of time slot when time falls on working hours.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ),
		  LocalizedDescription( "LD_TimeSlot_P_WorkingHourAppearance" ), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public AppearanceBase WorkingHourAppearance
		{
			get 
			{
				if ( this.workingHourAppearanceHolder == null )
				{
					this.workingHourAppearanceHolder = new AppearanceHolder( );
                    this.workingHourAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.DayView )
					this.workingHourAppearanceHolder.Collection = this.DayView.Appearances;

				return this.workingHourAppearanceHolder.Appearance;
			}
			set 
			{
				if ( this.workingHourAppearanceHolder == null ||
					!this.workingHourAppearanceHolder.HasAppearance ||
					value != this.workingHourAppearanceHolder.Appearance )
				{
					if ( this.workingHourAppearanceHolder == null )
					{
						this.workingHourAppearanceHolder = new AppearanceHolder( );
                        this.workingHourAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.DayView )
						this.workingHourAppearanceHolder.Collection = this.DayView.Appearances;

					this.workingHourAppearanceHolder.Appearance = value;

					// Fire the prop change notifications.
					//
					this.NotifyPropChange( PropertyIds.WorkingHourAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if WorkingHourAppearance has been set.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasWorkingHourAppearance
		{
			get { return null != this.workingHourAppearanceHolder && this.workingHourAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Resets the WorkingHourAppearance to default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetWorkingHourAppearance( )
		{
			if ( this.HasWorkingHourAppearance )
			{
				this.workingHourAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.WorkingHourAppearance );
			}
		}

		/// <summary>
		/// Returns true if the WorkingHourAppearance should be serialized.
		/// </summary>
		protected bool ShouldSerializeWorkingHourAppearance( )
		{
			return this.HasWorkingHourAppearance && this.workingHourAppearanceHolder.ShouldSerialize( );
		}
		#endregion WorkingHourAppearance

		#endregion Public methods, properties and events

        #region Internal Methods/Properties

        internal TimeSlotsCollection ParentCollection
        {
            get { return this.timeSlotsCollection; }
            set { this.timeSlotsCollection = value; }
        }


        internal DateTime StartTimeForAdditionalTimeSlot
        {
            get
            {
                if (!this.DayView.AdditionalTimeZoneVisible)
                {
                    return this.StartTime;
                }

                DateTime todayMidnight = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0);
                // The local UTC offset is taken at today's midnight, so a daylight-saving change
                // later in the day is not reflected.
                TimeSpan localOffset = TimeZone.CurrentTimeZone.GetUtcOffset(todayMidnight);

                // If the additional zone's offset is the exact negative of the local one, the
                // slot's own start time is returned unchanged.
                if (localOffset.Hours == -this.DayView.AdditionalTimeZoneUtcOffset.Hours &&
                    localOffset.Minutes == -this.DayView.AdditionalTimeZoneUtcOffset.Minutes)
                {
                    return this.StartTime;
                }

                // Only the hour and minute are converted. For example, with local +2:00, offset
                // +5:00, and a 10:00 slot: 10:00 minus 2:00 is 8:00, and minus 5:00 gives 3:00.
                DateTime slotTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, this.StartTime.Hour, this.StartTime.Minute, 0);
                DateTime utcTime = slotTime.Subtract(localOffset);
                slotTime = utcTime.Subtract(this.DayView.AdditionalTimeZoneUtcOffset);

                // The converted hour and minute are put back on the slot's original date, so a
                // wrap past midnight does not change the day.
                return new DateTime(this.StartTime.Year, this.StartTime.Month, this.StartTime.Day, slotTime.Hour, slotTime.Minute, 0);
            }
        }

        internal void InitControl(UltraDayView dayView)
        {
            this.dayView = dayView;
        }

        /// <summary>
        /// Checks whether or not this time slot spans a specifed time.
        /// </summary>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        /// <returns></returns>
        internal bool ContainsTime(int hour, int minute)
        {
            // The range is compared in minutes since midnight with both ends inclusive. For
            // example, 9:30 is 570, which lies inside a 9:00 to 9:30 slot (540 to 570).
            int temp = hour * 60 + minute;

            return (temp >= (this.startTime.Hour * 60 + this.startTime.Minute) &&
                temp <= (this.endTime.Hour * 60 + this.endTime.Minute));
        }


		internal DateTime GetStartDateTimeOnDate(DateTime date)
		{
			// Seconds are dropped, and only the hour and minute of the slot are carried over to
			// the given date.
			return new DateTime(date.Year, date.Month, date.Day, this.startTime.Hour, this.startTime.Minute, 0);
		}

		internal DateTime GetEndDateTimeOnDate(DateTime date)
		{
			return new DateTime(date.Year, date.Month, date.Day, this.endTime.Hour, this.endTime.Minute, 0);
		}
        #endregion Internal Methods/Properties

		#region SubObject Implementation and miscellaneous
		#region GetObjectData

		/// <summary>
		/// Override this method when deriving this class to increase serialization performance. Add name value 
		/// pairs to the SerializationInfo object using the SerializationInfo.AddValue method. 
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}
		#endregion GetObjectData

		#endregion SubObject Implementation and miscellaneous
    }
}
