#region Using directives
using System;
#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{

	/// <summary>
	/// Provides data for when an event is fired based on certain time conditions.
	/// </summary>
	internal class TimeElapsedEventArgs : EventArgs
	{
		#region Private variables

		private DateTime signalTime;
		/// <summary>
		/// MinValue means that no subscriber has asked for a further notification.
		/// </summary>
		private DateTime nextDueTime = DateTime.MinValue;

		#endregion // Private variables

		#region Constructor

		internal TimeElapsedEventArgs( DateTime signalTime )
		{
			this.signalTime = signalTime;
		}

		#endregion // Constructor

		#region Properties

        public DateTime NextNotification
        {
            get { return nextDueTime; }
            set
            {
                // The first accepted value must be later than the signal time. Later values are
                // kept only if they are earlier than the current one and not before the signal
                // time, so the earliest requested time wins.
                if (nextDueTime < signalTime)
                {
                    if (value > signalTime)
                        nextDueTime = value;
                }
                else if (value < this.nextDueTime && value >= signalTime)
                    this.nextDueTime = value;
            }
        }

        /// <summary>
        /// Returns the signal time of the event
        /// </summary>
		public DateTime SignalTime
		{
			get { return this.signalTime; }
		}

		#endregion // Properties
	}
}
