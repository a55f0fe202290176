/*
 * Lays out the navigation area of the explorer bar as two stacked children: the group header area
 * at the top and the overflow button area directly below it. Both heights come from the navigation
 * pane metrics, which recompute them when marked dirty. A child of the right type from the
 * previous layout is reused when present, so repeated layouts keep the same element instances.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// UI Element for the navigation region of the explorer bar.
    /// </summary>
    public class NavigationAreaUIElement : UIElement
    {
        #region Constructor
        /// <summary>
        /// Initializes a new UIElement object.
        /// </summary>
        /// <param name="parent">Parent element</param>
        public NavigationAreaUIElement(UIElement parent)
            : base(parent) { }
        #endregion //Constructor

        #region Methods

        #region PositionChildElements
        /// <summary>
        /// The old children are detached first so each one can be pulled out by type and reused;
        /// old children that are not extracted are not added back.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Get a copy of the element's mutable collection of child elements

            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            Rectangle remaining = this.RectInsideBorders;
            Rectangle rect = Rectangle.Empty;

            NavigationGroupHeaderAreaUIElement navigationGroupHeaderAreaElement = (NavigationGroupHeaderAreaUIElement)UIElement.ExtractExistingElement(oldElements, typeof(NavigationGroupHeaderAreaUIElement), true);

            if (null == navigationGroupHeaderAreaElement)
                navigationGroupHeaderAreaElement = new NavigationGroupHeaderAreaUIElement(this);

            rect = remaining;
            // The header area spans the full inside width, and its height is the total of the
            // headers that fit above the current group area.
            rect.Height = this.ExplorerBar.Metrics.NavigationPane.NavigationGroupHeaderAreaHeight;
            navigationGroupHeaderAreaElement.Rect = rect;

            this.ChildElements.Add(navigationGroupHeaderAreaElement);

            NavigationOverflowButtonAreaUIElement navigationOverflowButtonAreaElement = (NavigationOverflowButtonAreaUIElement)UIElement.ExtractExistingElement(oldElements, typeof(NavigationOverflowButtonAreaUIElement), true);

            if (null == navigationOverflowButtonAreaElement)
                navigationOverflowButtonAreaElement = new NavigationOverflowButtonAreaUIElement(this);

            rect = remaining;
            // The overflow area starts where the header area ends. Example: inside top 0 and
            // header area height 90 give the headers 0 to 90 and the overflow strip starting at
            // 90.
            rect.Y += this.ExplorerBar.Metrics.NavigationPane.NavigationGroupHeaderAreaHeight;
            rect.Height = this.ExplorerBar.Metrics.NavigationPane.NavigationOverflowButtonAreaHeight;
            navigationOverflowButtonAreaElement.Rect = rect;

            this.ChildElements.Add(navigationOverflowButtonAreaElement);
        }
        #endregion // PositionChildElements
        #endregion //Methods

        #region Properties

        #region ExplorerBar

        /// <summary>
        /// Returns the UltraExplorerBar that owns this header element
        /// </summary>
        public UltraExplorerBar ExplorerBar { get { return this.Control as UltraExplorerBar; } }
        #endregion //ExplorerBar

        #endregion //Properties
    }
}
