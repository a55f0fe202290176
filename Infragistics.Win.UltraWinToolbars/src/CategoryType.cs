namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Defines the possible types of categories that may appear in a designer dialog.
	/// </summary>
	internal enum CategoryType
	{
        /// <summary>
        /// A category defined by the user.
        /// </summary>
        UserDefined = 0,

        /// <summary>
        /// The category of commands without a category.
        /// </summary>
        UnassignedCommands = 1,

        /// <summary>
        /// The category containing all commands.
        /// </summary>
        AllCommands = 2
    }
}
