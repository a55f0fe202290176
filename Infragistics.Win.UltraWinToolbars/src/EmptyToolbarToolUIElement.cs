using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for EmptyToolbarTool.
	/// </summary>
	public class EmptyToolbarToolUIElement : UIElement, IProvideToolCustomizeInfo
	{
		// ------------------------------------------------------------------------------
		#region Toolbar

		private UltraToolbar owningToolbar = null;

		#endregion // Toolbar
		// ------------------------------------------------------------------------------

		#region ToolbarsManager

		/// <summary>
		/// Returns the Ultra toolbars manager instance.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
                UltraToolbarsManager toolbarsManager = null;

				// The manager and the toolbar are found by walking up to the nearest
				// ToolbarUIElement, not from the stored owningToolbar. Both return null when the
				// element is not under a toolbar.
				ToolbarUIElement toolbarUIElement = this.GetAncestor( typeof( ToolbarUIElement ) ) as ToolbarUIElement;
				if ( null != toolbarUIElement )
					toolbarsManager = toolbarUIElement.ToolbarsManager;
				// This is a public method. Handle the case when there is no toolbar element.
				// 
				else 
                    toolbarsManager = null;

                return toolbarsManager;
			}
		}

		#endregion // ToolbarsManager
		// ------------------------------------------------------------------------------

		internal EmptyToolbarToolUIElement( UIElement parent, UltraToolbar owningToolbar ) : base( parent )
		{
			this.owningToolbar = owningToolbar;
		}

		#region Toolbar
		
		internal UltraToolbar Toolbar
		{
            get
            {
                UltraToolbar toolbar = null;

                ToolbarUIElement toolbarUIElement = this.GetAncestor(typeof(ToolbarUIElement)) as ToolbarUIElement;
                if (null != toolbarUIElement)
                    toolbar = toolbarUIElement.Toolbar;
                // Handle the case when there is no toolbar element.
                // 
                else
                    toolbar = null;

                return toolbar;
            }
		}

		#endregion Toolbar
	
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			base.DrawForeground( ref drawParams );

			// ToolbarsManager can be null when there is no ToolbarUIElement ancestor, and this
			// condition would then throw.
			if ( this.ToolbarsManager.IsToolBeingDragged() &&
				! this.ToolbarsManager.ToolDragPointInfo.IsOverNoDropZone &&
				null != this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint &&
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this )
			{
				// The orientation comes from the stored owningToolbar, which can differ from the
				// ancestor-based Toolbar property. InitializeElement must be called when the
				// element is reused, so that this field stays current.
				UltraToolbarsManager.DrawToolDragInsertionPoint( 
					!this.owningToolbar.IsVertical,
					this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd, this, ref drawParams );
			}
		}

		/// <summary>
		/// called to set up the appearance info for the element -- use the GetAppearanceData
		/// method to get appearance info for this accessory in new implementation of this object.
		/// This is called from InitAppearance and should set appropriate properties into
		/// the passed in AppearanceData structure. Note that the iter/reqProps parameter 
		/// is passed by ref and should be changed to indicate which properties were
		/// successfully resolved. Any flags that were not 'turned off' will remain in place
		/// and will signal the resolving procedure to continue on to the next objcet in the 
		/// chain. Any unresolved properties will initially be set to their default values.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The back color is made transparent and its flag is cleared before the base call, so
			// that the base resolution leaves the transparency in place and the toolbar background
			// shows through.
			appearance.BackColor = Color.Transparent;
			requestedProps &= ~AppearancePropFlags.BackColor;

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#region IProvideToolCustomizeInfo

		bool IProvideToolCustomizeInfo.OwnerIsMenu
		{
			get{ return false; }
		}

		bool IProvideToolCustomizeInfo.OwnerIsToolbar
		{
			get{ return true; }
		}

		PopupMenuTool IProvideToolCustomizeInfo.OwningMenu
		{
			get{ return null; }
		}

		UltraToolbar IProvideToolCustomizeInfo.OwningToolbar
		{
            get
            {
                // This reports the ancestor toolbar, not the stored owningToolbar field.
                return this.Toolbar;
            }
		}

        internal void InitializeElement(UltraToolbar owningToolbar)
        {
            this.owningToolbar = owningToolbar;
        }

		UIElement IProvideToolCustomizeInfo.UIElement
		{
			get{ return this; }
		}

		#endregion // IProvideToolCustomizeInfo
	}
}
