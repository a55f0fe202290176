namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the various methods that may be used to determine where to position a dropdown.
	/// </summary>
	internal enum DropDownLocation
	{
        /// <summary>
        /// The dropdown is displayed above the edge specified by the passed in
        /// rectangle.
        /// </summary>
        Above = 0,

        /// <summary>
        /// The dropdown is displayed below the edge specified by the passed in
        /// rectangle.
        /// </summary>
        Below = 1,

        /// <summary>
        /// The dropdown is displayed to the left of the edge specified by the 
        /// passed in rectangle.
        /// </summary>
        Left = 2,

        /// <summary>
        /// The dropdown is displayed to the right of the edge specified by the 
        /// passed in rectangle.
        /// </summary>
        Right = 3
    }
}
