/*
 * Lays out one month's day area. When the month shows a day-of-week header, a
 * DayOfWeekHeaderAreaUIElement strip goes at the top and a WeekAreaUIElement fills the space below
 * it; otherwise the week area takes the whole area. Either child is reused from the previous child
 * list when one of that type is found. The area is first shifted right so the week area sits
 * centred within the month width, and the appearance comes from the control's month appearance for
 * the VisibleMonth found through the element's context.
 */
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    #region MonthDayAreaUIElement

    /// <summary>
    /// UIElement for the area containing the day of week headers and the day cells.
    /// </summary>
    public class MonthDayAreaUIElement : UIElement
    {
        /// <summary>
        /// All instances share this value, which the static constructor sets once with only
        /// BackColor filled in, as Transparent.
        /// </summary>
        internal static AppearanceData defaultAppData;
        static MonthDayAreaUIElement()
        {
            defaultAppData = new AppearanceData();
            defaultAppData.BackColor = System.Drawing.Color.Transparent;
        }

        private UltraMonthViewMultiBase monthViewMulti = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="MonthDayAreaUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public MonthDayAreaUIElement(UIElement parent)
            : base(parent)
        {
            this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
        }

        private VisibleMonth VisibleMonth
        {
            get
            {
                return this.GetContext(typeof(VisibleMonth), true) as VisibleMonth;
            }
        }

        #region PositionChildElements

        /// <summary>
        /// Positions our child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old list is held so ExtractExistingElement can reuse earlier children, and
            // nulling the field starts a new list that the Add calls below fill.
            UIElementsCollection oldElements = this.ChildElements;

            // reset the array of child elements
            //
            this.childElementsCollection = null;

            VisibleMonth visibleMonth = this.VisibleMonth;

            UltraMonthViewMultiBase monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;

            Rectangle area = this.RectInsideBorders;

            UltraMonthViewMultiBase.MetricInfo info = monthViewMulti.MonthSizeInfo;

            // Half the spare width centres the week area. For example, a month width of 200 and a
            // week width of 180 give 10; with week numbers shown and a right padding of 16, 10 is
            // less than 16, so the offset drops by 8 to 2.
            int xOffset = (info.SingleMonthWithoutHeader.Width - info.WeekAreaSize.Width) / 2;
            if (info.ShowWeekNumberArea &&
                xOffset < info.DayAreaExtraPaddingOnRight)
            {
                xOffset -= info.DayAreaExtraPaddingOnRight / 2;
            }

            // A zero or negative offset leaves the area where it is.
            if (xOffset > 0)
            {
                area.Offset(xOffset, 0);
            }

            bool hasDayOfWeekHeader = visibleMonth.HasDayOfWeekHeader;
            // Size is a struct, so the +1 below changes only this copy and not info.WeekAreaSize.
            Size dowHeaderSize = info.WeekAreaSize;

            // if the day of week header is showing then we need to position the header
            if (hasDayOfWeekHeader)
            {
                DayOfWeekHeaderAreaUIElement element = (DayOfWeekHeaderAreaUIElement)ExtractExistingElement(oldElements, typeof(DayOfWeekHeaderAreaUIElement), true);

                if (element == null)
                {
                    element = new DayOfWeekHeaderAreaUIElement(this);
                }

                // With partial day borders the header gets one extra pixel of height, for example
                // 18 becomes 19, and the week area starts that much lower.
                if (info.IsPartialDayBorder)
                {
                    dowHeaderSize.Height += 1;
                }

                element.Rect = new Rectangle(area.Location, dowHeaderSize);

                // For example, an area at Y 40 with height 120 and a header of 19 leaves a week
                // area at Y 59 with height 101.
                area.Y += dowHeaderSize.Height;
                area.Height -= dowHeaderSize.Height;

                this.ChildElements.Add(element);
            }


            WeekAreaUIElement weekElement = (WeekAreaUIElement)ExtractExistingElement(oldElements, typeof(WeekAreaUIElement), true);

            if (weekElement == null)
            {
                weekElement = new WeekAreaUIElement(this);
            }

            weekElement.Rect = area;

            this.ChildElements.Add(weekElement);
        }
        #endregion //PositionChildElements

        #region InitAppearance

        /// <summary>
        /// Invoked by the control element to set the appearance.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.monthViewMulti.ResolveMonthAppearance(this.VisibleMonth, ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance	
    }
    #endregion	// MonthDayAreaUIElement
}
