namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Specifies the method used when KeyState is toggled.
	/// </summary>
	/// <remarks>
	/// These values are specified in the UltraStatusPanel's <see cref="UltraStatusPanel.KeyStateInfo"/>
	/// property.
	/// </remarks>
	public enum KeyStateDisplayStyle
	{
		/// <summary>
		/// Values are explicit so stored settings keep their meaning; append new styles rather than
		/// renumbering.
		/// </summary>
		Dim		   = 0,
		ChangeText = 1,
	}
}
