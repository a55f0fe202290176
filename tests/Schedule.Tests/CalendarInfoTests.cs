/*
 * Tests a calendar info made fresh for each test. The tests cover finding appointments by range
 * and by day, selected date ranges and their day limit, the default bounds and work hours, daily,
 * weekly and monthly recurrences, and holidays and recurrence tags kept through save and load.
 * They also cover appointments bound to lists of Visit objects. Most dates are derived from the
 * Monday field by adding hours or days. Bind sets up the data binding and loads the rows.
 * SavedAndLoaded round-trips the info through a memory stream into a new instance, which the
 * caller must dispose.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace Schedule.Tests
{
	// The calendar info as the main window holds it: appointments on days, selected date ranges and
	// recurring appointments.
	public class CalendarInfoTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance of the class for each test, so every test gets its own
		/// calendar info, and Dispose releases it afterwards.
		/// </summary>
		readonly UltraCalendarInfo info = new UltraCalendarInfo( );
		/// <summary>
		/// Every date here is worked out from this Monday at midnight by adding hours or days.
		/// </summary>
		static readonly DateTime Monday = new DateTime( 2026, 12, 14 );

		public void Dispose( )
		{
			this.info.Dispose( );
		}

		[Fact]
		public void AppointmentsOnADateAreFoundByTheCalendarInfoAndTheirDay( )
		{
			Appointment meeting = this.info.Appointments.Add( Monday.AddHours( 9 ), Monday.AddHours( 10 ), "Team meeting" );
			Appointment visit = this.info.Appointments.Add( Monday.AddDays( 2 ).AddHours( 13 ), Monday.AddDays( 2 ).AddHours( 15 ), "Client visit" );

			// The range ends one tick before the next midnight, so it covers Monday alone, and the
			// visit two days later falls outside it.
			AppointmentsSubsetCollection monday = this.info.GetAppointmentsInRange( Monday, Monday.AddDays( 1 ).AddTicks( -1 ) );
			Assert.Equal( 1, monday.Count );
			Assert.Same( meeting, monday[0] );

			// Tuesday, between the two appointments, holds none; Wednesday holds the visit.
			Assert.Equal( 0, this.info.GetDay( Monday.AddDays( 1 ), true ).Appointments.Count );
			Assert.Same( visit, this.info.GetDay( Monday.AddDays( 2 ), true ).Appointments[0] );
		}

		[Fact]
		public void AnAppointmentOverMidnightBelongsToBothDays( )
		{
			// The appointment runs from 22:00 to 02:00 the next day, so it crosses one midnight
			// and touches two days but not a third.
			this.info.Appointments.Add( Monday.AddHours( 22 ), Monday.AddDays( 1 ).AddHours( 2 ), "Night shift" );

			Assert.Equal( 1, this.info.GetDay( Monday, true ).Appointments.Count );
			Assert.Equal( 1, this.info.GetDay( Monday.AddDays( 1 ), true ).Appointments.Count );
			Assert.Equal( 0, this.info.GetDay( Monday.AddDays( 2 ), true ).Appointments.Count );
		}

		[Fact]
		public void SelectedRangesMergeAndCountEachDayOnce( )
		{
			// The two ranges overlap. Monday to Wednesday is three days and Tuesday to Friday is
			// four, so together they cover Monday to Friday, five days.
			this.info.SelectedDateRanges.Add( Monday, Monday.AddDays( 2 ) );
			this.info.SelectedDateRanges.Add( Monday.AddDays( 1 ), Monday.AddDays( 4 ) );

			Assert.Equal( 5, this.info.SelectedDateRanges.SelectedDaysCount );
			Assert.True( this.info.SelectedDateRanges.Exists( Monday.AddDays( 4 ) ) );
			Assert.False( this.info.SelectedDateRanges.Exists( Monday.AddDays( 5 ) ) );

			// Removing Tuesday alone leaves Monday plus Wednesday to Friday, four days, with a gap
			// where Tuesday was.
			this.info.SelectedDateRanges.Remove( Monday.AddDays( 1 ), Monday.AddDays( 1 ) );
			Assert.Equal( 4, this.info.SelectedDateRanges.SelectedDaysCount );
			Assert.False( this.info.SelectedDateRanges.Exists( Monday.AddDays( 1 ) ) );
		}

		[Fact]
		public void ASelectionBeyondMaxSelectedDaysIsCutToTheMaximum( )
		{
			// The limit of three days is below the six days that the Add further down asks for.
			this.info.MaxSelectedDays = 3;
			bool exceeded = false;
			this.info.BeforeSelectedDateRangeChange += ( s, e ) =>
			{
				// The handler records whether the limit was hit and clears the flag that asks for
				// the error message.
				exceeded = e.WasMaxSelectedDaysExceeded;
				e.DisplayMaxSelectedDaysErrorMsg = false;
			};

			// Monday to Saturday is six days; the test expects the selection to be cut to three.
			this.info.SelectedDateRanges.Add( Monday, Monday.AddDays( 5 ) );

			Assert.True( exceeded );
			Assert.Equal( 3, this.info.SelectedDateRanges.SelectedDaysCount );
		}

		[Fact]
		public void TheDefaultDateRangeAndWorkDayAreSet( )
		{
			Assert.True( this.info.MinDate < new DateTime( 1900, 1, 1 ) );
			Assert.True( this.info.MaxDate > new DateTime( 9000, 1, 1 ) );
			// Monday's default work day runs from 8 to 17 o'clock; only the hours are compared.
			Assert.Equal( 8, this.info.DaysOfWeek[ DayOfWeekEnum.Monday ].WorkDayStartTime.Hour );
			Assert.Equal( 17, this.info.DaysOfWeek[ DayOfWeekEnum.Monday ].WorkDayEndTime.Hour );
		}

		[Fact]
		public void ADailyRecurrenceShowsAnOccurrenceOnEachDayOfItsRange( )
		{
			// Recurrences are switched on before any is assigned, as in every recurrence test
			// here.
			this.info.AllowRecurringAppointments = true;
			Appointment standup = this.info.Appointments.Add( Monday.AddHours( 9 ), Monday.AddHours( 9.5 ), "Stand-up" );
			AppointmentRecurrence recurrence = new AppointmentRecurrence( );
			recurrence.PatternFrequency = RecurrencePatternFrequency.Daily;
			// With three occurrences the series covers Monday, Tuesday and Wednesday.
			recurrence.RangeLimit = RecurrenceRangeLimit.LimitByNumberOfOccurrences;
			recurrence.RangeMaxOccurrences = 3;
			standup.Recurrence = recurrence;

			// Nothing set RangeStartDate, yet after assignment it equals the appointment's date at
			// midnight.
			Assert.Equal( Monday, recurrence.RangeStartDate );
			// Each of the first three days holds one occurrence; the fourth day, Thursday, holds
			// none.
			for ( int i = 0; i < 3; i++ )
				Assert.Equal( 1, this.info.GetAppointmentsInRange( Monday.AddDays( i ), Monday.AddDays( i + 1 ).AddTicks( -1 ) ).Count );
			Assert.Equal( 0, this.info.GetAppointmentsInRange( Monday.AddDays( 3 ), Monday.AddDays( 4 ).AddTicks( -1 ) ).Count );
		}

		[Fact]
		public void AnOccurrenceLongerThanItsDailyFrequencyIsRefusedWithAMessage( )
		{
			this.info.AllowRecurringAppointments = true;
			Appointment standup = this.info.Appointments.Add( Monday.AddHours( 9 ), Monday.AddHours( 10 ), "Stand-up" );
			AppointmentRecurrence recurrence = new AppointmentRecurrence( );
			recurrence.PatternFrequency = RecurrencePatternFrequency.Daily;
			standup.Recurrence = recurrence;

			// Thirty hours is longer than the one-day frequency, so the setter throws. Two hours
			// fits and is kept.
			ArgumentOutOfRangeException e = Assert.Throws<ArgumentOutOfRangeException>( ( ) => recurrence.OccurrenceDuration = TimeSpan.FromHours( 30 ) );
			Assert.False( string.IsNullOrEmpty( e.Message ) );
			recurrence.OccurrenceDuration = TimeSpan.FromHours( 2 );
			Assert.Equal( TimeSpan.FromHours( 2 ), recurrence.OccurrenceDuration );
		}

		[Fact]
		public void AMonthlyRecurrenceKeepsItsOccurrenceLimitAndFindsTheLastDayOfTheMonth( )
		{
			this.info.AllowRecurringAppointments = true;
			Appointment billing = this.info.Appointments.Add( Monday.AddHours( 9 ), Monday.AddHours( 10 ), "Billing" );
			AppointmentRecurrence recurrence = new AppointmentRecurrence( );
			recurrence.PatternFrequency = RecurrencePatternFrequency.Monthly;
			// Day 14 matches the appointment's own day, so the three occurrences fall on the 14th
			// of three months in a row, starting with the appointment's own month.
			recurrence.PatternDayOfMonth = 14;
			recurrence.RangeLimit = RecurrenceRangeLimit.LimitByNumberOfOccurrences;
			recurrence.RangeMaxOccurrences = 3;
			billing.Recurrence = recurrence;

			// The third and last occurrence is on 14 February; none follows in March or April.
			Assert.Equal( new DateTime( 2027, 2, 14, 9, 0, 0 ), recurrence.RangeEndDate );
			// The query ends at the start of May, so an occurrence in March or April would have
			// raised the count above one.
			Assert.Equal( 1, this.info.GetAppointmentsInRange( new DateTime( 2027, 2, 1 ), new DateTime( 2027, 5, 1 ) ).Count );

			// The fourth Saturday of February 2026 is its last day, the 28th.
			DateTime fourthSaturday = new DateTime( 2026, 1, 24 );
			Appointment review = this.info.Appointments.Add( fourthSaturday.AddHours( 9 ), fourthSaturday.AddHours( 10 ), "Review" );
			AppointmentRecurrence monthly = new AppointmentRecurrence( );
			monthly.PatternFrequency = RecurrencePatternFrequency.Monthly;
			// Calculated is set together with a weekday and which one of it in the month; no day
			// of the month is given.
			monthly.PatternType = RecurrencePatternType.Calculated;
			monthly.PatternDaysOfWeek = RecurrencePatternDaysOfWeek.Saturday;
			monthly.PatternOccurrenceOfDayInMonth = RecurrencePatternOccurrenceOfDayInMonth.Fourth;
			review.Recurrence = monthly;

			// The billing series lies in a later year than this February, so only the review's
			// occurrence is counted.
			AppointmentsSubsetCollection february = this.info.GetAppointmentsInRange( new DateTime( 2026, 2, 1 ), new DateTime( 2026, 3, 1 ).AddTicks( -1 ) );
			Assert.Equal( 1, february.Count );
			Assert.Equal( new DateTime( 2026, 2, 28, 9, 0, 0 ), february[0].StartDateTime );
		}

		[Fact]
		public void AHiddenHolidayStaysHiddenAfterSaveAndLoad( )
		{
			// The holiday is hidden as it is added; only the Holidays category goes through save
			// and load.
			this.info.Holidays.Add( Monday, "Closed" ).Visible = false;
			using ( UltraCalendarInfo loaded = this.SavedAndLoaded( CalendarInfoCategories.Holidays ) )
			{
				Assert.Equal( 1, loaded.Holidays.Count );
				Assert.False( loaded.Holidays[0].Visible );
			}
		}

		public class Visit
		{
			public DateTime Start { get; set; }
			public DateTime End { get; set; }
			/// <summary>
			/// Subject is typed as object so that a row can hold DBNull.Value as well as a string.
			/// </summary>
			public object Subject { get; set; }
		}

		// The calendar's appointments bound to the visits, by their Start, End and Subject.
		AppointmentsDataBinding Bind( object visits )
		{
			AppointmentsDataBinding binding = this.info.DataBindingsForAppointments;
			// The calendar info sits on no form here, so the binding is given its own
			// BindingContext to resolve the list through.
			binding.BindingContext = new BindingContext( );
			binding.StartDateTimeMember = "Start";
			binding.EndDateTimeMember = "End";
			binding.SubjectMember = "Subject";
			// The empty data member binds the list itself rather than a member of it.
			binding.SetDataBinding( visits, string.Empty );
			// RefreshData loads the rows, so the appointments exist as soon as Bind returns.
			binding.RefreshData( );
			return binding;
		}

		// A new calendar info that loaded what this one saved of the given categories.
		UltraCalendarInfo SavedAndLoaded( CalendarInfoCategories categories )
		{
			// The stream is disposed when the method returns, so Load must finish reading before
			// then.
			using ( System.IO.MemoryStream stream = new System.IO.MemoryStream( ) )
			{
				this.info.Save( stream, categories );
				// Save leaves the position at the end of what it wrote, so it is reset for Load to
				// read from the start.
				stream.Position = 0;
				// The caller owns this new info and must dispose it; the tests do so with using.
				UltraCalendarInfo loaded = new UltraCalendarInfo( );
				loaded.Load( stream, categories );
				return loaded;
			}
		}

		[Fact]
		public void RefreshingTheBoundListRereadsTheAppointmentsItStillHolds( )
		{
			// A List<T> raises no change events, so the changed subject reaches the appointment
			// only through RefreshData.
			List<Visit> visits = new List<Visit> { new Visit { Start = Monday.AddHours( 9 ), End = Monday.AddHours( 10 ), Subject = "Site visit" } };
			AppointmentsDataBinding binding = this.Bind( visits );
			Assert.Equal( "Site visit", this.info.Appointments[0].Subject );

			visits[0].Subject = "Site visit, moved";
			binding.RefreshData( );

			// The refresh updates the existing appointment rather than adding a second one.
			Assert.Equal( 1, this.info.Appointments.Count );
			Assert.Equal( "Site visit, moved", this.info.Appointments[0].Subject );
		}

		[Fact]
		public void RowsInsertedAndDeletedInTheBoundListKeepEachAppointmentOnItsRow( )
		{
			// BindingList raises ListChanged on insert and remove, and the test expects the
			// appointments to follow without a call to RefreshData.
			System.ComponentModel.BindingList<Visit> visits = new System.ComponentModel.BindingList<Visit>
			{
				new Visit { Start = Monday.AddHours( 11 ), End = Monday.AddHours( 12 ), Subject = "Late" },
				new Visit { Start = Monday.AddHours( 9 ), End = Monday.AddHours( 10 ), Subject = "Early" },
			};
			this.Bind( visits );

			// A row without a subject makes no appointment, yet moves the rows after it down.
			visits.Insert( 0, new Visit { Start = Monday.AddHours( 8 ), End = Monday.AddHours( 9 ), Subject = DBNull.Value } );
			// The row inserted at index 0 makes no appointment, so the count stays two, while Late
			// and Early move to rows 1 and 2.
			Assert.Equal( 2, this.info.Appointments.Count );
			// After the shift, each appointment's BindingListIndex must still point at its own row
			// object.
			foreach ( Appointment appointment in this.info.Appointments )
				Assert.Same( visits[appointment.BindingListIndex], appointment.BindingListObject );

			// The appointments run in time order, so the later row's comes first.
			visits.RemoveAt( 1 );
			// Removing row 1, which is Late, leaves only the appointment of Early.
			Assert.Equal( 1, this.info.Appointments.Count );
			Assert.Equal( "Early", this.info.Appointments[0].Subject );
		}

		[Fact]
		public void ARecurrenceKeepsItsTagAfterSaveAndLoad( )
		{
			this.info.AllowRecurringAppointments = true;
			Appointment standup = this.info.Appointments.Add( Monday.AddHours( 9 ), Monday.AddHours( 9.5 ), "Stand-up" );
			AppointmentRecurrence recurrence = new AppointmentRecurrence( );
			recurrence.PatternFrequency = RecurrencePatternFrequency.Daily;
			// The tag is set before the recurrence is assigned, and it must come back from the
			// saved Appointments category.
			recurrence.Tag = "Team series";
			standup.Recurrence = recurrence;
			using ( UltraCalendarInfo loaded = this.SavedAndLoaded( CalendarInfoCategories.Appointments ) )
			{
				Assert.Equal( "Team series", loaded.Appointments[0].Recurrence.Tag );
			}
		}

		[Fact]
		public void SwitchingTheBeforeEventsOfACalendarLookLeavesItsLookChangedEventAlone( )
		{
			using ( UltraCalendarLook look = new UltraCalendarLook( ) )
			{
				// Turning off the before-events group leaves CalendarLookChanged on, but turning
				// off the after-events group turns it off, so that event belongs to the after
				// group.
				look.EventManager.SetEnabled( CalendarLookEventGroups.BeforeEvents, false );
				Assert.True( look.EventManager.IsEnabled( CalendarLookEventIds.CalendarLookChanged ) );

				look.EventManager.SetEnabled( CalendarLookEventGroups.AfterEvents, false );
				Assert.False( look.EventManager.IsEnabled( CalendarLookEventIds.CalendarLookChanged ) );
			}
		}

		[Fact]
		public void AWeeklyRecurrenceNeedsADayOfTheWeek( )
		{
			this.info.AllowRecurringAppointments = true;
			Appointment review = this.info.Appointments.Add( Monday.AddHours( 14 ), Monday.AddHours( 15 ), "Review" );
			AppointmentRecurrence recurrence = new AppointmentRecurrence( );
			recurrence.PatternFrequency = RecurrencePatternFrequency.Weekly;
			review.Recurrence = recurrence;

			// Assigning a weekly recurrence takes the appointment's own weekday, Monday, as its
			// day.
			Assert.Equal( RecurrencePatternDaysOfWeek.Monday, recurrence.PatternDaysOfWeek );
			// Clearing every day is refused; only the word weekly in the message is checked, not
			// its full text.
			Exception e = Assert.ThrowsAny<Exception>( ( ) => recurrence.PatternDaysOfWeek = RecurrencePatternDaysOfWeek.None );
			Assert.Contains( "weekly", e.Message );
		}
	}
}
