using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event args for BeforeAppointmentResized event.
	/// </summary>
	public class BeforeAppointmentResizedEventArgs : CancelableAppointmentEventArgs
	{
		/// <summary>
		/// Both times are stored exactly as passed, with no check that the start comes before the
		/// end or that either differs from the appointment's current times.
		/// </summary>
		private DateTime newStartTime;
		private DateTime newEndTime;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="appointment"></param>
		/// <param name="newStartTime"></param>
		/// <param name="newEndTime"></param>
		public BeforeAppointmentResizedEventArgs( Appointment appointment,
			DateTime newStartTime, 
			DateTime newEndTime )
			: base( appointment )
		{
			// Only this constructor sets the times, so they stay fixed for the whole event.
			this.newStartTime = newStartTime;
			this.newEndTime = newEndTime;
		}

		/// <summary>
		/// Returns the new start time of the appointment to be resized.
		/// </summary>
		public DateTime NewStartTime
		{
			get
			{
				return this.newStartTime;
			}
		}

		/// <summary>
		/// Returns the new end time of the appointment to be resized.
		/// </summary>
		public DateTime NewEndTime
		{
			// Read-only, so a handler can only accept or cancel this end time and cannot adjust
			// it.
			get
			{
				return this.newEndTime;
			}
		}
	}
}
