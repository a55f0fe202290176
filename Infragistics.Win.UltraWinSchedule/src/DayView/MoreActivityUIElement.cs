using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// UIElement used to display a scroll indicator along with the number of appointments
	/// above or below the visible area of the day.
	/// </summary>
	public class MoreActivityUIElement : UIElement
	{
		/// <summary>
		/// Initializes a <see cref="MoreActivityUIElement"/> instance.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		public MoreActivityUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
