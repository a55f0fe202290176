/*
 * Runs one process-wide Windows Forms timer that calls every attached handler once the earliest
 * requested notification time has passed, or when the system clock changes. Attach and the
 * NextNotification setter move the due time and re-arm the timer, and Detach stops it once no
 * handlers remain. On each tick, InternalTimeElapsed stops the timer, fires the handlers if the
 * due time has come, and restarts the timer only for a due time still ahead. Handlers report their
 * next due time through the shared TimeElapsedEventArgs, which keeps the earliest of the later
 * times they set.
 */
#region Using Directives

using System;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;

using Infragistics.Shared;

#endregion Using Directives

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Shared reminder timer services. Subscribers are notified when the next
    /// scheduled notification time has been reached or the system time changes.
    /// </summary>
	internal class TimerServer
	{
        private const int intervalDefault  = 1000*60; // 1 minute
        /// <summary>
        /// GetInterval never returns less than this, so a due time that has already passed still
        /// waits one second.
        /// </summary>
        private const int intervalMin      = 1000;   // 1 second (do not make smaller)
        private static System.Windows.Forms.Timer timer;
        private static TimeElapsedEventHandler timeElapsedHandlers = null;
        static private DateTime            nextReminder;
        static private DateTime            nextReminderDefault;

        private static event TimeElapsedEventHandler TimeElapsed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                timeElapsedHandlers += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                timeElapsedHandlers -= value;
            }
        }


        static TimerServer()
        {
            timer = null;
            // The MaxValue default lets the first Attach with any real time become the due time.
            nextReminderDefault = DateTime.MaxValue;
            timer = Utilities.CreateTimer();
            timer.Interval = intervalDefault;
            nextReminder = nextReminderDefault;
            timer.Tick += new EventHandler(OnTimerElapsed);
			SystemEvents.TimeChanged +=new EventHandler(OnSystemTimeChanged);
        }


        // Used when Scheduler connects to the reminder system
        public static void Attach(DateTime reminderTime, TimeElapsedEventHandler timeElapsedHandler)
        {
            // Attach only pulls the due time earlier; a later reminderTime keeps the pending
            // earlier one.
            if (reminderTime < nextReminder)
            {
                nextReminder = reminderTime;
				timer.Interval = GetInterval();


            }
			timeElapsedHandlers = (TimeElapsedEventHandler)Delegate.Combine(timeElapsedHandlers, timeElapsedHandler);
            if (! timer.Enabled)
                timer.Enabled = true;
        }


        //Used by outside objects to schedule a notification for a particular time.
        public static DateTime NextNotification
        {
            get
            {
                return nextReminder;
            }
            set
            {
                // While the timer runs with a due time set, a later value is ignored; a stopped
                // timer takes any value, even a later one.
                if (value >= nextReminder && nextReminder != DateTime.MinValue && timer.Enabled)
                    return;

                nextReminder = value;
				timer.Interval = GetInterval();
                if (! timer.Enabled)
                    timer.Enabled = true;
            }
        }

       
        //Used when SchedulerControl is disconnecting from the reminder system.
        public static void Detach(TimeElapsedEventHandler timeElapsedHandler)
        {
			timeElapsedHandlers = (TimeElapsedEventHandler)Delegate.Remove(timeElapsedHandlers, timeElapsedHandler);
            // With no handlers left, the due time goes back to MaxValue so the next Attach sets it
            // afresh.
            if (timeElapsedHandlers == null)
            {
                timer.Enabled = false;
                nextReminder = DateTime.MaxValue;
            }
        }

        private static void OnTimerElapsed(object sender, EventArgs e)
        {
            InternalTimeElapsed();
        }

        private static void OnSystemTimeChanged(object sender, EventArgs e)
        {
            InternalTimeElapsed();
        }

        private static void InternalTimeElapsed()
        {
            if (!timer.Enabled)
                return;

            // Tick and TimeChanged both arrive here; stopping first keeps the timer from firing
            // again while handlers run.
            timer.Stop();

            if (timeElapsedHandlers == null)
                return;

            //Events will be fired if the next reminder time is not later than the 
            //current time; after firing, the next reminder time is updated
            //accordingly.
            DateTime now = DateTime.Now;

            if (nextReminder <= now)
                FireTimeElapsedEvent(now);

            // A handler-set time equal to the signal time is not after now, so the timer stays
            // stopped until Attach or NextNotification re-arms it.
            if (nextReminder > now)
            {
				timer.Interval = GetInterval();
                timer.Start();
            }
        }


        private static int GetInterval()
        {
            int interval = intervalMin;

            TimeSpan diff = nextReminder.Subtract(DateTime.Now);

            // MaxValue minus now exceeds int.MaxValue milliseconds, so an empty schedule clamps to
            // int.MaxValue; a due time 90 seconds ahead gives 90000, and one 200 ms ahead gives
            // 1000.
            if (diff.TotalMilliseconds > int.MaxValue)
                interval = int.MaxValue;
            else if (diff.TotalMilliseconds < intervalMin)
                interval = intervalMin;
            else
                interval = (int)Math.Round(diff.TotalMilliseconds);

            return interval;
        }


        private static void FireTimeElapsedEvent(DateTime signalTime)
        {
            TimeElapsedEventArgs e = new TimeElapsedEventArgs(signalTime);

            timeElapsedHandlers(null, e);

            // MinValue means no handler asked for another notification, so the schedule is parked
            // at MaxValue.
            if (e.NextNotification == DateTime.MinValue)
                nextReminder = DateTime.MaxValue;
            else
                nextReminder = e.NextNotification;
        }


	}
}
