using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event args for BeforeDayViewScroll event.
	/// </summary>
	public class BeforeDayViewScrollEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Each constructor fills only the fields for its own scroll type, so the fields that are
		/// not set keep their defaults.
		/// </summary>
		private DayViewScrollType scrollType;
		private DateTime date;
		private Owner owner;
		private TimeSlot timeSlot = null;

		/// <summary>
		/// Constructor for TimeSlot scroll type.
		/// </summary>
		/// <param name="timeSlot">The time slot that the scroll position will be set to.</param>
		public BeforeDayViewScrollEventArgs( TimeSlot timeSlot )
		{
			// The date stays default(DateTime), which is DateTime.MinValue, and the owner stays
			// null.
			this.timeSlot = timeSlot;
			// The scroll type is fixed to TimeSlot so that it always matches the one field that
			// was set.
			this.scrollType = DayViewScrollType.TimeSlot;
		}

		/// <summary>
		/// Constructor for all scroll types except TimeSlot or OwnerRange.
		/// </summary>
		/// <param name="date">The date that the scroll position will be set to.</param>
		/// <param name="owner">The owner that the scroll position will be set to.</param>
		/// <param name="scrollType"></param>
		/// <remarks>
		/// <para class="body">The owner must be specified even when the DayViewScrollType is Date.</para>
		/// </remarks>
		public BeforeDayViewScrollEventArgs( DateTime date, Owner owner, DayViewScrollType scrollType )
		{
			// The time slot stays null on this path.
			this.date = date;
			this.owner = owner;
			// The type is taken as passed, so nothing here stops a caller from passing TimeSlot
			// without setting a slot.
			this.scrollType = scrollType;
		}

		/// <summary>
		/// Returns the TimeSlot that the scroll position will change to.
		/// </summary>
		/// <remarks>
		/// <para class="body">Will be null if the scroll type is not TimeLot.</para>
		/// </remarks>
		public TimeSlot TimeSlot
		{
			get
			{
				return this.timeSlot;
			}
		}

		/// <summary>
		/// Returns the date that the scroll position will change to.
		/// </summary>
		/// <remarks>
		/// <para class="body">Will be DateTime.MinValue if the scroll type is TimeSlot.</para>
		/// </remarks>
		public DateTime Date
		{
			get
			{
				return this.date;
			}
		}

		/// <summary>
		/// Returns the owner that the scroll position will change to.
		/// </summary>
		/// <remarks>
		/// <para class="body">Will be null if the scroll type is TimeSlot.</para>
		/// </remarks>
		public Owner Owner
		{
			get
			{
				return this.owner;
			}
		}

		/// <summary>
		/// Returns the scroll type.
		/// </summary>
		public DayViewScrollType ScrollType
		{
			get
			{
				return this.scrollType;
			}
		}
	}
}
