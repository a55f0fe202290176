using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event args for the AfterDayViewPerformAction event.
	/// </summary>
	public class AfterDayViewPerformActionEventArgs : System.EventArgs
	{
		/// <summary>
		/// This reports the action after it has run, so it has no Cancel flag.
		/// </summary>
		private UltraDayViewAction action;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="action"></param>
		public AfterDayViewPerformActionEventArgs( UltraDayViewAction action )
		{
			// The action is fixed at construction.
			this.action = action;
		}

		/// <summary>
		/// Returns the <see cref="UltraDayViewAction"/> that has been performed.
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
