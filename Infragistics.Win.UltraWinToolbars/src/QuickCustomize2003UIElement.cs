using System;
using System.Drawing;
using System.Drawing.Imaging;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement that displays the image for a QuickCustomizeTool on a Office 2003 style toolbar.
	/// </summary>
	public class QuickCustomize2003UIElement : ImageUIElementBase
	{
		private UltraToolbar toolbar = null;

		internal QuickCustomize2003UIElement( UIElement parentElement,UltraToolbar toolbar) : base( parentElement )
		{
			this.toolbar = toolbar;
		}

		/// <summary>
		/// Provides acccess to the image
		/// </summary>
		public override System.Drawing.Image Image
		{
			get
			{
				return this.toolbar.ToolbarsManager.GetQuickCustomize2003Bitmap( this.toolbar );
			}
			set
			{
				// The image is produced by the toolbars manager for this toolbar, so assigning an
				// image is rejected.
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_0" ) );
			}
		}

		/// <summary>
		/// Allow the derived classes to specify image attributes.
		/// </summary>
        protected override System.Drawing.Imaging.ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
		{
			ImageAttributes imgAttr = base.GetImageAttributes( ref drawParams );
			
				// Magenta pixels in the glyph are drawn black and cyan pixels white.
				ColorMap[] maps = new ColorMap[2];
				maps[ 0 ] = new ColorMap();
				maps[ 0 ].NewColor = Color.Black;
				maps[ 0 ].OldColor = Color.Magenta;
				maps[ 1 ] = new ColorMap();
			
				maps[ 1 ].NewColor = Color.White;
				maps[ 1 ].OldColor = Color.Cyan;
				imgAttr.SetRemapTable( maps );

			return imgAttr;
		}

		/// <summary>
		/// Initializes the element.
		/// </summary>
		/// <param name="toolbar"></param>
		protected internal void Initialize(UltraToolbar toolbar)
		{
			this.toolbar = toolbar;
		}
	}
}
