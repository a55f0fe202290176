namespace Infragistics.Win.UltraWinSchedule
{
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Drawing.Design;

	/// <summary>
	/// Designer for the UltraMonthViewMulti control.
	/// </summary>
	public class UltraMonthViewMultiDesigner : UltraControlDesigner
	{
		/// <summary>
		/// Gets a value indicating the selection rules that indicate the movement capabilities of a component.
		/// </summary>
		public override SelectionRules SelectionRules 
		{ 
			// When ResizeMode is Auto the control computes its own size, so dragging the left or
			// top edge is turned off and only the base rules for the other edges remain.
			get
			{
				UltraMonthViewMulti mvm = this.Control as UltraMonthViewMulti;

				// If the control is being auto sized then we want to disable
				// resizing from the left and top edges using the mouse.
				//
				if (  mvm              != null && 
					  mvm.ResizeMode == ResizeMode.SizeToCalendar )
				{
					// The two flags are masked out of the base rules rather than the rules being
					// rebuilt, so every other base capability, such as moving, is kept.
					return base.SelectionRules &    
						~SelectionRules.LeftSizeable &
						~SelectionRules.TopSizeable;
				}

				return base.SelectionRules;
			}
		}
	}
}
