/*
 * Tests navigation behaviour of UltraTree on a form filled the way the main window fills its
 * trees. TreeForm builds three root nodes with keyed children and records the keys from every
 * AfterSelect and AfterExpand event. It also drives mouse clicks and key presses straight into the
 * tree's UI element. Each test gets a new TreeForm, shown and pumped in the constructor and
 * disposed afterwards. The tests cover expanding, selecting, arrow keys, key uniqueness, the
 * visible order, label editing, repositioning and sorting, and saving and loading.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Tree.Tests
{
	// A form with a navigation tree filled as MainForm fills its trees: keyed nodes made on their
	// own and added with AddRange, children added to a node before it joins the tree.
	class TreeForm : Form
	{
		/// <summary>
		/// Selected and Expanded record event keys in the order they fire; tests compare them
		/// whole.
		/// </summary>
		public readonly UltraTree Tree = new UltraTree( );
		public readonly List<string> Selected = new List<string>( );
		public readonly List<string> Expanded = new List<string>( );

		public TreeForm( )
		{
			// Children are added before their parent joins the tree. Employees holds e1 and e2,
			// Clients holds c1, and c1 holds p1. Reports has no children.
			UltraTreeNode employees = new UltraTreeNode( );
			employees.Key = "employees";
			employees.Text = "Employees";
			employees.Nodes.Add( new UltraTreeNode( "e1", "Alice" ) );
			employees.Nodes.Add( new UltraTreeNode( "e2", "Bob" ) );
			UltraTreeNode clients = new UltraTreeNode( "clients", "Clients" );
			UltraTreeNode acme = new UltraTreeNode( "c1", "Acme" );
			acme.Nodes.Add( new UltraTreeNode( "p1", "Audit" ) );
			clients.Nodes.Add( acme );

			this.Tree.HideSelection = false;
			this.Tree.Location = new Point( 0, 0 );
			this.Tree.Size = new Size( 200, 200 );
			this.Tree.Nodes.AddRange( new UltraTreeNode[] { employees, clients, new UltraTreeNode( "reports", "Reports" ) } );
			// When the selection becomes empty, the handler records an empty string, so every
			// event still adds one entry.
			this.Tree.AfterSelect += ( s, e ) => this.Selected.Add( e.NewSelections.Count > 0 ? e.NewSelections[0].Key : "" );
			this.Tree.AfterExpand += ( s, e ) => this.Expanded.Add( e.TreeNode.Key );
			this.Controls.Add( this.Tree );
			this.ClientSize = new Size( 220, 220 );
			this.StartPosition = FormStartPosition.Manual;
			this.Location = new Point( 0, 0 );
		}

		/// <summary>
		/// The tree's root UI element; Click, Key and ElementOf all go through it.
		/// </summary>
		public ControlUIElementBase Element { get { return (ControlUIElementBase)this.Tree.UIElement; } }

		/// <summary>
		/// Presses and releases the left button at the centre of the element's rectangle. The
		/// events go straight to the element's mouse handling rather than through window messages.
		/// </summary>
		public void Click( UIElement element )
		{
			Rectangle r = element.Rect;
			MouseEventArgs e = new MouseEventArgs( MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0 );
			this.Element.ProcessMouseDown( e );
			this.Element.ProcessMouseUp( e );
			Application.DoEvents( );
		}

		public void Key( Keys key )
		{
			this.Element.ProcessKeyDown( new KeyEventArgs( key ) );
			Application.DoEvents( );
		}

		/// <summary>
		/// VerifyChildElements rebuilds the child elements after an expand or collapse. Without it,
		/// the search could find stale elements. The result is null when the node has no shown
		/// element of that type, and the collapse check relies on this.
		/// </summary>
		public UIElement ElementOf( Type type, UltraTreeNode node )
		{
			this.Element.VerifyChildElements( );
			return this.Element.GetDescendant( type, node );
		}
	}

	public class TreeTests : IDisposable
	{
		readonly TreeForm form = new TreeForm( );

		public TreeTests( )
		{
			this.form.Show( );
			Application.DoEvents( );
		}

		public void Dispose( )
		{
			this.form.Dispose( );
		}

		[Fact]
		public void ClickingTheIndicatorExpandsAndClickingATextSelectsTheNode( )
		{
			UltraTree tree = this.form.Tree;
			UltraTreeNode employees = tree.Nodes["employees"];

			this.form.Click( this.form.ElementOf( typeof( Infragistics.Win.UltraWinTree.ExpansionIndicatorUIElement ), employees ) );

			Assert.True( employees.Expanded );
			Assert.Equal( new[] { "employees" }, this.form.Expanded );
			UltraTreeNode bob = employees.Nodes["e2"];
			UIElement bobText = this.form.ElementOf( typeof( NodeTextUIElement ), bob );
			Assert.NotNull( bobText );

			this.form.Click( bobText );

			Assert.Same( bob, tree.ActiveNode );
			Assert.Equal( "e2", tree.SelectedNodes[0].Key );
			Assert.Equal( new[] { "e2" }, this.form.Selected );

			this.form.Click( this.form.ElementOf( typeof( Infragistics.Win.UltraWinTree.ExpansionIndicatorUIElement ), employees ) );
			Assert.False( employees.Expanded );
			Assert.Null( this.form.ElementOf( typeof( NodeTextUIElement ), bob ) );
		}

		[Fact]
		public void ArrowKeysMoveTheSelectionThroughTheVisibleNodesAndExpandThem( )
		{
			UltraTree tree = this.form.Tree;
			// Selecting Employees fires AfterSelect, so the list is cleared to keep only the keys
			// that the arrow keys cause.
			tree.Nodes[0].Selected = true;
			this.form.Selected.Clear( );

			// Worked through: Down moves to Clients, Right expands it, Down moves to c1, Right
			// expands c1, and Down moves to p1. That gives the selections clients, c1, p1 and the
			// expansions clients, c1.
			this.form.Key( Keys.Down );
			this.form.Key( Keys.Right );
			this.form.Key( Keys.Down );
			this.form.Key( Keys.Right );
			this.form.Key( Keys.Down );

			Assert.Equal( new[] { "clients", "c1", "p1" }, this.form.Selected );
			Assert.Equal( new[] { "clients", "c1" }, this.form.Expanded );
			Assert.Equal( "p1", tree.ActiveNode.Key );

			// Up goes back to c1 and Left collapses it. This takes p1 out of the visible order, so
			// Reports follows c1.
			this.form.Key( Keys.Up );
			this.form.Key( Keys.Left );

			Assert.Equal( "c1", tree.ActiveNode.Key );
			Assert.False( tree.ActiveNode.Expanded );
			Assert.Equal( "reports", tree.ActiveNode.NextVisibleNode.Key );
		}

		[Fact]
		public void KeysAreUniqueAcrossTheWholeTreeAndFreedWhenTheirNodesGo( )
		{
			UltraTree tree = this.form.Tree;
			UltraTreeNode other = new UltraTreeNode( "other", "Other" );
			other.Nodes.Add( new UltraTreeNode( "p1", "Second audit" ) );

			// "p1" is two levels down under Clients: a branch bringing it again is refused whole.
			Assert.Throws<ArgumentException>( ( ) => tree.Nodes.Add( other ) );
			Assert.False( tree.Nodes.Exists( "other" ) );
			// Renaming a node to a key already in use elsewhere is refused, and the node keeps its
			// key.
			Assert.Throws<ArgumentException>( ( ) => tree.Nodes["reports"].Key = "e1" );
			Assert.Equal( "reports", tree.Nodes[2].Key );

			// Removing c1 also removes p1 beneath it, which frees p1 so the other branch can now
			// be added.
			tree.Nodes["clients"].Nodes["c1"].Remove( );
			tree.Nodes.Add( other );

			Assert.Same( other, tree.Nodes["other"] );
			Assert.Equal( "p1", other.Nodes[0].Key );

			// The report tree is cleared and filled again with the same keys.
			tree.Nodes.Clear( );
			// After Clear, the key other is free again.
			tree.Nodes.Add( new UltraTreeNode( "other", "Other" ) );
			Assert.Single( tree.Nodes );
		}

		[Fact]
		public void CollapsedBranchesDropOutOfTheVisibleOrder( )
		{
			UltraTree tree = this.form.Tree;
			UltraTreeNode clients = tree.Nodes["clients"];
			clients.ExpandAll( );

			// With Clients fully expanded, the visible order runs clients, c1, p1, reports.
			Assert.Equal( "p1", clients.Nodes["c1"].NextVisibleNode.Key );
			Assert.Equal( "reports", clients.Nodes["c1"].Nodes["p1"].NextVisibleNode.Key );
			Assert.Equal( "c1", clients.Nodes["c1"].Nodes["p1"].PrevVisibleNode.Key );

			tree.CollapseAll( );

			Assert.Equal( "reports", clients.NextVisibleNode.Key );
			Assert.Equal( "clients", tree.Nodes["reports"].PrevVisibleNode.Key );
			Assert.False( clients.Nodes["c1"].IsInView );
		}
	
		[Fact]
		public void F2EditsTheActiveNodesTextWhichEnterKeepsAndEscapeDrops( )
		{
			UltraTree tree = this.form.Tree;
			UltraTreeNode reports = tree.Nodes["reports"];
			// Label editing must be switched on, or F2 starts no edit.
			tree.Override.LabelEdit = DefaultableBoolean.True;
			tree.ActiveNode = reports;

			this.form.Key( Keys.F2 );
			Assert.True( reports.IsEditing );
			// The editor is the only visible TextBox among the tree's child controls.
			TextBox box = Assert.Single( tree.Controls.OfType<TextBox>( ), b => b.Visible );
			box.Text = "Reports 2026";
			this.form.Key( Keys.Enter );

			Assert.False( reports.IsEditing );
			Assert.Equal( "Reports 2026", reports.Text );

			this.form.Key( Keys.F2 );
			// The second edit reuses the same TextBox found for the first one.
			box.Text = "Dropped";
			this.form.Key( Keys.Escape );

			Assert.False( reports.IsEditing );
			Assert.Equal( "Reports 2026", reports.Text );
			Assert.False( box.Visible );
		}

		/// <summary>
		/// Orders nodes by their Text using the culture-aware string.Compare.
		/// </summary>
		class ByText : System.Collections.IComparer
		{
			public int Compare( object x, object y )
			{
				return string.Compare( ( (UltraTreeNode)x ).Text, ( (UltraTreeNode)y ).Text );
			}
		}

		[Fact]
		public void NodesMovedOrAddedToASortedTreeLandWhereAsked( )
		{
			UltraTree tree = this.form.Tree;
			UltraTreeNode alice = tree.Nodes["employees"].Nodes["e1"];

			// Last beside a root node: the end of the root list.
			alice.Reposition( tree.Nodes["reports"], NodePosition.Last );
			Assert.Equal( new[] { "employees", "clients", "reports", "e1" }, tree.Nodes.Cast<UltraTreeNode>( ).Select( n => n.Key ) );

			// The first visible node, with only deeper nodes below it, moved to the end of its list.
			tree.Nodes["clients"].Remove( );
			tree.Nodes["reports"].Remove( );
			alice.Remove( );
			UltraTreeNode employees = tree.Nodes["employees"];
			employees.Expanded = true;
			// Repositioning the only root into its own collection leaves one node, Employees
			// itself.
			employees.Reposition( tree.Nodes );
			Assert.Same( employees, Assert.Single( tree.Nodes ) );

			// A comparer's order is turned round for a descending sort, on insert as on sort.
			tree.Nodes.Clear( );
			tree.Override.SortComparer = new ByText( );
			// Ascending by text the order is Alice, Bob, Carol. Descending reverses it, so the
			// keys come out c, b, a whatever order they were added in.
			tree.Override.Sort = SortType.Descending;
			tree.Nodes.Add( "b", "Bob" );
			tree.Nodes.Add( "a", "Alice" );
			tree.Nodes.Add( "c", "Carol" );
			Assert.Equal( new[] { "c", "b", "a" }, tree.Nodes.Cast<UltraTreeNode>( ).Select( n => n.Key ) );
		}

		/// <summary>
		/// Runs once with the binary format and once with XML; both must round-trip the same way.
		/// </summary>
		[Theory]
		[InlineData( true )]
		[InlineData( false )]
		public void ASavedTreeLoadsBackWithItsNodesAndSettings( bool binary )
		{
			UltraTree tree = this.form.Tree;
			tree.Nodes["clients"].Expanded = true;
			tree.Indent = 24;
			System.IO.MemoryStream stream = new System.IO.MemoryStream( );
			if ( binary )
				tree.SaveAsBinary( stream );
			else
				tree.SaveAsXml( stream );

			// The target tree already holds a node, and the saved nodes must come out first after
			// loading.
			UltraTree loaded = new UltraTree( );
			loaded.Nodes.Add( "old", "Replaced" );
			// The stream is rewound because saving left it at its end.
			stream.Position = 0;
			if ( binary )
				loaded.LoadFromBinary( stream );
			else
				loaded.LoadFromXml( stream );

			Assert.Equal( 24, loaded.Indent );
			Assert.Equal( new[] { "employees", "clients", "reports" }, new[] { loaded.Nodes[0].Key, loaded.Nodes[1].Key, loaded.Nodes[2].Key } );
			UltraTreeNode clients = loaded.Nodes["clients"];
			Assert.True( clients.Expanded );
			Assert.Equal( "Audit", clients.Nodes["c1"].Nodes["p1"].Text );
			// Loaded nodes belong to the tree that loaded them, down to the deepest level.
			Assert.Same( loaded, clients.Nodes["c1"].Nodes["p1"].Control );
			// Keys from the load are registered, so p1 cannot be added a second time.
			Assert.Throws<ArgumentException>( ( ) => loaded.Nodes.Add( "p1", "Again" ) );
		}
	}
}
