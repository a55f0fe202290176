/*
 * Base for agents that show the popup of a PopupToolBase. It registers the popup with the
 * manager's PopupManager when the drop-down begins and unregisters it on failure or close. Border
 * style, image list, appearance, drop shadows and animation state all come from the tool and its
 * owning toolbar or menu. The source control is stored by InternalSetSourceControl for derived
 * agents to pass into their drop-down events.
 */
using System;
using Infragistics.Shared;
using Infragistics.Win;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupToolAgentBase

	internal abstract class PopupToolAgentBase : MenuAgentBase
	{
		private PopupToolBase popupTool = null;

		private Control sourceControl = null;
		
		public PopupToolAgentBase( PopupToolBase popupTool )
			: base( popupTool.ToolbarsManagerInControl )
		{
			this.popupTool = popupTool;
		}

		protected internal override bool DrawInterruptedBorders
		{
			get { return this.PopupTool.OwnerIsToolbar; }
		}

		protected override void DropDownBegin()
		{
			this.ToolbarsManager.PopupManager.PopupOpened( this, this.PopupTool );
		}

		protected override void DropDownFailed()
		{
			this.ToolbarsManager.PopupManager.PopupClosed( this, this.PopupTool );
		}

		protected internal override ImageList ImageList
		{
			get { return this.PopupTool.ImageList; }
		}

		/// <summary>
		/// Office2000 style always animates. Otherwise the owning toolbar's flag or the owning
		/// menu's submenu flag is used, and a tool with neither owner animates.
		/// </summary>
		protected internal override bool IsMenuAnimationActive
		{
			get
			{
				if (this.ToolbarsManager.Style == ToolbarStyle.Office2000)
					return true;

				if (this.PopupTool.OwnerIsToolbar)
					return this.PopupTool.OwningToolbar.IsMenuAnimationActive;
				else
					return this.PopupTool.OwnerIsMenu ? this.PopupTool.OwningMenu.IsSubMenuAnimationActive : true;
			}

			// Writes to whichever owner exists; with no owning toolbar or menu the value is
			// discarded. The Office2000 rule in the getter is not consulted here.
			set
			{
				if (this.PopupTool.OwnerIsToolbar)
					this.PopupTool.OwningToolbar.IsMenuAnimationActive = value;
				else
				{
					if (this.PopupTool.OwnerIsMenu)
						this.PopupTool.OwningMenu.IsSubMenuAnimationActive = value;
				}
			}
		}

		/// <summary>
		/// Unregisters first, then turns the tool's submenu animation back on before the base close
		/// handling runs.
		/// </summary>
		protected internal override void OnPopupClosed( object sender, EventArgs e )
		{
			this.ToolbarsManager.PopupManager.PopupClosed( this, this.PopupTool );

			// Restore back the submenu animation state
			//
			this.PopupTool.IsSubMenuAnimationActive = true;

			base.OnPopupClosed( sender, e );
		}

		protected internal override PopupToolBase PopupTool
		{
			get { return this.popupTool; }
		}

		protected internal override void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ToolbarsManager.ResolvePopupAppearance( this.PopupTool, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Extra shadows are shown only when the base allows them and the tool sits on a toolbar.
		/// </summary>
		protected override bool ShowSupplementalDropShadows
		{
			get
			{
				return base.ShowSupplementalDropShadows && this.PopupTool.OwnerIsToolbar;
			}
		}

		#region SourceControl

		/// <summary>
		/// Use this property to get a reference to the control that was responsible
		/// for displaying the popup. This will be null if the special "keyboard" popup
		/// was displayed (as opposed to the popup that an end-user triggers by clicking
		/// with the mouse.
		/// </summary>
		internal Control SourceControl
		{
			get
			{
				return this.sourceControl;
			}
		}

		/// <summary>
		/// Stores the value as given, including null, with no checks.
		/// </summary>
		internal void InternalSetSourceControl( Control sourceControl )
		{
			this.sourceControl = sourceControl;
		}

		#endregion // SourceControl
	} 
	#endregion // PopupToolAgentBase
}
