using System;
using System.Drawing;
using System.Drawing.Imaging;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A UIElement object that represents the "text downarrow" glyph on the Toolbars 2003 style toolbar forms.
	/// </summary>
	public class QuickCustomizeBumped2003UIElement : ImageUIElementBase
	{
		private UltraToolbar toolbar = null;

		internal QuickCustomizeBumped2003UIElement( UIElement parentElement, UltraToolbar toolbar ) : base( parentElement )
		{
			this.toolbar = toolbar;
		}

		/// <summary>
		/// Provides access to the image.
		/// </summary>
		public override System.Drawing.Image Image
		{
			get
			{
				return this.toolbar.ToolbarsManager.GetQuickCustomizeBumped2003Bitmap( this.toolbar );
			}
			set
			{
				// The glyph always comes from the manager, so setting an image throws.
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_0" ) );
			}
		}

		/// <summary>
		/// Allow the derived classes to specify image attributes.
		/// </summary>
		protected override System.Drawing.Imaging.ImageAttributes GetImageAttributes( ref UIElementDrawParams drawParams )
		{
			ImageAttributes imgAttr = base.GetImageAttributes( ref drawParams );

			// Magenta is drawn black and cyan white.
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
