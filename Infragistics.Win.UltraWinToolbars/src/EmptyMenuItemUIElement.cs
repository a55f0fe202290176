namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for EmptyMenuItem.
	/// </summary>
	public class EmptyMenuItemUIElement : UIElement, IProvideToolCustomizeInfo
	{
		// ------------------------------------------------------------------------------
		#region ToolbarsManager

		private UltraToolbarsManager toolbarsManager = null;

		/// <summary>
		/// Returns the Ultra toolbars manager instance.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get{ return this.toolbarsManager; }
		}

		#endregion // ToolbarsManager
		// ------------------------------------------------------------------------------

		internal EmptyMenuItemUIElement( UIElement parent, UltraToolbarsManager toolbarsManager, 
			EmptyMenuItem emptyMenuItem ) : base( parent )
		{
			this.toolbarsManager = toolbarsManager;
			// The menu item is stored as the PrimaryContext, and MenuItem reads it back from
			// there. InitializeElement replaces it when the element is reused.
			this.PrimaryContext = emptyMenuItem;
		}

		#region MenuItem

		internal EmptyMenuItem MenuItem
		{
			get{ return this.PrimaryContext as EmptyMenuItem; }
		}

		#endregion // MenuItem

		#region InitializeElement

		internal void InitializeElement( EmptyMenuItem emptyMenuItem )
		{
			this.PrimaryContext = emptyMenuItem;
		}

		#endregion // InitializeElement

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			base.DrawForeground( ref drawParams );

			// The insertion mark is drawn only while a tool is being dragged, the pointer is not
			// over a no-drop zone, and the insertion point belongs to this element.
			if ( this.ToolbarsManager.IsToolBeingDragged() &&
				! this.ToolbarsManager.ToolDragPointInfo.IsOverNoDropZone &&
				null != this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint &&
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this )
			{
				// The first argument is always true for a menu, whereas the toolbar version passes
				// !IsVertical. The mark's orientation therefore never depends on a toolbar here.
				UltraToolbarsManager.DrawToolDragInsertionPoint( 
					true,
					this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd, this, ref drawParams );
			}
		}

		/// <summary>
		/// called to set up the appearance info for the element -- do not call directly.
		/// This is called from InitAppearance and should set appropriate properties into
		/// the passed in AppearanceData structure. Note that the requestedProps parameter 
		/// is passed by ref and should be changed to indicate which properties were
		/// successfully resolved. Any flags that were not 'turned off' will remain in place
		/// and will signal the resolving procedure to continue on to the next objcet in the 
		/// chain. Any unresolved properties will initially be set to their default values.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps ) 
		{
			// The appearance resolution is delegated to the item, which resolves it from the popup
			// appearance.
			this.MenuItem.ResolveAppearance( ref appearance, ref requestedProps, this.MenuItem.DrawAsActive );
		}

		#region IProvideToolCustomizeInfo

		bool IProvideToolCustomizeInfo.OwnerIsMenu
		{
			get{ return true; }
		}

		bool IProvideToolCustomizeInfo.OwnerIsToolbar
		{
			get{ return false; }
		}

		PopupMenuTool IProvideToolCustomizeInfo.OwningMenu
		{
			get{ return this.MenuItem.PopupMenuTool; }
		}

		UltraToolbar IProvideToolCustomizeInfo.OwningToolbar
		{
			get{ return null; }
		}

		UIElement IProvideToolCustomizeInfo.UIElement
		{
			get{ return this; }
		}

		#endregion // IProvideToolCustomizeInfo
	}
}
