#region Using

using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;

#endregion

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    #region WeekAreaUIElement Class

    /// <summary>
    /// UIElement representing the area in a month that weeks get displayed in.
    /// </summary>
	public class WeekAreaUIElement : UIElement
    {
        #region Private Members
        
        private UltraMonthViewMultiBase monthViewMulti = null;
        
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent UIElement.</param>
        public WeekAreaUIElement(UIElement parent) : base(parent)
        {
            // Cached because every layout pass reads control settings.
            this.monthViewMulti = (UltraMonthViewMultiBase)base.ControlElement.UltraControl;
        }

        #region Private Properties

        private VisibleMonth VisibleMonth
        {
            // Resolved from the element context on each access, so it follows whichever month this
            // area currently serves.
            get { return this.GetContext(typeof(VisibleMonth), true) as VisibleMonth; }
        }

        #endregion

        #region Function for positioning child elements

        /// <summary>
        /// Function for positioning child elements.
        /// </summary>
        /// <remarks>
        /// <para>The PositionChildElements() method is called after the
        /// associated element is measured.  Its function is to position all
        /// child elements that require a rectangle.  There may be some instances
        /// when deferred resizing is used (see LaunchElement for further details),
        /// so positioning will not happen even though measuring has already
        /// occured.  This state is not likely to occur with other than
        /// unusual element conditions in ordinary factory elements.</para>
        /// <para>Derived implementations must provide an implementation of this
        /// method. Call the ResizeElement method to initiate a deferred resizing
        /// action.  Setting the Rect property does not cause a deferred reszing
        /// action.  This means you can call this method to set the rect property
        /// of all child elements needing repositioning.</para>
        /// <para><seealso cref="UIElement.LaunchElement" />, </para>
        /// <para><seealso cref="UIElement.ResizeElement" />, </para>
        /// <para><seealso cref="UIElement.PositionChildElements" />, </para>
        /// </remarks>
        protected override void PositionChildElements()
        {
            // The old children are kept so their elements can be pulled out and reused. Nulling
            // the collection makes ChildElements start empty.
            UIElementsCollection oldChildElements = this.ChildElements;
            this.childElementsCollection = null;

			VisibleMonth visibleMonth = this.VisibleMonth;
            
            System.Drawing.Rectangle remainingRect = this.RectInsideBorders;

            UltraMonthViewMultiBase.MetricInfo metricInfo = 
                this.monthViewMulti.MonthSizeInfo; 

            Size weekSize = metricInfo.WeekAreaSize;


            bool hasDayOfWeekHeader = visibleMonth.HasDayOfWeekHeader;

			// Place holders take up the leading rows just as leading days do, so both count here.
			bool showLeadingDays = 
				visibleMonth.ShowsLeadingDays || 
				this.monthViewMulti.PlaceHoldersVisible;

            bool partialDays = metricInfo.IsPartialDayBorder;

            // One WeekUIElement per week, stacked from the top.
            for (int i = 0; i <= visibleMonth.Weeks.GetUpperBound(0); i++)
            {
                // Reusing an existing element avoids rebuilding it; only its week and position are
                // updated.
                WeekUIElement element = (WeekUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(WeekUIElement), true);

                if (element == null)
                {
                    element = new WeekUIElement(this, visibleMonth.Weeks[i], i);
                }
                else
                {
                    element.Reset(visibleMonth.Weeks[i], i);
                }

                Rectangle newRect = new Rectangle(remainingRect.Location, weekSize);

                //Adjust the height for any partial
                //day borders
                if (partialDays)
				{
					// The adjustments move one pixel between the first two rows. With a header and
					// no leading days, week 0 loses 1 and week 1 gains 1, so the total height is
					// unchanged.
					if (hasDayOfWeekHeader)
					{
					// we want to shrink the first week up by one if we're not displaying
					// the leading days or place holders
						if (!showLeadingDays && i == 0)
							newRect.Height -= 1;
						else if (!showLeadingDays && i == 1)
							newRect.Height += 1;
					}
					else
					{
						if (showLeadingDays && i == 0)
							newRect.Height += 1;
						else if	(!showLeadingDays && i == 1)
							newRect.Height += 1;
					}
				}

                element.Rect = newRect;
                // Advances by the adjusted height so the next week starts right below this one.
                remainingRect.Y += newRect.Height;
                this.ChildElements.Add(element);
            }
        }
        #endregion


        #region DrawBackColor
        /// <summary>
        /// Draws the background color
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }
        #endregion 

    }
    #endregion
}
