using System;
using System.ComponentModel;

using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// This collection class is returned by the SelectedNodes property of the control
	/// </summary>
	public class SelectedNodesCollection : SubObjectsCollectionBase, ICloneable
	{
		// Flag to indicate if the collection is a cloned collection.
		// A cloned collection as a collection of nodes is read only.
		//
		// --------------------------------------------------------------------------
		private bool cloned = false;
		// --------------------------------------------------------------------------

		/// <summary>
		/// Initializes a new instance of the SelectedNodesCollection class.
		/// </summary>
		public SelectedNodesCollection( ) : base( )
		{
		}

		// --------------------------------------------------------------------------
		internal SelectedNodesCollection( bool cloned ) : base( )
		{
			this.cloned = cloned;
		}
		// --------------------------------------------------------------------------

		/// <summary>
		/// Returns the initial capacity of the internal arraylist 
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected override int InitialCapacity
		{
			get
			{
				// The list starts with room for 50 nodes, so typical selections do not need the
				// list to grow.
				return 50;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the object is read-only.
		/// </summary>
		public override bool IsReadOnly 
		{
			get
			{
				// A selected nodes collection is always read only.
				return true;
			}
		}

		// Internal InternalAdd and InternalAddRange methods are
		// needed because the public Add method is not supported. The only way you 
		// should be able to add stuff to the tree is through ActiveNode and Selected properties.
		//
		internal int InternalAdd( UltraTreeNode selectedNode )
		{
			// Adding a node twice returns its existing index, so a node appears in the collection
			// only once.
			if ( this.List.Contains( selectedNode ) )
				return this.IndexOf( selectedNode );

			return this.List.Add( selectedNode );			
		}

		// Internal InternalAdd and InternalAddRange methods are
		// needed because the public Add method is not supported. The only way you 
		// should be able to add stuff to the tree is through ActiveNode and Selected properties.
		//
		internal void InternalAddRange( object[] nodes )
		{
			// Unlike InternalAdd, this does not check for duplicates, so callers must pass nodes
			// that are not already in the collection.
			this.List.AddRange( nodes );
		}

		/// <summary>
		/// Removes the first occurrence of a specific node from the collection.
		/// </summary>
		internal void Remove( UltraTreeNode selectedNode )
		{
			base.InternalRemove( selectedNode );
		}

		/// <summary>
		/// Inserts a selected node in the collection
		/// </summary>
		/// <param name="index"></param>
		/// <param name="selectedNode"></param>
		internal void InternalInsert( int index, UltraTreeNode selectedNode )
		{
			if ( this.List.Contains( selectedNode ) )
				return;

			base.InternalInsert( index, selectedNode );
		}

		/// <summary>
		/// Gets an enumerator for the selected nodes collection.
		/// </summary>
		/// <returns></returns>
		public NodeEnumerator GetEnumerator()
		{
			return new NodeEnumerator( this );
		}

		/// <summary>
		/// The indexer of this collection.
		/// </summary>
		public UltraTreeNode this[ int index ]
		{
			get
			{
				return (UltraTreeNode) GetItem( index );
			}
		}

		/// <summary>
		/// Removes all of the selected nodes from the node collection.
		/// </summary>
		public void Clear()
		{
			// We should check if we have any items in the collection first.
			//
			if ( this.Count < 1 )
				return;

			// A cloned selected nodes collection is read only and so selected nodes can not be cleared.
			//
			if ( this.cloned )
				throw new NotSupportedException( Shared.SR.GetString("LE_V3_Exception_42") ); //"Selected nodes can not be cleared from the collection."
			
			// Clearing does not remove items directly. It asks the tree to apply an empty
			// selection, which raises the tree's own selection handling.
			if ( this[0].Control != null )
			{
				SelectedNodesCollection nodes = new SelectedNodesCollection( true );
				this[0].Control.SelectNewSelection( nodes );
			}
		}

		// Keeping this for compatibility with old code.
		//
		/// <summary>
		/// Sorts the selected nodes by their position
		/// </summary>
		public void SortByPosition()
		{
			this.InternalSortByPosition();
		}

		// Implemented the ability to sort nodes by position
		//
		internal void InternalSortByPosition()
		{
			// If there's only one node, there is no need to sort.
			if ( this.Count < 2 )
				return;
			
			// Sorting needs the first node to belong to a tree; nodes that are detached are left
			// in their current order.
			UltraTree tree = this[0].Control;
			if ( tree == null )
				return;

			this.List.Sort( new NodesByIndexComparer( ) );			
		}

		/// <summary>
		/// Copies a range of elements  from the SelectedNodesCollection object to a compatible one-dimensional Array object, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo( UltraTreeNode[] array, int index )
		{
			base.CopyTo( array, index );
		}

		internal void CloneContents( SelectedNodesCollection source )
		{
			this.List.Clear( );
			
			if ( source.Count > 0 )
				this.List.AddRange( source.List );
		}

		internal void AddNodes( System.Collections.ArrayList nodeArray )
		{
			if ( nodeArray.Count > 0 )
				this.List.AddRange( nodeArray );
		}

		internal bool CutToClipboard()
		{
			if (false == this.CopyToClipboard())
				return false;

			UltraTree tree = this[0].Control;
			if (null == tree)
				return false;

			// The first node's parent collection is checked here; each node is removed from its
			// own parent collection below.
			TreeNodesCollection sourceCollection = this[0].ParentNodesCollection;

			if (null == sourceCollection)
				return false;	// this should never happen but being thorough

			// The next active node is found before anything is removed, while the active node is
			// still in the tree.
			UltraTreeNode trailingRow = tree.GetNewActiveNodeAfterDeletion(tree.ActiveNode);

			// need to hide first because ClearSelectedRows will unregister the
			// node from the tree, causing us to be unable to redraw the newly
			// selected rows after a cut
			if( tree.HideSelection )
				tree.Invalidate();

			UltraTreeNode row;
			NodeEnumerator enumerator = this.GetEnumerator();
			// The nodes are removed both from the tree and from this collection while this
			// collection is enumerated.
			while( enumerator.MoveNext() )
			{
				row = enumerator.Current;
				TreeNodesCollection parentCollection = row.ParentNodesCollection;
				if (null != parentCollection)
					parentCollection.Remove(row);
				tree.SelectedNodes.InternalRemove(row);
			}

			if (null != trailingRow)
			{
				// Setting ActiveNode can be refused, so the result is checked before scrolling to
				// the node.
				tree.ActiveNode = trailingRow;
				
				// if the trailing node became the active node, then
				// we should bring it into view
				//
				if (tree.ActiveNode == trailingRow)
					trailingRow.BringIntoView();
			}
			tree.UIElement.DirtyChildElements();
			return true;
		}

		internal bool CopyToClipboard()
		{
			if (this.Count < 1)
				return false;

			TreeNodesCollection nodes = new TreeNodesCollection(this.Count);
			
			nodes.AddRangeInternal(this);
			
			if (this.ShouldSerializeTag())
				nodes.Tag = this.Tag;

			// Passing true keeps the data on the clipboard after the application exits.
			Clipboard.SetDataObject(nodes, true);

			return true;
		}

		/// <summary>
		/// Creates a new instance of the SelectedNodesCollection which contains references
		/// to all the same nodes as this collection.
		/// </summary>
		/// <returns></returns>
		public virtual object Clone()
		{
			// Clones are marked as cloned, which makes Clear throw NotSupportedException.
			SelectedNodesCollection newNodes = new SelectedNodesCollection(true);
			newNodes.CloneContents(this);

			if (this.ShouldSerializeTag())
				newNodes.Tag = this.Tag;

			return newNodes;
		}

		#region NodesByIndexComparer Class

		/// <summary>
		/// Used internally to sort nodes by their location
		/// </summary>
		private class NodesByIndexComparer : System.Collections.IComparer
		{
			#region IComparer Members

			int System.Collections.IComparer.Compare(object x, object y)
			{
				UltraTreeNode row1 = x as UltraTreeNode;
				UltraTreeNode row2 = y as UltraTreeNode;
			
				// Both arguments being null, or the same node, compare as equal. A null sorts
				// before any node.
				if (row1 == row2)
					return 0;

				if (row1 == null)
					return -1;
			

				if (row2 == null)
					return 1;

				// Only Index within the parent collection is compared, so nodes with different
				// parents and the same index are not ordered by their place in the whole tree.
				int index1 = row1.Index;
				int index2 = row2.Index;

				if (index1 < index2)
					return -1;

				// This never returns 0 for two different nodes with equal indexes, so their
				// relative order after sorting is unspecified.
				return 1;
			}

			#endregion
		}	

		#endregion // NodesByIndexComparer Class
	}
}
