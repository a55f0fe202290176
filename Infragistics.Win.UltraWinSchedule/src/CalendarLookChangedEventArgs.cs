using System;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Event arguments class for the <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarLook.LookChanged"/> event.
    /// </summary>
    public class CalendarLookChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the chain of property changes so a handler can find which nested object changed.
        /// </summary>
        private PropChangeInfo propChangeInfo;

        internal CalendarLookChangedEventArgs(PropChangeInfo propChangeInfo)
        {
            this.propChangeInfo = propChangeInfo;
        }

        /// <summary>
        /// Returns a <see cref="Infragistics.Shared.PropChangeInfo"/> instance which indicates which UltraCalendarLook object was changed, and provides tracking information
        /// about how the change occurred. 
        /// </summary>
        public PropChangeInfo PropChangeInfo { get { return this.propChangeInfo; } }
    }
}
