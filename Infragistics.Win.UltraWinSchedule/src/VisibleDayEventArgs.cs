using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event args for InitializeVisibleDay and CollapsingVisibleDay events.
	/// </summary>
	public class VisibleDayEventArgs : System.EventArgs
	{
		/// <summary>
		/// Holds the same VisibleDay instance for both events that use this class.
		/// </summary>
		private VisibleDay visibleDay = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="visibleDay"></param>
		public VisibleDayEventArgs( VisibleDay visibleDay )
		{
			// It is stored by reference, so a handler sees the live object.
			this.visibleDay = visibleDay;
		}

		/// <summary>
		/// Returns the VisibleDay.
		/// </summary>
		public VisibleDay VisibleDay
		{
			get
			{
				return this.visibleDay;
			}
		}
	}
}
