using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Property Ids for the CommonControlBase class.
	/// </summary>
	public enum ControlBasePropertyIds
	{
		/// <summary>
		/// Returns the currently applicable appearance object based on the state of this control.
		/// </summary>
		Appearance				= 0,

		/// <summary>
		/// Returns/sets the hot tracking appearance
		/// </summary>
		HotTrackAppearance		= 1,

		/// <summary>
		/// Returns the appearances of the object.
		/// </summary>
		Appearances				= 2,

		/// <summary>
		/// Returns/sets a value indicating whether hot tracking should be enabled for this control.
		/// </summary>
		HotTracking				= 3,

		/// <summary>
		/// Returns/sets a value indicating whether the text should be wrapped.
		/// </summary>
		WrapText				= 4,

		/// <summary>
		/// Returns/sets a value indicating whether the control adjusts its size to fit its contents.
		/// </summary>
		AutoSize				= 5,

		/// <summary>
		/// Returns/sets the size of the image.
		/// </summary>
		ImageSize				= 6,

		/// <summary>
		/// Returns/sets the image list
		/// </summary>
		ImageList				= 7,

		/// <summary>
		/// Returns the Transparent color
		/// </summary>
		ImageTransparentColor	= 8,

		/// <summary>
		/// Returns/sets the padding
		/// </summary>
		Padding = 9,

		/// <summary>
		/// Used to determine how mnemonics are interpretted
		/// </summary>
		UseMnemonic				= 10
	}
}
