using System.Drawing;

using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Summary description for WizardNavigationButtonUIElement.
	/// </summary>
	public class WizardNavigationButtonUIElement : UIElement
	{
		#region Member Variables

		private UltraTabControlBase tabControl;
		private ImageUIElement imageElement;
		private bool previous;

		#endregion // Member Variables

		#region Constructor
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">parent element.</param>
		/// <param name="tabControl">tab control.</param>
		/// <param name="previous">indicates that this is the previous arrow.</param>
		public WizardNavigationButtonUIElement( UIElement parent, UltraTabControlBase tabControl, bool previous ) : base( parent )
		{
			this.tabControl = tabControl;
			this.previous = previous;
		}
		#endregion // Constructor

		#region Base class overrides

		#region BorderSides

		/// <summary>
		/// Returns the relevant side for the given border width based on the orientation of the item.
		/// </summary>
		public override Border3DSide BorderSides
		{
			// The previous arrow omits its right border and the next arrow omits its left border.
			// The page number between them supplies that side.
			get { return this.previous ? Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom : Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom; }
		}
		#endregion //BorderSides

		#region BorderStyle

		/// <summary>
		/// Returns the border style used for the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get{ return UIElementBorderStyle.Solid; }
		}
		#endregion //BorderStyle

		#region InitAppearance

		/// <summary>
		/// Allows the derived class an opportunity to initialize the appropriate property within the AppearanceData object.
		/// </summary>
		/// <param name="appearance">The AppearanceData object whose properties are to be initialized.</param>
		/// <param name="requestedProps">Identifies which properties still need to be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			appearance.BackColor = SystemColors.Control;
			appearance.BorderColor = SystemColors.ControlDark;

			// A disabled arrow draws its image at half alpha (128 of 255), while the background
			// and border stay opaque.
			if (this.ImageElement.Enabled == false)
			{
				appearance.AlphaLevel = (short)128;
				appearance.ImageAlpha = Alpha.UseAlphaLevel;
				appearance.BackColorAlpha = Alpha.Opaque;
				appearance.BorderAlpha = Alpha.Opaque;
			}
		}
		#endregion //InitAppearance

		#region OnMouseDown
		/// <summary>
		/// Called when the user presses the mouse button.
		/// </summary>
		/// <param name="e">Provides data about the mouse event.</param>
		/// <param name="adjustableArea">True if the area under the last UIElementBorderStyle.Split border is under teh mouse.</param>
		/// <param name="captureMouseForElement">If known at the time of event, owning element should set this parameter to the UIElement that will capture the mouse, or null if no mouse capture is required. Note: it is also possible to handle this in the Capture Mouse event. </param>
		/// <returns>True if event was handled and does not require default processing, otherwise false.</returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				// A click after disposal is swallowed instead of being forwarded, so no action
				// runs against a dead control.
				if (this.tabControl.IsDisposed || this.tabControl.Disposing)
					return true;

				// At design time, on a tab control (not a strip), "previous" from the first
				// selectable tab opens the shared controls page. This is why that arrow stays
				// enabled there.
				if (this.previous &&
					this.tabControl.IsDesignMode &&
					this.tabControl.SelectedTab == this.tabControl.VisibleTabs.FirstSelectableTab &&
					false == this.tabControl is UltraTabStripControl)
				{
					this.tabControl.ShowSharedControlsPage();
				}
				else
				{
					this.tabControl.PerformAction(this.previous ? UltraTabControlAction.SelectPreviousTab : UltraTabControlAction.SelectNextTab);
				}
				return true;
			}

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
		#endregion //OnMouseDown

		#region PositionChildElements
		/// <summary>
		/// Used to position the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			if (this.tabControl.IsDisposed || this.tabControl.Disposing)
				return;

			this.ChildElements.Clear();

			Rectangle contentRect = this.Rect;

			// center the image within the rect
			Size imageSize = this.TabControl.ArrowLeftImage.Size;

			// center the rect in the available area
			contentRect.X += (contentRect.Width - imageSize.Width) / 2;
			// The image is centered within the button. A 15x20 button with a 7x4 image gives
			// offsets of 4 and 8.
			contentRect.Y += (contentRect.Height - imageSize.Height) / 2;
			contentRect.Size = imageSize;

			this.ImageElement.Rect = contentRect;
			this.ChildElements.Add(this.ImageElement);
		}
		#endregion //PositionChildElements
		#endregion // Base class overrides

		#region Public Properties

		/// <summary>
		/// Returns true if this is the left/top scroll button.
		/// </summary>
		public bool Previous
		{
			get { return this.previous; }
		}
		/// <summary>
		/// Returns the parent tab control.
		/// </summary>
		public UltraTabControlBase TabControl
		{
			get { return this.tabControl; }
		}
		#endregion // Public Properties

		#region Private Properties
		private ImageUIElement ImageElement
		{
			get
			{
				// The Enabled state is recomputed on every access. This keeps the arrows in step
				// with the selected tab, and InitAppearance relies on it having run.
				if (this.imageElement == null || this.imageElement.Disposed)
					this.imageElement = new ImageUIElement(this, this.previous ? tabControl.ArrowLeftImage : tabControl.ArrowRightImage);
				
				if (this.previous) 
				{
					if (this.tabControl.SelectedTab == null)
						this.imageElement.Enabled = false;
					else if (this.tabControl.SelectedTab == this.tabControl.VisibleTabs.FirstSelectableTab)
						this.imageElement.Enabled = this.tabControl.IsDesignMode && false == this.tabControl is UltraTabStripControl;
					else
						this.imageElement.Enabled = true;
				}
				else
					this.imageElement.Enabled = this.tabControl.SelectedTab != this.tabControl.VisibleTabs.LastSelectableTab;
				
				return this.imageElement;
			}
		}
		#endregion // Private Properties
	}
}
