namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for ResetToolbarUIElement.
	/// </summary>
	public class ResetToolbarUIElement : SpecialCommandMenuItemUIElement
	{
		/// <summary>
		/// Everything is handled by the base menu-item element; this type only gives reset items
		/// their own type for reuse checks.
		/// </summary>
		internal ResetToolbarUIElement(UIElement parent, MenuItemBase menuItem) : base(parent, menuItem)
		{
			
		}

	}
}
