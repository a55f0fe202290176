using Infragistics.Shared;
namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// This class exposes the methods and properties used to enable and manage events.
	/// </summary>
	/// <remarks>
	/// <p class="body">The UltraDataSource.EventManager  is a public property that is of type <see cref="Infragistics.Win.UltraWinDataSource.DataSourceEventManager"/> and is responsible
	/// for managing events in the control. The <b>DataSourceEventManager</b> class exposes a collection of <see cref="Infragistics.Win.UltraWinDataSource.DataSourceEventIds"/> values that correspond to the event
	/// and enables the consumer to retrieve values that allow for disabling and enabling events based on
	/// the need of the application.
	/// </p> 
	/// </remarks>
	public class DataSourceEventManager : Infragistics.Shared.EventManagerBase
	{
		/// <summary>
		/// Owning data source. It is set once in the constructor and exposed only inside the
		/// assembly.
		/// </summary>
		private UltraDataSource ultraDataSource = null;

		/// <summary>
		/// This constructor is used to initialize an instance of the <b>DataSourceEventManager</b> class.
		/// </summary>
		/// <param name="ultraDataSource"></param>
		public DataSourceEventManager(UltraDataSource ultraDataSource) : base(12)
		{
			this.ultraDataSource = ultraDataSource;
		}

		internal UltraDataSource DataSource
		{
			get
			{
				return this.ultraDataSource;
			}
		}

		/// <summary>
		/// Returns true if the event specified by the eventid parameter is in the 'in-progress' state.
		/// </summary>
		/// <param name="eventid">One of the members of the <see cref="Infragistics.Win.UltraWinDataSource.DataSourceEventIds"/> enum that corresponds to the specific event.</param>
		/// <returns>true if the event is in the <i>in-progress</i> state. </returns>
		/// <remarks>Call this method to determine if the event used as the value of the eventid parameter is in progress.
		/// </remarks>
		public bool InProgress(DataSourceEventIds eventid)
		{
			// Event ids are passed to the base as int, so the enum's numeric values are the base's
			// slot indexes.
			return base.InProgress((int)eventid);
		}
		/// <summary>
		/// Returns <b>true</b> if the event specified by the eventid parameter is in the 'enabled' state.
		/// </summary>
		/// <param name="eventid">One of the members of the <see cref="Infragistics.Win.UltraWinDataSource.DataSourceEventIds"/> enum that corresponds to the specific event.</param>
		/// <returns>true if the event is in the 'enabled' state.</returns>
		/// <remarks>Call this method to determine if an event is enabled.
		/// </remarks>
		public bool IsEnabled(DataSourceEventIds eventid)
		{
			return base.IsEnabled((int)eventid);
		}

		/// <summary>
		/// Enables or disables the event for the specified event id.
		/// </summary>
		/// <param name="eventid">One of the members of the <see cref="Infragistics.Win.UltraWinDataSource.DataSourceEventIds"/> enum that identifies the event to get or set status for.</param>
		/// <param name="enabled">True if the event is to be enabled. false if the event is to be disabled.</param>
		/// <remarks>Call this method to enable or disable an event. When an event is disabled, it does not fire.</remarks>
		public void SetEnabled(DataSourceEventIds eventid, bool enabled)
		{
			base.SetEnabled((int)eventid, enabled);
		}
		/// <summary>
		/// Returns <b>true</b> if the specified event group is enabled.
		/// </summary>
		/// <param name="group"></param>
		/// <returns>true if the specified event groups is enabled.</returns>
		/// <remarks>Call this method to determine if an event group is enabled.</remarks>
		public bool IsEnabled(DataSourceEventGroups group)
		{
			// Group queries map onto the base's per-index checks. AllEvents uses the base's global
			// switch rather than a list of ids.
			switch (group)
			{
				case DataSourceEventGroups.AllEvents:
					return this.AllEventsEnabled;					
				case DataSourceEventGroups.BeforeEvents:
					return this.IsEnabled(this.BeforeEventIndexes);					
				case DataSourceEventGroups.AfterEvents:
					return this.IsEnabled(this.AfterEventIndexes);					
				// An unrecognised group reports false instead of throwing.
				default:
					return false;
			}

		}
		/// <summary>
		/// Places the specified event group into the enabled or disabled state.
		/// </summary>
		/// <param name="group">One of the members of the <see cref="Infragistics.Win.UltraWinDataSource.DataSourceEventGroups"/> enumed type that identifies the event group.</param>
		/// <param name="enabled">When true is passed to the method the event group is placed into the enabled state. Calling 
		/// the method with false places the event group into the disabled state.</param>
		/// <remarks>Call this method to enable or disable the specified event group.</remarks>
		public void SetEnabled(DataSourceEventGroups group, bool enabled)
		{
			// Groups are switched through the same id lists that the group query reads, so
			// enabling a group and querying it stay consistent.
			switch (group)
			{
				case DataSourceEventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;					
				case DataSourceEventGroups.BeforeEvents:
					this.SetEnabled(this.BeforeEventIndexes, enabled);
					break;					
				case DataSourceEventGroups.AfterEvents:
					this.SetEnabled(this.AfterEventIndexes, enabled);
					break;					
				// An unrecognised group is ignored and nothing changes.
				default:
					break;
			}
		}

		/// <summary>
		/// These lists are static and shared by every manager. They are built on first use, and the
		/// ids they hold are the same for all instances.
		/// </summary>
		private static int[] beforeEventIndexes = null;
		private static int[] afterEventIndexes = null;
		
		private int[] AfterEventIndexes
		{
			get
			{
				if (afterEventIndexes == null)
				{
					// The after-event group holds CellDataUpdated, RowAdded and RowDeleted. An
					// after-event added later must be listed here, or group enabling will not
					// reach it.
					afterEventIndexes = new int[]{
										   (int)DataSourceEventIds.CellDataUpdated,
										   (int)DataSourceEventIds.RowAdded,				// 5
										   (int)DataSourceEventIds.RowDeleted,				// 7 
									   };
				}
				return afterEventIndexes;
			}
		}

		private int[] BeforeEventIndexes 
		{
			get
			{
				if (beforeEventIndexes == null)
				{
					// The before-event group holds CellDataUpdating, RowAdding and RowDeleting.
					// Any new before-event must be added here to be covered by the group calls.
					beforeEventIndexes = new int[]{
										    (int)DataSourceEventIds.CellDataUpdating,				//2
										    (int)DataSourceEventIds.RowAdding,
										    (int)DataSourceEventIds.RowDeleting,            // 8
									    }; 
				}
				return beforeEventIndexes;
			}
		}

		/// <summary>
		/// Calls to this must be paired with DecrementInProgress, so InProgress reports the nesting
		/// depth correctly.
		/// </summary>
		internal void IncrementInProgress(DataSourceEventIds eventid) 
		{
			base.IncrementInProgress((int)eventid);
		}

		internal void DecrementInProgress(DataSourceEventIds eventid)    
		{  
			base.DecrementInProgress((int)eventid);
		}
		/// <summary>
		/// Firing depends only on the enabled flag. Whether the event is already in progress is not
		/// checked here.
		/// </summary>
		internal bool CanFireEvent ( DataSourceEventIds eventid ) 
		{
			// return true if this event is enabled.
			//
			return this.IsEnabled ( eventid ); 
		}
	}

}
