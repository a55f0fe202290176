namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Groups of events whose enabled state the event manager sets together.
	/// </summary>
	public enum UltraExplorerBarEventGroups
	{
		/// <summary>All the events</summary>
		AllEvents = 0,
		/// <summary>The events that fire before an action</summary>
		BeforeEvents = 1,
		/// <summary>The events that fire after an action</summary>
		AfterEvents = 2,
	}
}
