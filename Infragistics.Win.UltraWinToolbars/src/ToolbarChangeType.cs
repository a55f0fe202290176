namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Defines changes that may occur in an UltraToolbarsManager.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager"/>
	public enum ToolbarChangeType
	{
		/// <summary>
		/// A new UltraToolbar has been created and inserted into the UltraToolbarsManager.Toolbars collection.
		/// </summary>
		Created             = 0,

		/// <summary>
		/// An UltraToolbar has been deleted and removed from the UltraToolbarsManager.Toolbars collection.
		/// </summary>
		Destroyed           = 1,
		
		/// <summary>
		/// An UltraToolbar has been floated within the UltraToolbarsManager's parent form.
		/// </summary>
		Opened              = 2,

		/// <summary>
		/// An UltraToolbar has returned to docked position.
		/// </summary>
		Closed              = 3,

		/// <summary>
		/// An UltraToolbar has changed size.
		/// </summary>
		Resized             = 4,

		/// <summary>
		/// An UltraToolbar has been docked into a ToolbarDockArea.
		/// </summary>
		Docked              = 5,

		/// <summary>
		/// An UltraToolbar has been undocked from a ToolbarDockArea
		/// </summary>
		Undocked            = 6,

		/// <summary>
		/// A dragging operation has been initiated on a toolbar. Dragging can be a move or resize operation.
		/// </summary>
		StartDrag           = 7,

		/// <summary>
		/// A dragging operation has ended on a toolbar. Dragging can be a move or resize operation.
		/// </summary>
		EndDrag             = 8
	}
}
