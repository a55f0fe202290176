namespace Infragistics.Win.UltraWinStatusBar
{
	using System.Windows.Forms;

	/// <summary>
	/// Class for UltraStatusPanel Click event arguments
	/// </summary>
	public class PanelClickEventArgs : MouseEventArgs
	{
		#region Constructor

		/// <summary>
		/// PanelClickEventArgs constructor
		/// </summary>
		/// <param name="panel">Panel that was clicked.</param>
		/// <param name="button">One of the <see cref="MouseButtons"/> values indicating which mouse button was pressed.</param>
		/// <param name="clicks">The number of times the mouse button was pressed.</param>
		/// <param name="x">The x-coordinate of a mouse click, in pixels.</param>
		/// <param name="y">The y-coordinate of a mouse click, in pixels.</param>
		public PanelClickEventArgs( UltraStatusPanel panel, MouseButtons button, int clicks, int x, int y) : base (button, clicks, x, y, 0)
		{
			// The wheel delta is always 0 because this carries a click. Button, click count and
			// coordinates are passed to MouseEventArgs unchanged.
			this.panel = panel;
		}

		#endregion Constructor

		#region Private Settings

		/// <summary>
		/// Set once in the constructor and exposed read-only through Panel.
		/// </summary>
		private UltraStatusPanel	panel	= null;

		#endregion Private Settings
		
		#region Properties		

		#region Panel

		/// <summary>
		/// <see cref="UltraStatusPanel"/> which generated the event.
		/// </summary>
		public UltraStatusPanel Panel { get { return this.panel; } }

		#endregion Panel

		#endregion Properties		
	}

}
