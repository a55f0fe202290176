using System;
using System.Diagnostics;
using Infragistics.Shared;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>The event manager for the UltraTabControl.</summary>
	/// <remarks>
	/// <p class="body">This class provides maintenance functionality for the event manager 
	/// for the UltraTabControl.</p>
	/// </remarks>
	public class UltraTabControlEventManager : Infragistics.Shared.EventManagerBase
	{
		private UltraTabControlBase tabControl;

		/// <summary>Initializes a new instance of the UltraTabControlEventManager class.</summary>
		public UltraTabControlEventManager(UltraTabControlBase tabControl) : 
			base(14)
		{
			this.tabControl = tabControl;
		}
		
		/// <summary>Returns the UltraTabControl.</summary>
		internal UltraTabControlBase TabControl 
		{ 
			get 
			{ 
				return this.tabControl; 
			} 
		}


		///<summary> Allows checking if actions performed by particular event are still in progress. (Read Only) </summary>
		public bool InProgress(UltraTabControlEventId eventid)
		{ return base.InProgress((int)eventid); }
		
		/// <summary> Returns if the event is enabled. </summary>
		/// <param name="eventid">Identifier of the event</param>
		/// <returns>True if event is enabled, false otherwise</returns>
		public bool IsEnabled(UltraTabControlEventId eventid)
		{ return base.IsEnabled((int)eventid); }
		
		///<summary> Set if the event is enabled
		///</summary>
		///<param name="eventid"> Identifier of the event.</param>
		///<param name="enabled"> If true, event is enabled.</param>
		public void SetEnabled(UltraTabControlEventId eventid, bool enabled)
		{ base.SetEnabled((int)eventid, enabled); }

		
		///<summary> Returns if all events in the group are enabled
		///</summary>
		///<returns> True, if all events in the group are enabled, false otherwise.</returns>
		///<param name="group"> One of the predefined groups.</param>
		public bool IsEnabled(UltraTabControlEventGroup group)
		{ 
			switch (group)
			{
				case UltraTabControlEventGroup.AllEvents:
					return this.AllEventsEnabled;
				case UltraTabControlEventGroup.BeforeEvents:
					// True only if every event in the group is enabled.
					return base.IsEnabled(this.BeforeEventIndexes);
				case UltraTabControlEventGroup.AfterEvents:
					return base.IsEnabled(this.AfterEventIndexes);
				case UltraTabControlEventGroup.Unknown:
				default:
					// An unknown group is a caller error; release builds report it as disabled.
					Debug.Assert(false);
					return false;
			}
		}
		
		///<summary> Set if all events in the group are enabled
		///</summary>
		///<param name="group"> One of the predefined groups.</param>
		///<param name="enabled"> If true, enable events. Disable the events otherwise.</param>
		public void SetEnabled(UltraTabControlEventGroup group, bool enabled)
		{ 
			switch (group)
			{
				case UltraTabControlEventGroup.AllEvents:
					this.AllEventsEnabled = enabled;
					break;
				case UltraTabControlEventGroup.BeforeEvents:
					base.SetEnabled(this.BeforeEventIndexes, enabled);
					break;
				case UltraTabControlEventGroup.AfterEvents:
					base.SetEnabled(this.AfterEventIndexes, enabled);
					break;
				case UltraTabControlEventGroup.Unknown:
				default:
					// Unknown groups are ignored in release builds, changing nothing.
					Debug.Assert(false);
					break;
			}
		}

		#region Implementation

		/// <summary>
		/// Shared by all instances and built on first use; the lists hold only ids, so every
		/// instance can share them.
		/// </summary>
		private static int[] beforeEventIndexes = null;

		private static int[] afterEventIndexes = null;

		/// <summary>
		/// The "ed" events that report a change after it happens.
		/// </summary>
		private int[] AfterEventIndexes
		{
			get
			{
				// Lazy creation is not locked; concurrent first calls can each build a list, but
				// the lists are identical so the result is the same.
				if (afterEventIndexes == null)
				
					afterEventIndexes = new int[]{
													 (int)UltraTabControlEventId.ActiveTabChanged
													 ,(int)UltraTabControlEventId.SelectedTabChanged
													 ,(int)UltraTabControlEventId.PerformedAction
													 ,(int)UltraTabControlEventId.TabMoved
													 ,(int)UltraTabControlEventId.TabDataInitialized
													 ,(int)UltraTabControlEventId.TabPageResized};
				
				return afterEventIndexes;
			}
		}

		/// <summary>
		/// The cancelable events raised before a change; disabling this group turns them all off
		/// together.
		/// </summary>
		private int[] BeforeEventIndexes
		{
			get
			{
				if (beforeEventIndexes == null)
				
					beforeEventIndexes = new int[]{
													 (int)UltraTabControlEventId.ActiveTabChanging,
													 (int)UltraTabControlEventId.SelectedTabChanging,
													 (int)UltraTabControlEventId.PerformingAction,
													 (int)UltraTabControlEventId.TabMoving};
				
				return beforeEventIndexes;
			}
		}
		/// <summary>Inlines code which iterates over the collection calling IncrementInProgress</summary>
		internal void IncrementInProgress(UltraTabControlEventId eventid)
		{ base.IncrementInProgress((int)eventid); }
		
		/// <summary>Inlines code which iterates over the collection calling DecrementInProgress</summary>
		internal void DecrementInProgress(UltraTabControlEventId eventid)
		{ base.DecrementInProgress((int)eventid); }

		/// <summary>Inlines code which checks particular event setting.</summary>
		internal bool CanFireEvent(UltraTabControlEventId eventid)
		{
			return this.IsEnabled(eventid);
		}
		
		#endregion //Implementation
	}

	/// <summary>
	/// Arguments for the CancelableTabEventArgs events.
	/// </summary>
	public class CancelableTabEventArgs : System.ComponentModel.CancelEventArgs
	{
		private UltraTab tab;
		
		/// <summary>
		/// Constructor for <see cref="CancelableTabEventArgs"/> objects.
		/// </summary>
		/// <param name="tab">The tab for the event.</param>
		public CancelableTabEventArgs( UltraTab tab ) : base()
		{
			this.tab = tab;
		}

		/// <summary>
		/// The associated <b>UltraTab</b>.
		/// </summary>
		public UltraTab Tab
		{
			get { return this.tab; }
		}
	}


	/// <summary>
	/// Arguments for the TabEventArgs events.
	/// </summary>
	public class TabEventArgs : System.EventArgs
	{
		private UltraTab tab;
		
		/// <summary>
		/// Constructor for <see cref="TabEventArgs"/> objects.
		/// </summary>
		/// <param name="tab">The Tab for the event.</param>
		public TabEventArgs( UltraTab tab ) : base()
		{
			this.tab = tab;
		}

		/// <summary>
		/// The associated <b>UltraTab</b>.
		/// </summary>
		public UltraTab Tab
		{
			get { return this.tab; }
		}
	}


	/// <summary>
	/// Arguments for the ActiveTabChanged event.
	/// </summary>
	public class ActiveTabChangedEventArgs : TabEventArgs
	{
		private UltraTab previousActiveTab;

		/// <summary>
		/// Constructor for <see cref="ActiveTabChangedEventArgs"/> objects.
		/// </summary>
		/// <param name="tab">The active tab.</param>
		/// <param name="previousActiveTab">The previous active tab.</param>
		public ActiveTabChangedEventArgs( UltraTab tab,  UltraTab previousActiveTab )
			: base( tab )
		{
			this.previousActiveTab = previousActiveTab;
		}

		/// <summary>
		/// The previous active tab.
		/// </summary>
		public UltraTab PreviousActiveTab
		{
			get { return this.previousActiveTab; }
		}
	}

	/// <summary>
	/// Arguments for the ActiveTabChanging event.
	/// </summary>
	public class ActiveTabChangingEventArgs : CancelableTabEventArgs
	{
		/// <summary>
		/// Constructor for <see cref="ActiveTabChangingEventArgs"/> objects.
		/// </summary>
		/// <param name="tab">The tab to be active.</param>
		public ActiveTabChangingEventArgs( UltraTab tab ) 
			: base( tab )
		{
		}
	}

	/// <summary>
	/// Arguments for the PerformingAction event.
	/// </summary>
	public class PerformingActionEventArgs : System.ComponentModel.CancelEventArgs
	{
		private UltraTabControlAction action;
		
		/// <summary>
		/// Constructor for <see cref="PerformingActionEventArgs"/> objects.
		/// </summary>
		/// <param name="action">The action to be performed.</param>
		public PerformingActionEventArgs( UltraTabControlAction action ) : base()
		{
			this.action = action;
		}

		/// <summary>
		/// The action to be performed.
		/// </summary>
		public UltraTabControlAction Action
		{
			get { return this.action; }
		}
	}

	/// <summary>
	/// Arguments for the PerformedAction event.
	/// </summary>
	public class PerformedActionEventArgs : System.EventArgs
	{
		private UltraTabControlAction action;

		/// <summary>
		/// Constructor for <see cref="PerformedActionEventArgs"/> objects.
		/// </summary>
		/// <param name="action">The performed action.</param>
		public PerformedActionEventArgs( UltraTabControlAction action ) : base()
		{
			this.action = action;
		}

		/// <summary>
		/// The action that was performed.
		/// </summary>
		public UltraTabControlAction Action
		{
			get { return this.action; }
		}
	}


	/// <summary>
	/// Arguments for the SelectedTabChanged event.
	/// </summary>
	public class SelectedTabChangedEventArgs : TabEventArgs
	{
		private UltraTab previousSelectedTab;

		/// <summary>
		/// Constructor for <see cref="SelectedTabChangedEventArgs"/> objects.
		/// </summary>
		/// <param name="tab">The selected tab.</param>
		/// <param name="previousSelectedTab">The previously selected tab.</param>
		public SelectedTabChangedEventArgs
            (UltraTab tab,  UltraTab previousSelectedTab ) : base( tab )
		{
			this.previousSelectedTab = previousSelectedTab;
		}

		/// <summary>
		/// The previously selected tab.
		/// </summary>
		public UltraTab PreviousSelectedTab
		{
			get { return this.previousSelectedTab; }
		}
	}

	/// <summary>
	/// Arguments for the SelectedTabChanging event.
	/// </summary>
	public class SelectedTabChangingEventArgs : CancelableTabEventArgs
	{
		/// <summary>
		/// Constructor for <see cref="SelectedTabChangingEventArgs"/> objects.
		/// </summary>
		/// <param name="tab">The new selected tab.</param>
		public SelectedTabChangingEventArgs( UltraTab tab ) 
			: base( tab ) 
		{
		}	
	}

	/// <summary>
	/// Arguments for the TabDataInitializedEventArgs event.
	/// </summary>
	public class TabDataInitializedEventArgs : TabEventArgs
	{
		private bool reinitialized;

		/// <summary>
		/// Constructor for <see cref="TabDataInitializedEventArgs"/> objects.
		/// </summary>
		/// <param name="tab">The tab that was initialized.</param>
		/// <param name="reinitialized">True if the tab was reinitialized.</param>
		public TabDataInitializedEventArgs( UltraTab tab, bool reinitialized )
			: base( tab )
		{
			this.reinitialized = reinitialized;
		}

		/// <summary>
		/// True if the tab was reinitialized.
		/// </summary>
		public bool Reinitialized
		{
			get { return this.reinitialized; }
		}
	}
	
	/// <summary>
	/// Arguments for the TabMoved event.
	/// </summary>
	public class TabMovedEventArgs : TabEventArgs
	{
		private UltraTab relativeTab;
		private RelativePosition relativePosition;

		/// <summary>
		/// Constructor for <see cref="TabMovedEventArgs"/> objects.
		/// </summary>
		/// <param name="tab">The tab that was moved.</param>
		/// <param name="relativeTab">The tab that show appear relative to the moved tab.</param>
		/// <param name="relativePosition">The position of the moved tabr relative to the specified tab.</param>
		public TabMovedEventArgs( UltraTab tab, UltraTab relativeTab, RelativePosition relativePosition )
			: base( tab )
		{
			this.relativeTab = relativeTab;
			this.relativePosition = relativePosition;
		}

		/// <summary>
		/// The tab that will appear relative to the moved tab.
		/// </summary>
		public UltraTab RelativeTab
		{
			get { return this.relativeTab; }
		}

		/// <summary>
		/// The position of the moved tabr relative to the specified tab.
		/// </summary>
		public RelativePosition RelativePosition
		{
			get { return this.relativePosition; }
		}
	}

	/// <summary>
	/// Arguments for the TabMoving event.
	/// </summary>
	public class TabMovingEventArgs : CancelableTabEventArgs
	{
		private UltraTab relativeTab;
		private RelativePosition relativePosition;

		/// <summary>
		/// Constructor for <see cref="TabMovingEventArgs"/> objects.
		/// </summary>
		/// <param name="tab">The tab that will moved.</param>
		/// <param name="relativeTab">The tab that will appear relative to the moved tab.</param>
		/// <param name="relativePosition">The position of the moved tab relative to the specified tab.</param>
		public TabMovingEventArgs( UltraTab tab, UltraTab relativeTab, RelativePosition relativePosition )
			: base( tab )
		{
			this.relativeTab = relativeTab;
			this.relativePosition = relativePosition;
		}

		/// <summary>
		/// The tab that will appear relative to the moved tab.
		/// </summary>
		public UltraTab RelativeTab
		{
			get { return this.relativeTab; }
		}

		/// <summary>
		/// The position of the moved tabr relative to the specified tab.
		/// </summary>
		public RelativePosition RelativePosition
		{
			get { return this.relativePosition; }
		}
	}

	/// <summary>
	/// Arguments for the TabPageResized event.
	/// </summary>
	public class TabPageResizedEventArgs : System.EventArgs
	{
		private UltraTabPageControl tabPage;

		/// <summary>
		/// Constructor for <b>TabPageResizedEventArgs</b> objects.
		/// </summary>
		/// <param name="tabPage">The <see cref="UltraTabPageControl"/> for the associated tab.</param>
		public TabPageResizedEventArgs( UltraTabPageControl tabPage )
		{
			this.tabPage = tabPage;
		}

		/// <summary>
		/// The <see cref="UltraTabPageControl"/> that was resized.
		/// </summary>
		public UltraTabPageControl TabPage
		{
			get { return this.tabPage; }
		}
	}
}
