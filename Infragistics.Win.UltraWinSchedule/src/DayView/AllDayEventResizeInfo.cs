using System;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	#region AllDayEventResizeInfo

	/// <summary>
	/// Holds the state of an appointment being resized by an edge in the all day event area of the
	/// UltraDayView: the appointment, the edge, the last day the mouse was over and the dates the
	/// appointment had before the resize began.
	/// </summary>
	internal class AllDayEventResizeInfo
	{
		private Appointment appointment;
		private ResizeDirection resizeType;
		private DateTime originalStartDateTime;
		private DateTime originalEndDateTime;
		private DateTime lastResizeDate;

		internal AllDayEventResizeInfo( Appointment appointment, ResizeDirection resizeType )
		{
			this.appointment = appointment;
			this.resizeType = resizeType;
			this.originalStartDateTime = appointment.StartDateTime;
			this.originalEndDateTime = appointment.EndDateTime;
		}

		internal Appointment AppointmentBeingResized { get { return this.appointment; } }

		internal bool IsLeftResize { get { return this.resizeType == ResizeDirection.Left; } }

		internal bool IsRightResize { get { return this.resizeType == ResizeDirection.Right; } }

		internal DateTime LastResizeDate
		{
			get { return this.lastResizeDate; }
			set { this.lastResizeDate = value; }
		}

		/// <summary>
		/// Puts back the edge of the appointment that the resize moves.
		/// </summary>
		internal void RestoreOriginalAppointmentInfo()
		{
			if ( this.IsRightResize )
				this.appointment.EndDateTime = this.originalEndDateTime;
			else
				this.appointment.StartDateTime = this.originalStartDateTime;
		}
	}

	#endregion // AllDayEventResizeInfo
}
