using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Cutting, copying, pasting and deleting the selected nodes, the node that becomes active
	/// after a deletion, and the keyboard search for a node by the start of its text.
	/// </summary>
	public partial class UltraTree
	{
		private UltraTreeNode[] nodesMarkedForDeletion = null;

		#region Cut / Copy / Paste

		/// <summary>
		/// Copies the selected nodes to the clipboard when every one of them allows it (or the
		/// check is ignored), raising BeforeCopy (which may cancel) and AfterCopy when asked.
		/// </summary>
		internal bool CopySelectedNodesHelper( bool ignoreAllowCopy, bool fireEvents )
		{
			if ( null == this.selectedNodes || this.selectedNodes.Count == 0 )
				return false;

			if ( !ignoreAllowCopy )
			{
				foreach ( UltraTreeNode node in this.selectedNodes )
				{
					if ( !node.AllowCopyResolved )
						return false;
				}
			}

			if ( fireEvents )
			{
				BeforeCopyEventArgs e = new BeforeCopyEventArgs( this.selectedNodes );
				this.FireEvent( TreeEventIds.BeforeCopy, e );
				if ( e.Cancel )
					return false;
			}

			if ( !this.selectedNodes.CopyToClipboard() )
				return false;

			if ( fireEvents )
				this.FireEvent( TreeEventIds.AfterCopy, new AfterCopyEventArgs( this.selectedNodes ) );

			return true;
		}

		/// <summary>
		/// Moves the selected nodes to the clipboard when every one of them allows it (or the check
		/// is ignored), raising BeforeCut (which may cancel) and AfterCut when asked.
		/// </summary>
		internal bool CutSelectedNodesHelper( bool ignoreAllowCut, bool fireEvents )
		{
			if ( null == this.selectedNodes || this.selectedNodes.Count == 0 )
				return false;

			if ( !ignoreAllowCut )
			{
				foreach ( UltraTreeNode node in this.selectedNodes )
				{
					if ( !node.AllowCutResolved )
						return false;
				}
			}

			SelectedNodesCollection cutNodes = (SelectedNodesCollection)this.selectedNodes.Clone();

			if ( fireEvents )
			{
				BeforeCutEventArgs e = new BeforeCutEventArgs( cutNodes );
				this.FireEvent( TreeEventIds.BeforeCut, e );
				if ( e.Cancel )
					return false;
			}

			if ( !this.selectedNodes.CutToClipboard() )
				return false;

			if ( fireEvents )
				this.FireEvent( TreeEventIds.AfterCut, new AfterCutEventArgs( cutNodes ) );

			return true;
		}

		/// <summary>
		/// Pastes the nodes on the clipboard as the last children of the active node (of the root
		/// when there is none), when that node allows pasting. BeforePaste may cancel; a failure
		/// raises PasteError.
		/// </summary>
		internal bool PasteNodes()
		{
			IDataObject data = Clipboard.GetDataObject();
			TreeNodesCollection clipboardNodes = null != data ? data.GetData( typeof( TreeNodesCollection ) ) as TreeNodesCollection : null;

			if ( null == clipboardNodes || clipboardNodes.Count == 0 )
				return false;

			UltraTreeNode parentNode = this.ActiveNode;
			if ( null != parentNode ? !parentNode.AllowPasteResolved : !this.AllowPasteResolved )
				return false;

			TreeNodesCollection target = null != parentNode ? parentNode.Nodes : this.Nodes;

			object[] nodes = new object[ clipboardNodes.Count ];
			for ( int i = 0; i < nodes.Length; i++ )
				nodes[i] = clipboardNodes[i].Clone();

			SelectedNodesCollection pasted = new SelectedNodesCollection();
			pasted.InternalAddRange( nodes );

			BeforePasteEventArgs before = new BeforePasteEventArgs( pasted, parentNode, target.Count );
			this.FireEvent( TreeEventIds.BeforePaste, before );
			if ( before.Cancel )
				return false;

			try
			{
				target.PasteNodes( target.Count, nodes );
			}
			catch ( Exception ex )
			{
				this.FireEvent( TreeEventIds.PasteError, new PasteErrorEventArgs( pasted, ex ) );
				return false;
			}

			if ( null != parentNode && !parentNode.Expanded )
				parentNode.Expanded = true;

			this.FireEvent( TreeEventIds.AfterPaste, new AfterPasteEventArgs( pasted ) );
			return true;
		}

		#endregion Cut / Copy / Paste

		#region Delete

		/// <summary>
		/// Deletes the nodes when every one of them allows it. BeforeNodesDeleted may cancel, or
		/// turn off the prompt that otherwise asks the user first. The active node moves to the
		/// nearest node that stays.
		/// </summary>
		internal bool InternalDeleteNodesHelper( SelectedNodesCollection nodes )
		{
			if ( null == nodes || nodes.Count == 0 )
				return false;

			UltraTreeNode[] toDelete = new UltraTreeNode[ nodes.Count ];
			for ( int i = 0; i < toDelete.Length; i++ )
			{
				toDelete[i] = nodes[i];
				if ( !toDelete[i].AllowDeleteResolved )
					return false;
			}

			BeforeNodesDeletedEventArgs e = new BeforeNodesDeletedEventArgs( toDelete, true );
			this.FireEvent( TreeEventIds.BeforeNodesDeleted, e );
			if ( e.Cancel )
				return false;

			if ( e.DisplayPromptMsg &&
				MessageBox.Show( this, "Delete the selected node(s)?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) != DialogResult.Yes )
				return false;

			this.nodesMarkedForDeletion = toDelete;
			try
			{
				UltraTreeNode active = this.ActiveNode;
				if ( null != active && this.IsMarkedForDeletion( active ) )
					this.ActiveNode = this.GetNewActiveNodeAfterDeletion( active );

				foreach ( UltraTreeNode node in toDelete )
				{
					TreeNodesCollection parentCollection = node.ParentNodesCollection;
					this.SelectedNodes.Remove( node );
					if ( null != parentCollection )
						parentCollection.Remove( node );
				}
			}
			finally
			{
				this.nodesMarkedForDeletion = null;
			}

			return true;
		}

		/// <summary>
		/// Whether the node, or one of its ancestors, is being deleted.
		/// </summary>
		internal bool IsMarkedForDeletion( UltraTreeNode node )
		{
			if ( null == this.nodesMarkedForDeletion )
				return false;

			for ( UltraTreeNode n = node; null != n; n = n.Parent )
			{
				if ( Array.IndexOf( this.nodesMarkedForDeletion, n ) >= 0 )
					return true;
			}

			return false;
		}

		/// <summary>
		/// The node that becomes active when <paramref name="node"/> goes: the next visible node
		/// that is not below it and is not being deleted, else the nearest such node above it.
		/// </summary>
		internal UltraTreeNode GetNewActiveNodeAfterDeletion( UltraTreeNode node )
		{
			if ( null == node )
				return null;

			for ( UltraTreeNode next = node.NextVisibleNode; null != next; next = next.NextVisibleNode )
			{
				if ( !node.IsAncestorOf( next ) && !this.IsMarkedForDeletion( next ) )
					return next;
			}

			for ( UltraTreeNode prev = node.PrevVisibleNode; null != prev; prev = prev.PrevVisibleNode )
			{
				if ( !this.IsMarkedForDeletion( prev ) && prev != node )
					return prev;
			}

			return null;
		}

		#endregion Delete

		#region FindNodeFromActiveNode

		/// <summary>
		/// The first visible node after the active node, going round to the top, whose text starts
		/// with <paramref name="search"/> (ignoring case); the active node itself is tried last.
		/// </summary>
		internal UltraTreeNode FindNodeFromActiveNode( string search )
		{
			UltraTreeNode active = this.ActiveNode;
			ArrayList visible = this.VisibleNodesArray;

			if ( null == active || null == search || search.Length == 0 || visible.Count == 0 )
				return null;

			int start = Math.Max( 0, active.VisibleIndex );
			for ( int i = 1; i <= visible.Count; i++ )
			{
				UltraTreeNode node = (UltraTreeNode)visible[ ( start + i ) % visible.Count ];
				if ( node.Text.StartsWith( search, StringComparison.CurrentCultureIgnoreCase ) && node.EnabledResolved )
					return node;
			}

			return null;
		}

		#endregion FindNodeFromActiveNode
	}
}
