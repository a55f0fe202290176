namespace Infragistics.Win.UltraWinTabControl
{
	using System;
    using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Win.Design;
	using Infragistics.Win.UltraWinTabControl.Design;

	/// <summary>
	/// UI Object for displaying the Note Page
	/// note that the key on this element is UniqueKey.Empty
	/// </summary>
	public class NotePageEarMarkUIElement : ImageUIElement
	{
		#region Private Members

		private UltraTabControlBase tabControl;
		private bool				previous;

		#endregion // Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the NotePageEarMarkUIElement class.
		/// </summary>
		/// <param name="parent">Parent UI Element</param>
		/// <param name="tabControl">UltraTabControlBase for this ui element</param>
		/// <param name="previous">true to associate this UI element with the previous navigation</param>
		public NotePageEarMarkUIElement( UIElement parent, UltraTabControlBase tabControl, bool previous ) : 
			base( parent, previous ? tabControl.NotePageEarMarkTopLeft : tabControl.NotePageEarMarkTopRight )
		{
			this.tabControl = tabControl;
			// Fixed at construction; the image passed to the base was already chosen from it,
			// top-left for previous and top-right for next.
			this.previous = previous;
		}
		#endregion // Constructor

		#region OnMouseDown
		/// <summary>
		/// Called when mouse is down while over the element that requested capture.
		/// </summary>
		/// <returns>True if mouse event should not be routed to elements based on the mouse point</returns>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, 
			ref UIElement captureMouseForElement)
		{
			// Only the left button scrolls or opens the shared page; other buttons fall through to
			// the base handling.
			if ( e.Button == System.Windows.Forms.MouseButtons.Left )
			{
                // A click during or after disposal is reported as handled without acting on the
                // control.
                if( this.tabControl.IsDisposed || this.tabControl.Disposing )
                    return true;

				// When in design mode and when the first tab is selected, clicking on the scroll 
				// button will bring up the Shared Controls Page, just as it may have appeared
				// before it was manually moved around
				if ( previous && tabControl.IsDesignMode && tabControl.SelectedTab == tabControl.VisibleTabs.FirstSelectableTab )
				{
					TabControl.ShowSharedControlsPage();
					// Handled here, so no scroll action is performed for this click.
					return true ;
				}
								
				// dispatch back to the tabControl as if they hit the regular part of the 
				// scrollbar (not the thumb)
				tabControl.PerformAction(previous ? UltraTabControlAction.SelectPreviousTab :
					UltraTabControlAction.SelectNextTab );
				return true; // event was handled
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

		}
		#endregion // OnMouseDown

		#region Public Properties
		
		/// <summary>
		/// returns true if this ui element is supposed to associate
		/// with the previous scroll button
		/// </summary>
		public bool Previous
		{
			get
			{
				return this.previous;
			}
		}

		/// <summary>
		/// Gets the UltraTabControlBase instance for this element.
		/// </summary>
		public UltraTabControlBase TabControl
		{
			get
			{
				return this.tabControl;
			}
		}
		#endregion Public Properties
		
	}
}
