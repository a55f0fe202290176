using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Utils=Infragistics.Shared.Serialization.Utils;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The node's constructors and the measuring of its size, which the node elements lay out.
	/// </summary>
	public partial class UltraTreeNode
	{
		#region Constructors

		/// <summary>
		/// Creates a node that belongs to no tree yet.
		/// </summary>
		public UltraTreeNode() : this( (UltraTree)null, null )
		{
		}

		/// <summary>
		/// Creates a node with a key and a text, that belongs to no tree yet.
		/// </summary>
		public UltraTreeNode( string key, string text ) : this( null, null, key, text )
		{
		}

		internal UltraTreeNode( UltraTree owningControl, UltraTreeNode parentNode ) : this( owningControl, parentNode, null, null )
		{
		}

		internal UltraTreeNode( UltraTree owningControl, UltraTreeNode parentNode, string key, string text )
		{
			this.InitDefaults();
			this.InternalSetOwningControl( owningControl, parentNode );

			if ( key != null && key.Length > 0 )
				this.Key = key;

			if ( text != null )
				this.text = text;
		}

		/// <summary>
		/// Deserialization constructor: reads back the values that GetObjectData writes.
		/// </summary>
		protected UltraTreeNode( SerializationInfo info, StreamingContext context )
		{
			this.InitDefaults();

			// The flag is written only when it is false, so a node saved without it had it set.
			this.forceSuppresionOfExpansionIndicator = true;

			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "CheckedState":
						this.checkState = (CheckState)Utils.DeserializeProperty( entry, typeof( CheckState ), this.checkState );
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
						break;
					case "LeftImages":
						this.leftImages = (ImagesCollection)Utils.DeserializeProperty( entry, typeof( ImagesCollection ), null );
						break;
					case "LeftImagesAlignment":
						this.leftImagesAlignment = (VAlign)Utils.DeserializeProperty( entry, typeof( VAlign ), this.leftImagesAlignment );
						break;
					case "RightImages":
						this.rightImages = (ImagesCollection)Utils.DeserializeProperty( entry, typeof( ImagesCollection ), null );
						break;
					case "RightImagesAlignment":
						this.rightImagesAlignment = (VAlign)Utils.DeserializeProperty( entry, typeof( VAlign ), this.rightImagesAlignment );
						break;
					case "Nodes":
						this.nodes = (TreeNodesCollection)Utils.DeserializeProperty( entry, typeof( TreeNodesCollection ), null );
						if ( null != this.nodes )
						{
							foreach ( UltraTreeNode child in this.nodes )
								child.SetParent( this );
						}
						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "Override":
						this.overrideObj = (Override)Utils.DeserializeProperty( entry, typeof( Override ), null );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "DataKey":
						this.dataKey = Utils.DeserializeObjectProperty( entry );
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty( entry, typeof( string ), this.text );
						break;
					case "Expanded":
						this.expanded = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.expanded );
						break;
					case "ForceSuppressionOfExpansionIndicator":
						this.forceSuppresionOfExpansionIndicator = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.forceSuppresionOfExpansionIndicator );
						break;
					case "OptionButtonCheckState":
						this.optionButtonCheckState = (CheckState)Utils.DeserializeProperty( entry, typeof( CheckState ), this.optionButtonCheckState );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
				}
			}
		}

		/// <summary>
		/// The defaults that the Reset and ShouldSerialize methods compare against; a node that is
		/// not in a visible list has the visible index -1.
		/// </summary>
		private void InitDefaults()
		{
			this.text = string.Empty;
			this.enabled = true;
			this.visible = true;
			this.leftImagesAlignment = VAlign.Middle;
			this.rightImagesAlignment = VAlign.Middle;
			this.visibleIndex = -1;
			this.cachedOverallTop = -1;
			this.index = -1;
		}

		#endregion Constructors

		#region ShouldSerializeSelected

		/// <summary>
		/// Selection is kept with the node only while it is selected.
		/// </summary>
		protected bool ShouldSerializeSelected()
		{
			return this.selected;
		}

		#endregion ShouldSerializeSelected

		#region Size

		/// <summary>
		/// The width of the node from its left edge (the indent area in front of it included) to
		/// the end of its right images, and the height of its tallest part without spacing.
		/// </summary>
		internal Size Size
		{
			get
			{
				int height, width;
				this.CalcItemSizeInternal( out height, out width );
				return this.size;
			}
		}

		/// <summary>
		/// The width in front of the node's selectable area: the indent area (which holds the
		/// expansion indicator) and the check box space.
		/// </summary>
		internal int PreSelectableAreaWidth
		{
			get
			{
				int width = 0;

				if ( null != this.owningControl && ( !this.IsRootLevelNode || this.owningControl.ShouldIndentRootLevel ) )
					width = this.owningControl.Indent;

				if ( this.IsStyleCheckBox || this.ReserveCheckBoxSpaceResolved || this.IsStyleOptionButton )
					width += CHECKBOX_WIDTH + 3;

				return width;
			}
		}

		/// <summary>
		/// The size that the images of the collection take side by side, each at <paramref name="imageSize"/>
		/// or, when that is empty, at its own size.
		/// </summary>
		internal Size GetImagesSize( ImagesCollection images, Size imageSize )
		{
			Size total = Size.Empty;

			if ( null == images )
				return total;

			for ( int i = 0; i < images.Count; i++ )
			{
				Image image = this.GetImageFromCollection( images, i );
				if ( null == image )
					continue;

				Size s = imageSize.IsEmpty ? image.Size : imageSize;
				total.Width += s.Width + 1;
				total.Height = Math.Max( total.Height, s.Height );
			}

			return total;
		}

		/// <summary>
		/// The image at <paramref name="index"/>: an Image, or an index or key into the tree's image list.
		/// </summary>
		internal Image GetImageFromCollection( ImagesCollection images, int index )
		{
			object value = images[ index ];

			if ( value is Image )
				return (Image)value;

			ImageList imageList = null != this.owningControl ? this.owningControl.ImageList : null;
			if ( null == imageList )
				return null;

			if ( value is int && (int)value >= 0 && (int)value < imageList.Images.Count )
				return imageList.Images[ (int)value ];

			if ( value is string && imageList.Images.ContainsKey( (string)value ) )
				return imageList.Images[ (string)value ];

			return null;
		}

		/// <summary>
		/// Measures the node when the tree's metrics changed since it was last measured (or when
		/// RecalcSize marked it): the text with the node's resolved font, the image, the left and
		/// right images and the space in front of them. The text's offset from the node's left edge
		/// is kept for editing.
		/// </summary>
		internal void CalcItemSizeInternal( out int height, out int width )
		{
			if ( null != this.owningControl &&
				( 0 == this.metricsVersion || this.metricsVersion != this.owningControl.MetricsVersion ) )
			{
				this.multilineCached = this.MultilineResolved && this.Text.IndexOf( '\n' ) >= 0;
				this.singleLineText = null;
				this.unconstrainedTextSize = Size.Empty;

				Graphics gr = DrawUtility.GetCachedGraphics( this.owningControl );
				Size labelSize;
				try
				{
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
					this.ResolveAppearance( ref appData, ref requestedProps );

					Font useFont = this.owningControl.Font;
					Font font = appData.HasFontData ? appData.CreateFont( useFont ) : null;
					if ( null != font )
						useFont = font;

					labelSize = this.CalculateLabelSize( gr, useFont, this.TextToRender, this.multilineCached,
						this.IsEditing, 0, 0, true );

					if ( null != font )
						font.Dispose();
				}
				finally
				{
					DrawUtility.ReleaseCachedGraphics( gr );
				}

				Size imageSize = this.ImageSizeResolved;
				this.imageWidth = imageSize.Width;
				this.imageHeight = imageSize.Height;

				Size leftImages = this.GetImagesSize( this.leftImages, this.owningControl.LeftImagesSize );
				Size rightImages = this.GetImagesSize( this.rightImages, this.owningControl.RightImagesSize );

				int imageAreaWidth = this.imageWidth > 0 ? this.imageWidth + this.owningControl.ImagePadding + 2 : 0;

				this.textWidth = labelSize.Width;
				this.textOffset = this.PreSelectableAreaWidth + leftImages.Width + imageAreaWidth;

				int itemHeight = Math.Max( labelSize.Height, Math.Max( this.imageHeight, Math.Max( leftImages.Height, rightImages.Height ) ) );
				if ( this.IsStyleCheckBox || this.IsStyleOptionButton )
					itemHeight = Math.Max( itemHeight, CHECKBOX_WIDTH + 2 );

				this.size = new Size( this.textOffset + this.textWidth + rightImages.Width + 2, itemHeight );
				this.metricsVersion = this.owningControl.MetricsVersion;
			}

			height = this.size.Height;
			width = this.size.Width;
		}

		#endregion Size
	}
}
