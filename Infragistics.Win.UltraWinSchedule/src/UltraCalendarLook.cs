namespace Infragistics.Win.UltraWinSchedule
{
    #region Using directives

    using System;
    using System.IO;
    using System.Text;
    using System.Drawing;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using Infragistics.Shared;
    using System.Collections; 
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Runtime.Serialization.Formatters.Soap;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win.UltraWinSchedule.Serialization;
    using Infragistics.Win.UltraWinScrollBar;
    
    #endregion
    
    /// <summary>
    /// The UltraCalendarLook control maintains a calendar model that can be shared between various UltraCalendarInfo(s) and or
    /// UltraCalendarCombo(s).
    /// </summary>
    [ToolboxItemFilter("System.Windows.Forms")]
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [UltraLicense("UltraCalendarLook")]
    [Designer(typeof(Infragistics.Shared.UltraComponentDesigner))]
    // Add the Toolbox bitmap attribute. The toolbox bitmap is 
    // located in the same namespace as the UltraCalendarLook class.
    //
    [ToolboxBitmap(typeof(UltraCalendarLook))]
    [DefaultEvent("CalendarLookChanged")]
    [DefaultProperty("DayAppearance")]
    public partial class UltraCalendarLook : System.ComponentModel.Component, IUltraLicensedComponent
    {
        #region Constants

        internal const string serializeAppearances = "Appearances";
        internal const string serializeCalendarLookStreamer = "CalendarLookStreamer";
        internal const string serializeTag = "Tag";
        internal const string serializeScrollBarLook = "ScrollBarLook";
        internal const string serializeDaysOfWeekLook = "DaysOfWeekLook";
        internal const string serializeDaysOfMonthLook = "DaysOfMonthLook";
        internal const string serializeDaysOfYearLook = "DaysOfYearLook";
        internal const string serializeMonthsOfYearLook = "MonthsOfYearLook";
        internal const string serializeWeeksOfYearLook = "WeeksOfYearLook";

        #endregion Constants

        #region InternalEnum Definition

        // This enum must remain synchronized with the AppearanceProps array defined
        // below.
        internal enum CalendarLookAppearanceIndex
        {
            /// <summary>
            /// Each value is used as an array index into appearanceHolders and into
            /// AppearanceProps, so the two lists must stay aligned entry by entry. For example,
            /// Today = 19 selects AppearanceProps[19], which is "TodayAppearance" with
            /// PropertyIds.TodayAppearance. Reordering or inserting a member in the middle shifts
            /// every later slot. The change id raised for a slot and the name it is saved under
            /// would then no longer match the property.
            /// </summary>
            ActiveDay = 0,
            AllDayEvent,
            AlternateMonth,
            AlternateMonthDay,
            AlternateMonthHeader,
            Appointment,
            Day,
            DayOfWeekHeader,
            DayWithActivity,
            Holiday,
            Month,
            MonthHeader,
            Note,
            SelectedAppointment,
            SelectedDay,
            SelectedHoliday,
            SelectedNote,
            TrailingDay,
            MonthDay,
            Today,
            Week,
            WeekHeader,
            DayHeader,
            AlternateMonthDayHeader,
            TodayHeader,
            /// <summary>
            /// New members go at the end here and at the same position in AppearanceProps. The
            /// holder array takes its length from the enum count (26 entries now), so it grows with
            /// the enum without further edits.
            /// </summary>
            OwnerHeader,
        }

        #endregion //InternalEnum Definition

        #region Member Variables

        /// <summary>
        /// Stays null when the license files are missing or when validation returns another license
        /// type.
        /// </summary>
        private Infragistics.Shared.UltraLicense license = null;

        /// <summary>
        /// Null until Appearances is read. While null, it is not serialized and ResetAppearances
        /// does nothing.
        /// </summary>
        private AppearancesCollection appearances = null;

        private System.ComponentModel.IContainer container = null;

        private object tagValue = null;

        /// <summary>
        /// Indexed by CalendarLookAppearanceIndex. A null array and a null slot both mean that no
        /// appearance is set.
        /// </summary>
        private AppearanceHolder[] appearanceHolders = null;

        private CalendarLookChangedEventHandler onCalendarLookChanged = null;

        /// <summary>
        /// Created on first use by the EventManager property and used to stop CalendarLookChanged
        /// from being raised while it is not allowed.
        /// </summary>
        private CalendarLookEventManager eventManager = null;

        /// <summary>
        /// True only inside DeSerializationHelper.
        /// </summary>
        private bool loadingDeserializedProps = false;

        /// <summary>
        /// Each collection stays null until its property is read. Resolve code tests these fields
        /// before using the properties, so painting never creates them.
        /// </summary>
        private DaysOfMonthLookCollection daysOfMonthLook  = null;
        private DaysOfYearLookCollection  daysOfYearLook   = null;
        private DaysOfWeekLookCollection  daysOfWeekLook   = null;
        private MonthsOfYearLookCollection monthsOfYearLook= null;
        private WeeksOfYearLookCollection weeksOfYearLook  = null;

        /// <summary>
        /// Keys are year.ToString() and values are YearLook objects. The field stays null until
        /// YearLookHash is read, and ResetYears sets it back to null.
        /// </summary>
        private Hashtable yearLookHash = null;

        private ScrollBarLook scrollbarLook = null;

        private ViewStyle viewStyle = ViewStyle.Standard;

        /// <summary>
        /// Created once by the SubObjectPropChangeHandler property and reused for every
        /// subscription.
        /// </summary>
        private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook"/> class.
        /// </summary>
        public UltraCalendarLook()
        {
            // Try-catch around the license validation to make it
            // robust in case the license files are not available.
            //
            try
            {
                // The as cast leaves license null when the validator returns something other than
                // an UltraLicense.
                this.license = LicenseManager.Validate(typeof(UltraCalendarLook), this) as Infragistics.Shared.UltraLicense;
            }
            catch ( System.IO.FileNotFoundException )
            {
                // Ignore file not found in case the required license files are not 
                // found.
                //
            }
            
            // Call the Reset here, since deserialization calls this ctor. This is consistent
            // with how other controls work.
            //
            this.Reset();
		}

        /// <summary>
        /// Constructor which initializes the calendar model and adds it to the provided container.
        /// </summary>
        /// <param name="container"><see cref="IContainer"/> that represents the container for the UltraCalendarLook.</param>
        public UltraCalendarLook(System.ComponentModel.IContainer container) : this()
        {
            
            // Adding the component to the container means it is disposed together with the
            // container.
            this.container = container;

            if(this.container != null)
                this.container.Add(this);
        }

        /// <summary>
        /// This constructor does not chain to the public one, so no license is validated and
        /// license stays null.
        /// </summary>
        internal UltraCalendarLook(object owner)
        {
            // A null owner throws before its type is inspected.
            if (null == owner)
                throw new ArgumentException (SR.GetString("LE_ArgumentException_52"),SR.GetString("LE_V2_Exception_136"));
            Type type = owner.GetType ();
			// The owner's type hierarchy is walked until a type with the same public key is found.
			// The walk stops at Component, and failing to find a match there throws
			// ArgumentException.
			while (!DisposableObject.HasSamePublicKey (type))
			{
                // if the type is not the component base type and it is derived from component then check its
                // base class
				if (type != typeof(System.ComponentModel.Component) && type.IsSubclassOf(typeof(System.ComponentModel.Component)))
					type = type.BaseType;
				else // else fail
					throw new ArgumentException (SR.GetString("LE_ArgumentException_52"),SR.GetString("LE_V2_Exception_136"));
			}
            // Call the Reset here, since deserialization calls this ctor. This is consistent
            // with how other controls work.
            //
            this.Reset();
        }
        #endregion Constructor

        #region About
        /// <summary>
        /// Invokes the About Dialog associated with the control.
        /// </summary>		
        [EditorBrowsable(EditorBrowsableState.Advanced),
        DesignOnly(true), 
        Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor)), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ParenthesizePropertyName(true),
        LocalizedCategory("LC_Design"), 
        LocalizedDescription("LD_UltraCalendarLook_P_About")]
        public object About
        {
            // The value is always null. The About dialog editor attached to this property does the
            // work at design time.
            get
            {
                return null;
            }
        }

		#endregion 
        
        #region IUltraLicensedComponent Members

        Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion

        #region Appearances

        /// <summary>
        /// Gets the appearance collection for the calendar model.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_Appearances")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Content)]
        public AppearancesCollection Appearances
        {
            // The collection is created and subscribed once. Later reads return the same instance.
            get
            {
                if ( null == this.appearances )
                {
                    this.appearances = new AppearancesCollection( null );                
                    this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

                return this.appearances;
            }
        }

        /// <summary>
        /// Determines whether the appearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the appearance collection should be kept in the serializable state.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAppearances()
        {
            // An empty collection is treated like a missing one and is not serialized.
            return null != this.appearances && 0 < this.appearances.Count;
        }

        /// <summary>
        /// Resets all state in the appearance collection to the default values. Subsequently, ShouldSerializeAppearances will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAppearances()
        {
            // The handler is detached before the collection is dropped. The next read creates a
            // new collection, and holders are re-pointed to it when they are next read.
            if ( null != this.appearances )
            {
                this.appearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                this.appearances = null;
				
				// A change is raised only when a collection existed.
				FireCalendarLookChangedHelper(null, PropertyIds.Appearances );
			}
        }

        #endregion //Appearances

        #region ActiveDayAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the active day within the control display area. 
        /// The active day is displayed with the 'Active Border' color.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_ActiveDayAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase ActiveDayAppearance
        {
            get
            {
                // The first read allocates and subscribes the holder for this slot through
                // GetAppearance, so the read itself leaves a holder in the array.
                return this.GetAppearance( CalendarLookAppearanceIndex.ActiveDay );
            }
            set
            {
                // A change is raised only when no appearance is held or a different reference is
                // assigned.
                this.SetAppearance( CalendarLookAppearanceIndex.ActiveDay, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="ActiveDayAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasActiveDayAppearance
        {
            get
            {
                // This reads the slot without allocating. Resolve code checks Has before reading
                // the appearance for this reason.
                return this.HasAppearance( CalendarLookAppearanceIndex.ActiveDay );
            }
        }


        /// <summary>
        /// Determines whether the ActiveDayAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the ActiveDayAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeActiveDayAppearance()
        {
            // True only when the holder holds an appearance and that appearance itself has
            // something to serialize.
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.ActiveDay );
        }

        /// <summary>
        /// Resets all state in the ActiveDayAppearance collection to the default values. Subsequently, ShouldSerializeActiveDayAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetActiveDayAppearance()
        {
            // The holder object is kept. The change id comes from AppearanceProps for this slot.
            this.ResetAppearance( CalendarLookAppearanceIndex.ActiveDay );
        }

        #endregion //ActiveDayAppearance

        #region AllDayEventAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to all day events within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_AllDayEventAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase AllDayEventAppearance
        {
            get
            {
                // Appointment resolution merges this only when the appointment is an all-day
                // event, after the appointment's own appearance.
                return this.GetAppearance( CalendarLookAppearanceIndex.AllDayEvent );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.AllDayEvent, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="AllDayEventAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAllDayEventAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.AllDayEvent );
            }
        }


        /// <summary>
        /// Determines whether the AllDayEventAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the AllDayEventAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeAllDayEventAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.AllDayEvent );
        }

        /// <summary>
        /// Resets all state in the AllDayEventAppearance collection to the default values. Subsequently, ShouldSerializeAllDayEventAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAllDayEventAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.AllDayEvent );
        }
        #endregion //AllDayEventAppearance

        #region AlternateMonthAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the day cells that are part of an alternate month within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_AlternateMonthAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase AlternateMonthAppearance
        {
            get
            {
                // Month resolution uses this only when the alternate-month flag is passed. It
                // ranks below both month looks and above the year's MonthAppearance.
                return this.GetAppearance( CalendarLookAppearanceIndex.AlternateMonth );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.AlternateMonth, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="AlternateMonthAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAlternateMonthAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.AlternateMonth );
            }
        }


        /// <summary>
        /// Determines whether the AlternateMonthAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the AlternateMonthAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeAlternateMonthAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.AlternateMonth );
        }

        /// <summary>
        /// Resets all state in the AlternateMonthAppearance collection to the default values. Subsequently, ShouldSerializeAlternateMonthAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAlternateMonthAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.AlternateMonth );
        }
        #endregion //AlternateMonthAppearance

        #region AlternateMonthDayAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the 'day' portion of the day cells that are part of an alternate month within the 
        /// control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_AlternateMonthDayAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase AlternateMonthDayAppearance
        {
            get
            {
                // Day resolution applies this after owner appearances. Header resolution applies
                // it only to unselected days.
                return this.GetAppearance( CalendarLookAppearanceIndex.AlternateMonthDay );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.AlternateMonthDay, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="AlternateMonthDayAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAlternateMonthDayAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.AlternateMonthDay );
            }
        }


        /// <summary>
        /// Determines whether the AlternateMonthDayAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the AlternateMonthDayAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeAlternateMonthDayAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.AlternateMonthDay );
        }

        /// <summary>
        /// Resets all state in the AlternateMonthDayAppearance collection to the default values. Subsequently, ShouldSerializeAlternateMonthDayAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAlternateMonthDayAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.AlternateMonthDay );
        }
        #endregion //AlternateMonthDayAppearance

        #region AlternateMonthHeaderAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the day cell headers that are part of an alternate month within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_AlternateMonthHeaderAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase AlternateMonthHeaderAppearance
        {
            get
            {
                // Month header resolution uses this only for alternate months. It ranks below the
                // per-month header looks.
                return this.GetAppearance( CalendarLookAppearanceIndex.AlternateMonthHeader );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.AlternateMonthHeader, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="AlternateMonthHeaderAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAlternateMonthHeaderAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.AlternateMonthHeader );
            }
        }


        /// <summary>
        /// Determines whether the AlternateMonthHeaderAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the AlternateMonthHeaderAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeAlternateMonthHeaderAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.AlternateMonthHeader );
        }

        /// <summary>
        /// Resets all state in the AlternateMonthHeaderAppearance collection to the default values. Subsequently, ShouldSerializeAlternateMonthHeaderAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAlternateMonthHeaderAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.AlternateMonthHeader );
        }
        #endregion //AlternateMonthHeaderAppearance

        #region AppointmentAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to appointments within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_AppointmentAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase AppointmentAppearance
        {
            get
            {
                // This is the last fallback in appointment resolution.
                return this.GetAppearance( CalendarLookAppearanceIndex.Appointment );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.Appointment, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="AppointmentAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppointmentAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.Appointment );
            }
        }


        /// <summary>
        /// Determines whether the AppointmentAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the AppointmentAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeAppointmentAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Appointment );
        }

        /// <summary>
        /// Resets all state in the AppointmentAppearance collection to the default values. Subsequently, ShouldSerializeAppointmentAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAppointmentAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.Appointment );
        }

        #endregion //AppointmentAppearance

        #region DayAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to a day within the control display area. 
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_DayAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase DayAppearance
        {
            get
            {
                // This is the last fallback in day resolution. Header resolution applies it only
                // to unselected days.
                return this.GetAppearance( CalendarLookAppearanceIndex.Day );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.Day, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="DayAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDayAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.Day );
            }
        }

        /// <summary>
        /// Determines whether the DayAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the DayAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeDayAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Day );
        }

        /// <summary>
        /// Resets all state in the DayAppearance collection to the default values. Subsequently, ShouldSerializeDayAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetDayAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.Day );
        }

        #endregion //DayAppearance

        #region DayHeaderAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the day headers within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_DayHeaderAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase DayHeaderAppearance
        {
            get
            {
                // Day header resolution applies this only to unselected days, after
                // AlternateMonthDayHeaderAppearance.
                return this.GetAppearance( CalendarLookAppearanceIndex.DayHeader );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.DayHeader, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="DayHeaderAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDayHeaderAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.DayHeader );
            }
        }

        /// <summary>
        /// Determines whether the DayHeaderAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the DayHeaderAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeDayHeaderAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.DayHeader );
        }

        /// <summary>
        /// Resets all state in the DayHeaderAppearance collection to the default values. Subsequently, ShouldSerializeDayHeaderAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetDayHeaderAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.DayHeader );
        }
        #endregion //DayHeaderAppearance

        #region AlternateMonthDayHeaderAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the day headers of the 'day' portion of a cell that is part of an alternate month 
        /// within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_AlternateMonthDayHeaderAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase AlternateMonthDayHeaderAppearance
        {
            get
            {
                // Day header resolution applies this to alternate months whether or not the day is
                // selected.
                return this.GetAppearance( CalendarLookAppearanceIndex.AlternateMonthDayHeader );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.AlternateMonthDayHeader, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="AlternateMonthDayHeaderAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAlternateMonthDayHeaderAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.AlternateMonthDayHeader );
            }
        }

        /// <summary>
        /// Determines whether the AlternateMonthDayHeaderAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the AlternateMonthDayHeaderAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeAlternateMonthDayHeaderAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.AlternateMonthDayHeader );
        }

        /// <summary>
        /// Resets all state in the AlternateMonthDayHeaderAppearance collection to the default values. Subsequently, ShouldSerializeAlternateMonthDayHeaderAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAlternateMonthDayHeaderAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.AlternateMonthDayHeader );
        }
        #endregion //AlternateMonthDayHeaderAppearance

        #region DayOfWeekHeaderAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the days of the week headers within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_DayOfWeekHeaderAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase DayOfWeekHeaderAppearance
        {
            get
            {
                // This ranks below the header appearance of the matching DaysOfWeekLook entry.
                return this.GetAppearance( CalendarLookAppearanceIndex.DayOfWeekHeader );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.DayOfWeekHeader, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="DayOfWeekHeaderAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDayOfWeekHeaderAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.DayOfWeekHeader );
            }
        }

        /// <summary>
        /// Determines whether the DayOfWeekHeaderAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the DayOfWeekHeaderAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeDayOfWeekHeaderAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.DayOfWeekHeader );
        }

        /// <summary>
        /// Resets all state in the DayOfWeekHeaderAppearance collection to the default values. Subsequently, ShouldSerializeDayOfWeekHeaderAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetDayOfWeekHeaderAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.DayOfWeekHeader );
        }
        #endregion //DayOfWeekHeaderAppearance

        #region DayWithActivityAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to days that have activity within the display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_DayWithActivityAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase DayWithActivityAppearance
        {
            get
            {
                // Day resolution applies this unless the caller says the day has no activity.
                // Header resolution applies it only to unselected days that the calendar reports
                // as having activity.
                return this.GetAppearance( CalendarLookAppearanceIndex.DayWithActivity );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.DayWithActivity, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="DayWithActivityAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDayWithActivityAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.DayWithActivity );
            }
        }

        /// <summary>
        /// Determines whether the DayWithActivityAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the DayWithActivityAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeDayWithActivityAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.DayWithActivity );
        }

        /// <summary>
        /// Resets all state in the DayWithActivityAppearance collection to the default values. Subsequently, ShouldSerializeDayWithActivityAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetDayWithActivityAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.DayWithActivity );
        }
        #endregion //DayWithActivityAppearance

        #region HolidayAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to activities that are classified as holidays.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_HolidayAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase HolidayAppearance
        {
            get
            {
                // This is the last fallback in holiday resolution.
                return this.GetAppearance( CalendarLookAppearanceIndex.Holiday );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.Holiday, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="HolidayAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasHolidayAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.Holiday );
            }
        }

        /// <summary>
        /// Determines whether the HolidayAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the HolidayAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeHolidayAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Holiday );
        }

        /// <summary>
        /// Resets all state in the HolidayAppearance collection to the default values. Subsequently, ShouldSerializeHolidayAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetHolidayAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.Holiday );
        }
        #endregion //HolidayAppearance

        #region MonthAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to month cells within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_MonthAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase MonthAppearance
        {
            get
            {
                // This is the last fallback in month resolution, after the year's MonthAppearance.
                return this.GetAppearance( CalendarLookAppearanceIndex.Month );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.Month, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="MonthAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasMonthAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.Month );
            }
        }

        /// <summary>
        /// Determines whether the MonthAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the MonthAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeMonthAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Month );
        }

        /// <summary>
        /// Resets all state in the MonthAppearance collection to the default values. Subsequently, ShouldSerializeMonthAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetMonthAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.Month );
        }

        #endregion //MonthAppearance

        #region MonthHeaderAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the month headers within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_MonthHeaderAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase MonthHeaderAppearance
        {
            get
            {
                // This is the last fallback in month header resolution.
                return this.GetAppearance( CalendarLookAppearanceIndex.MonthHeader );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.MonthHeader, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="MonthHeaderAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasMonthHeaderAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.MonthHeader );
            }
        }

        /// <summary>
        /// Determines whether the MonthHeaderAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the MonthHeaderAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeMonthHeaderAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.MonthHeader );
        }

        /// <summary>
        /// Resets all state in the MonthHeaderAppearance collection to the default values. Subsequently, ShouldSerializeMonthHeaderAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetMonthHeaderAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.MonthHeader );
        }

        #endregion //MonthHeaderAppearance

        #region NoteAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to notes within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_NoteAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase NoteAppearance
        {
            get
            {
                // This is the last fallback in note resolution.
                return this.GetAppearance( CalendarLookAppearanceIndex.Note );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.Note, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="NoteAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasNoteAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.Note );
            }
        }


        /// <summary>
        /// Determines whether the NoteAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the NoteAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeNoteAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Note );
        }

        /// <summary>
        /// Resets all state in the NoteAppearance collection to the default values. Subsequently, ShouldSerializeNoteAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetNoteAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.Note );
        }

        #endregion //NoteAppearance

        #region SelectedAppointmentAppearance

        /// <summary>
        /// This property enables properties to be set that will be applied to an Appointment when it is selected.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_SelectedAppointmentAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase SelectedAppointmentAppearance
        {
            get
            {
                // For a selected appointment this is merged first, ahead of the appointment's own
                // appearance.
                return this.GetAppearance( CalendarLookAppearanceIndex.SelectedAppointment );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.SelectedAppointment, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="SelectedAppointmentAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasSelectedAppointmentAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.SelectedAppointment );
            }
        }


        /// <summary>
        /// Determines whether the SelectedAppointmentAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the SelectedAppointmentAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeSelectedAppointmentAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.SelectedAppointment );
        }

        /// <summary>
        /// Resets all state in the SelectedAppointmentAppearance collection to the default values. Subsequently, ShouldSerializeSelectedAppointmentAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSelectedAppointmentAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.SelectedAppointment );
        }

        #endregion //SelectedAppointmentAppearance

        #region SelectedDayAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to a day within the control display area when it is selected.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_SelectedDayAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase SelectedDayAppearance
        {
            get
            {
                // For a selected day this is merged after ActiveDayAppearance. Colors it leaves
                // open become Highlight and HighlightText.
                return this.GetAppearance( CalendarLookAppearanceIndex.SelectedDay );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.SelectedDay, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="SelectedDayAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasSelectedDayAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.SelectedDay );
            }
        }


        /// <summary>
        /// Determines whether the SelectedDayAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the SelectedDayAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeSelectedDayAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.SelectedDay );
        }

        /// <summary>
        /// Resets all state in the SelectedDayAppearance collection to the default values. Subsequently, ShouldSerializeSelectedDayAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSelectedDayAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.SelectedDay );
        }

        #endregion //SelectedDayAppearance

        #region SelectedHolidayAppearance

        /// <summary>
        /// This property enables properties to be set that will be applied to an Holiday when it is selected.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_SelectedHolidayAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase SelectedHolidayAppearance
        {
            get
            {
                // Colors it leaves open on a selected holiday become Window and WindowText.
                return this.GetAppearance( CalendarLookAppearanceIndex.SelectedHoliday );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.SelectedHoliday, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="SelectedHolidayAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasSelectedHolidayAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.SelectedHoliday );
            }
        }


        /// <summary>
        /// Determines whether the SelectedHolidayAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the SelectedHolidayAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeSelectedHolidayAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.SelectedHoliday );
        }

        /// <summary>
        /// Resets all state in the SelectedHolidayAppearance collection to the default values. Subsequently, ShouldSerializeSelectedHolidayAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSelectedHolidayAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.SelectedHoliday );
        }

        #endregion //SelectedHolidayAppearance	

        #region SelectedNoteAppearance

        /// <summary>
        /// This property enables properties to be set that will be applied to an Note when it is selected.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_SelectedNoteAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase SelectedNoteAppearance
        {
            get
            {
                // Colors it leaves open on a selected note become Highlight and HighlightText.
                return this.GetAppearance( CalendarLookAppearanceIndex.SelectedNote );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.SelectedNote, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="SelectedNoteAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasSelectedNoteAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.SelectedNote );
            }
        }


        /// <summary>
        /// Determines whether the SelectedNoteAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the SelectedNoteAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeSelectedNoteAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.SelectedNote );
        }

        /// <summary>
        /// Resets all state in the SelectedNoteAppearance collection to the default values. Subsequently, ShouldSerializeSelectedNoteAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSelectedNoteAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.SelectedNote );
        }

        #endregion //SelectedNoteAppearance

        #region TodayAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the current day within the control display area. The current day is
        /// determined via the calendar object's Today property.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_TodayAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase TodayAppearance
        {
            get
            {
                // Resolution matches this against DateTime.Today after removing the time of day
                // from the date being drawn.
                return this.GetAppearance( CalendarLookAppearanceIndex.Today );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.Today, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="TodayAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasTodayAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.Today );
            }
        }


        /// <summary>
        /// Determines whether the TodayAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the TodayAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeTodayAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Today );
        }

        /// <summary>
        /// Resets all state in the TodayAppearance collection to the default values. Subsequently, ShouldSerializeTodayAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetTodayAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.Today );
        }

        #endregion //TodayAppearance

        #region TrailingDayAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the trailing days within the control display area. Trailing days are days
        /// that occur prior to the start of the visible calendar.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_TrailingDayAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase TrailingDayAppearance
        {
            get
            {
                // Day resolution merges this when the trailing flag is passed, after the today
                // appearance.
                return this.GetAppearance( CalendarLookAppearanceIndex.TrailingDay );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.TrailingDay, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="TrailingDayAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasTrailingDayAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.TrailingDay );
            }
        }


        /// <summary>
        /// Determines whether the TrailingDayAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the TrailingDayAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeTrailingDayAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.TrailingDay );
        }

        /// <summary>
        /// Resets all state in the TrailingDayAppearance collection to the default values. Subsequently, ShouldSerializeTrailingDayAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetTrailingDayAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.TrailingDay );
        }

        #endregion //TrailingDayAppearance

        #region Tag

        /// <summary>
        /// This property can be used to store an object associated with the <see cref="UltraCalendarLook"/> object. The object stored
        /// via this property will be serialized and deserialized along with the CalendarLook when the CalendarLook is included in the
        /// persistance list via the <see cref="CalendarLookCategories.General"/> enum value.
        /// </summary>
        [LocalizedDescription("LD_UltraCalendarLook_P_Tag")]
        [LocalizedCategory("LC_Data")]
        [TypeConverter(typeof(StringConverter))]
        public object Tag
        {
            get
            {
                return this.tagValue;
            }
            set
            {
                // Tag is compared by reference. Setting a boxed value type again, such as the
                // number 5, creates a new box and raises a change every time.
                if( value != this.tagValue )
                {
                    this.tagValue = value;
					
					FireCalendarLookChangedHelper(null, PropertyIds.Tag );
                }
            }
        }

        /// <summary>
        /// Indicates whether a non-null <see cref="Tag"/> object exists and whether the object can be serialized.
        /// </summary>
        protected bool ShouldSerializeTag()
        {
            return Utils.IsSafelySerializable(this.Tag);
        }

        /// <summary>
        /// Resets the <see cref="Tag"/> property to its default value: a null reference.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetTag()
        {
            // This goes through the setter, so a change is raised only when Tag was not already
            // null.
            this.Tag = null;
        }

        #endregion //Tag

        #region WeekAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to week areas within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_WeekAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase WeekAppearance
        {
            get
            {
                // This is the last fallback in week resolution.
                return this.GetAppearance( CalendarLookAppearanceIndex.Week );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.Week, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="WeekAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasWeekAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.Week );
            }
        }


        /// <summary>
        /// Determines whether the WeekAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the WeekAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeWeekAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Week );
        }

        /// <summary>
        /// Resets all state in the WeekAppearance collection to the default values. Subsequently, ShouldSerializeWeekAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetWeekAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.Week );
        }
        #endregion //WeekAppearance

        #region WeekHeaderAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the week headers within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_WeekHeaderAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase WeekHeaderAppearance
        {
            get
            {
                // This is the last fallback in week header resolution.
                return this.GetAppearance( CalendarLookAppearanceIndex.WeekHeader );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.WeekHeader, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="WeekHeaderAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasWeekHeaderAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.WeekHeader );
            }
        }


        /// <summary>
        /// Determines whether the WeekHeaderAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the WeekHeaderAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeWeekHeaderAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.WeekHeader );
        }

        /// <summary>
        /// Resets all state in the WeekHeaderAppearance collection to the default values. Subsequently, ShouldSerializeWeekHeaderAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetWeekHeaderAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.WeekHeader );
        }
        #endregion //WeekHeaderAppearance

        #region EventManager
        /// <summary>
        /// Gets the object that is responsible for maintaining code enforced exclusive events.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CalendarLookEventManager EventManager
        {
            get
            {
                // Created once, on first use.
                if ( null == this.eventManager )
                    this.eventManager = new CalendarLookEventManager ( this );

                return this.eventManager;
            }
        }

        #endregion //EventManager

        #region DaysOfWeekLook

        /// <summary>
        /// Returns the collection of Day of week looks.
        /// </summary>
        [LocalizedDescription("LD_UltraCalendarLook_P_DaysOfWeekLook")]
        [LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Content)]
        public DaysOfWeekLookCollection DaysOfWeekLook
        {
            get
            {
                // The collection is created and subscribed on first read. Until then
                // ShouldSerializeDaysOfWeekLook is false.
                if(this.daysOfWeekLook == null)
                {
                    this.daysOfWeekLook = new DaysOfWeekLookCollection(this);
                    this.daysOfWeekLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
                return this.daysOfWeekLook;
            }
        }

        /// <summary>
        /// Determines whether the DaysOfWeekLook collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the DaysOfWeekLook collection should be kept in the serializable state.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeDaysOfWeekLook()
        {
            return (null != this.daysOfWeekLook) && (this.daysOfWeekLook.ShouldSerialize());
        }

        /// <summary>
        /// Resets all state in the DaysOfWeekLook collection to the default values. Subsequently, ShouldSerializeDaysOfWeekLook will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetDaysOfWeekLook()
        {
            if(this.daysOfWeekLook != null)
            {
                // The existing collection and its subscription are kept and only its items are
                // reset. A change is raised only when the collection existed.
                this.daysOfWeekLook.ResetExistingItems();
                FireCalendarLookChangedHelper(null, PropertyIds.DaysOfWeekLook);
            }
        }
        #endregion //DaysOfWeekLook

        #region DaysOfMonthLook

        /// <summary>
        /// Returns the collection of Day of month looks.
        /// </summary>
        [LocalizedDescription("LD_UltraCalendarLook_P_DaysOfMonthLook")]
        [LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Content)]
        public DaysOfMonthLookCollection DaysOfMonthLook
        {
            get
            {
                // Created and subscribed on first read, like the other look collections.
                if(this.daysOfMonthLook == null)
                {
                    this.daysOfMonthLook = new DaysOfMonthLookCollection(this);
                    this.daysOfMonthLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
                return this.daysOfMonthLook;
            }
        }

        /// <summary>
        /// Determines whether the DaysOfMonthLook collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the DaysOfMonthLook collection should be kept in the serializable state.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeDaysOfMonthLook()
        {
            return (null != this.daysOfMonthLook) && (this.daysOfMonthLook.ShouldSerialize());
        }

        /// <summary>
        /// Resets all state in the DaysOfMonthLook collection to the default values. Subsequently, ShouldSerializeDaysOfMonthLook will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetDaysOfMonthLook()
        {
            if(this.daysOfMonthLook != null)
            {
                // Items are reset in place. A change is raised only when the collection existed.
                this.daysOfMonthLook.ResetExistingItems();
                FireCalendarLookChangedHelper(null, PropertyIds.DaysOfMonthLook);
            }
        }

        #endregion // DaysOfMonthLook
        
        #region DaysOfYearLook

        /// <summary>
        /// Returns the collection of Day of year looks.
        /// </summary>
        [LocalizedDescription("LD_UltraCalendarLook_P_DaysOfYearLook")]
        [LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Content)]
        public DaysOfYearLookCollection DaysOfYearLook
        {
            get
            {
                // Created and subscribed on first read.
                if(this.daysOfYearLook == null)
                {
                    this.daysOfYearLook = new DaysOfYearLookCollection(this);
                    this.daysOfYearLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
                return this.daysOfYearLook;
            }
        }

        /// <summary>
        /// Determines whether the DaysOfYearLook collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the DaysOfYearLook collection should be kept in the serializable state.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeDaysOfYearLook()
        {
            return (null != this.daysOfYearLook) && (this.daysOfYearLook.ShouldSerialize());
        }

        /// <summary>
        /// Resets all state in the DaysOfYearLook collection to the default values. Subsequently, ShouldSerializeDaysOfYearLook will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetDaysOfYearLook()
        {
            if(this.daysOfYearLook != null)
            {
                // Items are reset in place. A change is raised only when the collection existed.
                this.daysOfYearLook.ResetExistingItems();
                FireCalendarLookChangedHelper(null, PropertyIds.DaysOfYearLook);
            }
        }

        #endregion // DaysOfYearLook
        
        #region WeeksOfYearLook
        /// <summary>
        /// Returns the collection of week of year looks.
        /// </summary>
        [LocalizedDescription("LD_UltraCalendarLook_P_WeeksOfYearLook")]
        [LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Content)]
        public WeeksOfYearLookCollection WeeksOfYearLook
        {
            get
            {
                // Created and subscribed on first read.
                if(this.weeksOfYearLook == null)
                {
                    this.weeksOfYearLook = new WeeksOfYearLookCollection(this);
                    this.weeksOfYearLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
                return this.weeksOfYearLook;
            }
        }

        /// <summary>
        /// Determines whether the WeeksOfYearLook collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the WeeksOfYearLook collection should be kept in the serializable state.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeWeeksOfYearLook()
        {
            return (null != this.weeksOfYearLook) && (this.weeksOfYearLook.ShouldSerialize());
        }

        /// <summary>
        /// Resets all state in the WeeksOfYearLook collection to the default values. Subsequently, ShouldSerializeWeeksOfYearLook will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetWeeksOfYearLook()
        {
            if(this.weeksOfYearLook != null)
            {
                // Items are reset in place. A change is raised only when the collection existed.
                this.weeksOfYearLook.ResetExistingItems();
                FireCalendarLookChangedHelper(null, PropertyIds.WeeksOfYearLook);
            }
        }

        #endregion //WeeksOfYearLook

        #region MonthsOfYearLook
        /// <summary>
        /// Returns the collection of month of year looks.
        /// </summary>
        [LocalizedDescription("LD_UltraCalendarLook_P_MonthsOfYearLook")]
        [LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Content)]
        public MonthsOfYearLookCollection MonthsOfYearLook
        {
            get
            {
                // Created and subscribed on first read.
                if(this.monthsOfYearLook == null)
                {
                    this.monthsOfYearLook = new MonthsOfYearLookCollection(this);
                    this.monthsOfYearLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
                return this.monthsOfYearLook;
            }
        }

        /// <summary>
        /// Determines whether the MonthsOfYearLook collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the MonthsOfYearLook collection should be kept in the serializable state.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeMonthsOfYearLook()
        {
            return (null != this.monthsOfYearLook) && (this.monthsOfYearLook.ShouldSerialize());
        }

        /// <summary>
        /// Resets all state in the MonthsOfYearLook collection to the default values. Subsequently, ShouldSerializeMonthsOfYearLook will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetMonthsOfYearLook()
        {
            if(this.monthsOfYearLook != null)
            {
                // Items are reset in place. A change is raised only when the collection existed.
                this.monthsOfYearLook.ResetExistingItems();
                FireCalendarLookChangedHelper(null, PropertyIds.MonthsOfYearLook);
            }
        }

        #endregion //MonthsOfYearLook
        
        #region Years
        /// <summary>
        /// This does not create the table. The key must match GetYearLook's year.ToString() form.
        /// </summary>
        internal bool YearExists(int year)
        {
            return this.yearLookHash != null && this.yearLookHash.ContainsKey(year.ToString());
        }

        /// <summary>
        /// Gets a <see cref="CalendarLookStreamer"/> object which can be used to
        /// serialize and deserialize all YearLooks, MonthLooks, WeekLooks and
        /// DayLooks contained in this calendar look.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// You would not want to serialize the year looks via the <see cref="Save(string, CalendarLookCategories)"/> method
        /// since YearLooks is a dynamically utilized data structure. Using this property you can
        /// serialize all YearLooks as a streamer and re-create the year looks via this property.
        /// </p>
        /// <p class="body"> This property is used by serialization infrastructure to serialize and deserialize the years. This is a read-only
        /// property. This property returns the collection of years that are currently valid on the calendar
        /// look.</p>
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public CalendarLookStreamer CalendarLookStreamer
        {
            get
            {
                // A new streamer is built on every read, so two reads never return the same
                // reference.
                return new CalendarLookStreamer( this );
            }
            // ResetYears drops the table, and YearLookHash then builds a fresh empty one, so the
            // Clear acts on that new table. Resetting first also detaches the old year looks, so a
            // controller holding them stops receiving changes from them.
            set
            {
                // Resetting the YearLooks is necessary because the controller will keep on referring to the old YearLooks
                // so if we don't reset the calendar will be displaying the older YearLooks
                this.ResetYears();
                this.YearLookHash.Clear();

                // A null streamer, or one with no deserialized years, leaves the look with no year
                // looks at all.
                if ( value == null || value.DeserializedYearLooks == null )
                    return;

                // GetUpperBound(0) is inclusive, so the loop covers every element of the array.
                for ( int i = 0; i <= value.DeserializedYearLooks.GetUpperBound(0); i ++ )
                {
                    // Keys use the same string form as GetYearLook. Hashtable.Add throws
                    // ArgumentException when two deserialized looks share a Year, and that stops
                    // the load part way through.
                    yearLookHash.Add( value.DeserializedYearLooks[i].Year.ToString(), value.DeserializedYearLooks[i]);
                    
                    // The look is attached to this calendar look before it is subscribed, so
                    // change notifications it raises afterwards are routed here.
                    value.DeserializedYearLooks[i].InitCalendarLook(this);

                    value.DeserializedYearLooks[i].SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
            }
        }

        /// <summary>
        /// Determines whether the CalendarLookStreamer collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the CalendarLookStreamer collection should be kept in the serializable state.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeCalendarLookStreamer()
        {
            // Reading YearLookHash allocates an empty table when none exists, so this check can
            // create one.
            YearLook year = null;
            foreach ( DictionaryEntry entry in this.YearLookHash )
            {
                year = entry.Value as YearLook;

                // Returns on the first year that needs serializing, without looking at the rest.
                if ( year != null && year.ShouldSerialize() == true )
                    return true;
            }
    
            return false;
        }

        /// <summary>
        /// Resets year looks
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetYears()
        {
            // Without a table there is nothing to reset and no change event is raised.
            if ( this.yearLookHash == null )
                return;

            YearLook year = null;

            foreach ( DictionaryEntry entry in this.yearLookHash )
            {
                year = entry.Value as YearLook;

                if ( year != null )
                {
                    // Unsubscribing before the Reset keeps this look from relaying whatever the
                    // reset produces. A single YearLook change is raised at the end instead.
                    year.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    year.Reset();
                }
            }

            // After this, YearExists is false for every year until GetYearLook or the streamer
            // setter adds years again.
            this.yearLookHash = null;

            FireCalendarLookChangedHelper( null, PropertyIds.YearLook );
        }
        #endregion //Years

        #region MonthDayAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the `Day` header portion of 
        /// all month cells in the display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_MonthDayAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase MonthDayAppearance
        {
            get
            {
                // Day resolution applies this after AlternateMonthDayAppearance and before
                // DayAppearance. Header resolution applies it only to unselected days.
                return this.GetAppearance( CalendarLookAppearanceIndex.MonthDay );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.MonthDay, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="MonthDayAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasMonthDayAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.MonthDay );
            }
        }


        /// <summary>
        /// Determines whether the MonthDayAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the MonthDayAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeMonthDayAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.MonthDay );
        }

        /// <summary>
        /// Resets all state in the MonthDayAppearance collection to the default values. Subsequently, ShouldSerializeMonthDayAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetMonthDayAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.MonthDay );
        }

        #endregion //MonthDayAppearance

        #region ScrollBarLook

        /// <summary>
        /// Scrollbar look for the scrollbars. Use this property to customize the appearance of the scrollbars.
        /// </summary>
        [LocalizedDescription("LD_UltraCalendarLook_P_ScrollBarLook")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook
        {
            get
            {
                // If the look is disposed then recreate it.
                //
                if ( null == this.scrollbarLook || this.scrollbarLook.Disposed )
                {
                    // The new look is built on Appearances, so this read also creates the
                    // appearances collection when it is missing. Reading the property can raise
                    // CalendarLookChanged.
                    this.scrollbarLook = new ScrollBarLook( this.Appearances );
					
					FireCalendarLookChangedHelper(null, PropertyIds.ScrollBarLook );
				}
                
                return this.scrollbarLook;
            }
            set
            {
                // Assigning the same reference does nothing and raises no change.
                if ( this.scrollbarLook == value )
                    return;

                // The old look is detached before it is replaced, so its later changes are no
                // longer relayed.
                if ( null != this.scrollbarLook )
                    this.scrollbarLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

                this.scrollbarLook = value;

                if ( null != this.scrollbarLook )
                {
                    this.scrollbarLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
                    // The assigned look is initialized against this look's appearances collection.
                    // A null value clears the look, and the next read creates a fresh one.
                    scrollbarLook.InitializeAppearances( Appearances );
                }

				FireCalendarLookChangedHelper(null, PropertyIds.ScrollBarLook );
            }
        }

        /// <summary>
        /// Returns true if properties are set in the ScrollBarLook which need serialization.
        /// </summary>
        protected bool ShouldSerializeScrollBarLook( )
        {
            // A look that was never created or assigned is not serialized.
            return null != this.scrollbarLook && this.scrollbarLook.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the ScrollBarLook so that it has default properties. Subsequently, ShouldSerializeScrollbarLook will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never) ]
        public void ResetScrollBarLook( )
        {
            // The existing look is reset in place. No CalendarLookChanged is raised from here.
            if ( null != this.scrollbarLook )
                this.scrollbarLook.Reset( );
        }

        #endregion // ScrollbarLook

        #region ViewStyle
        /// <summary>
        /// Determines the look of the calendar area.
        /// </summary>
        [LocalizedDescription("LD_UltraCalendarLook_P_ViewStyle")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        public ViewStyle ViewStyle
        {
            get { return this.viewStyle; }
            set 
            {
                // A change is raised only when the value differs.
                if ( value != this.viewStyle )
                {
                    this.viewStyle = value;
                    this.FireCalendarLookChangedHelper( null, PropertyIds.ViewStyle );
                }
            }
        }

        /// <summary>
        /// Returns if the option has been changed from the default value.
        /// </summary>
        protected bool ShouldSerializeViewStyle()
        {
            // Standard is the default and is not serialized.
            return this.viewStyle != ViewStyle.Standard;
        }

        /// <summary>
        /// Resets the option to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetViewStyle()
        {
            // This goes through the setter, so a change is raised only when the style was not
            // already Standard.
            this.ViewStyle = ViewStyle.Standard;
        }

        #endregion //ViewStyle

        #region TodayHeaderAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the day headers of the current day within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_TodayHeaderAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase TodayHeaderAppearance
        {
            get
            {
                // Day header resolution applies this even to selected days, ahead of
                // TodayAppearance.
                return this.GetAppearance( CalendarLookAppearanceIndex.TodayHeader );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.TodayHeader, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="TodayHeaderAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasTodayHeaderAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.TodayHeader );
            }
        }

        /// <summary>
        /// Determines whether the TodayHeaderAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the TodayHeaderAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeTodayHeaderAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.TodayHeader );
        }

        /// <summary>
        /// Resets all state in the TodayHeaderAppearance collection to the default values. Subsequently, ShouldSerializeTodayHeaderAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetTodayHeaderAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.TodayHeader );
        }
        #endregion //TodayHeaderAppearance

        #region OwnerHeaderAppearance

        /// <summary>
        /// Contains the formatting properties to be applied to the <see cref="Owner"/> headers within the control display area.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarLook_P_OwnerHeaderAppearance")]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        public AppearanceBase OwnerHeaderAppearance
        {
            get
            {
                return this.GetAppearance( CalendarLookAppearanceIndex.OwnerHeader );
            }
            set
            {
                this.SetAppearance( CalendarLookAppearanceIndex.OwnerHeader, value );
            }
        }

        /// <summary>
        /// This property returns true if an <see cref="OwnerHeaderAppearance"/> instance exists.
        /// </summary>
        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasOwnerHeaderAppearance
        {
            get
            {
                return this.HasAppearance( CalendarLookAppearanceIndex.OwnerHeader );
            }
        }

        /// <summary>
        /// Determines whether the OwnerHeaderAppearance collection should be kept in the serializable state.
        /// </summary>
        /// <returns>Boolean value indicating whether the OwnerHeaderAppearance collection should be kept in the serializable state.</returns>
        protected bool ShouldSerializeOwnerHeaderAppearance()
        {
            return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.OwnerHeader );
        }

        /// <summary>
        /// Resets all state in the OwnerHeaderAppearance collection to the default values. Subsequently, ShouldSerializeOwnerHeaderAppearance will return false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetOwnerHeaderAppearance()
        {
            this.ResetAppearance( CalendarLookAppearanceIndex.OwnerHeader );
        }
        #endregion //OwnerHeaderAppearance

        #region Event CalendarLookChanged
        /// <summary>
        /// The event is fired when there is change in any of the properties of UltraCalendarLook. Since CalendarLook is shared across multiple instances of calendars, this event becomes useful.
        /// </summary>
        [LocalizedDescription("LD_UltraCalendarLook_E_CalendarLookChanged")]
        public event CalendarLookChangedEventHandler CalendarLookChanged
        {
            // Synchronized instance accessors lock on this instance, so concurrent subscribe and
            // unsubscribe calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onCalendarLookChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onCalendarLookChanged -= value;
            }
        }
        #endregion Event

        #region Methods

        #region Reset

        /// <summary>
        /// Resets all state to their default values. calling this on a UltraCalendarLook is the equivalent of
        /// setting the UltraCalendarLook to Nothing (null in C#).
        /// </summary>
        public void Reset()
        {
			// Most of these steps raise CalendarLookChanged only when the object they reset
			// already existed, so a fresh look resets silently. A populated look raises one change
			// per reset part.
			ResetActiveDayAppearance();
            ResetAllDayEventAppearance();
            ResetAlternateMonthAppearance();
            ResetAlternateMonthDayAppearance();
            ResetAlternateMonthHeaderAppearance();
            // Dropping the appearances collection here is followed by the appearance resets below.
            // Holders are re-pointed to a new collection on their next read.
            ResetAppearances();
            ResetAppointmentAppearance();
            ResetDayAppearance();
            ResetDayHeaderAppearance();
            ResetAlternateMonthDayHeaderAppearance();
            ResetDayOfWeekHeaderAppearance();
            ResetDayWithActivityAppearance();
            ResetHolidayAppearance();
            ResetMonthAppearance();
            ResetMonthHeaderAppearance();
            ResetNoteAppearance();
            ResetSelectedAppointmentAppearance();
            ResetSelectedDayAppearance();
            ResetSelectedHolidayAppearance();
            ResetSelectedNoteAppearance();
            ResetTrailingDayAppearance();
            ResetDaysOfMonthLook();
            ResetDaysOfWeekLook();
            ResetDaysOfYearLook();
            ResetWeeksOfYearLook();
            ResetMonthsOfYearLook();
            // Year looks are detached and the year table is dropped, so YearExists is false
            // afterwards.
            ResetYears();

            ResetTag();

            ResetMonthDayAppearance();
            ResetTodayAppearance();
            ResetWeekAppearance();
            ResetWeekHeaderAppearance();

            ResetScrollBarLook();
            ResetOwnerHeaderAppearance();
            ResetTodayHeaderAppearance();
        }

        #endregion //Reset

        #region GetDayLook

        /// <summary>
        /// Gets the <see cref="DayLook"/> for the day in the specified <see cref="System.DateTime"/>.
        /// </summary>
        /// <param name="date">Day whose DayLook is needed</param>
        /// <param name="createIfNull">If true will create the DayLook object for the day in the specified date.</param>
        /// <returns>A DayLook object</returns>
        public Infragistics.Win.UltraWinSchedule.DayLook GetDayLook(System.DateTime date, bool createIfNull)
        {
            // GetYearLook adds a YearLook for date.Year when none exists, even when createIfNull
            // is false. Only the DayLook creation is controlled by the flag.
            return this.GetYearLook(date.Year).MonthsOfYear[(YearMonthEnum)date.Month].DaysOfMonth.GetDayLook(date.Day, createIfNull );
        }

        #endregion //GetDayLook

        #region GetYearLook
        
        /// <overloads>
        ///  <summary>
        ///  Returns the YearLook object for the specified year.
        ///  </summary>
        ///  <param name="year">Integer value indicating the year whose looks need to be returned.</param>
        ///  <returns>YearLook object</returns>
        /// </overloads>
        public Infragistics.Win.UltraWinSchedule.YearLook GetYearLook(int year)
        {
            // Valid years run from DateTime.MinValue.Year to DateTime.MaxValue.Year, which is 1 to
            // 9999.
            if ( year > DateTime.MaxValue.Year || year < DateTime.MinValue.Year )
            {
				StringBuilder exceptionMessage = new StringBuilder();
				
				exceptionMessage.Append("The year provided must be a valid year number between ");
				exceptionMessage.Append( DateTime.MinValue.Year );
				exceptionMessage.Append(" and ");
				exceptionMessage.Append( DateTime.MaxValue.Year );
				exceptionMessage.Append(".");

				throw new ArgumentOutOfRangeException( exceptionMessage.ToString() );
			}
            
            // Years are stored under their string form, so year 5 is kept under "5".
            if (this.YearLookHash.ContainsKey ( year.ToString()) ) 
                return (YearLook) this.YearLookHash[year.ToString()];
            else 
            {
                // The new look is stored before it is returned, so later calls for the same year
                // return this same instance.
                YearLook newYear= new YearLook( this, year ) ;
                this.YearLookHash.Add ( year.ToString(), newYear );
                newYear.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
                return newYear; 
            }
        }
        #endregion GetYearLook

        #region GetMonthLook

        /// <overloads>
        ///  <summary>
        ///  Returns the MonthLook object for the specified month and year.
        ///  </summary>
        ///  <param name="month">Integer value indicating the month to whose looks need to be returned.</param>
        ///  <param name="year">Integer value indicating the year to whose looks need to be returned.</param>
        ///  <returns>MonthLook object</returns>
        /// </overloads>
        public Infragistics.Win.UltraWinSchedule.MonthLook GetMonthLook(int month, int year)
        {
            // The int is cast without a range check, and the MonthsOfYear indexer receives
            // whatever value is passed.
            return this.GetYearLook(year).MonthsOfYear[(YearMonthEnum)month];
        }

        /// <overloads>
        ///  <summary>
        ///  Returns the MonthLook object for the specified month and year.
        ///  </summary>
        ///  <param name="month">A YearMonthEnum value indicating the month whose looks need to be returned.</param>
        ///  <param name="year">Integer value indicating the year whose looks need to be returned.</param>
        /// <returns>MonthLook object</returns>
        /// </overloads>
        public Infragistics.Win.UltraWinSchedule.MonthLook GetMonthLook(YearMonthEnum month, int year)
        {
            return this.GetYearLook(year).MonthsOfYear[month];
        }

        /// <overloads>
        ///  <summary>
        ///  Returns the MonthLook object for the specified date.
        /// </summary>
        /// <param name="date">Date of the month whose looks need to be returned.</param>
        /// <returns>MonthLook object</returns>
        /// </overloads>
        public Infragistics.Win.UltraWinSchedule.MonthLook GetMonthLook(System.DateTime date)
        {
            return this.GetYearLook(date.Year).MonthsOfYear[(YearMonthEnum)date.Month];
        }
        #endregion GetMonthLook

        #region GetWeekLook

        /// <summary>
        /// Returns the WeekLook object for the specified week and year.
        /// </summary>
        /// <param name="week">Integer value indicating the week whose looks need to be returned.</param>
        /// <param name="year">Integer value indicating the year whose looks need to be returned.</param>
        /// <returns>WeekLook object</returns>
        public Infragistics.Win.UltraWinSchedule.WeekLook GetWeekLook(int week, int year)
        {
            // This goes through GetYearLook and so creates the year look when it is missing.
            return this.GetYearLook(year).WeeksOfYear[week];
        }

        /// <summary>
        /// Returns the WeekLook object for the week for which is date is provided.
        /// </summary>
        /// <param name="date">Date of the week whose looks need to be returned.</param>
        /// <param name="calendarInfo">Used to query the first day of the week and the week number provider.</param>
        /// <returns>WeekLook object</returns>
        public Infragistics.Win.UltraWinSchedule.WeekLook GetWeekLook(System.DateTime date, UltraCalendarInfo calendarInfo)
        {
            if ( null == calendarInfo )
                throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_52" ) );

            int week = calendarInfo.GetWeekNumberForDate( date );
            
            // Always use the year of the date, because week number and year do not matter in this case.
            return this.GetYearLook( date.Year ).WeeksOfYear[ week ];
        }

        #endregion GetWeekLook

        #region Load

        /// <summary>
        /// Loads from the specified stream.
        /// </summary>
        /// <param name="stream">Stream from which to load the data from.</param>
        /// <param name="categories">Categories to load.</param>
        /// <remarks>
        /// <p class="body">
        /// The Stream overload of the Load method can be used to load 
        /// the UltraCalendarLook object from a file. 
        /// </p>
        /// <p class="body">
        /// The LoadOption parameter determines what portion UltraCalendarLook is loaded.
        /// This parameter is of type <b>CalendarLookLoadOptions</b> 
        /// which is an <b>enum</b>. The following values for the <b>CalendarLookCategories</b> enum 
        /// are valid:
        /// </p>
        /// <p class="body">
        /// <ul>
        /// <li><b>All</b> - loads all categories including the individual look objects and their properties set 
        /// including the <see cref="Appearances"/> collection</li>
        /// <li><b>Looks</b> - doesn't include the appearances collection when loading.</li>
        /// <li><b>LookProperties</b> - loads the names of the appearance objects contained in each look object. 
        /// It does not load the <see cref="Appearances"/> collection itself nor does it load the objects 
        /// within the collection.</li>
        /// </ul>
        /// </p>
        /// </remarks>
        public void Load(Stream stream, CalendarLookCategories categories)
        {
            // Zero categories return before anything is read, so the stream position is unchanged
            // and no event is raised.
            if ( 0 == categories )
                return;

            BinaryFormatter formatter = new BinaryFormatter();

            // Simple assembly style binds types by assembly name without matching the version.
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            // The Binder decides which type each serialized type name is mapped to while reading.
            formatter.Binder = new Infragistics.Win.UltraWinSchedule.Serialization.Binder();

            // An object of another type is read from the stream and discarded, and the change
            // event below is still raised.
            CalendarLookStreamerAllProps cls = formatter.Deserialize(stream) as CalendarLookStreamerAllProps;

            if ( null != cls )
                this.DeSerializationHelper( cls, categories );

            // This is the only change raised for the whole load. It runs after the loading flag
            // has been cleared.
            FireCalendarLookChangedHelper(null, PropertyIds.CalendarLookStreamer);
        }

        /// <summary>
        /// Loads the look from a file belongs to the local file system.
        /// </summary>
        /// <param name="filename">File path to read from</param>
        /// <param name="categories">Categories to load. Specifying the <see cref="CalendarLookCategories.All"/> enum value
        /// will load all the categories.</param>
        public void Load(string filename, CalendarLookCategories categories)
        {
            // FileMode.Open throws when the file does not exist. The stream is closed even when
            // Load throws.
            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);

            try
            {
                this.Load(stream, categories);
            }
            finally
            {
                stream.Close();
            }
        }
         #endregion Load

        #region Save

        /// <summary>
        /// Stores the current state of this UltraCalendarLook object in the specified data file using a binary representation of objects.
        /// </summary>
		/// <param name="filename">File path to write to</param>
		/// <param name="categories">Categories to save.</param>
		public void Save(string filename, CalendarLookCategories categories)
		{
			// FileMode.Create truncates an existing file before anything is written. With zero
			// categories, the file is left empty.
			FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write);

			try
			{
                this.Save( stream, categories );
			}
			finally
			{
				stream.Close();
			}
		}

        #endregion Save

        #region LoadFromXml

        /// <summary>
        /// Loads from the specified stream.
        /// </summary>
        /// <param name="stream">Stream from which to load the data from.</param>
        /// <param name="categories">Categories to load.</param>
        public void LoadFromXml(Stream stream, CalendarLookCategories categories)
        {
            // Zero categories return before anything is read, as in Load.
            if ( 0 == categories )
                return;
            
            SoapFormatter formatter = new SoapFormatter( );
                  
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            // Only loading sets a Binder. Saving writes the type names as they are.
            formatter.Binder = new Infragistics.Win.UltraWinSchedule.Serialization.Binder( );
                  
            CalendarLookStreamerAllProps cls = formatter.Deserialize(stream) as CalendarLookStreamerAllProps;
                  
            if ( cls != null )
                this.DeSerializationHelper( cls, categories );

            FireCalendarLookChangedHelper(null, PropertyIds.CalendarLookStreamer);
        }

        /// <summary>
        /// Loads the look from a file belongs to the local file system.
        /// </summary>
        /// <param name="filename">File to read from</param>
        /// <param name="categories">Categories to load. Specifying the <see cref="CalendarLookCategories.All"/> enum value
        /// will load all the categories.</param>
        public void LoadFromXml(string filename, CalendarLookCategories categories)
        {
            // FileMode.Open throws when the file does not exist. The stream is closed even when
            // loading throws.
            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);

            try
            {
                this.LoadFromXml( stream, categories );
            }
            finally
            {
                stream.Close();
            }
        }

        #endregion LoadFromXml

        #region SaveAsXml

        /// <summary>
        /// Stores the current state of this UltraCalendarLook object in the specified data file using a XML formatted representation of objects.
        /// </summary>
        /// <param name="filename">File path to save to</param>
        /// <param name="categories">Categories to save.</param>
        public void SaveAsXml(string filename, CalendarLookCategories categories)
        {
            // FileMode.Create truncates the file, so zero categories leave an empty file here too.
            FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write);

            try
            {
                this.SaveAsXml( stream, categories );
            }
            finally
            {
                stream.Close();
            }
        }
	    
        /// <summary>
        /// Saves to the specified stream.
        /// </summary>
        /// <param name="stream">Stream to which to save the state to.</param>
        /// <param name="categories">Categories to save.</param>
        public void SaveAsXml(Stream stream, CalendarLookCategories categories)
        {
            // Nothing is written for zero categories, not even an empty streamer.
            if ( 0 == categories )
                return;

            CalendarLookStreamerAllProps cls = new CalendarLookStreamerAllProps( this, categories );

            SoapFormatter formatter = new SoapFormatter();
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
			formatter.Serialize(stream, cls);
        }

        #endregion SaveAsXml

        #region Save

		/// <summary>
		/// Stores the current state of this UltraCalendarLook object to a stream using a binary representation of objects.
		/// </summary>
		/// <param name="stream">Stream to save the data to</param>
		/// <param name="categories">Categories to save.</param>
		public void Save(Stream stream, CalendarLookCategories categories)
        {
            // Nothing is written for zero categories.
            if ( 0 == categories )
                return;

            CalendarLookStreamerAllProps cls = new CalendarLookStreamerAllProps( this, categories );

            BinaryFormatter formatter = new BinaryFormatter();
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            formatter.Serialize(stream, cls);
        }


        #endregion Save
        
        #region ResolveMonthAppearance

		#region internalResolveMonthAppearance
		/// <summary>
		/// Month cell precedence, first match wins. The MonthLook for this month of this year comes
		/// first, then the month-of-year look shared by all years. AlternateMonthAppearance
		/// follows, only for alternate months, then this year's MonthAppearance, then the look-wide
		/// MonthAppearance.
		/// </summary>
		private void internalResolveMonthAppearance (YearMonthEnum month, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool alternateMonth)
		{
			MonthLook ml = null;

            // YearExists and MonthsOfYear.Exists are checked before GetYearLook and GetMonthLook,
            // so resolving a month never creates year or month looks as a side effect.
            if ( this.YearExists(year) && this.GetYearLook(year).MonthsOfYear.Exists( (int)month ) && this.GetMonthLook((int)month, year).HasAppearance)
            {
                ml = this.GetMonthLook((int)month, year);
                ml.Appearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

            // The field is tested before the property because reading MonthsOfYearLook creates and
            // subscribes the collection when it does not exist yet.
            if (this.monthsOfYearLook != null && this.MonthsOfYearLook.Exists( (int)month ) && this.MonthsOfYearLook[month].HasAppearance)
            {
                ml = this.MonthsOfYearLook[month];
                ml.Appearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

            if ( alternateMonth && this.HasAlternateMonthAppearance )
            {
                this.AlternateMonthAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }

            if ( this.YearExists(year) && this.GetYearLook(year).HasMonthAppearance )
            {
                this.GetYearLook(year).MonthAppearance.MergeData(ref appearance, ref requestedPropFlags);
                
                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }

            if ( this.HasMonthAppearance )
            {
                this.MonthAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }
		}
		#endregion //internalResolveMonthAppearance

        #region public ResolveMonthAppearance overloads
		/// <summary>
		/// Result Appearance: Attempts to resolve the month appearance specified by the month and year given.
		/// </summary>
		/// <param name="month">YearMonthEnum specifying the month whose cell we want the appearance for.</param>
		/// <param name="year">Specifies the year whose cell we want the appearance of.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		/// <param name="completelyResolve">Boolean value indicating whether all properties should be resolved.</param>
		public void ResolveMonthAppearance(YearMonthEnum month, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
				 bool alternateMonth, bool completelyResolve)
		{
			// If we are resolving remaining properties, call the overload enumerated below that does it for us
			//
			if ( completelyResolve )
			{
				this.ResolveMonthAppearance(month, year, ref appearance, ref requestedPropFlags, alternateMonth);
                return;
			}

			// If we are not resolving remaining properties, just call the internal version.
			//
			this.internalResolveMonthAppearance(month, year, ref appearance, ref requestedPropFlags, alternateMonth);
		}

		/// <summary>
		/// Sets the month appearance specified by the month and year given.
		/// </summary>
		/// <param name="month">YearMonthEnum specifying the month whose cell we want the appearance for.</param>
		/// <param name="year">Specifies the year whose cell we want the appearance of.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		public void ResolveMonthAppearance(YearMonthEnum month, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool alternateMonth)
		{
			this.internalResolveMonthAppearance(month, year, ref appearance, ref requestedPropFlags, alternateMonth);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingMonthAppearance(ref appearance, ref requestedPropFlags, alternateMonth);
		}

		/// <summary>
		/// Result Appearance: Attempts to resolve the month appearance specified by the month and year given.
		/// </summary>
		/// <param name="month">YearMonthEnum specifying the month whose cell we want the appearance for.</param>
		/// <param name="year">Specifies the year whose cell we want the appearance of.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		/// <param name="defaultAppData">Default appearance that will act as a lower priority appearance.</param>
		public void ResolveMonthAppearance(YearMonthEnum month, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			bool alternateMonth, ref AppearanceData defaultAppData)
		{
			this.internalResolveMonthAppearance(month, year, ref appearance, ref requestedPropFlags, alternateMonth);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			// defaultAppData ranks below every look in the chain but above the built-in
			// system-color defaults. It only fills properties that are still requested.
			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

            this.ResolveRemainingMonthAppearance(ref appearance, ref requestedPropFlags, alternateMonth);
		}
		#endregion //public ResolveMonthAppearance overloads

		#region ResolveRemainingMonthAppearance
		/// <summary>
		/// Built-in month cell defaults. A property that appData already has set but that is still
		/// requested is left alone here and in ResolveRemainingDefaults. Its flag therefore stays
		/// set when the call returns.
		/// </summary>
		private void ResolveRemainingMonthAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool alternateMonth)
		{
            if (requestedProps == (AppearancePropFlags)0)
                return;

            // Give a dark foreground so that users can see the cell
            // dividers
            //
            if ( (AppearancePropFlags.ForeColor & requestedProps) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ))
            {
                appData.ForeColor = SystemColors.WindowText;
                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
            }

            if ((AppearancePropFlags.BackColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                // Use lighter colors to match office
                //
                if ( alternateMonth )
                    appData.BackColor = SystemColors.ControlLight;
                else
                    appData.BackColor = SystemColors.Window;

                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((AppearancePropFlags.BorderColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appData.BorderColor = SystemColors.WindowFrame;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            // The HAlign.Default represents the HAlign.Right so resolve the appdata
            // for the text halign.
            if ((AppearancePropFlags.TextHAlign & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                appData.TextHAlign = HAlign.Right;
                // XOR clears the bit only because the condition above guarantees it is set.
                // Without that guard, XOR would turn an unrequested TextHAlign back on.
                requestedProps = requestedProps ^ AppearancePropFlags.TextHAlign;
            }

            // if we've resolved all of the properties, then just return
            if (requestedProps == (AppearancePropFlags)0)
                return;

            // TextHAlign was already settled as Right above, so the Center default in
            // ResolveRemainingDefaults cannot override it for month cells.
            ResolveRemainingDefaults( ref appData, ref requestedProps );
		}
		#endregion //ResolveRemainingMonthAppearance

		#endregion //ResolveMonthAppearance

        #region ResolveMonthHeaderAppearance

		#region internalResolveMonthHeaderAppearance
		/// <summary>
		/// Same order as month cell resolution, using header appearances at each level.
		/// </summary>
		private void internalResolveMonthHeaderAppearance (YearMonthEnum month, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool alternateMonth)
		{
			MonthLook ml = null;

            if (this.YearExists(year) && this.GetYearLook(year).MonthsOfYear.Exists( (int)month ) && this.GetMonthLook((int)month, year).HasHeaderAppearance)
            {
                ml = this.GetMonthLook((int)month, year);
                ml.HeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

            if (this.monthsOfYearLook != null && this.MonthsOfYearLook.Exists( (int)month ) && this.monthsOfYearLook[month].HasHeaderAppearance)
            {
                ml = this.monthsOfYearLook[month];
                ml.HeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

            if ( alternateMonth && this.HasAlternateMonthHeaderAppearance )
            {
                this.AlternateMonthHeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }

            if (this.YearExists(year) && this.GetYearLook(year).HasMonthHeaderAppearance )
            {
                this.GetYearLook(year).MonthHeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);
                
                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }

            if ( this.HasMonthHeaderAppearance )
            {
                this.MonthHeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }
		}
		#endregion //internalResolveMonthHeaderAppearance

        #region public ResolveMonthHeaderAppearance overloads
		/// <summary>
		/// Result Appearance: Attempts to resolve the month header appearance specified by the month and year given.
		/// </summary>
		/// <param name="month">YearMonthEnum specifying the month whose cell we want the appearance for.</param>
		/// <param name="year">Specifies the year whose cell we want the appearance of.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		/// <param name="completelyResolve">Boolean value indicating whether all properties should be resolved.</param>
		public void ResolveMonthHeaderAppearance(YearMonthEnum month, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
					bool alternateMonth, bool completelyResolve)
		{
			// If we are resolving remaining properties, call the overload enumerated below that does it for us
			//
			if ( completelyResolve )
			{
				this.ResolveMonthHeaderAppearance(month, year, ref appearance, ref requestedPropFlags, alternateMonth);
                return;
			}

			// If we are not resolving remaining properties, just call the internal version.
			//
			this.internalResolveMonthHeaderAppearance(month, year, ref appearance, ref requestedPropFlags, alternateMonth);
		}

		/// <summary>
		/// Sets the month header appearance specified by the month and year given.
		/// </summary>
		/// <param name="month">YearMonthEnum specifying the month whose cell we want the appearance for.</param>
		/// <param name="year">Specifies the year whose cell we want the appearance of.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		public void ResolveMonthHeaderAppearance(YearMonthEnum month, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool alternateMonth)
		{
			this.internalResolveMonthHeaderAppearance(month, year, ref appearance, ref requestedPropFlags, alternateMonth);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingMonthHeaderAppearance(ref appearance, ref requestedPropFlags);
		}

		/// <summary>
		/// Result Appearance: Attempts to resolve the month header appearance specified by the month and year given.
		/// </summary>
		/// <param name="month">YearMonthEnum specifying the month whose cell we want the appearance for.</param>
		/// <param name="year">Specifies the year whose cell we want the appearance of.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		/// <param name="defaultAppData">Default appearance that will act as a lower priority appearance.</param>
		public void ResolveMonthHeaderAppearance(YearMonthEnum month, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			bool alternateMonth, ref AppearanceData defaultAppData)
		{
			this.internalResolveMonthHeaderAppearance(month, year, ref appearance, ref requestedPropFlags, alternateMonth);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingMonthHeaderAppearance(ref appearance, ref requestedPropFlags);
		}
		
		#endregion //public ResolveMonthHeaderAppearance overloads

		#region ResolveRemainingMonthHeaderAppearance
		/// <summary>
		/// Month header defaults use control colors and left-aligned images. Anything still
		/// requested falls through to ResolveRemainingDefaults.
		/// </summary>
		private void ResolveRemainingMonthHeaderAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if ( (AppearancePropFlags.ForeColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appData.ForeColor = SystemColors.ControlText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
            
            // Use colors that match office
            //
            if ((AppearancePropFlags.BackColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appData.BackColor = SystemColors.Control;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((AppearancePropFlags.BorderColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appData.BorderColor = SystemColors.ControlText;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            if ((AppearancePropFlags.ImageHAlign & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
            {
                appData.ImageHAlign = HAlign.Left;
                requestedProps = requestedProps ^ AppearancePropFlags.ImageHAlign;
            }

            if ( requestedProps == (AppearancePropFlags)0 )
                return;

            this.ResolveRemainingDefaults(ref appData, ref requestedProps);
		}
		#endregion //ResolveRemainingMonthHeaderAppearance

		#endregion //ResolveMonthHeaderAppearance

        #region Resolve DayOfWeekHeader Appearance
		#region internalResolveDayOfWeekHeaderAppearance
		/// <summary>
		/// The per-weekday header appearance wins over the look-wide DayOfWeekHeaderAppearance. The
		/// field null check avoids creating the collection just to read it.
		/// </summary>
		private void internalResolveDayOfWeekHeaderAppearance (DayOfWeekEnum dayOfWeek, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			if (this.daysOfWeekLook != null && this.DaysOfWeekLook.Exists ( (int) dayOfWeek ) && this.daysOfWeekLook[dayOfWeek].HasHeaderAppearance)
			{
				daysOfWeekLook[dayOfWeek].HeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
			}

			if (this.HasDayOfWeekHeaderAppearance)
			{
				this.DayOfWeekHeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
			}
		}
		#endregion //internalResolveDayOfWeekHeaderAppearance

		#region ResolveDayOfWeekHeaderAppearance
		/// <summary>
		/// Result Appearance: Attempts to resolve the day of week header appearance.
		/// </summary>
		/// <param name="dayOfWeek">The day of the week whose header appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="completelyResolve">A Boolean value indicating whether all of the AppearanceData properties should be resolved.</param>
		public void ResolveDayOfWeekHeaderAppearance(DayOfWeekEnum dayOfWeek, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool completelyResolve)
		{
			// If we are resolving remaining properties, call the overload enumerated below that does it for us
			//
			if ( completelyResolve == true)
			{
				this.ResolveDayOfWeekHeaderAppearance(dayOfWeek, ref appearance, ref requestedPropFlags);
                return;
			}

			// If we are not resolving remaining properties, just call the internal version.
			//
            this.internalResolveDayOfWeekHeaderAppearance( dayOfWeek, ref appearance, ref requestedPropFlags );
        }

        /// <summary>
        /// Sets the DeyOfWeekHeader appearance.
        /// </summary>
        /// <param name="dayOfWeek">The day of the week whose header appearance we want to resolve.</param>
        /// <param name="appearance">AppearanceData that will be modified.</param>
        /// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
        public void ResolveDayOfWeekHeaderAppearance(DayOfWeekEnum dayOfWeek, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			this.internalResolveDayOfWeekHeaderAppearance(dayOfWeek, ref appearance, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingDayOfWeekHeaderAppearance(ref appearance, ref requestedPropFlags);
		}

		/// <summary>
		/// Result Appearance: Attempts to resolve the day of week header appearance.
		/// </summary>
		/// <param name="dayOfWeek">The day of the week whose header appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="defaultAppData">Default appearance that will act as a lower priority appearance.</param>
		public void ResolveDayOfWeekHeaderAppearance(DayOfWeekEnum dayOfWeek, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, ref AppearanceData defaultAppData)
		{
			this.internalResolveDayOfWeekHeaderAppearance(dayOfWeek, ref appearance, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingDayOfWeekHeaderAppearance(ref appearance, ref requestedPropFlags);
		}
		#endregion //ResolveDayOfWeekHeaderAppearance

		#region ResolveRemainingDayOfWeekHeaderAppearance
		/// <summary>
		/// Day-of-week header defaults are the same values as the month header defaults.
		/// </summary>
		private void ResolveRemainingDayOfWeekHeaderAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
            if ((AppearancePropFlags.ForeColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appData.ForeColor = SystemColors.ControlText;
                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
            }
            
            if ((AppearancePropFlags.BackColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appData.BackColor = SystemColors.Control;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((AppearancePropFlags.BorderColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appData.BorderColor = SystemColors.ControlText;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            if ((AppearancePropFlags.ImageHAlign & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
            {
                appData.ImageHAlign = HAlign.Left;
                requestedProps = requestedProps ^ AppearancePropFlags.ImageHAlign;
            }

            if ( requestedProps == (AppearancePropFlags)0 )
                return;

            this.ResolveRemainingDefaults(ref appData, ref requestedProps);
        }
		#endregion //ResolveRemainingDayOfWeekHeaderAppearance
		#endregion //Resolve DayOfWeekHeader Appearance

        #region ResolveRemainingDefaults
        /// <summary>
        /// Last fallback shared by every resolve path. Each step only fills a property that is
        /// still requested and not already set on appData.
        /// </summary>
        private void ResolveRemainingDefaults( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
        {
            if (requestedProps == (AppearancePropFlags)0)
                return;

            if ( (AppearancePropFlags.ForeColor & requestedProps) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ))
            {
                appData.ForeColor = SystemColors.WindowText;
                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
            }

            if ((AppearancePropFlags.BackColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appData.BackColor = SystemColors.Window;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((AppearancePropFlags.BorderColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appData.BorderColor = SystemColors.WindowFrame;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            if ((AppearancePropFlags.ImageBackgroundAlpha & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundAlpha))
            {
                appData.ImageBackgroundAlpha = Alpha.Opaque;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageBackgroundAlpha;
            }

            if ((AppearancePropFlags.ImageBackgroundStyle & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundStyle))
            {
                appData.ImageBackgroundStyle = ImageBackgroundStyle.Centered;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageBackgroundStyle;
            }

            // AlphaLevel is defaulted to 255 only when its current value is 0. An unset but
            // nonzero AlphaLevel keeps its value and stays requested.
            if ((AppearancePropFlags.AlphaLevel & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel) && 0 == appData.AlphaLevel)
            {
                appData.AlphaLevel = 255;
                requestedProps = requestedProps & ~AppearancePropFlags.AlphaLevel;
            }

            if ((AppearancePropFlags.BackColorAlpha & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
            {
                appData.BackColorAlpha = Alpha.Default;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
            }

            if ((AppearancePropFlags.BorderAlpha & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderAlpha))
            {
                appData.BorderAlpha = Alpha.Opaque;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderAlpha;
            }

            if ((AppearancePropFlags.ForegroundAlpha & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ForegroundAlpha))
            {
                appData.ForegroundAlpha = Alpha.Opaque;
                requestedProps = requestedProps & ~AppearancePropFlags.ForegroundAlpha;
            }

            if ((AppearancePropFlags.ImageAlpha & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageAlpha))
            {
                appData.ImageAlpha = Alpha.Opaque;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageAlpha;
            }

            if ((AppearancePropFlags.ImageHAlign & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
            {
                appData.ImageHAlign = HAlign.Center;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
            }

            if ((AppearancePropFlags.ImageVAlign & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
            {
                appData.ImageVAlign = VAlign.Middle;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
            }

            if ((AppearancePropFlags.TextHAlign & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                appData.TextHAlign = HAlign.Center;
                requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
            }

            if ((AppearancePropFlags.TextVAlign & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
            {
                appData.TextVAlign = VAlign.Middle;
                requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
            }

            if ((AppearancePropFlags.BackColorDisabled & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
            {
                // BackColorDisabled copies BackColor, so it must stay after the BackColor step.
                // When both are requested, the disabled color then matches the color just
                // resolved, for example Window.
                appData.BackColorDisabled = appData.BackColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
            }
        }
        #endregion //ResolveRemainingDefaults

        #region ResolveDayAppearance

		#region internalResolveDayAppearance
		/// <summary>
		/// Precedence runs from most specific state to most general. ActiveDay comes first, then
		/// the selected state, day with activity, today, trailing day, and the DayLook for this
		/// exact year/month/day. The week look of this year follows, then the week-number look for
		/// all years, the day-of-month look for all months, and the month look of this year. After
		/// those come the month-of-year look for all years, the day-of-year look, the day-of-week
		/// look, the year's DayAppearance and the owner's appearances, and finally
		/// AlternateMonthDay, MonthDay and Day. Each MergeData call takes over the properties it
		/// supplies and removes them from requestedPropFlags, so an earlier source always wins. The
		/// method returns as soon as nothing is left to resolve.
		/// </summary>
		private void internalResolveDayAppearance (DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo, DefaultableBoolean doesDayHaveActivity, Owner owner)
		{
			// calendarInfo is required even for days that never reach the week lookup, because the
			// null check runs before any merging.
			if (null == calendarInfo)
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_53") );

			int year	= date.Year;
			int month	= date.Month;
			int day		= date.Day;

            if ( active && this.HasActiveDayAppearance)
            {
                this.ActiveDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

            if ( selected )
            {
                if (this.HasSelectedDayAppearance)
                {
                    this.SelectedDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == (AppearancePropFlags)0)
                        return;
                }

                // A selected day takes Highlight/HighlightText for any back or fore color
                // SelectedDayAppearance did not supply. This runs before every date-, week-,
                // month- and year-specific look, so none of those can change the colors of a
                // selected day.
                this.ResolveColors( ref appearance, ref requestedPropFlags, SystemColors.Highlight, SystemColors.HighlightText );

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

			// doesDayHaveActivity is three-state. False skips the activity appearance entirely.
			// True applies it without asking the calendar. Default asks calendarInfo whether the
			// date has visible activity, which is the only case that pays for that query.
			if ( this.HasDayWithActivityAppearance && doesDayHaveActivity != DefaultableBoolean.False )
			{
				if ( doesDayHaveActivity == DefaultableBoolean.True || calendarInfo.DoesDateRangeHaveVisibleActivity(date) )
				{
					this.DayWithActivityAppearance.MergeData(ref appearance, ref requestedPropFlags);
					if (requestedPropFlags == (AppearancePropFlags)0)
						return;
				}
			}

			// Compare the date-only values
			if ( DateTime.Today == UltraCalendarInfo.RemoveTime(date) && this.HasTodayAppearance)
			{
				this.TodayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
			}

			if ( trailing && this.HasTrailingDayAppearance)
			{
				this.TrailingDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
			}

			// Year-Month-Day
			YearLook		yl	= null;
			MonthLook		ml	= null;
			DayLook		dl	= null;

			// The YearExists guard keeps painting from creating YearLook objects. GetYearLook adds
			// a new YearLook for any year it has not seen, so calling it unguarded would fill the
			// hash with empty looks for every displayed year.
			if ( this.YearExists(year) )
			{
				yl = this.GetYearLook(year);
				if ( yl.MonthsOfYear.Exists(month) )
				{
					ml = yl.MonthsOfYear[ month ];
					// createIfNull is false, so a missing DayLook yields null instead of
					// allocating one during resolution.
					dl = ml.DaysOfMonth.GetDayLook( day, false);
				}
			}

			if ( dl != null && dl.HasAppearance )
			{
				dl.Appearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			// Year-Week-Day
			int			weekNumber	= calendarInfo.GetWeekNumberForDate(date);
			WeekLook	wl	= null;

			// The week number comes from calendarInfo's own week rules. The same date can
			// therefore reach a different WeekLook under different calendar settings. Exists is
			// checked first so the indexer does not create a look.
			if ( yl != null  &&  yl.WeeksOfYear.Exists( weekNumber ) )
				wl = yl.WeeksOfYear[ weekNumber ];

			if ( wl != null && wl.HasDayAppearance )
			{
				wl.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			// WeeksOfYearLook is keyed by week number alone and applies to that week in every
			// year. It therefore ranks below the per-year week look above it.
			if ( weeksOfYearLook != null && weeksOfYearLook.Exists (weekNumber) && weeksOfYearLook [ weekNumber ].HasDayAppearance )
			{
				WeeksOfYearLook [ weekNumber ].DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			// Day-Day
			if ( daysOfMonthLook != null && daysOfMonthLook.Exists(day) && daysOfMonthLook[day].HasAppearance )
			{
				// DaysOfMonthLook is keyed by day number only, so an entry for day 15 colors the
				// 15th of every month in every year.
				daysOfMonthLook[day].Appearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			// Month-Day
			if (ml != null && ml.HasDayAppearance )
			{
				ml.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			// The int-to-YearMonthEnum cast relies on January being 1, matching DateTime.Month.
			// DayOfYearIndexFromMonthAndDay assumes the same numbering.
			if (monthsOfYearLook != null && this.MonthsOfYearLook.Exists( month ) && this.monthsOfYearLook[ (YearMonthEnum) month].HasDayAppearance)
			{
				this.MonthsOfYearLook[ (YearMonthEnum) month].DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

            // Day of Year - Day
            int dayIndex = date.DayOfYear;

            // The day-of-year look is found by date.DayOfYear, which is 1-based. Passing false to
            // GetDayLook means no look is created here.
            DayLook dli = null;
            if (daysOfYearLook != null)
                dli = daysOfYearLook.GetDayLook(dayIndex, false);

            if (dli != null && dli.HasAppearance)
            {
                dli.Appearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

            // Day of Week - Day
            DayOfWeekEnum dayOfWeek = (DayOfWeekEnum)date.DayOfWeek;
            // The cast relies on DayOfWeekEnum sharing System.DayOfWeek's numbering, Sunday = 0.
            if (daysOfWeekLook != null && daysOfWeekLook.Exists((int)dayOfWeek) && daysOfWeekLook[dayOfWeek].HasAppearance)
            {
                daysOfWeekLook[dayOfWeek].Appearance.MergeData(ref appearance, ref requestedPropFlags);
                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

			// Year - Day
			if (yl != null && yl.HasDayAppearance)
			{
				yl.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if (requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			// Owner appearances have no early exit between them. With nothing left to resolve, the
			// later merges receive empty flags, and the check after AlternateMonthDay returns.
			if ( owner != null )
			{
				if ( alternateMonth && owner.HasAlternateMonthDayAppearance )
					owner.AlternateMonthDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( owner.HasDayAppearance )
					owner.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);
			}

			if ( alternateMonth && this.HasAlternateMonthDayAppearance )
			{
				this.AlternateMonthDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0 )
					return;
			}

			if ( this.HasMonthDayAppearance )
			{
				this.MonthDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0 )
					return;
			}

			if ( this.HasDayAppearance )
			{
				this.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0 )
					return;
			}
		}
		#endregion //internalResolveDayAppearance

		#region ResolveDayAppearance
		/// <summary>
		/// Result Appearance: Uses the calendarInfo for a visible date range and returns the appearance of the day specified by the date argument.
		/// </summary>
		/// <param name="date">The specific day whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether date is selected.</param>
		/// <param name="active">Boolean value indicating whether date is active.</param>
		/// <param name="trailing">Boolean value indicating whether date is a trailing day.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		/// <param name="calendarInfo">Context of data pertaining to the display area of a calendar.</param>
		/// <param name="completelyResolve">Boolean value indicating whether all properties should be resolved.</param>
		public void ResolveDayAppearance(DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo, bool completelyResolve)
		{
			// Default activity means calendarInfo is queried when a DayWithActivityAppearance
			// exists.
			this.ResolveDayAppearance( date, ref appearance, ref requestedPropFlags, selected, active, trailing, alternateMonth, calendarInfo, completelyResolve, DefaultableBoolean.Default, null );
		}
		
		/// <summary>
		/// Result Appearance: Uses the calendarInfo for a visible date range and returns the appearance of the day specified by the date argument.
		/// </summary>
		/// <param name="date">The specific day whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether date is selected.</param>
		/// <param name="active">Boolean value indicating whether date is active.</param>
		/// <param name="trailing">Boolean value indicating whether date is a trailing day.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		/// <param name="calendarInfo">Context of data pertaining to the display area of a calendar.</param>
		/// <param name="completelyResolve">Boolean value indicating whether all properties should be resolved.</param>
		/// <param name="owner">The owner control for whom we are resolving appearances</param>
		public void ResolveDayAppearance(DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
				bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo, bool completelyResolve, Owner owner)
		{
			this.ResolveDayAppearance( date, ref appearance, ref requestedPropFlags, selected, active, trailing, alternateMonth, calendarInfo, completelyResolve, DefaultableBoolean.Default, owner );
		}

		/// <summary>
		/// Sets the day appearance, resolving all of the requested properties.
		/// </summary>
		/// <param name="date">The specific day whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether date is selected.</param>
		/// <param name="active">Boolean value indicating whether date is active.</param>
		/// <param name="trailing">Boolean value indicating whether date is a trailing day.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		/// <param name="calendarInfo">Context of data pertaining to the display area of a calendar.</param>
		public void ResolveDayAppearance(DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo)
		{
			// Without completelyResolve this overload resolves completely, including the built-in
			// defaults.
			this.ResolveDayAppearance( date, ref appearance, ref requestedPropFlags, selected, active, trailing, alternateMonth, calendarInfo, true, DefaultableBoolean.Default, null );
		}
		
		/// <summary>
		/// Sets the day appearance.
		/// </summary>
		/// <param name="date">The specific day whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether date is selected.</param>
		/// <param name="active">Boolean value indicating whether date is active.</param>
		/// <param name="trailing">Boolean value indicating whether date is a trailing day.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		/// <param name="calendarInfo">Context of data pertaining to the display area of a calendar.</param>
		/// <param name="defaultAppData">Default appearance that will act as a lower priority appearance.</param>
		public void ResolveDayAppearance(DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo, ref AppearanceData defaultAppData )
		{
			this.ResolveDayAppearance( date, ref appearance, ref requestedPropFlags, selected, active, trailing, alternateMonth, calendarInfo, ref defaultAppData, null );
		}

		/// <summary>
		/// Sets the day appearance.
		/// </summary>
		/// <param name="date">The specific day whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether date is selected.</param>
		/// <param name="active">Boolean value indicating whether date is active.</param>
		/// <param name="trailing">Boolean value indicating whether date is a trailing day.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		/// <param name="calendarInfo">Context of data pertaining to the display area of a calendar.</param>
		/// <param name="defaultAppData">Default appearance that will act as a lower priority appearance.</param>
		/// <param name="owner">The owner control for whom we are resolving appearances</param>
		public void ResolveDayAppearance(DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo, ref AppearanceData defaultAppData, Owner owner )
		{
			// The defaultAppData overloads always pass Default for activity and then fill anything
			// left from defaultAppData before the built-in defaults.
			this.internalResolveDayAppearance(date, ref appearance, ref requestedPropFlags, selected, active, trailing, alternateMonth, calendarInfo, DefaultableBoolean.Default, owner);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;
			
			this.ResolveRemainingDayAppearance(ref appearance, ref requestedPropFlags, trailing, alternateMonth);
		}

		/// <summary>
		/// The internal overload lets a caller that already knows whether the day has activity pass
		/// True or False, which avoids the activity query for each painted day.
		/// </summary>
		internal void ResolveDayAppearance(DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			bool selected, bool active, bool trailing, bool alternateMonth, UltraCalendarInfo calendarInfo, bool completelyResolve, DefaultableBoolean hasActivity, Owner owner )
		{
			// If we are resolving remaining properties, resolve the remaining defaults as well
			//
			if ( completelyResolve )
			{
				this.internalResolveDayAppearance(date, ref appearance, ref requestedPropFlags, selected, active, trailing, alternateMonth, calendarInfo, hasActivity, owner);

				if (requestedPropFlags == (AppearancePropFlags)0)
					return;

				this.ResolveRemainingDayAppearance(ref appearance, ref requestedPropFlags, trailing, alternateMonth);
				return;
			}

			// If we are not resolving remaining properties, just call the internal version.
			//
			this.internalResolveDayAppearance(date, ref appearance, ref requestedPropFlags, selected, active, trailing, alternateMonth, calendarInfo, hasActivity, owner);
		}
		#endregion //ResolveDayAppearance

		#region ResolveRemainingDayAppearance
		/// <summary>
		/// Trailing days get GrayText as their fore color. Alternate months get ControlLight as
		/// their back color so adjacent months stay distinguishable.
		/// </summary>
		private void ResolveRemainingDayAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool trailing, bool alternateMonth)
		{
            if (requestedProps == (AppearancePropFlags)0)
                return;

            if ( (AppearancePropFlags.ForeColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                if ( trailing )
                    appData.ForeColor = SystemColors.GrayText;
                else
                    appData.ForeColor = SystemColors.WindowText;

                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
            }


            if ((AppearancePropFlags.BackColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                // use lighter colors to match office
                //
                if ( alternateMonth )
                    appData.BackColor = SystemColors.ControlLight;
                else
                    appData.BackColor = SystemColors.Window;

                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((AppearancePropFlags.BorderColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appData.BorderColor = SystemColors.WindowFrame;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            // The default halign when no align was given was right and since
            // Default is 0, we have to resolve here.
            if ((AppearancePropFlags.TextHAlign & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                appData.TextHAlign = HAlign.Right;
                requestedProps = requestedProps ^ AppearancePropFlags.TextHAlign;
            }

            // No zero check is needed before this call, because ResolveRemainingDefaults returns
            // at once on empty flags.
            ResolveRemainingDefaults( ref appData, ref requestedProps );
		}
		#endregion //ResolveRemainingDayAppearance
        #endregion //ResolveDayAppearance

        #region ResolveDayHeaderAppearance

		#region internalResolveDayHeaderAppearance
		/// <summary>
		/// Header precedence differs from the cell in several ways. ActiveDay applies only to
		/// unselected days. TodayHeader applies even to selected days, but Today does not. Header
		/// appearances of the DayLook, day-of-month and day-of-year looks apply whether or not the
		/// day is selected, while the matching cell appearances apply only to unselected days. The
		/// day-of-week cell appearance also comes before the week looks here, unlike in day
		/// resolution.
		/// </summary>
		private void internalResolveDayHeaderAppearance (DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
				bool selected, bool active, bool alternateMonth, UltraCalendarInfo calendarInfo)
		{
			if (null == calendarInfo)
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_53") );

			int year	= date.Year;
			int month	= date.Month;
			int day		= date.Day;

            if ( !selected )
            {
                if ( active && this.HasActiveDayAppearance)
                {
                    this.ActiveDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == (AppearancePropFlags)0)
                        return;
                }
            }
            
            if ( selected )
            {
                if (this.HasSelectedDayAppearance)
                {
                    this.SelectedDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if (requestedPropFlags == (AppearancePropFlags)0)
                        return;
                }

                this.ResolveColors( ref appearance, ref requestedPropFlags, SystemColors.Highlight, SystemColors.HighlightText );

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

			// Header resolution has no tri-state activity argument. It always queries
			// calendarInfo, and only for unselected days.
			if ( !selected && calendarInfo.DoesDateRangeHaveVisibleActivity(date) && this.HasDayWithActivityAppearance)
			{
				this.DayWithActivityAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
			}

			// Compare the date-only values
			if ( DateTime.Today == UltraCalendarInfo.RemoveTime(date) && this.HasTodayHeaderAppearance)
			{
				this.TodayHeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
			}

			if ( DateTime.Today == UltraCalendarInfo.RemoveTime(date) && !selected && this.HasTodayAppearance )
			{
				this.TodayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
			}

			// Year-Month-Day
			YearLook		yl	= null;
			MonthLook		ml	= null;
			DayLook			dl	= null;

			if ( this.YearExists(year) )
			{
				yl = this.GetYearLook(year);
				if ( yl.MonthsOfYear.Exists(month) )
				{
					ml = yl.MonthsOfYear[ month ];
					dl = ml.DaysOfMonth.GetDayLook( day, false);
				}
			}

			if ( dl != null && dl.HasHeaderAppearance )
			{
				dl.HeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			if ( !selected && dl != null && dl.HasAppearance )
			{
				dl.Appearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

            // Day of Week - Day
            DayOfWeekEnum dayOfWeek = (DayOfWeekEnum)date.DayOfWeek;
            if (!selected && daysOfWeekLook != null && daysOfWeekLook.Exists((int)dayOfWeek) && daysOfWeekLook[dayOfWeek].HasAppearance)
            {
                daysOfWeekLook[dayOfWeek].Appearance.MergeData(ref appearance, ref requestedPropFlags);
                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

			// Year-Week-Day
			int weekNumber	= calendarInfo.GetWeekNumberForDate(date);
			WeekLook wl	= null;

			if ( yl != null && yl.WeeksOfYear.Exists (weekNumber) )
				wl = yl.WeeksOfYear[ weekNumber ];

			if ( !selected && wl != null && wl.HasDayAppearance )
			{
				wl.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}
	
			if ( !selected && weeksOfYearLook != null && weeksOfYearLook.Exists (weekNumber) && weeksOfYearLook [ weekNumber ].HasDayAppearance )
			{
				WeeksOfYearLook [ weekNumber ].DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			// Day-Day
			if ( daysOfMonthLook != null && daysOfMonthLook.Exists( day ) && daysOfMonthLook [ day ].HasHeaderAppearance)
			{
				daysOfMonthLook [ day ].HeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			if ( !selected && daysOfMonthLook != null && daysOfMonthLook.Exists( day ) && daysOfMonthLook [ day ].HasAppearance)
			{
				daysOfMonthLook [ day ].Appearance.MergeData(ref appearance, ref requestedPropFlags);
				
				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			// Month-Day
			if ( !selected && ml != null && ml.HasDayAppearance )
			{
				ml.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			if ( !selected && monthsOfYearLook != null && this.MonthsOfYearLook.Exists ( month) && this.monthsOfYearLook[ (YearMonthEnum) month].HasDayAppearance)
			{
				this.MonthsOfYearLook[ (YearMonthEnum) month].DayAppearance.MergeData(ref appearance, ref requestedPropFlags);
				
				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

            // Day of Year - Day
            int dayIndex = date.DayOfYear;

            DayLook dli = null;
            if (daysOfYearLook != null)
                dli = daysOfYearLook.GetDayLook(dayIndex, false);

            if (dli != null && dli.HasHeaderAppearance)
            {
                dli.HeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

			if ( !selected && dli != null && dli.HasAppearance)
			{
				dli.Appearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			// Year - Day
			if ( !selected && yl != null && yl.HasDayAppearance)
			{
				yl.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0)
					return;
			}

			if ( alternateMonth && this.HasAlternateMonthDayHeaderAppearance )
			{
				this.AlternateMonthDayHeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
			}

			if ( !selected && this.HasDayHeaderAppearance )
			{
				this.DayHeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
			}

            if ( !selected )
            {
                if ( alternateMonth && this.HasAlternateMonthDayAppearance )
                {
                    this.AlternateMonthDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                    if ( requestedPropFlags == (AppearancePropFlags)0 )
                        return;
                }
			}
			
			if ( !selected && this.HasMonthDayAppearance )
			{
				this.MonthDayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0 )
					return;
			}

            if ( !selected && this.HasDayAppearance )
			{
				this.DayAppearance.MergeData(ref appearance, ref requestedPropFlags);

				if ( requestedPropFlags == (AppearancePropFlags)0 )
					return;
			}
		}
		#endregion //internalResolveDayHeaderAppearance

		#region ResolveDayHeaderAppearance
		/// <summary>
		/// Result Appearance: Uses the calendarInfo for a visible date range and returns the appearance of the day specified by the date argument.
		/// </summary>
		/// <param name="date">The specific day whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether date is selected.</param>
		/// <param name="active">Boolean value indicating whether date is active.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		/// <param name="calendarInfo">Context of data pertaining to the display area of a calendar.</param>
		/// <param name="completelyResolve">Boolean value indicating whether all properties should be resolved.</param>
		public void ResolveDayHeaderAppearance(DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			bool selected, bool active, bool alternateMonth, UltraCalendarInfo calendarInfo, bool completelyResolve)
		{
			// If we are resolving remaining properties, call the overload enumerated below that does it for us
			//
			if ( completelyResolve )
			{
				this.ResolveDayHeaderAppearance(date, ref appearance, ref requestedPropFlags, selected, active, alternateMonth, calendarInfo);
                return;
			}

			// If we are not resolving remaining properties, just call the internal version.
			//
			this.internalResolveDayHeaderAppearance(date, ref appearance, ref requestedPropFlags, selected, active, alternateMonth, calendarInfo);
		}

		/// <summary>
		/// Sets the day header appearance.
		/// </summary>
		/// <param name="date">The specific day whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether date is selected.</param>
		/// <param name="active">Boolean value indicating whether date is active.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		/// <param name="calendarInfo">Context of data pertaining to the display area of a calendar.</param>
		public void ResolveDayHeaderAppearance(DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			bool selected, bool active, bool alternateMonth, UltraCalendarInfo calendarInfo)
		{
			this.internalResolveDayHeaderAppearance(date, ref appearance, ref requestedPropFlags, selected, active, alternateMonth, calendarInfo);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			// With trailing passed as false, this default step gives exactly what
			// ResolveRemainingDayHeaderAppearance gives. That is WindowText, ControlLight or
			// Window, WindowFrame and right-aligned text, followed by the generic defaults.
			this.ResolveRemainingDayAppearance(ref appearance, ref requestedPropFlags, false, alternateMonth);
		}

		/// <summary>
		/// Sets the day header appearance.
		/// </summary>
		/// <param name="date">The specific day whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether date is selected.</param>
		/// <param name="active">Boolean value indicating whether date is active.</param>
		/// <param name="alternateMonth">Boolean value indicating whether this is an alternate month.</param>
		/// <param name="calendarInfo">Context of data pertaining to the display area of a calendar.</param>
		/// <param name="defaultAppData">Default appearance that will act as a lower priority appearance.</param>
		public void ResolveDayHeaderAppearance(DateTime date, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			bool selected, bool active, bool alternateMonth, UltraCalendarInfo calendarInfo, ref AppearanceData defaultAppData)
		{
			this.internalResolveDayHeaderAppearance(date, ref appearance, ref requestedPropFlags, selected, active, alternateMonth, calendarInfo);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingDayHeaderAppearance(ref appearance, ref requestedPropFlags, alternateMonth);
		}
		#endregion //ResolveDayHeaderAppearance

		#region ResolveRemainingDayHeaderAppearance
		private void ResolveRemainingDayHeaderAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool alternateMonth)
		{
            if (requestedProps == (AppearancePropFlags)0)
                return;

            if ( (AppearancePropFlags.ForeColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appData.ForeColor = SystemColors.WindowText;

                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
            }

            if ((AppearancePropFlags.BackColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                // The header is a continuation of the parent cell so match
                // its color.
                if ( alternateMonth )
                    appData.BackColor = SystemColors.ControlLight;
                else
                    appData.BackColor = SystemColors.Window;

                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((AppearancePropFlags.BorderColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appData.BorderColor = SystemColors.WindowFrame;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            if ((AppearancePropFlags.TextHAlign & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                // Header is right align by default.
                appData.TextHAlign = HAlign.Right;
                requestedProps = requestedProps ^ AppearancePropFlags.TextHAlign;
            }

            if ( requestedProps == (AppearancePropFlags)0 )
                return;

            this.ResolveRemainingDefaults(ref appData, ref requestedProps);
		}
		#endregion //ResolveRemainingDayHeaderAppearance

		#endregion //ResolveDayHeaderAppearance

        #region ResolveWeekHeaderAppearance

		#region internalResolveWeekHeaderAppearance
		/// <summary>
		/// Precedence runs from the header of this year's week look, to the week-number look shared
		/// across years, to the look-wide WeekHeaderAppearance. Years outside the DateTime range
		/// throw before any lookup.
		/// </summary>
		private void internalResolveWeekHeaderAppearance (int week, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
            if ( year > DateTime.MaxValue.Year || year < DateTime.MinValue.Year )
                throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_54"), year, SR.GetString("LE_ArgumentOutOfRangeException_56"));
            
            // YearExists guards GetWeekLook, which goes through GetYearLook and would otherwise
            // add a YearLook for the year.
            if ( this.YearExists(year) && this.GetYearLook(year).WeeksOfYear.Exists(week) && this.GetWeekLook(week, year).HasHeaderAppearance )
            {
                this.GetWeekLook(week, year).HeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

            if ( this.weeksOfYearLook != null && this.WeeksOfYearLook.Exists(week) && this.weeksOfYearLook[week].HasHeaderAppearance)
            {
                this.WeeksOfYearLook[week].HeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

            if ( this.HasWeekHeaderAppearance )
            {
                this.WeekHeaderAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }
		}
		#endregion //internalResolveWeekHeaderAppearance

        #region ResolveWeekHeaderAppearance
		/// <summary>
		/// Result Appearance: Attempts to resolve the week header appearance specified by the week and year given.
		/// </summary>
		/// <param name="week">Specifies the week of the year header whose appearance we want to resolve.</param>
		/// <param name="year">Specifies the year whose week's appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="completelyResolve">A Boolean value indicating whether all of the AppearanceData properties should be resolved.</param>
		public void ResolveWeekHeaderAppearance(int week, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool completelyResolve)
		{
			// If we are resolving remaining properties, call the overload enumerated below that does it for us
			//
			if ( completelyResolve == true)
			{
				this.ResolveWeekHeaderAppearance(week, year, ref appearance, ref requestedPropFlags);
                return;
			}

			// If we are not resolving remaining properties, just call the internal version.
			//
			this.internalResolveWeekHeaderAppearance(week, year, ref appearance, ref requestedPropFlags);
		}

		/// <summary>
		/// Sets the week header appearance.
		/// </summary>
		/// <param name="week">Specifies the week of the year header whose appearance we want to resolve.</param>
		/// <param name="year">Specifies the year whose week's appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		public void ResolveWeekHeaderAppearance(int week, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			this.internalResolveWeekHeaderAppearance(week, year, ref appearance, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingWeekHeaderAppearance(week, year, ref appearance, ref requestedPropFlags);
		}

		#region ResolveRemainingWeekHeaderAppearance
		private void ResolveRemainingWeekHeaderAppearance(int week, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
            // A week header back color that is still requested becomes Transparent instead of a
            // system color.
            if ((AppearancePropFlags.BackColor & requestedPropFlags) != 0)
            {
                appearance.BackColor = Color.Transparent;
                requestedPropFlags = requestedPropFlags & ~AppearancePropFlags.BackColor;
            }
			this.ResolveRemainingDefaults( ref appearance, ref requestedPropFlags );
        }
		#endregion //ResolveRemainingWeekHeaderAppearance

		/// <summary>
		/// Attempts to resolve the week header appearance specified by the week and year given.
		/// </summary>
		/// <param name="week">Specifies the week of the year header whose appearance we want to resolve.</param>
		/// <param name="year">Specifies the year whose week's appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="defaultAppData">Default appearance that will act as a lower priority appearance.</param>
		public void ResolveWeekHeaderAppearance(int week, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, ref AppearanceData defaultAppData)
		{
			this.internalResolveWeekHeaderAppearance(week, year, ref appearance, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingWeekHeaderAppearance(week, year, ref appearance, ref requestedPropFlags);
		}
		#endregion //ResolveWeekHeaderAppearance

		#endregion //ResolveWeekHeaderAppearance

        #region ResolveWeekAppearance

		#region internalResolveWeekAppearance
		/// <summary>
		/// Same precedence as the week header, using the cell appearances of the week looks.
		/// </summary>
		private void internalResolveWeekAppearance (int week, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
            if ( year > DateTime.MaxValue.Year || year < DateTime.MinValue.Year )
                throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_54"), year, SR.GetString("LE_ArgumentOutOfRangeException_56"));

            if ( this.YearExists(year) && this.GetYearLook(year).WeeksOfYear.Exists(week) && this.GetWeekLook(week, year).HasAppearance)
            {
                this.GetWeekLook(week, year).Appearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

            if (this.weeksOfYearLook != null && this.WeeksOfYearLook.Exists(week) && this.weeksOfYearLook[week].HasAppearance)
            {
                this.WeeksOfYearLook[week].Appearance.MergeData(ref appearance, ref requestedPropFlags);

                if (requestedPropFlags == (AppearancePropFlags)0)
                    return;
            }

            if ( this.HasWeekAppearance )
            {
                this.WeekAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }
		}
		#endregion //internalResolveWeekAppearance

		/// <summary>
		/// Attempts to resolve the week appearance specified by the week and year given.
		/// </summary>
		/// <param name="week">Specifies the week of the year whose appearance we want to resolve.</param>
		/// <param name="year">Specifies the year whose week's appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		public void ResolveWeekAppearance(int week, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			this.internalResolveWeekAppearance(week, year, ref appearance, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingWeekAppearance(week, year, ref appearance, ref requestedPropFlags);
		}

		#region ResolveRemainingWeekAppearance
		/// <summary>
		/// Week cells have no defaults of their own beyond the generic ones.
		/// </summary>
		private void ResolveRemainingWeekAppearance(int week, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			this.ResolveRemainingDefaults( ref appearance, ref requestedPropFlags );
        }
		#endregion //ResolveRemainingWeekAppearance

		/// <summary>
		/// Attempts to resolve the week appearance specified by the week and year given.
		/// </summary>
		/// <param name="week">Specifies the week of the year whose appearance we want to resolve.</param>
		/// <param name="year">Specifies the year whose week's appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="completelyResolve">A Boolean value indicating whether all of the AppearanceData properties should be resolved.</param>
		public void ResolveWeekAppearance(int week, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool completelyResolve)
		{
			// If we are resolving remaining properties, call the overload enumerated below that does it for us
			//
			if ( completelyResolve == true)
			{
				this.ResolveWeekAppearance(week, year, ref appearance, ref requestedPropFlags);
                return;
			}

			// If we are not resolving remaining properties, just call the internal version.
			//
			this.internalResolveWeekAppearance(week, year, ref appearance, ref requestedPropFlags);
		}

		/// <summary>
		/// Resolves the week appearance specified by the week and year given, using the default appearance as a lower priority appearance.
		/// </summary>
		/// <param name="week">Specifies the week of the year whose appearance we want to resolve.</param>
		/// <param name="year">Specifies the year whose week's appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="defaultAppData">Default appearance that will act as a lower priority appearance.</param>
		public void ResolveWeekAppearance(int week, int year, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, ref AppearanceData defaultAppData)
		{
			this.internalResolveWeekAppearance(week, year, ref appearance, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingWeekAppearance(week, year, ref appearance, ref requestedPropFlags);
		}

		#endregion //ResolveWeekAppearance

        #region ResolveAppointmentAppearance

		#region internalResolveAppointmentAppearance
		/// <summary>
		/// Precedence is the selected appearance when selected, then the appointment's own
		/// appearance, then AllDayEventAppearance for all-day events, then AppointmentAppearance.
		/// Unlike days and notes, a selected appointment gets no highlight colors from this method.
		/// </summary>
		private void internalResolveAppointmentAppearance (Appointment appointment, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected)
		{
            if ( null == appointment )
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_56"));

            if ( selected )
            {
                if ( this.HasSelectedAppointmentAppearance )
                    this.SelectedAppointmentAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }

            if ( appointment.HasAppearance )
            {
                appointment.Appearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }

            // do all-day event appearances
            if ( appointment.AllDayEvent && this.HasAllDayEventAppearance )
            {
                this.AllDayEventAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }

            if ( this.HasAppointmentAppearance )
            {
                this.AppointmentAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }
		}
		#endregion //internalResolveAppointmentAppearance

        #region ResolveAppointmentAppearance
		/// <summary>
		/// Result Appearance: Attempts to resolve the appearance of the specified appointment.
		/// </summary>
		/// <param name="appointment">Object whose appearance properties we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether appointment is selected.</param>
		public void ResolveAppointmentAppearance(Appointment appointment, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected)
		{
			this.internalResolveAppointmentAppearance(appointment, ref appearance, ref requestedPropFlags, selected);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingAppointmentAppearance(appointment, ref appearance, ref requestedPropFlags, selected);
		}

		#region ResolveRemainingAppointmentAppearance
		private void ResolveRemainingAppointmentAppearance (Appointment appointment, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags,
            bool selected)
		{
			// An appointment counts as multi-day when it is all-day or lasts more than 24 hours.
			// From 09:00 to 09:00 the next day is exactly 24 hours, so AddHours(24) is not less
			// than the end and the appointment is single-day. One minute longer makes it
			// multi-day.
			bool isMultiday = appointment.AllDayEvent 
							|| appointment.StartDateTime.AddHours(24) < appointment.EndDateTime;

            // A single-day appointment whose back color is still requested becomes Transparent and
            // never reaches the activity defaults for BackColor.
            if ( !isMultiday && (AppearancePropFlags.BackColor & requestedPropFlags) != 0 )
            {
                appearance.BackColor = Color.Transparent;
                requestedPropFlags = requestedPropFlags & ~AppearancePropFlags.BackColor;
            }

            // isMultiday is passed as the isAllDay argument, so multi-day appointments take the
            // control-colored, centered style.
            this.ResolveRemainingActivityAppearance( ref appearance, ref requestedPropFlags, isMultiday );
        }
		#endregion //ResolveRemainingAppointmentAppearance

        /// <summary>
        /// Sets the appointment appearance.
        /// </summary>
        /// <param name="appointment">Object whose appearance properties we want to resolve.</param>
        /// <param name="appearance">AppearanceData that will be modified.</param>
        /// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
        /// <param name="selected">Boolean value indicating whether appointment is selected.</param>
        /// <param name="defaultAppData">Default appearance that will act as a lower priority appearance.</param>
        /// <param name="completelyResolve">Boolean value indicating whether all properties should be resolved.</param>
        public void ResolveAppointmentAppearance(Appointment appointment, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, ref AppearanceData defaultAppData, bool completelyResolve)
		{
			// If we are resolving remaining properties, call the overload enumerated above that does it for us
			//
			if ( completelyResolve == true)
			{
				this.ResolveAppointmentAppearance(appointment, ref appearance, ref requestedPropFlags, selected);
                return;
			}

			// If we are not resolving remaining properties, just call the internal version.
			//
			this.internalResolveAppointmentAppearance(appointment, ref appearance, ref requestedPropFlags, selected);
		}

		/// <summary>
		/// Sets the appointment appearance.
		/// </summary>
		/// <param name="appointment">Object whose appearance properties we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether appointment is selected.</param>
		/// <param name="defaultAppData">Default appearance that will act as a lower priority appearance.</param>
		public void ResolveAppointmentAppearance(Appointment appointment, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, ref AppearanceData defaultAppData)
		{
			this.internalResolveAppointmentAppearance(appointment, ref appearance, ref requestedPropFlags, selected);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingAppointmentAppearance(appointment, ref appearance, ref requestedPropFlags, selected);
		}
		#endregion //ResolveAppointmentAppearance

		#endregion //ResolveAppointmentAppearance

        #region ResolveRemainingActivityAppearance
        /// <summary>
        /// With isAllDay true, this gives ControlText on Control with a ControlText border and
        /// centered text. With false, it gives WindowText on Window with a WindowText border and
        /// left text. Holidays and notes always pass true.
        /// </summary>
        private void ResolveRemainingActivityAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool isAllDay )
        {
            if (requestedProps == (AppearancePropFlags)0)
                return;

            if ( (AppearancePropFlags.ForeColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                if ( isAllDay )
                    appData.ForeColor = SystemColors.ControlText;
                else
                    appData.ForeColor = SystemColors.WindowText;

                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
            }

            if ((AppearancePropFlags.BackColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                if ( isAllDay )
                    appData.BackColor = SystemColors.Control;
                else
                    appData.BackColor = SystemColors.Window;
                
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((AppearancePropFlags.BorderColor & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                if ( isAllDay )
                    appData.BorderColor = SystemColors.ControlText;
                else
                    appData.BorderColor = SystemColors.WindowText;
                
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }

            if ((AppearancePropFlags.ImageHAlign & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
            {
                appData.ImageHAlign = HAlign.Left;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
            }

            // Default is left unless it is an all-day event.
            if ((AppearancePropFlags.TextHAlign & requestedProps) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                if ( isAllDay )
                    appData.TextHAlign = HAlign.Center;
                else
                    appData.TextHAlign = HAlign.Left;

                requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
            }
            
            this.ResolveRemainingDefaults( ref appData, ref requestedProps );
		}
		#endregion //ResolveRemainingActivityAppearance

        #region ResolveHolidayAppearance

		#region internalResolveHolidayAppearance
		/// <summary>
		/// Precedence is the selected appearance, then the holiday's own appearance, then
		/// HolidayAppearance. For a selected holiday, Window/WindowText fill any colors
		/// SelectedHolidayAppearance left open, before the holiday's own appearance can supply
		/// them.
		/// </summary>
		private void internalResolveHolidayAppearance (Holiday holiday, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected)
		{
            if ( null == holiday )
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_57"));

            if ( selected )
            {
                if ( this.HasSelectedHolidayAppearance )
                    this.SelectedHolidayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;

                // There is no zero check after ResolveColors. When the colors were the last
                // requested properties, the following merges run with empty flags.
                this.ResolveColors( ref appearance, ref requestedPropFlags, SystemColors.Window, SystemColors.WindowText );
            }

            if ( holiday.HasAppearance )
            {
                holiday.Appearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }

            if ( this.HasHolidayAppearance )
            {
                this.HolidayAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }
		}
		#endregion //internalResolveHolidayAppearance

        #region ResolveHolidayAppearance
		/// <summary>
		/// Result Appearance: Attempts to resolve the holiday's appearance.
		/// </summary>
		/// <param name="holiday">Object whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether appointment is selected.</param>
		/// <param name="completelyResolve">Boolean value indicating whether all properties should be resolved.</param>
		public void ResolveHolidayAppearance(Holiday holiday, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, bool completelyResolve)
		{
			// If we are resolving remaining properties, call the overload enumerated below that does it for us
			//
			if ( completelyResolve == true)
			{
				this.ResolveHolidayAppearance(holiday, ref appearance, ref requestedPropFlags, selected);
                return;
			}

			// If we are not resolving remaining properties, just call the internal version.
			//
			this.internalResolveHolidayAppearance(holiday, ref appearance, ref requestedPropFlags, selected);
		}

		/// <summary>
		/// Resolves all of the requested properties of the holiday's appearance.
		/// </summary>
		/// <param name="holiday">Object whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether appointment is selected.</param>
		public void ResolveHolidayAppearance(Holiday holiday, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected)
		{
			this.internalResolveHolidayAppearance(holiday, ref appearance, ref requestedPropFlags, selected);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingActivityAppearance( ref appearance, ref requestedPropFlags, true );
		}

		/// <summary>
		/// Result Appearance: Attempts to resolve the holiday's appearance.
		/// </summary>
		/// <param name="holiday">Object whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether appointment is selected.</param>
		/// <param name="defaultAppData">Default appearance that will act as a lower priority appearance.</param>
		public void ResolveHolidayAppearance(Holiday holiday, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, ref AppearanceData defaultAppData)
		{
			this.internalResolveHolidayAppearance(holiday, ref appearance, ref requestedPropFlags, selected);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingActivityAppearance( ref appearance, ref requestedPropFlags, true );
		}
		#endregion //ResolveHolidayAppearance

		#endregion //ResolveHolidayAppearance

        #region ResolveNoteAppearance
		#region internalResolveNoteAppearance
		/// <summary>
		/// Same shape as holiday resolution, but a selected note falls back to
		/// Highlight/HighlightText.
		/// </summary>
		private void internalResolveNoteAppearance (Note note, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected)
		{
            if ( null == note )
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_58"));

            if ( selected )
            {
                if ( this.HasSelectedNoteAppearance )
                    this.SelectedNoteAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;

                this.ResolveColors( ref appearance, ref requestedPropFlags, SystemColors.Highlight, SystemColors.HighlightText );
            }

            if ( note.HasAppearance )
            {
                note.Appearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }

            if ( this.HasNoteAppearance )
            {
                this.NoteAppearance.MergeData(ref appearance, ref requestedPropFlags);

                if ( requestedPropFlags == (AppearancePropFlags)0 )
                    return;
            }
		}
		#endregion //internalResolveNoteAppearance

		#region ResolveNoteAppearance
		/// <summary>
		/// Result Appearance: Attempts to resolve the note's appearance.
		/// </summary>
		/// <param name="note">Object whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether appointment is selected.</param>
		/// <param name="completelyResolve">Boolean value indicating whether all properties should be resolved.</param>
		public void ResolveNoteAppearance(Note note, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, bool completelyResolve)
		{
			// If we are resolving remaining properties, call the overload enumerated below that does it for us
			//
			if ( completelyResolve == true)
			{
				this.ResolveNoteAppearance(note, ref appearance, ref requestedPropFlags, selected);
                return;
			}

			// If we are not resolving remaining properties, just call the internal version.
			//
			this.internalResolveNoteAppearance(note, ref appearance, ref requestedPropFlags, selected);
		}

		/// <summary>
		/// Resolves all of the requested properties of the note's appearance.
		/// </summary>
		/// <param name="note">Object whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether appointment is selected.</param>
		public void ResolveNoteAppearance(Note note, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected)
		{
			this.internalResolveNoteAppearance(note, ref appearance, ref requestedPropFlags, selected);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingActivityAppearance( ref appearance, ref requestedPropFlags, true );
		}

		/// <summary>
		/// Result Appearance: Attempts to resolve the note's appearance.
		/// </summary>
		/// <param name="note">Object whose appearance we want to resolve.</param>
		/// <param name="appearance">AppearanceData that will be modified.</param>
		/// <param name="requestedPropFlags">Flags set properties to be explicitly resolved.</param>
		/// <param name="selected">Boolean value indicating whether appointment is selected.</param>
		/// <param name="defaultAppData">Default appearance that will act as a lower priority appearance.</param>
		public void ResolveNoteAppearance(Note note, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, bool selected, ref AppearanceData defaultAppData)
		{
			this.internalResolveNoteAppearance(note, ref appearance, ref requestedPropFlags, selected);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			AppearanceData.Merge(ref appearance, ref defaultAppData, ref requestedPropFlags);

			if (requestedPropFlags == (AppearancePropFlags)0)
				return;

			this.ResolveRemainingActivityAppearance( ref appearance, ref requestedPropFlags, true );
		}
		#endregion //ResolveNoteAppearance
		#endregion //ResolveNoteAppearance

		/// <summary>
		/// Helper function for Getting DayIndex
		/// </summary>
		/// <param name="month">Month of DayOfYear</param>
		/// <param name="day">Day of DayOfYear</param>
		/// <returns>Index into DayOfYear collection</returns>
		public static int DayOfYearIndexFromMonthAndDay(int month,int day)
		{
			// Builds a day-of-year index that counts February as 29 days whatever the year. A
			// calendar date therefore always maps to the same index. For example, month 3 and day
			// 1 give 1 + 31 + 29 = 61, and month 12 and day 31 give 366. Month and day are not
			// validated. A month of 1 or less returns day unchanged.
			int dayIndex = day;
			for(int index=1; index < month; index++)
			{
                // The cast relies on January being 1, so that month 2 adds January's 31 days.
                switch( (YearMonthEnum)index)
                {
                    case YearMonthEnum.January:
                    case YearMonthEnum.March:
                    case YearMonthEnum.May:
                    case YearMonthEnum.July:
                    case YearMonthEnum.August:
                    case YearMonthEnum.October:
                    case YearMonthEnum.December:
                        dayIndex += 31;
                        break;

                    case YearMonthEnum.April:
                    case YearMonthEnum.June:
                    case YearMonthEnum.September:
                    case YearMonthEnum.November:
                        dayIndex += 30;
                        break;

                    case YearMonthEnum.February:
                        dayIndex += 29;
                        break;
                }
			}
			return dayIndex;
		}

        #region ResetDateLooks

        /// <summary>
        /// Resets the display properties of the specified date looks
        /// </summary>
        /// <param name="looks">The look objects to reset.</param>
        /// <remarks>
        /// <p class="body">
        /// The CalendarLook object maintains collections of <i>looks</i> that reference
        /// range of properties that are applicable to that represended datetime object.
        /// For example, a <b>DayLook</b> object maintains display properties that apply
        /// to day objects on specific dates. When the <b>ResetDateLooks</b> method calls
        /// the <b>Reset</b> method on all instances of that look that are currently being
        /// maintained.
        /// </p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetDateLooks( LookObjects looks )
        {
            // Zero flags do nothing.
            if ( 0 == looks )
                return;

            // When no year looks were ever created, nothing is reset and no change event is
            // raised, even when YearLooks is requested.
            if ( null == this.yearLookHash )
                return;

            // ResetYears leaves yearLookHash null. The YearLookHash read in the loop below then
            // makes an empty table, so the week, month and day steps find nothing when YearLooks
            // is also requested.
            if ( ( looks & LookObjects.YearLooks ) == LookObjects.YearLooks)
                this.ResetYears();

            bool resetWeekLooks     = ( looks & LookObjects.WeekLooks )     == LookObjects.WeekLooks  ? true : false;
            bool resetMonthLooks    = ( looks & LookObjects.MonthLooks )    == LookObjects.MonthLooks ? true : false;

            YearLook yl = null;
            WeekLook wl = null;
            MonthLook ml = null;
            DayLook dl = null;

            // this recursively resets all look objects which were previously initialized
            foreach ( DictionaryEntry de in this.YearLookHash)
            {
                yl = de.Value as YearLook;

                if ( yl != null )
                {
                    if ( resetWeekLooks )
                    {
                        // Week indexes 1 to 54 are visited, and Exists keeps the loop from
                        // creating week looks.
                        for (int i=1; i <= 54; i++)
                        {
                            if ( yl.WeeksOfYear.Exists(i) )
                            {
                                wl = yl.WeeksOfYear[i];
                                if ( wl != null )
                                    wl.Reset();
                            }
                        }
                    }

                    for (int month=1; month <= 12; month++)
                    {
                        if ( yl.MonthsOfYear.Exists( month ))
                        {
                            ml = yl.MonthsOfYear[month];
                            if ( ml != null ) 
                            {
                                // When MonthLooks is requested, the month look's own Reset is used
                                // and the day-by-day loop is skipped.
                                if ( resetMonthLooks )
                                    ml.Reset();
                                else
                                {
                                    // Only existing day looks are reset, because Exists is checked
                                    // before the indexer.
                                    for (int i=1; i <= ml.DaysOfMonth.Count; i ++)
                                    {
                                        if ( ml.DaysOfMonth.Exists(i) )
                                        {
                                            dl = ml.DaysOfMonth[i];
                                            if (dl != null)
                                                dl.Reset();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

			// This is raised once per call whenever a year table existed, even when no look
			// changed.
			FireCalendarLookChangedHelper(null, PropertyIds.YearLook);
		}
        #endregion ResetDateLooks



		#region Reset Appearance
		#region AppearanceHolders

		/// <summary>
		/// Gets the array of appearance holders, one for each appearance of the calendar look.
		/// </summary>
		protected AppearanceHolder[] AppearanceHolders
		{
			get
			{
				// The array is sized to the number of enum values, one slot per appearance. Slots
				// stay null until GetAppearance or SetAppearance fills them.
				if (null == this.appearanceHolders)
					this.appearanceHolders = 
						new	AppearanceHolder[ Enum.GetValues ( typeof (CalendarLookAppearanceIndex) ).Length ];

                return this.appearanceHolders;
			}
		}
		#endregion AppearanceHolders

		#region internal methods
		internal bool HasAppearance (CalendarLookAppearanceIndex index)
		{
			// This reads the field, so a check never allocates the array or a holder. Resolve code
			// relies on this before touching an appearance property.
			return (null != this.appearanceHolders && null != this.appearanceHolders [ (int) index ] && this.appearanceHolders[ (int) index ].HasAppearance );
		}

		internal bool ShouldSerializeAppearance ( CalendarLookAppearanceIndex index) 
		{
			// GetAppearance is reached only after HasAppearance is true, so this check allocates
			// nothing.
			return this.HasAppearance(index) && this.GetAppearance(index).ShouldSerialize ( );
		}
		internal void ResetAppearance ( CalendarLookAppearanceIndex index) 
		{
			// The holder is kept and only reset. A change is raised only when a holder existed.
			if ( null != this.appearanceHolders &&  null != this.appearanceHolders [ (int) index ])
            {
				this.appearanceHolders[ (int) index ].Reset ( );
				
                // The change id comes from AppearanceProps by the same index, which is why the two
                // lists must stay aligned.
                FireCalendarLookChangedHelper(null, AppearanceProps [ (int)index ].Id);
            }
		}

		internal AppearanceBase GetAppearance (CalendarLookAppearanceIndex index)
		{
			// The first read of a slot allocates and subscribes its holder. Reading an appearance
			// property therefore leaves a holder behind, even when nothing is set.
			if ( null == this.AppearanceHolders [ (int) index ] )
			{
				this.AppearanceHolders [ (int) index ] = new AppearanceHolder ( );
				this.AppearanceHolders [ (int) index ].SubObjectPropChanged += new SubObjectPropChangeEventHandler (this.SubObjectPropChangeHandler);
			}

			// The holder is re-pointed on every read, so holders follow a replaced Appearances
			// collection after ResetAppearances or a load. This also forces the collection into
			// existence.
			this.AppearanceHolders [ (int) index ].Collection = this.Appearances;
			return this.AppearanceHolders [ (int) index ].Appearance;
		}

		/// <summary>
		/// Returns the root appearance for the specified appearance.
		/// </summary>
		internal AppearanceBase GetRootAppearance( CalendarLookAppearanceIndex index )
		{
			// Unlike GetAppearance, this never creates a holder.
			if ( null == this.AppearanceHolders [ (int) index ] )
				return null;

			return this.AppearanceHolders [ (int) index ].RootAppearance;
		}
		
        private void SetAppearance ( CalendarLookAppearanceIndex index,  AppearanceBase  appearance) 
		{
			int idx = (int)index;

			// Assigning the reference a holder already holds is a no-op with no event. Assigning
			// to an empty holder always goes through, even when the value is null, and raises a
			// change.
			if ( null == this.AppearanceHolders [ idx ] || false == this.AppearanceHolders [ idx ].HasAppearance || appearance != this.AppearanceHolders [ idx ].Appearance )
			{
				if ( null == this.AppearanceHolders [ idx ] )
				{
					this.AppearanceHolders [ idx ] = new AppearanceHolder ( );
					this.AppearanceHolders [ idx ].SubObjectPropChanged += new SubObjectPropChangeEventHandler (this.SubObjectPropChangeHandler);
				}

				// The collection is set before the appearance so the holder can work with the
				// current collection when the appearance is assigned.
				this.AppearanceHolders [ idx ].Collection = this.Appearances;
				this.AppearanceHolders [ idx ].Appearance = appearance;

				FireCalendarLookChangedHelper(null, UltraCalendarLook.AppearanceProps [ idx ].Id );		
			}
		}


		#endregion internal methods
		#endregion Reset Appearance

	    #region IsDesignMode
		/// <summary>
		/// Exposes the component's DesignMode to other classes in the assembly.
		/// </summary>
		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}
		#endregion

		#region Persistence

		#region SerializeDeserializeOnlyProp

		#region AppearancePropData Class
		/// <summary>
		/// Pairs a slot's serialization entry name with its change id.
		/// </summary>
		internal class AppearancePropData
		{
			string		name;
			PropertyIds	id;

			internal AppearancePropData (string name, PropertyIds id)
			{
				this.name = name;
				this.id	  = id;
			}
			internal string Name
			{
				get
				{
					return this.name;
				}
			}
			internal PropertyIds Id
			{
				get
				{
					return this.id;
				}
			}
		}
		#endregion AppearancePropData Class

		/// <summary>
		/// Disposes of the resources used by the calendar look
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed. Otherwise false.</param>
		protected override void Dispose(bool disposing)
		{
			// Managed references are released only when disposing.
			if (disposing)
			{
				if ( null != this.license )
				{
					this.license.Dispose( );
					this.license = null;
				}

				if ( null != this.appearances )
				{
					this.appearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.appearances = null;
				}

				if ( null != this.appearanceHolders )
				{
					for ( int i = 0; i < this.appearanceHolders.Length; i++ )
					{
						if ( null != this.appearanceHolders[i] )
						{
							this.appearanceHolders[i].SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
							this.appearanceHolders[i].Reset( );
							// The writes go through the property, but that returns the same array
							// because it is not null here.
							this.AppearanceHolders[i] = null;
						}
					}
				}

				if ( null != this.daysOfMonthLook )
                {
                    this.daysOfMonthLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    this.daysOfMonthLook = null;
                }

                if ( null != this.daysOfYearLook )
                {
                    this.daysOfYearLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    this.daysOfYearLook = null;
                }

                if ( null != this.daysOfWeekLook )
                {
                    this.daysOfWeekLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    this.daysOfWeekLook = null;
                }

                if ( null != this.monthsOfYearLook )
                {
                    this.monthsOfYearLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    this.monthsOfYearLook = null;
                }

                if ( null != this.weeksOfYearLook )
                {
                    this.weeksOfYearLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    this.weeksOfYearLook = null;
                }

                if ( null != this.scrollbarLook )
                {
                    this.scrollbarLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    this.scrollbarLook = null;
                }

				// Release the year looks, which hold references to this look.
				this.ResetYears();
			}
			// Runs whether or not disposing is true.
			base.Dispose(disposing);
		}

		#region ShouldSerialize
		/// <summary>
		/// Returns true if any property of the calendar look needs to be serialized.
		/// </summary>
		protected bool ShouldSerialize ()
		{
			// The checks short-circuit on the first true result. The year-look check can allocate
			// an empty year table.
			return ( 
                   this.ShouldSerializeActiveDayAppearance ( ) 
                || this.ShouldSerializeAllDayEventAppearance ( ) 
                || this.ShouldSerializeAlternateMonthAppearance ( ) 
                || this.ShouldSerializeAlternateMonthDayAppearance ( ) 
                || this.ShouldSerializeAlternateMonthHeaderAppearance ( ) 
                || this.ShouldSerializeAppearances ( ) 
                || this.ShouldSerializeAppointmentAppearance ( ) 
                || this.ShouldSerializeDayAppearance ( ) 
                || this.ShouldSerializeDayOfWeekHeaderAppearance ( ) 
                || this.ShouldSerializeDayWithActivityAppearance ( ) 
                || this.ShouldSerializeHolidayAppearance ( ) 
                || this.ShouldSerializeMonthAppearance ( ) 
                || this.ShouldSerializeMonthHeaderAppearance ( ) 
                || this.ShouldSerializeNoteAppearance ( ) 
                || this.ShouldSerializeSelectedAppointmentAppearance ( ) 
                || this.ShouldSerializeSelectedDayAppearance ( ) 
                || this.ShouldSerializeSelectedHolidayAppearance ( ) 
                || this.ShouldSerializeSelectedNoteAppearance ( ) 
                || this.ShouldSerializeTag ( ) 
                || this.ShouldSerializeTrailingDayAppearance ( ) 
                || this.ShouldSerializeDaysOfMonthLook()
                || this.ShouldSerializeDaysOfWeekLook()
                || this.ShouldSerializeDaysOfMonthLook()
                || this.ShouldSerializeWeeksOfYearLook()
                || this.ShouldSerializeMonthsOfYearLook()
                || this.ShouldSerializeCalendarLookStreamer()
                || this.ShouldSerializeMonthDayAppearance()
                || this.ShouldSerializeTodayAppearance ( ) 
                || this.ShouldSerializeWeekAppearance ( ) 
                || this.ShouldSerializeWeekHeaderAppearance ( ) 
                || this.ShouldSerializeDayHeaderAppearance ( ) 
                || this.ShouldSerializeAlternateMonthDayHeaderAppearance ( ) 
                || this.ShouldSerializeOwnerHeaderAppearance( )
                || this.ShouldSerializeScrollBarLook( )
				);
		}

		#endregion ShouldSerialize


        #region YearLookHash

        internal System.Collections.Hashtable YearLookHash
        {
            get
            {
                // The table is created on first access with an initial capacity of 20 years.
                if ( null == this.yearLookHash )
                    this.yearLookHash = new System.Collections.Hashtable(20);

                return this.yearLookHash;
            }
        }
        #endregion YearLookHash

        /// <summary>
        /// This fills back and fore colors only where they are both unset and still requested.
        /// Either one can remain requested if appData already had it.
        /// </summary>
        private void ResolveColors(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Color backColor, Color foreColor)
        {
            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (AppearancePropFlags.BackColor & requestedProps) != 0)
            {
                appearance.BackColor = backColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if (false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && (AppearancePropFlags.ForeColor & requestedProps) != 0)
            {
                appearance.ForeColor = foreColor;
                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
            }
        }

		#region Serialization/DeserializationHelper

        /// <summary>
        /// Each part is written only when its category bit is set and it reports something to
        /// serialize, so the stream holds only the parts that differ from their defaults.
        /// </summary>
        internal void SerializationHelper(SerializationInfo info, StreamingContext context, CalendarLookCategories categories)
        {
            if ( 0 == categories )
                return;

			if ( this.ShouldSerializeAppearances ( ) && 0 != (categories & CalendarLookCategories.AppearancesCollection) )
				Utils.SerializeProperty(info, serializeAppearances, this.appearances);

			// The streamer property builds a fresh streamer over the current year looks.
			if ( this.ShouldSerializeCalendarLookStreamer ( ) && 0 != (categories & CalendarLookCategories.Years) )
				Utils.SerializeProperty(info, serializeCalendarLookStreamer, this.CalendarLookStreamer);

            if ( this.ShouldSerializeDaysOfWeekLook() && (categories & CalendarLookCategories.DaysOfWeekLook) != 0 )
                Utils.SerializeProperty( info, serializeDaysOfWeekLook, this.daysOfWeekLook );

            if ( this.ShouldSerializeDaysOfMonthLook() && (categories & CalendarLookCategories.DaysOfMonthLook) != 0 )
                Utils.SerializeProperty( info, serializeDaysOfMonthLook, this.daysOfMonthLook );

            if ( this.ShouldSerializeDaysOfYearLook() && (categories & CalendarLookCategories.DaysOfYearLook) != 0 )
                Utils.SerializeProperty( info, serializeDaysOfYearLook, this.daysOfYearLook );

            if ( this.ShouldSerializeMonthsOfYearLook() && (categories & CalendarLookCategories.MonthsOfYearLook ) != 0 )
                Utils.SerializeProperty( info, serializeMonthsOfYearLook, this.monthsOfYearLook );

            if ( this.ShouldSerializeWeeksOfYearLook() && (categories & CalendarLookCategories.WeeksOfYearLook ) != 0)
                Utils.SerializeProperty( info, serializeWeeksOfYearLook, this.weeksOfYearLook );

            // The General category covers Tag, every appearance slot and ScrollBarLook.
            if ( 0 != (categories & CalendarLookCategories.General ) )
            {
				// The Tag property is serialized as well.
				//
				if ( this.ShouldSerializeTag( ) )
					Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, serializeTag, this.Tag );

                if ( this.ShouldSerializeActiveDayAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.ActiveDay );

                if ( this.ShouldSerializeAllDayEventAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.AllDayEvent );

                if ( this.ShouldSerializeAlternateMonthAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.AlternateMonth );

                if ( this.ShouldSerializeAlternateMonthDayAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.AlternateMonthDay );

                if ( this.ShouldSerializeAlternateMonthHeaderAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.AlternateMonthHeader );

                if ( this.ShouldSerializeAppointmentAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.Appointment );
                
                if ( this.ShouldSerializeDayAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.Day );
                
                if ( this.ShouldSerializeDayOfWeekHeaderAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.DayOfWeekHeader );
                
                if ( this.ShouldSerializeDayWithActivityAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.DayWithActivity );
                
                if ( this.ShouldSerializeHolidayAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.Holiday );
                
                if ( this.ShouldSerializeMonthAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.Month );
                
                if ( this.ShouldSerializeMonthHeaderAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.MonthHeader );
                
                if ( this.ShouldSerializeNoteAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.Note );
                
                if ( this.ShouldSerializeSelectedAppointmentAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.SelectedAppointment );
                
                if ( this.ShouldSerializeSelectedDayAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.SelectedDay );
                
                if ( this.ShouldSerializeSelectedHolidayAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.SelectedHoliday );
                
                if ( this.ShouldSerializeSelectedNoteAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.SelectedNote );
                
                if ( this.ShouldSerializeTrailingDayAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.TrailingDay );
                
                if ( this.ShouldSerializeMonthDayAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.MonthDay );
                
                if ( this.ShouldSerializeTodayAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.Today );
                
                if ( this.ShouldSerializeWeekAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.Week );
                
                if ( this.ShouldSerializeWeekHeaderAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.WeekHeader );
                
                if ( this.ShouldSerializeDayHeaderAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.DayHeader );

                if ( this.ShouldSerializeAlternateMonthDayHeaderAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.AlternateMonthDayHeader );

                if ( this.ShouldSerializeScrollBarLook() )
                    Utils.SerializeProperty( info, serializeScrollBarLook, this.scrollbarLook );

                if ( this.ShouldSerializeTodayHeaderAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.TodayHeader );

                if ( this.ShouldSerializeOwnerHeaderAppearance ( ) )
                    this.SerializeAppearanceHelper (info, CalendarLookAppearanceIndex.OwnerHeader );
            }
        }
        private void SerializeAppearanceHelper(SerializationInfo info, CalendarLookAppearanceIndex index)
        {
            // The holder is written, not the appearance, under the slot's name from
            // AppearanceProps. Callers check ShouldSerialize first, which guarantees the slot
            // holds a holder.
            Utils.SerializeProperty(info, AppearanceProps[(int)index].Name, appearanceHolders[(int)index]);
        }
        
		/// <summary>
		/// Categories are applied in a fixed order. The appearances collection comes first, so that
		/// the scroll bar look set at the end is initialized against the collection just loaded.
		/// </summary>
		internal void DeSerializationHelper(CalendarLookStreamerAllProps cls, CalendarLookCategories categories)
        {
            // Set while fields are swapped so that no CalendarLookChanged is raised per property.
            // Load and LoadFromXml raise a single change afterwards.
            this.loadingDeserializedProps = true;

            if ( 0 != (categories & CalendarLookCategories.AppearancesCollection) )
            {
                if ( null != this.appearances )
                    this.appearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

                // The collection is replaced by the loaded one even when that is null. Holders
                // pick up the new collection on their next GetAppearance.
                this.appearances = cls.appearances;

                if ( null != cls.appearances )
                    this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
            }

            if ( 0 != (categories & CalendarLookCategories.General) )
            {
                if ( null != this.appearanceHolders )
                {
                    for (int i = 0; i < this.appearanceHolders.GetUpperBound(0); i++)
                    {
                        if ( null != this.appearanceHolders[i] )
                            this.appearanceHolders[i].SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    }
                }

                // A stream without holders drops every appearance slot.
                if ( null == cls.appearanceHolders )
                    this.appearanceHolders = null;
                else
                {
                    // Holders are copied by index, so the loaded array is read in enum order and
                    // needs at least as many entries as the enum.
                    for ( int i = 0; i < this.AppearanceHolders.Length; i++ )
                    {
                        this.appearanceHolders[i] = cls.appearanceHolders[i];

                        if ( null != this.appearanceHolders[i] )
                            this.appearanceHolders[i].SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    }
                }
            }


            // This goes through the streamer setter, which detaches and resets the current years
            // before adding the loaded ones.
            if ( 0 != (categories & CalendarLookCategories.Years) )
                this.CalendarLookStreamer = cls.calendarLookStreamer;



            if ( 0 != (categories & CalendarLookCategories.DaysOfWeekLook) )
            {
                if ( null != this.daysOfWeekLook )
                    this.daysOfWeekLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);


                this.daysOfWeekLook = cls.daysOfWeekLook;

                if ( null != cls.daysOfWeekLook )
                {
                    // Each loaded collection is attached to this look before it is subscribed to.
                    this.daysOfWeekLook.InitCalendarLook( this );
                    this.daysOfWeekLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
            }

            if ( 0 != (categories & CalendarLookCategories.DaysOfMonthLook) )
            {
                if ( null != this.daysOfMonthLook )
                    this.daysOfMonthLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

                this.daysOfMonthLook = cls.daysOfMonthLook;

                if ( null != cls.daysOfMonthLook )
                {
                    this.daysOfMonthLook.InitCalendarLook( this );
                    this.daysOfMonthLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
            }

            if ( 0 != (categories & CalendarLookCategories.DaysOfYearLook) )
            {
                if ( null != this.daysOfYearLook )
                    this.daysOfYearLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

                this.daysOfYearLook = cls.daysOfYearLook;

                if ( null != cls.daysOfYearLook )
                {
                    this.daysOfYearLook.InitCalendarLook( this );
                    this.daysOfYearLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
            }

            if ( 0 != (categories & CalendarLookCategories.WeeksOfYearLook) )
            {
                if ( null != this.weeksOfYearLook )
                    this.weeksOfYearLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

                this.weeksOfYearLook = cls.weeksOfYearLook;

                if ( null != cls.weeksOfYearLook )
                {
                    this.weeksOfYearLook.InitCalendarLook( this );
                    this.weeksOfYearLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
            }


            if ( 0 != (categories & CalendarLookCategories.MonthsOfYearLook) )
            {
                if ( null != this.monthsOfYearLook )
                    this.monthsOfYearLook.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

                this.monthsOfYearLook = cls.monthsOfYearLook;               

                if ( null != cls.monthsOfYearLook )
                {
                    this.monthsOfYearLook.InitCalendarLook( this );
                    this.monthsOfYearLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
            }

            // CalendarLook Properties
            if ( 0 != (categories & CalendarLookCategories.General) )
            {
				// Tag and ScrollBarLook go through their setters. Their change events are
				// suppressed by the loading flag, but the setter still subscribes the scroll bar
				// look and initializes its appearances.
				this.Tag = cls.tagValue;
				this.ScrollBarLook = cls.scrollBarLook;
            }

            // From here on, changes raise CalendarLookChanged again.
            this.loadingDeserializedProps = false;
        }
		#endregion Serialization/DeserializationHelper
		#endregion SerializeDeserializeOnlyProp

		#region OnSubObjectPropChanged
        /// <summary>
        /// Called when a Subobject property value on the class is changed. Subclasses can override this method to 
        /// derive additional functionality or to run additional code before or after the event.
        /// </summary>
        protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // In design mode the change service is told that the component changed, so the
            // designer marks it dirty. Exceptions from the service are swallowed so that they
            // cannot stop the change notification below.
            if (base.DesignMode)
            {
                try
                {
                    IComponentChangeService srv = GetService(typeof(IComponentChangeService)) as IComponentChangeService;        
                    if (null != srv )
                    {
                        srv.OnComponentChanged(this, null, null, null);
                    }
                }
                catch (Exception) {}
            }

            object obj = propChangeInfo.Source;

            // Matching the source is skipped entirely when no one listens to CalendarLookChanged.
            if (null != this.onCalendarLookChanged)
            {
					// The first match wins. The Has checks keep empty slots from matching, and
					// GetRootAppearance does not allocate. Testing against Appearances creates
					// that collection when it is missing. Year looks are matched by exact type. A
					// source that matches nothing raises no event.
					if (this.HasActiveDayAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.ActiveDay ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.ActiveDayAppearance);
					else if (this.HasAllDayEventAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.AllDayEvent ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.AllDayEventAppearance);
					else if (this.HasAlternateMonthAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.AlternateMonth ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.AlternateMonthAppearance);
					else if (this.HasAlternateMonthDayAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.AlternateMonthDay ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.AlternateMonthDayAppearance);
					else if (this.HasAlternateMonthHeaderAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.AlternateMonthHeader ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.AlternateMonthHeaderAppearance);
					else if (obj == this.Appearances)
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.Appearances);
					else if (this.HasAppointmentAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.Appointment ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.AppointmentAppearance);
					else if (this.HasDayAppearance && obj == this.GetRootAppearance(CalendarLookAppearanceIndex.Day ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DayAppearance);
					else if (this.HasDayOfWeekHeaderAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.DayOfWeekHeader ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DayOfWeekHeaderAppearance);
					else if (this.HasDayWithActivityAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.DayWithActivity ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DayWithActivityAppearance);
					else if (this.HasHolidayAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.Holiday ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.HolidayAppearance);
					else if (this.HasMonthAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.Month ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.MonthAppearance);
					else if (this.HasMonthHeaderAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.MonthHeader ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.MonthHeaderAppearance);
					else if (this.HasNoteAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.Note ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.NoteAppearance);
					else if (this.HasSelectedAppointmentAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.SelectedAppointment ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.SelectedAppointmentAppearance);
					else if (this.HasSelectedDayAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.SelectedDay ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.SelectedDayAppearance);
					else if (this.HasSelectedHolidayAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.SelectedHoliday ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.SelectedHolidayAppearance);
					else if (this.HasSelectedNoteAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.SelectedNote ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.SelectedNoteAppearance);
					else if (this.HasTrailingDayAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.TrailingDay ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.TrailingDayAppearance);
					else if (obj == this.weeksOfYearLook)
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.WeeksOfYearLook);
					else if (obj == this.monthsOfYearLook)
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.MonthsOfYearLook);
					else if (obj == this.daysOfMonthLook)
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DaysOfMonthLook);
					else if (obj == this.daysOfWeekLook)
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DaysOfWeekLook);
					else if (obj == this.daysOfYearLook)
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DaysOfYearLook);
					else if (obj.GetType() == typeof (YearLook) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.YearLook);
					else if (this.HasMonthDayAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.MonthDay ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.MonthDayAppearance);
					else if (this.HasTodayAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.Today ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.TodayAppearance);
					else if (this.HasTodayHeaderAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.TodayHeader ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.TodayHeaderAppearance);
					else if (this.HasWeekAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.Week ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.WeekAppearance);
					else if (this.HasWeekHeaderAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.WeekHeader ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.WeekHeaderAppearance);
					else if (this.HasDayHeaderAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.DayHeader ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DayHeaderAppearance);
					else if (this.HasAlternateMonthDayHeaderAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.AlternateMonthDayHeader ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.AlternateMonthDayHeaderAppearance);
					else if (null != this.scrollbarLook && obj == this.scrollbarLook)
						FireCalendarLookChangedHelper( propChangeInfo, PropertyIds.ScrollBarLook );
					else if (this.HasOwnerHeaderAppearance && obj == this.GetRootAppearance( CalendarLookAppearanceIndex.OwnerHeader ) )
						FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.OwnerHeaderAppearance);

            }
        }
        #endregion OnSubObjectPropChanged
			
		#region FireCalendarLookChangedHelper
		private void FireCalendarLookChangedHelper (Infragistics.Shared.PropChangeInfo propChangeInfo, PropertyIds propertyId)
		{
            // This suppresses every change while deserialized properties are being applied.
            if (this.loadingDeserializedProps)
                return;

			if ( null == onCalendarLookChanged )
				return ;
		
			// The incoming change info, when present, is chained inside the new one, so listeners
			// can trace a nested change back to its source. Direct property changes pass null.
			Infragistics.Shared.PropChangeInfo newPropChangeInfo = new Infragistics.Shared.PropChangeInfo(this, (System.Enum) propertyId, propChangeInfo );
			CalendarLookChangedEventArgs e = new CalendarLookChangedEventArgs(newPropChangeInfo);
			this.OnCalendarLookChanged(e);
		}
		#endregion FireCalendarLookChangedHelper

		#region OnCalendarLookChanged
		/// <summary>
		/// Called when any object within the calendar model changes.
		/// </summary>
		/// <param name="e">CalendarLookChangedEventArgs object containing info about which object changed and why.</param>
		protected virtual void OnCalendarLookChanged(CalendarLookChangedEventArgs e)
		{
			// We should not be firing the event if the handler is being 
			// cleared.
			//
			if (null == this.onCalendarLookChanged)
				return;

			// Exclusive Event Interface
			//	
			if (false == this.EventManager.CanFireEvent( CalendarLookEventIds.CalendarLookChanged ) )
				return;

			// The decrement sits in a finally block, so a handler that throws still leaves the
			// in-progress count balanced for the EventManager.
			this.EventManager.IncrementInProgress( CalendarLookEventIds.CalendarLookChanged );
			
			try
			{
				// Handlers run synchronously on the calling thread. The delegate is read here
				// without the lock used by the add and remove accessors.
				this.onCalendarLookChanged(this, e);
			}
			finally
			{
				//Exclusive Event Interface
				//
				this.EventManager.DecrementInProgress( CalendarLookEventIds.CalendarLookChanged );
			}

		}
		#endregion OnCalendarLookChanged

        #region SubObjectPropChangeHandler

        /// <summary>
        /// Gets the handler used to listen for property changes of the sub objects.
        /// </summary>
        protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get 
            {
                // Cached so that every subscription and unsubscription in this class wraps the
                // same handler instance.
                if (this.subObjectPropChangeHandler == null)
                    this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

                return this.subObjectPropChangeHandler;
            }
        }

        #endregion //SubObjectPropChangeHandler


        #region CalendarLookAppearances

        /// <summary>
        /// Index-aligned with CalendarLookAppearanceIndex. Name is the entry name each appearance
        /// holder is written under, and Id is the PropertyIds value sent with CalendarLookChanged
        /// when that slot is set or reset. Order matters more than the names do.
        /// </summary>
        internal static readonly AppearancePropData[] AppearanceProps = {
            new AppearancePropData ( "ActiveDayAppearance",         PropertyIds.ActiveDayAppearance),
            new AppearancePropData ( "AllDayEventAppearance",       PropertyIds.AllDayEventAppearance),
            new AppearancePropData ( "AlternateMonthAppearance",    PropertyIds.AlternateMonthAppearance),
            new AppearancePropData ( "AlternateMonthDayAppearance", PropertyIds.AlternateMonthDayAppearance),
            new AppearancePropData ( "AlternateMonthHeaderAppearance", PropertyIds.AlternateMonthHeaderAppearance),
            new AppearancePropData ( "AppointmentAppearance",       PropertyIds.AppointmentAppearance),
            new AppearancePropData ( "DayAppearance",               PropertyIds.DayAppearance),
            new AppearancePropData ( "DayOfWeekHeaderAppearance",   PropertyIds.DayOfWeekHeaderAppearance),
            new AppearancePropData ( "DayWithActivityAppearance",   PropertyIds.DayWithActivityAppearance),
            new AppearancePropData ( "HolidayAppearance",           PropertyIds.HolidayAppearance),
            new AppearancePropData ( "MonthAppearance",             PropertyIds.MonthAppearance),
            new AppearancePropData ( "MonthHeaderAppearance",       PropertyIds.MonthHeaderAppearance),
            new AppearancePropData ( "NoteAppearance",              PropertyIds.NoteAppearance),
            new AppearancePropData ( "SelectedAppointmentAppearance", PropertyIds.SelectedAppointmentAppearance),
            new AppearancePropData ( "SelectedDayAppearance",       PropertyIds.SelectedDayAppearance),
            new AppearancePropData ( "SelectedHolidayAppearance",   PropertyIds.SelectedHolidayAppearance),
            new AppearancePropData ( "SelectedNoteAppearance",      PropertyIds.SelectedNoteAppearance),
            new AppearancePropData ( "TrailingDayAppearance",       PropertyIds.TrailingDayAppearance),
            new AppearancePropData ( "MonthDayAppearance",          PropertyIds.MonthDayAppearance),
            new AppearancePropData ( "TodayAppearance",             PropertyIds.TodayAppearance),
            new AppearancePropData ( "WeekAppearance",              PropertyIds.WeekAppearance),
            new AppearancePropData ( "WeekHeaderAppearance",        PropertyIds.WeekHeaderAppearance),
            new AppearancePropData ( "DayHeaderAppearance",         PropertyIds.DayHeaderAppearance),
            new AppearancePropData ( "AlternateMonthDayHeaderAppearance", PropertyIds.AlternateMonthDayHeaderAppearance),
            new AppearancePropData ( "TodayHeaderAppearance",       PropertyIds.TodayHeaderAppearance),
            new AppearancePropData ( "OwnerHeaderAppearance",       PropertyIds.OwnerHeaderAppearance),
        };
 
        #endregion CalendarLookAppearances

		#endregion Persistence

        #endregion Methods
	}
}
