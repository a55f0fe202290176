namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.ComponentModel;

	// The ShouldSerialize methods that the serialization of these objects asks for, and the id that
	// ties a variance to its recurring appointment.

	public partial class Appointment
	{
		/// <summary>
		/// The id of the recurrence that this appointment is an occurrence or variance of; Guid.Empty for
		/// an appointment that does not recur.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Guid RecurrenceId
		{
			get { return this.recurrenceId; }
		}

		/// <summary>Whether AllDayEvent differs from its default.</summary>
		protected bool ShouldSerializeAllDayEvent()
		{
			return this.allDayEvent != allDayEventDefault;
		}

		/// <summary>Whether Locked differs from its default.</summary>
		protected bool ShouldSerializeLocked()
		{
			return this.locked != lockedDefault;
		}

		/// <summary>Whether the appointment is flagged as removed.</summary>
		protected bool ShouldSerializeIsRemoved()
		{
			return this.isRemoved;
		}
	}

	public partial class Reminder
	{
		/// <summary>Whether Enabled differs from its default.</summary>
		protected bool ShouldSerializeEnabled()
		{
			return this.enabled != enabledDefault;
		}

		/// <summary>Whether Snoozed differs from its default.</summary>
		protected bool ShouldSerializeSnoozed()
		{
			return this.snoozed != snoozedDefault;
		}
	}

	public partial class Note
	{
		/// <summary>Whether Locked differs from its default.</summary>
		protected bool ShouldSerializeLocked()
		{
			return this.locked != lockedDefault;
		}
	}

	public partial class UltraCalendarInfo
	{
		/// <summary>Whether AllowRecurringAppointments differs from its default (false).</summary>
		protected bool ShouldSerializeAllowRecurringAppointments()
		{
			return this.allowRecurringAppointments;
		}
	}

	/// <summary>
	/// The units of a time interval as they are written to a calendar file; the values match those of
	/// DisplayIntervalUnits and SnoozeIntervalUnits for minutes, hours and days.
	/// </summary>
	internal enum RelatedTimeIntervals
	{
		Minutes = 0,
		Hours = 1,
		Days = 2,
		Weeks = 3,
	}
}
