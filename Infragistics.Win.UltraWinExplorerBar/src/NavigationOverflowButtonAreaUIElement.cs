/*
 * Lays out the strip of overflow buttons below the navigation group headers. It adds one button
 * for each visible group that did not fit as a header and has a non-empty overflow rectangle. When
 * the bar has any groups, it also adds a quick customize button at the right edge. Appearance is
 * resolved by the explorer bar, and the border is dotted only when IsViewStyleOffice2000 is true.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// UI Element for the overflow button region of the navigation area of the explorer bar.
    /// </summary>
    public class NavigationOverflowButtonAreaUIElement : UIElement
    {
        #region Constructor
        /// <summary>
        /// Initializes a new UIElement object.
        /// </summary>
        /// <param name="parent">Parent element</param>
        public NavigationOverflowButtonAreaUIElement(UIElement parent)
            : base(parent) { }
        #endregion //Constructor

        #region Methods

        #region InitAppearance

        /// <summary>
        /// Delegates to the bar so the strip follows the bar's overflow button area appearance
        /// settings.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ExplorerBar.ResolveNavigationOverflowButtonAreaAppearance(ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance

        #region PositionChildElements
        protected override void PositionChildElements()
        {
            // Get a copy of the element's mutable collection of child elements

            UIElementsCollection oldElements = this.ChildElements;
            // Detaching the old children lets buttons be reused by type; a reused button is
            // rebound to the current group through Initialize.
            this.childElementsCollection = null;

            Rectangle remaining = this.RectInsideBorders;
            Rectangle rect = Rectangle.Empty;

            UltraExplorerBarGroup group = null;

            // Starts after the groups shown as headers. Example: 8 visible groups and 5 headers
            // mean indexes 5 to 7 are considered.
            for (int i = this.ExplorerBar.Metrics.NavigationPane.NavigationGroupHeaderCount; i < this.ExplorerBar.VisibleGroups.Count; i++)
            {
                group = this.ExplorerBar.VisibleGroupsManager.VisibleGroups[i] as UltraExplorerBarGroup;

                // Groups whose overflow rectangle is empty get no button.
                if (group.VirtualRectNavigationOverflowButtonArea == Rectangle.Empty)
                    continue;

                NavigationOverflowButtonUIElement groupElement = UIElement.ExtractExistingElement(oldElements, typeof(NavigationOverflowButtonUIElement), true) as NavigationOverflowButtonUIElement;

                if (null == groupElement)
                    groupElement = new NavigationOverflowButtonUIElement(this, group);
                else
                    groupElement.Initialize(group);

                // The stored rectangle is relative to the strip, so it is offset by the
                // inside-border origin and stretched to the full strip height.
                rect = group.VirtualRectNavigationOverflowButtonArea;
                rect.Offset(remaining.Left, remaining.Top);
                rect.Height = remaining.Height;

                groupElement.Rect = rect;

                this.ChildElements.Add(groupElement);
            }

            // The customize button is right-aligned at full height. Example: inside X 0, width 200
            // and button width 14 place it from 186 to 200.
            if (this.ExplorerBar.Groups.Count > 0)
            {
                NavigationOverflowQuickCustomizeButtonUIElement navigationOverflowQuickCustomizeButtonElement = UIElement.ExtractExistingElement(oldElements, typeof(NavigationOverflowQuickCustomizeButtonUIElement), true) as NavigationOverflowQuickCustomizeButtonUIElement;

                if (null == navigationOverflowQuickCustomizeButtonElement)
                    navigationOverflowQuickCustomizeButtonElement = new NavigationOverflowQuickCustomizeButtonUIElement(this);

                rect = remaining;
                rect.X = remaining.Right - this.ExplorerBar.Metrics.NavigationPane.NavigationQuickCustomizeButtonWidth;
                rect.Width = this.ExplorerBar.Metrics.NavigationPane.NavigationQuickCustomizeButtonWidth;
                navigationOverflowQuickCustomizeButtonElement.Rect = rect;
                
                this.ChildElements.Add(navigationOverflowQuickCustomizeButtonElement);
            }
        }
        #endregion // PositionChildElements
        #endregion //Methods

        #region Properties

        #region BorderSides & BorderStyle

        /// <summary>
        /// Borders are requested on all sides; BorderStyle decides whether any are drawn.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get { return Border3DSide.All; }
        }

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                if (this.ExplorerBar.IsViewStyleOffice2000)
                    return UIElementBorderStyle.Dotted;

                return UIElementBorderStyle.None;
            }
        }
        #endregion //BorderSides & BorderStyle

        #region ExplorerBar

        /// <summary>
        /// Returns the UltraExplorerBar that owns this header element
        /// </summary>
        public UltraExplorerBar ExplorerBar { get { return this.Control as UltraExplorerBar; } }
        #endregion //ExplorerBar

        #endregion //Properties
    }
}
