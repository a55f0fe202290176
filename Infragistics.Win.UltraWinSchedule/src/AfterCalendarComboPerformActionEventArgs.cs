using System;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Lets the client code know what action was just performed by the attached calendar combo.
	/// </summary>
	// <EVENT version="3.0' id="AfterPerformAction"><ExternalDependencies isDependent="False"/></EVENT>
    public class AfterCalendarComboPerformActionEventArgs : EventArgs
    {
        /// <summary>
        /// This comes after the action, so it derives from EventArgs rather than CancelEventArgs
        /// and offers nothing to cancel. The action is read-only.
        /// </summary>
        private CalendarComboAction action;

        /// <summary>
        /// Creates a new instance of the AfterCalendarComboPerformActionEventArgs class.
        /// </summary>
        /// <param name="action">The action exection resulting from user interaction;  or no action whatsoever in the case of exit edit mode triggered by losing focus with actual change to value.</param>
        // <EVENT version="3.0' id="AfterPerformAction"><ExternalDependencies isDependent="False"/></EVENT>
        public AfterCalendarComboPerformActionEventArgs(CalendarComboAction action)
        {
            // As with the Before args, the action can be no action when edit mode ends on losing
            // focus. The parameter description ties that case to an actual change of value.
            this.action = action;
        }

        /// <summary>
        /// Gets the action that was performed by the calendar combo resulting from user interaction;  or no action whatsoever in the case of exit edit mode triggered by losing focus.
        /// </summary>
        // <EVENT version="3.0' id="AfterPerformAction"><ExternalDependencies isDependent="False"/></EVENT>
        public CalendarComboAction Action
        {
            get
            {
                return this.action;
            }
        }
    }
}
