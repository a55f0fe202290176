using System;

namespace Infragistics.Win.UltraWinTree
{
	#region TreeNodesCollection

	using System;
	using System.Collections;
	using System.ComponentModel;
	using Infragistics.Shared;
    using System.Runtime.Serialization;
    using Infragistics.Shared.Serialization;
    using System.Windows.Forms; // JJD 10/28/04 - UWT2

	/// <summary>
	/// Typesafe collection of nodes.
	/// </summary>
    [Serializable()]
	[ListBindable( false )]
	public class TreeNodesCollection	: 
		KeyedSubObjectsCollectionBase, System.Collections.IList, 
		System.Collections.ICollection, System.Collections.IEnumerable, ISerializable, 
		System.Collections.IComparer, System.Runtime.Serialization.IDeserializationCallback
	{
		#region Private Vars

		private UltraTree					owningControl		= null;
		private int							initialCapacity		= 5;
		private UltraTreeNode				parentNode			= null;
		// JJD 9/17/04 - UWT 405 - UWT3
		// make sure there is no logic that sets this to a non negative value
		// and then forgets to set the index on the node that is checking
		private		int						checkedOptionButtonIndex = -1;

		private		Override				overrideObj			= null;

		#endregion Private Vars

		internal TreeNodesCollection( int initialCapacity )
		{
			this.initialCapacity = initialCapacity;
		}

		internal TreeNodesCollection( UltraTree owningControl, UltraTreeNode parentNode )
		{
			this.owningControl	= owningControl;
			this.parentNode		= parentNode;

			// if we have an owningControl but no parent node, we are setting up a root node collection
			// so set the capacity to something slightly higher to try to avoid resizing the array too much.
			if (this.owningControl != null && this.parentNode == null)
				this.initialCapacity = 50;
		}

		// SSP 7/21/04 UWT 47
		// Implemented code for maintaining nodes order in sorted fashion.
		//
		#region Code for maintaining node order in sorted fashion with insert sort

		private int CompareNodeAtIndex( UltraTreeNode node, System.Collections.IComparer compare, int index )
		{
			if ( null != compare )
			{
				int cmp = compare.Compare( node, this[index] );

				if ( this.SortResolved == SortType.Descending )
					cmp *= -1;

				return cmp;
			}
			else
			{
				// Without a comparer the node's own IComparable order is used, and it is negated
				// for descending. The comparer branch above is likewise negated for descending.
				int ret = ( (IComparable)node ).CompareTo( this[index] );

				// JJD 10/22/04 - UWT2 
				// Get the sortresolved from the control if not set directly
				if ( this.SortResolved == SortType.Descending )
					ret *= -1;

				return ret;
			}
		}

		private void InsertSortedHelper( UltraTreeNode node, System.Collections.IComparer compare )
		{
			if ( 0 == this.Count )
			{
				this.AddNodeToCollection( node, true ); return;
			}
			else if ( 1 == this.Count )
			{
				// A node equal to the single existing node is appended after it.
				int cmp = this.CompareNodeAtIndex( node, compare, 0 );
				if ( 0 == cmp || cmp > 0 )
				{
					this.AddNodeToCollection( node, true ); return;
				}
				else
				{
					this.InsertNodeHelper( 0, node, true );
					return;
				}
			}

			// The front and back checks here let the binary search assume the node lies strictly
			// inside the range.
			if ( this.CompareNodeAtIndex( node, compare, 0 ) < 0 )
			{
				this.InsertNodeHelper( 0, node, true );
				return;
			}

			// Nodes equal to the last element go at the end, so equal keys keep the order they
			// were added in at the tail.
			if ( this.CompareNodeAtIndex( node, compare, this.Count - 1 ) >= 0 )
			{
				this.AddNodeToCollection( node, true );
				return;
			}

			// With two nodes and the node strictly between them, index 1 is the only possible
			// slot.
			if ( 2 == this.Count )
			{
				this.InsertNodeHelper( 1, node, true );
				return;
			}


			// Binary search over a list already known to hold at least three nodes, with the new
			// node strictly after index 0 and strictly before the last index. So a slot between lb
			// and hb always exists and the candidate±1 probes stay in range.
			int lb = 0;
			int hb = this.Count - 1;

			int candidate = ( hb - lb ) / 2;
			int smallestDist = 0;
			bool inserted = false;
			// next insertion should be somewhere between left bound and right bound
			while ( ! inserted )
			{
				// Inserts when the node falls strictly between candidate and candidate+1, in
				// either direction of comparison. Equal neighbours do not match here and fall
				// through to the equality test below.
				if ( ( this.CompareNodeAtIndex( node, compare, candidate ) > 0 && this.CompareNodeAtIndex( node, compare, candidate + 1 ) < 0 )
					|| ( this.CompareNodeAtIndex( node, compare, candidate ) < 0 && this.CompareNodeAtIndex( node, compare, candidate + 1 ) > 0 ) )
				{
					this.InsertNodeHelper( candidate + 1, node, true );
					return;
				}
				else if ( ( this.CompareNodeAtIndex( node, compare, candidate ) > 0 && this.CompareNodeAtIndex( node, compare, candidate - 1 ) < 0 )
					|| ( this.CompareNodeAtIndex( node, compare, candidate ) < 0 && this.CompareNodeAtIndex( node, compare, candidate - 1 ) > 0 ) )
				{
					this.InsertNodeHelper( candidate, node, true );
					return;
				}
				else if ( 0 == this.CompareNodeAtIndex( node, compare, candidate ) )
				{
					this.InsertNodeHelper( candidate, node, true );
					return;
				}

				// Narrow toward the side the node belongs on. lb and hb stay as probed indexes, so
				// the gap halves each pass. Example: lb=0, hb=7 gives candidate 3; if the node is
				// larger, lb=3 and the next candidate is 3+(7-3)/2=5.
				if ( this.CompareNodeAtIndex( node, compare, candidate ) > 0 )
				{
					lb = candidate;
				}
				else
				{
					hb = candidate;
				}

				smallestDist = ( hb - lb ) / 2;
				candidate = lb + smallestDist;

				// JJD 12/20/04 - UWT904
				if ( lb == hb )
					inserted = true;
			}
		}

		/// <summary>
		/// Returns true only when the node was placed by sorted insertion. On false the caller must
		/// append it itself.
		/// </summary>
		internal bool InsertSorted( UltraTreeNode node )
		{
			// A child collection resolves sorting through its own override chain. A root
			// collection (no parent node) checks only the level-0 override, then the control's
			// Override. Root collections assume Control is non-null here.
			if ( null != this.ParentNode )
			{
				switch ( this.SortResolved )
				{
					case (Infragistics.Win.UltraWinTree.SortType.Ascending ):
					case (Infragistics.Win.UltraWinTree.SortType.Descending):
						this.InsertSortedHelper( node, this.SortComparerResolved );
						return true;
				}
			}
			else
			{
				if ( this.Control.HasNodeLevelOverride( 0 ) && this.Control.NodeLevelOverrides[0].ShouldSerializeSort( ) )
				{
					switch ( this.Control.NodeLevelOverrides[0].Sort )
					{
						case (Infragistics.Win.UltraWinTree.SortType.Ascending ):
						case (Infragistics.Win.UltraWinTree.SortType.Descending):
							this.InsertSortedHelper( node, this.Control.SortComparerResolved );
							return true;
					}
				}
				else
				{
					switch ( this.Control.Override.Sort )
					{
						case (Infragistics.Win.UltraWinTree.SortType.Ascending ):
						case (Infragistics.Win.UltraWinTree.SortType.Descending):
							this.InsertSortedHelper( node, this.Control.SortComparerResolved );
							return true;
					}
				}
			}
			

			return false;
		}

		#endregion // Code for maintaining node order in sorted fashion with insert sort

		/// <summary>
		/// Each key becomes a node whose text equals the key. Any duplicate key fails validation
		/// through Add.
		/// </summary>
		internal TreeNodesCollection ( UltraTree owningControl, UltraTreeNode parentNode, string[] keys)
		{
			this.owningControl = owningControl;
			this.parentNode = parentNode;

			for (int i = 0; i < keys.Length; i++)
				this.Add(keys[i]);
		}

		// SSP 7/21/04 UWT 47
		//
		internal void ApplySort( )
		{
			if ( null == this.Control  )
				return;

			// Resorting dirties the visible-node list, because display order has changed.
			if ( SortType.Ascending == this.SortResolved || SortType.Descending == this.SortResolved ) 
			{
				this.Sort( );
				this.Control.VisibleNodesManager.IsDirty = true;
			}
		}

		/// <summary>
		/// Sorts the underlying list with this collection as the comparer. Note that Compare itself
		/// applies the descending flip.
		/// </summary>
		internal void Sort( )
		{
			if ( this.Count > 1 )
				this.List.Sort( this );
		}

		#region ISerializable

		/// <summary>
		/// Nodes are restored in entry order. Serialization writes them under keys "0".."n-1" after
		/// "Count", so the saved order is kept. Count only raises the capacity and never lowers it
		/// below the default.
		/// </summary>
		protected TreeNodesCollection (SerializationInfo info, StreamingContext context)
		{
			System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while( enumerator.MoveNext() )
			{
				System.Runtime.Serialization.SerializationEntry entry = enumerator.Current;

				if ( entry.ObjectType == typeof( UltraTreeNode ) ||
					entry.ObjectType.IsSubclassOf( typeof( UltraTreeNode ) ) )
				{
					UltraTreeNode node = (UltraTreeNode)(Utils.DeserializeProperty( entry, typeof( UltraTreeNode ), null ));

					if ( node != null )
					{
						this.InternalAdd( node );
					}
				}
				else
				{
					switch ( entry.Name )
					{
						case "Count":
							this.initialCapacity = Math.Max( this.initialCapacity, (int)(Utils.DeserializeProperty( entry, typeof( int ),  this.initialCapacity )) );
							break;
						case "Tag":
							base.DeserializeTag( entry );
							break;
						case "Override":							
							// Reading this.Override first creates and hooks an Override; the
							// deserialized one then replaces the field without going through the
							// setter. The OnDeserialization handler hooks the field later.
							this.overrideObj = (Override)(Utils.DeserializeProperty( entry, typeof( Override ), this.Override ));
							break;
					}
				}
				
			}			
		}

		/// <summary>
		/// Count is written before the nodes so that capacity can be sized on load. The Override is
		/// written only when it holds non-default settings.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{			
			Utils.SerializeProperty( info, "Count",  this.Count );

			for(int i = 0; i < this.Count; i++)
			{
				Utils.SerializeProperty( info, i.ToString(), this[i] );				
			}

			base.SerializeTag( info );
			
			// write out the Override 
			if ( this.ShouldSerializeOverride() )
				Utils.SerializeProperty( info, "Override", this.Override );
		}
		#endregion ISerializable

