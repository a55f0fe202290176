namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Specifies the key that is used to set the toggle state of keys in a KeyState panel.
	/// </summary>
	/// <remarks>
	/// These values are specified in the UltraStatusPanel's <see cref="UltraStatusPanel.KeyStateInfo"/>
	/// property.
	/// </remarks>
	public enum KeyState
	{
		/// <summary>
		/// These values are stored and compared as they stand; changing any of them changes which
		/// key a panel tracks.
		/// </summary>
		NumLock    = 0x90,
        CapsLock   = 0x14,
		ScrollLock = 0x91,
        InsertMode = 0x2D,
		Kana	   = 0x15,
	}
}
