namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Enumerator representation of UltraTabControl style.
	/// </summary>
    public enum UltraTabControlStyle
    {
        /// <summary>
		/// The Default style. A combination of an inset frame style with resizing effects, 
        /// similar to standard property dialogs (like the Mouse control panel).
		/// </summary>
		PropertyPage = 1,

		/// <summary>
		/// The selected style. A combination of an inset frame with the selected tab nearly completely 
		/// opening into the pages area. This style is similar to the Visual Studio page style.
		/// </summary>
		PropertyPageSelected,

		/// <summary>
		/// The flat PropertyPage style.
		/// </summary>
		PropertyPageFlat,

        /// <summary>
        /// The PropertyPage2003 style. A combination of an inset frame with resizing and selected tab opening into 
        /// the page area. This has a similar look and feel to standard Office 2003 shared controls 
        /// such as the Office Mouse Property Page dialog.
        /// </summary>
        PropertyPage2003,

		/// <summary>
		/// In this style the Tab control will not draw any borders around itself or tab elements. 
        /// Tabs have a button look when in selected mode. 
		/// </summary>
		StateButtons, 

		/// <summary>
		/// The VisualStudio style. A combination of an inset frame with the selected tab nearly completely
		/// opening into the pages area.
		/// </summary>
		VisualStudio, 

		/// <summary>
		/// In this style the Tab control will not draw any borders around itself or tab elements. 
		/// Tabs have a button look when in selected mode. 
		/// </summary>
		Flat,

		/// <summary>
		/// In this style the Tab control will help you navigate from page to page in a transparent fashion. 
		/// By default the tabs on this control will be hidden and the tab control will paint its own taskbar 
		/// that will allow you to navigate pages. The tab control will also paint a 'Next' and 'Previous' page 
		/// button that can be configured to call your function when they are pressed. In the tab controls 
		/// taskbar you can also enter in text that will be paint above the tab contents.
		/// </summary>
		Wizard,

		/// <summary>
		/// Excel, NotePage and NotePageFlat are numbered on from Wizard, because the first member
		/// starts at 1 and later ones increase by one. Inserting a member earlier would renumber
		/// every style after it, including any persisted values.
		/// </summary>
		Excel,

		NotePage, 

		NotePageFlat
	}
}
