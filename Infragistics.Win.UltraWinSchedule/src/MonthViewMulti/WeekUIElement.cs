using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;


namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    /// <summary>
    /// Manages the display of a week in a month.  This element keeps track
    /// of which week it is in the month that it is being displayed in.
    /// </summary>
    public class WeekUIElement : UIElement
	{
		/// <summary>
		/// Set in the constructor and by Reset; the element is reused for other weeks.
		/// </summary>
		private Week week = null;
        private int visibleWeekNumber = 0;
        private UltraMonthViewMultiBase monthViewMulti = null;

        internal static AppearanceData defaultAppData;

        static WeekUIElement()
        {
            defaultAppData = new AppearanceData();
            defaultAppData.BackColor = System.Drawing.Color.Transparent;
            defaultAppData.ForeColor = SystemColors.WindowText;
            defaultAppData.BorderColor = SystemColors.WindowText;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="week"></param>
        /// <param name="visibleWeekNumber"></param>
        public WeekUIElement(UIElement parent, 
            Week week,
            int visibleWeekNumber) : base(parent)
		{
			this.week = week;
            this.visibleWeekNumber = visibleWeekNumber;
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;

            // Kept equal to the week so context lookups find this element; Reset must update it as
            // well.
            base.PrimaryContext = week;
		}

        /// <summary>
        /// The number of this <see cref="WeekUIElement"/> object as it appears in the collection
        /// of parent <see cref="WeekUIElement"/> objects.
        /// </summary>
        public int VisibleWeekNumber
        {
            // The zero-based row of this week within the month's week list, not the calendar week
            // number.
            get { return this.visibleWeekNumber; }
        }

        internal void Reset(Week week, int visibleWeekNumber)
        {
            this.week = week;
            this.visibleWeekNumber = visibleWeekNumber;
            base.PrimaryContext = week;
        }

        /// <summary>
        /// The week object that this UIElement represents.
        /// </summary>
		public Week Week
		{
			get { return this.week; }
		}
        #region PositionChildElements

        /// <summary>
        /// Sizes and positions the weeknumber and day elements
        /// </summary>
        protected override void PositionChildElements()
        {
            // Old children are kept for reuse, and ChildElements is rebuilt from empty.
            UIElementsCollection oldChildElements = this.ChildElements;
            this.childElementsCollection = null;
            
            System.Drawing.Rectangle remainingRect = this.RectInsideBorders;

            UltraMonthViewMultiBase.MetricInfo metricInfo = 
                this.monthViewMulti.MonthSizeInfo;

            // When shown, the week number takes a fixed width on the left at full row height, and
            // the day area gets the rest.
            if (metricInfo.ShowWeekNumberArea)
            {
                Size weekNumberSize = metricInfo.WeekNumberSize;

                WeekNumberUIElement weekNumberElement = (WeekNumberUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(WeekNumberUIElement), true);

                if (weekNumberElement == null)
                {
                    weekNumberElement = new WeekNumberUIElement(this, this.week.WeekNumber);
                }
                else
                {
                    weekNumberElement.Reset(this.week.WeekNumber);
                }

                weekNumberElement.Rect = new Rectangle(remainingRect.X, remainingRect.Y, weekNumberSize.Width, remainingRect.Height);
                remainingRect.X += weekNumberSize.Width;
                remainingRect.Width -= weekNumberSize.Width;

                this.ChildElements.Add(weekNumberElement);
            }

            DayAreaUIElement dayElement = (DayAreaUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(DayAreaUIElement), true);

            if (dayElement == null)
            {
                // The day area receives the row position within the month, not the calendar week
                // number.
                dayElement = new DayAreaUIElement(this, this.visibleWeekNumber);
            }
            else
            {
                dayElement.Reset(this.visibleWeekNumber);
            }

            this.ChildElements.Add(dayElement);
            // The day area fills whatever the week number area left.
            dayElement.Rect = remainingRect;
        }
        #endregion
        #region SelectableElementItem
        /// <summary>
        /// Gets the item that this week number area represents which should either be
        /// null or a <see cref="Week"/> object
        /// </summary>
        public override ISelectableItem SelectableItem
        {
            get
            {
                // With week selection off, selection falls back to the parent element.
                if (this.monthViewMulti.AllowWeekSelection)
                {
                    return this.Week;
                }

                else if (this.Parent != null)
                {
                    return this.Parent.SelectableItem;
                }

                return null;
            }
        }

        #endregion // SelectableElementItem

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance for the week element
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedPropFlags"></param>
        protected override void InitAppearance(
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedPropFlags)
        {
            this.monthViewMulti.ResolveWeekAppearance(this.Week, ref appearance, ref requestedPropFlags);
        }
        #endregion


    }
}
