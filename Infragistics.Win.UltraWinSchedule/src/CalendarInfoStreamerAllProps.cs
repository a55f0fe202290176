/*
 * Carries every UltraCalendarInfo property that takes part in serialization, in both directions.
 * When saving, an instance built with an owning UltraCalendarInfo and a set of categories hands
 * the whole write to that owner's SerializationHelper, so this class writes no entries itself.
 * When loading, the serialization constructor resets each field to its default and then fills the
 * fields whose entry names it recognizes. The results stay in internal fields for other code in
 * the assembly to read. An instance made by deserialization has no owner, and its categories field
 * is None, since neither is read from the stream.
 */
using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// The class is marked serializable and implements ISerializable, so the formatter calls
    /// GetObjectData to write and the protected (SerializationInfo, StreamingContext) constructor
    /// to read.
    /// </summary>
    [Serializable()]
    public class CalendarInfoStreamerAllProps : ISerializable
    {
        /// <summary>
        /// Set only by the internal constructor. GetObjectData reads it, so saving needs an
        /// instance created through that constructor.
        /// </summary>
        private UltraCalendarInfo owningCalendarInfo = null;
        internal AppearancesCollection appearances = null;
        internal System.DateTime minDate = UltraCalendarInfo.minDateDefault;
        internal System.DateTime maxDate = UltraCalendarInfo.maxDateDefault;
        internal int maxSelectedDays = UltraCalendarInfo.maxSelectedDaysDefault;
        internal System.Globalization.CalendarWeekRule weekRule = System.Globalization.CalendarWeekRule.FirstFourDayWeek;
        internal FirstDayOfWeek firstDayOfWeek = FirstDayOfWeek.Default;
        internal AppointmentsCollection appointments = null;
        internal HolidaysCollection holidays = null;
        internal NotesCollection notes = null;
        internal DaysOfWeekCollection daysOfWeek = null;
        internal DaysOfMonthCollection daysOfMonth = null;
        internal DaysOfYearCollection daysOfYear = null;
        internal MonthsOfYearCollection monthsOfYear = null;
        internal WeeksOfYearCollection weeksOfYear = null;
        /// <summary>
        /// Holds the Tag value. Its type is not fixed, so it is read back with
        /// DeserializeObjectProperty rather than a typed call.
        /// </summary>
        internal object tagValue = null;
        /// <summary>
        /// Filled only from a stream entry named CalendarInfoStreamer, and null unless such an
        /// entry is present.
        /// </summary>
        internal CalendarInfoStreamer calendarInfoStreamer = null;
        internal SelectType selectTypeActivity = SelectType.ExtendedAutoDrag;
        internal SelectType selectTypeDay = SelectType.Extended;
        internal System.DateTime workDayStartTime = UltraCalendarInfo.workDayStartTimeDefault;
        internal System.DateTime workDayEndTime = UltraCalendarInfo.workDayEndTimeDefault;
        internal System.Drawing.Image reminderImage = null;
        internal bool allowAllDayaEvents = true;
        internal bool appointmentActionsEnabled = true;
        internal OwnersCollection owners = null;
        internal bool allowRecurringAppointments = false;
        /// <summary>
        /// Not declared internal and not read back from the stream. It only tells
        /// SerializationHelper which categories to write, and it stays None after deserialization.
        /// </summary>
        CalendarInfoCategories categories = CalendarInfoCategories.None;


        #region Constructor

        /// <summary>
        /// Used for saving: the owner and categories given here are exactly what GetObjectData
        /// passes on, and every other field keeps its initializer value.
        /// </summary>
        internal CalendarInfoStreamerAllProps(UltraCalendarInfo owningCalendarInfo, CalendarInfoCategories categories)
        {
            this.owningCalendarInfo = owningCalendarInfo;
            this.categories = categories;
        }

        #endregion //Constructor

        #region Deserialization Constructor

        //CalendarInfo - Deserialization Constructor
        /// <summary>
        /// Constructor used to deserialize <see cref="UltraCalendarInfo"/> object from the
        /// specified <see cref="SerializationInfo"/>.
        /// </summary>	
        protected CalendarInfoStreamerAllProps(SerializationInfo info, StreamingContext context)
        {
            // Initialize the member variables to defaults
            //
            // We need to do this, because we want to distinguish between default
            // values not being there and actual values which may BE the default
            // 

            owningCalendarInfo = null;
            appearances = null;
            minDate = UltraCalendarInfo.minDateDefault;
            maxDate = UltraCalendarInfo.maxDateDefault;
            maxSelectedDays = UltraCalendarInfo.maxSelectedDaysDefault;
            weekRule = System.Globalization.CalendarWeekRule.FirstFourDayWeek;
            firstDayOfWeek = FirstDayOfWeek.Default;
            appointments = null;
            holidays = null;
            notes = null;
            daysOfWeek = null;
            daysOfMonth = null;
            daysOfYear = null;
            monthsOfYear = null;
            weeksOfYear = null;
            tagValue = null;
            calendarInfoStreamer = null;
            selectTypeActivity = SelectType.ExtendedAutoDrag;
            selectTypeDay = SelectType.Extended;
            workDayStartTime = UltraCalendarInfo.workDayStartTimeDefault;
            workDayEndTime = UltraCalendarInfo.workDayEndTimeDefault;
            reminderImage = null;
            allowAllDayaEvents = true;
            appointmentActionsEnabled = true;
            owners = null;
            allowRecurringAppointments = false;
            categories = CalendarInfoCategories.None;

            // Loop through all the entries enumerated by the SerializationInfo
            // object.
            //
            SerializationEntry entry;
            // Each case below sets a single field and does not depend on any other, so the order
            // in which the SerializationInfo enumerates its entries does not change the result.
            SerializationInfoEnumerator siEnum = info.GetEnumerator();

            while (siEnum.MoveNext())
            {
                entry = siEnum.Current;

                // Entries are matched by exact, case-sensitive name. A name with no case below is
                // skipped without error, and a name seen twice leaves the field with the later
                // entry's value.
                switch (entry.Name)
                {
                    case "Appearances":
                        // Each typed read passes the expected type and the field's current value,
                        // which at this point is the default assigned above, and casts the result
                        // back to the field's type.
                        appearances = (AppearancesCollection)Utils.DeserializeProperty(entry,
                            typeof(AppearancesCollection), appearances);
                        break;

                    case "AppointmentActionsEnabled":
                        appointmentActionsEnabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), appointmentActionsEnabled);
                        break;

                    case "AllowRecurringAppointments":
                        allowRecurringAppointments = (bool)Utils.DeserializeProperty(entry, typeof(bool), allowRecurringAppointments);
                        break;

                    case "Appointments":
                        appointments = (AppointmentsCollection)Utils.DeserializeProperty(entry,
                            typeof(AppointmentsCollection), appointments);
                        break;

                    // The nested CalendarInfoStreamer is deserialized as its own object, and
                    // reading its contents is left to that type.
                    case "CalendarInfoStreamer":
                        calendarInfoStreamer = (CalendarInfoStreamer)Utils.DeserializeProperty(entry,
                            typeof(CalendarInfoStreamer), calendarInfoStreamer);
                        break;

                    case "DaysOfWeek":
                        daysOfWeek = (DaysOfWeekCollection)Utils.DeserializeProperty(entry,
                            typeof(DaysOfWeekCollection), daysOfWeek);
                        break;

                    case "DaysOfMonth":
                        daysOfMonth = (DaysOfMonthCollection)Utils.DeserializeProperty(entry,
                            typeof(DaysOfMonthCollection), daysOfMonth);
                        break;

                    case "DaysOfYear":
                        daysOfYear = (DaysOfYearCollection)Utils.DeserializeProperty(entry,
                            typeof(DaysOfYearCollection), daysOfYear);
                        break;

                    case "MonthsOfYear":
                        monthsOfYear = (MonthsOfYearCollection)Utils.DeserializeProperty(entry,
                            typeof(MonthsOfYearCollection), monthsOfYear);
                        break;

                    case "WeeksOfYear":
                        weeksOfYear = (WeeksOfYearCollection)Utils.DeserializeProperty(entry,
                            typeof(WeeksOfYearCollection), weeksOfYear);
                        break;

                    // FirstDayOfWeek and, further down, WeekRule are enum values read back as
                    // their own enum types.
                    case "FirstDayOfWeek":
                        firstDayOfWeek = (FirstDayOfWeek)Utils.DeserializeProperty(entry,
                            typeof(FirstDayOfWeek), firstDayOfWeek);
                        break;

                    case "Holidays":
                        holidays = (HolidaysCollection)Utils.DeserializeProperty(entry,
                            typeof(HolidaysCollection), holidays);
                        break;

                    // MaxDate and MinDate are read independently of each other, and nothing in
                    // this constructor compares the two.
                    case "MaxDate":
                        maxDate = (System.DateTime)Utils.DeserializeProperty(entry,
                            typeof(System.DateTime), maxDate);
                        break;

                    // MaxSelectedDays is read as an int. A stream with no such entry leaves
                    // maxSelectedDays at UltraCalendarInfo.maxSelectedDaysDefault.
                    case "MaxSelectedDays":
                        maxSelectedDays = (int)Utils.DeserializeProperty(entry,
                            typeof(int), maxSelectedDays);
                        break;

                    case "MinDate":
                        minDate = (System.DateTime)Utils.DeserializeProperty(entry,
                            typeof(System.DateTime), minDate);
                        break;

                    case "Owners":
                        owners = (OwnersCollection)Utils.DeserializeProperty(entry,
                            typeof(OwnersCollection), owners);
                        break;

                    case "Notes":
                        notes = (NotesCollection)Utils.DeserializeProperty(entry, 
                            typeof(NotesCollection), notes);
                        break;					

                    case "SelectTypeActivity":
                        selectTypeActivity = (SelectType)Utils.DeserializeProperty(entry,
                            typeof(SelectType), selectTypeActivity);
                        break;

                    case "SelectTypeDay":
                        selectTypeDay = (SelectType)Utils.DeserializeProperty(entry,
                            typeof(SelectType), selectTypeDay);
                        break;

                    // Tag is read without a target type because the stored value can be of any
                    // type.
                    case "Tag":
                        tagValue = Utils.DeserializeObjectProperty(entry);
                        break;

                    case "WeekRule":
                        weekRule = (System.Globalization.CalendarWeekRule)Utils.DeserializeProperty(entry, typeof(System.Globalization.CalendarWeekRule), weekRule);
                        break;

                    // Both work-day times are stored as DateTime values and are read with their
                    // current defaults passed in.
                    case "WorkDayStartTime":
                        workDayStartTime = (System.DateTime)Utils.DeserializeProperty(entry, typeof(System.DateTime), workDayStartTime);
                        break;

                    case "WorkDayEndTime":
                        workDayEndTime = (System.DateTime)Utils.DeserializeProperty(entry, typeof(System.DateTime), workDayEndTime);
                        break;

                    // ReminderImage is read as a System.Drawing.Image and stays null when the
                    // stream has no entry for it.
                    case "ReminderImage":
                        reminderImage = (System.Drawing.Image)Utils.DeserializeProperty(entry, typeof(System.Drawing.Image), reminderImage);
                        break;

                    // The entry name AllowAllDayEvents maps onto the field allowAllDayaEvents,
                    // whose spelling differs.
                    case "AllowAllDayEvents":
                        allowAllDayaEvents = (bool)Utils.DeserializeProperty(entry, typeof(bool), allowAllDayaEvents);
                        break;
                }
            }
        }	
		
        #endregion // Deserialization Constructor
        #region GetObjectData

        /// <summary>
        /// This is an explicit interface implementation, so it is reached only through
        /// ISerializable, normally by a formatter.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // All writing is delegated to the owner, which decides what to write from categories.
            // owningCalendarInfo must be non-null here, which holds for instances made by the
            // internal constructor but not for deserialized ones.
            owningCalendarInfo.SerializationHelper(info, context, categories);
        }

        #endregion //GetObjectData	
    }
}
