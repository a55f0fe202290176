using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Maintains a collection of Boolean flags that indicated whether certain events should be suppressed
	/// </summary>
	public class CalendarComboEventManager : Infragistics.Shared.EventManagerBase
	{
		/// <summary>
		/// The group index arrays are static and built on first use, so every event manager
		/// instance shares them.
		/// </summary>
		private static int[] beforeEventIndexes = null;
		private static int[] afterEventIndexes = null;

		private UltraCalendarCombo owningControl = null;

		/// <summary>
		/// Initializes a new instance of the CalendarComboEventManager class
		/// </summary>
		/// <param name="owningControl">The UltraCalendarCombo the CalendarComboEventManager object maintains settings for</param>
		public CalendarComboEventManager( UltraCalendarCombo owningControl ) : 
			base( Enum.GetValues( typeof( CalendarComboEventIds ) ).Length )
		{
			// The base call sizes the flag set to the number of CalendarComboEventIds values, so
			// each id cast to int must fall inside that range. A null owner is rejected before it
			// is stored.
			if ( null == owningControl )
				throw new ArgumentNullException( );

			this.owningControl = owningControl;
		}

		/// <summary>
		/// Returns the UltraCalendarCombo that this event manager belongs to.
		/// </summary>
		[
		System.ComponentModel.Browsable( false )
		]
		public UltraCalendarCombo CalendarCombo
		{
			get
			{
				return owningControl;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the code for previous invocation of this event is still executing.
		/// </summary>
		/// <param name="eventid">Event identifier</param>
		/// <returns>True, if the code for event with identifier <paramref>eventid</paramref> is still executing otherwise false.</returns>
		public bool InProgress( CalendarComboEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}

		/// <summary>
		/// Gets a value indicating whether firing the event with the given id enabled
		/// </summary>
		/// <param name="eventid">Event identifier</param>
		/// <returns>True, if event is enabled otherwise false.</returns>
		/// <remarks>Firing limitations are applied only for common events, not for unhandled exceptions</remarks>
		public bool IsEnabled( CalendarComboEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Enables or disables events for the given id
		/// </summary>
		/// <param name="eventid">Event identifier</param>
		/// <param name="enabled">True to enable, false to disable</param>
		/// <remarks>Firing limitations are applied only for common events, not for unhandled exceptions</remarks>
		public void SetEnabled( CalendarComboEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		/// <summary>
		/// Gets a value indicating whether firing of events in the given group enabled
		/// </summary>
		/// <param name="group">Event group</param>
		/// <returns>True, if event is enabled otherwise false.</returns>
		/// <remarks>Firing limitations are applied only for common events, not for unhandled exceptions</remarks>
		public bool IsEnabled( CalendarComboEventGroups group )
		{
			// AllEvents goes through the base's global switch. The Before and After groups check
			// only the ids listed in their arrays, and any other group value reports false.
			switch ( group )
			{
				case CalendarComboEventGroups.AllEvents:
					return base.AllEventsEnabled;

				case CalendarComboEventGroups.BeforeEvents:
					return base.IsEnabled( this.BeforeEventIndexes );

				case CalendarComboEventGroups.AfterEvents:
					return base.IsEnabled( this.AfterEventIndexes );

				default:
					return false;
			}
		}

		/// <summary>
		/// Enables or disables events in the given group
		/// </summary>
		/// <param name="group">Event group identifier</param>
		/// <param name="enabled">True to enable, false to disable</param>
		/// <remarks>Firing limitations are applied only for common events, not for unhandled exceptions</remarks>
		public void SetEnabled( CalendarComboEventGroups group, bool enabled )
		{
			// Any group value other than the three handled here is ignored without error.
			switch ( group )
			{
				case CalendarComboEventGroups.AllEvents:
					base.AllEventsEnabled = enabled;
					break;

				case CalendarComboEventGroups.BeforeEvents:
					base.SetEnabled( this.BeforeEventIndexes, enabled );
					break;

				case CalendarComboEventGroups.AfterEvents:
					base.SetEnabled( this.AfterEventIndexes, enabled );
					break;
			}
		}

		/// <summary>
		/// Gets indexes of events that can be disabled with the group AfterEvents
		/// </summary>
		protected int[] AfterEventIndexes
		{
			get
			{
				if ( afterEventIndexes == null )
				{
					// A new After event id must be added to this list, or the AfterEvents group
					// will not switch it.
					afterEventIndexes  = new int[]{ (int)CalendarComboEventIds.AfterDropDown,
													  (int)CalendarComboEventIds.AfterSpin,
													  (int)CalendarComboEventIds.AfterCloseUp,
													  (int)CalendarComboEventIds.AfterMonthScroll,
													  (int)CalendarComboEventIds.AfterDisplayMonthPopup,
													  (int)CalendarComboEventIds.AfterPerformAction };
				}

				return afterEventIndexes;
			}
		}

		/// <summary>
		/// Gets indexes of events that can be disabled with the group BeforeEvents
		/// </summary>
		protected int[] BeforeEventIndexes
		{
			get
			{
				if ( beforeEventIndexes == null )
				{
					// ValidationError is grouped with the Before events, so disabling
					// BeforeEvents silences it as well.
					beforeEventIndexes = new int[]{ (int)CalendarComboEventIds.BeforeSpin,
													  (int)CalendarComboEventIds.ValidationError,
													  (int)CalendarComboEventIds.BeforeDropDown,
													  (int)CalendarComboEventIds.BeforeMonthScroll,
													  (int)CalendarComboEventIds.BeforeDisplayDayToolTip,
													  (int)CalendarComboEventIds.BeforeDisplayMonthPopup,
													  (int)CalendarComboEventIds.BeforePerformAction };
				}

				return beforeEventIndexes;
			}
		}

		/// <summary>
		/// Increments the in progress flag for the specified event id event.
		/// </summary>
		/// <param name="eventid">The event id.</param>
		internal void IncrementInProgress( CalendarComboEventIds eventid )
		{
			// Pair each call with DecrementInProgress, in a finally block, so that the event is
			// not left marked as in progress.
			base.IncrementInProgress( (int)eventid );
		}

		/// <summary>
		/// Decrements the in progress flag for the specified event id event.
		/// </summary>
		/// <param name="eventid">The event id.</param>
		internal void DecrementInProgress( CalendarComboEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}

		/// <summary>
		/// Firing is decided by the enabled flag alone; the in-progress state is not consulted
		/// here.
		/// </summary>
		public bool CanFireEvent( CalendarComboEventIds eventid )
		{
			return this.IsEnabled( eventid );
		}
	} //CalendarComboEventManager
}
