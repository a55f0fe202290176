namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;

    /// <summary>
    /// Container for a collection of <see cref="WeekNumberUIElement"/> objects.
    /// </summary>
    /// <seealso cref="WeekNumberUIElement"/>
    public class PreWeekAreaUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PreWeekAreaUIElement"/> class
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public PreWeekAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion Constructor
		
        /// <summary>
        /// Does not draw a back color
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Do nothing.
        }

        /// <summary>
        /// Initializes the <see cref="Infragistics.Win.UIElement.ChildElements"/> collection of this element.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method is called by the control's UI Element framework as needed when an element needs to 
        /// scroll its child elemnts into view and therefore needs to know the extent of its child elements region.</p>
        /// <p class="body">In an override of this method, you can override how child elements will be positioned. This will typically involve
        /// creating child elements for which memory objects exist for, for example creating row elements for subrows in the row collection,
        /// and positioning those elements, giving each one specific bounds. You can also add special child elements here, such as a scrollbar
        /// element, a border element, etc.
        /// </p>
        /// <p class="body">Note that child elements are created and added on an as needed basis and therefore not all elements that are visible
        /// within an element will neccessarily have been added to the element's <b>ChildElements</b> collection when this OnAfterPositionChildren
        /// method is called. The default implementation of this method will use the virtual <see cref="Infragistics.Win.UIElement.ChildElementsCollection"/>
        /// to get a recycled child element if it is not currently visible. In addition, the method will take any 'leftover' old elements
        /// and add them to the ExtraElementCache associated with the specific UIElement type. These cached elements can get recycled when
        /// and if they are needed later.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UIElement.OnAfterPositionChildren"/>
        /// <seealso cref="Infragistics.Win.UIElement.PositionChildElements"/>
        /// <seealso cref="Infragistics.Win.UIElement.VerifyChildElements"/>
        /// <seealso cref="Infragistics.Win.UIElement.ChildElements"/>
        protected override void PositionChildElements()
        {
            // Week number elements are always created fresh, so the old children are simply
            // cleared.
            if (this.childElementsCollection != null)
                this.childElementsCollection.Clear();


            this.AddWeekNumberUIElements();
        }

        /// <summary>
        /// Adds the UIElements for the week numbers
        /// </summary>
        private void AddWeekNumberUIElements()
        {
            UltraMonthViewSingle mvs = (UltraMonthViewSingle)this.Control;

            int visibleWeeks = mvs.VisibleWeeks;
            // Zero or negative week counts add no elements and avoid the divide by zero below.
            if (visibleWeeks < 1)
                return;



            UltraCalendarInfo info = mvs.CalendarInfo;


            Rectangle rectInsideBorders = this.RectInsideBorders;
            int weekWidth = rectInsideBorders.Width;
            int yPos = rectInsideBorders.Top;

            // split up the height over 10 as int won't suffice.
            int weekHeight = (rectInsideBorders.Height * 10) / visibleWeeks;
            // Dividing by 10 again truncates, so the net effect is an integer division of the
            // height by the week count. With a height of 100 and 3 weeks, 1000 / 3 = 333, then 333
            // / 10 = 33.
            weekHeight /= 10; // round it off to the nearest number.


            // Get the first visible day to start with
            DateTime firstDateTime = mvs.GetFirstVisibleDayAsDateTime();
            for (int i = 0; i < visibleWeeks; i++)
            {
                // last week should cover all of the available height.
                if (i == visibleWeeks - 1)
                    weekHeight = rectInsideBorders.Height - weekHeight * (visibleWeeks - 1);


                // With a line border style the first row is one pixel taller so its border
                // overlaps the neighbour's; the last row's height is computed before this
                // increment, so with one visible week that single row ends one pixel below the
                // area.
                if (i == 0 && this.CanMergeAdjacentBorders())
                    weekHeight++;


                int weekNumber = info.GetWeek(firstDateTime).WeekNumber;


                WeekNumberUIElement weekNumberElement = new WeekNumberUIElement(this, weekNumber, firstDateTime, i);
                Rectangle weekRect = new Rectangle(rectInsideBorders.Left, yPos, weekWidth, weekHeight);

                weekNumberElement.Rect = weekRect;
                this.ChildElements.Add(weekNumberElement);


                yPos += weekHeight;
                // Each row begins seven days after the previous one, starting from the first
                // visible day.
                firstDateTime = firstDateTime.AddDays(7);
            }
        }


        /// <summary>
        /// Only Dashed, Dotted and Solid borders are drawn as a single line that can be shared with
        /// an adjacent element.
        /// </summary>
        internal bool CanMergeAdjacentBorders()
        {
            UltraMonthViewSingle mvs = (UltraMonthViewSingle)this.Control;
            UIElementBorderStyle resolvedBorderStyle = mvs.GetResolvedBorderStyleWeekNumber();

            if (resolvedBorderStyle == UIElementBorderStyle.Dashed ||
                resolvedBorderStyle == UIElementBorderStyle.Dotted ||
                resolvedBorderStyle == UIElementBorderStyle.Solid)
            {
                return true;
            }

            return false;
        }
    }
}
