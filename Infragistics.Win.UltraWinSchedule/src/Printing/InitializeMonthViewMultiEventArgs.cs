#region Using directives

using System;

#endregion

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// Enables you to set the properties of an <see cref="UltraMonthViewMulti"/>
	/// when printing an <see cref="UltraSchedulePrintDocument"/>.
	/// </summary>
	public class InitializeMonthViewMultiEventArgs : EventArgs
	{
		private UltraMonthViewMulti dayView;

		/// <summary>
		/// Initializes a new <see cref="InitializeMonthViewMultiEventArgs"/>
		/// </summary>
		/// <param name="dayView">The <see cref="UltraMonthViewMulti"/> to initialize.</param>
		public InitializeMonthViewMultiEventArgs(UltraMonthViewMulti dayView)
		{
			// Handlers receive the control that will be printed, so properties they set here take
			// effect in the printout.
			this.dayView = dayView;
		}

		/// <summary>
		/// Returns the <see cref="UltraMonthViewMulti"/> to initialize.
		/// </summary>
		public UltraMonthViewMulti Control
		{
			get{return this.dayView;}
		}
	}
}