		#region IList

		object System.Collections.IList.this[int index]
		{
			get
			{
				return this.GetItem( index );
			}
			set
			{
				// Validate and bind the new node before removing the old one, so a bad value
				// leaves the collection unchanged.
				UltraTreeNode treeNode = this.GetNodeFromObject( value );
				this.RemoveAt( index );
				// JJD 8/26/04 - UWT2
				// There is no need to increment the activeNodeAppearanceVersion
				// in internalinsert/remove in this case so callthe newer
				// version of insert directly
				//
				this.InsertNodeHelper( index, treeNode, true );
			}
		}

		/// <summary>
		/// Indicates whether items can be added or removed to the collection.
		/// </summary>
		[ LocalizedDescription("LD_TreeNodesCollection_P_IsFixedSize") ]
		[ LocalizedCategory("LC_Data") ]
		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Adds a <see cref="UltraTreeNode"/> to the collection.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int Add( object value )
		{
			if ( !( value is UltraTreeNode ) )
				throw new ArgumentException(SR.GetString("LER_Exception_2", typeof(UltraTreeNode).ToString()) );

			// If we are adding a node to a specific node, make sure the Control
			// property is set.
			//
			if ( null != this.ParentNode && this.owningControl != this.ParentNode.Control ) 
				this.owningControl = this.ParentNode.Control;

			UltraTreeNode node = GetNodeFromObject( value );
			// Caller-supplied nodes go through key and duplicate checks (internallyCreatedNode =
			// false).
			int index = AddNodeHelper( node, true, false );

			if ( null != node )
				node.SetParent( this.parentNode );
			
			return index;
		}

