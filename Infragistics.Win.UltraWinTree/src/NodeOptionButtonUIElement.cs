using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The element that represents the option button within the tree node.
	/// </summary>
	public class NodeOptionButtonUIElement : OptionButtonUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public NodeOptionButtonUIElement( UIElement parent ) : base( parent ) 
		{
			this.CheckAlign = ContentAlignment.MiddleCenter;
		}

		/// <summary>
		/// Called when the element has been clicked.
		/// </summary>
		protected override void OnClick()
		{
			// Clicking an already checked option button does nothing, so no BeforeCheck or
			// AfterCheck events fire for it.
			if ( this.Node.OptionButtonCheckState == CheckState.Checked )
				return;

			BeforeCheckEventArgs e = new BeforeCheckEventArgs( this.Node );
			e.NewValue = CheckState.Checked;

			// The element may be hosted outside an UltraTree, in which case no events are fired.
			UltraTree as_control = this.Control as UltraTree;

			if ( as_control != null )
				as_control.FireEvent( TreeEventIds.BeforeCheck, e );

			if ( e.Cancel )
				return;

			// A BeforeCheck listener may change NewValue; the node is only checked if it is still
			// Checked, though AfterCheck still fires either way.
			if ( e.NewValue == CheckState.Checked )
			{
				// The base click runs before the sibling index is updated, so the collection
				// records this node only after the element's own state changed.
				base.OnClick();
				this.OnCheckStateChanged();
			}

			if ( as_control != null )
			{
				NodeEventArgs nea = new NodeEventArgs( this.Node );
				as_control.FireEvent( TreeEventIds.AfterCheck, nea );
			}
		}

		/// <summary>
		/// Overridden. Removes the focus rect from being drawn.
		/// </summary>
		/// <param name="drawParames">Parameters sent to the drawing method</param>
		protected override void DrawFocus(ref UIElementDrawParams drawParames)
		{
		}

		/// <summary>
		/// Called when the radio button's check state has changed.
		/// </summary>
		private void OnCheckStateChanged()
		{
			// Recording this node's index on the parent collection makes it the single checked
			// option among its siblings.
			this.Node.ParentNodesCollection.CheckedOptionButtonIndex = this.Node.Index;

			this.Node.NotifyPropChange( PropertyIds.CheckedState, null );
		}

		/// <summary>
		/// Returns the associated option button tree node 
		/// </summary>
		public UltraTreeNode Node
		{
			get
			{
				return ((UltraTreeNode)(this.GetContext( typeof( UltraTreeNode ) )));
			}
		}

		/// <summary>
		/// Overridden. Removes the back drawing.
		/// </summary>
		/// <param name="drawParams">Parameters sent to the drawing method</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Overridden.  Removes the image element back drawing.
		/// </summary>
		/// <param name="drawParams">Parameters sent to the drawing method</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
	}
}
