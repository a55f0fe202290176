namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Specifies panels style.
	/// </summary>
	/// <remarks>
	/// <seealso cref="PanelSizingMode"/>
	/// </remarks>
	public enum PanelStyle
	{
        /// <summary>
        /// Specifies an AutoStatusText panel.
        /// </summary>
        /// <remarks>
        /// When you set a panel's style to AutoStatusText, the panel will be updated to display the URL of a link when the user pauses the mouse pointer over a link 
        /// residing on the host control of the UltraStatusBarManager or an area on a UIElement that uses the UltraStatusBarManager.
        /// </remarks>
        AutoStatusText = 0,
       
        /// <summary>
		/// Specifies a Button panel.
		/// </summary>
		/// <remarks>
		/// When you set a panel's style to Button, the panel will display display a pushbutton.
		/// </remarks>
		Button = 1,

		/// <summary>
		/// Specifies a CharacterPosition panel.
		/// </summary>
		/// <remarks><p class="body">When you set a panel's style to CharacterPosition, the panel will be updated to 
		/// display the current character position for the control.</p></remarks>
		CharacterPosition = 2,

		/// <summary>
		/// Specifies a CursorPosition panel.
		/// </summary>
		/// <remarks><p class="body">When you set a panel's style to CursorPosition, the panel will be updated to display the 
		/// location of the cursor in the control.</p></remarks>
		CursorPosition = 3,

		/// <summary>
		/// Specifies a ControlContainer panel.
		/// </summary>
		/// <remarks><p class="body">When you set a panel's style to ControlContainer, the panel will be sized to 
		/// contain the UltraStatusBar Control specified by the Control property.</p></remarks>
		ControlContainer = 4,

		/// <summary>
		/// Specifies a Date panel.
		/// </summary>
		/// <remarks><p class="body">When you set a panel's style to Date, the panel will be updated to display the 
		/// current date.  Use the DateTimeFormat property to specify the text label that identifies the date and
		/// to set the format of the date.</p></remarks>
		Date = 5,

		/// <summary>
		/// Specifies a KeyState panel.
		/// </summary>
        /// <remarks><p class="body">When you set a panel's style to KeyState, the panel will contain a label 
        /// that is updated to display the status of the toggled key. (i.e. NumLock key is toggled by pressing the number pad, etc.)</p></remarks>
        KeyState = 6,

		/// <summary>
		/// Specifies a Marquee panel.
		/// </summary>
		/// <remarks>
		/// <p class="body">When you set a panel's style to Marquee, the panel will become a marquee panel. A marquee panel displays text
		/// that scrolls across the panel.</p>
		/// <p class="body">To specify the text for the marquee, set the <see cref="UltraStatusPanel.Text"/> property for a
		/// marquee panel. To shape the appearance of the text, set the <see cref="UltraStatusBar.InterPanelSpacing"/> and
		/// <see cref="UltraStatusPanel.MinWidth"/> for the panel that contains the marquee.</p>
		/// </remarks>
		Marquee = 7,

		/// <summary>
		/// Specifies a MDIList panel.
		/// </summary>
		/// <remarks><p class="body">When you set a panel's style to MDIList, the panel is automatically sized to be large 
		/// enough to display the children of the MdiParentForm property of the root parent of Ultrastatusbar.  The parent form 
		/// is displayed in the panel as linked text.  Clicking on the text activates that MDI child.</p></remarks>
		MDIList = 8,

		/// <summary>
		/// Specifies a Progress panel.
		/// </summary>
		/// <remarks><p class="body">When you set a panel's style to Progress, the panel is a progress indicator.
		/// To set the properties of a progress indicator, use the <see cref="UltraStatusBar.ProgressBarInfo"/>
		/// property of the <see cref="UltraStatusBar"/> object.</p></remarks>
		/// <seealso cref="ProgressBarInfo"/>
		Progress = 9,

		/// <summary>
		/// Specifies a StateButton panel.
		/// </summary>
		/// <remarks><p class="body">When you set a panel's style to StateButton, the panel contains a button that is
		/// set to an on or off state based on the panel's <see cref="UltraStatusPanel.Checked"/> property.  You can 
		/// specifiy text that appears on the button when it's in the on or off sate by setting the panel's
		/// <see cref="UltraStatusPanel.OnText"/> and <see cref="UltraStatusPanel.OffText"/>
		/// properties.</p></remarks>
		StateButton = 10,

		/// <summary>
		/// Specifies a Text panel.
		/// </summary>
		/// <remarks><p class="body">When you set a panel's style to Text, the panel displays plain text. 
		/// This is the default panel style.</p></remarks>
		Text = 11,

		/// <summary>
		/// Specifies a Time panel.
		/// </summary>
		/// <remarks><p class="body">When you set a panel's style to Time, the panel will be updated to display the 
		/// current time.  Set the DateTimeFormat property to specify the text label that identifies the time and to set the format
		/// of the time value.</p></remarks>
		Time = 12
	}
}
