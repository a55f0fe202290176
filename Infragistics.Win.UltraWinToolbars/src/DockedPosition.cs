namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Specifies the docked location of a Toolbar.
    /// </summary>
    public enum DockedPosition
    {

        /// <summary>
        /// Specifies that the Toolbar is docked to the top of the ToolbarsManager's owner.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Specifies that the Toolbar is docked to the bottom of the ToolbarsManager's owner.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Specifies that the Toolbar is docked to the left of the ToolbarsManager's owner.
        /// </summary>
        Left = 2,

        /// <summary>
        /// Specifies that the Toolbar is docked to the right of the ToolbarsManager's owner.
        /// </summary>
        Right = 3,

        /// <summary>
        /// Specifies that the Toolbar is not currently docked and may be freely moved within 
        /// its parent form.
        /// </summary>
        Floating = 4
    }
}
