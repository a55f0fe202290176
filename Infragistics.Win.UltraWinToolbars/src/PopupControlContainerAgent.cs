/*
 * Drives the drop-down of a tool whose popup hosts a single control instead of menu items. The
 * agent binds the parent tool to its underlying container tool when it is built, again before each
 * drop-down, and whenever the tearaway tool is read. BeforeDropDown raises a cancellable event,
 * and GetPopupControl builds a popup menu around a dock area sized to fit the contained control.
 * On close or failed drop-down, the contained control is taken from the popup toolbar and handed
 * to the tearaway toolbar when one exists. Closing also raises AfterToolCloseup and can reset the
 * active tool.
 */
using System;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupControlContainerAgent

	internal class PopupControlContainerAgent : PopupToolAgentBase
	{
		private ToolBase parentTool = null;
		private PopupControlContainerToolBase popupControlTool = null;
		
		/// <summary>
		/// The base agent is built from tool.PopupTool. popupControlTool stays null when the
		/// underlying tool is not a PopupControlContainerToolBase, because of the as cast.
		/// </summary>
		public PopupControlContainerAgent( ToolBase tool )
			: base( tool.PopupTool )
		{
			this.parentTool = tool;
			this.popupControlTool = tool.UnderlyingTool as PopupControlContainerToolBase;

			tool.AttachToUnderlyingTool();
		}

		protected internal override void AfterDropDown()
		{
			ToolDropdownEventArgs args = new ToolDropdownEventArgs( this.PopupControlTool, this.SourceControl );
			this.ToolbarsManager.FireEvent( ToolbarEventIds.AfterToolDropdown, args );
			base.AfterDropDown();
		}

		protected internal override bool AllowTearaway
		{
			get { return this.PopupControlTool.AllowTearaway && this.TearawayTool != null; }
		}

		/// <summary>
		/// Re-attaching first means the event and the base see the current underlying tool. A
		/// handler setting Cancel is passed by ref to the base, which gets the final say.
		/// </summary>
		protected internal override void BeforeDropDown(ref bool cancel)
		{
			this.parentTool.AttachToUnderlyingTool();

			BeforeToolDropdownEventArgs args = new BeforeToolDropdownEventArgs( this.PopupControlTool, this.SourceControl );
			this.ToolbarsManager.FireEvent( ToolbarEventIds.BeforeToolDropdown, args );
			cancel = args.Cancel;

			base.BeforeDropDown(ref cancel);
		}

		protected internal override bool CanResize
		{
			get { return false; }
		}

		protected internal override System.Windows.Forms.Control ContainedControl
		{
			get { return this.PopupControlTool.Control; }
		}

		protected override void DropDownFailed()
		{
			base.DropDownFailed();
			this.ReleaseContainedControl();
		}

		/// <summary>
		/// Builds a fresh menu control and dock area on each call, so sizes follow the contained
		/// control's current bounds.
		/// </summary>
		protected internal override PopupControlBase GetPopupControl()
		{
			Control containedControl = this.PopupControlTool.Control;

			Size containedControlSize;
 
			if (containedControl != null)
			{
				if ( ! containedControl.IsDisposed && ! containedControl.Disposing && ! containedControl.IsHandleCreated )
				{
					// Accessing the Handle property will ensure that the HWND is initialized.
					// We don't want to do this if the control is disposed (the handle would get recreated).
					//
					IntPtr trickSystemIntoCreatingHandle = containedControl.Handle;
				}

				// The dock area size is the control's size plus CONTROL_CONTAINER_WIDTH_BUFFER on
				// each side: a 100x50 control gives (100+2b)x(50+2b). With no control, the size
				// falls back to 10x20.
				containedControlSize = containedControl.Bounds.Size;
				containedControlSize.Height += 2 * ControlContainerTool.CONTROL_CONTAINER_WIDTH_BUFFER;
				containedControlSize.Width += 2 * ControlContainerTool.CONTROL_CONTAINER_WIDTH_BUFFER;
			}
			else
				containedControlSize = new Size(10, 20);
			
			UltraToolbarsDockArea popupDockArea = new UltraToolbarsDockArea(DockStyle.None);
			popupDockArea.Size = containedControlSize;
			popupDockArea.ToolbarsManager = this.ToolbarsManager;
			popupDockArea.AddToolbar(this.PopupControlTool.PopupToolbar, 0, 0);

			// We need to set the floating size on the popup toolbar to
			// the same size as the dock area.
			this.PopupControlTool.PopupToolbar.InternalSetFloatingSize( containedControlSize );

			PopupMenuControl popupMenuControl = PopupMenuControl.Create(this, popupDockArea);

			// The menu's outer size adds MenuBorderThickness on each side of the dock area in both
			// directions.
			Size popupMenuSize = containedControlSize;
			popupMenuSize.Height += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;
			popupMenuSize.Width += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;

			if (this.AllowTearaway)
			{
				// The tearaway strip adds strip height plus padding to the height only. The dock
				// area then starts at a y of strip + padding + border, so it sits under the strip.
				popupMenuSize.Height += this.ToolbarsManager.Metrics.TearawayStripHeight + this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
				popupMenuControl.Size = popupMenuSize;

				// position the dockarea just below the tearaway bar
				popupDockArea.Location = new Point(this.ToolbarsManager.Metrics.MenuBorderThickness , 
					this.ToolbarsManager.Metrics.TearawayStripHeight + this.ToolbarsManager.Metrics.PaddingAroundMenuitem+
					this.ToolbarsManager.Metrics.MenuBorderThickness);
			}
			else
			{
				popupMenuControl.Size = popupMenuSize;

				// position the dockarea just inside the border
				popupDockArea.Location = new Point(this.ToolbarsManager.Metrics.MenuBorderThickness , 
					this.ToolbarsManager.Metrics.MenuBorderThickness);
			}

			popupMenuControl.Controls.Add(popupDockArea);

			// The contained control is moved into the dock area only when it is not shared. A
			// shared control is not reparented here.
			if (this.PopupTool.IsControlContainer)
			{
				if (!this.PopupTool.IsContainedControlShared)
					popupDockArea.Controls.Add(this.PopupTool.Control);
			}
    
			return popupMenuControl;
		}

		protected internal override bool IsControlContainer
		{
			get
			{
				return true;
			}
		}

		protected internal override bool IsMenuAnimationActive
		{
			get { return false; }
			set { }
		}

		protected internal override bool IsSideStripVisible
		{
			get { return false; }
		}

		/// <summary>
		/// Reading Control can create the control: in PopupColorPickerTool the CustomColorBox is
		/// built lazily once a ToolbarsManager exists, so this check may do that work.
		/// </summary>
		protected internal override bool OkToDropDown
		{
			get { return this.popupControlTool.EnabledResolved && this.popupControlTool.Control != null; }
		}

		/// <summary>
		/// The contained control is released before the closeup event fires, so handlers already
		/// see it moved to the tearaway toolbar if there is one.
		/// </summary>
		protected internal override void OnPopupClosed( object sender, EventArgs e )
		{
			this.ReleaseContainedControl();

			// Fire the AfterToolCloseup event
			//
			ToolDropdownEventArgs eCloseup = new ToolDropdownEventArgs( this.PopupControlTool, this.SourceControl );
			this.ToolbarsManager.FireEvent( ToolbarEventIds.AfterToolCloseup, eCloseup );

			// Reset the current tool if the control of this control container tool has
			// either the mouse over it or it has the focus.
			//
			// --------------------------------------------------------------------------
			if ( null != this.PopupTool )
			{
				// If the parent tool has no UI element, the active tool is always reset. If it has
				// one, the reset happens only when the tool is active and the mouse has left its
				// rectangle.
				if ( null == this.parentTool.UIElement )
				{
					this.parentTool.ToolbarsManager.InternalSetActiveTool( this.parentTool, false, true );
				}
				else if ( this.parentTool.ToolbarsManager.ActiveTool == this.parentTool )
				{
					Control toolbarsManagerControl = this.parentTool.UIElement.Control;
					if ( null != toolbarsManagerControl
						&& ! toolbarsManagerControl.IsDisposed && ! toolbarsManagerControl.Disposing )
					{
						// MousePosition is in screen coordinates. It is converted to the toolbar
						// control's client coordinates so it can be compared with UIElement.Rect.
						Point pt = toolbarsManagerControl.PointToClient( Control.MousePosition );

						if ( ! this.parentTool.UIElement.Rect.Contains( pt ) )
							this.parentTool.ToolbarsManager.InternalSetActiveTool( this.parentTool, false, true );
					}
				}
			}
			// --------------------------------------------------------------------------


			base.OnPopupClosed(sender, e);
		}

		protected internal override PopupStyle PopupStyle
		{
			get { return PopupStyle.Toolbar; }
		}

		protected internal override int SideStripWidth
		{
			get { return 0; }
		}

		protected internal override string SideStripText
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// AllowTearaway reads this getter, so checking AllowTearaway also re-attaches the parent
		/// tool.
		/// </summary>
		protected internal override TearawayToolBase TearawayTool
		{
			get 
			{
				this.parentTool.AttachToUnderlyingTool();

				return this.popupControlTool; 
			}
		}

		internal PopupControlContainerToolBase PopupControlTool
		{
			get { return this.popupControlTool; }
		}

		/// <summary>
		/// The popup toolbar's first tool gives up the control only if it currently holds it. The
		/// tearaway toolbar's first tool then takes it along with the tearaway's dock area, so the
		/// control moves rather than being dropped.
		/// </summary>
		private void ReleaseContainedControl()
		{
			PopupControlContainerToolBase containerTool = this.PopupControlTool;

			// Release the contained control when the popup is closed.
			//
			if ( null != containerTool
				&& containerTool.PopupToolbar.Tools.Count > 0 && containerTool.ToolWithContainedControl == containerTool.PopupToolbar.Tools[0] )
				containerTool.PopupToolbar.Tools[0].SetToolWithContainedControl( false, null );

			if ( null != containerTool && containerTool.IsTearawayToolbarCreated 
				&& containerTool.TearawayToolbar.Tools.Count > 0 )
				containerTool.TearawayToolbar.Tools[0].SetToolWithContainedControl( true, 
					ToolbarsManager.GetToolbarDockArea( containerTool.TearawayToolbar ) );
		}
	} 
	#endregion // PopupControlContainerAgent
}
