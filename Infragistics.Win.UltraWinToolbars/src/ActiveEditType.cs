namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Specifies the type of inline editor that will be active in a ListTool at a given time.
	/// </summary>
	internal enum ActiveEditType
	{
		/// <summary>
		/// No edit is active.
		/// </summary>
		None			= 0,

		/// <summary>
		/// Category inline edit is active.
		/// </summary>
		Category		= 1,

		/// <summary>
		/// Caption inline edit is active.
		/// </summary>
		Caption			= 2,

		/// <summary>
		/// Key inline edit is active.
		/// </summary>
		Key				= 3,

		/// <summary>
		/// Shortcut inline edit is active.
		/// </summary>
		Shortcut		= 4,
	}
}
