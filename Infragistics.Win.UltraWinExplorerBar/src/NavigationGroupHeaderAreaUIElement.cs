using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// UI Element for the group header region of the navigation area of the explorer bar.
    /// </summary>
    public class NavigationGroupHeaderAreaUIElement : UIElement
    {
        #region Constructor
        /// <summary>
        /// Initializes a new UIElement object.
        /// </summary>
        /// <param name="parent">Parent element</param>
        public NavigationGroupHeaderAreaUIElement(UIElement parent)
            : base(parent) { }
        #endregion //Constructor

        #region Methods

        #region PositionChildElements
        /// <summary>
        /// Adds one group element for each visible group that has a navigation header rectangle.
        /// Groups whose rectangle is empty are skipped.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Get a copy of the element's mutable collection of child elements

            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            Rectangle remaining = this.RectInsideBorders;
            Rectangle rect = Rectangle.Empty;

            UltraExplorerBarGroup group = null;

            for (int i = 0; i < this.ExplorerBar.VisibleGroups.Count; i++)
            {
                group = this.ExplorerBar.VisibleGroupsManager.VisibleGroups[i] as UltraExplorerBarGroup;

                if (group.VirtualRectNavigationGroupHeaderArea == Rectangle.Empty)
                    continue;

                GroupUIElement groupElement = UIElement.ExtractExistingElement(oldElements, typeof(GroupUIElement), true) as GroupUIElement;

                if (null == groupElement)
                {
                    groupElement = new GroupUIElement(this, group);
                }
                else
                {
                    groupElement.InitializeElement(group);
                }

                // The group rectangles are stored relative to this area and are moved into this
                // element's coordinates here.
                rect = group.VirtualRectNavigationGroupHeaderArea;
                rect.Offset(remaining.Left, remaining.Top);

                groupElement.Rect = rect;

                this.ChildElements.Add(groupElement);
            }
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
