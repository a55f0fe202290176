using System;
using System.ComponentModel;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// MonthViewMultiEventManager maintains the status of every single event that is exposed
	/// by UltraMonthViewMulti, of which there are many.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class is a simple extender of EventManagerBase, containing the 
	/// host-specific event names. The base class handles all of the repetitive work involved
	/// in the event-management infrastructure.</p>
	/// <p class="note"><b>Note:</b>This class should not generally be instantiated or otherwise
	/// invoked directly by developers.</p>
	/// </remarks>
	public class MonthViewMultiEventManager : EventManagerBase
	{
        private UltraMonthViewMulti monthViewMulti = null;

		/// <summary>Constructor.</summary>
		/// <param name="owningControl">Owning control.</param>
		/// <remarks>
		/// <p class="body">The constructor describes the owning control, and passes the 
		/// total number of EventIDs up to the base constructor.</p>
		/// </remarks>
		public MonthViewMultiEventManager(UltraMonthViewMulti owningControl) 
			:
			base(Enum.GetValues(typeof(MonthViewMultiEventIds)).Length)
        {
           // The base was sized with one slot per MonthViewMultiEventIds value, so an id cast to
           // int must stay below that count.
           this.monthViewMulti = owningControl;

        }

		/// <summary>Returns the owning control.</summary>
		[Browsable(false)]
		public UltraMonthViewMulti MonthViewMulti
		{
			get { return this.monthViewMulti; }
		}

		#region Private/Internal Methods

		/// <summary>Indicates if the event specified by the passed-in event ID is currently being
		/// processed.</summary>
		/// <remarks>
		/// <p class="body">Implemented here just to customize the parameter type and make
		/// it usable from code in other classes. This does what a protected member does, but
		/// provides the needed access to internal classes</p>
		/// </remarks>
		public bool InProgress(MonthViewMultiEventIds eventid)
		{
			// The public overloads only cast the enum to the base class's int index.
			return base.InProgress((int)eventid);
		}

		#endregion // Private/Internal Methods

		#region Public Methods

		/*
		 * Except for IsEnabled() and SetEnabled(), all of the public methods are 
		 * implemented here just to customize the parameter types and make it usable 
		 * from code in other classes. They do exactly what protected members do, 
		 * but provide the needed access to internal classes.
		 */
		

		/// <summary>Use this to determine if a specific event is enabled.</summary>
		/// <param name="eventid">Identifies the event whose enabled status is to be retrieved.</param>
		public bool IsEnabled(MonthViewMultiEventIds eventid)
		{
			return base.IsEnabled((int)eventid);
		}

		/// <summary>Use this to set the enabled status of an event.</summary>
		/// <param name="eventid">Identifies the event whose enabled status is to be set.</param>
		/// <param name="enabled">Boolean indicating the new enabled state.</param>
		public void SetEnabled(MonthViewMultiEventIds eventid, bool enabled)
		{
            base.SetEnabled((int)eventid, enabled);
		}

		/// <summary>Use this to determine if any event in the specified event group is enabled.</summary>
		/// <param name="group">Event group to look at.</param>
		/// <returns>Boolean indicating if any event in the group is enabled.</returns>
		/// <remarks>
		/// <p class="body">For example, if you want to know if at least one event in the "After" 
		/// group will fire (so you can potentially avoid doing some processing), you can call
		/// <b>IsEnabled(MonthViewMultiEventGroups.AfterEvents)</b>.</p>
		/// </remarks>
		public bool IsEnabled(MonthViewMultiEventGroups group)
		{
            MonthViewMultiEventGroups Group = group;

            switch (Group)
            {
                // Groups are mapped to index lists, and AllEvents uses the base's own flag.
                case MonthViewMultiEventGroups.AllEvents:
                    return base.AllEventsEnabled;
                case MonthViewMultiEventGroups.BeforeEvents:
                    return base.IsEnabled(BeforeEventIndexes);
                case MonthViewMultiEventGroups.AfterEvents:
                    return base.IsEnabled(AfterEventIndexes);

                // An unrecognized group reports disabled.
                default:
                    return false; 
            }
		}

		/// <summary>Use this to enable or disable all of the events in the specified group.</summary>
		/// <param name="group">Event group to manipulate.</param>
		/// <param name="enabled">Boolean indicating whether to enable or disable the events in the group.</param>
		/// <remarks>
		/// <p class="body">For example, to disable all of the "Before" events, you call
		/// SetEnabled(MonthViewMultiEventGroups.BeforeEvents, false).</p>
		/// </remarks>
		public void SetEnabled(MonthViewMultiEventGroups group, bool enabled)
		{
            MonthViewMultiEventGroups Group = group;
            switch (Group)
            {
                case MonthViewMultiEventGroups.AllEvents:
                    base.AllEventsEnabled = enabled;
                    break;
                case MonthViewMultiEventGroups.BeforeEvents:
                    base.SetEnabled(BeforeEventIndexes, enabled);
                    break;
                case MonthViewMultiEventGroups.AfterEvents:
                    base.SetEnabled(AfterEventIndexes, enabled);
                    // An unrecognized group is ignored, and no state changes.
                    break;
            }
        }

		#endregion // Public Methods

		#region Properties

		#region AfterEventIndexes

		/// <summary>Get the list of indexes that represent the "after" events -- used by some methods.</summary>
		/// <remarks>
		/// <p class="body">This is just a list of all the events that are fired after the action is complete.
		/// </p>
		/// <p class="note"><b>Note:</b> This is also called by some base class methods to do mass changes
		/// to more than one event at a time.</p>
		/// </remarks>
		protected int[] AfterEventIndexes
		{
			get
			{
                // Built on first use. The fields are static, so every instance shares one array.
                if ( afterEventIndexes == null)
                    afterEventIndexes = new int[] { (int)MonthViewMultiEventIds.AfterDisplayMonthPopup,
                        (int)MonthViewMultiEventIds.AfterMonthScroll,
                        (int)MonthViewMultiEventIds.AfterDisplayContextMenu,
                        (int)MonthViewMultiEventIds.AfterPerformAction };

				return afterEventIndexes;
			}
		}

		#endregion // AfterEventIndexes

		#region BeforeEventIndexes

		/// <summary>Get the list of indexes that represent the "before" events -- used by some methods.</summary>
		/// <remarks>
		/// <p class="body">This is just a list of all the events that are fired before any action is taken.
		/// </p>
		/// <p class="note"><b>Note:</b> This is also called by some base class methods to do mass changes
		/// to more than one event at a time.</p>
		/// </remarks>
		protected int[] BeforeEventIndexes
		{
			get
			{
                // BeforeDisplayDayToolTip is only in this group; it has no matching after event.
                if (beforeEventIndexes == null)
                    beforeEventIndexes = new int[] { (int)MonthViewMultiEventIds.BeforeDisplayDayToolTip,
				   (int)MonthViewMultiEventIds.BeforeDisplayMonthPopup,
				   (int)MonthViewMultiEventIds.BeforeMonthScroll,
				   (int)MonthViewMultiEventIds.BeforeDisplayContextMenu,
				   (int)MonthViewMultiEventIds.BeforePerformAction };

				return beforeEventIndexes;
			}
		}

		#endregion // BeforeEventIndexes

		#endregion // Properties

		#region Infrastructure
		
		#region IncrementInProgress

		/// <summary>Increment member that tracks currently-being-processed events.</summary>
		/// <param name="eventid">Event to be marked as now in-progress.</param>
		/// <remarks>
		/// <p class="body">This maintains a counter of In-Progress events, incrementing the 
		/// count if the event is already in-progress.</p>
		/// </remarks>
		internal void IncrementInProgress(MonthViewMultiEventIds eventid)
		{
			// This is a counter rather than a flag, so nested firing of the same event stays in
			// progress until every level has decremented.
			base.IncrementInProgress((int)eventid);
		}

		#endregion // IncrementInProgress

		#region DecrementInProgress

		/// <summary>Decrements member that tracks currently-being-processed events.</summary>
		/// <param name="eventid">Event to be indicated as no longer in-progress.</param>
		/// <remarks>
		/// <p class="body">This maintains a counter of In-Progress events, notes that the 
		/// event is no longer in progress, and decrements the count.</p>
		/// </remarks>
		internal void DecrementInProgress(MonthViewMultiEventIds eventid)
		{
			base.DecrementInProgress((int)eventid);
		}

		#endregion // DecrementInProgress		

		///<summary>
		///Indicates if code should fire the event
		///</summary>
		///<param name="eventid"></param>
		///<returns>Indicates if the event can be fired</returns>
        public bool CanFireEvent(MonthViewMultiEventIds eventid)
        {
            // Checks only the enabled state; whether the event is already in progress is not
            // considered.
            return this.IsEnabled(eventid);
        }

		#endregion // Infrastructure

        #region Private Members

        /// <summary>
        /// Static and lazily filled by the properties above.
        /// </summary>
        private static int[] beforeEventIndexes = null;
        private static int[] afterEventIndexes = null;

        #endregion // Private Members
    }
}
