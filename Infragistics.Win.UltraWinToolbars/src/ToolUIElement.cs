using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolUIElement

	/// <summary>
	/// A tool ui element
	/// </summary>
	public class ToolUIElement : UIElement
	{
		#region Constructor
		
		/// <summary>
		/// The tool is kept as the primary context; Tool and ToolbarsManager read it back, so every
		/// other member assumes a non-null ToolBase here.
		/// </summary>
		internal ToolUIElement( UIElement parent, ToolBase tool) : base( parent )
		{
			this.PrimaryContext = tool;
		}

		#endregion Constructor

		#region BorderStyle

		/// <summary>
		/// The border style of this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get
			{
				// Border is drawn only while the tool is active and ActiveBorders agrees, so a
				// hovered tool on a non-captured toolbar stays flat.
				if ( this.Tool.DrawAsActive && this.ActiveBorders )
				{
					if ( this.Tool.ToolbarsManager.Style == ToolbarStyle.Office2000 )
						return UIElementBorderStyle.RaisedSoft;
					else
						return UIElementBorderStyle.Solid;
				}
				else
					return UIElementBorderStyle.None;
			}
		}

		#endregion BorderStyle

		#region InitAppearance

		/// <summary>
		/// Used by elements to initialize the appearance with its default values.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize.</param>
		/// <param name="requestedProps">Appearance properties to include when resolving the AppearanceData.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Active and pressed state are passed in so the tool resolves the hot or pressed
			// appearance itself.
			this.Tool.ResolveAppearance(
							ref appearance,
							ref requestedProps,
							this.Tool.DrawAsActive,
							this.Tool.IsPressed );
		}

		#endregion InitAppearance

		#region InitializeElement

		internal void InitializeElement( ToolBase tool )
		{
			this.PrimaryContext = tool;
		}

		#endregion InitializeElement

		#region OnClick
		
		/// <summary>
		/// Called when element recieves a click
		/// </summary>
		protected override void OnClick()
		{
			base.OnClick();

			// While customizing, a click selects the tool for editing and must not fire the tool's
			// click or change the click count.
			if ( !this.ToolbarsManager.Customizing )
			{
				// Increment the click counter for changing the menu personalization settings.
				//
				this.Tool.IncrementClickCount();

				// Setting the active tool can be refused, so the second check decides whether the
				// click is raised at all.
				if ( this.ToolbarsManager.ActiveTool != this.Tool )
					this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, true, true );

				if ( this.ToolbarsManager.ActiveTool == this.Tool )
					this.Tool.OnToolClick();
			}
		}
		#endregion OnClick

		#region OnDoubleClick

		/// <summary>
		/// Called when double clicked
		/// </summary>
		/// <param name="adjustableArea">Specifies whether the double click occurred over adjustable area of the element</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// A double click is treated as one more click, so a fast second click is not lost.
			OnClick( );
		}

		#endregion OnDoubleClick

		#region OnMouseEnter
		/// <summary>
		/// Called when MouseEnters the element
		/// </summary>
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();
			// Hover activation is suppressed while a tool is being edited so the edited tool keeps
			// focus.
			if ( !this.ToolbarsManager.Customizing
				// Set the active tool only if there isn't any tool beind edited.
				// 
				&& null == this.ToolbarsManager.ToolBeingEdited )
				this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, false );
		}

		#endregion OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Called when MouseLeaves the element
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();
			// The toolbars manager can be null when the owning form has been closed
			// while the mouse was over the tool.
			// 
			if ( null == this.ToolbarsManager )
				return;

			if ( !this.ToolbarsManager.Customizing
				// Set the active tool only if there isn't any tool beind edited.
				// 
				&& null == this.ToolbarsManager.ToolBeingEdited )
			{
				// Matching the underlying tool as well covers instances that stand in for another
				// tool, such as list items.
				if ( this.ToolbarsManager.ActiveTool == this.Tool || this.ToolbarsManager.ActiveTool == this.Tool.UnderlyingTool )
				{
					// A tool on the toolbar holding capture stays active after the mouse leaves,
					// so keyboard or menu navigation is not broken.
					if ( !this.Tool.OwnerIsToolbar || this.Tool.OwningToolbar != this.ToolbarsManager.ToolbarWithCapture )
					{
						this.ToolbarsManager.InternalSetActiveTool( this.Tool, false, false );
					}
				}
			}
		}

		#endregion OnMouseLeave

		/// <summary>
		/// The tool instance
		/// </summary>
		public ToolBase Tool
		{
			get 
			{ 
				return this.PrimaryContext as ToolBase; 
			}
		}

		/// <summary>
		/// The toolbar manager
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.Tool.ToolbarsManager;
			}
		}

		/// <summary>
		/// Returns true if the element should be drawn with active borders.
		/// </summary>
		protected internal virtual bool ActiveBorders
		{
			get
			{
				// No active borders are drawn while any tool is being edited.
				if ( null != this.ToolbarsManager.ToolBeingEdited )
					return false;

				// If this tool is not the active tool, then it doesn't use active borders.
				// 
				if ( this.ToolbarsManager.ActiveTool != this.Tool )
					return false;

				// With capture, only tools on the capturing toolbar or on a popup toolbar get
				// borders; tools on other toolbars do not.
				if ( null != this.ToolbarsManager.ToolbarWithCapture )
				{
					if ( this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar == this.ToolbarsManager.ToolbarWithCapture )
						return true;
					else if ( this.Tool.OwnerIsToolbar && ToolbarType.Popup == this.Tool.OwningToolbar.ToolbarType )
						return true;
					else
						return false;
				}
				else
				{
					// Always true here, since this branch is only reached when no toolbar has
					// capture.
					return null == this.ToolbarsManager.ToolbarWithCapture;
				}
			}
		}
	}
		#endregion ToolUIElement
}
