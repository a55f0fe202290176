namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinSchedule.CalendarCombo;

	/// <summary>
	/// The drop-down button element of the calendar combo.
	/// </summary>
	public class CalendarDropDownButtonUIElement : EditorWithTextBaseDropDownButtonUIElement
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CalendarDropDownButtonUIElement"/> class.
		/// </summary>
		/// <param name="parent">UIElement</param>
		public CalendarDropDownButtonUIElement(EmbeddableUIElementBase parent) : base(parent)
		{
		}
	}
}
