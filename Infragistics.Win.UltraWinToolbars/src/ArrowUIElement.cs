using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ArrowUIElement

	/// <summary>
	/// The ArrowUIElement class is a concrete implementation of ImageUIElementBase that is specifically designed to display the Up and Down arrows used with the ToolbarsManager PopupTools.
	/// </summary>
	public class ArrowUIElement : ImageUIElementBase
	{
		private ArrowOrientation				orientation;
		private ArrowSize						size;
        private UltraToolbarsManager			toolbarsManager = null;

		#region Base Class Overrides

		/// <summary>
		/// Creates an arrow element with the specified orientation and size.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="toolbarsManager">The toolbars manager that supplies the arrow bitmaps.</param>
		/// <param name="orientation">The direction of the arrow.</param>
		/// <param name="size">The size of the arrow.</param>
		public ArrowUIElement (UIElement parentElement, UltraToolbarsManager toolbarsManager, ArrowOrientation orientation, ArrowSize size) : base (parentElement)
		{
			this.toolbarsManager = toolbarsManager;
			this.orientation	 = orientation;
			this.size			 = size;
		}

		/// <summary>
		/// The Image property should never be used in the ArrowUIElement.  Instead you should set the ArrowOrientation and ArrowSize properties.
		/// </summary>
		public override System.Drawing.Image Image
		{
			get
			{
				// Bitmaps come from the manager per orientation and size. Initialize swaps the
				// pair without a setter, and the setter always throws.
				return this.toolbarsManager.GetArrowBitmap (this.orientation, this.size);
			}
			set
			{
				throw new System.NotSupportedException ( SR.GetString("LE_V2_Exception_0") );
			}
		}

		/// <summary>
		/// Overide of the base class GetImageAttributes.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
		{
			ImageAttributes ia = base.GetImageAttributes(ref drawParams);
			Color foreColor = drawParams.AppearanceData.ForeColor;
			// Magenta pixels in the arrow bitmap are remapped to the resolved fore color, so one
			// bitmap serves every color. When the fore color is magenta itself, no remap is
			// needed.
			if (Color.Magenta != foreColor)
			{
				ColorMap[] colorMapList = new ColorMap[1];
				colorMapList[0] = new ColorMap();
				colorMapList[0].NewColor = foreColor;
				colorMapList[0].OldColor = Color.Magenta;				
				ia.SetRemapTable (colorMapList);
			}
			return ia;
		}
		#endregion //Base Class Overrides

		#region ArrowOrientaion Enumeration

		/// <summary>Used by the GetArrowBitmap property stucture to return a bitmap of the each style and orientation</summary>
		public enum ArrowOrientation
		{
			/// <summary>
			/// Set to Down
			/// </summary>
			Down, 
			/// <summary>
			/// Set to Up
			/// </summary>
			Up, 
			/// <summary>
			/// Set to Right
			/// </summary>
			Right, 
			/// <summary>
			/// Set to Left
			/// </summary>
			Left,
		}
		#endregion Arrow Orientation

		#region ArrowSize Enumeration

		/// <summary>Used by the GetArrowBitmap property stucture to return a bitmap of the each style and orientation</summary>
		public enum ArrowSize
		{
			/// <summary>
			/// Set to Small
			/// </summary>
			Small, 
			/// <summary>
			/// Set to Medium
			/// </summary>
			Medium, 
			/// <summary>
			/// Set to Extra Large
			/// </summary>
			ExtraLarge,
		}
		#endregion Arrow Size

		#region Initialize

		/// <summary>
		/// Default methodf for setting the value of the ArrowOrientation and ArrowSize properties and forcing the element to re-render
		/// </summary>
		/// <param name="orientation"></param>
		/// <param name="size"></param>
		protected internal void Initialize(ArrowOrientation orientation, ArrowSize size)
		{
			// Lets a reused element switch arrows without being rebuilt; the new pair takes effect
			// on the next Image read.
			this.orientation = orientation;
			this.size = size;
		}

		#endregion Initialize

	}
	#endregion ArrowUIElement

}
