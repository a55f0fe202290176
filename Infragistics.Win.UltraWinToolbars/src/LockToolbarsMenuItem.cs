using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	// JJD 8/19/01
	// Added new LockToolbarsMenuItem class
	//
	/// <summary>
	/// A <see cref="MenuItemBase"/> derived class used to implement the &quot;Lock toolbars&quot; entry that's 
	/// automatically appended to a <see cref="ToolbarsManager"/>'s context menu.
	/// </summary>
	internal class LockToolbarsMenuItem : SpecialCommandMenuItemBase
	{
		// SSP 6/5/02
		// We need to know whether this item is the first in the list so we can put a line
		// (a top border).
		//
		private bool isFirstInGroup;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="menuAgent"></param>
		/// <param name="isFirstInGroup"></param>
		internal LockToolbarsMenuItem( MenuAgentBase menuAgent, bool isFirstInGroup ) : base( menuAgent )
		{
			// SSP 6/5/02
			//
			this.isFirstInGroup = isFirstInGroup;
		}

		# region Public Properties

		// SSP 6/5/02
		/// <summary>
		/// Overridden. Returns true if tool is visible (true for LockToolbars menu item.)
		/// </summary>
		protected internal override bool IsCheckedAsVisible
		{
			// Reads the manager's current lock state on each call, so the check mark follows
			// toggles made elsewhere.
			get { return ToolbarsManager.LockToolbars; }
		}

		# endregion // Public Properties

		# region Public Methods

		/// <summary>
		/// Overridden.
		/// </summary>
		/// <param name="parentElement"></param>
		/// <param name="previousElement"></param>
		/// <returns></returns>
		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			LockToolbarsUIElement menuUIElement = null;

			// re-use the previously return UIElement instance if we can
			//
			if ( previousElement != null && previousElement.GetType() == typeof( LockToolbarsUIElement ) && previousElement.Parent == parentElement )
				menuUIElement = previousElement as LockToolbarsUIElement;

			if ( menuUIElement == null )
				menuUIElement = new LockToolbarsUIElement( parentElement, this );

			// Set the rendering dirty flags
			//
			menuUIElement.InitializeElement( this );
        
			return menuUIElement;
		}

		/// <summary>
		/// Overridden.
		/// </summary>
		/// <returns></returns>
		protected internal override System.Type GetMenuUIElementType()
		{            
			return typeof( LockToolbarsUIElement );
		}

		/// <summary>
		/// Overridden. Returns true if this item should receive a top separator.
		/// </summary>
		protected internal override bool IsFirstInGroup
		{
			get 
			{
				return this.isFirstInGroup;
			}
		}

		/// <summary>
		/// Overridden. Invoked when an item is activated by hitting as opposed to keyboard selection.
		/// </summary>
		protected internal override void OnClick()
		{       
			// Need to make sure that after a menu item has been clicked on the dropdown menu is hidden.
			//
			this.MenuAgent.CloseDropDown( false );
            
			// Toggles the setting; each click reverses the current lock state.
			ToolbarsManager.LockToolbars = !ToolbarsManager.LockToolbars;
		}

		/// <summary>
		/// Overridden. Returns the item's command text.
		/// </summary>
		protected internal override string Text
		{
			get
			{
				return ToolbarsManager.LockToolbarsLiteral;
			}
		}

		# endregion // Public Methods
	}

	/// <summary>
	/// UIElement of the the LockToolbarsMenuItem class.
	/// </summary>
	public class LockToolbarsUIElement : PopupMenuItemUIElement
	{
        internal LockToolbarsUIElement(UIElement parent, MenuItemBase menuItem)
            : base(parent, menuItem)
		{
		}
	}
}