		/// <summary>
		/// Adds a <see cref="UltraTreeNode"/> to the end of the collection.
		/// </summary>
		/// <param name="node">The node to add to the collection</param>
		/// <returns>The index of the item within the collection.</returns>
		public int Add ( UltraTreeNode node ) 
		{
			return this.Add( (object)node );
		}

		void System.Collections.IList.Remove( object value )
		{
			// We're removing an ultranode -- we know we can only add them anyway.
			this.Remove( this.GetNodeFromObject( value ) );
		}

		/// <summary>
		/// Removes the specified item from the collection.
		/// </summary>
		/// <param name="index">The index of the item to remove.</param>
		public void RemoveAt( int index ) 
		{
			this.Remove( this[index] );
		}

		private UltraTreeNode GetNodeFromObject( object value ) 
		{
			UltraTreeNode treeNode = value as UltraTreeNode;

			if ( treeNode == null )
				throw new ArgumentException( SR.GetString("LE_V3_Exception_43") );

			
			// A node with no control is bound to this collection's control before it is inserted.
			if ( treeNode.Control == null )
				treeNode.InitControl( owningControl );
			
			return treeNode;
		}

		/// <summary>
		/// Inserts an object into the collection.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert( int index, object value )
		{
			this.InsertNodeHelper( index, GetNodeFromObject( value ), true );
		}

		internal void InitControl( UltraTree control ) 
		{
			if (this.overrideObj != null)
				this.Override.InitControl(control);
			
			this.owningControl = control;

			foreach ( UltraTreeNode childNode in this  )
			{
				childNode.InitControl( control );
				if ( this.parentNode == null )
				{
					// Root-level collections get a larger starting capacity. Levels are recomputed
					// because root children sit at level 0.
					this.initialCapacity = Math.Max( this.initialCapacity, 50 );
					this.SetLevelAndVerifyDescendantLevels( childNode );
				}
			}
		}

		new public UltraTreeNode this[int index] 
		{
			get
			{
				return base.GetItem(index) as UltraTreeNode;
			}
			set
			{
				UltraTreeNode node = GetNodeFromObject(value);

				this.RemoveAt(index);
				// JJD 8/26/04 - UWT2
				// There is no need to increment the activeNodeAppearanceVersion
				// in internalinsert/remove in this case so callthe newer
				// version of insert directly
				//
				this.InsertNodeHelper( index, node, true );
			}
		}

		new public UltraTreeNode this[string key] 
		{
			get
			{
				return base.GetItem(key) as UltraTreeNode;
			}
		}

		#endregion IList

