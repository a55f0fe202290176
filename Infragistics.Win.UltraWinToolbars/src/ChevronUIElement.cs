using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// We are using this UIElement to draw the chevrons that are drawn on the right/bottom of popup menu/toobars. Overrides GetImageAttributes 
	/// to map Magenta to the resolved ForeColor.
	/// </summary>
	public class ChevronUIElement : ImageUIElement
	{
		/// <summary>
		/// Magenta in the image acts as the placeholder color, which is recolored when drawn.
		/// </summary>
		internal ChevronUIElement( UIElement parentElement, Image image ) : base( parentElement, image ) 
		{
		}
        
		/// <summary>
		/// Overrides the ImageAttributes to add colormapping to the ForeColor
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override ImageAttributes GetImageAttributes( ref UIElementDrawParams drawParams )
		{			
			ImageAttributes imageAttributes = base.GetImageAttributes (ref drawParams);

            // The chevron follows the resolved fore color, so it matches the state, unlike the
            // check mark, which is always ControlText.
            Color checkedMenuColor = drawParams.AppearanceData.ForeColor;

            if ( checkedMenuColor != Color.Magenta )
            {
                ColorMap[] remapTable = new ColorMap[ 1 ];
                remapTable[ 0 ] = new ColorMap();
                remapTable[ 0 ].NewColor = checkedMenuColor;
                remapTable[ 0 ].OldColor = Color.Magenta;
                imageAttributes.SetRemapTable( remapTable );
            }

			return imageAttributes;
		}		
	}	

}
