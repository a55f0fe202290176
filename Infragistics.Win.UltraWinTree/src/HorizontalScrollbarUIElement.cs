using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{		
	/// <summary>
	/// Horizontal ScrollBarUIElement used by the SplitContainer. 
	/// If the SplitContainer being displayed horizontally,
	/// it is used to scroll the tree control.
	/// </summary>
	public class HorizontalScrollbarUIElement : ScrollBarUIElement
	{
		UltraTree ultraTree = null;

		internal HorizontalScrollbarUIElement( UIElement parent, ScrollBarInfo scrollInfo ) : base ( parent, scrollInfo)
		{
		}
	
		/// <summary>
		/// Must be called before the UltraTree property is used; until then it returns null.
		/// </summary>
		internal void initialize( UltraTree ultraTree )
		{
			this.ultraTree = ultraTree;
			this.PrimaryContext = ultraTree;
		}

		/// <summary>
		/// Returns the UltraTree owning the UIElement
		/// </summary>
		public UltraTree UltraTree
		{
			get { return this.ultraTree; }
		}

		// ScrollbarInfo lifetime
		internal void ResetScrollInfo()
		{
			// Resetting with null clears the scroll info that the element holds.
			this.Reset(null);
		}

	}
}
