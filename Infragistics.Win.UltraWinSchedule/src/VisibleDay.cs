#region Using Directives 

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;

using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.DayView;

#endregion // Using Directives

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Represents a single visible day.
    /// </summary>
	public class VisibleDay : SubObjectBase, ISelectableItem
	{
		#region Constructor

        /// <summary>
        /// Creates a new VisibleDay.
        /// </summary>
        /// <param name="dayView"></param>
        /// <param name="date"></param>
        internal VisibleDay( UltraDayView dayView, DateTime date)
		{
			this.dayView = dayView;
			this.date = date;
		}

		#endregion Constructor

        #region Methods
        /// <summary>
        /// Gets the appointments for the visible day filtered by time range.
        /// </summary>
        /// <param name="timeSlot">Start and end period time slot.</param>
        /// <returns>appointments</returns>
        public AppointmentsSubsetCollection GetAppointments(TimeSlot timeSlot)
        {
            return GetAppointments(timeSlot.StartTime, timeSlot.EndTime);
        }

        /// <summary>
        /// Gets the appointments for the visible day filtered by time range.
        /// </summary>
        /// <param name="startTime">starttime</param>
        /// <param name="endTime">endtime</param>
        /// <returns>appointments</returns>
        public AppointmentsSubsetCollection GetAppointments(DateTime startTime, DateTime endTime)
        {
            // Only the hour and minute of each argument are used, placed on this day's date (an end
            // that falls past midnight goes on the next day) with seconds dropped; if the times are
            // reversed they are swapped, so 17:00 to 9:00 gives
            // 9:00 to 17:00.
            DateTime start, end;
            // If startTime is not after endTime
            if( startTime <= endTime )
            {
                start = new DateTime( this.date.Year, this.date.Month, this.date.Day, startTime.Hour, startTime.Minute, 0 );
                end = new DateTime( this.date.Year, this.date.Month, this.date.Day, endTime.Hour, endTime.Minute, 0 );
                if( end < start )
                    end = end.AddDays( 1 );
            }
            else
            {
                start = new DateTime( this.date.Year, this.date.Month, this.date.Day, endTime.Hour, endTime.Minute, 0 );
                end = new DateTime( this.date.Year, this.date.Month, this.date.Day, startTime.Hour, startTime.Minute, 0 );
            }
            
            return new AppointmentsSubsetCollection( this.dayView.CalendarInfo, start, end, false );
        }
        #endregion Methods

		#region Public

        #region Day

        /// <summary>
		/// Gets the Day for this visible day.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_VisibleDay_P_Day")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Day Day
		{
			get
			{
				// GetDay is asked to create the day, so reading this property can add a Day to the
				// calendar info.
				return this.Control.CalendarInfo.GetDay( this.date, true );
			}
		}

		#endregion Day

		#region Date

        /// <summary>
		/// Target <see cref="DateTime"/> for this visible day.
		/// </summary>
		[LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_VisibleDay_P_Date")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public DateTime Date
		{
			get { return this.date; }
		}

		#endregion Date

		#region Text

        /// <summary>
        /// Gets or sets the text for this visible day.
        /// </summary>
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_VisibleDay_P_Text")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string Text
		{
			get { return this.text; }
			set 
			{ 
				// Setting the same text does nothing; a change repaints the header only if one is
				// currently shown.
				if ( value != this.text )
				{
					this.text = value;
					DayHeaderUIElement headerElement = this.HeaderUIElement;
					if( headerElement != null )
						headerElement.DirtyChildElements(true);

					this.NotifyPropChange( PropertyIds.Text );
				}
			}
		}

		#endregion Text

		#region Control

        /// <summary>
		/// Gets a reference to the UltraDayView control
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraDayView Control
		{
			get { return this.dayView; }
		}

		#endregion Control

		#endregion Public

		#region Internal

        #region HeaderUIElement

        internal DayHeaderUIElement HeaderUIElement
		{
			get
			{
                // Returns null before the control has a UI element, such as before it is first
                // shown.
                if (Control.UIElement == null)
                    return null;

				// Find the header element for this visible day
                return this.Control.UIElement.GetDescendant(typeof(DayHeaderUIElement), this) as DayHeaderUIElement;
			}
		}

		#endregion HeaderUIElement

		#endregion Internal

        #region ISelectableItem Members

		bool ISelectableItem.IsSelectable
		{
			get { return true; }
		}

		bool ISelectableItem.IsTabStop
		{
			get { return true; }
		}

		bool ISelectableItem.IsDraggable
		{
			get { return false; }
		}

		bool ISelectableItem.IsSelected
		{
			// Selection is looked up by date in the day view's selected days, not by this
			// instance.
			get { return this.dayView.SelectedVisibleDays.Exists(this.Date); }
		}

		#endregion ISelectableItem Members

        #region Private Vars

		private DateTime		date;
        private UltraDayView	dayView = null;
        private string			text = string.Empty;

		#endregion Private Vars

	}
}
