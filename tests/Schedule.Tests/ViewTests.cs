/*
 * Tests a multi-month view and a calendar combo that share one calendar info on a shown form,
 * driving them as a user would. The tests use clicks on days, key actions, a right click that
 * opens the month popup, the combo's drop-down and spin actions, and values it must refuse. Click
 * finds a day element by date with FindDay and sends a mouse down and up at its centre. Other
 * tests build mouse events the same way for their own targets. A new form, info, view and combo
 * are made for each test and disposed after it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Xunit;

namespace Schedule.Tests
{
	// The views as the main window and the date fields use them: a multi-month view and a calendar
	// combo on a form, sharing one calendar info.
	public class ViewTests : IDisposable
	{
		readonly Form form = new Form( );
		readonly UltraCalendarInfo info = new UltraCalendarInfo( );
		/// <summary>
		/// The subclass is used rather than the base view only so a test can reach its popup
		/// control.
		/// </summary>
		readonly MonthView monthView = new MonthView( );
		readonly UltraCalendarCombo combo = new UltraCalendarCombo( );

		// The month view with the month popup that it drops down from a month's header.
		public class MonthView : UltraMonthViewMulti
		{
			/// <summary>
			/// Exposes the protected MonthPopupControl so the popup's own elements can be read.
			/// </summary>
			public UltraMonthPopupControl Popup { get { return this.MonthPopupControl; } }
		}

		public ViewTests( )
		{
			this.monthView.CalendarInfo = this.info;
			this.monthView.Location = new Point( 0, 0 );
			this.combo.CalendarInfo = this.info;
			// The combo sits below the month view, 200 pixels from the top of the form.
			this.combo.Location = new Point( 0, 200 );
			this.form.Controls.Add( this.monthView );
			this.form.Controls.Add( this.combo );
			this.form.ClientSize = new Size( 500, 260 );
			this.form.Show( );
			// Showing the form and pumping its messages lets both controls lay out before a test
			// reads their elements.
			Application.DoEvents( );
		}

		public void Dispose( )
		{
			this.form.Dispose( );
			this.info.Dispose( );
		}

		/// <summary>
		/// Depth-first search for the multi-month day element whose date, time stripped, equals
		/// date. It returns the first match, or null if the tree has none.
		/// </summary>
		static Infragistics.Win.UltraWinSchedule.MonthViewMulti.DayUIElement FindDay( UIElement element, DateTime date )
		{
			Infragistics.Win.UltraWinSchedule.MonthViewMulti.DayUIElement day = element as Infragistics.Win.UltraWinSchedule.MonthViewMulti.DayUIElement;
			if ( day != null && day.Date.Date == date )
				return day;
			foreach ( UIElement child in element.ChildElements )
			{
				day = FindDay( child, date );
				if ( day != null )
					return day;
			}
			return null;
		}

		void Click( DateTime date )
		{
			ControlUIElementBase element = (ControlUIElementBase)this.monthView.UIElement;
			// Only the root is verified here; FindDay then reads the child elements as they stand.
			element.VerifyChildElements( );
			Infragistics.Win.UltraWinSchedule.MonthViewMulti.DayUIElement day = FindDay( element, date );
			Assert.NotNull( day );
			Rectangle rect = day.Rect;
			// A single left-button event at the centre of the day's rectangle, sent as a down and
			// then an up, as a click would arrive.
			MouseEventArgs e = new MouseEventArgs( MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0 );
			element.ProcessMouseDown( e );
			element.ProcessMouseUp( e );
		}

		[Fact]
		public void TheMonthViewShowsTheMonthsThatFitAndSizesItselfToThem( )
		{
			Assert.True( this.monthView.VisibleMonths.Count >= 1 );
			Assert.Equal( DateTime.Today.Month, this.monthView.VisibleMonths[0].Month.MonthNumber );
			Assert.True( this.monthView.Width > 0 && this.monthView.Height > 0 );
		}

		[Fact]
		public void ClickingADaySelectsItAndMakesItActive( )
		{
			DateTime first = new DateTime( DateTime.Today.Year, DateTime.Today.Month, 1 );
			// The target is the 10th of the current month, which the first visible month shows.
			DateTime target = first.AddDays( 9 );
			int changes = 0;
			this.info.AfterSelectedDateRangeChange += ( s, e ) => changes++;

			this.Click( target );

			Assert.Equal( target, this.info.ActiveDay.Date );
			Assert.True( this.info.SelectedDateRanges.Exists( target ) );
			Assert.Equal( 1, this.info.SelectedDateRanges.SelectedDaysCount );
			// The event may fire more than once for one click; the test checks only that it fired.
			Assert.True( changes > 0 );

			// A second plain click moves the selection to the next day instead of adding to it.
			this.Click( target.AddDays( 1 ) );
			Assert.False( this.info.SelectedDateRanges.Exists( target ) );
			Assert.True( this.info.SelectedDateRanges.Exists( target.AddDays( 1 ) ) );
		}

		[Fact]
		public void WithNoDayLimitClickingADaySelectsIt( )
		{
			DateTime target = new DateTime( DateTime.Today.Year, DateTime.Today.Month, 1 ).AddDays( 9 );
			bool exceeded = false;
			// The |= keeps a true from any raise of the event, so one exceeded report is enough to
			// fail the test.
			this.info.BeforeSelectedDateRangeChange += ( s, e ) => { exceeded |= e.WasMaxSelectedDaysExceeded; e.DisplayMaxSelectedDaysErrorMsg = false; };
			// A limit of zero is expected to put no cap on the selection.
			this.info.MaxSelectedDays = 0;

			this.Click( target );

			Assert.True( this.info.SelectedDateRanges.Exists( target ) );
			Assert.False( exceeded );
		}

		[Fact]
		public void AMonthHeaderShowsTheMonthsOwnDescriptionAsWritten( )
		{
			Month month = this.monthView.VisibleMonths[0].Month;
			this.info.MonthsOfYear[month.MonthNumber].LongDescription = "Midyear";
			ControlUIElementBase element = (ControlUIElementBase)this.monthView.UIElement;
			// The header was built before the description changed, so the children are marked
			// dirty and built again.
			element.DirtyChildElements( );
			element.VerifyChildElements( );

			UIElement header = element.GetDescendant( typeof( MonthHeaderAreaUIElement ) );
			string caption = ( (TextUIElement)header.GetDescendant( typeof( TextUIElement ) ) ).Text;
			Assert.Contains( "Midyear", caption );
			// The caption must hold both the month's own description and its year number.
			Assert.Contains( month.Year.YearNumber.ToString( ), caption );
		}

		// The end-of-month key goes to the month's last selectable day, whatever the culture's calendar.
		[Fact]
		public void TheLastDayOfMonthKeyGoesToTheMonthsLastSelectableDay( )
		{
			// 2024 is a leap year; with the 29th disabled, the key must stop on the 28th.
			this.info.ActiveDay = this.info.GetDay( new DateTime( 2024, 2, 10 ), true );
			this.info.GetDay( new DateTime( 2024, 2, 29 ), true ).Enabled = false;
			Assert.True( this.monthView.PerformKeyAction( MonthViewMultiAction.LastDayOfMonth, false, false ) );
			Assert.Equal( new DateTime( 2024, 2, 28 ), this.info.ActiveDay.Date );

			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// The default calendar of Thai culture is the Thai Buddhist one, whose year numbers
			// run 543 ahead of the Gregorian ones; the key must still land on the 29th.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo( "th-TH" );
			try
			{
				// The 29th is enabled again, so the culture is the only change from the first
				// half.
				this.info.GetDay( new DateTime( 2024, 2, 29 ), true ).Enabled = true;
				this.info.ActiveDay = this.info.GetDay( new DateTime( 2024, 2, 10 ), true );
				this.monthView.PerformKeyAction( MonthViewMultiAction.LastDayOfMonth, false, false );
				Assert.Equal( new DateTime( 2024, 2, 29 ), this.info.ActiveDay.Date );
			}
			finally
			{
				// The thread's culture is restored even if an assertion fails, so later tests run
				// under their usual culture.
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void TheMonthPopupsItemsTakeTheImageOfTheMonthViewsAppearance( )
		{
			Bitmap image = new Bitmap( 4, 4 );
			this.monthView.Appearance.ImageBackground = image;
			ControlUIElementBase element = (ControlUIElementBase)this.monthView.UIElement;
			element.VerifyChildElements( );
			Rectangle rect = element.GetDescendant( typeof( MonthHeaderAreaUIElement ) ).Rect;
			MouseEventArgs e = new MouseEventArgs( MouseButtons.Right, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0 );
			// The test expects a right mouse down on a month header to open the month popup.
			element.ProcessMouseDown( e );

			UltraMonthPopupControl popup = this.monthView.Popup;
			popup.UIElement.VerifyChildElements( );
			UIElement item = popup.UIElement.GetDescendant( typeof( MonthPopupItemUIElement ) );
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requested = AppearancePropFlags.ImageBackground;
			( (IUIElementProvider)popup ).InitElementAppearance( item, ref appearance, ref requested );
			// The popup is closed before the assertion, so it does not stay open if the check
			// fails.
			popup.ClosePopup( );

			// The item must hold the same image instance, not just an equal image.
			Assert.Same( image, appearance.ImageBackground );
		}

		[Fact]
		public void TheDropDownCalendarsNextMonthArrowScrollsItOnAMonth( )
		{
			this.combo.Value = new DateTime( 2026, 12, 22 );
			UIElement button = this.combo.UIElement.GetDescendant( typeof( EditorWithTextBaseDropDownButtonUIElement ) );
			Rectangle rect = button.Rect;
			MouseEventArgs e = new MouseEventArgs( MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0 );
			this.combo.UIElement.ProcessMouseDown( e );
			// Clicking the drop-down button opens the calendar; its first month is read only after
			// that.
			this.combo.UIElement.ProcessMouseUp( e );
			int first = this.combo.FirstMonth.MonthNumber;

			// The drop-down's own element tree, as its control routes the mouse.
			ControlUIElementBase calendar = this.combo.CalendarDropDownUIElement;
			calendar.VerifyChildElements( );
			ScrollButtonUIElement next = null;
			// Only the calendar's direct children are searched, and the last right-pointing scroll
			// button found wins; if none is found, next stays null and the next line fails.
			foreach ( UIElement child in calendar.ChildElements )
				if ( child is ScrollButtonUIElement && ( (ScrollButtonUIElement)child ).ScrollButton == ScrollButton.Right )
					next = (ScrollButtonUIElement)child;
			rect = next.Rect;
			e = new MouseEventArgs( MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0 );
			calendar.ProcessMouseDown( e );
			calendar.ProcessMouseUp( e );

			// The expected month is one later, wrapping December to January: 12 % 12 + 1 is 1, and
			// 5 % 12 + 1 is 6.
			Assert.Equal( first % 12 + 1, this.combo.FirstMonth.MonthNumber );
		}

		[Fact]
		public void TheComboTakesADateValueAndShowsIt( )
		{
			DateTime date = new DateTime( 2026, 12, 22 );
			int changed = 0;
			this.combo.ValueChanged += ( s, e ) => changed++;

			this.combo.Value = date;

			Assert.Equal( date, this.combo.Value );
			// Setting the value once must raise ValueChanged exactly once.
			Assert.Equal( 1, changed );
			// The text is the date in the current culture's short date format.
			Assert.Equal( date.ToShortDateString( ), this.combo.Text );
		}

		[Fact]
		public void SpinningTheComboUpAndDownMovesItsDateByADay( )
		{
			this.combo.Value = new DateTime( 2026, 12, 22 );

			Assert.True( this.combo.PerformAction( Infragistics.Win.UltraWinSchedule.CalendarCombo.CalendarComboAction.SpinUp ) );
			Assert.Equal( new DateTime( 2026, 12, 23 ), this.combo.Value );
			this.combo.PerformAction( Infragistics.Win.UltraWinSchedule.CalendarCombo.CalendarComboAction.SpinDown );
			// Two spins down from the 23rd pass the starting day and reach the 21st.
			this.combo.PerformAction( Infragistics.Win.UltraWinSchedule.CalendarCombo.CalendarComboAction.SpinDown );
			Assert.Equal( new DateTime( 2026, 12, 21 ), this.combo.Value );
		}

		[Fact]
		public void AComboValueAfterMaxDateIsRefusedWithAValidationError( )
		{
			DateTime date = new DateTime( 2026, 12, 22 );
			this.combo.Value = date;
			this.info.MaxDate = new DateTime( 2026, 12, 31 );
			// The error starts at a different code, so the check shows that the handler set
			// AfterMaxDate.
			DateValidationError error = DateValidationError.UnableToParseValue;
			bool raised = false;
			this.combo.ValidationError += ( s, e ) => { raised = true; error = e.ErrorCode; };

			this.combo.Value = new DateTime( 2027, 1, 5 );

			Assert.True( raised );
			Assert.Equal( DateValidationError.AfterMaxDate, error );
			// The refused value leaves the earlier date in place.
			Assert.Equal( date, this.combo.Value );
		}

		[Fact]
		public void AnEmptyComboShowsTheNullDateLabel( )
		{
			this.combo.Value = new DateTime( 2026, 12, 22 );
			this.combo.Value = null;

			// Either null or DBNull is accepted as the empty value.
			Assert.True( this.combo.Value == null || this.combo.Value is DBNull );
			Assert.Equal( this.combo.NullDateLabel, this.combo.Text );
		}

		[Fact]
		public void ANewMonthViewMeasuresItsMonthsBeforeAnyPropertyIsSet( )
		{
			// The view is never placed on a form or given any property, yet its month size must
			// already be measured.
			using ( UltraMonthViewMulti view = new UltraMonthViewMulti( ) )
				Assert.NotEqual( Size.Empty, view.MonthDimensionsResolved );
		}
	}
}
