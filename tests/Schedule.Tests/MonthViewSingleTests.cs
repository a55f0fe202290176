/*
 * Tests the single-month view on a shown form through the element tree it builds. The tests check
 * how WeekendDisplayStyle sets the day-of-week headers and the first day shown, and how a holiday
 * name too wide for its day is aligned. Each test changes a setting, marks the child elements
 * dirty, then gathers elements with ViewOnAForm's Elements, which rebuilds the tree as it walks.
 * ViewOnAForm hosts any schedule view with its own calendar info and disposes both after the test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Xunit;
using Header = Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayOfWeekHeaderUIElement;
using DayElement = Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayUIElement;

namespace Schedule.Tests
{
	// The single-month view's weekend rule: compressed weekends share the last column and no row
	// starts on Saturday or Sunday; full weekends take a column each.
	public class MonthViewSingleTests : ViewOnAForm<UltraMonthViewSingle>
	{
		/// <summary>
		/// Shorthand for searching the whole tree of this view, from its UIElement down.
		/// </summary>
		List<T> Elements<T>( ) where T : UIElement
		{
			return Elements<T>( this.view.UIElement );
		}

		[Fact]
		public void CompressedWeekendsShareTheLastColumnAndRowsStartOnMonday( )
		{
			this.view.WeekendDisplayStyle = WeekendDisplayStyleEnum.Compressed;
			// Marking the children dirty makes the next VerifyChildElements, called in Collect,
			// lay them out again under the new style.
			this.view.UIElement.DirtyChildElements( );

			List<Header> headers = this.Elements<Header>( );
			// Compressed gives six headers, Monday to Saturday, against seven for full weekends.
			Assert.Equal( 6, headers.Count );
			Assert.Equal( DayOfWeekEnum.Monday, headers[0].DayOfWeek.DayOfTheWeek );
			Assert.Equal( DayOfWeekEnum.Saturday, headers[5].DayOfWeek.DayOfTheWeek );

			DayElement first = this.Elements<DayElement>( )[0];
			Assert.Equal( System.DayOfWeek.Monday, first.Date.DayOfWeek );
		}

		[Fact]
		public void FullWeekendsTakeAColumnEach( )
		{
			this.view.WeekendDisplayStyle = WeekendDisplayStyleEnum.Full;
			this.view.UIElement.DirtyChildElements( );

			List<Header> headers = this.Elements<Header>( );
			Assert.Equal( 7, headers.Count );
			Assert.Equal( DayOfWeekEnum.Sunday, headers[0].DayOfWeek.DayOfTheWeek );
			Assert.Equal( System.DayOfWeek.Sunday, this.Elements<DayElement>( )[0].Date.DayOfWeek );
		}

		[Fact]
		public void AHolidayNameTooWideForItsDayIsLeftAligned( )
		{
			this.view.CalendarLook.HolidayAppearance.TextHAlign = HAlign.Center;
			// The eleventh day element gets a name far wider than any day cell of this 500-pixel
			// view.
			this.info.Holidays.Add( this.Elements<DayElement>( )[10].Date, "Founders' day of the practice and of all its partners" );
			this.view.UIElement.DirtyChildElements( );

			// This takes the first text element under a holiday element; if there is none, Find
			// returns null and the next call fails.
			TextUIElement text = this.Elements<TextUIElement>( ).Find( t => t.Parent is Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayHolidayUIElement );
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requested = AppearancePropFlags.TextHAlign;
			text.ResolveAppearance( ref appearance, ref requested );
			// Center was asked for in the look, yet the resolved alignment must be Left.
			Assert.Equal( HAlign.Left, appearance.TextHAlign );
		}
	}

	// A schedule view of TView on a shown form, with its own calendar info, for one test.
	public abstract class ViewOnAForm<TView> : IDisposable where TView : UltraScheduleControlBase, new( )
	{
		protected readonly Form form = new Form( );
		protected readonly UltraCalendarInfo info = new UltraCalendarInfo( );
		protected readonly TView view = new TView( );

		protected ViewOnAForm( )
		{
			// The view is tied to its own calendar info before it is placed on the form and shown.
			this.view.CalendarInfo = this.info;
			this.view.Size = new Size( 500, 400 );
			this.form.Controls.Add( this.view );
			this.form.ClientSize = new Size( 520, 420 );
			this.form.Show( );
			// DoEvents handles the messages from showing the form, so the view has been shown and
			// sized before a test reads its elements.
			Application.DoEvents( );
		}

		public void Dispose( )
		{
			// Disposing the form also disposes the view it contains; the info does not belong to
			// the form, so it is disposed separately.
			this.form.Dispose( );
			this.info.Dispose( );
		}

		static void Collect<T>( UIElement element, List<T> found ) where T : UIElement
		{
			// Each element is verified before its children are read, so the tree is built down to
			// its leaves. The walk is depth first, parent before children, so index 0 is the
			// topmost match.
			element.VerifyChildElements( );
			if ( element is T )
				found.Add( (T)element );
			foreach ( UIElement child in element.ChildElements )
				Collect( child, found );
		}

		// The elements of type T in the element's tree, the element included.
		protected static List<T> Elements<T>( UIElement element ) where T : UIElement
		{
			List<T> found = new List<T>( );
			Collect( element, found );
			return found;
		}
	}
}
