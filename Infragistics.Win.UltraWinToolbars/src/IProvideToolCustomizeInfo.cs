namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// This interface is implemented by element that are bound to tools.
	/// </summary>
	public interface IProvideToolCustomizeInfo
	{
		/// <summary>
		/// Returns true if the parent of the tool is a toolbar.
		/// </summary>
		bool OwnerIsToolbar 
		{
			// This is true for the same element for which OwningToolbar returns a non-null
			// toolbar.
			get;
		}

		/// <summary>
		/// Returns true if the parent of the tool is a menu.
		/// </summary>
		bool OwnerIsMenu 
		{
			// This is true for the same element for which OwningMenu returns a non-null menu.
			get;
		}

		/// <summary>
		/// Returns the owning toolbar if owner is a toolbar. Returns null otherwise.
		/// </summary>
		UltraToolbar OwningToolbar 
		{
			get;
		}

		/// <summary>
		/// Returns the owning menu if the owner is a menu. Returns null otherwise.
		/// </summary>
		PopupMenuTool OwningMenu 
		{
			get;
		}

		/// <summary>
		/// Return the ui element that provides this interface.
		/// </summary>
		UIElement UIElement 
		{
			get;
		}
	}
}
