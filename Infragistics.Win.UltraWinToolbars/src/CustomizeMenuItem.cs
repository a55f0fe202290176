namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.CodeDom;

	/// <summary>
	/// The "Customize" command shown in toolbar menus; clicking it opens the manager's customize
	/// dialog.
	/// </summary>
	internal class CustomizeMenuItem : SpecialCommandMenuItemBase
	{
		#region Constructors

		/// <summary>
		/// The standard constructor
		/// </summary>
		internal CustomizeMenuItem( MenuAgentBase menuAgent ) : base( menuAgent )
		{}

		
		/// <summary>
		/// Constructor that allows for manually setting the IsFirstInGroup property.
		/// </summary>
		internal CustomizeMenuItem( MenuAgentBase menuAgent, bool isFirstInGroup ) : base( menuAgent )
		{
			// An explicit choice is stored as True or False; the default constructor leaves
			// Default, so IsFirstInGroup falls back to the menu type and style.
			this.isFirstInGroup = isFirstInGroup == true ? DefaultableBoolean.True : DefaultableBoolean.False;
		}
		#endregion //Constructors

		#region CloseDropDown

		protected internal override void CloseDropDown(bool delay)
		{
			ToolbarPickerMenuAgent pickerAgent =  this.MenuAgent as ToolbarPickerMenuAgent;
			
			// Only the toolbar picker menu has an add/remove buttons menu to close.
			if ( pickerAgent != null )
				pickerAgent.QuickCustomizeTool.CloseAddRemoveButtonsMenu();
		}
		#endregion //CloseDropDown

		#region OnClick

		protected internal override void OnClick()
		{

			// The menu is closed first, and the dialog opens only after that close has returned.
			this.MenuAgent.CloseDropDown( false );
			
			// BeginInvoke needs a window handle; without one, Customize runs at once.
			if ( this.MenuAgent != null && 
				this.MenuAgent.OwningControlForDropDown != null && 
				this.MenuAgent.OwningControlForDropDown.IsHandleCreated )
			{
				// Showing the customize dialog while the tools are being closed
				// messes up internal state information, so invoke it. This ensures
				// that it will be called after the call to close returns.
				this.MenuAgent.OwningControlForDropDown.BeginInvoke(
					new System.Windows.Forms.MethodInvoker( this.ToolbarsManager.Customize ) );
			}
			else
				this.ToolbarsManager.Customize();
		}		
		#endregion //OnClick

		#region GetMenuUIElement
		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			CustomizeMenuItemUIElement menuElement = null;

			// first see if we can reuse the existing ui element. if the 
			// previous UIElement was of this type of menuitem then we
			// can reuse it to optimize
			if ( previousElement != null && 
				previousElement.GetType( ) == typeof( CustomizeMenuItemUIElement ) &&
				previousElement.Parent == parentElement )
			{
				menuElement = previousElement as CustomizeMenuItemUIElement;
			}

			if ( menuElement == null )
				menuElement = new CustomizeMenuItemUIElement( parentElement, this );

			// call InitializeElement to prepare the 
			// element for reuse
			menuElement.InitializeElement( this );
			return menuElement;
		}
		#endregion //GetMenuUIElement

		#region GetMenuUIElementType

		protected internal override Type GetMenuUIElementType( )
		{
			return typeof( CustomizeMenuItemUIElement );
		}
		#endregion //GetMenuUIElementType

		#region IsFirstInGroup

		protected internal override bool IsFirstInGroup
		{
			get
			{
				switch ( this.isFirstInGroup )
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
				}

				// When no explicit value is set, a separator comes before the item in toolbar list
				// menus and in XP or 2003 styles.
				if ( this.MenuAgent is ToolbarListMenuAgent || ToolbarsManager.IsXpOr2003Style)
				{
					return true;
				}

				return false;
			}
		}
		#endregion //IsFirstInGroup

		#region Text

		protected internal override string Text
		{
			get {return ToolbarsManager.CustomizeLiteral;}
		}
		#endregion //Text				

		#region Data Members
		private DefaultableBoolean isFirstInGroup = DefaultableBoolean.Default;
		#endregion		
	}
}
