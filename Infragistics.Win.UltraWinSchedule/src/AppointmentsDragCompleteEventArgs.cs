using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event args for AppointmentsDragComplete event.
	/// </summary>
	public class AppointmentsDragCompleteEventArgs : System.EventArgs
	{
		/// <summary>
		/// This flag reports how the drag ended; it cannot cancel anything.
		/// </summary>
		private bool canceled = false;
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="canceled"></param>
		public AppointmentsDragCompleteEventArgs( bool canceled )
		{
			// The value is set only here and is read-only afterwards.
			this.canceled = canceled;
		}

		/// <summary>
		/// Gets a value indicatng whether the drag/drop operation was canceled.
		/// </summary>
		public bool Canceled
		{
			get
			{
				return this.canceled;
			}
		}
	}
}
