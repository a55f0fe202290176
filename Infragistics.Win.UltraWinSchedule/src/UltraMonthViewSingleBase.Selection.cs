namespace Infragistics.Win.UltraWinSchedule
{
	public abstract partial class UltraMonthViewSingleBase
	{
		/// <summary>
		/// The selection manager of the control's days, appointments and notes: the control itself.
		/// </summary>
		internal ISelectionManager GetSelectionManager()
		{
			return this;
		}
	}
}
