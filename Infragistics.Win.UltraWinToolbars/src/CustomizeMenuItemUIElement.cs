/*
 * Gives the Customize command its own element type, which CustomizeMenuItem reuses by exact type;
 * all behaviour is inherited.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System.Windows.Forms;
	using Infragistics.Shared;


	public class CustomizeMenuItemUIElement : SpecialCommandMenuItemUIElement
	{
		#region Constructor

		internal CustomizeMenuItemUIElement( UIElement parent, MenuItemBase menuItem ) : base( parent, menuItem )
		{
		}
		#endregion // Constructor
	}
}
