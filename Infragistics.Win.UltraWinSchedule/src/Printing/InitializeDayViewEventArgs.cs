#region Using directives

using System;

#endregion

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// Enables you to set the properties of an <see cref="UltraDayView"/>
	/// when printing an <see cref="UltraSchedulePrintDocument"/>.
	/// </summary>
	public class InitializeDayViewEventArgs : EventArgs
	{
		private UltraDayView dayView;

		/// <summary>
		/// Initializes a new <see cref="InitializeDayViewEventArgs"/>
		/// </summary>
		/// <param name="dayView">The <see cref="UltraDayView"/> to initialize.</param>
		public InitializeDayViewEventArgs(UltraDayView dayView)
		{
			// Handlers receive the control that will be printed, so properties they set take
			// effect in the printout.
			this.dayView = dayView;
		}

		/// <summary>
		/// Returns the <see cref="UltraDayView"/> to initialize.
		/// </summary>
		public UltraDayView Control
		{
			get{return this.dayView;}
		}
	}
}
