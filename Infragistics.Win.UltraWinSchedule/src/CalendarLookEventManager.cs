using System;
using Infragistics.Shared;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Class used to manage all the <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook"/> events. 
    /// This includes handling all the enabling/disable logic and managing the isInProgress state logic.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// <b>NOTE: </b> 
    /// Each instance of the this class is associated and owned by a single <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook"/> instance.
    /// </para>
    /// </remarks>
    /// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook"/>
    /// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.Events"/>
    public class CalendarLookEventManager : EventManagerBase
    {
        /// <summary>
        /// Creates a new instance of the CalendarLookEventManager class
        /// </summary>
        /// <param name="owningCalendarLook"></param>
        internal CalendarLookEventManager(UltraCalendarLook owningCalendarLook)
            : base(Enum.GetValues(typeof(CalendarLookEventIds)).Length)
        {
            // The base class is sized from the number of CalendarLookEventIds values, so each enum
            // value must stay a valid zero-based index.
            this.calendarLook = owningCalendarLook;
        }

        /// <summary>
        /// Gets the associated calendar look.
        /// </summary>
        [Browsable(false)]
        public UltraCalendarLook CalendarLook { get { return this.calendarLook; } }

        /// <summary>
        /// Indicates if the specified event is currently being handled.
        /// </summary>
        /// <param name="eventid">Event being queried.</param>
        /// <returns>Returns a value indicating if the event is in progress.</returns>
        /// <remarks>
        /// <para class="body">
        /// <b>NOTE: </b> 
        /// The value returned by this method should only be considered valid when called from within the event handling logic for the specified event.
        /// </para>
        /// </remarks>
        public bool InProgress(CalendarLookEventIds eventid)
        {
            // The enum values are cast straight to indexes in the base class's per-event tables.
            return this.InProgress((int)eventid);
        }

        /// <summary>
        /// Returns true if the specified event is enabled.
        /// </summary>
        /// <param name="eventid">ID of the event being queried.</param>
        /// <returns>Resturns true if the specified event is enabled.</returns>
        public bool IsEnabled(CalendarLookEventIds eventid)
        {
            return this.IsEnabled((int)eventid);
        }

        /// <summary>
        /// Used to enable/disable the specified event.
        /// </summary>
        /// <param name="eventid">ID of the event being enabled/disabled.</param>
        /// <param name="enabled">True to enable the event, false to disable it.</param>
        public void SetEnabled(CalendarLookEventIds eventid, bool enabled)
        {
            this.SetEnabled((int)eventid, enabled);
        }

        /// <summary>
        /// Returns true if the specified event group is enabled.
        /// </summary>
        /// <param name="group"><see cref="CalendarLookEventGroups"/> instance indicating which group is being queried.</param>
        /// <returns>Returns true if the specified group is enabled.</returns>
        public bool IsEnabled(CalendarLookEventGroups group)
        {
            // Group queries and changes go through the index arrays below; adding a new event id
            // to neither array leaves it outside both groups.
            switch (group)
            {
                case CalendarLookEventGroups.AllEvents:
                    return this.AllEventsEnabled;

                case CalendarLookEventGroups.BeforeEvents:
                    return this.IsEnabled(this.BeforeEventIndexes);

                case CalendarLookEventGroups.AfterEvents:
                    return this.IsEnabled(this.AfterEventIndexes);

                default:
                    // Unknown group values report disabled in release builds and only assert in
                    // debug builds.
                    System.Diagnostics.Debug.Assert(false, "Invalid CalendarLookEventGroups");
                    return false;
            }
        }

        /// <summary>
        /// Used to enable/disable the specified event group.
        /// </summary>
        /// <param name="group"><see cref="CalendarLookEventGroups"/> instance indicating which group is being effected.</param>
        /// <param name="enabled">Flag indicating if the group is being enabled or disabled.</param>
        public void SetEnabled(CalendarLookEventGroups group, bool enabled)
        {
            switch (group)
            {
                case CalendarLookEventGroups.AllEvents:
                    this.AllEventsEnabled = enabled;
                    break;

                case CalendarLookEventGroups.BeforeEvents:
                    this.SetEnabled(this.BeforeEventIndexes, enabled);
                    break;

                case CalendarLookEventGroups.AfterEvents:
                    this.SetEnabled(this.AfterEventIndexes, enabled);
                    break;

                default:
                    System.Diagnostics.Debug.Assert(false, "Invalid CalendarLookEventGroups");
                    break;
            }
        }

        /// <summary>
        /// Returns an enumerator of all the events that are After type events.
        /// </summary>
        protected int[] AfterEventIndexes
        {
            get
            {
                // Built lazily and cached in a static field shared by every manager, since the
                // list does not depend on the instance.
                if (null == CalendarLookEventManager.afterEventIndexes)
                {
                    // LookChanged is an after event, so only the after group switches it.
                    int[] list = 
	                {
                        (int)CalendarLookEventIds.CalendarLookChanged,
	                };

                    CalendarLookEventManager.afterEventIndexes = list;
                }

                return CalendarLookEventManager.afterEventIndexes;
            }
        }
        /// <summary>
        /// Returns an enumerator of all the events that are Before type events.
        /// </summary>
        protected int[] BeforeEventIndexes
        {
            get
            {
                if (null == CalendarLookEventManager.beforeEventIndexes)
                {
                    int[] list = 
	                {
	                };

                    CalendarLookEventManager.beforeEventIndexes = list;
                }

                return CalendarLookEventManager.beforeEventIndexes;
            }
        }

        internal void IncrementInProgress(CalendarLookEventIds eventid)
        {
            this.IncrementInProgress((int)eventid);
        }
        internal void DecrementInProgress(CalendarLookEventIds eventid)
        {
            this.DecrementInProgress((int)eventid);
        }
        #region CanFireEvent

        /// <summary>
        /// Returns true if the specified event is enabled and not currently in progress.
        /// </summary>
        /// <param name="eventid">Event id being examined.</param>
        /// <returns>Returns true if the specified event is enabled and not currently in progress.</returns>
        public bool CanFireEvent(CalendarLookEventIds eventid)
        {
            // LookChanged is always allowed to fire, whatever its enabled flag or in-progress
            // count; every other event depends only on its enabled flag.
            if (CalendarLookEventIds.CalendarLookChanged == eventid)
            {
                return true;
            }
            else
            {
                return this.IsEnabled(eventid);
            }
        }
        #endregion //CanFireEvent

        private UltraCalendarLook calendarLook;
        /// <summary>
        /// Shared by every instance; the first call fills them, and a race just builds an equal
        /// array twice.
        /// </summary>
        static int[] beforeEventIndexes = null;
        static int[] afterEventIndexes = null;
    }
}
