using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Editing a node's text: in the label edit box laid over the text, or in the node's editor
	/// when it uses one; and the editor owner that hands the nodes' values to editors.
	/// </summary>
	public partial class UltraTree
	{
		private UltraTreeEditorOwner editorOwner = null;
		private EmbeddableEditorBase defaultEditor = null;
		private bool inEndEdit = false;
		private AlphaBlendMode alphaBlendMode = AlphaBlendMode.Standard;
		private int nextHandle = 0;

		#region BeginEdit / EndEdit

		/// <summary>
		/// Puts the node in edit mode; false when it did not start (label editing is off for the
		/// node and not ignored, or the node has no element to edit over).
		/// </summary>
		internal bool BeginEdit( UltraTreeNode node, bool ignoreLabelEdit )
		{
			if ( null == node || this.inBeginEdit || ( !ignoreLabelEdit && !node.LabelEditResolved ) )
				return false;

			this.inBeginEdit = true;
			try
			{
				if ( !this.IsNodeInFullView( node ) )
					node.BringIntoView();

				this.UIElement.VerifyChildElements();

				TreeNodeUIElement nodeElement = node.UIElement;
				if ( null == nodeElement )
					return false;

				EmbeddableEditorBase editor = node.UseEditorResolved ? node.EditorResolved : null;
				if ( null != editor )
				{
					EmbeddableUIElementBase element = nodeElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
					return null != element && editor.EnterEditMode( element );
				}

				if ( null == this.labelEditNode )
					this.labelEditNode = new LabelEditNode( this );

				this.labelEditNode.SetupEdit( node );
				this.labelEditNode.Show( true );
				this.labelEditNode.Active = true;
				this.UIElement.DirtyChildElements( true );
				return true;
			}
			finally
			{
				this.inBeginEdit = false;
			}
		}

		/// <summary>
		/// Takes the node out of edit mode, keeping the edited text unless <paramref name="cancel"/>.
		/// </summary>
		internal void EndEdit( UltraTreeNode node, bool cancel )
		{
			if ( null == node || this.inEndEdit )
				return;

			this.inEndEdit = true;
			try
			{
				EmbeddableEditorBase editor = node.UseEditorResolved ? node.EditorResolved : null;
				if ( null != editor && editor.IsInEditMode )
				{
					object value = editor.Value;
					editor.ExitEditMode( true, !cancel );
					if ( !cancel )
						node.Text = null != value ? value.ToString() : string.Empty;
				}
				else if ( null != this.labelEditNode && this.labelEditNode.Active )
				{
					string text = this.labelEditNode.Text;
					this.labelEditNode.Active = false;
					this.labelEditNode.Show( false );
					if ( !cancel )
						node.Text = text;
				}

				node.InternalSetEditing( false );
				node.RecalcSize = true;
				this.UIElement.DirtyChildElements( true );
			}
			finally
			{
				this.inEndEdit = false;
			}
		}

		/// <summary>
		/// True while an edit is being ended.
		/// </summary>
		internal bool InEndEdit
		{
			get { return this.inEndEdit; }
		}

		#endregion BeginEdit / EndEdit

		#region Label edit box handlers

		/// <summary>
		/// Enter keeps the edit (unless the box is multiline), Escape cancels it.
		/// </summary>
		internal void LabelEdit_KeyDown( object sender, KeyEventArgs e )
		{
			UltraTreeNode node = this.ActiveNode;
			if ( null == node || !node.IsEditing )
				return;

			if ( e.KeyCode == Keys.Escape )
			{
				node.EndEdit( true );
				e.Handled = true;
			}
			else if ( e.KeyCode == Keys.Enter && e.Modifiers == Keys.None && !( (TextBox)sender ).Multiline )
			{
				node.EndEdit( false );
				e.Handled = true;
			}
		}

		/// <summary>
		/// Enter and Escape end the edit in KeyDown, so their characters are not typed.
		/// </summary>
		internal void LabelEdit_KeyPress( object sender, KeyPressEventArgs e )
		{
			if ( e.KeyChar == (char)Keys.Escape || ( e.KeyChar == '\r' && !( (TextBox)sender ).Multiline ) )
				e.Handled = true;
		}

		internal void LabelEdit_KeyUp( object sender, KeyEventArgs e )
		{
		}

		/// <summary>
		/// Leaving the edit box keeps the edit.
		/// </summary>
		internal void LabelEdit_LostFocus( object sender, EventArgs e )
		{
			UltraTreeNode node = this.ActiveNode;
			if ( !this.inEndEdit && null != node && node.IsEditing )
				node.EndEdit( false );
		}

		#endregion Label edit box handlers

		#region EditorOwner / DefaultEditor

		/// <summary>
		/// The owner through which editors get the nodes' values and settings.
		/// </summary>
		internal UltraTreeEditorOwner EditorOwner
		{
			get
			{
				if ( null == this.editorOwner )
					this.editorOwner = new UltraTreeEditorOwner( this );
				return this.editorOwner;
			}
		}

		/// <summary>
		/// The text editor that nodes use when they use an editor and none is set on them.
		/// </summary>
		internal EmbeddableEditorBase DefaultEditor
		{
			get
			{
				if ( null == this.defaultEditor )
					this.defaultEditor = new EditorWithText( this.EditorOwner );
				return this.defaultEditor;
			}
		}

		/// <summary>
		/// The editor set on the tree's Override, if any.
		/// </summary>
		internal EmbeddableEditorBase EditorResolved
		{
			get { return this.HasOverride ? this.overrideObj.EditorResolved : null; }
		}

		/// <summary>
		/// The control in which an Override looks up its editor control by name: the tree's form,
		/// or its parent when it is on no form.
		/// </summary>
		internal Control EditorControlContainer
		{
			get
			{
				Control form = this.FindForm();
				return null != form ? form : this.Parent;
			}
		}

		#endregion EditorOwner / DefaultEditor

		#region AlphaBlendMode

		/// <summary>
		/// How the tree's images are alpha blended.
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
			set
			{
				if ( this.alphaBlendMode != value )
				{
					this.alphaBlendMode = value;
					this.Invalidate();
				}
			}
		}

		#endregion AlphaBlendMode

		#region Helpers for nodes

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		/// <summary>
		/// A handle for a node, unique within the tree.
		/// </summary>
		internal int NextHandle
		{
			get { return ++this.nextHandle; }
		}

		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			if ( this.IsHandleCreated )
				this.AccessibilityNotifyClients( accEvent, childID );
		}

		internal AccessibleObject CreateNodeAccessibilityInstance( UltraTreeNode node )
		{
			return new UltraTreeNode.NodeAccessibleObject( node );
		}

		internal Infragistics.Win.ISelectionManager GetSelectionManager()
		{
			return this;
		}

		#endregion Helpers for nodes
	}

	/// <summary>
	/// Hands editors the text, font, appearance and settings of the tree's nodes.
	/// </summary>
	internal class UltraTreeEditorOwner : EmbeddableEditorOwnerBase
	{
		private UltraTree tree;

		internal UltraTreeEditorOwner( UltraTree tree )
		{
			this.tree = tree;
		}

		public override object GetValue( object ownerContext )
		{
			UltraTreeNode node = ownerContext as UltraTreeNode;
			return null != node ? node.Text : null;
		}

		public override Control GetControl( object ownerContext )
		{
			return this.tree;
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			UltraTreeNode node = ownerContext as UltraTreeNode;
			return null != node ? node.EditorResolved : null;
		}

		public override bool IsEnabled( object ownerContext )
		{
			UltraTreeNode node = ownerContext as UltraTreeNode;
			return null == node || node.EnabledResolved;
		}

		public override bool IsMultiLine( object ownerContext )
		{
			UltraTreeNode node = ownerContext as UltraTreeNode;
			return null != node && node.MultilineCached;
		}

		public override bool WrapText( object ownerContext )
		{
			return this.IsMultiLine( ownerContext );
		}

		public override bool DesignMode
		{
			get { return this.tree.IsDesignMode; }
		}

		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			UltraTreeNode node = ownerContext as UltraTreeNode;
			if ( null == node )
				return false;

			if ( node.IsEditing )
				node.ResolveLabelEditAppearance( ref appearance, ref requestedProps );
			else
				node.ResolveAppearance( ref appearance, ref requestedProps );
			return true;
		}
	}
}
