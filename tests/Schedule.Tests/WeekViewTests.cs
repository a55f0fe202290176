/*
 * Scrolls the week view to its scroll bar's minimum and maximum and checks that the visible week
 * moves 182 days back and forward from the week first shown.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace Schedule.Tests
{
	// The week view's scroll bar: its thumb spans 26 weeks on each side of the week first shown.
	public class WeekViewTests : ViewOnAForm<UltraWeekView>
	{
		[Fact]
		public void FirstAndLastOnTheScrollBarReachTheFirstAndLastWeek( )
		{
			DateTime shown = this.view.VisibleWeek.FirstDate;
			// Builds the view's child elements first, so that the scroll bar element can be found
			// among its descendants.
			this.view.UIElement.VerifyChildElements( );
			ScrollBarInfo scrollBar = ( (ScrollBarUIElement)this.view.UIElement.GetDescendant( typeof( ScrollBarUIElement ) ) ).ScrollBarInfo;

			scrollBar.PerformScroll( ScrollEventType.First, scrollBar.Minimum );
			Assert.Equal( shown.AddDays( -26 * 7 ), this.view.VisibleWeek.FirstDate );

			scrollBar.PerformScroll( ScrollEventType.Last, scrollBar.Maximum );
			Assert.Equal( shown.AddDays( 26 * 7 ), this.view.VisibleWeek.FirstDate );
		}
	}
}
