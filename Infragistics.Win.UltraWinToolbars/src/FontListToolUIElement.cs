#region Using directives


using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region FontListToolUIElement class

	/// <summary>
	/// An object that represents a font list tool in a toolbar.  It derives from
	/// ComboBoxToolUIElement. 
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolBaseUIElement"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.ComboBoxToolUIElement"/>
	public class FontListToolUIElement : ComboBoxToolUIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="FontListToolUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element for the new tool.</param>		
		/// <param name="tool">The tool associated with this UIElement.</param>		
		public FontListToolUIElement( UIElement parent, ToolBase tool )
			: base( parent, tool )
		{
		}


		#endregion //Constructor		

	}

	#endregion // FontListToolUIElement class
}
