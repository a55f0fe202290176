namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Allows UI elements to display dropdown tounge.
	/// </summary>
	/// <remarks>
	/// This is an internal interface at this time.
	/// </remarks>
	public interface IPopupElement
	{
		/// <summary>
		/// Displays element's dropdown, if any.
		/// </summary>
		/// <param name="delay"><b>True</b> if the delay defined by the tool should be observed before displaying.</param>
		void ShowDropdown( bool delay );
	}
}
