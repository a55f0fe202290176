using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	public delegate void AfterNodeChangedEventHandler( object sender, NodeEventArgs e );
	public delegate void BeforeNodeChangedEventHandler( object sender, CancelableNodeEventArgs e );
	public delegate void BeforeCheckEventHandler( object sender, BeforeCheckEventArgs e );
	public delegate void BeforeNodeSelectEventHandler( object sender, BeforeSelectEventArgs e );
	public delegate void AfterNodeSelectEventHandler( object sender, SelectEventArgs e );
	public delegate void TreeScrollEventHandler( object sender, TreeScrollEventArgs e );

	/// <summary>
	/// The tree's licence, its events, its key action mappings and the state and node choice that
	/// the key actions use.
	/// </summary>
	[LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) )]
	[UltraLicense( "UltraTree" )]
	public partial class UltraTree
	{
		private UltraLicense license = null;
		private TreeKeyActionMappingsCollection keyActionMappings = null;

		public UltraTree()
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraTree ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#region Events

		public event BeforeNodeChangedEventHandler BeforeActivate;
		public event AfterNodeChangedEventHandler AfterActivate;
		public event BeforeNodeSelectEventHandler BeforeSelect;
		public event AfterNodeSelectEventHandler AfterSelect;
		public event BeforeNodeChangedEventHandler BeforeExpand;
		public event AfterNodeChangedEventHandler AfterExpand;
		public event BeforeNodeChangedEventHandler BeforeCollapse;
		public event AfterNodeChangedEventHandler AfterCollapse;
		public event BeforeCheckEventHandler BeforeCheck;
		public event AfterNodeChangedEventHandler AfterCheck;
		public event TreeScrollEventHandler Scroll;
		public event EventHandler SelectionDragStart;

		/// <summary>
		/// Raises the event with the given id to its handlers when the event manager has it enabled,
		/// marking it in progress while the handlers run.
		/// </summary>
		internal void FireEvent( TreeEventIds id, EventArgs e )
		{
			if ( !this.EventManager.CanFireEvent( id ) )
				return;

			Delegate handler = null;
			switch ( id )
			{
				case TreeEventIds.BeforeActivate: handler = this.BeforeActivate; break;
				case TreeEventIds.AfterActivate: handler = this.AfterActivate; break;
				case TreeEventIds.BeforeSelect: handler = this.BeforeSelect; break;
				case TreeEventIds.AfterSelect: handler = this.AfterSelect; break;
				case TreeEventIds.BeforeExpand: handler = this.BeforeExpand; break;
				case TreeEventIds.AfterExpand: handler = this.AfterExpand; break;
				case TreeEventIds.BeforeCollapse: handler = this.BeforeCollapse; break;
				case TreeEventIds.AfterCollapse: handler = this.AfterCollapse; break;
				case TreeEventIds.BeforeCheck: handler = this.BeforeCheck; break;
				case TreeEventIds.AfterCheck: handler = this.AfterCheck; break;
				case TreeEventIds.Scroll: handler = this.Scroll; break;
				case TreeEventIds.SelectionDragStart: handler = this.SelectionDragStart; break;
			}

			if ( handler == null )
				return;

			this.EventManager.IncrementInProgress( id );
			try
			{
				handler.DynamicInvoke( this, e ?? EventArgs.Empty );
			}
			catch ( System.Reflection.TargetInvocationException ex )
			{
				throw ex.InnerException;
			}
			finally
			{
				this.EventManager.DecrementInProgress( id );
			}
		}

		#endregion Events

		#region Key actions

		/// <summary>
		/// The mappings of keys to the tree's actions.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TreeKeyActionMappingsCollection KeyActionMappings
		{
			get
			{
				if ( this.keyActionMappings == null )
					this.keyActionMappings = new TreeKeyActionMappingsCollection();
				return this.keyActionMappings;
			}
		}

		/// <summary>
		/// The state of the tree that the key action mappings test.
		/// </summary>
		[Browsable( false )]
		public UltraTreeState CurrentState
		{
			get
			{
				UltraTreeState state = 0;
				UltraTreeNode node = this.ActiveNode;
				if ( node == null )
					return state;

				state |= UltraTreeState.ActiveNode;
				if ( node.IsEditing )
					state |= UltraTreeState.IsInEditMode;
				if ( node.Expanded )
					state |= UltraTreeState.ActiveNodeExpanded;
				if ( node.HasNodes && node.Nodes.Count > 0 )
					state |= UltraTreeState.ActiveNodeHasChildren;
				if ( node.NodeStyleResolved == NodeStyle.CheckBox || node.NodeStyleResolved == NodeStyle.CheckBoxTriState )
					state |= UltraTreeState.ActiveNodeIsCheckBox;
				if ( node.NodeStyleResolved == NodeStyle.OptionButton )
					state |= UltraTreeState.ActiveNodeIsOptionButton;
				return state;
			}
		}

		/// <summary>
		/// Keys mapped to an action in the current state go to the tree rather than to the form.
		/// </summary>
		protected override bool IsInputKey( Keys keyData )
		{
			if ( base.IsInputKey( keyData ) )
				return true;

			return this.KeyActionMappings.IsKeyMapped( keyData, (long)this.CurrentState );
		}

		/// <summary>
		/// Returns the node that a selecting navigation action moves to from the active node, or
		/// null when there is none.
		/// </summary>
		internal UltraTreeNode GetSelectableItem( UltraTreeAction actionCode, ref bool shift, bool control )
		{
			UltraTreeNode active = this.ActiveNode;
			UltraTreeNode node = null;

			switch ( actionCode )
			{
				case UltraTreeAction.NextNode:
					node = active != null ? active.NextVisibleNode : null;
					break;
				case UltraTreeAction.PrevNode:
					node = active != null ? active.PrevVisibleNode : null;
					break;
				case UltraTreeAction.FirstNode:
					node = this.nodes != null && this.nodes.Count > 0 ? this.nodes[0] : null;
					break;
				case UltraTreeAction.LastNode:
					node = this.LastVisibleNode;
					break;
				case UltraTreeAction.PageUp:
					node = this.InternalTopNode;
					break;
				case UltraTreeAction.PageDown:
					node = this.BottomVisibleNode;
					break;
			}

			// The node moved to is scrolled fully into view before it is selected.
			if ( node != null && !this.IsNodeInFullView( node ) )
				this.ScrollNodeIntoView( node, false );

			return node;
		}

		#endregion Key actions
	}
}
