#region Using directives

using System;

#endregion

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// Enables you to set the properties of an <see cref="UltraWeekView"/>
	/// when printing an <see cref="UltraSchedulePrintDocument"/>.
	/// </summary>
	public class InitializeWeekViewEventArgs : EventArgs
	{
		private UltraWeekView dayView;

		/// <summary>
		/// Initializes a new <see cref="InitializeWeekViewEventArgs"/>
		/// </summary>
		/// <param name="dayView">The <see cref="UltraWeekView"/> to initialize.</param>
		public InitializeWeekViewEventArgs(UltraWeekView dayView)
		{
			// Handlers receive the control that will be printed, so properties they set take
			// effect in the printout.
			this.dayView = dayView;
		}

		/// <summary>
		/// Returns the <see cref="UltraWeekView"/> to initialize.
		/// </summary>
		public UltraWeekView Control
		{
			get{return this.dayView;}
		}
	}
}
