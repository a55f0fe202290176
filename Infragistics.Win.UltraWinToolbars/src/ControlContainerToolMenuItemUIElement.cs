using Infragistics.Shared;
using Infragistics.Win;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ControlContainerToolMenuItemUIElement
	
	/// <summary>
	/// Represents the UIElement of a ControlContainerTool which is displayed in menus.
	/// </summary>
	public class ControlContainerToolMenuItemUIElement : PopupMenuItemUIElement
	{
		#region Constructor
		/// <summary>
		/// Setting the menu item as primary context makes hit tests on this element resolve to the
		/// tool.
		/// </summary>
		internal ControlContainerToolMenuItemUIElement( UIElement parent,
			MenuItemBase menuItem ) : base ( parent, menuItem )
		{
			// prepare the element for use as the primary context for the tool
			this.PrimaryContext = menuItem;
		}
		#endregion Constructor

		// Overrode BorderSides property so that no border sides are drawn.
		//
		#region BorderSides

		/// <summary>
		/// Returns whether any of the element's borders are 3D
		/// </summary>
		/// <remarks>
		/// Returns whether any of the element's borders are 3D. The function returns only outer borders
		/// (Top, Left, Bottom, Right). If no 3D sides are found, then Border3DSide.All is returned.
		/// 
		/// </remarks>
		public override Border3DSide BorderSides
		{
			// No border sides, paired with BorderStyle None, so nothing is drawn around the hosted
			// control.
			get { return (Border3DSide)0; }
		}
		#endregion BorderSides

		// Overrode BorderStyle property to return None to support no borders.
		//
		#region BorderStyle

		/// <summary>
		/// Indicates how the element looks on the screen
		/// </summary>
		/// <remarks>
		/// Indicates how the element looks on the screen Standard, flat, etc. Options are defined in
		/// the UIElementBarStyle enum.
		/// </remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}
		#endregion BorderStyle

        #region IsAdjacentToolRecentlyUsed
        
        private bool IsAdjacentToolRecentlyUsed( bool searchBackwards )
        {
            // Provide no sibling tool to a control container tool's core UIElement
            return false;
        }
        #endregion IsAdjacentToolRecentlyUsed
    }
	#endregion ControlContainerToolMenuItemUIElement
}
