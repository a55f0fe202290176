using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Provides access to the enabling and disabling and monitoring state of all ultratree field events.
	/// </summary>
	public class TreeEventManager : EventManagerBase
	{
		private UltraTree tree;

		/// <summary>
		/// Creates an instance of the TreeEventManager
		/// </summary>
		public TreeEventManager(UltraTree tree) : base((int)TreeEventIds.LastEventId) 
		{
			this.tree = tree;
		}

		/// <summary>
		/// returns the tree control
		/// </summary>
		internal Infragistics.Win.UltraWinTree.UltraTree Tree
		{
			get
			{
				return this.tree;
			}
		}

		#region Methods

			#region Public
				/// <summary>
				/// Returns true or false indicating whether the specified event is being processed.
				/// </summary>
				/// <param name="eventid">The id of the event to check.</param>
				/// <returns>true if the specified event is being processed. false if the specified event is not being processed.</returns>
				public bool InProgress(TreeEventIds eventid)
				{
					return this.InProgress((int)eventid);
				}

				/// <summary>
				/// Returns true or false indicating whether the specified event is enabled
				/// </summary>
				/// <param name="eventid">The id of the event to check.</param>
				/// <returns>true if the specified event is enabled. false if the specified event is not enabled.</returns>
				public bool IsEnabled(TreeEventIds eventid)
				{
					return this.IsEnabled((int)eventid);
				}

				/// <summary>
				/// Enables or disables the specified event.
				/// </summary>
				/// <param name="eventid">The id of the event to enable.</param>
				/// <param name="enabled">Whether the event is enabled or not.</param>
				public void SetEnabled(TreeEventIds eventid, bool enabled)
				{
					this.SetEnabled( (int)eventid, enabled);
				}
			#endregion //Public

			#region Internal
				/// <summary>
				/// Calls must be paired with DecrementInProgress, or InProgress keeps reporting the
				/// event as running.
				/// </summary>
				internal void IncrementInProgress(TreeEventIds eventid)
				{
					this.IncrementInProgress((int)eventid);
				}
				internal void DecrementInProgress(TreeEventIds eventid)
				{
					this.DecrementInProgress((int)eventid);
				}

				/// <summary>
				/// Firing depends only on the enabled flag; whether the event is already in
				/// progress does not stop it here.
				/// </summary>
				internal bool CanFireEvent(TreeEventIds eventid)
				{
					return this.IsEnabled(eventid);
				}

		#endregion //Internal

		#endregion //Methods

			#region EventGroup Methods
				/// <summary>
				/// Group tables are static and built lazily on first use; every instance shares
				/// them, so their contents must not change per tree.
				/// </summary>
				private static int[] beforeEventIndexes = null;

				private static int[] afterEventIndexes = null;

				/// <summary>
				/// Returns true or false indicating whether all the events in the specified event group are enabled
				/// </summary>
				/// <param name="group">The event group identifier</param>
				/// <returns>true if all the events in the event group are enabled. false if any of the events in the specified event group are not enabled.</returns>
				/// <seealso cref="SetEnabled(EventGroups,Boolean)"/>
				/// <seealso cref="EventGroups"/>
				public bool IsEnabled( EventGroups group )
				{
					// Groups not listed here report false rather than throwing.
					switch (group)
					{
						case EventGroups.AllEvents:
							return this.AllEventsEnabled;
						case EventGroups.BeforeEvents:
							return this.IsEnabled( this.BeforeEventIndexes );
						case EventGroups.AfterEvents:
							return this.IsEnabled( this.AfterEventIndexes );
					}

					// Reached for any group value outside the three handled cases.
					return false;
				}

				/// <summary>
				/// Enables or disables the specified event group.
				/// </summary>
				/// <param name="group">The event group identifier</param>
				/// <param name="enabled">Whether the event group is enabled or not</param>
				/// <seealso cref="IsEnabled(EventGroups)"/>
				/// <seealso cref="EventGroups"/>
				public void SetEnabled( EventGroups group, bool enabled )
				{
					// Unknown group values are ignored silently and change no event state.
					switch (group)
					{
						case EventGroups.AllEvents:
							this.AllEventsEnabled = enabled;
							break;
						case EventGroups.BeforeEvents:
							this.SetEnabled( this.BeforeEventIndexes, enabled );
							break;
						case EventGroups.AfterEvents:
							this.SetEnabled( this.AfterEventIndexes, enabled );
							break;
					}
				}

				private int[] AfterEventIndexes
				{
					get
					{
						if ( TreeEventManager.afterEventIndexes == null)
						{
					
									// The After group also includes PasteError, so disabling After
									// events also silences paste error reporting.
									TreeEventManager.afterEventIndexes  = new int [] {

													   (int)TreeEventIds.AfterCheckStateChange
													   ,(int)TreeEventIds.AfterSelect
													   ,(int)TreeEventIds.AfterExpand
													   ,(int)TreeEventIds.AfterActivate
													   ,(int)TreeEventIds.AfterDeactivate
													   ,(int)TreeEventIds.AfterCopy
													   ,(int)TreeEventIds.AfterCut
													   ,(int)TreeEventIds.AfterPaste
													   ,(int)TreeEventIds.PasteError
												   };
						}
						return TreeEventManager.afterEventIndexes;
					}
				}

				private int[] BeforeEventIndexes
				{
					get
					{
						if ( TreeEventManager.beforeEventIndexes == null)
						{
                            // The Before group also includes BeforeNodesDeleted, so disabling
                            // Before events stops delete confirmation events as well.
                            TreeEventManager.beforeEventIndexes  = new int [] {
													   (int)TreeEventIds.BeforeCheckStateChange
													   ,(int)TreeEventIds.BeforeSelect
													   ,(int)TreeEventIds.BeforeExpand
													   ,(int)TreeEventIds.BeforeActivate
													   ,(int)TreeEventIds.BeforeDeactivate
													   ,(int)TreeEventIds.BeforeCopy
													   ,(int)TreeEventIds.BeforeCut
													   ,(int)TreeEventIds.BeforePaste
													   ,(int)TreeEventIds.BeforeNodesDeleted
												   };
						}
						return TreeEventManager.beforeEventIndexes;
					}
				}
			#endregion	// EventGroup Methods
	}

	/// <summary>
	/// Base Event Argument for passing a selected nodes collection into event handlers
	/// </summary>
	public class NodesEventArgs : System.EventArgs
	{
		private SelectedNodesCollection nodes;

		/// <summary>
		/// Creates an instance of a NodesEventArgs object
		/// </summary>
		/// <param name="nodes">nodes that the event arg object will store</param>
		public NodesEventArgs( SelectedNodesCollection nodes )
		{
			this.nodes = nodes;
		}

		/// <summary>
		/// Returns the Nodes associated with this EventArgs
		/// </summary>
		public SelectedNodesCollection Nodes
		{
			get
			{
				return this.nodes;
			}
		}
	}

	/// <summary>
	/// Event Args that are passed to the AfterCopy event
	/// </summary>
	public class AfterCopyEventArgs : NodesEventArgs
	{
		/// <summary>
		/// Creates an instance of the AfterCopyEventArgs object
		/// </summary>
		/// <param name="nodes"></param>
		public AfterCopyEventArgs(SelectedNodesCollection nodes) : base(nodes)
		{
		}
	}

	/// <summary>
	/// Event Args that are passed to the AfterCut event
	/// </summary>
	public class AfterCutEventArgs : NodesEventArgs
	{
		/// <summary>
		/// Creates an instance of the AfterCutEventArgs object
		/// </summary>
		/// <param name="nodes"></param>
		public AfterCutEventArgs(SelectedNodesCollection nodes) : base(nodes)
		{
		}
	}

	/// <summary>
	/// Event Args that are passed to the AfterPaste event
	/// </summary>
	public class AfterPasteEventArgs : NodesEventArgs
	{
		/// <summary>
		/// Pasted nodes stay unselected unless a handler sets this to true.
		/// </summary>
		private bool selectPastedNodes = false;

		/// <summary>
		/// Creates an instance of the AfterPasteEventArgs object
		/// </summary>
		/// <param name="nodes"></param>
		public AfterPasteEventArgs(SelectedNodesCollection nodes) : 
			base(nodes)
		{
		}
		
		/// <summary>
		/// Indicates whether or not the pasted nodes are selected.  
		/// Default value is false.
		/// </summary>
		public bool SelectPastedNodes
		{
			get
			{
				return this.selectPastedNodes;
			}
			set
			{
				this.selectPastedNodes = value;
			}
		}
	}

	/// <summary>
	/// Base Event Argument for passing a node into event handlers
	/// </summary>
	public class CancelableNodeEventArgs : System.ComponentModel.CancelEventArgs
	{
		private UltraTreeNode treeNode;

		/// <summary>
		/// Creates an instance of a CancelableNodeEventArgs object.
		/// </summary>
		/// <param name="treeNode">The node that the event arg object will store</param>
		public CancelableNodeEventArgs( UltraTreeNode treeNode )
		{
			this.treeNode = treeNode;
		}

		/// <summary>
		/// Returns the UltraTreeNode
		/// </summary>
		public UltraTreeNode TreeNode
		{
			get
			{
				return this.treeNode;
			}
		}
	}

	/// <summary>
	/// Event Argument for BeforeCheckStateChange event
	/// </summary>
	public class BeforeCheckEventArgs : CancelableNodeEventArgs
	{
		/// <summary>
		/// Holds the default CheckState until the code raising the event assigns the pending value.
		/// </summary>
		private System.Windows.Forms.CheckState newValue;

		/// <summary>
		/// Creates an instance of the BeforeCheckEventArgs object.
		/// </summary>
		/// <param name="treeNode"></param>
		public BeforeCheckEventArgs( UltraTreeNode treeNode ) : base( treeNode )
		{
		}

		/// <summary>
		/// Returns the new Check State after the change has been made.
		/// </summary>
		public System.Windows.Forms.CheckState NewValue
		{
			get
			{
				return this.newValue;
			}
			set
			{
				this.newValue = value;
			}
		}
	}

	/// <summary>
	/// Event Args that are passed to the BeforeNodesDeleted event
	/// </summary>
	public class BeforeNodesDeletedEventArgs : System.ComponentModel.CancelEventArgs
	{
		private UltraTreeNode[] nodes;
		private bool displayPromptMsg;

		/// <summary>
		/// Constructor for the BeforeNodesDeleted Event Args object.
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="displayPromptMsg"></param>
		public BeforeNodesDeletedEventArgs(UltraTreeNode[] nodes, bool displayPromptMsg)
		{
			this.nodes = nodes;
			this.displayPromptMsg = displayPromptMsg;
		}

		/// <summary>
		/// Returns the nodes to be deleted.
		/// </summary>
		public UltraTreeNode[] Nodes
		{
			get
			{
				return this.nodes;
			}
		}

		/// <summary>
		/// Gets/Sets whether or not the PromptMessage should be displayed to the End User.
		/// </summary>
		public bool DisplayPromptMsg
		{
			get
			{
				return this.displayPromptMsg;
			}
			set
			{
				this.displayPromptMsg = value;
			}
		}
	}

	/// <summary>
	/// Base Event Argument for passing a node into event handlers
	/// </summary>
	public class CancelableNodesEventArgs : System.ComponentModel.CancelEventArgs
	{
		private SelectedNodesCollection nodes;

		/// <summary>
		/// Creates an instance of a CancelableNodesEventArgs object
		/// </summary>
		/// <param name="nodes">nodes that the event arg object will store</param>
		public CancelableNodesEventArgs( SelectedNodesCollection nodes )
		{
			this.nodes = nodes;
		}

		/// <summary>
		/// Returns the nodes associated with this EventArgs
		/// </summary>
		public SelectedNodesCollection Nodes
		{
			get
			{
				return this.nodes;
			}
		}
	}

	/// <summary>
	/// Event Args that are passed to BeforeCopy event
	/// </summary>
	public class BeforeCopyEventArgs : CancelableNodesEventArgs
	{
		/// <summary>
		/// Creates an instance of the BeforeCopyEventArgs object
		/// </summary>
		/// <param name="nodes">The nodes that are on the BeforeCopy event.</param>
		public BeforeCopyEventArgs( SelectedNodesCollection nodes ) : base(nodes)
		{
		}
	}

	/// <summary>
	/// Event Args that are passed to the BeforeCut event
	/// </summary>
	public class BeforeCutEventArgs : CancelableNodesEventArgs
	{
		/// <summary>
		/// Creates an instance of the BeforeCutEventArgs object
		/// </summary>
		/// <param name="nodes">The nodes that are on the BeforeCut event.</param>
		public BeforeCutEventArgs( SelectedNodesCollection nodes ) : base(nodes)
		{
		}
	}

	/// <summary>
	/// Event Args that are passed to the BeforePaste event
	/// </summary>
	public class BeforePasteEventArgs : CancelableNodesEventArgs
	{
		private UltraTreeNode parentNode;
		private int index;

		/// <summary>
		/// Creates an instance of the BeforePasteEventArgs object
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="parentNode"></param>
		/// <param name="index"></param>
		public BeforePasteEventArgs( SelectedNodesCollection nodes, UltraTreeNode parentNode, int index ) : base(nodes)
		{
			this.parentNode = parentNode;
			this.index = index;
		}
		
		/// <summary>
		/// Returns the parent node
		/// </summary>
		public UltraTreeNode ParentNode
		{
			get
			{
				return this.parentNode;
			}
			// Handlers may redirect the paste to another parent and index before it happens.
			set
			{
				this.parentNode = value;
			}
		}

		/// <summary>
		/// Return the index
		/// </summary>
		public int Index
		{
			get
			{
				return this.index;
			}
			set
			{
				this.index = value;
			}
		}
	}

	/// <summary>
	/// Event Argument for BeforeSelect event
	/// </summary>
	public class BeforeSelectEventArgs : System.ComponentModel.CancelEventArgs
	{
		private SelectedNodesCollection newSelections;

		/// <summary>
		/// Creates an instance of the BeforeSelectEventArgs object.
		/// </summary>
		/// <param name="newSelections">Read only collection of objects selected.</param>
		public BeforeSelectEventArgs( SelectedNodesCollection newSelections )
		{
			this.newSelections = newSelections;
		}

		/// <summary>
		/// Returns a read only collection of node objects that are selected.
		/// </summary>
		public SelectedNodesCollection NewSelections
		{
			get
			{
				return this.newSelections;
			}
		}
	}

	/// <summary>
	/// Event Argument for NodeEvent
	/// </summary>
	public class NodeEventArgs : System.EventArgs
	{
		private UltraTreeNode treeNode;

		/// <summary>
		/// Creates an instance of a NodeEventArgs object.
		/// </summary>
		/// <param name="treeNode">The node that the event arg object will store</param>
		public NodeEventArgs( UltraTreeNode treeNode )
		{
			this.treeNode = treeNode;
		}

		/// <summary>
		/// Returns the UltraTreeNode
		/// </summary>
		public UltraTreeNode TreeNode
		{
			get
			{
				return this.treeNode;
			}
		}
	}

	/// <summary>
	/// Event Args that are passed to the PasteError event
	/// </summary>
	public class PasteErrorEventArgs : NodesEventArgs
	{
		private Exception exception;
		/// <summary>
		/// The error message is shown unless a handler sets this to false.
		/// </summary>
		private bool displayErrorMessage = true;

		/// <summary>
		/// Creates an instance of the PasteErrorEventArgs
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="exception"></param>
		public PasteErrorEventArgs(SelectedNodesCollection nodes, Exception exception) : base(nodes)
		{
			this.exception = exception;
		}
		
		/// <summary>
		/// Returns the exception that was thrown during the paste operation
		/// </summary>
		public Exception Exception
		{
			get
			{
				return this.exception;
			}
		}

		/// <summary>
		/// Indicates whether or not a message box should be displayed telling the end user
		/// that the current operation did not succeed because of an exception.
		/// Default value is true - the message box will be shown.
		/// </summary>
		public bool DisplayErrorMessage
		{
			get
			{
				return this.displayErrorMessage;
			}
			set
			{
				this.displayErrorMessage = value;
			}
		}
	}

	/// <summary>
	/// Event Argument for select, so when an event is fired the event handler
	/// know which selections are being added.
	/// </summary>
	public class SelectEventArgs : System.EventArgs
	{
		private SelectedNodesCollection newSelections;

		/// <summary>
		/// Creates an instance of SelectEventArgs 
		/// </summary>
		/// <param name="newSelections">
		///		Read only collection of selectd objects 
		///		that should be passed in to the event handler.
		/// </param>
		public SelectEventArgs( SelectedNodesCollection newSelections )
		{
			this.newSelections = newSelections;
		}

		/// <summary>
		/// Returns a collection of newly selected items.
		/// </summary>
		public SelectedNodesCollection NewSelections
		{
			get
			{
				return this.newSelections;
			}
		}
	}

	/// <summary>
	/// Event Argument for TreeScroll.
	/// So when an event is fired the event handler
	/// know which scrollBarType this event belongs.
	/// </summary>
	public class TreeScrollEventArgs : System.EventArgs
	{
		private ScrollBarType scrollBarType;
		private System.Windows.Forms.ScrollEventArgs	scrollEventArgs;


		/// <summary>
		/// Creates an instance of TreeScrollEventArgs
		/// </summary>
		/// <param name="scrollBarType">
		///		The ScrollBarType of the event.
		/// </param>
		/// <param name="scrollEventArgs">
		///		An instance of ScrollEventArgs.
		/// </param>
		public TreeScrollEventArgs( ScrollBarType scrollBarType, System.Windows.Forms.ScrollEventArgs scrollEventArgs )
		{
			this.scrollBarType		= scrollBarType;
			this.scrollEventArgs	= scrollEventArgs;
		}
		
		/// <summary>
		/// Returns the current ScrollBarType of the event.
		/// </summary>
		public ScrollBarType ScrollBarType
		{
			get
			{
				return this.scrollBarType;
			}
		}
		
		/// <summary>
		/// Returns the current ScrollEventArgs of the event.
		/// </summary>
		public System.Windows.Forms.ScrollEventArgs ScrollEventArgs
		{
			get
			{
				return this.scrollEventArgs;
			}
		}
	}

	/// <summary>
	/// Event Argument for the ValidateLabelEdit Event.  This event provide
	/// an opportunity for validating the LabelEdit operation.
	/// </summary>
	public class ValidateLabelEditEventArgs : System.ComponentModel.CancelEventArgs
	{
		private string labelEditText = null;
		private string originalText = null;
		private UltraTreeNode node = null;

		/// <summary>
		/// Creates an instance of the ValidateLabelEditEventArgs object.
		/// </summary>
		/// <param name="labelEditText"></param>
		/// <param name="originalText"></param>
		/// <param name="node"></param>
		public ValidateLabelEditEventArgs(string labelEditText, string originalText, UltraTreeNode node)
		{
			this.labelEditText = labelEditText;
			this.originalText = originalText;
			this.node = node;
		}

		/// <summary>
		/// The text from the LabelEdit.  The value can be modified in the event, and provides the 
		/// opportunity to reset the values in the LabelEdit.
		/// </summary>
		public string LabelEditText
		{
			get
			{
				return this.labelEditText;
			}

			// Set. This property can be modified within the ValidateLabelEdit Event.
			set
			{
				this.labelEditText = value;
			}
		}

		/// <summary>
		/// The text of the tree node before the LabelEdit was performed.
		/// </summary>
		public string OriginalText
		{
			get { return this.originalText; }
		}

		/// <summary>
		/// The UltraTreeNode being modified in LabelEdit.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.node; }
		}
	}

}
