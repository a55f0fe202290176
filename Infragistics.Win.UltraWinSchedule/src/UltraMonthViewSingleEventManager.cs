using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// UltraMonthViewSingle EventManager class
	/// </summary>
	public class UltraMonthViewSingleEventManager : Infragistics.Shared.EventManagerBase
	{
		private UltraMonthViewSingleBase control;

		/// <summary>
		/// Construct an UltraMonthViewSingle EventManager object
		/// </summary>
		/// <param name="control"></param>
		internal UltraMonthViewSingleEventManager(UltraMonthViewSingleBase control) 
			: base( 17 )
		{
			this.control = control;
		}

		/// <summary>
		/// Return the UltraMonthViewSingle that is associated with this control
		/// </summary>
		[Browsable( false )]
		public UltraMonthViewSingleBase UltraMonthViewSingleBase { get { return this.control; } }

		/// <summary>
		/// Check whether an event is in progress.
		/// </summary>
		/// <param name="eventid"></param>
		/// <returns></returns>
		public bool InProgress(UltraMonthViewSingleEventIds eventid)
		{
			return base.InProgress((int)eventid);
		}

		/// <summary>
		/// Check whether an event is enabled.
		/// </summary>
		/// <param name="eventid"></param>
		/// <returns></returns>
		public bool IsEnabled(UltraMonthViewSingleEventIds eventid)
		{
			return base.IsEnabled((int)eventid);
		}

		/// <summary>
		/// Enable/disable an event.
		/// </summary>
		/// <param name="eventid">UltraCalendarInfo event to disable</param>
		/// <param name="enabled">true, to enable the event; otherwise false.</param>
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Obsolete("This overload is no longer being used and will be removed in a future version of the control.")]
		public void SetEnabled(CalendarInfoEventIds eventid, bool enabled)
		{
			// The CalendarInfoEventIds value is cast straight to an int index in this manager's
			// event table, so it addresses whichever month-view event shares that number.
			base.SetEnabled((int)eventid, enabled);
		}


		/// <summary>
		/// Enable/disable an event.
		/// </summary>
		/// <param name="eventid">UltraCalendarInfo event to disable</param>
		/// <param name="enabled">true, to enable the event; otherwise false.</param>
		public void SetEnabled(UltraMonthViewSingleEventIds eventid, bool enabled)
		{
			base.SetEnabled((int)eventid, enabled);
		}

		#region UltraMonthViewSingleEventGroups

		/// <summary>
		/// Check whether an event group is enabled or not.By default all the groups are disabled. i.e. returns false by default.
		/// </summary>
		/// <param name="group"></param>
		/// <returns></returns>
		public bool IsEnabled(UltraMonthViewSingleEventGroups group)
		{
			switch(group)
			{
				case UltraMonthViewSingleEventGroups.AllEvents:
					return this.AllEventsEnabled;
				case UltraMonthViewSingleEventGroups.BeforeEvents:
					// For the Before and After groups, the result comes from the base IsEnabled
					// overload that takes an array of event indexes.
					return this.IsEnabled( this.BeforeEventIndexes );
				case UltraMonthViewSingleEventGroups.AfterEvents:
					return this.IsEnabled( this.AfterEventIndexes );

			}
			// Any group value not handled above reports as disabled.
			return false;

		}


		/// <summary>
		/// Disable/Enable a specific event group. By default all the groups are disabled.
		/// </summary>
		/// <param name="group">Event Group to enable/disable</param>        
		/// <param name="enabled">Enable/Disable flag</param>
		public void SetEnabled(UltraMonthViewSingleEventGroups group, bool enabled)
		{
			switch(group)
			{
				case UltraMonthViewSingleEventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;
				case UltraMonthViewSingleEventGroups.BeforeEvents:
					this.SetEnabled( this.BeforeEventIndexes, enabled );
					break;
				case UltraMonthViewSingleEventGroups.AfterEvents:
					this.SetEnabled( this.AfterEventIndexes, enabled );
					break;

			}

		}



		/// <summary>
		/// These caches are static and therefore shared by every manager instance. They are built
		/// lazily without a lock, which is harmless because each build yields the same contents.
		/// </summary>
		private static int[] beforeEventIndexes = null;
		private static int[] afterEventIndexes = null;

		/// <summary>
		/// Returns the event indexes for UltraMonthViewSingleEventGroups.AfterEvents event group.
		/// </summary>
		protected int[] AfterEventIndexes
		{
			get 
			{
				if ( null == afterEventIndexes )
				{
					afterEventIndexes = new int[] { (int)UltraMonthViewSingleEventIds.AfterAppointmentEdit,
													  (int)UltraMonthViewSingleEventIds.AfterNoteEdit,
													  (int)UltraMonthViewSingleEventIds.AfterDayOfWeekSelected,
													  (int)UltraMonthViewSingleEventIds.AfterWeekSelected,
													  (int)UltraMonthViewSingleEventIds.AfterScroll,
													  (int)UltraMonthViewSingleEventIds.AfterActivitiesDeleted,
													  (int)UltraMonthViewSingleEventIds.AfterActiveOwnerChanged,
													  (int)UltraMonthViewSingleEventIds.AfterPerformAction };
				}

				return UltraMonthViewSingleEventManager.afterEventIndexes; 
			}
		}


		/// <summary>
		/// Returns the event indexes for UltraMonthViewSingleEventGroups.BeforeEvents event group.
		/// </summary>
		protected int[] BeforeEventIndexes
		{
			get 
			{
				if ( null == beforeEventIndexes ) 
				{
					beforeEventIndexes = new int[] { (int)UltraMonthViewSingleEventIds.BeforeActivitiesDeleted,
													   (int)UltraMonthViewSingleEventIds.BeforeAppointmentEdit,
													   (int)UltraMonthViewSingleEventIds.BeforeNoteEdit,
													   (int)UltraMonthViewSingleEventIds.BeforeScroll,
													   (int)UltraMonthViewSingleEventIds.BeforeActiveOwnerChanged,
													   (int)UltraMonthViewSingleEventIds.BeforePerformAction };
				}

				return UltraMonthViewSingleEventManager.beforeEventIndexes;

			}
		}
		#endregion UltraMonthViewSingleEventGroups

		#region Do Not Use - Use only the UltraMonthViewSingle...we don't expose this to the users. (i.e InProgress functions)

		/// <summary>
		/// Increment and decrement calls must be paired for each firing, or InProgress will keep
		/// reporting the event as running.
		/// </summary>
		internal void IncrementInProgress(UltraMonthViewSingleEventIds eventid)
		{
			base.IncrementInProgress((int)eventid);
		}

		internal void DecrementInProgress(UltraMonthViewSingleEventIds eventid)
		{
			base.DecrementInProgress((int)eventid);
		}

		#endregion Do Not Use - Use only the UltraMonthViewSingle...we don't expose this to the users. (i.e InProgress functions)

		/// <summary>
		/// Convenience method which returns a value indicating whether a fire event should be 
		/// fired. UltraMonthViewSingle control itself uses 
		/// this method to determine if a fire event should be fired. If you fire events
		/// manually directly using the UltraMonthViewSingle Events class, you should use this 
		/// method to determine if you need to fire the event.
		/// </summary>
		/// <param name="eventid">Event to query</param>
		/// <returns>whether event can be fired or not</returns>
		/// <remarks>
		/// <p class="body">If you fire events manually directly using the UltraMonthViewSingle 
		/// Events class, you should use this method to determine
		/// if you need to fire an event.</p></remarks>


		public bool CanFireEvent(UltraMonthViewSingleEventIds eventid)
		{
			// This reflects only the enabled state; an event already in progress can still be
			// fired again.
			return this.IsEnabled(eventid);
		}
	}
}
