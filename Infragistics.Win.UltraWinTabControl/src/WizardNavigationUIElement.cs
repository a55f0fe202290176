/*
 * Lays out the wizard navigation strip as three children side by side inside this element's rect:
 * a previous-arrow button, a page-number element, and a next-arrow button. Each child is created
 * lazily and rebuilt if it has been disposed. Every layout pass clears the children, recomputes
 * all three rects and re-adds them.
 */
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Summary description for WizardNavigationUIElement.
	/// </summary>
	public class WizardNavigationUIElement : UIElement
	{
		#region Member Variables
		
		private UltraTabControlBase tabControl;
		/// <summary>
		/// Cached children, reused across layout passes until they are disposed.
		/// </summary>
		private TabPageNumberUIElement pageNumberElement;
		private WizardNavigationButtonUIElement leftArrowElement;
		private WizardNavigationButtonUIElement rightArrowElement;
		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">parent ui element.</param>
		/// <param name="tabControl">tab control.</param>
		public WizardNavigationUIElement(UIElement parent, UltraTabControlBase tabControl) : base(parent)
		{
			this.tabControl = tabControl;
		}
		#endregion // Constructor

		#region Base class overrides
		#region PositionChildElements
		/// <summary>
		/// Used to position the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Layout is skipped while the control is disposing, because the child getters pass the
			// control to new elements.
			if (this.tabControl.IsDisposed || this.tabControl.Disposing)
				return;

			// Clearing first keeps repeated layout passes from adding the same children twice.
			base.ChildElements.Clear();

			Rectangle leftArrowRect = this.Rect;
			Rectangle pageNumberRect = this.Rect;
			Rectangle rightArrowRect = this.Rect;

			// the two arrow elements should be 15 wide
			leftArrowRect.Width = UltraTabControlBase.WizardButtonUIElementWidth;
			this.LeftArrowElement.Rect = leftArrowRect;
			base.ChildElements.Add(this.LeftArrowElement);

			// position the page number between the two arrows
			pageNumberRect.X += leftArrowRect.Width;
			// The page number takes whatever width the two buttons leave. For example, with a
			// 200-wide rect and 15-wide buttons it starts 15 in and is 170 wide.
			pageNumberRect.Width -= leftArrowRect.Width * 2;
			this.PageNumberElement.Rect = pageNumberRect;
			base.ChildElements.Add(this.PageNumberElement);

			// The next button begins at the page number's right edge (185 in, in the example
			// above). It keeps the full height of this element.
			rightArrowRect.X = pageNumberRect.Right;
			rightArrowRect.Width = leftArrowRect.Width;
			this.RightArrowElement.Rect = rightArrowRect;
			base.ChildElements.Add(this.RightArrowElement);
		}
		#endregion //PositionChildElements
		#endregion // Base class overrides

		#region Public Properties
		/// <summary>
		/// Returns the associated tab control.
		/// </summary>
		public UltraTabControlBase TabControl
		{
			get { return this.tabControl; }
		}
		#endregion // Public Properties

		#region Private Properties

		private WizardNavigationButtonUIElement LeftArrowElement
		{
			get
			{
				// Passing true makes this the previous button, so clicking it selects the previous
				// tab.
				if (this.leftArrowElement == null || this.leftArrowElement.Disposed)
					this.leftArrowElement = new WizardNavigationButtonUIElement(this, this.tabControl, true);

				return this.leftArrowElement;
			}
		}

		private WizardNavigationButtonUIElement RightArrowElement
		{
			get
			{
				if (this.rightArrowElement == null || this.rightArrowElement.Disposed)
					this.rightArrowElement = new WizardNavigationButtonUIElement(this, this.tabControl, false);

				return this.rightArrowElement;
			}
		}

		private TabPageNumberUIElement PageNumberElement
		{
			get 
			{
				if (this.pageNumberElement == null || this.pageNumberElement.Disposed)
					this.pageNumberElement = new TabPageNumberUIElement(this, this.tabControl);

				return this.pageNumberElement;
			}
		}
		#endregion // Private Properties
	}
}
