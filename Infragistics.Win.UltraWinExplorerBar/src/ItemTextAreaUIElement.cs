using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// A UIElement for displaying ExplorerBarItem's Text.
    /// </summary>
    public class ItemTextAreaUIElement : UIElement
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ItemTextAreaUIElement(ItemUIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Provides a reference to the item of the parent element.
        /// </summary>
        public UltraExplorerBarItem Item
        {
            get
            {
                ItemUIElement itemUIElem =
                    this.parentElement as ItemUIElement;
                return itemUIElem.Item;
            }
        }

        #region IsMouseOver

        /// <summary>
        /// Returns true if mouse is currently over the element.
        /// </summary>		
        internal bool IsMouseOver
        {
            get
            {
                Point pt = Control.PointToClient(Cursor.Position);
                return (Rect.Contains(pt));
            }
        }

        #endregion // IsMouseOver

        #region ShouldHighlight

        internal bool ShouldHighlight
        {
            get
            {
                // Don't highlight Items and ItemTextArea and ItemImageArea when the ExplorerBar 
                // is in edit mode.
                // 
                if (this.Item.ExplorerBar.IsInEditMode || this.Item.ExplorerBar.isInDragOperation)
                    return false;

                ItemUIElement itemUIElem = this.parentElement as ItemUIElement;

                return this.Item.SettingsResolved.HotTracking &&
                    this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightText &&
                    itemUIElem.IsMouseOver;
            }
        }
        #endregion // ShouldHighlight

        #region ItemUIElement

        internal ItemUIElement ItemUIElement
        {
            get
            {
                return this.parentElement as ItemUIElement;
            }
        }

        #endregion // ItemUIElement

        #region DrawBackColor

        /// <summary>
        /// Draws the element's back color.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Checked items skip the text fill unless editing, when the editor needs its
            // background.
            if (!this.Item.IsInEditMode && this.Item.CheckedResolved)
                return;

            // Fills only under the text hot-track style while the item is hot-tracking.
            if (false == this.Item.IsHotTracking ||
                this.Item.SettingsResolved.HotTrackStyle !=
                ItemHotTrackStyle.HighlightText)
                return;

            base.DrawBackColor(ref drawParams);
        }
        #endregion // DrawBackColor

        #region DrawImageBackground

        /// <summary>
        /// Draw the background image.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // Left empty so the background image comes from the parent item only.
            return;
        }
        #endregion // DrawImageBackground

        #region BorderStyle

        /// <summary>
        /// Gets a UIElementBorderStyle value indicating the border style used when drawing this UIElement. Default implementation
        /// returns UIElementBorderStyle.Default.
        /// </summary>
        /// <remarks>
        /// <para>To implement conditional border drawing override this property to return either an absolute border style value (i.e. Solid, 3D, Inset, etc.) 
        /// or Default. When Default is returned the element will be drawn without a border.</para>
        /// <para>By default element borders will use the foreground color of the parent element and to draw themselves. This can be overriden 
        /// by an element by implementing the IBorderColorProvider interface in its control.</para>
        /// </remarks>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.Item.BorderStyleItemTextArea;
            }
        }
        #endregion // BorderStyle

        #region Helper functions & Properties

        internal bool ShouldResolveBackgroundAsHotTracking
        {
            get
            {
                return (this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightText);
            }
        }
        #endregion // Helper functions & Properties

        #region OnMouseEnter

        /// <summary>
        /// Called when mouse enters an element. Base class implemnetation displays a ToolTipInfo.
        /// </summary>
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            this.ItemUIElement.RefreshItemAreaDisplay();
        }
        #endregion // OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Called when mouse leaves an element. Base class implemnetation hides the ToolTipInfo it displayed when mouse has entered.
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            this.ItemUIElement.RefreshItemAreaDisplay();
        }
        #endregion // OnMouseLeave

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance.
        /// </summary>
        /// <param name="appearance">A point to the appearance used to format the text.</param>
        /// <param name="requestedProps">The properties requested in the appearance.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Unlike the other parts there is no null guard; edit mode is passed so the editor
            // gets its own resolved appearance.
            this.Item.ResolveAppearanceHelper(
                ref appearance,
                ref requestedProps,
                this.Item.IsInEditMode,
                this.Item.IsHotTracking,
                this.Item.Active,
                this.Item.CheckedResolved,
                this.Item.IsDisplayingLargeImages,
                this.ShouldResolveBackgroundAsHotTracking);
        }
        #endregion // InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements by ajusting their rect.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;


            EmbeddableUIElementBase embeddableElement =
                this.GetEmbeddableUIElement(oldElements);

            // The editor element always fills this area inside its borders.
            embeddableElement.Rect = this.RectInsideBorders;
            this.ChildElements.Add(embeddableElement);
        }


        /// <summary>
        /// Gets or creates an embeddable element for the item's value.
        /// </summary>
        /// <param name="oldElements"></param>
        private EmbeddableUIElementBase GetEmbeddableUIElement(UIElementsCollection oldElements)
        {
            EmbeddableUIElementBase element = null;

            // The first old embeddable element is passed to the editor, which may reuse it.
            foreach (UIElement existingElement in oldElements)
            {
                if (existingElement is EmbeddableUIElementBase)
                {
                    element = existingElement as EmbeddableUIElementBase;
                    break;
                }
            }

            element = this.Item.SettingsResolved.Editor.GetEmbeddableElement(
                this,
                this.Item.ExplorerBar.EditorOwner,
                this.Item,
                true,
                false,
                false,
                false,
                element);

            return element;
        }
        #endregion // PositionChildElements
    }
}
