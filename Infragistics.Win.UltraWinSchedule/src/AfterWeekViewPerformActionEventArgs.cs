using System;

using Infragistics.Win.UltraWinSchedule.WeekView;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event arguments for the UltraWeekView's AfterWeekViewPerformAction event.
	/// </summary>
	public class AfterWeekViewPerformActionEventArgs : System.EventArgs
	{
		/// <summary>
		/// Holds the action that was performed; read only for handlers.
		/// </summary>
		private UltraWeekViewAction action;

		/// <summary>
		/// Creates a new AfterWeekViewPerformActionEventArgs instance with the 
		/// specified action.
		/// </summary>
		/// <param name="action">A UltraWeekViewAction value.</param>
		public AfterWeekViewPerformActionEventArgs(UltraWeekViewAction action )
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
