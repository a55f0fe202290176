using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// UI element that provides expand/collapse indicator functionality
	/// within a node. Also supports an image.
	/// </summary>
	public class ExpansionIndicatorUIElement : Infragistics.Win.ExpansionIndicatorUIElement
	{
		/// <summary>
		/// Initializes a new ExpansionIndicatorUIElement.
		/// </summary>
		/// <param name="parent"></param>
		public ExpansionIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}

		// The ExpansionIndicatorColor is checked and if it's not empty then
		// it is used as the forecolor.
		//
		/// <summary>
		/// Returns color indicating back color and border color.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			// Elements not hosted in an UltraTree are left with their appearance unchanged.
			UltraTree tree = this.Control as UltraTree;
			if ( null == tree )
			{
				return;
			}

			appearance.BackColor = Color.Transparent;

			// An explicit indicator color wins over every node and tree appearance setting.
			if ( ! tree.ExpansionIndicatorColor.IsEmpty )
				appearance.ForeColor = tree.ExpansionIndicatorColor;
			else
			{
				// If the forecolor is not set resolve using the UltraTreeNode's
				// resolve appearance function. That knows about the precedence order
				// of resolving a node's appearance.
				AppearancePropFlags flags = AppearancePropFlags.ForeColor | AppearancePropFlags.ForeColorDisabled;
				this.Node.ResolveNodeAppearance( ref appearance, ref flags );

				if ( tree.HasAppearance )
					tree.Appearance.MergeData( ref appearance, ref flags );

				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					// Use HighlightText color if the node is in full row select mode and selected.
					// 
					if ( tree.IsInFullRowSelectMode && this.Node.Selected && ( tree.Focused || !tree.HideSelection ) )
						appearance.ForeColor = SystemColors.HighlightText;
					else
						appearance.ForeColor = SystemColors.ControlText;
				}
			
				if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
				{
					appearance.ForeColorDisabled = SystemColors.ControlDark;
				}
			}

			// Inset and Raised connector styles always draw the indicator border in ControlDark
			// and ignore NodeConnectorColor.
			switch ( tree.NodeConnectorStyle )
			{
				case NodeConnectorStyle.Inset:
				case NodeConnectorStyle.Raised:
					appearance.BorderColor = SystemColors.ControlDark;
					break;
				default:
					appearance.BorderColor	   = tree.NodeConnectorColor;
					break;
			}
		}

		/// <summary>
		/// The node to which THIS element belongs.
		/// </summary>
		public UltraTreeNode Node
		{
			get
			{
				return (UltraTreeNode)this.GetContext( typeof ( Infragistics.Win.UltraWinTree.UltraTreeNode ) );
			}
		}

		/// <summary>
		/// Toggles the expansion state of the node.
		/// </summary>
		protected override void Toggle()
		{
			// Disabled nodes ignore clicks on the indicator.
			if ( this.Node.EnabledResolved )
				this.Node.Toggle();
		}

		/// <summary>
		/// returns true if the node is currently expanded
		/// </summary>
		public override bool IsOpen
		{
			get
			{
				return this.Node.Expanded;
			}
		}
	}
}
