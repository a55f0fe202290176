using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
	// <EVENT version="WINSCHEDULE.3.2' id="BeforeSpin"><ExternalDependencies isDependent="False"/></EVENT>
	public class BeforeSpinEventArgs : CancelEventArgs
	{
		/// <summary>
		/// CurrentValue is held as the object it was given, while NewDate is the DateTime the spin
		/// would move to. All three values are fixed at construction, so only Cancel can be changed
		/// by a handler.
		/// </summary>
		private object currentValue;
        private DateTime newDate;
        private ScrollButton direction;

        public BeforeSpinEventArgs(object currentValue, DateTime newDate, ScrollButton direction)
		{
			this.currentValue = currentValue;
			this.newDate = newDate;
            this.direction = direction;
		}

		/// <summary>
		/// Returns the active date prior to the spin operation.
		/// </summary>
		// <EVENT version="WINSCHEDULE.3.2' id="BeforeSpin"><ExternalDependencies isDependent="False"/></EVENT>
		public object CurrentValue
		{
			get
			{
				return this.currentValue;
			}
		}

		/// <summary>
		/// Returns the new active date.
		/// </summary>
		// <EVENT version="WINSCHEDULE.3.2' id="BeforeSpin"><ExternalDependencies isDependent="False"/></EVENT>
		public DateTime NewDate
		{
			get
			{
				return this.newDate;
			}
		}

        /// <summary>
        /// Returns the ScrollButton value passed to the constructor, unchanged.
        /// </summary>
        public ScrollButton SpinDirection
		{
			get
			{
                return this.direction;
			}
		}
	}
}
