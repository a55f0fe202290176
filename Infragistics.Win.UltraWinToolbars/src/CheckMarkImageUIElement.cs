using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for drawing checkmarks.  It overrides GetImageAttributes to add a ColorMap, so 
	/// Magenta will be mapped to the control text color.
	/// </summary>
	public class CheckMarkImageUIElement : ImageUIElement
	{
		/// <summary>
		/// Internal constructor
		/// </summary>
		/// <param name="parentElement"></param>
		/// <param name="image"></param>
		internal CheckMarkImageUIElement( UIElement parentElement, Image image ) : base( parentElement, image ) 
		{
		}		
		/// <summary>
		/// Overridden - Deals with  mapping magenta to the right color.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override ImageAttributes GetImageAttributes( ref UIElementDrawParams drawParams )
		{
			// The map is added to the base attributes, so their other settings are kept.
			ImageAttributes imageAttributes = base.GetImageAttributes (ref drawParams);

            Color checkedMenuColor = SystemColors.ControlText;

            // No map is set when ControlText is already magenta, since mapping a color to itself
            // would do nothing.
            if (checkedMenuColor != Color.Magenta)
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
