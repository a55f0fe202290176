#region Using directives

using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	#region UIElementShadowPosition

	/// <summary>
	/// Specifies whether to display the shadow
	/// along the bottom edge or the right edge of the <see cref="UIElement"/>.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	public enum UIElementShadowPosition
	{
		/// <summary>
		/// Display the shadow along the bottom edge.
		/// </summary>
		BottomEdge,

		/// <summary>
		/// Display the shadow along the right edge.
		/// </summary>
		RightEdge
	}

	#endregion // UIElementShadowPosition
}
