namespace Infragistics.Win.UltraWinStatusBar
{
    using System;

    /// <summary>
    /// Class for UltraStatusPanel Click event arguments
    /// </summary>
    public class PanelEventArgs : System.EventArgs
    {
        #region Constructor

        /// <summary>
        /// PanelEventArgs constructor
        /// </summary>
        /// <param name="panel"></param>
        public PanelEventArgs( UltraStatusPanel panel)
        {
            // The panel is stored as given, and null is not rejected.
            this.panel = panel;
        }
        #endregion Constructor

		#region Private Settings

		private UltraStatusPanel panel = null;

		#endregion Private Settings
		
		#region Properties		

		#region Panel

		/// <summary>
		/// UltraStatusPanel which generated the event.
		/// </summary>
		public UltraStatusPanel Panel { get { return this.panel; } }

		#endregion Panel

		#endregion Properties		
    }
    
}
