using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControlEventId Enum

	/// <summary>
	/// The enum with the Event ids for all the events available on the tab control.
	/// </summary>
	/// <seealso cref="EventObject"/>
	public enum UltraTabControlEventId
	{

		/// <summary>The id for the MouseEnterElement event.</summary>
		///<seealso cref="UltraTabControlBase.MouseEnterElement"/>
		///<seealso cref="UltraTabControlEventArgs"/>
		MouseEnterElement,


		/// <summary>The id for the MouseLeaveElement event.</summary>
		///<seealso cref="UltraTabControlBase.MouseLeaveElement"/>
		///<seealso cref="UltraTabControlEventArgs"/>
		MouseLeaveElement,


		/// <summary>The id for the SelectedTabChanging event.</summary>
		///<seealso cref="UltraTabControlBase.SelectedTabChanging"/>
		///<seealso cref="SelectedTabChangingEventArgs"/>
		SelectedTabChanging,


		/// <summary>The id for the SelectedTabChanged event.</summary>
		///<seealso cref="UltraTabControlBase.SelectedTabChanged"/>
		///<seealso cref="SelectedTabChangedEventArgs"/>
		SelectedTabChanged,


		/// <summary>The id for the TabDataInitialized event.</summary>
		///<seealso cref="UltraTabControlBase.TabDataInitialized"/>
		///<seealso cref="TabDataInitializedEventArgs"/>
		TabDataInitialized,

		/// <summary>The id for the TabMoving event.</summary>
		///<seealso cref="UltraTabControlBase.TabMoving"/>
		///<seealso cref="TabMovingEventArgs"/>
		TabMoving,


		/// <summary>The id for the TabMoved event.</summary>
		///<seealso cref="UltraTabControlBase.TabMoved"/>
		///<seealso cref="TabMovedEventArgs"/>
		TabMoved,


		/// <summary>The id for the TabPageResized event.</summary>
		///<seealso cref="UltraTabControlBase.TabPageResized"/>
		///<seealso cref="TabPageResizedEventArgs"/>
		TabPageResized,


		/// <summary>The id for the TabScrolling event.</summary>
		///<seealso cref="UltraTabControlBase.TabScrolling"/>
		///<seealso cref="TabScrollingEventArgs"/>
		TabScrolling,


		/// <summary>The id for the TabScrolled event.</summary>
		///<seealso cref="UltraTabControlBase.TabScrolled"/>
		TabScrolled,


		/// <summary>The id for the PerformingAction event.</summary>
		///<seealso cref="UltraTabControlBase.PerformingAction"/>
		///<seealso cref="PerformingActionEventArgs"/>
		PerformingAction,


		/// <summary>The id for the PerformedAction event.</summary>
		///<seealso cref="UltraTabControlBase.PerformedAction"/>
		///<seealso cref="PerformedActionEventArgs"/>
		PerformedAction,


		/// <summary>The id for the ActiveTabChanging event.</summary>
		///<seealso cref="UltraTabControlBase.ActiveTabChanging"/>
		///<seealso cref="ActiveTabChangingEventArgs"/>
		ActiveTabChanging,

		/// <summary>The id for the ActiveTabChanged event.</summary>
		///<seealso cref="UltraTabControlBase.ActiveTabChanged"/>
		///<seealso cref="ActiveTabChangedEventArgs"/>
		ActiveTabChanged,
		
		/// <summary>
		/// The number of event ids.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		NextEventId
	}
	#endregion
}
