namespace Infragistics.Win.UltraWinSchedule
{
	using System;

	// The part of the recurrence that takes its values from its root appointment, and the limit on
	// the length of one occurrence.
	public partial class AppointmentRecurrence
	{
		#region InitializePropertyValuesFromRootAppointment

		/// <summary>
		/// Takes the values that the recurrence has not been given from the root appointment: the range
		/// starts on the appointment's date, occurrences start at its time and last as long as it does,
		/// and the pattern falls on its day of the week, day of the month and month.
		/// </summary>
		/// <param name="propId">The property whose change asks for the initialization; RangeStartDate initializes all of them.</param>
		/// <param name="onlyDefaults">True to set only the values that still have their defaults.</param>
		/// <param name="notify">True to send a change notification for each value that changes.</param>
		private void InitializePropertyValuesFromRootAppointment( PropertyIds propId, bool onlyDefaults, bool notify )
		{
			if ( this.rootAppointment == null )
				return;

			DateTime start = this.rootAppointment.StartDateTime;
			TimeSpan duration = this.rootAppointment.EndDateTime - start;
			bool all = propId == PropertyIds.RangeStartDate;

			if ( all && ( !onlyDefaults || this.rangeStartDate == defaultRangeStartDate ) && this.rangeStartDate != start.Date )
			{
				this.rangeStartDate = start.Date;
				this.NotifyInitialized( PropertyIds.RangeStartDate, notify );
			}

			if ( ( all || propId == PropertyIds.OccurrenceStartTime ) && ( !onlyDefaults || this.occurrenceStartTime == defaultOccurrenceStartTime ) && this.occurrenceStartTime != start )
			{
				this.occurrenceStartTime = start;
				this.NotifyInitialized( PropertyIds.OccurrenceStartTime, notify );
			}

			if ( ( all || propId == PropertyIds.OccurrenceDuration ) && ( !onlyDefaults || this.occurrenceDuration == defaultOccurrenceDuration ) && this.occurrenceDuration != duration )
			{
				this.occurrenceDuration = duration;
				this.NotifyInitialized( PropertyIds.OccurrenceDuration, notify );
			}

			if ( ( all || propId == PropertyIds.PatternDaysOfWeek ) && ( !onlyDefaults || this.patternDaysOfWeek == defaultPatternDaysOfWeek ) )
			{
				RecurrencePatternDaysOfWeek days = AppointmentRecurrence.GetRecurrencePatternDaysOfWeekFromDayOfWeek( start.DayOfWeek );

				if ( this.patternDaysOfWeek != days )
				{
					this.patternDaysOfWeek = days;
					this.NotifyInitialized( PropertyIds.PatternDaysOfWeek, notify );
				}
			}

			if ( ( all || propId == PropertyIds.PatternDayOfMonth ) && ( !onlyDefaults || this.patternDayOfMonth == defaultPatternDayOfMonth ) && this.patternDayOfMonth != start.Day )
			{
				this.patternDayOfMonth = start.Day;
				this.NotifyInitialized( PropertyIds.PatternDayOfMonth, notify );
			}

			if ( ( all || propId == PropertyIds.PatternMonthOfYear ) && ( !onlyDefaults || this.patternMonthOfYear == defaultPatternMonthOfYear ) && this.patternMonthOfYear != start.Month )
			{
				this.patternMonthOfYear = start.Month;
				this.NotifyInitialized( PropertyIds.PatternMonthOfYear, notify );
			}
		}

		private void NotifyInitialized( PropertyIds propId, bool notify )
		{
			if ( notify )
				this.NotifyPropChange( propId );
		}

		#endregion InitializePropertyValuesFromRootAppointment

		#region IsOccurrenceDurationValid

		/// <summary>
		/// Whether an occurrence may last <paramref name="duration"/>: it may not be negative, nor longer
		/// than the shortest time between two occurrences of the pattern, which is returned in
		/// <paramref name="maxDuration"/>.
		/// </summary>
		internal bool IsOccurrenceDurationValid( TimeSpan duration, out TimeSpan maxDuration )
		{
			int interval = Math.Max( 1, this.patternInterval );

			switch ( this.patternFrequency )
			{
				case RecurrencePatternFrequency.Daily:
					maxDuration = TimeSpan.FromDays( interval );
					break;
				case RecurrencePatternFrequency.Weekly:
					maxDuration = interval > 1 || this.patternDaysOfWeek == RecurrencePatternDaysOfWeek.None
						? TimeSpan.FromDays( 7 * interval )
						: AppointmentRecurrence.GetShortestDurationFromDaysOfWeek( this.patternDaysOfWeek );
					break;
				case RecurrencePatternFrequency.Monthly:
					// The shortest month.
					maxDuration = TimeSpan.FromDays( 28 * interval );
					break;
				default:
					maxDuration = TimeSpan.FromDays( 365 * interval );
					break;
			}

			return duration >= TimeSpan.Zero && duration <= maxDuration;
		}

		#endregion IsOccurrenceDurationValid
	}
}
