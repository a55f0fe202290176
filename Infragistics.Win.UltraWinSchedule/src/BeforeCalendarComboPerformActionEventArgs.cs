using System;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Allows the calendar combo's BeforePerformAction event to be canceled and provides the action.
	/// </summary>
	// <EVENT version="3.0' id="BeforePerformAction"><ExternalDependencies isDependent="False"/></EVENT>
    public class BeforeCalendarComboPerformActionEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Cancel is inherited from CancelEventArgs. The action is fixed at construction and cannot
        /// be changed by a handler.
        /// </summary>
        private CalendarComboAction action;

        /// <summary>
        /// Creates a new instance of the BeforeCalendarComboPerformActionEventArgs class.
        /// </summary>
        /// <param name="action">The action that is about to be performed by the calendar combo resulting from user interaction;  or no action whatsoever in the case of exit edit mode triggered by losing focus.</param>
        // <EVENT version="3.0' id="BeforePerformAction"><ExternalDependencies isDependent="False"/></EVENT>
        public BeforeCalendarComboPerformActionEventArgs(CalendarComboAction action)
        {
            // The action may be no action at all when edit mode exits because focus was lost, so
            // handlers should not assume the user chose an action.
            this.action = action;
        }

        /// <summary>
        /// Gets the action that is about to be performed by the calendar combo resulting from user interaction;  or no action whatsoever in the case of exit edit mode triggered by losing focus.
        /// </summary>
        // <EVENT version="3.0' id="BeforePerformAction"><ExternalDependencies isDependent="False"/></EVENT>
        public CalendarComboAction Action
        {
            get
            {
                return this.action;
            }
        }
    }
}
