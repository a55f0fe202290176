namespace Infragistics.Win.UltraWinToolbars
{
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;

	#region SpecialCommandMenuItemBase

	/// <summary>
	/// Base class for specialized commands such as Customize and HellpDialog.
	/// </summary>
	internal abstract class SpecialCommandMenuItemBase : MenuItemBase
	{
		#region Constructor

		internal SpecialCommandMenuItemBase( MenuAgentBase menuAgent )
		{
			this.menuAgent		= menuAgent;
		}
		#endregion //Constructor

		#region Activate

		/// <summary>
		/// Only enabled items are marked active; because Enabled is always true here, this always
		/// sets the flag and closes any open submenus.
		/// </summary>
		protected internal override void Activate()
		{
			base.Activate();

			if ( this.Enabled )
			{
				this.activated = true;

				// close any open submenu tools
				this.MenuAgent.CloseOpenSubmenuTools( null, true );
			}
		}
		#endregion //Activate
		
		#region CanActivate

		protected internal override bool CanActivate
		{
			get
			{ 
				return true; 
			}
		}
		#endregion //CanActivate

		#region Deactivate

		protected internal override void Deactivate()
		{
			base.Deactivate();
			// Clearing the flag makes DrawAsActive false so the item repaints as inactive.
			this.activated = false;
		}
		#endregion //Deactivate

		#region DisplayImage

		protected internal override bool DisplayImage
		{
			get
			{
				return false;
			}
		}
		#endregion //DisplayImage

		#region DrawAsActive
		protected internal override bool DrawAsActive
		{
			get { return this.activated; }
		}
		#endregion //DrawAsActive

		#region DropDown

		/// <summary>
		/// Special commands have no submenu, so dropping down does nothing.
		/// </summary>
		protected internal override void DropDown( System.Windows.Forms.Control owningControl, 
													Point point, 
													Rectangle exclusionRect, 
													DropDownPosition dropDownPosition, 
													bool delay, 
													bool closeIfAlreadyOpen, 
													bool alignRight, 
													bool autocloseDropdown)
		{
		}
		#endregion //DropDown

		#region Enabled

		protected internal override bool Enabled
		{
			get{ return true; }
		}
		#endregion //Enabled

		#region GetTextSize

		protected internal override System.Drawing.Size GetTextSize()
		{
			AppearanceData appearance = new AppearanceData();
			// Requests a fixed set of appearance properties for measuring text.
			AppearancePropFlags requestedProps = (AppearancePropFlags)0x3E00008L;

			this.ResolveAppearance( ref appearance, ref requestedProps, this.DrawAsActive );

			return this.GetTextSize( appearance );
		}
		#endregion //GetTextSize

		#region GetTextSize( AppearanceData )

		protected internal override System.Drawing.Size GetTextSize( AppearanceData appearance )
		{
			string text = this.Text;

			return ToolbarsManager.MeasureString( appearance, null, text );
		}
		#endregion //GetTextSize

		#region ImageList

		protected internal override System.Windows.Forms.ImageList ImageList
		{
			get{ return null; }
		}
		#endregion //ImageList

		#region IsOpen

		protected internal override bool IsOpen
		{
			get
			{
				return false;
			}
		}
		#endregion //IsOpen

		#region IsPopup

		protected internal override bool IsPopup
		{
			get{ return false; }
		}
		#endregion //IsPopup

		#region RecentlyUsed

		protected internal override bool RecentlyUsed
		{
			get
			{
				return true;
			}
		}
		#endregion //RecentlyUsed

		#region ResolveAppearance

		/// <summary>
		/// Retrieves the resolved menuitem appearance.
		/// </summary>
		/// <param name="appearance">unresolved appearance instance to base the resolved appearance off of. The resolved appearance has any properties needed to draw the image</param>
		/// <param name="requestedProps">The properties</param>
		/// <param name="drawAsActive">Whether the element should be drawn as active.</param>
		protected internal override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
		{
			// Text is forced left-aligned only when the menu has an image or check column;
			// otherwise the alignment is inherited.
			if ( this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn )
			{
				if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 )
				{
					// align left if we know there are images in this menu. otherwise
					// let it inherit an aligment from the pop control
					appearance.TextHAlign = HAlign.Left; 
					// Clearing a flag once it is set keeps the later merge from overwriting the
					// value.
					requestedProps &= ~AppearancePropFlags.TextHAlign;
				}
			}

			if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			// merge with the appearance container of the appropriate objects
			this.ToolbarsManager.ResolvePopupItemAppearance( this.MenuAgent.TearawayTool, ref appearance, ref requestedProps, this.DrawAsActive );		
		}		
		#endregion ResolveAppearance

		#region ShortcutText

		protected internal override string ShortcutText
		{
			get 
			{ 
				return string.Empty;
			}
		}
		#endregion // ShortcutText
			
		#region IsActivated
		/// <summary>
		/// Returns if the ToolMenuItem currently has the 'Activated' flag set. Normally this is done in the mouse interaction
		/// code to avoid having to iterate through all tools when doing performing drawing.
		/// </summary>
		internal bool IsActivated
		{
			get { return this.activated; }
		}
		#endregion // IsActivated
		
		#region Data Members

		private MenuAgentBase menuAgent;

		private bool activated			= false;
		#endregion
	}
	#endregion //SpecialCommandMenuItemBase
}
