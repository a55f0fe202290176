namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Defines settings for the UltraWinToolbars grab handle, also known as the
	/// tearaway handle.
	/// </summary>
	/// <seealso cref="ToolbarSettings.GrabHandleStyle"/>
	public enum GrabHandleStyle
	{

		/// <summary>
		/// Accepts the grab handle style defined by the parent object's grab handle 
		/// style setting.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Turns off the display of the grab handle. 
		/// </summary>
		None = 1,


		/// <summary>
		/// Displays grab handle in OfficeXP style.
		/// </summary>
		OfficeXP = 2,

		/// <summary>
		///  Displays grab handle in Office 2000 style.
		/// </summary>
		Office2000 = 3,

		/// <summary>
		/// Displays grab handle in Office 2003 style.
		/// </summary>
		Office2003 = 4
	}
}
