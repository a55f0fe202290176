using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    #region MonthAreaUIElement
    
    /// <summary>
    /// UIElement used to display all of the months.
    /// </summary>
    public class MonthAreaUIElement : UIElement
    {
        private UltraMonthViewMultiBase monthViewMulti = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="MonthAreaUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public MonthAreaUIElement(UIElement parent)
            : base(parent)
        {
            // The cast assumes the element always sits inside an UltraMonthViewMultiBase control;
            // any other host makes the constructor throw.
            this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
        }

        #region DrawBackColor

        /// <summary>
        /// Gives the element an opportunity to draw the back color.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // don't do anything here
        }
        #endregion //DrawBackColor

        #region DrawImageBackground

        /// <summary>
        /// Gives the element an opportunity to draw its background image.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // don't do anything here
        }
        #endregion //DrawImageBackground	

        #region BorderStyle

        /// <summary>
        /// Determines the border style to use for this element.
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns the calendar border style when it is used; otherwise <b>BorderStyle.None</b></p>
        /// </remarks>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                if (this.monthViewMulti.UseCalendarBorderStyle)
                    return this.monthViewMulti.BorderStyleCalendarResolved;
                return UIElementBorderStyle.None;
            }
        }
        #endregion //BorderStyle

        #region PositionChildElements

        /// <summary>
        /// Positions our child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old children are kept so their month elements can be reused. Nulling the field
            // makes ChildElements hand back a fresh collection when it is next read.
            UIElementsCollection oldElements = this.ChildElements;

            // reset the array of child elements
            //
            this.childElementsCollection = null;

            VisibleMonths visibleMonths = this.monthViewMulti.VisibleMonths;

            UltraMonthViewMultiBase.MetricInfo info = this.monthViewMulti.MonthSizeInfo;            
            
            // Get the sizes of the months and the header
            int weekAreaHeight = info.WeekAreaSize.Height;
            Size singleMonthWithoutHeader = info.SingleMonthWithoutHeader;
            // A month's height including its header is its body height plus the height of one
            // weekday row. For example, a 140x100 body with a 20px weekday row gives 140x120.
            Size singleMonthIncludingHeader = singleMonthWithoutHeader + new Size(0, weekAreaHeight);
            DayOfWeekDisplayStyle headerDisplayStyle = this.monthViewMulti.DayOfWeekDisplayStyle;

            // the rect within our borders - this is the area in which to position the months
            Rectangle rectInsideBorders = this.RectInsideBorders;

            // loop through the visible months and create the month area for each
            //            
            for (int i = 0; i < visibleMonths.Count; i++)
            {
                VisibleMonth visibleMonth = visibleMonths[i];

                // see if we can find an existing month element that can be repositioned
                //
                MonthUIElement element = this.ExtractMonthElement(visibleMonth.Month, oldElements);

                // An element kept for the same month is still rebuilt when its state has changed;
                // otherwise it is only offset, so its children keep their current layout.
                bool forceNewMonthUIElement = element == null || element.HasStateChanged(visibleMonth);

                if (!forceNewMonthUIElement)
                {
                    // Only the first month, or the last column of the top row, carries a scroll
                    // button, and only when headers and scroll buttons are both shown.
                    bool hasScrollButton = this.monthViewMulti.MonthHeadersVisible &&
                        this.monthViewMulti.ScrollButtonsVisible &&
                        (visibleMonth.Index == 0 || (visibleMonth.Row == 0 && visibleMonth.Col == this.monthViewMulti.MonthDimensionsResolved.Width - 1));

                    bool hasScrollButtonChanged = element.HasScrollButton != hasScrollButton;

                    if (hasScrollButtonChanged)
                    {
                        // When only the button has changed, the header's children are dirtied so
                        // they are laid out again. If no header is found, the whole month element
                        // is rebuilt instead.
                        UIElement headerElement = element.GetDescendant(typeof(MonthHeaderAreaUIElement));

                        if (headerElement == null)
                            forceNewMonthUIElement = true;
                        else
                            headerElement.DirtyChildElements();
                    }
                }

                // If we didn't find one, try recycling one from another month, if we can
                //
                if (element == null)
                {
                    // This only takes elements whose month has fallen outside the visible range,
                    // so an element still needed for a later month in this loop is never reused.
                    element = this.ExtractUnusableElement(visibleMonths, oldElements);
                }

                if (element == null)
                {
                    element = new MonthUIElement(this, visibleMonth);
                }
                else
                {
                    // A recycled element is reset to the new month, but forceNewMonthUIElement
                    // stays false for it, so its position is set further down through Offset.
                    element.Reset(visibleMonth);
                }

                // Determine the size and position
                Rectangle rect;
                if (headerDisplayStyle == DayOfWeekDisplayStyle.AllMonths)
                {
                    // In this display style, the day of week header will always be displayed,
                    // so we don't need the month to pad for it when it is displayed
                    rect = new Rectangle(visibleMonth.Col * singleMonthIncludingHeader.Width + rectInsideBorders.Left,
                                         visibleMonth.Row * singleMonthIncludingHeader.Height + rectInsideBorders.Top,
                                         singleMonthIncludingHeader.Width,
                                         singleMonthIncludingHeader.Height);
                }
                else if (headerDisplayStyle == DayOfWeekDisplayStyle.FirstRow)
                {
                    // In this display style, the day of week header will only ever be displayed 
                    // for the first row of months, so we need the month to always pad for it.
                    if (visibleMonth.Row == 0)
                    {
                        // Top-row months take the full height that includes the weekday row, while
                        // x still steps by the width without it. Rows below begin one weekday-row
                        // height lower. For example, with a 100px body and a 20px weekday row, row
                        // 1 starts at 120 and row 2 at 220.
                        rect = new Rectangle(visibleMonth.Col * singleMonthWithoutHeader.Width + rectInsideBorders.Left,
                                             rectInsideBorders.Top,
                                             singleMonthIncludingHeader.Width,
                                             singleMonthIncludingHeader.Height);
                    }
                    else
                    {
                        rect = new Rectangle(visibleMonth.Col * singleMonthWithoutHeader.Width + rectInsideBorders.Left,
                                             visibleMonth.Row * singleMonthWithoutHeader.Height + rectInsideBorders.Top + weekAreaHeight,
                                             singleMonthWithoutHeader.Width,
                                             singleMonthWithoutHeader.Height);
                    }
                }
                else
                {
                    // In this display style, the day of week header will never be displayed,
                    // so we don't need the month to pad for it.
                    rect = new Rectangle(visibleMonth.Col * singleMonthWithoutHeader.Width + rectInsideBorders.Left,
                                         visibleMonth.Row * singleMonthWithoutHeader.Height + rectInsideBorders.Top,
                                         singleMonthWithoutHeader.Width,
                                         singleMonthWithoutHeader.Height);
                }

                // Set or update the rect.
                if (forceNewMonthUIElement)
                {
                    element.Rect = rect;
                }
                else
                {
                    // Moving with Offset shifts the existing children along with the element and
                    // avoids a full relayout. The size is not changed here.
                    element.Offset(rect.X - element.Rect.X, rect.Y - element.Rect.Y, true);
                }

                // Elements left in oldElements are not added back, so those months drop out of the
                // display.
                this.ChildElements.Add(element);
            }
        }
        #endregion //PositionChildElements

        private MonthUIElement ExtractMonthElement(Month month, UIElementsCollection oldElements)
        {
            for (int i = 0; i < oldElements.Count; i++)
            {
                UIElement element = oldElements[i];
                if (element != null)
                {
                    Month otherMonth = element.GetContext(typeof(Month)) as Month;

                    // Disposed months are skipped so an element tied to a month that no longer
                    // exists is never picked up again.
                    if (otherMonth != null && !otherMonth.Disposed)
                    {
                        if (month == otherMonth)
                        {
                            // remove the element from the old list so it is not reused again
                            oldElements[i] = null;

                            return element as MonthUIElement;
                        }
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// The visible range is assumed to run from the first visible month to the last in date
        /// order. Any live element whose year and month fall outside that range can be reused.
        /// </summary>
        private MonthUIElement ExtractUnusableElement(VisibleMonths visibleMonths, UIElementsCollection oldElements)
        {
            // With no visible months there is no range to test against, so nothing is reused.
            if (visibleMonths == null || visibleMonths.Count == 0)
                return null;

            // get the month and year of the first and last visible months
            int firstMonth = visibleMonths[0].Month.MonthNumber;
            int firstYear = visibleMonths[0].Month.Year.YearNumber;

            int lastVisibleMonthIndex = visibleMonths.Count - 1;
            int lastMonth = visibleMonths[lastVisibleMonthIndex].Month.MonthNumber;
            int lastYear = visibleMonths[lastVisibleMonthIndex].Month.Year.YearNumber;

            for (int i = 0; i < oldElements.Count; i++)
            {
                UIElement element = oldElements[i];
                if (element != null)
                {
                    Month month = element.GetContext(typeof(Month)) as Month;

                    if (month != null && !month.Disposed)
                    {
                        // get the year and month info
                        int monthNumber = month.MonthNumber;
                        int yearNumber = month.Year.YearNumber;

                        // if the month and year fall outside of the visible months
                        // range, then we'll consider it unusable
                        if (yearNumber < firstYear || 
                            yearNumber > lastYear ||
                            (yearNumber == firstYear && monthNumber < firstMonth) ||
                            (yearNumber == lastYear && monthNumber > lastMonth))
                        {                            
                            // remove the element from the old list so it is not reused again
                            oldElements[i] = null;


                            // Return the month if found
                            return element as MonthUIElement;
                        }
                    }
                }
            }

            return null;
        }
    }
    #endregion	// MonthAreaUIElement
}
