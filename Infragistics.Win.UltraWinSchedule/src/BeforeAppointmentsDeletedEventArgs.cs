namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event args for BeforeAppointmentsDeleted event.
	/// </summary>
	public class BeforeAppointmentsDeletedEventArgs : CancelableAppointmentsEventArgs
	{
		/// <summary>
		/// Starts from the caller's choice and stays writable, so a handler can turn the prompt on
		/// or off.
		/// </summary>
		private bool displayPromptMsg;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="appointments"></param>
		/// <param name="displayPromptMsg"></param>
		public BeforeAppointmentsDeletedEventArgs( Appointment[] appointments, bool displayPromptMsg ) : base( appointments )
		{
			this.displayPromptMsg = displayPromptMsg;
		}

		/// <summary>
		/// Returns or sets whether a prompt message should be displayed 
		/// that asks the user to confirm the deletion of the appointments.
		/// </summary>
		public bool DisplayPromptMsg
		{
			get
			{
				return this.displayPromptMsg;
			}
			// Only this flag is stored; the appointments list comes from the base class and has no
			// setter here.
			set
			{
				this.displayPromptMsg = value;
			}
		}
	}
}
