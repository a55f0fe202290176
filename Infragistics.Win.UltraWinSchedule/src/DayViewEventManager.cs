#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Helper object used to manage the firing of events in the UltraDayView control. This object provides methods that can be used to determine
	/// which events are enabled, as well as allowing you to enable or disable events.
	/// </summary>
	public class DayViewEventManager : EventManagerBase
	{
		#region Private Variables
    
		/// <summary>
		/// The control passed in; this class never checks it for null.
		/// </summary>
		private UltraDayView m_dayView = null;

		/// <summary>
		/// Static, so every DayViewEventManager shares one copy built on first use; the lazy init
		/// has no lock, but threads racing on it build identical arrays.
		/// </summary>
		private static int[] beforeEventIndexes = null;
		private static int[] afterEventIndexes = null;	

		#endregion Private Variables

		#region Constructor

        /// <summary>
		/// Initializes a new <see cref="DayViewEventManager"/>.
        /// </summary>
        /// <param name="owningControl">The <see cref="UltraDayView"/> to which this manager belongs.</param>
        public DayViewEventManager( UltraDayView owningControl ) : base( Enum.GetValues(typeof(DayViewEventIds)).Length )
		{
			m_dayView = owningControl;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Specifies the <see cref="UltraDayView"/> object to which this manager belongs
		/// </summary>
		[Browsable(false)]		
		public UltraDayView DayView
		{
			get{ return m_dayView;}

		}
		#endregion  // Properties

		#region Public methods

		/// <summary>
		/// Returns true if the event is processing and may not be fired
		/// </summary>
		/// <param name="eventid">Event id to check</param>
		public bool InProgress( DayViewEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}

		/// <summary>
		/// Determines if an event is enabled.
		/// </summary>
		public bool IsEnabled( DayViewEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Enables or disables an event.
		/// </summary>
		public void SetEnabled( DayViewEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}
		
		/// <summary>
		/// Returns true if the events associated with this group are enabled
		/// </summary>
		public bool IsEnabled( DayViewEventGroups group )
		{
			switch( group )
			{
				case DayViewEventGroups.AllEvents:
					return base.AllEventsEnabled;
				case DayViewEventGroups.BeforeEvents:
					return base.IsEnabled( this.BeforeEventIndexes );
				case DayViewEventGroups.AfterEvents:
					return base.IsEnabled( this.AfterEventIndexes );
			}
			// Any group value not handled above is reported as disabled.
			return false;
		}
		
        /// <summary>
		/// Enables or disables the events associated with this group
		/// </summary>
		public void SetEnabled( DayViewEventGroups group,  bool enabled )
		{
			// Group values not handled here are ignored.
			switch( group )
			{
				case DayViewEventGroups.AllEvents:
					base.AllEventsEnabled = enabled;
					break;
				case DayViewEventGroups.BeforeEvents:
					base.SetEnabled( this.BeforeEventIndexes, enabled );
					break;
				case DayViewEventGroups.AfterEvents:
					base.SetEnabled( this.AfterEventIndexes, enabled );
					break;
			}
		}
		#endregion Public methods
		
		#region Protected
		/// <summary>
		/// Returns the event indexes associated with the AfterEvents group
		/// </summary>
		protected int[] AfterEventIndexes
		{
			get
			{
				if ( afterEventIndexes == null )
				{
					afterEventIndexes = new int[] { (int)DayViewEventIds.AfterAppointmentsMoved,
												(int)DayViewEventIds.AfterAppointmentEdited,
												(int)DayViewEventIds.AfterDisplayPopupMenu,
												(int)DayViewEventIds.AfterAppointmentResized,
												(int)DayViewEventIds.AfterTimeSlotSelectionChanged,
												(int)DayViewEventIds.AfterAppointmentsDeleted,
												(int)DayViewEventIds.AfterScroll,
												(int)DayViewEventIds.AfterActiveOwnerChanged,
												(int)DayViewEventIds.AfterPerformAction };
				}
				
				return afterEventIndexes;
			}
		}

		/// <summary>
		/// Returns the event indexes associated with the BeforeEvents group
		/// </summary>
		protected int[] BeforeEventIndexes
		{
			get
			{
				if ( beforeEventIndexes == null )
				{
					beforeEventIndexes = new int[] { (int)DayViewEventIds.BeforeAppointmentsMoved,
												(int)DayViewEventIds.BeforeAppointmentEdited,
												(int)DayViewEventIds.BeforeDisplayPopupMenu,
												(int)DayViewEventIds.BeforeAppointmentResized,
												(int)DayViewEventIds.BeforeTimeSlotSelectionChanged,
												(int)DayViewEventIds.BeforeAppointmentToolTipDisplayed,
												(int)DayViewEventIds.BeforeAppointmentsDeleted,
												(int)DayViewEventIds.BeforeScroll,
												(int)DayViewEventIds.BeforeActiveOwnerChanged,
												(int)DayViewEventIds.BeforePerformAction };
				}
				return beforeEventIndexes;
			}
		}

		#endregion Protected
        
		#region Internal

		/// <summary>
		/// Each increment must be paired with a DecrementInProgress, or InProgress will stay true
		/// for the event.
		/// </summary>
		internal void IncrementInProgress( DayViewEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}

		internal void DecrementInProgress( DayViewEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}
		#endregion Internal


		#region CanFireEvent

		/// <summary>
		/// Used internally to determine if this event may fire.		
		/// </summary>
		/// <param name="eventid">Event id to check</param>
		/// <returns>True if the event is enabled.</returns>
		public bool CanFireEvent (DayViewEventIds eventid)
		{
			// Checks only whether the event is enabled, not whether it is already in progress.
			return IsEnabled( eventid);
		}
		#endregion CanFireEvent


	}
}
