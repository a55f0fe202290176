namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Used to group statusbar events.
	/// </summary>
	public enum StatusBarEventGroups
	{
        /// <summary>
        /// Specifies all events
        /// </summary>
		AllEvents = 0,
        /// <summary>
        /// Specifies all 'before' events
        /// </summary>
		BeforeEvents = 1,
        /// <summary>
        /// Specifies all 'after' events
        /// </summary>
		AfterEvents = 2,
	}
}
