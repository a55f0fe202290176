using System;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
	// The half of appointment dragging that moves the selected appointments between time slots.
	public partial class UltraDayView
	{
		/// <summary>
		/// Moves the dragged appointments by the time between the last time slot they were dragged over
		/// and the one under the pointer. Appointments dragged out of the all-day event area become timed
		/// again and start at the slot, keeping their distance from the primary appointment.
		/// </summary>
		private void DragAppointmentsToTimeSlot( MouseMessageInfo msginfo )
		{
			TimeSlotUIElement timeSlot = this.TimeSlotNearestPoint( new Point( msginfo.X, msginfo.Y ), true );
			if ( timeSlot == null || this.appointmentDragData == null )
				return;

			DayUIElement dayElement = timeSlot.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
			Owner owner = dayElement != null ? dayElement.Owner : null;

			// Dropping onto a locked owner's day is ignored when days are grouped by owner.
			if ( this.groupingStyle != DayViewGroupingStyle.NoGrouping && owner != null && owner.Locked )
				return;

			TimeSlotUIElement lastTimeSlot = this.appointmentDragData.LastTimeSlot;
			if ( lastTimeSlot == timeSlot && this.appointmentDragData.ReceivedInitialTimeSlotDrag )
				return;

			CancelableAppointmentsEventArgs ge = new CancelableAppointmentsEventArgs( this.CalendarInfo.SelectedAppointments.SelectedAppointmentsArray );
			this.FireEvent( DayViewEventIds.BeforeAppointmentsMoved, ge );
			if ( ge.Cancel || !this.IsStateActive( UltraDayViewState.DraggingAppointments ) )
				return;

			TimeSpan delta = lastTimeSlot != null ? timeSlot.StartDateTime - lastTimeSlot.StartDateTime : TimeSpan.Zero;
			TimeSpan slotDuration = timeSlot.EndDateTime - timeSlot.StartDateTime;

			foreach ( object obj in this.CalendarInfo.SelectedAppointments.All )
			{
				Appointment appt = (Appointment)obj;
				if ( appt.LockedResolved )
					continue;

				if ( this.groupingStyle != DayViewGroupingStyle.NoGrouping && owner != null && appt.Owner != owner )
					appt.Owner = owner;

				AppointmentInfo apptInfo = this.appointmentDragData.GetAppointmentInfo( appt );

				if ( this.DisplayAppointmentInAllDayEventArea( appt ) )
				{
					// Out of the all-day event area: a timed appointment again, one slot long when it
					// was an all-day event.
					TimeSpan offset = apptInfo != null ? apptInfo.OriginalOffsetFromPrimaryAppointment : TimeSpan.Zero;
					TimeSpan duration = apptInfo != null && !apptInfo.OriginalAllDayEvent
						? apptInfo.OriginalEndDateTime - apptInfo.OriginalStartDateTime : slotDuration;

					if ( apptInfo != null && apptInfo.OriginalDisplayInAllDayEventArea )
						duration = slotDuration;

					appt.AllDayEvent = false;
					appt.StartDateTime = timeSlot.StartDateTime.Add( offset );
					appt.EndDateTime = appt.StartDateTime.Add( duration );
				}
				else if ( delta != TimeSpan.Zero )
				{
					appt.OffsetStartTime( delta );
				}

				if ( apptInfo != null )
					apptInfo.DatesAdjusted = true;
			}

			this.appointmentDragData.LastTimeSlot = timeSlot;
			this.appointmentDragData.ReceivedInitialTimeSlotDrag = true;

			this.ControlUIElement.DirtyChildElements( false );
			this.ControlUIElement.Invalidate( true );

			this.FireEvent( DayViewEventIds.AfterAppointmentsMoved,
				new AfterAppointmentsMovedEventArgs( this.CalendarInfo.SelectedAppointments.SelectedAppointmentsArray ) );
		}
	}
}
