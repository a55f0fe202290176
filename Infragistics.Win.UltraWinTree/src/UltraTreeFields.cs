/*
 * Keeps the tree control's state and defaults, and a tree-wide table from node key to node.
 * Callers check a key with ValidateKeyDoesNotExist before registering it, because AddNodeKey
 * overwrites any existing entry rather than rejecting it. AddNodeKey and RemoveNodeKey walk a
 * node's subtree depth first when asked. Null and empty keys are skipped by all three methods. The
 * table is created on first use.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The state that the tree's properties and methods keep, with the defaults that their
	/// ShouldSerialize and Reset methods compare against.
	/// </summary>
	public partial class UltraTree
	{
		internal const int DEFAULT_INDENT = 16;
		/// <summary>
		/// ShouldSerializeLeftImagesSize and ShouldSerializeRightImagesSize persist a size when
		/// either dimension differs from this value.
		/// </summary>
		internal const int DEFAULT_IMAGES_SIZE = 16;
		/// <summary>
		/// GetVerticalDragScrollTimerInterval also uses this as its largest drag-scroll interval,
		/// in milliseconds. It returns 1000 when the mouse is just past the viewable area's edge.
		/// </summary>
		internal const int KEYBOARD_SEARCH_INTERVAL = 1000;

		private UltraTreeUIElement element = null;
		private TreeEventManager eventManager = null;
		private TreeNodesCollection nodes = null;
		private Override overrideObj = null;
		private NodeLevelOverridesCollection nodeLevelOverrides = null;
		private SelectedNodesCollection selectedNodes = null;
		/// <summary>
		/// Holds a copy of the selection made by SetInitialSelection. CalcSelectionRange puts it in
		/// front of a range when the existing selection is kept. ClearInitialSelection sets it back
		/// to null.
		/// </summary>
		private SelectedNodesCollection initialSelection = null;
		private UltraTreeNode activeNode = null;
		private UltraTreeNode topNode = null;
		private UltraTreeNode hotTrackingNode = null;
		private UltraTreeNode lastHoverNode = null;
		private UltraTreeNode showingTipForNode = null;
		/// <summary>
		/// Anchor for range selection. SelectRange falls back to ActiveNode when this is null.
		/// While it is set, only its siblings can be selected.
		/// </summary>
		private UltraTreeNode pivotItem = null;
		private VisibleNodesManager visibleNodesManager = null;
		private ScrollbarControl scrollbarControl = null;
		private ScrollBarLook scrollbarLook = null;
		private AppearanceHolder appearanceHolder = null;
		private AppearancesCollection appearances = null;
		private ImageList imageList = null;
		internal Infragistics.Win.ToolTip toolTip = null;
		private SelectionStrategySingle defaultSelectionStrategy = null;
		private ISelectionStrategyFilter selectionStrategyFilter = null;
		private LabelEditNode labelEditNode = null;

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private NodeConnectorStyle nodeConnectorStyle = NodeConnectorStyle.Default;
		private Color nodeConnectorColor = SystemColors.ControlDark;
		private Color expansionIndicatorColor = Color.Empty;
		private Color imageTransparentColor = Color.Transparent;
		private Scrollbar scrollable = Scrollbar.ShowIfNeeded;
		private string pathSeparator = @"\";
		private int indent = DEFAULT_INDENT;
		private Size leftImagesSize = Size.Empty;
		private Size rightImagesSize = Size.Empty;
		private int imagePadding = 0;
		private bool showLines = true;
		private bool showRootLines = true;
		private bool hideSelection = true;
		private bool fullRowSelect = false;
		private bool allowKeyboardSearch = true;
		private bool allowAutoDragScrolling = true;
		private int autoDragExpandDelay = 0;
		/// <summary>
		/// Besides drag scrolling, the Indent setter uses this as the smallest allowed indent. For
		/// example, an indent of 10 is stored as 20.
		/// </summary>
		private int autoDragScrollThreshold = 20;

		private Timer keyboardTimer = null;
		private EventHandler keyboardTimerTickHandler = null;
		private string keyboardSearchString = string.Empty;
		private Timer dragHoverTimer = null;
		private EventHandler dragHoverTimerTickHandler = null;
		private Timer mouseDownTimer = null;

		private bool initializing = false;
		private bool hasPainted = false;
		private bool inBeginEdit = false;
		internal bool dragInProgress = false;
		private bool isInExternalDragDropOperation = false;
		private bool isOnNodePropertyEditor = false;
		private bool isScrollingVertically = false;
		private bool recalcVScrollbars = true;
		private bool recalcHScrollbars = true;
		/// <summary>
		/// CalcItemSizeInternal remeasures a node whenever the node's stored version differs from
		/// this one, or is 0. Bumping this value therefore makes every node remeasure on its next
		/// Size read.
		/// </summary>
		private int metricsVersion = 1;
		private uint verticalPositionVersion = 0;
		private int nextNodeIndex = 0;
		private Hashtable treeNodeKeys = null;

		#region Node keys

		/// <summary>
		/// The nodes of the whole tree that have a key, by key: keys are unique across the tree.
		/// </summary>
		internal Hashtable TreeNodeKeys
		{
			get
			{
				if ( this.treeNodeKeys == null )
					this.treeNodeKeys = new Hashtable();
				return this.treeNodeKeys;
			}
		}

		/// <summary>
		/// Throws when another node of the tree already has the key; empty keys are not tracked.
		/// </summary>
		internal void ValidateKeyDoesNotExist( string key )
		{
			if ( key != null && key.Length > 0 && this.TreeNodeKeys.ContainsKey( key ) )
				throw new ArgumentException( "A node with the key '" + key + "' already exists in the tree.", "key" );
		}

		/// <summary>
		/// Registers the node's key and, when includeDescendants is true, those of its descendants.
		/// </summary>
		internal void AddNodeKey( UltraTreeNode node, bool includeDescendants )
		{
			// The indexer assignment replaces any node already stored under the key, so a
			// duplicate does not throw here.
			if ( node.Key != null && node.Key.Length > 0 )
				this.TreeNodeKeys[ node.Key ] = node;

			if ( includeDescendants && node.HasNodes )
			{
				foreach ( UltraTreeNode child in node.Nodes )
					this.AddNodeKey( child, true );
			}
		}

		/// <summary>
		/// Removes the node's key and, when includeDescendants is true, those of its descendants.
		/// </summary>
		internal void RemoveNodeKey( UltraTreeNode node, bool includeDescendants )
		{
			// The key is removed only when it maps to this very node. An entry that another node
			// now holds under the same key is left in place.
			if ( node.Key != null && node.Key.Length > 0 && this.TreeNodeKeys[ node.Key ] == node )
				this.TreeNodeKeys.Remove( node.Key );

			if ( includeDescendants && node.HasNodes )
			{
				foreach ( UltraTreeNode child in node.Nodes )
					this.RemoveNodeKey( child, true );
			}
		}

		#endregion Node keys
	}
}
