using System.Windows.Forms;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Event args for BeforeAppointmentToolTipDisplayed event.
	/// </summary>
	public class BeforeAppointmentToolTipDisplayedEventArgs : CancelableAppointmentEventArgs
	{
		/// <summary>
		/// Holds the text passed in until a handler replaces it.
		/// </summary>
		private string toolTipText;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="appointment"></param>
		/// <param name="toolTipText"></param>
		public BeforeAppointmentToolTipDisplayedEventArgs( Appointment appointment, string toolTipText ) : base( appointment )
		{
			this.toolTipText = toolTipText;
		}

		/// <summary>
		/// Returns or sets the Tooltip text that will be displayed. Set to null to display no tooltip.
		/// </summary>
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}
			// Any string is accepted, including null and an empty string; nothing here checks or
			// trims the value.
			set
			{
				this.toolTipText = value;
			}
		}


	}
}
