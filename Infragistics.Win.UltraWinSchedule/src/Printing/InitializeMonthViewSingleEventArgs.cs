#region Using directives

using System;

#endregion

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// Enables you to set the properties of an <see cref="UltraMonthViewSingle"/>
	/// when printing an <see cref="UltraSchedulePrintDocument"/>.
	/// </summary>
	public class InitializeMonthViewSingleEventArgs : EventArgs
	{
		private UltraMonthViewSingle dayView;

		/// <summary>
		/// Initializes a new <see cref="InitializeMonthViewSingleEventArgs"/>
		/// </summary>
		/// <param name="dayView">The <see cref="UltraMonthViewSingle"/> to initialize.</param>
		public InitializeMonthViewSingleEventArgs(UltraMonthViewSingle dayView)
		{
			// Handlers receive the control that will be printed, so properties they set here take
			// effect in the printed output.
			this.dayView = dayView;
		}

		/// <summary>
		/// Returns the <see cref="UltraMonthViewSingle"/> to initialize.
		/// </summary>
		public UltraMonthViewSingle Control
		{
			get{return this.dayView;}
		}
	}
}
