using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event args for the BeforeDayViewPerformAction event.
	/// </summary>
	public class BeforeDayViewPerformActionEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Setting Cancel is the only way to stop the action, because the action itself is
		/// read-only.
		/// </summary>
		private UltraDayViewAction action;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="action"></param>
		public BeforeDayViewPerformActionEventArgs( UltraDayViewAction action )
		{
			// The action is fixed at construction.
			this.action = action;
		}

		/// <summary>
		/// Returns the <see cref="UltraDayViewAction"/> that is pending.
		/// </summary>
		public UltraDayViewAction Action
		{
			get
			{
				return this.action;
			}
		}
	}
}
