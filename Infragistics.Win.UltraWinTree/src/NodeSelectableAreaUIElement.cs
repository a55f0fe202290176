using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The part of a node that selects it when clicked: its left images, image, text (or its
	/// editor's element) and right images, drawn with the node's resolved appearance.
	/// </summary>
	public class NodeSelectableAreaUIElement : UIElement
	{
		/// <summary>
		/// Initializes a new NodeSelectableAreaUIElement.
		/// </summary>
		public NodeSelectableAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		internal void InitializeNode( UltraTreeNode node )
		{
			this.PrimaryContext = node;
		}

		/// <summary>
		/// The node the element belongs to.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.GetContext( typeof( UltraTreeNode ) ) as UltraTreeNode; }
		}

		/// <summary>
		/// A click here is handed to the tree's selection strategy with the node.
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get { return this.Node; }
		}

		public override bool Enabled
		{
			get { return null != this.Node && this.Node.EnabledResolved; }
		}

		/// <summary>
		/// The active node shows a focus rectangle while the tree has the focus; in full row select
		/// mode the node element draws it instead.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraTree tree = this.Control as UltraTree;
				return null != tree && null != this.Node && this.Node.IsActive && tree.Focused && !tree.IsInFullRowSelectMode;
			}
		}

		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			ControlPaint.DrawFocusRectangle( drawParams.Graphics, this.Rect );
		}

		/// <summary>
		/// Lays out, from the left: the left images, the node's image, the text and the right
		/// images. The text's rectangle is kept on the node for label editing.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraTreeNode node = this.Node;
			UltraTree tree = this.Control as UltraTree;

			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			if ( null == node || null == tree )
				return;

			Rectangle rect = this.Rect;
			int x = rect.X;

			x = this.AddImages( oldElements, node, node.ShouldSerializeLeftImages() ? node.LeftImages : null, tree.LeftImagesSize, node.LeftImagesAlignment, x, rect );

			Size imageSize = node.ImageSizeResolved;
			if ( imageSize.Width > 0 )
			{
				Image image = node.Image;
				if ( null != image )
				{
					Rectangle imageRect = new Rectangle( x + 1, rect.Y + ( rect.Height - imageSize.Height ) / 2, imageSize.Width, imageSize.Height );
					this.AddImageElement( oldElements, image, imageRect );
				}
				x += imageSize.Width + tree.ImagePadding + 2;
			}

			Size rightImages = node.GetImagesSize( node.ShouldSerializeRightImages() ? node.RightImages : null, tree.RightImagesSize );
			Rectangle textRect = new Rectangle( x, rect.Y, Math.Max( 0, Math.Min( node.TextWidth, rect.Right - x - rightImages.Width ) ), rect.Height );
			if ( tree.IsInFullRowSelectMode )
				textRect.Width = Math.Max( 0, rect.Right - x - rightImages.Width );
			node.TextRectangle = textRect;

			EmbeddableEditorBase editor = node.UseEditorResolved ? node.EditorResolved : null;
			if ( null != editor )
			{
				EmbeddableUIElementBase previous = (EmbeddableUIElementBase)ExtractExistingElement( oldElements, editor.GetEmbeddableElementType(), true );
				EmbeddableUIElementBase editorElement = editor.GetEmbeddableElement( this, tree.EditorOwner, node, previous );
				editorElement.Rect = textRect;
				this.ChildElements.Add( editorElement );
			}
			else if ( !node.IsEditing )
			{
				NodeTextUIElement textElement = (NodeTextUIElement)ExtractExistingElement( oldElements, typeof( NodeTextUIElement ), true );
				if ( null == textElement )
					textElement = new NodeTextUIElement( this );
				textElement.Rect = textRect;
				this.ChildElements.Add( textElement );
			}

			this.AddImages( oldElements, node, node.ShouldSerializeRightImages() ? node.RightImages : null, tree.RightImagesSize, node.RightImagesAlignment, textRect.Right, rect );
		}

		private int AddImages( UIElementsCollection oldElements, UltraTreeNode node, ImagesCollection images, Size imageSize, VAlign alignment, int x, Rectangle rect )
		{
			if ( null == images )
				return x;

			for ( int i = 0; i < images.Count; i++ )
			{
				Image image = node.GetImageFromCollection( images, i );
				if ( null == image )
					continue;

				Size s = imageSize.IsEmpty ? image.Size : imageSize;
				int y = alignment == VAlign.Top ? rect.Y : alignment == VAlign.Bottom ? rect.Bottom - s.Height : rect.Y + ( rect.Height - s.Height ) / 2;
				this.AddImageElement( oldElements, image, new Rectangle( x, y, s.Width, s.Height ) );
				x += s.Width + 1;
			}

			return x;
		}

		private void AddImageElement( UIElementsCollection oldElements, Image image, Rectangle rect )
		{
			ImageUIElement element = (ImageUIElement)ExtractExistingElement( oldElements, typeof( ImageUIElement ), true );
			if ( null == element )
				element = new ImageUIElement( this, image );
			else
				element.Image = image;
			element.Scaled = image.Size != rect.Size;
			element.Rect = rect;
			this.ChildElements.Add( element );
		}
	}

	/// <summary>
	/// Draws the text of a node, as much of it as the node renders (its first line unless the node
	/// is multiline).
	/// </summary>
	public class NodeTextUIElement : TextUIElementBase
	{
		/// <summary>
		/// Initializes a new NodeTextUIElement.
		/// </summary>
		public NodeTextUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The node the text belongs to.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.GetContext( typeof( UltraTreeNode ) ) as UltraTreeNode; }
		}

		public override string Text
		{
			get { return null != this.Node ? this.Node.TextToRender : string.Empty; }
			set { }
		}

		public override bool WrapText
		{
			get { return null != this.Node && this.Node.MultilineCached; }
		}

		public override bool MultiLine
		{
			get { return null != this.Node && this.Node.MultilineCached; }
		}
	}
}
