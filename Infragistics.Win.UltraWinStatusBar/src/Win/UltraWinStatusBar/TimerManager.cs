/*
 * Lets many subscribers share one Windows Forms timer through the static TimeElapsed event, whose
 * add and remove accessors route to AddEventHandler and RemoveEventHandler. The first subscription
 * creates the timer, hooks OnTick once, sets a 500 ms interval and starts it. Later subscriptions
 * are combined into one multicast delegate, which OnTick invokes on each tick. Removing the last
 * handler stops, unhooks and disposes the timer.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	#region TimerManager class

	/// <summary>
	/// TimerManager class
	/// </summary>
	public class TimerManager
	{
        /// <summary>
        /// Created on the first subscription and set back to null when the last handler is removed,
        /// so the next subscription builds a fresh one.
        /// </summary>
        private static System.Windows.Forms.Timer timer         = null;
		private static EventHandler			  timeElapsedDelegate   = null;
		private static EventHandler			  tickHandler           = null;

		#region OnTick


		private static void OnTick( object sender, EventArgs e )
		{
			// Handlers receive a null sender, so they cannot tell which timer raised the tick.
			if ( TimerManager.timeElapsedDelegate != null )
				TimerManager.timeElapsedDelegate( null, EventArgs.Empty );
		}
		#endregion //OnTick

		#region AddEventHandler

		private static void AddEventHandler(EventHandler handler)
		{
			lock (typeof(TimerManager))
			{
				if ( TimerManager.timeElapsedDelegate == null )
				{
					// If we don't have the timer yet then create it first
					//
					if ( null == TimerManager.timer )
					{
						TimerManager.timer = Utilities.CreateTimer();
						if ( null == TimerManager.tickHandler )
							TimerManager.tickHandler = new System.EventHandler( TimerManager.OnTick );

						// The tick handler is hooked only when the timer is created so it is only added once
						//
						TimerManager.timer.Tick += TimerManager.tickHandler;
					}

					// The 500 ms period is fixed here, so every subscriber ticks at the same rate.
					TimerManager.timer.Interval = 500;
					TimerManager.timer.Start();

					TimerManager.timeElapsedDelegate = handler;
				}
				else
				{
					// Adding the same handler twice combines it twice, so it runs twice per tick
					// until it is removed twice.
					TimerManager.timeElapsedDelegate += handler;
				}
			}

		}
		#endregion //AddEventHandler

		#region RemoveEventHandler

		private static void RemoveEventHandler(EventHandler handler)
		{
			lock (typeof(TimerManager))
			{
				if ( TimerManager.timeElapsedDelegate != null )
					TimerManager.timeElapsedDelegate -= handler;
			
				// The timer is unhooked and disposed only once no handler is left.
				if ( TimerManager.timeElapsedDelegate == null &&
					TimerManager.timer != null )
				{
					TimerManager.timer.Stop();
					TimerManager.timer.Tick -= TimerManager.tickHandler;
					TimerManager.timer.Dispose();
					TimerManager.timer = null;
				}
			}
		}
		#endregion //RemoveEventHandler

		#region TimeElapsed
		/// <summary>
		/// Called at timed intervals.
		/// </summary>
		public static event EventHandler TimeElapsed 
		{
			add 

			{ 
				TimerManager.AddEventHandler(value);
				
			}

			remove
			{
				TimerManager.RemoveEventHandler(value);
			}
		}
		#endregion //TimeElapsed
	}

	#endregion //TimerManager class
}
