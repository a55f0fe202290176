using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	#region ButtonPropertyIds Enumeration

	/// <summary>
	/// Property Ids for the button controls.
	/// </summary>
	public enum ButtonPropertyIds
	{
		/// <summary>
		/// Returns/sets the dialog result returned when the button is clicked.
		/// </summary>
		DialogResult	= 0,

		/// <summary>
		/// Determines how to treat key down/key up events, repetitively calling OnClick.
		/// </summary>
		/// <seealso cref="UltraButton.AutoRepeat"/>
		AutoRepeat		= 1,

		/// <summary>
		/// Returns/sets the amount of time to wait before repeating click events.
		/// </summary>
		/// <remarks>The AutoRepeatDelay determines how much time to wait before checking for click events.  If a key is pressed again before <see cref="AutoRepeatDelay"/> ms have lapsed, 
		/// the <see cref="AutoRepeatInterval"/> is consulted to determine how much time to wait before checking the key state again.</remarks>
		/// <seealso cref="UltraButton.AutoRepeatDelay"/>
		AutoRepeatDelay = 2,

		/// <summary>
		/// Returns/sets the amount of time between repeated click events.
		/// </summary>		
		/// <seealso cref="UltraButton.AutoRepeatInterval"/>
		AutoRepeatInterval = 3,

		/// <summary>
		/// Returns/sets a value indicating the display style of the button.
		/// </summary>
		/// <seealso cref="UltraButton.ButtonStyle"/>
		ButtonStyle		= 4,

		/// <summary>
		/// Returns/sets the appearance information for the pressed state.
		/// </summary>
		PressedAppearance = 5,

		/// <summary>
		/// Returns/sets a value determining whether the button accepts focus.
		/// </summary>
		/// <seealso cref="UltraButton.AcceptsFocus"/>
		AcceptsFocus = 6,

		/// <summary>
		/// Determines whether to draw a focus rectangle around the button when it has focus.
		/// </summary>
		/// <seealso cref="UltraButton.ShowFocusRect"/>
		ShowFocusRect=7,

		/// <summary>
		/// Determines whether to draw a dotted outline around the button when it has focus.
		/// </summary>
		/// <seealso cref="UltraButton.ShowOutline"/>
		ShowOutline = 8,

		/// <summary>
		/// Allows clients to specify the outline of the button instead of using a rectangle.
		/// </summary>
		/// <seealso cref="UltraButton.ShapeImage"/>
		ShapeImage = 9
	}

	#endregion //ButtonPropertyIds Enumeration
}
