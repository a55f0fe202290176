using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	#region AppointmentErrorEventHandler

	/// <summary>
	/// Event handler for ValidateAppointmentEvent.
	/// </summary>
	public delegate void ValidateAppointmentEventHandler(object sender, ValidateAppointmentEventArgs e);

	#endregion AppointmentErrorEventHandler
}
