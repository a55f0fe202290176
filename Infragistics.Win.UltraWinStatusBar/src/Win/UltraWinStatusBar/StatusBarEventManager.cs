namespace Infragistics.Win.UltraWinStatusBar
{
	using System;
	using System.Windows.Forms;
	using Infragistics.Shared;

	/// <summary>
	/// The <b>UltraStatusBar</b> event mananager.
	/// </summary>
	public class StatusBarEventManager : EventManagerBase
	{
		#region Private Members

		private UltraStatusBar	control;

		/// <summary>
		/// These are filled on first use and shared by all instances.
		/// </summary>
		private static int[] beforeEventIndexes = null;
		private static int[] afterEventIndexes = null;

		#endregion Private Members

		#region Constructors
		/// <summary>
		/// Construct a new <b>StatusBarEventManager</b>.
		/// </summary>
		/// <param name="control"></param>
		public StatusBarEventManager(UltraStatusBar control) : base ( System.Enum.GetValues( typeof( StatusBarEventIds ) ).Length )
		{
			// A null control throws. The base is sized by the number of StatusBarEventIds values,
			// and each id is passed to it as its int value.
			if ( null == control )
			{
				throw new ArgumentNullException( SR.GetString( "LE_V2_Exception_0" ) );
			}

			this.control = control;
		}


		#endregion Constructors

		#region Public properties
		/// <summary>
		/// Returns the UltraStatusBar associated with this <b>EventManager</b>.
		/// </summary>
		public UltraStatusBar StatusBar 
		{
			get 
			{
				return this.control;
			}
		}
		#endregion Public properties

		#region Public methods

		/// <summary>
		/// Tests to see if the specified <b>EventId</b> is currently in progress.
		/// </summary>
		/// <param name="eventid"></param>
		/// <returns></returns>
		public bool InProgress(StatusBarEventIds eventid) 
		{
			return base.InProgress((int)eventid);    
		}

		/// <summary>
		/// Returns true if the specified event is enabled.
		/// </summary>
		/// <param name="eventid">The event to check.</param>
		/// <returns><b>true</b> if the event is enabled, <b>false</b> otherwise.
		/// </returns>
		public bool IsEnabled(StatusBarEventIds eventid) 
		{
			return base.IsEnabled((int)eventid);
		}

		/// <summary>
		/// Sets the <b>Enabled</b> value for the specified event.
		/// </summary>
		/// <param name="eventid">The event to change.</param>
		/// <param name="enabled">Specifies whether the event is enabled or not.</param>
		public void SetEnabled(StatusBarEventIds eventid, bool enabled) 
		{
			base.SetEnabled( (int)eventid, enabled);
		}

		/// <summary>
		/// Returns true if any event within the specified <b>EventGroup</b> is enabled.
		/// </summary>
		/// <param name="group">The group of events to check.</param>
		/// <returns><b>true</b> if an event in the group is enabled, <b>false</b>otherwise.
		/// </returns>
		public bool IsEnabled(StatusBarEventGroups group)
		{
			// A group counts as enabled when any event in it is enabled. Unknown groups report
			// false.
			switch ( group ) 
			{
				case StatusBarEventGroups.AllEvents:
					return this.AllEventsEnabled;

				case StatusBarEventGroups.BeforeEvents:
					return this.IsEnabled(this.BeforeEventIndexes);

				case StatusBarEventGroups.AfterEvents:
					return this.IsEnabled(this.AfterEventIndexes);
			}

			return false;
		}

		/// <summary>
		///Sets the <b>Enabled</b> value for the events within the specified <b>EventGroup</b>.
		/// </summary>
		/// <param name="group">The group of events to change.</param>
		/// <param name="enabled">Specifies whether the events are enabled or not.</param>
		public void SetEnabled(StatusBarEventGroups group, bool enabled) 
		{
			// Unknown groups are ignored.
			switch ( group ) 
			{
				case StatusBarEventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;
				case StatusBarEventGroups.BeforeEvents:
					this.SetEnabled(this.BeforeEventIndexes, enabled );
					break;
				case StatusBarEventGroups.AfterEvents:
					this.SetEnabled(this.AfterEventIndexes, enabled);
					break;
			}
		}

		/// <summary>
		/// Returns true if the specified event can be fired.
		/// </summary>
		/// <param name="eventid">The event to check.</param>
		/// <returns><b>true</b> if the event is enabled, <b>false</b> otherwise.</returns>
		public bool CanFireEvent(StatusBarEventIds eventid)
		{
			// This checks only the enabled flag; an event already in progress can still be fired.
			return this.IsEnabled(eventid);
		}

		#endregion Public methods

		#region Internal methods

		internal void IncrementInProgress(StatusBarEventIds eventid)
		{
			base.IncrementInProgress((int)eventid);
		}

		internal void DecrementInProgress(StatusBarEventIds eventid)
		{
			base.DecrementInProgress((int)eventid);
		}

		#endregion Internal methods

		#region Protected methods

		/// <summary>
		/// Returns an array of group indexes for events of the AfterData group
		/// </summary>
		/// <returns>An array of event indexes.</returns>
		protected int[] AfterEventIndexes
		{
			get
			{
				if ( StatusBarEventManager.afterEventIndexes == null ) 
				{
					// These numbers are StatusBarEventIds values cast to int, so they must follow
					// any change to that enum.
					StatusBarEventManager.afterEventIndexes = new int[] { 3, 5, 8 };
				}
				return StatusBarEventManager.afterEventIndexes;
			}
		}

		/// <summary>
		/// Returns an array of group indexes for events of the before group
		/// </summary>
		/// <returns>An array of event indexes.</returns>
		protected int[] BeforeEventIndexes
		{
			get
			{
				if ( null == StatusBarEventManager.beforeEventIndexes )
				{
					// These numbers are StatusBarEventIds values cast to int, so they must follow
					// any change to that enum.
					StatusBarEventManager.beforeEventIndexes = new int[] { 2, 4, 9, 10 };
				}
				return StatusBarEventManager.beforeEventIndexes;
			}
		}

		#endregion Protected methods
	}
}
