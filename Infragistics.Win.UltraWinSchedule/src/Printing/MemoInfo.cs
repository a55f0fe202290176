using System;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    #region CalendarDetailItem class

    /// <summary>
    /// The ListItem class that's used to display calendar detail for each appointment within a
    /// given DateInterval.  The class wraps an appointment, as well as some additional information
    /// such as the height of the item and the IsFirstInstance flag.
    /// </summary>
    internal class CalendarDetailItem
    {
        // the manager of the print operation
        private PrintManager printManager;

        // the Appointment to which this item refers
        private Appointment appointment;

        // the description 
        private string description;

        // true if this is the first instance of a recurring appointment (changed in the CalendarDetail printing)
        private bool isFirstInstance;

        // the height of the appt  (changed in the CalendarDetail printing)
        private int apptHeight;

        // the date header to which this item belongs
        private DateHeaderInfo dateHeader;

        // the width required by the appointment's Time Range to render.
        private int apptTimeRangeWidth;

        // the height required by the appointment's Header.
        private int apptHeaderHeight;

        // the height required by the appointment's Details.
        private int apptDetailsHeight;

        // the string to be displayed in the time range
        private string timeRange;

        // the string to be displayed in the appointment info
        private string appointmentInfo;

        // ctor
        internal CalendarDetailItem(Appointment appointment, PrintManager printManager)
        {
            // The appointment is fixed for the item's lifetime. All other values are assigned by
            // the CalendarDetail print code after construction.
            this.appointment = appointment;
            this.printManager = printManager;
        }

        internal Appointment Appointment
        {
            get
            {
                return this.appointment;
            }
        }

        internal bool IsFirstInstance
        {
            get
            {
                return this.isFirstInstance;
            }
            set
            {
                // Set by the CalendarDetail print code and stored as given; nothing here derives
                // it from the appointment.
                this.isFirstInstance = value;
            }
        }

        internal string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        internal int TotalAppointmentHeight
        {
            get
            {
                return this.apptHeight;
            }
            set
            {
                // This is not summed from the header and details heights here. Whoever sets it
                // must keep it consistent with AppointmentHeaderHeight and
                // AppointmentDetailsHeight.
                this.apptHeight = value;
            }
        }

        internal DateHeaderInfo DateHeader
        {
            get
            {
                return this.dateHeader;
            }
            set
            {
                // Links the item to the date header it is printed under. It stays null until it is
                // assigned.
                this.dateHeader = value;
            }
        }

        internal int AppointmentTimeRangeWidth
        {
            get
            {
                return this.apptTimeRangeWidth;
            }
            set
            {
                // The width needed to render the TimeRange text, measured elsewhere and stored as
                // given.
                this.apptTimeRangeWidth = value;
            }
        }
        internal int AppointmentHeaderHeight 
        {
            get 
            {
                return this.apptHeaderHeight;
            }
            set
            {
                this.apptHeaderHeight = value;
            }
        }
        internal int AppointmentDetailsHeight 
        {
            get 
            {
                return this.apptDetailsHeight;
            }
            set
            {
                this.apptDetailsHeight = value;
            }
        }
        internal string TimeRange 
        {
            get 
            {
                return this.timeRange;
            }
            set
            {
                // The text to print in the time range column. AppointmentTimeRangeWidth is
                // expected to match it, but changing this text does not update that width.
                this.timeRange = value;
            }
        }
        internal string AppointmentInfo 
        {
            get 
            {
                 return this.appointmentInfo;
            }
            set
            {
                // The appointment text to print; no height is recalculated when it changes.
                this.appointmentInfo = value;
            }
        }
    }

    #endregion //CalendarDetailItem class

    #region MemoItem

    /// <summary>
    /// The MemoItem class that's used to display columns of information for each Appointment.
    /// The class wraps an appointment, as well as some 
    /// additional information such as the height of the item.
    /// </summary>
    internal class MemoItem
    {
        private PrintManager printManager;

        // the Appointment to which this item refers
        private Appointment appointment;

        // the owner of this appointment
        private string ownerName;

        // the subject to display 
        private string subject;

        // the location to display 
        private string location;

        // the start time to display 
        private string start;

        // the end time to diplay 
        private string end;

        // the recurrence to display 
        private string recurrence;

        // the recurrence pattern text
        private string recurrencePattern;

        // the description
        private string description;

        // the height of the title 
        private int titleHeight;

        // the height of the subject 
        private int subjectHeight;

        // the height of the location 
        private int locationHeight;

        // the height of the start
        private int startHeight;

        // the height of the end
        private int endHeight;

        // the height of the recurrence
        private int recurrenceHeight;

        // the height of the recurrence pattern
        private int recurrencePatternHeight;

        // the height of the description
        private int descriptionHeight;

        // the width of the labels column 
        private int labelColumnWidth;

        // the total height of this memo item
        private int totalHeight;

        // ctor
        internal MemoItem(Appointment appointment, PrintManager printManager)
        {
            // Only the appointment is fixed here. Every text and height is filled in later by the
            // memo print code.
            this.appointment = appointment;
            this.printManager = printManager;
        }

        #region Properties

        internal Appointment Appointment
        {
            get
            {
                return this.appointment;
            }
        }

        internal string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                // The description text. DescriptionHeight is stored separately and is not updated
                // when this changes.
                this.description = value;
            }
        }

        internal string OwnerName
        {
            get
            {
                return this.ownerName;
            }
            set
            {
                // The owner's name as it should print, already resolved to text.
                this.ownerName = value;
            }
        }

        internal string Subject
        {
            get
            {
                return this.subject;
            }
            set
            {
                this.subject = value;
            }
        }

        internal string Location
        {
            get
            {
                return this.location;
            }
            set
            {
                this.location = value;
            }
        }

        internal string Start
        {
            get
            {
                return this.start;
            }
            set
            {
                // Start and End hold display text, not DateTime values, so any formatting has been
                // applied before assignment.
                this.start = value;
            }
        }


        internal string End
        {
            get
            {
                return this.end;
            }
            set
            {
                this.end = value;
            }
        }

        internal string Recurrence
        {
            get
            {
                return this.recurrence;
            }
            set
            {
                // The recurrence summary is kept apart from the pattern text, and each has its own
                // height.
                this.recurrence = value;
            }
        }

        internal string RecurrencePattern
        {
            get
            {
                return this.recurrencePattern;
            }
            set
            {
                this.recurrencePattern = value;
            }
        }

        internal int TitleHeight
        {
            get
            {
                return this.titleHeight;
            }
            set
            {
                // Every height here is a plain stored value. Changing a text property never
                // remeasures it, so texts and heights must be set together.
                this.titleHeight = value;
            }
        }

        internal int SubjectHeight
        {
            get
            {
                return this.subjectHeight;
            }
            set
            {
                this.subjectHeight = value;
            }
        }

        internal int LocationHeight
        {
            get
            {
                return this.locationHeight;
            }
            set
            {
                this.locationHeight = value;
            }
        }

        internal int StartHeight
        {
            get
            {
                return this.startHeight;
            }
            set
            {
                this.startHeight = value;
            }
        }

        internal int EndHeight
        {
            get
            {
                return this.endHeight;
            }
            set
            {
                this.endHeight = value;
            }
        }

        internal int RecurrenceHeight
        {
            get
            {
                return this.recurrenceHeight;
            }
            set
            {
                this.recurrenceHeight = value;
            }
        }
        internal int RecurrencePatternHeight
        {
            get
            {
                return this.recurrencePatternHeight;
            }
            set
            {
                this.recurrencePatternHeight = value;
            }
        }

        internal int DescriptionHeight
        {
            get
            {
                return this.descriptionHeight;
            }
            set
            {
                this.descriptionHeight = value;
            }
        }

        internal int LabelColumnWidth
        {
            get
            {
                return this.labelColumnWidth;
            }
            set
            {
                // The width of the labels column, shared by all the label rows of this item.
                this.labelColumnWidth = value;
            }
        }

        internal int TotalHeight
        {
            get
            {
                return this.totalHeight;
            }
            set
            {
                // This is not computed from the row heights in this class; the value assigned is
                // returned unchanged.
                this.totalHeight = value;
            }
        }

        #endregion //Properties
    }

    #endregion //MemoItem
}
