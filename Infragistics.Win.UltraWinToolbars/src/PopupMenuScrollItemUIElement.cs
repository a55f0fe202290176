using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents an element that derives from UIElement class which is displayed at the end of a popup menu.
	/// </summary>
	/// <seealso cref="UIElement"/>
	public class PopupMenuScrollItemUIElement : PopupMenuSpecialItemUIElement
    {
        #region Private Vars

        /// <summary>
        /// Set by the constructor and by InitializeElement, because reused elements can change
        /// direction between layouts.
        /// </summary>
        private ScrollDirection scrollDirection = ScrollDirection.ScrollNone;

        #endregion //Private Vars
        
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The UIElement containing this element.</param>
        /// <param name="scrollDirection">Flag that indicates the scroll direction.</param>
        internal PopupMenuScrollItemUIElement(UIElement parent, ScrollDirection scrollDirection)
            : base(parent)
        {
            this.scrollDirection = scrollDirection;
        }

        #endregion //Constructors

        #region Base Class Overrides

        #region InitAppearance

        /// <summary>
        /// Resolves the PopupMenuScrollItemUIElement's AppearanceData.
        /// </summary>
        /// <param name="appearance">The AppearanceData struct to be resolved.</param>
        /// <param name="requestedProps">The properties that are requested to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion // InitAppearance

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse has entered the element.
        /// </summary>
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            // Entering an arrow starts a scroll if none is running. Otherwise it only changes
            // direction, so the running scroll keeps going without a restart.
            if (this.MenuAgent.ScrollDirection == ScrollDirection.ScrollNone)
                this.MenuAgent.StartScroll(this.scrollDirection);
            else
                this.MenuAgent.ScrollDirection = this.scrollDirection;
        }

        #endregion // OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse has left the element.
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave ();
            // Leaving sets the direction to none rather than calling StopScroll. Entering either
            // arrow afterwards therefore only sets the direction again.
            this.MenuAgent.ScrollDirection = ScrollDirection.ScrollNone;
        }
        #endregion // OnMouseLeave

        #region GetImageElement

        /// <summary>
        /// Constructs the image element for the arrow UIElement child.
        /// </summary>
        /// <param name="oldElements">The UIElementsCollection containing any old elements.</param> 
        /// <param name="rectParent">The Rectangle rect of the parent element.</param> 
        protected internal override ImageUIElementBase GetImageElement(UIElementsCollection oldElements, Rectangle rectParent)
        {
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = (AppearancePropFlags)0x3L;
            this.InitAppearance(ref appData, ref requestedProps);

            // Anything other than ScrollUp, including ScrollNone, draws a down arrow.
            ArrowUIElement.ArrowOrientation arrowDirection;
            if (this.scrollDirection == ScrollDirection.ScrollUp)
            {
                arrowDirection = ArrowUIElement.ArrowOrientation.Up;
            }
            else
            {
                arrowDirection = ArrowUIElement.ArrowOrientation.Down;
            }

            ArrowUIElement arrowChild = (ArrowUIElement)ExtractExistingElement(oldElements, typeof(ArrowUIElement), true);
            if (arrowChild == null)
            {
                arrowChild = new ArrowUIElement(this, this.ToolbarsManager, arrowDirection, ArrowUIElement.ArrowSize.Medium);
            }
            else
            {
                arrowChild.Initialize(arrowDirection, ArrowUIElement.ArrowSize.Medium);
            }

            Image image = arrowChild.Image;
            Rectangle arrowRect = rectParent;
            // The arrow is centered horizontally on its own image width. Integer division rounds
            // toward the left.
            arrowRect.X = arrowRect.X + ((arrowRect.Width - image.Size.Width) / 2);
            arrowRect.Width = image.Size.Width;

            // Don't want margins below or above for arrows since the fill the whole space.
            if (this.scrollDirection == ScrollDirection.ScrollUp)
            {
                // The up arrow is centered within the minimum scroll height at the top, even when
                // the element is taller.
                arrowRect.Y = arrowRect.Y + ((this.ToolbarsManager.Metrics.MinimumScrollItemHeight - image.Size.Height) / 2);
                arrowRect.Height = image.Size.Height;
            }
            else
            {
                // The down arrow is placed relative to the bottom, because the down element can be
                // much taller than the minimum. Its rectangle then runs to the bottom edge.
                arrowRect.Y = rectParent.Bottom - image.Size.Height - ((this.ToolbarsManager.Metrics.MinimumScrollItemHeight - image.Size.Height) / 2);
                // Example: bottom 300, image 8 high and MinimumScrollItemHeight 16 give Y = 300 -
                // 8 - 4 = 288 and a height of 12.
                arrowRect.Height = rectParent.Bottom - arrowRect.Y;
            }

            arrowChild.Rect = arrowRect;

            return arrowChild;
        }
        #endregion // GetImageElement

        #endregion //Base Class Overrides

        #region Methods

        #region InitializeElement

        /// <summary>
        /// Initializes the element with the scroll direction.
        /// </summary>
        /// <param name="scrollDirection">Flag indicating the scroll direction</param>
        internal void InitializeElement(ScrollDirection scrollDirection)
        {
            this.scrollDirection = scrollDirection;
        }
        #endregion // InitializeElement

        #region PositionChildElements

        /// <summary>
        /// Positions the PopupMenuScrollItemUIElement's child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            base.PositionChildElements();
        }
        #endregion // PositionChildElements

        #endregion //Methods

        #region Properties

        #region  DrawAsActive

        /// <summary>
        /// Returns a flag indicating if the element should be drawn as active.
        /// </summary>
        protected internal override bool DrawAsActive
        {
            // Scroll arrows are never drawn as active, so hovering them does not highlight them.
            get { return false; }
        }

        #endregion //  DrawAsActive

        #endregion //Properties
    }
}
