namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Holds the header, item and navigation pane metrics of an UltraExplorerBar.
	/// </summary>
	internal class Metrics
	{
		private HeaderMetrics header;
		private ItemMetrics item;
		private NavigationPaneMetrics navigationPane;

		internal Metrics( UltraExplorerBar explorerBar )
		{
			this.header = new HeaderMetrics( explorerBar );
			this.item = new ItemMetrics( explorerBar );
			this.navigationPane = new NavigationPaneMetrics( explorerBar );
		}

		internal HeaderMetrics Header { get { return this.header; } }

		internal ItemMetrics Item { get { return this.item; } }

		internal NavigationPaneMetrics NavigationPane { get { return this.navigationPane; } }

		/// <summary>
		/// Clears the cached metrics of all three, so they are computed again for the current style.
		/// </summary>
		internal void ResetCachedMetrics()
		{
			this.header.ResetCachedMetrics();
			this.item.ResetCachedMetrics();
			this.navigationPane.ResetCachedMetrics();
		}
	}
}
