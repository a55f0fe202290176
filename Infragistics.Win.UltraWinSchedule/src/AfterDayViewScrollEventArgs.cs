using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event args for AfterDayViewScroll event.
	/// </summary>
	public class AfterDayViewScrollEventArgs : System.EventArgs
	{
		/// <summary>
		/// The same fields as the Before class, but with no Cancel, because the scroll has already
		/// taken place.
		/// </summary>
		private DayViewScrollType scrollType;
		private DateTime date;
		private Owner owner;
		private TimeSlot timeSlot = null;

		/// <summary>
		/// Constructor for TimeSlot scroll type.
		/// </summary>
		/// <param name="timeSlot">The time slot that the scroll position will be set to.</param>
		public AfterDayViewScrollEventArgs( TimeSlot timeSlot )
		{
			// The date stays DateTime.MinValue and the owner stays null.
			this.timeSlot = timeSlot;
			// The scroll type is forced to match the field that was set.
			this.scrollType = DayViewScrollType.TimeSlot;
		}

		/// <summary>
		/// Constructor for all scroll types except TimeSlot or OwnerRange.
		/// </summary>
		/// <param name="date">The date that the scroll position is set to.</param>
		/// <param name="owner">The owner that the scroll position is set to.</param>
		/// <param name="scrollType"></param>
		public AfterDayViewScrollEventArgs( DateTime date, Owner owner, DayViewScrollType scrollType )
		{
			// The time slot stays null on this path.
			this.date = date;
			this.owner = owner;
			// The scroll type is stored unchecked; the caller is responsible for keeping it
			// consistent with the date and owner.
			this.scrollType = scrollType;
		}

		/// <summary>
		/// Returns the TimeSlot that the scroll position is set to.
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
		/// Returns the date that the scroll position will changes to.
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
