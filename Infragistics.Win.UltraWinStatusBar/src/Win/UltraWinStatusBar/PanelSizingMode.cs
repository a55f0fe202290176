namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Specifies a panel's sizing mode. 
	/// </summary>
	/// <remarks>
	/// This panel property determines how the panel is drawn and how its size is adjusted in relation
	/// to other panels.
	/// </remarks>
	public enum PanelSizingMode
	{
		///<summary>
		/// Removes the <see cref="UltraStatusPanel.MinWidth"/> property from consideration and sets the panel width to the
		/// width of the text, button, picture, control, or checkbox within the panel plus the width of the borders and space between
		/// panels (the value is Fixed).
		///</summary>
		Fixed = 0,

		///<summary>
		/// Restores the panel width to its last saved width and removes the panel minimum width from consideration.
		///</summary>
		/// <remarks>
		/// The last saved width is the current value of the <see cref="UltraStatusPanel.Width"/> property except
		/// when the user has moved a splitter and the <see cref="UltraStatusBar.ResizeStyle"/> property is set to a
		/// value other than None. If you always want to size a panel to its contents 
		/// and ignore the <see cref="UltraStatusBar.ResizeStyle"/> setting, use AutoSizeContents (the value is Automatic).
		/// </remarks>
		/// <seealso cref="UltraStatusBar.ResizeStyle"/>
		/// <seealso cref="UltraStatusPanel.MinWidth"/>
		Automatic = 1,
        
		///<summary>
		/// Panel can be resized by using the <see cref="Infragistics.Win.UltraWinStatusBar.ResizeStyle.Immediate"/> option (the value is Adjustable).
		///</summary>
		/// <remarks>
		/// You can use this setting to specify which panels can be resized if the 
		/// <see cref="UltraStatusBar.ResizeStyle"/> property is set to a value that supports dynamic
		/// resizing of ultra status bar panels.  
		/// <p class="body">When this mode is used, the <see cref="UltraStatusPanel.Width"/> property determines
		/// the panel width that the statusbar uses to chomp space off until all panels are drawn at specified width.  
		/// That is basically the preferred width.</p>
		/// <p class="body">If there is space left over, and there are spring panels, the springs will be stretched out as well.</p>
		/// If space is left over and there are no springs, all the fixed size panels will be expanded by an even proportion  (<see cref="UltraStatusPanel.WidthResolved"/>) so everything fits in the
		/// statusbar.
		/// </remarks>
		/// <seealso cref="UltraStatusBar.ResizeStyle"/>
		/// <seealso cref="UltraStatusPanel.WidthResolved"/>
		Adjustable = 2,

		///<summary>
		/// Panel repeatedly resizes to fill all available space, never smaller than <see cref="UltraStatusPanel.MinWidth"/>
		/// (the value is Spring).
		///</summary>
		/// <remarks>
		/// <p class="body">The statusbar clips automatic, fixed and adjustable panels until the combined width of all panels is less than or equal to the width of the status bar.  Then, the statusbar evenly distributes the remaining width
		/// to the spring panels.</p>
		/// </remarks>
		/// <seealso cref="UltraStatusBar.ResizeStyle"/>
		Spring = 3,
	}
}
