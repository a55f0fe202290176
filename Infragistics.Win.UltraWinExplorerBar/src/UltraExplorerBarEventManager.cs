using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region EventManager
	/// <summary>
	/// Event manager for the UltraExplorerBar.
	/// </summary>
	public class UltraExplorerBarEventManager : Infragistics.Shared.EventManagerBase
	{
		private UltraExplorerBar explorerBar;
		
		#region Constructor
		/// <summary>
		/// Returns an instance of the UltraExplorerBarEventManager.
		/// </summary>
		public UltraExplorerBarEventManager( UltraExplorerBar explorerBar ) : base( 43 )
		{
			this.explorerBar = explorerBar;
		}
		#endregion //Constructor

		#region ExplorerBar

		internal UltraExplorerBar ExplorerBar
		{
			get{ return this.explorerBar; }
		}

		#endregion //ExplorerBar

		#region AfterEventIndexes
		
		/// <summary>
		/// The index lists are static and built lazily once, then shared by all managers.
		/// </summary>
		private static int[] afterEventIndexes = null;

		private int[ ] AfterEventIndexes
		{
			get
			{
				if ( null == afterEventIndexes )
				{
					// The order follows the enum grouping rather than numeric order; ids missing
					// from both lists belong to neither group.
					afterEventIndexes = new int[] {
						3, 5, 8, 11, 14, 36, 16, 18,
						20, 22, 24, 29, 38, 31, 33, 35
					};
				}

				return afterEventIndexes;
			}
		}
		#endregion //AfterEventIndexes

		#region BeforeEventIndexes

		private static int[] beforeEventIndexes = null;

		private int[ ] BeforeEventIndexes
		{
			get
			{
				if ( null == beforeEventIndexes )
				{
					// These ids are the Before events; none of them may also appear in the after
					// list, or toggling one group would affect the other.
					beforeEventIndexes = new int[] {
						2, 4, 6, 7, 10, 12, 15, 37, 17, 19,
						21, 23, 27, 30, 39, 32, 40, 41, 42, 34
					};
				}

				return beforeEventIndexes;
			}
		}
		#endregion BeforeEventIndexes

		// non specific methods
		//
		#region InProgress

		/// <summary>
		/// Returns a boolean indicating if the specified event is currently in progress.
		/// </summary>
		/// <returns>True if the specified event is currently in progress, otherwise false.</returns>
		public bool InProgress( UltraExplorerBarEventIds eventid )
		{
			return this.InProgress( (int)eventid );
		}

		#endregion //InProgress

		#region IsEnabled

		/// <summary>
		/// Returns a flag for the specified event indicating if it has been enabled.
		/// </summary>
		/// <param name="eventid"></param>
		/// <returns></returns>
		public bool IsEnabled( UltraExplorerBarEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Sets the enabled state for the specified event.
		/// </summary>
		/// <param name="eventid"></param>
		/// <param name="enabled"></param>
		public void SetEnabled( UltraExplorerBarEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		#endregion //IsEnabled

		#region Group Methods
		/// <summary>
		/// Returns a value indicating the enabled state of a group of events. Not supported for individual events.
		/// </summary>
		/// <param name="group">The event group.</param>
		/// <returns>A boolean value indicating the enabled state.</returns>
		public bool IsEnabled( UltraExplorerBarEventGroups group )
		{
			// Only the three named groups are supported; any other value reports false and its
			// SetEnabled counterpart does nothing.
			switch ( group )
			{
				case UltraExplorerBarEventGroups.AllEvents:
					return this.AllEventsEnabled;

				case UltraExplorerBarEventGroups.BeforeEvents:
					// Reports on the whole list of indexes through the base class, not on one
					// event.
					return this.IsEnabled( this.BeforeEventIndexes );

				case UltraExplorerBarEventGroups.AfterEvents:
					return this.IsEnabled( this.AfterEventIndexes );
			}

			return false;
		}

		/// <summary>
		/// Set the enabled state of a group of events. Not supported for individual events.
		/// </summary>
		/// <param name="group">The event group.</param>
		/// <param name="enabled">The enabled state.</param>
		public void SetEnabled( UltraExplorerBarEventGroups group, bool enabled )
		{
			switch ( group )
			{
				case UltraExplorerBarEventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;

				case UltraExplorerBarEventGroups.BeforeEvents:
					this.SetEnabled( this.BeforeEventIndexes, enabled );
					break;

				case UltraExplorerBarEventGroups.AfterEvents:
					this.SetEnabled( this.AfterEventIndexes, enabled );
					break;
			}

		}
		#endregion // Group Methods

		/// <summary>
		/// Firing only checks the enabled flag; whether the event is already in progress is tracked
		/// apart through the counters below.
		/// </summary>
		internal bool CanFireEvent( UltraExplorerBarEventIds eventid )
		{
			return this.IsEnabled( (int)eventid );
		}
		/// <summary>
		/// Each increment must be balanced by a decrement, otherwise InProgress keeps reporting the
		/// event as running.
		/// </summary>
		internal void DecrementInProgress( UltraExplorerBarEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}
		internal void IncrementInProgress( UltraExplorerBarEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}
	}
	
	#endregion // EventManager
}
