/*
 * Holds the tree's key-to-action mappings and fills them with a default set. Each default entry
 * pairs a key and a tree action with two state masks and two modifier masks. Going by the entries,
 * the third argument lists states that must be off and the fourth states that must be on. The
 * fifth lists modifiers that must be up and the sixth modifiers that must be down. The tree tests
 * keys against these entries with its CurrentState, as IsInputKey does when deciding whether a key
 * belongs to it.
 */
using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The tree's key action mappings, loaded with the default keys of its actions.
	/// </summary>
	public class TreeKeyActionMappingsCollection : KeyActionMappingsBase
	{
		/// <summary>
		/// Only passes 32 to the base constructor; the entries themselves are added by
		/// LoadDefaultMappings.
		/// </summary>
		public TreeKeyActionMappingsCollection() : base( 32 )
		{
		}

		/// <summary>
		/// Loads the default mappings: the arrow, page and home/end keys move through the visible
		/// nodes (with Ctrl, without selecting), Right/Left and +/-/* expand and collapse, Space
		/// checks, F2/Escape/Enter edit, Delete and Ctrl+X/C/V work on the selected nodes.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// An empty mask. As the third argument it forbids nothing, so Escape and Enter still
			// apply during an edit. As the fourth it requires nothing, so Ctrl+X, Ctrl+C and
			// Ctrl+V need no active node.
			const UltraTreeState none = 0;
			const UltraTreeState active = UltraTreeState.ActiveNode;
			// Every entry except Escape and Enter forbids this state, so arrows, Space, Delete and
			// the rest are not tree actions while a node is being edited; Escape and Enter require
			// it.
			const UltraTreeState editing = UltraTreeState.IsInEditMode;

			// Worked case: Right on a collapsed, not-edited active node with children gives
			// ActiveNode | ActiveNodeHasChildren, which meets its required mask and holds neither
			// forbidden flag, so it expands. Once expanded, ActiveNodeExpanded blocks that entry
			// and Left's requirement is met instead. Down with Ctrl fails the first Down entry,
			// which forbids Ctrl, and matches NextNodeNoSelect, which requires it.
			TreeKeyActionMapping[] defaultMappings = new TreeKeyActionMapping[]
			{
				new TreeKeyActionMapping( Keys.Down, UltraTreeAction.NextNode, editing, active, SpecialKeys.AltCtrl, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.Up, UltraTreeAction.PrevNode, editing, active, SpecialKeys.AltCtrl, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.Home, UltraTreeAction.FirstNode, editing, active, SpecialKeys.AltCtrl, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.End, UltraTreeAction.LastNode, editing, active, SpecialKeys.AltCtrl, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.PageUp, UltraTreeAction.PageUp, editing, active, SpecialKeys.AltCtrl, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.PageDown, UltraTreeAction.PageDown, editing, active, SpecialKeys.AltCtrl, SpecialKeys.None ),

				new TreeKeyActionMapping( Keys.Down, UltraTreeAction.NextNodeNoSelect, editing, active, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new TreeKeyActionMapping( Keys.Up, UltraTreeAction.PrevNodeNoSelect, editing, active, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new TreeKeyActionMapping( Keys.Home, UltraTreeAction.FirstNodeNoSelect, editing, active, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new TreeKeyActionMapping( Keys.End, UltraTreeAction.LastNodeNoSelect, editing, active, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new TreeKeyActionMapping( Keys.PageUp, UltraTreeAction.PageUpNoSelect, editing, active, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new TreeKeyActionMapping( Keys.PageDown, UltraTreeAction.PageDownNoSelect, editing, active, SpecialKeys.Alt, SpecialKeys.Ctrl ),

				new TreeKeyActionMapping( Keys.Right, UltraTreeAction.ExpandNode, editing | UltraTreeState.ActiveNodeExpanded, active | UltraTreeState.ActiveNodeHasChildren, SpecialKeys.All, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.Left, UltraTreeAction.CollapseNode, editing, active | UltraTreeState.ActiveNodeExpanded, SpecialKeys.All, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.Add, UltraTreeAction.ExpandNode, editing, active, SpecialKeys.All, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.Subtract, UltraTreeAction.CollapseNode, editing, active, SpecialKeys.All, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.Multiply, UltraTreeAction.ExpandAllNode, editing, active, SpecialKeys.All, SpecialKeys.None ),

				new TreeKeyActionMapping( Keys.Space, UltraTreeAction.ToggleCheckbox, editing, active | UltraTreeState.ActiveNodeIsCheckBox, SpecialKeys.All, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.Space, UltraTreeAction.CheckOptionButton, editing, active | UltraTreeState.ActiveNodeIsOptionButton, SpecialKeys.All, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.Space, UltraTreeAction.SelectActiveNode, editing, active, SpecialKeys.Alt, SpecialKeys.Ctrl ),

				new TreeKeyActionMapping( Keys.F2, UltraTreeAction.EnterEditMode, editing, active, SpecialKeys.All, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.Escape, UltraTreeAction.ExitEditMode, none, active | editing, SpecialKeys.All, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.Enter, UltraTreeAction.ExitEditModeAndSave, none, active | editing, SpecialKeys.All, SpecialKeys.None ),

				new TreeKeyActionMapping( Keys.Delete, UltraTreeAction.DeleteNodes, editing, active, SpecialKeys.All, SpecialKeys.None ),
				new TreeKeyActionMapping( Keys.X, UltraTreeAction.Cut, editing, none, SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl ),
				new TreeKeyActionMapping( Keys.C, UltraTreeAction.Copy, editing, none, SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl ),
				new TreeKeyActionMapping( Keys.V, UltraTreeAction.Paste, editing, none, SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl ),
			};

			// Entries are added in the array order above; Space and each navigation key appear in
			// more than one entry, told apart only by their masks.
			foreach ( TreeKeyActionMapping mapping in defaultMappings )
				this.Add( mapping );
		}

		/// <summary>
		/// Gets the mapping at the specified index.
		/// </summary>
		public new TreeKeyActionMapping this[ int index ]
		{
			get
			{
				// Runs before GetItem on every indexed read.
				this.VerifyMappingsAreLoaded();
				// The new keyword hides the base indexer, so callers reading through this
				// collection's type get TreeKeyActionMapping without casting.
				return (TreeKeyActionMapping)this.GetItem( index );
			}
		}
	}
}
