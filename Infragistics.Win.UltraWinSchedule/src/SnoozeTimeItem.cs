/*
 * SnoozeTimeItem holds a reminder or snooze offset as a unit kind plus a non-negative count, and
 * converts it to and from localized text. The explicit string cast matches the input against a
 * regex built from localized unit words and an optional "before" word, then maps the matched unit
 * to a SnoozeIntervalUnits value; weeks become days times seven. ToString renders the value back
 * through localized format strings, and a format containing G first condenses large counts into
 * bigger units. GetReminderTimeFromDate applies the offset to a date, and GetDisplayIntervals
 * reduces it to a DisplayIntervalUnits value. Every localized word is read through SR.GetString,
 * so strings customized through the ResourceCustomizer are used in both directions.
 */
namespace Infragistics.Win.UltraWinSchedule
{
    using System.Text.RegularExpressions;
    using System.Text;
    using System.Globalization;

    using Infragistics.Shared;

    internal struct SnoozeTimeItem
    {
        #region Private Members

        /// <summary>
        /// Unit kind; the "Before" members mean the offset is subtracted from a date, the others
        /// that it is added.
        /// </summary>
        private SnoozeIntervalUnits snoozeIntervalUnits;
        /// <summary>
        /// Count of units; the constructors and the Interval setter keep it at zero or above.
        /// </summary>
        private int interval;
        #endregion // Private Members

        #region Constructor & Static Constructor
        static SnoozeTimeItem()
        {
        }

        /// <summary>
        /// A negative interval is clamped to zero, so (Hours, -5) stores Hours with 0.
        /// </summary>
        internal SnoozeTimeItem(SnoozeIntervalUnits snoozeIntervalUnits, int interval)
        {
            if (interval >= 0)
                this.interval = interval;
            else
                this.interval = 0;

            this.snoozeIntervalUnits = snoozeIntervalUnits;
        }

        /// <summary>
        /// Each display unit maps to its "Before" kind, so an item built this way always subtracts
        /// from a date; Minutes and any unlisted value fall back to MinutesBefore.
        /// </summary>
        internal SnoozeTimeItem(DisplayIntervalUnits displayIntervalUnits, int interval)
        {
            if (interval >= 0)
                this.interval = interval;
            else
                this.interval = 0;

            switch (displayIntervalUnits)
            {
                case DisplayIntervalUnits.Days:
                    this.snoozeIntervalUnits = SnoozeIntervalUnits.DaysBefore;
                    break;
                case DisplayIntervalUnits.Hours:
                    this.snoozeIntervalUnits = SnoozeIntervalUnits.HoursBefore;
                    break;
                case DisplayIntervalUnits.Months:
                    this.snoozeIntervalUnits = SnoozeIntervalUnits.MonthsBefore;
                    break;
                case DisplayIntervalUnits.Minutes:
                default:
                    this.snoozeIntervalUnits = SnoozeIntervalUnits.MinutesBefore;
                    break;
            }
        }

        #endregion // Constructor & Static Constructor

        #region Private Properties

        /// <summary>
        /// The regex has three named groups. "interval" is a run of digits. "unittype" is one of
        /// the five localized unit words, followed by any trailing word characters such as a plural
        /// ending. "beforeafter" is an optional localized before word. The unit and before words
        /// are inserted without escaping, so their resource values must be valid regex fragments.
        /// The pattern is not anchored, so Match takes the first place in the text where it fits.
        /// </summary>
        private static string Pattern
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append(@"(?<interval>([0-9]([0-9])*))(\s)*");

                sb.Append(@"(?<unittype>");
                sb.Append(MinuteUnit);
                sb.Append('|');
                sb.Append(HourUnit);
                sb.Append('|');
                sb.Append(DayUnit);
                sb.Append('|');
                sb.Append(WeekUnit);
                sb.Append('|');
                sb.Append(MonthUnit);
                sb.Append(@")(\w)*(\s)*");

                sb.Append(@"(?<beforeafter>(");
                sb.Append(BeforeIndicator);
                sb.Append(@")?)");

