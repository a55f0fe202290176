using System;

namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControlEventGroup Enum

	/// <summary>
	/// Lists the possible groups of events of the tab control.
	/// </summary>
	public enum UltraTabControlEventGroup
	{
		/// <summary>All the tab control's events.</summary>
		AllEvents,
		
		/// <summary>All the tab control's events that are fired before some action is performed.</summary>
		BeforeEvents,
		
		/// <summary>All the tab control's events that are fired after some action is performed.</summary>
		AfterEvents,

		/// <summary>
		/// No group.
		/// </summary>
		Unknown
	}

	#endregion
}
