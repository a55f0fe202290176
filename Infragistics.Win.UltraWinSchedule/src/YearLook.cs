using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Contains all the look related properties for a particular year.
    /// Use the UltraCalendarLook.YearsLook collection to access or create this object.
	/// </summary>
	[ Serializable() ]
	public class YearLook : Infragistics.Shared.SubObjectBase, ISerializable		
	{

		
		#region Serialization

		// optimization - use statics for serialize tag strings so they are the
		// same object and can therefore be compared by reference
		private const string serializeTag							= "Tag";
        private const string serializeAppearance					= "Appearance";
        private const string serializeDayAppearance					= "DayAppearance";
        private const string serializeMonthAppearance				= "MonthAppearance";
        private const string serializeMonthHeaderAppearance			= "MonthHeaderAppearance";
        private const string serializeYear							= "Year";
        private const string serializeMonthsOfYear					= "MonthsOfYear";
        private const string serializeWeeksOfYear					= "WeeksOfYear";
		
		#endregion //Serialization
		
		#region Private Members

		// owning UltraCalendarLook object - can be null if not created from the
        // YearsLook collection
		private UltraCalendarLook	owningCalendarLook = null;

        // appearance properties
        //
        private AppearanceHolder	appearance				= null;	
        private AppearanceHolder	dayAppearance			= null;	
        private AppearanceHolder	monthAppearance			= null;
        private AppearanceHolder	monthHeaderAppearance	= null;
		private int					year					= 0;
		private MonthsOfYearLookCollection	monthsOfYear	= null;
        private WeeksOfYearLookCollection	weeksOfYear		= null;
		
		#endregion Private Members	

		#region Constructors

		/// <summary>
		/// Internal so that instances are made only through the YearsLook collection, which passes
		/// the owner and the year. The owner may be null here and can be attached later through
		/// InitCalendarLook.
		/// </summary>
		internal YearLook( UltraCalendarLook owningCalendarLook, int year )
		{
            this.year = year;
			this.owningCalendarLook = owningCalendarLook;
		}

		/// <summary>
		/// constructor used for deserialization
		/// </summary>
		protected YearLook ( SerializationInfo info, StreamingContext context )
		{
            // Reset runs first so that every property starts from its default, and the loop below
            // then overwrites only the entries found in the stream. Any property that was never
            // serialized keeps its default value.
            this.Reset();

			// Use the SerializationInfo.GetEnumerator method to retrieve data
			// from the SerializationInfo object. Each item is a name value
			// pair stored as an object of type System.Runtime.Serialization.SerializationEntry.
			// The Name of the SerializationEntry indicates the serialized
			// member and the ObjectType of the SerializationEntry
			// indicates the type of the serialized member. 
			foreach (SerializationEntry entry in info) 
			{
				// The tag names are constant strings, so the switch matches each saved name to its
				// field. A name not listed here falls through to the default branch.
				switch(entry.Name)
				{
					case serializeAppearance:
						appearance = (AppearanceHolder)
                            Utils.DeserializeProperty(entry, typeof(AppearanceHolder), appearance);
						break;

					case serializeDayAppearance:
						dayAppearance = (AppearanceHolder)
                            Utils.DeserializeProperty(entry, typeof(AppearanceHolder), dayAppearance);
						break;

					case serializeMonthAppearance:
						monthAppearance = (AppearanceHolder)
                            Utils.DeserializeProperty(entry, typeof(AppearanceHolder), monthAppearance);
						break;

					case serializeMonthHeaderAppearance:
						monthHeaderAppearance = (AppearanceHolder)
                            Utils.DeserializeProperty(entry, typeof(AppearanceHolder), monthHeaderAppearance);
						break;

					case serializeTag:
						this.DeserializeTag( entry );
						break;

                    case serializeYear:
                        // The current value is passed as the fallback. A stream without a Year
                        // entry therefore leaves the year at its field default of zero, because
                        // the constructor never sets it.
                        year = (int)Utils.DeserializeProperty(entry, typeof(int), year);
                        break;						
					
					case serializeMonthsOfYear:
						// The collection is rebuilt without an owner at this stage. Its owner and
						// change handler are wired later, when InitCalendarLook is called.
						monthsOfYear = (MonthsOfYearLookCollection)Utils.DeserializeProperty(
							entry, typeof(MonthsOfYearLookCollection), this.monthsOfYear);
						break;

					case serializeWeeksOfYear:
						weeksOfYear = (WeeksOfYearLookCollection)Utils.DeserializeProperty(
							entry, typeof(WeeksOfYearLookCollection), this.weeksOfYear);
						break;



					default:
						// The message is only built and then dropped. An unknown entry is skipped
						// without an exception, so streams holding extra names still load.
						System.Text.StringBuilder b = new System.Text.StringBuilder();						
						b.Append("Invalid entry in de-serialization constructor.\n\r");
						b.Append("Object being de-serialized:" + this.GetType().Name + "\n\r");						
						b.Append("Invalid Entry:" + entry.ObjectType.Name + "\n\r");												
						break;
				}
			}
		}

		/// <summary>
		/// ISerializable method used to serialize object
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Year is always written, even when ShouldSerialize reports that nothing else is set.
			// Without it a restored object could not tell which year it applies to.
			Utils.SerializeProperty( info, serializeYear, this.year );
			
			this.SerializeTag( info );

            // Each appearance is written only when it holds a value worth saving, which keeps
            // default settings out of the stream. The deserializing constructor then leaves those
            // properties at their defaults.
            if ( this.ShouldSerializeAppearance( ) )
			    Utils.SerializeProperty( info, serializeAppearance, this.appearance );

            if ( this.ShouldSerializeDayAppearance( ) )
			    Utils.SerializeProperty( info, serializeDayAppearance, this.dayAppearance );

            if ( this.ShouldSerializeMonthAppearance( ) )
			    Utils.SerializeProperty( info, serializeMonthAppearance, this.monthAppearance );

            if ( this.ShouldSerializeMonthHeaderAppearance( ) )
			    Utils.SerializeProperty( info, serializeMonthHeaderAppearance, this.monthHeaderAppearance );

        
            // The nested collections are written only when they report content, so an empty or
            // never-created collection produces no entry.
            if ( this.ShouldSerializeMonthsOfYear( ) )
				Utils.SerializeProperty( info, serializeMonthsOfYear, this.monthsOfYear );

            if ( this.ShouldSerializeWeeksOfYear( ) )
				Utils.SerializeProperty( info, serializeWeeksOfYear, this.weeksOfYear );
        
		}

		#endregion Constructors
		
		#region Methods

		/// <summary>
		/// Attaches an owner after construction or deserialization. The appearance holders are
		/// pointed at the owner's shared Appearances collection, and the nested collections are
		/// hooked into change notification.
		/// </summary>
		internal void InitCalendarLook( UltraCalendarLook owningCalendarLook )
		{
            this.owningCalendarLook = owningCalendarLook;

			// With a null owner the holders keep whatever collection they already had. The nested
			// collections below are still initialized, and they receive the null owner.
			if (this.owningCalendarLook != null)
			{
                if (this.appearance != null)
                    this.appearance.Collection		= this.CalendarLook.Appearances;

                if (this.dayAppearance != null)
                    this.dayAppearance.Collection	= this.CalendarLook.Appearances;

                if (this.monthAppearance != null)
                    this.monthAppearance.Collection	= this.CalendarLook.Appearances;

                if (this.monthHeaderAppearance != null)
                    this.monthHeaderAppearance.Collection	= this.CalendarLook.Appearances;
			}

			if (this.weeksOfYear != null)
			{
				this.weeksOfYear.InitCalendarLook( this.CalendarLook );

				// Deserialized collections are created without this subscription. Without it,
				// changes inside them would not reach OnSubObjectPropChanged. Calling this method
				// twice would subscribe the handler twice.
				this.weeksOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( this.monthsOfYear != null)
			{
				this.monthsOfYear.InitCalendarLook( this.CalendarLook );

				this.monthsOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		
		#endregion Methods
	
		#region Base class overrides

        #region CalendarLook	
		/// <summary>
		/// Returns the owning UltraCalendarLook object
		/// </summary>
		[ Browsable(false) ]
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public UltraCalendarLook CalendarLook 
		{
			get
			{
				return this.owningCalendarLook;
			}
		}

		#endregion CalendarLook		
	
		#region Appearance				

        /// <summary>
		/// Used to access the <see cref="Infragistics.Win.UltraWinSchedule.YearLook.Appearance" /> property for this <see cref="Infragistics.Win.UltraWinSchedule.YearLook" />.
		/// </summary>
		[ LocalizedDescription("LD_YearLook_P_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]		
		public AppearanceBase Appearance
		{
			get
			{	
                // The holder is created lazily on first read, so even reading the property
                // allocates it. HasAppearance stays false until an appearance is actually set.
                if ( this.appearance == null )
                {
                    this.appearance = new AppearanceHolder(  );
                    this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

				// get the effective collection from the parent, if any
				if ( CalendarLook != null )
					this.appearance.Collection = CalendarLook.Appearances;
					
				return this.appearance.Appearance;
			}
			set	
			{
                // The setter does nothing and raises no notification only when a holder exists,
                // already has an appearance, and that appearance is the same reference as the
                // value.
                if ( null == this.appearance ||
						!this.appearance.HasAppearance ||
						value != this.appearance.Appearance)
				{
                    if ( this.appearance == null )
                    {
                        this.appearance = new AppearanceHolder(  );
                        this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

					if ( CalendarLook != null )
						this.appearance.Collection = CalendarLook.Appearances;

                    this.appearance.Appearance = value;
					
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the Appearance property has been set. (Read-only)
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get
			{
				return  this.appearance != null &&
						this.appearance.HasAppearance;
			}
		}

		/// <summary>
		/// Both checks are needed: HasAppearance also guards against a null holder before
		/// ShouldSerialize is called on it.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearance.ShouldSerialize( );
		}

        /// <summary>
		/// Called by the container to reset the <see cref="Infragistics.Win.UltraWinSchedule.YearLook.Appearance" /> property to its default setting.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearance()
		{
			// Resetting an appearance that was never set raises no change notification.
			if (this.HasAppearance)
			{
				this.appearance.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}		
		#endregion Appearance

		#region DayAppearance

        /// <summary>
		/// Used to access the <see cref="Infragistics.Win.UltraWinSchedule.YearLook.DayAppearance" /> property for this <see cref="Infragistics.Win.UltraWinSchedule.YearLook" />.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]		
		[ LocalizedDescription("LD_YearLook_P_DayAppearance") ]
		public AppearanceBase DayAppearance
		{
			get
			{	
				// Uses the same lazy-create and collection-refresh pattern as Appearance.
				if ( this.dayAppearance == null )			
				{
                    this.dayAppearance = new AppearanceHolder(  );
                    this.dayAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// get the effective collection from the parent, if any
				if ( CalendarLook != null )
					this.dayAppearance.Collection = CalendarLook.Appearances;

				return this.dayAppearance.Appearance;
			}
			set	
			{
                // Uses the same equality short-circuit as the Appearance setter.
                if ( null == this.dayAppearance ||
						!this.dayAppearance.HasAppearance ||
						value != this.dayAppearance.Appearance)
				{
                    if ( this.dayAppearance == null )
                    {
                        this.dayAppearance = new AppearanceHolder(  );
                        this.dayAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

					if ( CalendarLook != null )
						this.dayAppearance.Collection = CalendarLook.Appearances;

                    this.dayAppearance.Appearance = value;
					
					this.NotifyPropChange( PropertyIds.DayAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the DayAppearance property has been set. (Read-only)
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasDayAppearance
		{
			get
			{
				return  this.dayAppearance != null &&
						this.dayAppearance.HasAppearance;
			}
		}

		protected bool ShouldSerializeDayAppearance()
		{
			return this.HasDayAppearance && this.dayAppearance.ShouldSerialize( );
		}

        /// <summary>
		/// Called by the container to reset the <see cref="Infragistics.Win.UltraWinSchedule.YearLook.DayAppearance" /> property to its default setting.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetDayAppearance()
		{
			if (this.HasDayAppearance)
			{
				this.dayAppearance.Reset();
				this.NotifyPropChange(PropertyIds.DayAppearance);
			}
		}		
		#endregion DayAppearance

		#region MonthAppearance

        /// <summary>
		/// Used to access the <see cref="Infragistics.Win.UltraWinSchedule.YearLook.MonthAppearance" /> property for this <see cref="Infragistics.Win.UltraWinSchedule.YearLook" />.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]		
		[ LocalizedDescription("LD_YearLook_P_MonthAppearance") ]
		public AppearanceBase MonthAppearance
		{
			get
			{	
				// Uses the same lazy-create and collection-refresh pattern as Appearance.
				if ( this.monthAppearance == null )			
				{
                    this.monthAppearance = new AppearanceHolder(  );
                    this.monthAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// get the effective collection from the parent, if any
				if ( CalendarLook != null )
					this.monthAppearance.Collection = CalendarLook.Appearances;

				return this.monthAppearance.Appearance;
			}
			set	
			{
                // Uses the same equality short-circuit as the Appearance setter.
                if ( null == this.monthAppearance ||
						!this.monthAppearance.HasAppearance ||
						value != this.monthAppearance.Appearance)
				{
                    if ( this.monthAppearance == null )
                    {
                        this.monthAppearance = new AppearanceHolder(  );
                        this.monthAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

					if ( CalendarLook != null )
						this.monthAppearance.Collection = CalendarLook.Appearances;

                    this.monthAppearance.Appearance = value;
					
					this.NotifyPropChange( PropertyIds.MonthAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the MonthAppearance property has been set. (Read-only)
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasMonthAppearance
		{
			get
			{
				return  this.monthAppearance != null &&
						this.monthAppearance.HasAppearance;
			}
		}

		protected bool ShouldSerializeMonthAppearance()
		{
			return this.HasMonthAppearance && this.monthAppearance.ShouldSerialize();
		}

        /// <summary>
		/// Called by the container to reset the <see cref="Infragistics.Win.UltraWinSchedule.YearLook.MonthAppearance" /> property to its default setting.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetMonthAppearance()
		{
			if (this.HasMonthAppearance)
			{
				this.monthAppearance.Reset();
				this.NotifyPropChange(PropertyIds.MonthAppearance);
			}
		}		
		#endregion MonthAppearance

		#region MonthHeaderAppearance

        /// <summary>
		/// Used to access the <see cref="Infragistics.Win.UltraWinSchedule.YearLook.MonthHeaderAppearance" /> property for this <see cref="Infragistics.Win.UltraWinSchedule.YearLook" />.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]		
		[ LocalizedDescription("LD_YearLook_P_MonthHeaderAppearance") ]
		public AppearanceBase MonthHeaderAppearance
		{
			get
			{	
				// Uses the same lazy-create and collection-refresh pattern as Appearance.
				if ( this.monthHeaderAppearance == null )			
				{
                    this.monthHeaderAppearance = new AppearanceHolder(  );
                    this.monthHeaderAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// get the effective collection from the parent, if any
				if ( CalendarLook != null )
					this.monthHeaderAppearance.Collection = CalendarLook.Appearances;

				return this.monthHeaderAppearance.Appearance;
			}
			set	
			{
                // Uses the same equality short-circuit as the Appearance setter.
                if ( null == this.monthHeaderAppearance ||
						!this.monthHeaderAppearance.HasAppearance ||
						value != this.monthHeaderAppearance.Appearance)
				{
                    if ( this.monthHeaderAppearance == null )
                    {
                        this.monthHeaderAppearance = new AppearanceHolder(  );
                        this.monthHeaderAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
					if ( CalendarLook != null )
						this.monthHeaderAppearance.Collection = CalendarLook.Appearances;

                    this.monthHeaderAppearance.Appearance = value;
					
					this.NotifyPropChange( PropertyIds.MonthHeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the MonthHeaderAppearance property has been set. (Read-only)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable(false) ]
		public bool HasMonthHeaderAppearance
		{
			get
			{
				return  this.monthHeaderAppearance != null &&
						this.monthHeaderAppearance.HasAppearance;
			}
		}

		protected bool ShouldSerializeMonthHeaderAppearance()
		{
			return this.HasMonthHeaderAppearance && this.monthHeaderAppearance.ShouldSerialize();
		}


        /// <summary>
		/// Called by the container to reset the <see cref="Infragistics.Win.UltraWinSchedule.YearLook.MonthHeaderAppearance" /> property to its default setting.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetMonthHeaderAppearance()
		{
			if (this.HasMonthHeaderAppearance)
			{
				this.monthHeaderAppearance.Reset();
				this.NotifyPropChange(PropertyIds.MonthHeaderAppearance);
			}
		}		
		#endregion MonthHeaderAppearance		
	
		#region Year
        /// <summary>
		/// Returns the year this YearLook object applies to. (Read Only)
		/// </summary>	
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription("LD_YearLook_P_Year") ]
		public int Year
		{
			get
			{
                return this.year;
			}
		}
		#endregion Year
		#region MonthsOfYear
        /// <summary>
		/// Returns the MonthsOfYearLookCollection object.
		/// </summary>		
		[ Browsable(false) ]
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		internal MonthsOfYearLookCollection MonthsOfYear
		{
			get 
			{
				if (null == this.monthsOfYear)
				{	
					// Created on first access with the owner that is current at that moment. A
					// null owner is passed through unchanged.
					this.monthsOfYear = new MonthsOfYearLookCollection(this.CalendarLook);
			
					this.monthsOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.monthsOfYear;
			}
		}


		internal bool ShouldSerializeMonthsOfYear()
		{
			return this.monthsOfYear != null && this.monthsOfYear.ShouldSerialize();
		}


        /// <summary>
		/// Called by the container to reset the <see cref="Infragistics.Win.UltraWinSchedule.YearLook.MonthsOfYear" /> property to its default setting.
		/// </summary>
		internal void ResetMonthsOfYear()
		{
			// The handler is unsubscribed before the collection is dropped, so the old collection
			// stops forwarding changes to this object. The next read of MonthsOfYear creates a
			// fresh collection.
			if (this.monthsOfYear != null)
			{
				this.monthsOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.monthsOfYear.Reset();
				this.monthsOfYear = null;
			}	
		}
		#endregion MonthsOfYear	
	
		#region WeeksOfYear
        /// <summary>
		/// Returns the WeeksOfYearLookCollection object.
		/// </summary>		
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ Browsable( false ) ]
		internal WeeksOfYearLookCollection WeeksOfYear
		{
			get 
			{
				if (null == this.weeksOfYear)
				{	
					// Created on first access with the owner that is current at that moment. A
					// null owner is passed through unchanged.
					this.weeksOfYear = new WeeksOfYearLookCollection(this.CalendarLook);
			
					this.weeksOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.weeksOfYear;
			}
		}


		internal bool ShouldSerializeWeeksOfYear()
		{
			return this.weeksOfYear != null && this.weeksOfYear.ShouldSerialize();
		}


        /// <summary>
		/// Called by the container to reset the <see cref="Infragistics.Win.UltraWinSchedule.YearLook.WeeksOfYear" /> property to its default setting.
		/// </summary>
		internal void ResetWeeksOfYear()
		{
			// The handler is unsubscribed and the field cleared, so the next read of WeeksOfYear
			// builds a new collection.
			if (this.weeksOfYear != null)
			{
				this.weeksOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.weeksOfYear.Reset();
				this.weeksOfYear = null;
			}	
		}
		#endregion WeeksOfYear		
	
		#region Reset/ShouldSerialize

        /// <summary>
		/// Called by the parent object when the values of all the YearLook properties need to be reset back to their default values.
		/// </summary>
		public void Reset()
		{
            // The deserializing constructor calls this on an object that has no members set yet.
            // Each Reset call below does nothing when its field is still null.
            this.ResetTag();
            this.ResetAppearance();
            this.ResetDayAppearance();
            this.ResetMonthAppearance();
            this.ResetMonthHeaderAppearance();
			this.ResetMonthsOfYear();
            this.ResetWeeksOfYear();
		}

        /// <summary>
		/// Returns true if any of the YearLook's properties require serialization.
		/// </summary>
		public bool ShouldSerialize( )
		{
			// Year is not part of this check, so a YearLook that carries only a year reports that
			// it has nothing to save.
			return  this.ShouldSerializeTag() ||
                    this.ShouldSerializeAppearance() ||
                    this.ShouldSerializeDayAppearance() ||
                    this.ShouldSerializeMonthAppearance() ||
                    this.ShouldSerializeMonthHeaderAppearance() ||
					this.ShouldSerializeMonthsOfYear() ||
					this.ShouldSerializeWeeksOfYear();
		}

		/// <summary>
		/// Called when a sub object is modified.
		/// </summary>
		/// <param name="propChange">PropChangeInfo object that ascends from the changed object back to the start of the tree</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{	
			// The first matching source wins. Appearances are compared by their root appearance,
			// and the collections are compared by reference.
			if ( this.HasAppearance &&
						propChange.Source == this.appearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
			else
			if ( this.HasDayAppearance &&
						propChange.Source == this.dayAppearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.DayAppearance, propChange );
			else
			if ( this.HasMonthAppearance &&
						propChange.Source == this.monthAppearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.MonthAppearance, propChange );
			else
			if ( this.HasMonthHeaderAppearance &&
						propChange.Source == this.monthHeaderAppearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.MonthHeaderAppearance, propChange );
			else
			if (propChange.Source == this.monthsOfYear)
				this.NotifyPropChange( PropertyIds.MonthsOfYearLook, propChange );
			else
			if (propChange.Source == this.weeksOfYear)
				this.NotifyPropChange( PropertyIds.WeeksOfYearLook, propChange );
		}
		#endregion Reset/ShouldSerialize	
	
		#region ToString

		/// <summary>
		/// Returns the year this YearLook applies to.
		/// </summary>
		public override string ToString()
		{
			// The year is padded on the left to four characters. For example, year 987 gives
			// "YearLook[ 987]", and year 2005 gives "YearLook[2005]".
			return "YearLook[" + this.year.ToString().PadLeft(4) + "]";
		}

		#endregion ToString

		#endregion Base class overrides	
	}
}
