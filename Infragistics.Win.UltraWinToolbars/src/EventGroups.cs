namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Specifies the groups of toolbar events that should be hooked to responses.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager.UseEvents"/>
	public enum EventGroups
	{
        /// <summary>
        /// Specifies that events which happen before and after normal related behavior 
        /// should be hooked by the UltraToolbarsManager.
        /// </summary>
        AllEvents = 0,

        /// <summary>
        /// Specifies that events which happen before normal related behavior should be
        /// hooked by the UltraToolbarsManager.
        /// </summary>
        BeforeEvents = 1,

        /// <summary>
        /// Specifies that events which happen after normal related behavior should be
        /// hooked by the UltraToolbarsManager.
        /// </summary>
        AfterEvents = 2,
	}
}
