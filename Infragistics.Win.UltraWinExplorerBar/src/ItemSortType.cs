namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Specifies the sorting algorithm of an UltraExplorerBarItemsCollection.
	/// </summary>
	/// <remarks>
	/// <p class="body">The ItemSortType enumeration contains members that specify the order in which items are sorted.
	/// </p>
	/// </remarks>
	public enum ItemSortType
	{
		/// <summary>
		/// Indicates that the default sort type should be used.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Specifies that items should be sorted in an ascending order.
		/// </summary>
		Ascending = 1,

		/// <summary>
		/// Specifies that items should be sorted in a descending order.
		/// </summary>
		Descending = 2,

		/// <summary>
		/// Specifies that items should not be sorted.
		/// </summary>
		None = 3
	}
}
