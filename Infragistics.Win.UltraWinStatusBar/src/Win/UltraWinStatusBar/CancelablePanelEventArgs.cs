namespace Infragistics.Win.UltraWinStatusBar
{
	using System.ComponentModel;

    /// <summary>
    /// Class for UltraStatusPanel Click event arguments
    /// </summary>
    public class CancelablePanelEventArgs : CancelEventArgs
    {
        /// <summary>
        /// CancelablePanelEventArgs constructor
        /// </summary>
        /// <param name="panel"></param>
        public CancelablePanelEventArgs( UltraStatusPanel panel) : base()
        {
            // base() leaves Cancel false. A handler sets it to true to stop the action.
            this.panel = panel;
        }

		private UltraStatusPanel panel = null;

		/// <summary>
		/// UltraStatusPanel which generated the event.
		/// </summary>
		public UltraStatusPanel Panel 
		{ 
			get 
			{ 
				return this.panel; 
			} 
		}
    }
    
}
