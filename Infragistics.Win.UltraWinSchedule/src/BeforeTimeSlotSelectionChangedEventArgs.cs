namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event args for BeforeTimeSlotSelectionChanged event.
	/// </summary>
	public class BeforeTimeSlotSelectionChangedEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Both ranges start as null and hold whatever the constructor receives, so either may
		/// still be null.
		/// </summary>
		private SelectedTimeSlotRange oldSelectedTimeSlotRange = null;
		private SelectedTimeSlotRange newSelectedTimeSlotRange = null;
	
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="oldSelectedTimeSlotRange"></param>
		/// <param name="newSelectedTimeSlotRange"></param>
		public BeforeTimeSlotSelectionChangedEventArgs( SelectedTimeSlotRange oldSelectedTimeSlotRange, 
			SelectedTimeSlotRange newSelectedTimeSlotRange )
		{
			// The ranges are stored by reference, so a handler sees the same range objects that
			// were passed in.
			this.oldSelectedTimeSlotRange = oldSelectedTimeSlotRange;
			this.newSelectedTimeSlotRange = newSelectedTimeSlotRange;
		}

		/// <summary>
		/// Returns the old selected time slot range in the schedule.
		/// </summary>
		public SelectedTimeSlotRange OldSelectedTimeSlotRange
		{
			get
			{
				return this.oldSelectedTimeSlotRange;
			}
		}
		
		/// <summary>
		/// Returns the new selected time slot range in the schedule.
		/// </summary>
		public SelectedTimeSlotRange NewSelectedTimeSlotRange
		{
			// There is no setter, so a handler can cancel the new selection through Cancel but
			// cannot substitute a different range.
			get
			{
				return this.newSelectedTimeSlotRange;
			}
		}
	}
}
