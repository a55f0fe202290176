/*
 * Draws a small glyph in the bottom-right corner of a day cell, and when clicked raises the
 * control's MoreActivityIndicatorClicked notification carrying that day's date. It works under
 * UltraMonthViewSingle or UltraWeekView. PositionChildElements finds the day element for Date on
 * the control, sizes this element from that cell, and then fills it with one image child.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.WeekView;

#endregion

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    public class MoreActivityIndicatorUIElement : UIElement
    {
        /// <summary>
        /// The day whose cell hosts the indicator; it is fixed at construction and used both for
        /// the cell lookup and for the click arguments.
        /// </summary>
        DateTime date;
        public MoreActivityIndicatorUIElement( UIElement parent, DateTime date )
            : base( parent )
        {
            this.date = date;
        }

        protected override void OnClick()
        {
            UltraMonthViewSingleBase control = (UltraMonthViewSingleBase)this.Control;

            // The event is raised on the control before the base click handling runs.
            MoreActivityIndicatorClickedEventArgs moreActivityIndicatorClickedArgs = new MoreActivityIndicatorClickedEventArgs( control, this.Date );
            control.OnMoreActivityIndicatorClicked( moreActivityIndicatorClickedArgs );
            base.OnClick();
        }

        protected override void PositionChildElements()
        {
            if ( this.childElementsCollection != null )
            { 
                 this.childElementsCollection.Clear();
            }

            Image moreActivityIndicatorGlyph = MoreActivityIndicator.GetMoreActivityIndicator( true );
            ImageUIElement element = new ImageUIElement( this, moreActivityIndicatorGlyph );
            // Aligns the glyph to the right and bottom of the cell's inside-borders rectangle; for
            // example, a cell with right 200 and bottom 150 and a 12x8 glyph gives (188, 142, 12,
            // 8).
            Rectangle rect = new Rectangle( this.GetDayUIElementRectInsideBorders().Right -
                 moreActivityIndicatorGlyph.Width, this.GetDayUIElementRectInsideBorders().Bottom -
                moreActivityIndicatorGlyph.Height, moreActivityIndicatorGlyph.Width, moreActivityIndicatorGlyph.Height );
            this.Rect = rect;
            element.Rect = this.RectInsideBorders;
            this.ChildElements.Add( element );
        }

        public DateTime Date
        {
            get 
            {
                return this.date;
            }
        }

        private Rectangle GetDayUIElementRectInsideBorders()
        {
            UIElement cellElem = null;
            if ( this.Control is UltraMonthViewSingle )
            {
                UltraMonthViewSingle cal = this.Control as UltraMonthViewSingle;
                cellElem = cal.FindDayUIElement( this.Date );
            }
            else
            {
                // Any control that is not an UltraMonthViewSingle is handled through this branch.
                UltraWeekView cal = this.Control as UltraWeekView;
                cellElem = cal.FindDayUIElement( this.Date );
            }
            // When no day element is found, the empty rectangle is returned, which places the
            // indicator at (-width, -height).
            if ( cellElem != null )
                return cellElem.RectInsideBorders;

            return new Rectangle();
        }
    }
}
