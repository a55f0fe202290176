using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinTabs;
using System.Drawing;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Displays the page number text of the tab control.
	/// </summary>
	public class TabPageNumberUIElement : UIElement
	{
		#region Private Data Members

		private UltraTabControlBase tabControl;

		// Instance of the text element to display
		//
		private TextUIElement textElement = null;

		#endregion Private Data Members

		#region Constructor
		public TabPageNumberUIElement(UIElement parent, UltraTabControlBase tabControl) : base (parent)
		{
			this.tabControl = tabControl;
		}
		#endregion Constructor

		#region BorderStyle

		/// <summary>
		/// Returns the rectangular border type.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get { return Infragistics.Win.UIElementBorderStyle.Solid; }
		}

		#endregion BorderStyle

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Default Appearance 
			//
			appearance.ForeColor = Color.Black;
			// Fixed colors and a 7-point generic sans-serif font are used; nothing here reads
			// appearance settings from the control.
			appearance.BackColor = Color.White;
			appearance.BorderColor = Color.Gray;
			appearance.TextHAlign = HAlign.Center;
			appearance.TextVAlign = VAlign.Top;
			appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
			appearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.False;
			appearance.FontData.Strikeout = Infragistics.Win.DefaultableBoolean.False;
			appearance.FontData.Underline = Infragistics.Win.DefaultableBoolean.False;
			appearance.FontData.Name = FontFamily.GenericSansSerif.Name;
			appearance.FontData.SizeInPoints = 7.0f;
		}
		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Calls Position children
		/// </summary>
		protected override void PositionChildElements()
		{
			// Don't position anything if the tab control is disposed or being disposed.
			//
			if ( this.tabControl.IsDisposed || this.tabControl.Disposing )
				return;
            
			// Cleared and re-added each pass so the single reused text element is the only child.
			this.ChildElements.Clear();

			// Position the text element inside the borders
			this.TextElement.Rect = this.RectInsideBorders;
				
			this.ChildElements.Add(this.TextElement);
		
		}
		#endregion PositionChildElements

		#region TabControl
		/// <summary>
		/// Returns the <see cref="UltraTabControl"/> instance this text element belongs to.
		/// </summary>
		public UltraTabControlBase TabControl
		{
			get { return this.tabControl; }
		}
		#endregion TabControl

		#region TextElement
		// This instance of the text element will be used throughout
		// the re-sizeing and re-drawing process.
		//
		private TextUIElement TextElement
		{
			// Reading this property also refreshes the text from Page_X_of_X_Text, so each layout
			// pass shows the current page count.
			get
			{
				// Create the TextUIElement if null or if its been disposed
				if ((null == this.textElement) || (this.textElement.Disposed))
					this.textElement = new TextUIElement(this,tabControl.Page_X_of_X_Text);
				else
					this.textElement.Text = tabControl.Page_X_of_X_Text;

				return this.textElement;
			}
		}
		#endregion TextElement
	}
}
