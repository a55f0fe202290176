namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Actions that can be performed by the tab control.
	/// </summary>
	public enum UltraTabControlAction
	{
		/// <summary>
		/// Activates tab page when the tab's ViewableWhenActive property is set to true.
		/// Note: if the current tab is disabled or can't be activated for any reason, the 
		/// method does nothing. 
		/// </summary>
		ActivateTabNextPage = 1,
		
		/// <summary>
		/// Activates tab page when the tab's ViewableWhenActive property is set to true.
		/// Note: if the current tab is disabled or can't be activated for any reason, the 
		/// method does nothing. 
		/// </summary>
		ActivateTabPreviousPage = 2,
		
		/// <summary>
		/// Makes tab active if the tab can be activated.
		/// </summary>
		ActivateFirstTab = 3,
		
		/// <summary>
		/// Makes tab active if the tab can be activated.
		/// </summary>
		ActivateLastTab = 4,
		
		/// <summary>
		/// Makes tab active if the tab can be activated.
		/// </summary>
		ActivateNextTab = 5,
		
		/// <summary>
		/// Makes tab active if the tab can be activated.
		/// </summary>
		ActivatePreviousTab = 6,
		
		/// <summary>
		/// Makes tab active if the tab can be activated.
		/// </summary>
		ActivateTabNextRow = 7,
		
		/// <summary>
		/// Makes tab active if the tab can be activated.
		/// </summary>
		ActivateTabPreviousRow = 8,

		/// <summary>
		/// Selects tab page (make the tab SelectedTab and its corresponding page appear in the page display area.
		/// </summary>
		SelectTabNextPage = 9,

		/// <summary>
		/// Selects tab page (make the tab SelectedTab and its corresponding page appear in the page display area.
		/// </summary>
		SelectTabPreviousPage = 10,

		/// <summary>
		/// Selects the first tab.
		/// </summary>
		SelectFirstTab = 11,

		/// <summary>
		/// Selects the last tab.
		/// </summary>
		SelectLastTab = 12,

		/// <summary>
		/// Selects the next tab.
		/// </summary>
		SelectNextTab = 13,

		/// <summary>
		/// Selects the previous tab.
		/// </summary>
		SelectPreviousTab = 14,

		/// <summary>
		/// Selects the next tab row.
		/// </summary>
		SelectTabNextRow = 15,

		/// <summary>
		/// Selects the previous tab row.
		/// </summary>
		SelectTabPreviousRow = 16,

		/// <summary>
		/// Select, if possible, the next tab in the collection. Also turns on TabControl mode if it is off.
		/// </summary>
		SelectActiveTab = 17,

		/// <summary>
		/// Navigates one tab to the left and displays it. Also responds to LEFT ARROW key.
		/// </summary>
		NavigateLeft = 18,

		/// <summary>
		/// Navigates one tab to the right and displays it. Also responds to RIGHT ARROW key.
		/// </summary>
		NavigateRight = 19,

		/// <summary>
		/// Navigates one row up and displays it. Also responds to UP ARROW key.
		/// </summary>
		NavigateUp = 20,

		/// <summary>
		/// Navigates one tab down and displays it. Also responds to DOWN ARROW key.
		/// </summary>
		NavigateDown = 21,

		/// <summary>
		/// Navigates to last tab and displays it. Also responds to END key.
		/// </summary>
		NavigateToLastTab = 22,

		/// <summary>
		/// Navigates to first tab and displays it. Also responds to HOME key.
		/// </summary>
		NavigateToFirstTab = 23,

		/// <summary>
		/// Navigates down one page and displays it. Also responds to CTRL+TAB key.
		/// </summary>
		NavigatePageDown = 24,

		/// <summary>
		/// Navigates up one page and displays it. Also responds to CTRL+SHIFT+TAB key.
		/// </summary>
		NavigatePageUp = 25,

		/// <summary>
		/// Navigates one row down (same as NavigateDown) and displays it. Also Ctrl+Home keys.
		/// </summary>
		NavigateNextRow = 26,

		/// <summary>
		/// Navigates one row up (same as NavigateUp) and displays it. Also Ctrl+Up arrow key.
		/// </summary>
		NavigatePreviousRow = 27,

		/// <summary>
		/// Navigates to the next tab (in key index ordering, same as NavigateDown) and displays it. Also responds to TAB key.
		/// </summary>
		NavigateNextTab = 28,

		/// <summary>
		/// Navigates to the previous tab (in key index ordering, same as NavigateUp) and displays it. Also responds SHIFT+TAB key.
		/// </summary>
		NavigatePreviousTab = 29
	}
}