		#region Base Class Overrides (ToString; InitialCapacity)

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "";
		}

		// SSP - UWT8
		//
		/// <summary>
		/// Capacity of the collection.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int InitialCapacity 
		{
			get 
			{
				return this.initialCapacity;
			}
		}

		#endregion // Base Class Overrides (ToString; InitialCapacity)

		#region AddMethods

		// SSP 6/8/04 - UWT 4 - Perf
		//
		/// <summary>
		/// The tree control that owns the collection.
		/// </summary>
		[ LocalizedDescription("LD_TreeNodesCollection_P_Control") ]
		[ LocalizedCategory("LC_Data") ]
		public UltraTree Control
		{
			get
			{
				return this.owningControl;
			}
		}

		/// <summary>
		/// Adds a node to the collection.
		/// </summary>
		/// <returns>The added node object</returns>
		public UltraTreeNode Add()
		{
			// Unlike InternalAdd, the public Add also makes the new node active.
			UltraTreeNode node = this.InternalAdd( );

			// JJD 8/20/04 - UWT2
			// Make the newly added node the active node of the control
			if ( this.Control != null )
				this.Control.SetActiveNode( node );

			return node;
		}

		internal UltraTreeNode InternalAdd()
		{
			UltraTreeNode node = new UltraTreeNode( this.owningControl, this.parentNode );
			AddNodeHelper( node, true, true );
			return node;
		}

		/// <summary>
		/// Adds a node to the collection.
		/// </summary>
		/// <param name="key">The key of the new node.</param>
		/// <returns>The added node object</returns>
		public UltraTreeNode Add ( string key ) 
		{
			return this.Add( key, key );
		}
		
		/// <summary>
		/// Adds a node to the collection.
		/// </summary>
		/// <param name="key">The key of the new node.</param>
		/// <param name="text">The text caption for the node.</param>
		/// <returns>The added node object</returns>
		public UltraTreeNode Add ( string key, string text ) 
		{
			this.ValidateKeyDoesNotExist( key );

			UltraTreeNode node = new UltraTreeNode( this.owningControl, this.parentNode, key, text );

			this.AddNodeHelper( node, true, true );
			return node;
		}

		/// <summary>
		/// Returns the node's index. If the node has no key and is already present, its existing
		/// index is returned and it is not added again. Keys of the node and all its descendants
		/// are checked before anything changes.
		/// </summary>
		internal int AddNodeHelper( UltraTreeNode node, bool notify, bool internallyCreatedNode )
		{
			if ( false == internallyCreatedNode )
			{
				// The node will have a key if it has already been added to a control
				if ( node.Key.Length > 0 )
				{
					this.ValidateKeyDoesNotExist( node.Key );
				}
				else if ( this.Contains( node ) ) 
				{
					// SSP 11/23/04 UWT2
					// Return the index of nodes that are already in the collection.
					// 
					return this.IndexOf( node );
				}

				if ( node.HasNodes )
					this.ValidateChildKeysDontExist( node.Nodes );
			}

			// SSP 7/21/04 UWT 47
			// Added support for maintaining nodes collection or the child nodes collections 
			// in the nodes order.
			//
			if ( this.InsertSorted( node ) )
				return node.Index;
			
			return this.AddNodeToCollection( node, notify );
		}

		private int AddNodeToCollection( UltraTreeNode node, bool notify )
		{
			// Subscribe before adding so that changes raised during add are forwarded.
			node.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			int index = this.InternalAdd( node );

			if ( notify )
				this.NotifyPropChange( PropertyIds.Nodes );

			return index;
		}

		/// <summary>
		/// Walks the whole subtree, checking every key against the tree-wide key validation.
		/// </summary>
		internal static void ValidateChildKeysDontExist( TreeNodesCollection nodes, UltraTree tree )
		{
			if ( null != nodes )
			{
				foreach ( UltraTreeNode node in nodes )
				{
                    // JJD 12/03/04 - UWT804
                    // We need to call the tree's validate method, which
                    // checks both the old and the new key.
					//
					tree.ValidateKeyDoesNotExist( node.Key );

					ValidateChildKeysDontExist( node.Nodes, tree );
				}
			}
		}

		// before adding a node, we need to make sure none of its children (etc.) has a key that exists
		internal void ValidateChildKeysDontExist( TreeNodesCollection nodes )
		{
			if ( null != nodes )
			{
				foreach ( UltraTreeNode node in nodes )
				{
					this.ValidateKeyDoesNotExist( node.Key );

					if ( node.HasNodes )
						this.ValidateChildKeysDontExist( node.Nodes );
				}
			}
		}

		#endregion AddMethods

		#region InsertMethods

		/// <summary>
		/// Inserts a <see cref="UltraTreeNode"/> at the specified position.
		/// </summary>
		/// <param name="index">The position to insert the node at.</param>
		/// <returns>The inserted node object</returns>
		public UltraTreeNode Insert ( int index ) 
		{
			return this.Insert ( index, "", "" );
		}

		/// <summary>
		/// Inserts a <see cref="UltraTreeNode"/> at the specified position.
		/// </summary>
		/// <param name="index">The position to insert the node at.</param>
		/// <param name="key">The key for the new node.</param>
		/// <returns>The inserted node object</returns>
		public UltraTreeNode Insert ( int index, string key ) 
		{
			return this.Insert( index, key, key );
		}

		/// <summary>
		/// Inserts a <see cref="UltraTreeNode"/> at the specified position.
		/// </summary>
		/// <param name="index">The position to insert the node at.</param>
		/// <param name="key">The key for the new node.</param>
		/// <param name="text">The text caption for the node.</param>
		/// <returns>The inserted node object</returns>
		public UltraTreeNode Insert ( int index, string key, string text ) 
		{
			UltraTreeNode node;
			// An empty or null key creates a keyless node; only non-empty keys are validated. Text
			// is applied only when non-empty.
			if ( key != null && key.Length > 0 )
			{
				this.ValidateKeyDoesNotExist( key );
				node = new UltraTreeNode( this.owningControl, this.parentNode, key, null);
			}
			else
				node = new UltraTreeNode( this.owningControl, this.parentNode );

			if ( text != null && text.Length > 0 )
				node.Text = text;

			InsertNodeHelper( index, node, true );
			return node;
		}

		/// <summary>
		/// Explicit inserts bypass sorted placement, even when sorting is on.
		/// </summary>
		private void InsertNodeHelper( int index, UltraTreeNode node, bool notify )
		{
			node.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			this.InternalInsert( index, node );

			if (notify)
				this.NotifyPropChange(PropertyIds.Nodes);
		}

		#endregion InsertMethods

		#region RemoveMethods

		/// <summary>
		/// Clears the collection of all items.
		/// </summary>
		public void Clear()
		{
			// The root collection clears the whole key table at once. Child collections remove
			// only their own nodes' keys in the loop below.
			if ( this.Control != null )
				this.Control.ResetNextNodeIndex();

			if ( this.Control != null && this.Control.Nodes == this )
				this.Control.TreeNodeKeys.Clear();

			if ( this.Control != null )
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    // JJD 12/03/04 - UWT804 
                    // Don't remove keys of the root collection here since
                    // its keys are cleared above.
					//
					if ( this.Control.Nodes != this )
						this.Control.RemoveNodeKey( this[i], true );
				}
			}

            // JJD 2/11/05
            // Fixed BR01931 - selected nodes may not get removed from the selected
            // nodes collection when another node get deleted.
            //
			if ( this.Control != null &&  this.Control.SelectedNodes.Count > 0 ) 
			{
				// For a child collection, only selected nodes found in this collection are
				// dropped. Descendants of these nodes that are selected are not checked here.
				if ( this.Control.Nodes == this )
					this.Control.SelectedNodes.Clear();
				else
				{
					int count = this.Control.SelectedNodes.Count;

					UltraTreeNode[] selectedNodes = new UltraTreeNode[ count ];
					this.Control.SelectedNodes.CopyTo( selectedNodes, 0 );

					SelectedNodesCollection newSelectedNodes = new SelectedNodesCollection( true );
					bool seletedNodesChanged = false;

					for ( int i = 0; i < count; i++ )
					{
						UltraTreeNode node = selectedNodes[i];
						if ( this.Contains( node ) )
							seletedNodesChanged = true;
						else
							newSelectedNodes.InternalAdd( node );
					}

					if ( seletedNodesChanged )
                    {
                        this.Control.SelectNewSelection( newSelectedNodes );
                    }
				}
			}

            // JJD 12/03/04 - UWT804 
            // Reset the parent and control of each node
			foreach ( UltraTreeNode node in this )
			{
				// Set the parent and control to null
				node.ResetParent(); 
				node.ResetControl();
			}


			this.InternalClear();

			foreach ( UltraTreeNode node in this )
			{
				System.Windows.Forms.Control sc = node.Control;

				string name = sc.Name;
			}

			// Only the root collection's clear invalidates TopNode and the root UI element.
			if ( this.Control != null && this.Control.Nodes == this )
				this.Control.TopNode = null;

			// JJD 11/18/04 - UWT2
			// make sure we invalidate the visible nodes
			if ( this.Control != null )
				this.Control.VisibleNodesManager.IsDirty = true;

			if ( this.Control != null && 
				 null == this.ParentNode )
			{
				this.Control.UIElement.DirtyChildElements( );
				this.Control.UIElement.VerifyChildElements( );
			}

			// JJD 9/17/04 - UWT 405 - UWT3
			// Reset to -1
			this.checkedOptionButtonIndex = -1;

			this.NotifyPropChange(PropertyIds.Nodes);
		}


		/// <summary>
		/// Removes the specified <see cref="UltraTreeNode"/> from the collection.
		/// </summary>
		/// <param name="value">The <see cref="UltraTreeNode"/> to remove.</param>
		public void Remove(UltraTreeNode value)
		{
			// Unhook first so property changes raised during removal are not forwarded to this
			// collection.
			value.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			UltraTreeNode nodeToRemove = value;
			UltraTreeNode newActiveNode = null;
			UltraTree tree = nodeToRemove.Control;

			// JJD 12/09/04 - UWT904
			// Reset the tree's active node if the active one is
			// being removed
			if ( tree != null && 
				 nodeToRemove == tree.ActiveNode )
			{
				newActiveNode = tree.GetNewActiveNodeAfterDeletion( nodeToRemove );

				if ( newActiveNode != null )
					tree.ActiveNode = newActiveNode;
			}


			this.InternalRemove(value);

			this.NotifyPropChange(PropertyIds.Nodes, null);
		}

		#endregion RemoveMethods

		#region GetEnumeratorMethod
		/// <summary>
		/// Provides an enumerator for iterating the child nodes in the collection.
		/// </summary>
		/// <returns>returns a NodeEnumerator object</returns>
		public NodeEnumerator GetEnumerator()
		{
			return new NodeEnumerator(this);
		}
		#endregion

		#region IsReadOnly
		/// <summary>
		/// Returns a value indicating if the collection is read only.
		/// </summary>
		[ LocalizedCategory("LC_Data") ]
		[ LocalizedDescription("LD_TreeNodesCollection_P_IsReadOnly") ]
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		#endregion IsReadOnly

		#region SubObjectPropChanged
		/// <summary>
		/// Invoked when one of the subordinate object notifies us of a property change
		/// </summary>
		/// <param name="propChangeInfo">Provides information about the property change events</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			//delegate property changes of the exposed sub-objects
			//
			if ( (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.ActiveNodeAppearance
				|| (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.NodeAppearance
				|| (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.SelectedNodeAppearance
				|| (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.ExpandedNodeAppearance
				|| (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.HotTrackingNodeAppearance

				// SSP 6/9/04 - UWT 4 - Perf
				// Check for editor changes to set recalc size.
				//
				|| (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.Editor
				|| (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.ShowEditorButtons
				|| (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.UseEditor
				|| (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.MaxLabelHeight
				|| (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.MaxLabelWidth
				|| (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.Multiline
				// SSP 3/21/05 BR02911
				//
				|| (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.BorderStyleNode
				|| (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.ShowExpansionIndicator )
			{
				foreach ( UltraTreeNode node in this )
				{
					// Force the recalc of the element's size.
					//
					node.RecalcSize = true;
				}

				if ( this.Control != null )
					this.Control.UIElement.DirtyChildElements( );
			}

			// SSP 7/9/04 UWT 47
			// Added support for sorting nodes in the nodes collection.
			//	
			if ( (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.Sort
				 || (Infragistics.Win.UltraWinTree.PropertyIds)propChangeInfo.PropId == Infragistics.Win.UltraWinTree.PropertyIds.SortComparer )
			{
				this.ApplySort( );

				if ( null != this.Control )
				{
					// After resorting, scroll back to the first root node and bring the active
					// node back into view. scrollOffset is read but not used.
					int scrollOffset = this.Control.VScrollOriginOffSet;
					
					if ( this.Control.Nodes.Count > 0 )
						this.Control.TopNode = this.Control.Nodes[0];

					if ( ! this.Control.AllVisibleNodesAreInView 
						&& null != this.Control.ActiveNode )
					{
						Control.ScrollbarControl.VerticalScroll.Value = 0;
						Control.ScrollNodeIntoView( this.Control.ActiveNode, false );
					}
				}
			}


			this.NotifyPropChange( PropertyIds.Nodes, propChangeInfo );
		}
		#endregion SubObjectPropChanged

		#region CloneFrom

		internal void CloneFrom( TreeNodesCollection treeNodesClone )
		{
			// Existing nodes are cleared first; clone nodes are created fresh and initialized from
			// the source, not shared with it.
			if ( this.Count > 0 )
				this.Clear();

			this.Tag = treeNodesClone.Tag;
			
			if ( treeNodesClone.Count == 0)
				return;
			
			for( int i = 0; i < treeNodesClone.Count; i++ )
			{
				UltraTreeNode node = this.InternalAdd( );
				node.InitializeFrom( treeNodesClone[i] ); 
			}

			// SSP 7/26/04 UWT 432
			// Added code to clone nodes collection override.
			//
			if ( treeNodesClone.HasOverride )
				this.Override.CloneFrom( treeNodesClone.Override );

            // JJD 12/03/04 - UWT804
            // Also copy the checkedoptionbuttonindex
			this.checkedOptionButtonIndex = treeNodesClone.checkedOptionButtonIndex;
		}

		#endregion CloneFrom

		#region New Code

		internal void InternalSetOwningControl( UltraTree owningControl, UltraTreeNode treeNode )
		{
			if (this.overrideObj != null)
				this.Override.InitControl(owningControl);
			
			this.owningControl = owningControl;			
			this.parentNode = treeNode;

			for ( int i = 0; i < this.Count; i++ ) 
			{
				this[i].InternalSetOwningControl( owningControl, treeNode );
			}
		}

		/// <summary>
		/// Appends without sorting. The node's key is registered before insertion, so a duplicate
		/// throws before the list changes. OnReAddedToCollection runs after the node is in the
		/// list.
		/// </summary>
		internal int InternalAdd ( UltraTreeNode node )
		{
			// A node may join only the tree it already belongs to, or any tree if it has none.
			if ( node.Control != null && node.Control != this.Control )
				throw new Exception( SR.GetString("LER_Exception_CantAddNodeThatBelongsToDifferentControl") );

			if ( this.Control != null ) 
				this.Control.AddNodeKey( node, true );

			SetLevelAndVerifyDescendantLevels( node );

			int	returnVal = this.List.Add (node);

			// JJD 9/16/04 - UWT 404
			// Call the notification method after adding the node to the collection
			//
			node.OnReAddedToCollection( this );

			if ( this.Control != null )
			{
				this.Control.VisibleNodesManager.IsDirty = true;

				// SSP 11/18/04 - UWT2 FR18 UIElement reorg
				//
				if ( this.Control.UIElement != null )
					this.Control.UIElement.DirtyChildElements( true );
			}

			return returnVal;
		}

		/// <summary>
		/// Unlike InternalAdd, this also sets the node's parent and owning control before the base
		/// insert.
		/// </summary>
		internal void InternalInsert ( int index, UltraTreeNode node) 
		{
			if ( node.Control != null && node.Control != this.Control )
				throw new Exception( SR.GetString("LER_Exception_CantAddNodeThatBelongsToDifferentControl") );

			if ( this.Control != null ) 
				this.Control.AddNodeKey( node, true );

			node.SetParent(parentNode);
			node.InternalSetOwningControl(this.Control, parentNode);			

			SetLevelAndVerifyDescendantLevels( node );

			// SSP 8/31/01
			// Call the base class method because we have overridden the one in this class.
			//
			base.InternalInsert (index, node);

			if ( this.Control != null )
			{
				this.Control.VisibleNodesManager.IsDirty = true;

				// SSP 11/18/04 - UWT2 FR18 UIElement reorg
				//
				if ( this.Control.UIElement != null )
					this.Control.UIElement.DirtyChildElements( true );
			}
		}

		/// <summary>
		/// Keys are removed before the base removal because the node's subtree may change
		/// afterward.
		/// </summary>
		internal void InternalRemove ( UltraTreeNode node) 
		{
            // JJD 12/03/04 - UWT804
			// Remove the keys first since once we call the base class
			// method the node's treenodes collection may change
			
			if ( this.Control != null ) 
				this.Control.RemoveNodeKey( node, true );

			// SSP 8/31/01
			// Call the base class method because we have overridden the one in this class.
			
			base.InternalRemove (node);
			
			// If the top node is removed, the top moves to the next visible node. Scrolling resets
			// to 0 only when that is the first root node.
			if ( this.Control != null && node == this.Control.TopNode ) 
			{
				UltraTreeNode topNode = node.GetNextVisibleNode( true );
				if ( null != topNode )
				{
					this.Control.TopNode = topNode;

					// set the vscroll bar's value appropriately
					if ( null == node.Parent &&
						this.Control.Nodes.Count > 0 && topNode == this.Control.Nodes[0] && this.Control.IsVerticalScrollShown )
					{
						this.Control.ScrollbarControl.VerticalScroll.Value = 0;
					}
				}
			}				

			// JJD 9/16/04 - UWT 404
			// set the activenode to null and clear the selected nodes
			// if the control's nodes collection has no nodes.
			if ( this.Control != null && this.Control.Nodes.Count == 0 )
			{
				this.Control.ActiveNode = null;

				// clear the selected nodes
				if ( this.Control.SelectedNodes.Count > 0 )
					this.Control.SelectedNodes.Clear();
			}


			// JJD 9/20/04 - UWT 298 - UWT 3
			// If we are removing the checked node reset the index to -1
			if ( this.checkedOptionButtonIndex == node.Index )
			{
				this.checkedOptionButtonIndex = -1;
			}
		
			if ( this.Control != null )
			{
				this.Control.VisibleNodesManager.IsDirty = true;

				if ( this.Control.UIElement != null )
					this.Control.UIElement.DirtyChildElements( true );
			}

			// JJD 12/20/04 - UWT904
			// Call the reset methods after calling the base class
			node.ResetControl();
			node.ResetParent();
		}

		#endregion //New Code
	
		#region GetNextVisibleNode
		/// <summary>
		/// Returns the first visible node at or after nodeNumber. If none is found, it continues
		/// with the parent's following siblings, moving upward, so this gives the next visible node
		/// in tree order that is not a descendant.
		/// </summary>
		internal UltraTreeNode GetNextVisibleNode( int nodeNumber )
		{
			for( int i = nodeNumber; i<this.Count; i++ )
			{
				if( this[i].VisibleResolved )
					return this[i];
			}

			//recursively call this routine for this parents sibling nodes
			if( parentNode != null )
			{
				if ( null == parentNode.Parent )
					return this.Control.Nodes.GetNextVisibleNode( parentNode.Index + 1 );
				else
					return parentNode.Parent.Nodes.GetNextVisibleNode( parentNode.Index + 1 );
			}

			return null;
		}

		internal UltraTreeNode LastVisibleNode 
		{
			get 
			{
				// Find any VisibleResolved nodes from the end
				for ( int i=this.Count-1; i>=0; i-- )
				{
					if ( this[i].VisibleResolved )
						return this[i];
				}

				return null;
			}
		}
		#endregion
		#region ParentNode

		internal UltraTreeNode ParentNode
		{
			get
			{
				return this.parentNode;
			}
		}
		
		/// <summary>
		/// Setting this index unchecks the previous node and checks the new one, so at most one
		/// option button in the collection is checked. A value of -1 means none are checked. Any
		/// other value must be a valid index.
		/// </summary>
		internal int CheckedOptionButtonIndex
		{
			get
			{
				return checkedOptionButtonIndex;
			}
			set
			{
				if ( value != checkedOptionButtonIndex )
				{
					if ( checkedOptionButtonIndex != -1 )
					{
						this[checkedOptionButtonIndex].OptionButtonCheckState = CheckState.Unchecked;
						this[checkedOptionButtonIndex].InternalSetCheckedState( CheckState.Unchecked );
					}

					checkedOptionButtonIndex = value;

					if ( checkedOptionButtonIndex > -1 )
					{
						this[checkedOptionButtonIndex].OptionButtonCheckState = CheckState.Checked;
						// JJD 9/9/04 - UWT 3
						// Also set the checkstate to checked so the parent's check state
						// will get updated if a child is new checked
						this[checkedOptionButtonIndex].InternalSetCheckedState( CheckState.Checked );
					}
				}
			}
		}
		#endregion
		#region ExpandAll

		internal void ExpandAll() 
		{
			ExpandAll( ExpandAllType.OnlyNodesWithChildren );
		}

		internal void ExpandAll( ExpandAllType expandType ) 
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].ExpandAll(expandType);
			}

		}
		#endregion
		#region ValidateKeyDoesNotExit
		/// <summary>
		/// Empty or null keys are always allowed. Uniqueness is enforced tree-wide, and only when
		/// the collection has a control.
		/// </summary>
		internal void ValidateKeyDoesNotExist( string key )
		{
			// only need to validate if the collection belongs to a control
			if ( key != null &&
				 key.Length > 0 )
			{
				// SSP 6/8/04 - UWT 4 - Perf
				//
				if ( null != this.Control )
					this.Control.ValidateKeyDoesNotExist( key );
			}
		}
		#endregion
		
		#region AddRange
		/// <summary>
		/// Copies the elements of the specified array to the end of the collection. 
		/// </summary>
		/// <param name="nodes">An array of type UltraTreeNode containing the objects to add to the collection. If the array or one of its elements is null, an exception is thrown.</param>
		public void AddRange( UltraTreeNode[] nodes )
		{
			if ( nodes == null )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_18") );

			for ( int i = 0; i < nodes.Length; i++ )
			{
				if ( nodes[i] == null )
					throw new ArgumentException( SR.GetString("LER_Exception_1", i.ToString()) );

				Add( nodes[i] );
			}
		}
		#endregion

		/// <summary>
		/// All elements are type-checked first, so an invalid array throws before any insert. Nodes
		/// land at index, index+1, and so on, with a single change notification at the end.
		/// </summary>
		internal void PasteNodes ( int index, object[] nodes )
		{
			if ( nodes == null )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_18") );

			for ( int i = 0; i < nodes.Length; i++ )
			{
				if ( !(nodes[i] is UltraTreeNode) )
					//  throw an exception.
					throw new ArgumentException( SR.GetString("LER_Exception_1", i.ToString()) );
			}

			for ( int i = 0; i < nodes.Length; i++ )
			{
				UltraTreeNode node = nodes[i] as UltraTreeNode;
				this.InsertNodeHelper( index + i, node, false );
				node.InternalSetOwningControl(this.owningControl, this.parentNode );
			}

			this.NotifyPropChange(PropertyIds.Nodes);
		}

		// SSP 11/21/03 UWT531
		//
		internal void ResetForceSuppresionOfExpansionIndicator( )
		{
			for ( int i = 0; i < this.Count; i++ )
				this[i].ResetForceSuppresionOfExpansionIndicator( );
		}

		internal void ResetForceSuppresionOfExpansionIndicator( int level )
		{
			for ( int i = 0; i < this.Count; i++ )
				this[i].ResetForceSuppresionOfExpansionIndicator( level );
		}

		#region Code for Overrides

		/// <summary>
		/// Returns or sets an Override instance for this collection of nodes. These properties work just like TreeView level nodes except they apply to only this collection and its children irrespective of their levels.
		/// </summary>
		[ LocalizedDescription("LD_TreeNodesCollection_P_Override") ]
		[ LocalizedCategory("LC_Data") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public Override Override 
		{
			// Created lazily on first read, so reading Override makes HasOverride true. Code that
			// should not create it checks HasOverride or overrideObj instead.
			get
			{
				if ( this.overrideObj == null ) 
				{
					// SSP 8/6/04
					// Passed this.Control as the control parameter to the Override constructor.
					// 
					this.overrideObj = new Override( this.Control );
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.overrideObj;
			}
			set
			{
				if ( value != this.overrideObj )
				{
					if ( this.overrideObj != null )
						this.overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.overrideObj = value;

					if ( this.overrideObj != null )
					{
						this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						this.overrideObj.InitControl( this.Control );
					}

					this.NotifyPropChange( PropertyIds.Override );
				}
			}
		}

		/// <summary>
		/// Returns true if the Override object has been created for this override.
		/// </summary>
		[ Browsable(false) ]
		[ LocalizedCategory("LC_Data") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription("LD_TreeNodesCollection_P_HasOverride") ]
		public bool HasOverride 
		{
			get
			{
				return null != this.overrideObj;
			}
		}

		/// <summary>
		/// Determines whether Override property needs to be serialized.
		/// </summary>
		/// <returns>True if Override properties need to be serialized, false otherwise.</returns>
		protected bool ShouldSerializeOverride()
		{
			// An Override that exists but has only default values is not serialized.
			return HasOverride && this.overrideObj.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Override object settings
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetOverride()
		{
			if ( this.HasOverride )
				this.overrideObj.Reset();
		}

		#endregion // Code for Overrides

		#region Code for Sort and SortComparer

		#region ResetControl

		internal void ResetControl( )
		{
			// JJD 12/20/04 - UWT904
			//Reset the collection's control to null
			this.owningControl = null;			
		}

		#endregion ResetControl

		#region SortResolved

		/// <summary>
		/// Returns the sorting for the items in this collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// SortResolved resolves to Override.Sort if it is set, then to the sort of the
		/// level override of the collection's level, otherwise returns this.Control.SortResolved.
		/// </p>
		/// </remarks>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription("LD_TreeNodesCollection_P_SortResolved") ]
		[ LocalizedCategory("LC_Data") ]
		public SortType SortResolved
		{
			// Resolution order: the collection's Override, then the level override of the first
			// node's level, then the control. An empty collection skips the level step, and so can
			// resolve differently once nodes are added.
			get
			{
				// Return the sortType from the collection's Override if it is set
				//
				if ( this.HasOverride && this.overrideObj.ShouldSerializeSort( ) )
					return this.overrideObj.Sort;
				//
				// If the Sort has been overriden for this level then return that 
				//
				if ( null != this.Control && this.Count > 0 && 
					 this.Control.HasNodeLevelOverride( this[0].Level ) && 
					 Control.NodeLevelOverrides[this[0].Level].ShouldSerializeSort( ) )
					return Control.NodeLevelOverrides[this[0].Level].Sort;

					// Return the control's defaultsortType... since all else failed
				if ( null != this.Control )
					return this.Control.SortResolved;
				
				return SortType.None;
			}
		}

		#endregion SortResolved

		#region SortComparerResolved

		/// <summary>
		/// Returns the sorting comparer for the items in this collection.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription("LD_TreeNodesCollection_P_SortComparerResolved") ]
		[ LocalizedCategory("LC_Data") ]
		public IComparer SortComparerResolved
		{
			get
			{
				// Return the sort comparer from the collection's Override if it is set
				//
				if ( this.HasOverride && this.overrideObj.ShouldSerializeSortComparer( ) )
					return this.overrideObj.SortComparer;

				// if the Sort has been overriden for this level then return that
				//
				if ( null != this.Control && this.Count > 0 && 
					 this.Control.HasNodeLevelOverride( this[0].Level ) && 
					 Control.NodeLevelOverrides[this[0].Level].ShouldSerializeSortComparer( ) )
					return Control.NodeLevelOverrides[this[0].Level].SortComparer;

					// Get the sort comparer from the control...since all else failed
				if ( null != this.Control )
					return this.Control.SortComparerResolved;
	
				return null;
			}
		}

		#endregion SortComparerResolved

		/// <summary>
		/// A custom comparer's result is also negated for descending, so a comparer should return
		/// ascending order.
		/// </summary>
		int IComparer.Compare( object x, object y )
		{			
			int ret = 0;

			IComparer sc = this.SortComparerResolved;

			if ( null != sc )
			{
				ret = sc.Compare( x, y );
			}
			else
			{
				UltraTreeNode node1 = x as UltraTreeNode;
				UltraTreeNode node2 = y as UltraTreeNode;

				ret = ( (IComparable)node1 ).CompareTo( node2 );
			}

			// JJD 10/22/04 - UWT 2
			// Get the sortresolved from the control if not set directly
			if ( this.SortResolved == SortType.Descending )
				return -ret;

			return ret;
		}

		#endregion // Code for Sort and SortComparer

		#region IDeserializationCallback Implementation

		/// <summary>
		/// Subscriptions are not serialized, so the handlers are reattached to the restored nodes
		/// and Override.
		/// </summary>
		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(System.Object sender) 
		{
			foreach ( UltraTreeNode node in this )
				node.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.overrideObj )
				this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
		#endregion

		// SSP 11/15/04 - Merged Cell Feature
		//
		internal void SetLevelAndVerifyDescendantLevels( UltraTreeNode node )
		{
			// The level comes from the node's own parent if it has one, otherwise from this
			// collection's parent node; root is 0. Example: under a level-2 parent the node
			// becomes 3 and its children 4.
			UltraTreeNode parentOfNode = node.Parent;

			if ( null != parentOfNode ) 
				node.SetLevel( parentOfNode.Level + 1 );
			else if ( null != this.ParentNode )
				node.SetLevel( this.ParentNode.Level + 1 );
			else
				node.SetLevel( 0 );
			
			if ( node.HasNodes )
			{
				TreeNodesCollection nodes = node.Nodes;

				for ( int i = 0; i < nodes.Count ; i++ )
					this.SetLevelAndVerifyDescendantLevels( nodes[i] );
			}
		}

		// SSP 8/6/04
		//
		internal void AddRangeInternal( System.Collections.ICollection nodes )
		{
			// Raw list add: no key, level, parent or event hookup is done here.
			this.List.AddRange( nodes );
		}

		internal bool ShouldSerialize( )
		{
			return this.Count > 0 || this.ShouldSerializeOverride( ) || this.ShouldSerializeTag( );
		}

		bool System.Collections.IList.Contains(object e)
		{
			
			return base.Contains(e);
		}
		
		
	}
	#endregion

} // end namespace
