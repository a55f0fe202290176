namespace Infragistics.Win.UltraWinToolbars
{
	using System;

	/// <summary>
	/// Defines a set of values for specifying the menu animation effects.
	/// </summary>
	public enum MenuAnimationStyle
	{
		/// <summary>
		/// No animation.
		/// </summary>
		None = 0,

		/// <summary>
		/// Random animation from one of supported methods.
		/// </summary>
		Random = 1,

		/// <summary>
		/// Unfolding animation.
		/// </summary>
		Unfold = 2,

		/// <summary>
		/// Sliding animation.
		/// </summary>
		Slide = 3,

		/// <summary>
		/// Fade animation.
		/// </summary>
		Fade = 4
	}
}
