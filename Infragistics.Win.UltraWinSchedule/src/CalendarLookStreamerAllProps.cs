/*
 * Carries every UltraCalendarLook property that takes part in serialization. When saving, an
 * instance built with an owner and a set of categories delegates all writing to the owner's
 * SerializationHelper. When loading, the serialization constructor clears each field and sizes
 * appearanceHolders to the number of CalendarLookAppearanceIndex values. It then fills fields from
 * recognized entry names. Any other name is compared with the names in
 * UltraCalendarLook.AppearanceProps, and on a match its value is stored as an appearance holder at
 * the matching position. Deserialized instances have no owner, and their categories field is None.
 */
using System;
using System.Runtime.Serialization;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinSchedule
{
    [Serializable()]
    public class CalendarLookStreamerAllProps : ISerializable
    {
        /// <summary>
        /// Set only by the internal constructor and required by GetObjectData.
        /// </summary>
        private UltraCalendarLook owningCalendarLook = null;
        // Serialized members
        internal AppearancesCollection appearances = null;
        // Image storage 
        internal AppearanceHolder[] appearanceHolders = null;
        internal DaysOfWeekLookCollection daysOfWeekLook = null;
        internal DaysOfMonthLookCollection daysOfMonthLook = null;
        internal DaysOfYearLookCollection daysOfYearLook = null;
        internal MonthsOfYearLookCollection monthsOfYearLook = null;
        internal WeeksOfYearLookCollection weeksOfYearLook = null;
        internal object tagValue = null;
        internal CalendarLookStreamer calendarLookStreamer = null;
        /// <summary>
        /// Not read back from the stream. It only tells SerializationHelper what to write, and it
        /// remains None after deserialization.
        /// </summary>
        CalendarLookCategories categories = CalendarLookCategories.None;
        /// <summary>
        /// Filled from the ScrollBarLook entry, and null when the stream has none.
        /// </summary>
        internal ScrollBarLook scrollBarLook = null;


        #region Constructor
        internal CalendarLookStreamerAllProps(UltraCalendarLook owningCalendarLook, CalendarLookCategories categories)
        {
            this.owningCalendarLook = owningCalendarLook;

            this.categories = categories;

            // Size the array to the number of appearances
            //
            Array appearances = Enum.GetValues(typeof(UltraCalendarLook.CalendarLookAppearanceIndex));

            // Holds one slot per CalendarLookAppearanceIndex value. The serialization constructor
            // sizes the array the same way, so both paths produce arrays of the same length.
            this.appearanceHolders = new AppearanceHolder[appearances.Length];
        }
        #endregion // Constructor

        #region Deserialization Constructor

        //CalendarLook - Deserialization Constructor
        /// <summary>
        /// Constructor used to deserialize <see cref="UltraCalendarLook"/> object from the
        /// specified <see cref="SerializationInfo"/>.
        /// </summary>	
        protected CalendarLookStreamerAllProps(SerializationInfo info, StreamingContext context)
        {
            // Every field is reset before reading, so a field whose entry is absent from the
            // stream ends at its plain default.
            this.owningCalendarLook = null;
            this.appearances = null;
            this.appearanceHolders = null;
            this.daysOfWeekLook = null;
            this.daysOfMonthLook = null;
            this.daysOfYearLook = null;
            this.monthsOfYearLook = null;
            this.weeksOfYearLook = null;
            this.tagValue = null;
            this.calendarLookStreamer = null;
            this.categories = CalendarLookCategories.None;
            this.scrollBarLook = null;

            // Size the array to the number of appearances
            //
            Array appearances = Enum.GetValues(typeof(UltraCalendarLook.CalendarLookAppearanceIndex));

            // Allocated before the loop because the default case below writes into it by index.
            this.appearanceHolders = new AppearanceHolder[appearances.Length];

            SerializationEntry entry;
            SerializationInfoEnumerator siEnum = info.GetEnumerator();

            while (siEnum.MoveNext())
            {
                entry = siEnum.Current;

                // Named properties are matched first. Only names that none of these cases match
                // reach the appearance lookup in the default case.
                switch (entry.Name)
                {
                    case "Appearances":
                        this.appearances = (AppearancesCollection)Utils.DeserializeProperty(entry,
                            typeof(AppearancesCollection), this.appearances);
                        break;

                    case "CalendarLookStreamer":
                        this.calendarLookStreamer = (CalendarLookStreamer)Utils.DeserializeProperty(entry,
                            typeof(CalendarLookStreamer), this.calendarLookStreamer);
                        break;

                    case "DaysOfWeekLook":
                        this.daysOfWeekLook = (DaysOfWeekLookCollection)Utils.DeserializeProperty(entry,
                            typeof(DaysOfWeekLookCollection), this.daysOfWeekLook);
                        break;

                    case "DaysOfMonthLook":
                        this.daysOfMonthLook = (DaysOfMonthLookCollection)Utils.DeserializeProperty(entry,
                            typeof(DaysOfMonthLookCollection), this.daysOfMonthLook);
                        break;

                    case "DaysOfYearLook":
                        this.daysOfYearLook = (DaysOfYearLookCollection)Utils.DeserializeProperty(entry,
                            typeof(DaysOfYearLookCollection), this.daysOfYearLook);
                        break;

                    case "MonthsOfYearLook":
                        this.monthsOfYearLook = (MonthsOfYearLookCollection)Utils.DeserializeProperty(entry,
                            typeof(MonthsOfYearLookCollection), this.monthsOfYearLook);
                        break;

                    case "WeeksOfYearLook":
                        this.weeksOfYearLook = (WeeksOfYearLookCollection)Utils.DeserializeProperty(entry,
                            typeof(WeeksOfYearLookCollection), this.weeksOfYearLook);
                        break;

                    // Tag can hold any type, so it is read without a target type.
                    case "Tag":
                        this.tagValue = Utils.DeserializeObjectProperty(entry);
                        break;

                    case "ScrollBarLook":
                        this.scrollBarLook = (ScrollBarLook)Utils.DeserializeProperty(entry,
                            typeof(ScrollBarLook), this.scrollBarLook);
                        break;

                    default:
                        {
                            // Appearance properties that cannot be deserialized are
                            // simply skipped.
                            //
						    bool found = false;

                            // First see if it's a appearance property.
						    for ( int i = 0; i < UltraCalendarLook.AppearanceProps.Length; i++ )
						    {
							    // Position i in AppearanceProps is used directly as the index into
							    // appearanceHolders, so AppearanceProps must have no more entries
							    // than CalendarLookAppearanceIndex has values.
							    UltraCalendarLook.AppearancePropData appearancePropInfo = 
								    UltraCalendarLook.AppearanceProps[i];

							    // Names are compared exactly. The first match ends the search, and
							    // a name that matches nothing leaves every slot unchanged.
							    if ( appearancePropInfo.Name == entry.Name )
							    {
							        // If the entry's value is not an AppearanceHolder, the as cast
							        // stores null rather than throwing.
							        this.appearanceHolders[i] = entry.Value as AppearanceHolder;
								    found = true;
								    break;
							    }
						    }

						    
                        }
                        break;
                }
            }
        }

        #endregion // Deserialization Constructor
        #region GetObjectData

        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // owningCalendarLook must be non-null here, which holds for instances made by the
            // internal constructor but not for deserialized ones.
            this.owningCalendarLook.SerializationHelper(info, context, this.categories);
        }

        #endregion //GetObjectData	
    }
}
