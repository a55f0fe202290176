using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace Schedule.Tests
{
	// The week view's scroll bar: its thumb spans 26 weeks on each side of the week first shown.
	public class WeekViewTests : IDisposable
	{
		readonly Form form = new Form( );
		readonly UltraCalendarInfo info = new UltraCalendarInfo( );
		readonly UltraWeekView view = new UltraWeekView( );

		public WeekViewTests( )
		{
			this.view.CalendarInfo = this.info;
			this.view.Size = new Size( 500, 400 );
			this.form.Controls.Add( this.view );
			this.form.ClientSize = new Size( 520, 420 );
			this.form.Show( );
			Application.DoEvents( );
		}

		public void Dispose( )
		{
			this.form.Dispose( );
			this.info.Dispose( );
		}

		[Fact]
		public void FirstAndLastOnTheScrollBarReachTheFirstAndLastWeek( )
		{
			DateTime shown = this.view.VisibleWeek.FirstDate;
			this.view.UIElement.VerifyChildElements( );
			ScrollBarInfo scrollBar = ( (ScrollBarUIElement)this.view.UIElement.GetDescendant( typeof( ScrollBarUIElement ) ) ).ScrollBarInfo;

			scrollBar.PerformScroll( ScrollEventType.First, scrollBar.Minimum );
			Assert.Equal( shown.AddDays( -26 * 7 ), this.view.VisibleWeek.FirstDate );

			scrollBar.PerformScroll( ScrollEventType.Last, scrollBar.Maximum );
			Assert.Equal( shown.AddDays( 26 * 7 ), this.view.VisibleWeek.FirstDate );
		}
	}
}
