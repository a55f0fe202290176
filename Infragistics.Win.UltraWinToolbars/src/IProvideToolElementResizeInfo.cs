namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// This interface is implemented by ui elements that support resizing within a toolbar dock area.
	/// </summary>
	public interface IProvideToolElementResizeInfo 
	{

		/// <summary>
		/// Returns true if the element supports resizing vertically.
		/// </summary>
		bool CanResizeHeight
		{
			// Together with CanResizeWidth, this tells callers which directions the element allows
			// for sizing.
			get;
		}

		/// <summary>
		/// Returns true if the element supports resizing horizontally.
		/// </summary>
		bool CanResizeWidth
		{
			get;
		}
	}
}
