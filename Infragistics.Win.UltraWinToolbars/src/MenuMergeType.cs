namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Provides the specification for describing how merging of menus should occur.
	/// </summary>
	public enum MenuMergeType
	{
		/// <summary>
		/// Unless disabled, will full merging of items.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Forces the main menu item to be contined by the main menu
		/// </summary>
		Add = 1,

		/// <summary>
		/// If possible performs item level merge
		/// </summary>
		MergeItems = 2,

		/// <summary>
        /// Remove Main Menu
		/// </summary>
		Remove = 3,

		/// <summary>
        /// Replace Main Menu
		/// </summary>
		Replace = 4,

		/// <summary>
		/// The item replaces the item of the same key in the menu it is merged into.
		/// </summary>
		ReplaceSource = 5
	}
}