                return sb.ToString();
            }
        }

        /// <summary>
        /// These unit words are read from resources on every access, and Pattern is rebuilt each
        /// time it is read.
        /// </summary>
        private static string MinuteUnit
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeMinuteUnit");
            }
        }

        private static string HourUnit
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeHourUnit");
            }
        }

        private static string DayUnit
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeDayUnit");
            }
        }

        private static string WeekUnit
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeWeekUnit");
            }
        }

        private static string MonthUnit
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeMonthUnit");
            }
        }

        private static string BeforeIndicator
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeBeforeAppointmentIndicator");
            }
        }

        /// <summary>
        /// This and the following properties return format strings that are passed to string.Format
        /// with the count as the single argument; a singular and plural pair exists for each unit
        /// in both directions.
        /// </summary>
        private static string DayBeforeStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeDayBeforeStart");
            }
        }
        private static string DayAfterStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeDayAfterStart");
            }
        }

        private static string DaysBeforeStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeDaysBeforeStart");
            }
        }
        private static string DaysAfterStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeDaysAfterStart");
            }
        }

        private static string HourBeforeStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeHourBeforeStart");
            }
        }
        private static string HourAfterStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeHourAfterStart");
            }
        }

        private static string HoursBeforeStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeHoursBeforeStart");
            }
        }
        private static string HoursAfterStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeHoursAfterStart");
            }
        }

        private static string MinuteBeforeStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeMinuteBeforeStart");
            }
        }
        private static string MinuteAfterStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeMinuteAfterStart");
            }
        }

        private static string MinutesBeforeStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeMinutesBeforeStart");
            }
        }
        private static string MinutesAfterStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeMinutesAfterStart");
            }
        }

        private static string WeekBeforeStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeWeekBeforeStart");
            }
        }
        private static string WeekAfterStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeWeekAfterStart");
            }
        }

        private static string WeeksBeforeStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeWeeksBeforeStart");
            }
        }
        private static string WeeksAfterStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeWeeksAfterStart");
            }
        }

        private static string MonthBeforeStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeMonthBeforeStart");
            }
        }
        private static string MonthAfterStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeMonthAfterStart");
            }
        }

        private static string MonthsBeforeStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeMonthsBeforeStart");
            }
        }
        private static string MonthsAfterStart
        {
            get
            {
                return SR.GetString("ReminderSnoozeTimeMonthsAfterStart");
            }
        }
		#endregion  // Private Properties

		#region Internal Properties

		/// <summary>
		/// The setter accepts any value without checking it.
		/// </summary>
		internal SnoozeIntervalUnits SnoozeIntervalUnits
        {
            get
            {
                return this.snoozeIntervalUnits;
            }
            set
            {
                this.snoozeIntervalUnits = value;
            }
        }

        /// <summary>
        /// A negative value is ignored and the previous count is kept, whereas the constructors
        /// store zero instead.
        /// </summary>
        internal int Interval
        {
            get
            {
                return this.interval;
            }
            set
            {
                if (value >= 0)
                    this.interval = value;
            }
        }
        #endregion // Internal Properties

        #region Operator Overloads

        #region StringCoercion

        /// <summary>
        /// Parses text such as "15 minutes" or "2 hours before" in the current language. Case is
        /// ignored both in the regex and in the unit comparisons below.
        /// </summary>
        public static explicit operator SnoozeTimeItem(string snooze)
        {
            Regex pattern = new Regex(Pattern, (RegexOptions.IgnoreCase | RegexOptions.Singleline));
            Match match = null;

            // This will throw an exception if the string is invalid
            try
            {
                // Match throws on null input; that exception is rethrown as an
                // InvalidCastException that carries the input text and wraps the original.
                match = pattern.Match(snooze);
            }
            catch (System.Exception e)
            {
				throw new System.InvalidCastException(SR.GetString("LER_Exception_366", snooze), e);
			}		
				
			// Text that contains no number directly followed by a unit word fails to match and is
			// reported with the same InvalidCastException as a null input.
			if (match.Success)
            {
                // default to minutes
                SnoozeIntervalUnits snoozeIntervalUnits = SnoozeIntervalUnits.Minutes;
                // The digit run is parsed as an int, and a run too large for an int throws from
                // int.Parse without being converted to InvalidCastException.
                int interval = int.Parse(match.Groups["interval"].Value);
                // The optional group always exists after a match, so its length, not its presence,
                // tells whether the before word was found.
                bool beforeIndicatorExists = match.Groups["beforeafter"].Length > 0;
                // Holds only the unit word itself, without any plural ending, in the casing the
                // user typed.
                string unitType = match.Groups["unittype"].Value;

                if (unitType == DayUnit && double.Parse(match.Groups["interval"].Value) == 0.5)
                {
                    unitType = HourUnit;
                    interval = 12;
                }

                // Comparisons ignore case, as the regex does, so a unit typed in another case
                // still selects its own branch.
                if (string.Compare(unitType, MinuteUnit, true, CultureInfo.CurrentCulture) == 0)
                {
                    if (beforeIndicatorExists)
                    {
                        snoozeIntervalUnits = SnoozeIntervalUnits.MinutesBefore;
                    }
                    else
                    {
                        snoozeIntervalUnits = SnoozeIntervalUnits.Minutes;
                    }
                }
                else if (string.Compare(unitType, HourUnit, true, CultureInfo.CurrentCulture) == 0)
                {
                    if (beforeIndicatorExists)
                    {
                        snoozeIntervalUnits = SnoozeIntervalUnits.HoursBefore;
                    }
                    else
                    {
                        snoozeIntervalUnits = SnoozeIntervalUnits.Hours;
                    }
                }
                else if (string.Compare(unitType, DayUnit, true, CultureInfo.CurrentCulture) == 0)
                {
                    if (beforeIndicatorExists)
                    {
                        snoozeIntervalUnits = SnoozeIntervalUnits.DaysBefore;
                    }
                    else
                    {
                        snoozeIntervalUnits = SnoozeIntervalUnits.Days;
                    }
                }
                else if (string.Compare(unitType, WeekUnit, true, CultureInfo.CurrentCulture) == 0)
                {
                    if (beforeIndicatorExists)
                    {
                        snoozeIntervalUnits = SnoozeIntervalUnits.DaysBefore;
                    }
                    else
                    {
                        snoozeIntervalUnits = SnoozeIntervalUnits.Days;
                    }
                    // Weeks are stored as days, so "2 weeks before" becomes DaysBefore with 14.
                    interval *= 7;
                }
                else if (string.Compare(unitType, MonthUnit, true, CultureInfo.CurrentCulture) == 0)
                {
                    if (beforeIndicatorExists)
                    {
                        snoozeIntervalUnits = SnoozeIntervalUnits.MonthsBefore;
                    }
                    else
                    {
                        snoozeIntervalUnits = SnoozeIntervalUnits.Months;
                    }
                }

                // The parsed count is never negative, so the constructor's clamp has no effect
                // here.
                return new SnoozeTimeItem(snoozeIntervalUnits, interval);
            }
            else
            {
                throw new System.InvalidCastException(SR.GetString("LER_Exception_366", snooze));
            }
        }

        #endregion // StringCoercion

        #endregion // Operator Overloads

        #region Internal Methods
        /// <summary>
        /// Merges each before/after pair into one display unit and passes the count through
        /// unchanged, so HoursBefore 3 yields Hours and 3.
        /// </summary>
        internal void GetDisplayIntervals(out DisplayIntervalUnits displayUnits, out int interval)
        {
            interval = this.interval;

            switch (snoozeIntervalUnits)
            {
                case SnoozeIntervalUnits.Months:
                case SnoozeIntervalUnits.MonthsBefore:
                    displayUnits = DisplayIntervalUnits.Months;
                    break;
                case SnoozeIntervalUnits.Days:
                case SnoozeIntervalUnits.DaysBefore:
                    displayUnits = DisplayIntervalUnits.Days;
                    break;
                case SnoozeIntervalUnits.Hours:
                case SnoozeIntervalUnits.HoursBefore:
                    displayUnits = DisplayIntervalUnits.Hours;
                    break;
                case SnoozeIntervalUnits.Minutes:
                case SnoozeIntervalUnits.MinutesBefore:
                default:
                    displayUnits = DisplayIntervalUnits.Minutes;
                    break;
            }
        }

        /// <summary>
        /// The first switch picks the sign and the second the unit. For example, HoursBefore 2
        /// applied to 10:00 gives 08:00, and Minutes 30 applied to 10:00 gives 10:30. The month
        /// case uses AddMonths, which clamps to the last valid day, so adding one month to January
        /// 31 lands on the last day of February.
        /// </summary>
        internal System.DateTime GetReminderTimeFromDate(System.DateTime date)
        {
            bool before;
            switch (snoozeIntervalUnits)
            {
                case SnoozeIntervalUnits.MinutesBefore:
                case SnoozeIntervalUnits.HoursBefore:
                case SnoozeIntervalUnits.DaysBefore:
                case SnoozeIntervalUnits.MonthsBefore:
                    before = true;
                    break;
                default:
                    before = false;
                    break;
            }
            switch (snoozeIntervalUnits)
            {
                case SnoozeIntervalUnits.Months:
                case SnoozeIntervalUnits.MonthsBefore:
                    return date.AddMonths(this.interval * (before ? (-1) : 1));

                case SnoozeIntervalUnits.Days:
                case SnoozeIntervalUnits.DaysBefore:
                    return date.AddDays(this.interval * (before ? (-1) : 1));

                case SnoozeIntervalUnits.Hours:
                case SnoozeIntervalUnits.HoursBefore:
                    return date.AddHours(this.interval * (before ? (-1) : 1));

                case SnoozeIntervalUnits.Minutes:
                case SnoozeIntervalUnits.MinutesBefore:
                default:
                    return date.AddMinutes(this.interval * (before ? (-1) : 1));
            }
        }
		#endregion // Internal Methods

        #region String Coercion


        #region ToString


        /// <summary>
        /// The "r" format contains no G, so the default output keeps the stored unit and count as
        /// they are.
        /// </summary>
        public override string ToString()
        {
            return this.ToString("r");
        }

        /// <summary>
        /// The format must not be null. Only the presence of a G or g in it matters; any other
        /// content is ignored.
        /// </summary>
        public string ToString(string format)
        {
            bool roundUp = true;  // default to rounding up
            bool beforeIndicatorUsed;

            SnoozeIntervalUnits snoozeIntervalUnits = this.snoozeIntervalUnits;
            int interval = this.interval;

            string str = string.Empty;

            switch (snoozeIntervalUnits)
            {
                case SnoozeIntervalUnits.MinutesBefore:
                case SnoozeIntervalUnits.HoursBefore:
                case SnoozeIntervalUnits.DaysBefore:
                case SnoozeIntervalUnits.MonthsBefore:
                    beforeIndicatorUsed = true;
                    break;
                default:
                    beforeIndicatorUsed = false;
                    break;
            }


            // The check uses the current culture's upper-casing, so a lowercase g also turns
            // condensing on.
            if (format.ToUpper(CultureInfo.CurrentCulture).IndexOf("G") != -1)
                roundUp = false;


            // When condensing, the conversions cascade from minutes to hours to days, and each
            // step truncates. For example, 2880 minutes becomes 48 hours, which becomes 2 days,
            // and the result is rendered as "2 days", while 90 minutes becomes 1 hour.
            if (!roundUp)
            {
                if (snoozeIntervalUnits == SnoozeIntervalUnits.Minutes ||
                    snoozeIntervalUnits == SnoozeIntervalUnits.MinutesBefore)
                {
                    
                    
					// Exactly 60 minutes already converts, giving 1 hour.
					if (interval >= 60)
                    {
                        snoozeIntervalUnits = beforeIndicatorUsed ?
                            SnoozeIntervalUnits.HoursBefore :
                            SnoozeIntervalUnits.Hours;
                        
						interval = (int)(interval / 60.0);
                    }
                }

                if (snoozeIntervalUnits == SnoozeIntervalUnits.Hours ||
                    snoozeIntervalUnits == SnoozeIntervalUnits.HoursBefore)
                {
                    
                    
					// Hours convert only above 24, so 24 hours stays in hours while 25 hours
					// becomes 1 day.
					if (interval > 24)
                    {
                        snoozeIntervalUnits = beforeIndicatorUsed ?
                            SnoozeIntervalUnits.DaysBefore :
                            SnoozeIntervalUnits.Days;
                        
						interval = (int)(interval / 24.0);
                    }
                }


                if (snoozeIntervalUnits == SnoozeIntervalUnits.Days ||
                    snoozeIntervalUnits == SnoozeIntervalUnits.DaysBefore)
                {
                    // For example, 45 days becomes 1 month and 30 days becomes 1 month.
                    if (interval >= 30)
                    {
                        snoozeIntervalUnits = beforeIndicatorUsed ?
                            SnoozeIntervalUnits.MonthsBefore :
                            SnoozeIntervalUnits.Months;
                        
						interval = (int)(interval / 30.0);
                    }

					else if (interval >= 7)
                    {
                        // From 7 to 29 days the result is returned at once in weeks. For example,
                        // 8 days gives 8/7, which rounds to 1, so the singular week text with 1 is
                        // used; 14 days rounds to 2, so the plural text is used with 14/7, which
                        // is 2.
                        if (System.Math.Round(interval / 7.0) < 1.5)
                            str = string.Format(beforeIndicatorUsed ? WeekBeforeStart : WeekAfterStart, 1);
                        else
                            str = string.Format(beforeIndicatorUsed ? WeeksBeforeStart : WeeksAfterStart, interval / 7);

                        return str;
                    }
                }
            }


            // Any count other than 1, zero included, takes the plural format string.
            switch (snoozeIntervalUnits)
            {
                case SnoozeIntervalUnits.Days:
                case SnoozeIntervalUnits.DaysBefore:
                    
					if (interval != 1)
                        str = string.Format(beforeIndicatorUsed ? DaysBeforeStart : DaysAfterStart, interval);
                    else
                        str = string.Format(beforeIndicatorUsed ? DayBeforeStart : DayAfterStart, interval);
                    break;

                case SnoozeIntervalUnits.Minutes:
                case SnoozeIntervalUnits.MinutesBefore:
                    
					if (interval != 1)
                        str = string.Format(beforeIndicatorUsed ? MinutesBeforeStart : MinutesAfterStart, interval);
                    else
                        str = string.Format(beforeIndicatorUsed ? MinuteBeforeStart : MinuteAfterStart, interval);
                    break;

                case SnoozeIntervalUnits.Months:
                case SnoozeIntervalUnits.MonthsBefore:
                    
					if (interval != 1)
                        str = string.Format(beforeIndicatorUsed ? MonthsBeforeStart : MonthsAfterStart, interval);
                    else
                        str = string.Format(beforeIndicatorUsed ? MonthBeforeStart : MonthAfterStart, interval);
                    break;

                case SnoozeIntervalUnits.Hours:
                case SnoozeIntervalUnits.HoursBefore:
                    // This tests the stored count, not the possibly condensed local one. A stored
                    // Hours value of 12 is rendered with the plural day text and 0.5, while 720
                    // minutes condensed to 12 hours is rendered as hours.
                    if (this.interval == 12)
                    {
                        str = string.Format(beforeIndicatorUsed ? DaysBeforeStart : DaysAfterStart, .5);
                    }
                    else
                    {
                        if (interval != 1)
                            str = string.Format(beforeIndicatorUsed ? HoursBeforeStart : HoursAfterStart, interval);
                        else
                            str = string.Format(beforeIndicatorUsed ? HourBeforeStart : HourAfterStart, interval);
                    }
                    break;
            }


            // A unit kind not handled by the switch leaves the result empty.
            return str;
        }
        #endregion // ToString


        #endregion // String Coercion
    }
}
