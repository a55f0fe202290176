using System.Security.Permissions;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Displayed an empty element into when the scrollbar element is displayed.
	/// </summary>
	public class ScrollbarIntersectionUIElement : UIElement
	{
		/// <summary>
		/// Initializes a new ScrollbarIntersectionUIElement.
		/// </summary>
		/// <param name="parent"></param>
		public ScrollbarIntersectionUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Overridden. No child elements to position.
		/// </summary>
		protected override void PositionChildElements()
		{
		}

		/// <summary>
		/// Overriden. Returns the main appearance for this UIElement
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( (requestedProps & AppearancePropFlags.BackColor) != 0 )
			{
				// The corner between the two bars is painted with the system control color, and
				// the BackColor flag is cleared so no other source overrides it.
				appearance.BackColor = System.Drawing.SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}
		}
	}
}
