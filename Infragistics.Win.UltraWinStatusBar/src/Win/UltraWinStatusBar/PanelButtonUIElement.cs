using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{  
    /// <summary>
    /// A button ui element in a physically-embedded panel
	/// </summary>
	/// <seealso cref="UltraStatusPanel"/>
	/// <seealso cref="PanelSplitterUIElement"/>
	/// <seealso cref="PanelUIElement"/>
	/// <seealso cref="ImageUIElement"/>
	public class PanelButtonUIElement : DependentImageAndTextButtonUIElement
	{
		/// <summary>
		/// Initializes a new <see cref="PanelButtonUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element</param>
		/// <param name="provider">The exporter of button type, appearance, style properties</param>
		public PanelButtonUIElement(IUIElementImageAndTextProvider provider, UIElement parent) : base(provider, parent) { }

		/// <summary>
		/// Returns the <see cref="PanelButtonUIElement"/>'s associated <see cref="UltraStatusPanel"/>
		/// </summary>
		public UltraStatusPanel Panel
		{
			// Resolves the panel through the element context, walking up the parent chain; returns
			// null when no ancestor carries an UltraStatusPanel.
			get 
            {
                return this.GetContext(typeof(UltraStatusPanel), true) as UltraStatusPanel;
            }
		}

        private void InvokeButtonClickEvent()
        {
            UltraStatusBar ultraStatusBar = this.Control as UltraStatusBar;
            UltraStatusPanel panel = this.Panel;
            // The ButtonClick event is raised only when both the owning control is an
            // UltraStatusBar and a panel context exists; otherwise the click is silently dropped.
            if (null != ultraStatusBar && null != panel)
                ultraStatusBar.FireEvent(StatusBarEventIds.ButtonClick, new PanelEventArgs(panel));
        }

		/// <summary>
		/// Called when the element has been clicked
		/// </summary>
		protected override void OnClick()
		{
			// Only plain Button types raise ButtonClick, and only for a left-button press that the
			// base allows to click; state buttons report through OnCheckStateChange instead.
			if (  UIElementButtonType.Button == this.ButtonType && leftButtonDown &&  this.CanClickButton )  
				this.InvokeButtonClickEvent();

			base.OnClick();
		}
		
		/// <summary>
		/// Called when the checked state of the element has changed
		/// </summary>
		protected override void OnCheckStateChange()
		{
			// Pushes the element's checked state onto the panel before the base runs, so the panel
			// value is current when base handlers observe the change.
			UltraStatusPanel panel = this.Panel;

			if (null != panel)
				panel.Checked = this.IsChecked;

			base.OnCheckStateChange ();
		}
    }
}
