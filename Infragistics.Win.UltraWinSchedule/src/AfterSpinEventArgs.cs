/*
 * Carries the direction of a spin that has already happened, fixed when constructed and read back
 * through SpinDirection.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
	// <EVENT version="WINSCHEDULE.3.2' id="AfterSpin"><ExternalDependencies isDependent="False"/></EVENT>
	public class AfterSpinEventArgs : EventArgs
	{
        /// <summary>
        /// Set only by the constructor, so handlers cannot change the reported direction.
        /// </summary>
        private ScrollButton direction;

        public AfterSpinEventArgs(ScrollButton direction)
		{
			this.direction = direction;
		}

        public ScrollButton SpinDirection
		{
			get
			{
				return this.direction;
			}
		}
	}
}
