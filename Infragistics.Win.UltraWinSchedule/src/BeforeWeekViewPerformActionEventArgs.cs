using System;

using Infragistics.Win.UltraWinSchedule.WeekView;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event arguments for the BeforeWeekViewPerformAction.
	/// </summary>
	public class BeforeWeekViewPerformActionEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Set once at construction; the action cannot be changed by handlers, only cancelled.
		/// </summary>
		private UltraWeekViewAction action;

		/// <summary>
		/// Creates a new BeforeWeekViewPerformActionEventArgs instance with the 
		/// specified action.
		/// </summary>
		/// <param name="action">A UltraWeekViewAction value.</param>
		public BeforeWeekViewPerformActionEventArgs( UltraWeekViewAction action )
		{
			this.action = action;
		}

		/// <summary>
		/// Returns the action that is going to be performed.
		/// </summary>
		public UltraWeekViewAction Action
		{
			get{ return this.action; }
		}
	}
}
