using System.Drawing;

namespace Infragistics.Win.UltraWinTabControl
{
	// Members of the tab control base that its pages call and its files lack.
	public abstract partial class UltraTabControlBase
	{
		/// <summary>
		/// The rectangle, in the control's coordinates, that the page area's borders are drawn
		/// around: the page area element's, or the page rectangle before the first layout.
		/// </summary>
		internal Rectangle TabPageAreaRectForBorders
		{
			get
			{
				TabPageAreaUIElement element = this.UIElement.TabPageAreaElement;
				return element != null ? element.Rect : this.TabPageRect;
			}
		}
	}
}
