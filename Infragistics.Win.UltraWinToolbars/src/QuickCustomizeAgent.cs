using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Agent for the quick customize popup
	/// </summary>
	internal class QuickCustomizeAgent : PopupToolAgentBase
	{
		// Keep a ref to the QuickCustomizeTool that initialized us
		private QuickCustomizeTool quickCustomizeTool = null;

		private UltraToolbar bumpedToolsToolbar = null;
		
		// Office 2003 Quick Customize
		// 
		private UltraToolbarsDockArea bumpedToolsDockArea = null;

        /// <summary>
        /// Initializes a new 'QuickCustomizeAgent'
        /// </summary>
        /// <param name="quickCustomizeTool"></param>
		public QuickCustomizeAgent( QuickCustomizeTool quickCustomizeTool ) : base( quickCustomizeTool )
		{
			this.quickCustomizeTool = quickCustomizeTool; 
		}

		#region IPopupAgent Implementation

		#region BeforeDropDown

		/// <summary>
		/// Overridden. 
		/// </summary>
		protected internal override void BeforeDropDown( ref bool cancel )
		{
			// Hide the tooltip
			//
			this.quickCustomizeTool.HideToolTip();

			this.ToolbarsManager.ToolbarWithCapture = Toolbar;
			this.ToolbarsManager.InternalSetActiveTool( null, false, true );

			// Call the base class
			//
			base.BeforeDropDown(ref cancel);
		}
		#endregion BeforeDropDown

		#region BumpedToolsToolbar
		
		/// <summary>
		/// Overridden
		/// </summary>
		protected internal override UltraToolbar BumpedToolsToolbar
		{
			get { return this.bumpedToolsToolbar; }
		}
		#endregion BumpedToolsToolbar

		#region CalculateRequiredDropDownSize

		/// <summary>
		/// Caculates the required size of the popup window.
		/// </summary>
		/// <returns>A <see cref="Size"/> with the calculated size.</returns>
		internal override Size CalculateRequiredDropDownSize()
		{						
			Size sz = base.CalculateRequiredDropDownSize();

			if ( null != this.bumpedToolsToolbar )
			{
				Size bumpedToolsDockAreaSize = this.CalculateDockAreaSizeHelper( sz );

				// With toolbars to list, the height adds the menu's own height plus a separator
				// below the overflow tools. Otherwise only the top and bottom borders are added.
				if ( this.QuickCustomizeTool.AreAnyToolbarsCustomizable )
					bumpedToolsDockAreaSize.Height += sz.Height + this.ToolbarsManager.Metrics.MenuitemSeparatorHeight;
				else
					bumpedToolsDockAreaSize.Height += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;
				
				// Adds the left and right border so the dock area, placed at one border thickness
				// from the edge, fits inside.
				bumpedToolsDockAreaSize.Width += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;

				sz = bumpedToolsDockAreaSize;
			}
			
			return sz;
		}

		#endregion CalculateRequiredDropDownSize

		#region GetPopupControl

		/// <summary>
		/// Returns an instance of <see cref="QuickCustomizePopupControl"/>.
		/// </summary>
		/// <returns>Returns an instance of <see cref="QuickCustomizePopupControl"/>.</returns>
		protected internal override PopupControlBase GetPopupControl()
		{
			QuickCustomizePopupControl mc = new QuickCustomizePopupControl( this );

			// Dispose bumped tools toolbar and bumped tools dock area.
			//
			this.DisposeBumpedToolbar( );
			
			// A null result means no tools overflowed. The popup then shows only the toolbar list
			// and hosts no dock area.
			this.bumpedToolsToolbar = this.quickCustomizeTool.Toolbar.GetBumpedToolsToolbar( ); 

			mc.Size = this.CalculateRequiredDropDownSize();

			if ( null != this.bumpedToolsToolbar )
			{
				// The dock area is sized from the base menu size, not from the combined size set
				// on the popup.
				Size dockAreaSize = this.CalculateDockAreaSizeHelper( base.CalculateRequiredDropDownSize() );

				this.bumpedToolsDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea( DockStyle.None );
				this.bumpedToolsDockArea.Size = dockAreaSize;
				this.bumpedToolsDockArea.ToolbarsManager = this.ToolbarsManager;
				this.bumpedToolsDockArea.AddToolbar( this.bumpedToolsToolbar, 0, 0 );

				// Set floating size to the dock area size so we don't have to call autosize.
				this.bumpedToolsToolbar.InternalSetFloatingSize( dockAreaSize );

				// Position the dock area towards top left.
				//
				this.bumpedToolsDockArea.Location = new Point( this.ToolbarsManager.Metrics.MenuBorderThickness,
					this.ToolbarsManager.Metrics.MenuBorderThickness );

				mc.Controls.Add( this.bumpedToolsDockArea );
			}
			
			return mc;
		}

		/// <summary>
		/// Overridden
		/// </summary>
		protected internal override bool OkToDropDown
		{
			get { return true; }
		}
		
		#endregion GetPopupControl
		
		#region OnPopupClosed

		/// <summary>
		/// Overridden. Called when a pending drop down is cancelled.
		/// </summary>
		protected internal override void OnPendingDropDownCancelled()
		{
			// Call the base class
			//
			base.OnPendingDropDownCancelled();

			// A cancelled pending drop-down still builds nothing further. Cleanup releases any
			// overflow toolbar already created.
			this.PerformCleanup();
		}
		
		/// <summary>
		/// Overridden. Called when the popup is closed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>		
		protected internal override void OnPopupClosed(object sender, EventArgs e)
		{
			// Dispose the popup window's contents
			//
			this.PerformCleanup();

			// Call the base class implementation
			//
			base.OnPopupClosed(sender, e);
		}

		#endregion OnPopupClosed

		#region ShowImages

		/// <summary>
		/// Returns true if we should leave space to render the bitmap
		/// </summary>
		protected internal override bool ShowImages
		{
			get
			{
				return false;
			}
		}
		
		#endregion ShowImages
		
		#endregion IPopupAgent Implementation

		#region BumpedToolsDockArea
		
		/// <summary>
		/// Returns the dock area that hosts the bumped tools toolbar.
		/// </summary>
		internal UltraToolbarsDockArea BumpedToolsDockArea
		{
			get { return this.bumpedToolsDockArea; }
		}
		#endregion BumpedToolsDockArea

		#region QuickCustomizeTool

		/// <summary>
		/// Returns the 'QuickCustomizeTool' that caused this agent to be allocated.
		/// </summary>
		internal QuickCustomizeTool QuickCustomizeTool
		{
			get
			{
				return this.quickCustomizeTool;
			}
		}

		#endregion QuickCustomizeTool

		#region Toolbar

		/// <summary>
		/// Returns the toolbar that the contextual menu was allocated for.
		/// </summary>
		internal UltraToolbar Toolbar
		{
			get
			{
				return this.quickCustomizeTool.Toolbar;
			}
		}

		#endregion Toolbar

		#region RootToolbars

		/// <summary>
		/// Returns the toolbar(s) that the context menu will display.  This will consist of the tools of the
		/// root toolbar visible on the toolbars manager and its children.
		/// </summary>
		internal UltraToolbar[] RootToolbars
		{
			get
			{
				// If we have a "bumped tool toolbar", then return that toolbar.
				//
				if ( null != this.bumpedToolsToolbar )
					return this.bumpedToolsToolbar.RootToolbars;

				// Get our owner toolbar's "toolbar picker" root toolbars.
				//
				UltraToolbar[] rootToolbars = this.Toolbar.GetToolbarPickerRootToolbars( );
				
				// If the owner toolbar demands it, then return.
				//
				if ( null != rootToolbars && 0 < rootToolbars.Length)
					return rootToolbars;
				
				// Otherwise, default to our parent toolbar.
				//
				return new UltraToolbar[] { this.Toolbar };
			}
		}
		
		#endregion RootToolbar
		 
		#region CalculateDockAreaSizeHelper

		/// <summary>
		/// Helper routine to calculate the dock area size
		/// </summary>
		/// <param name="baseSize"></param>
		/// <returns></returns>
		private Size CalculateDockAreaSizeHelper( Size baseSize )
		{
			if ( null == this.bumpedToolsToolbar )
				return Size.Empty;

			// Calculate the required size 
			//
			Size sz = this.bumpedToolsToolbar.GetMetrics( baseSize, Size.Empty ).Size;
			
			// Two extra pixels of height are added on top of the toolbar's own metrics.
			sz.Height += 2;
			// The width is at least the menu's inner width, so the dock area never ends up
			// narrower than the item area below it.
			sz.Width = Math.Max( baseSize.Width - 2 * this.ToolbarsManager.Metrics.MenuBorderThickness, sz.Width );

			return sz;
		}

		#endregion CalculateDockAreaSizeHelper

		#region DisposeBumpedToolbar

		private void DisposeBumpedToolbar( )
		{
			if ( null != this.bumpedToolsDockArea )
			{
				// Hosted controls are reparented before the dock area is disposed, so disposing it
				// does not dispose them too.
				this.bumpedToolsDockArea.ReparentContainedControls( false );

				this.bumpedToolsDockArea.Hide( );
				this.bumpedToolsDockArea.Dispose( );

				this.bumpedToolsDockArea = null;
			}
			
			if ( null != this.bumpedToolsToolbar )
			{
				this.bumpedToolsToolbar.Dispose( );

				this.bumpedToolsToolbar = null;
			}
		}

		#endregion DisposeBumpedToolbar

		#region PerformCleanup

		// Clears the active tool if it is on the bumped tools toolbar and disposes
		// the bumped tools toolbar.
		// 
		private void PerformCleanup( )
		{
			// If the active tool lives on the overflow toolbar, it is cleared first, so the
			// manager never holds a tool from a disposed toolbar.
			if ( null != this.bumpedToolsToolbar &&
				null != this.ToolbarsManager.ActiveTool && this.ToolbarsManager.ActiveTool.UltimateOwner == this.bumpedToolsToolbar )
			{
				this.ToolbarsManager.InternalSetActiveTool( null, false, false );
			}

			this.DisposeBumpedToolbar( );
		}
		#endregion // PerformCleanup
	}
}
