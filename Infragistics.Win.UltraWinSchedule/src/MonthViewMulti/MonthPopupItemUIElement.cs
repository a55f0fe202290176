using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    #region MonthPopupItemUIElement Class

    /// <summary>
    /// UIElement representing an item in the month popup.
    /// </summary>
    public class MonthPopupItemUIElement : DependentTextUIElement
    {
        /// <summary>
        /// The value starts as true, but the constructor and Reset both replace it at once by
        /// hit-testing the current mouse position.
        /// </summary>
        private bool    isMouseOver     = true;
        private int     index           = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="MonthPopupItemUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="monthPopupControl">The month popup control providing the text.</param>
        /// <param name="index">The index of the item.</param>
        public MonthPopupItemUIElement(UIElement parent, UltraMonthPopupControl monthPopupControl, int index)
            : base(parent, monthPopupControl)
        {
            this.index = index;

            this.CheckIfMouseOverElement(false);
        }


        #region Index
        /// <summary>
        /// Returns the index of the item.
        /// </summary>
        public int Index { get { return this.index; } }
        #endregion //Index

        #region Reset
        
        /// <summary>
        /// Reinitializes the element with a new index.
        /// </summary>
        /// <param name="index">The index of the item.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void Reset(int index)
        {
            this.index = index;
            // Setting true first only gives oldValue a known starting value. The hit test that
            // follows decides the real state, and it does not invalidate.
            this.isMouseOver = true;

            this.CheckIfMouseOverElement(false);
        }
        #endregion //Reset	

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse enters this element.
        /// </summary>
        protected override void OnMouseEnter()
        {
            this.isMouseOver = true;
            this.Invalidate();
        }
        #endregion //OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse leaves this element.
        /// </summary>
        protected override void OnMouseLeave()
        {
            this.isMouseOver = false;
            this.Invalidate();
        }
        #endregion //OnMouseLeave

        #region DrawBackColor
        /// <summary>
        /// Gives the element an opportunity to draw the back color.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
                // The back color is drawn only inside the borders.
                drawParams.DrawBackColor(this.RectInsideBorders);
        }
        #endregion //DrawBackColor

        #region IsMouseOver
        
        /// <summary>
        /// Returns whether the mouse is currently over the element.
        /// </summary>
        public bool IsMouseOver
        {
            get
            {
                // Every read hit-tests the mouse again, so a stale flag left by a missed leave
                // event is corrected. It does not invalidate.
                this.CheckIfMouseOverElement(false);
                return this.isMouseOver;
            }
        }
        #endregion //IsMouseOver

        #region CheckIfMouseOverElement
        
        /// <summary>
        /// Updates whether the mouse is over the element, optionally invalidating it when that changes.
        /// </summary>
        /// <param name="invalidate">True to invalidate the element if the state changed.</param>
        public void CheckIfMouseOverElement(bool invalidate)
        {
            Point mouseLocation = Control.MousePosition;
            // MousePosition is in screen coordinates, so it is converted to client coordinates
            // before it is tested against the element.
            mouseLocation = this.Control.PointToClient(mouseLocation);

            bool oldValue = this.isMouseOver;

            this.isMouseOver = this.PointInElement(mouseLocation);

            // Repainting happens only when the caller asks for it and the state has actually
            // changed.
            if (invalidate && this.isMouseOver != oldValue)
                this.Invalidate();
        }
        #endregion //CheckIfMouseOverElement
    }
    #endregion // MonthPopupItemUIElement Class
}
