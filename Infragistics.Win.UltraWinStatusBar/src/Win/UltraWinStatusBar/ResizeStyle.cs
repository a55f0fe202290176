namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Specifies if and how an UltraStatusBar can be resized.
	/// </summary>
	/// <remarks><p class="body">Set the value of the ResizeStyle property to specify if and how an
	/// UltraStatusBar can be resized at run time.</p></remarks>
	public enum ResizeStyle
	{
		///<summary>
		/// Indicates that the statusbar cannot be resized (the value is None).
		///</summary>
		/// <remarks>
		/// Overrides individual panel sizes and the <see cref="UltraStatusPanel.SizingModeResolved"/> property.
		/// </remarks>
		/// <seealso cref="UltraStatusPanel.SizingMode"/>
		/// <seealso cref="UltraStatusPanel.SizingModeResolved"/>
		None = 0,

		///<summary>
		/// Indicates that panels immediately resize as the panel splitters are dragged (the value is Immediate).
		///</summary>
		Immediate = 1,

		///<summary>
		/// Indicates that the split bar is moved instead of the entire panel when a panel is resized (the value is Deferred).
		///</summary>
		Deferred = 2
	}
}
