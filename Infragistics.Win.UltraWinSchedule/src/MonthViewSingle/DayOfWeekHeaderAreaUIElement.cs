using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// Represents days of week header's UI element.
	/// </summary>
	public partial class DayOfWeekHeaderAreaUIElement : UIElement
	{
		/// <summary>
		/// Constructor.
		/// </summary>
        public DayOfWeekHeaderAreaUIElement(UIElement parent) : base( parent )
		{
		}

        /// <summary>
        /// Called when the UIElement is asked to Draw its background. This call is then 
        /// forewarded on to its child elements so things like images (which are 
        /// themselves UIElements) can get a chance to draw themselves.
        /// </summary>
        /// <param name="drawParams">Parameter block containing references to 
        /// resources that can be used during drawing.
        /// </param>
        protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
			// Don't draw the day of week header area's back color so that
			// the parent area's back color shows through.
        }

		/// <summary>
		/// Positions the element's children. 
		/// </summary>
		protected override void PositionChildElements()
		{	
			// Every header is rebuilt on each layout pass; none of the old children are reused.
			if ( null != childElementsCollection )
				childElementsCollection.Clear( );

            AddDayOfWeekHeaderUIElements();
		}

        internal bool CanMergeAdjacentBorders()
        {
            UltraMonthViewSingle calendar = (UltraMonthViewSingle)this.Control;
            UIElementBorderStyle borderStyle = calendar.GetResolvedBorderStyleDayOfWeekHeader();

            // Adjacent borders can only be merged for single-line styles, so other styles keep all
            // four sides on each header.
            return ( borderStyle == UIElementBorderStyle.Dashed ||
                borderStyle == UIElementBorderStyle.Dotted ||
                borderStyle == UIElementBorderStyle.Solid );
        }
	}
}
