#region Using directives

using System;
using System.Text.RegularExpressions;
using System.Text;

#endregion

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// Manages formatting date captions.
	/// </summary>
	internal partial class DateHeaderFormatManager
	{
		/// <summary>
		/// Specifies the allowed date formating styles.
		/// </summary>
		private enum DateHeaderCaptionFormat
		{
			Daily,
			WeeklyWithYear,
			WeeklyWithoutYear,
			Monthly,
			Yearly
		}

		#region Constants

		#region Pattern

		/// <summary>
		/// The pattern used to identify each portion of a date.
		/// </summary>
        private const string pattern =
@"(?<literals>('[^']*'))|(?<year>[y]+)|(?<month>[M]+)|(?<era>gg)|(?<dayname>d{3,})|(?<day>(d{1,2}))|(?<separator>[/,.]+)|(?<whitespace>[\f\n\r\t\v\x85\p{Z}]+)|(?<other>[^\f\n\r\t\v\x85\p{Z}'Mdgy]+)";

		#endregion Pattern

		#endregion Constants

		#region Member Variables

		/// <summary>
		/// Built on the first format request and reused for every later one; it is compiled once
		/// per manager instance.
		/// </summary>
		private Regex regex = null;

		#region caching

		/// <summary>
		/// Cache key for the format fields below. When the current culture's long date pattern no
		/// longer matches this value, every cached format is discarded.
		/// </summary>
		private string lastLongDateFormat = null;

		private string cachedDailyFormat = null;
		private string cachedWeeklyWithYearFormat = null;
		private string cachedWeeklyNoYearFormat = null;
		private string cachedMonthlyFormat = null;
		private string cachedYearlyFormat = null;

		#endregion caching

		#endregion Member Variables

		#region Constructors

		internal DateHeaderFormatManager()
		{

		}

		#endregion Constructors

		#region Methods

		#region GetDateCaption

		/// <summary>
		/// Returns the date caption for the specified items.
		/// </summary>
		/// <param name="captionStyle">The style of caption to return</param>
		/// <param name="section">The section to return</param>
		/// <param name="startDate">An actual date representing the start date.</param>
		/// <param name="endDate">An actual date representing the end date.</param>
		/// <param name="calendarInfo">The calendar info to use when determining day and
		/// month names.</param>
		/// <returns>A text string containing the formatted caption.</returns>
		internal string GetDateCaption(
			DateHeaderCaptionStyle captionStyle,
			DateHeaderSection section,
			DateTime startDate,
			DateTime endDate,
			UltraCalendarInfo calendarInfo)
		{
			// Sections that are not handled below get an empty caption.
			switch (section)
			{
				case DateHeaderSection.Daily:
				case DateHeaderSection.CalendarDetails:
					{
						string caption =
							this.GetDateCaptionFormat(DateHeaderCaptionFormat.Daily);

						// A range spanning different days is printed on two lines as "start
						// -\r\nend"; the Primary style always shows only the start date.
						if (startDate.Date != endDate.Date
							&& captionStyle != DateHeaderCaptionStyle.Primary)
						{
							return String.Format(
								"{0} -\r\n{1}",
								FormatDate(caption, startDate, calendarInfo),
								FormatDate(caption, endDate, calendarInfo));
						}

						return FormatDate(caption, startDate, calendarInfo);
					}

				case DateHeaderSection.Weekly:
					{
						string sFormat;

						if (startDate.Year == endDate.Year)
						{
							sFormat = this.GetDateCaptionFormat(
								DateHeaderCaptionFormat.WeeklyWithYear);
						}
						else
						{
							sFormat = this.GetDateCaptionFormat(
								DateHeaderCaptionFormat.WeeklyWithYear);
						}

						switch (captionStyle)
						{
							case DateHeaderCaptionStyle.Primary:
								return FormatDate(sFormat, startDate, calendarInfo);
							case DateHeaderCaptionStyle.Default:
							case DateHeaderCaptionStyle.DateRange:
							default:
								return String.Format("{0} -\r\n{1}",
									FormatDate(sFormat, startDate, calendarInfo),
									FormatDate(sFormat, endDate, calendarInfo));
						}
					}
				case DateHeaderSection.Monthly:
					{
						string format = this.GetDateCaptionFormat(DateHeaderCaptionFormat.Monthly);

						// Counts the calendar months in the range, inclusive. For example, Nov
						// 2023 to Feb 2024 gives (2 + 24288) - (11 + 24276) + 1 = 4.
						int nMonths = (endDate.Month + (12 * endDate.Year))
							- (startDate.Month + (12 * startDate.Year)) + 1;

						if (1 == nMonths)
						{
							return FormatDate(format, startDate, calendarInfo);
						}

						DateTime[] primaryMonths = DateHeaderFormatManager.GetPrimaryMonths(
							startDate, endDate);

						// The first and last entries give the caption, so this relies on the array
						// holding at least one month.
						if (1 == primaryMonths.Length
							|| captionStyle == DateHeaderCaptionStyle.Primary)
						{
							return FormatDate(format, primaryMonths[0], calendarInfo);
						}

						return String.Format(
							"{0} -\r\n{1}",
							FormatDate(format, primaryMonths[0], calendarInfo),
							FormatDate(format, primaryMonths[primaryMonths.Length - 1], calendarInfo));
					}
				case DateHeaderSection.Yearly:
					{
						// Non-Primary yearly captions show the start and end at month granularity
						// instead of as a single year.
						if (captionStyle != DateHeaderCaptionStyle.Primary)
						{
							string sFormat = this.GetDateCaptionFormat(
								DateHeaderCaptionFormat.Monthly);

							return String.Format(
								"{0} -\r\n{1}",
								FormatDate(sFormat, startDate, calendarInfo),
								FormatDate(sFormat, endDate, calendarInfo));
						}

						string format = this.GetDateCaptionFormat(
							DateHeaderCaptionFormat.Yearly);

						return FormatDate(format, startDate, calendarInfo);
					}
			}

			return string.Empty;
		}

		#endregion // GetDateCaption

		#region FormatDate

		/// <summary>
		/// Formats the date, using the month and day names of the calendar info
		/// when descriptions have been assigned to them.
		/// </summary>
		/// <param name="format">The format string.</param>
		/// <param name="date">The date to format.</param>
		/// <param name="calInfo">The calendar info providing the month and day names.</param>
		/// <returns>The formatted date.</returns>
		private static string FormatDate(string format, DateTime date, UltraCalendarInfo calInfo)
		{
			// Single-character formats are standard .NET format specifiers and go to ToString
			// unchanged, because replacing text inside them would change their meaning.
			if (format != null && format.Length > 1)
			{
				if (format.IndexOf("MMM") >= 0 || format.IndexOf("ddd") >= 0)
				{
					StringBuilder sb = new StringBuilder(format);

					if (format.IndexOf("MMM") >= 0)
					{
						MonthOfYear month = calInfo.MonthsOfYear[date.Month];

						// Names are substituted only when the calendar info assigns a description;
						// otherwise ToString supplies the culture's own names.
						if ((month.LongDescription != null && month.LongDescription.Length > 0)
							|| (month.ShortDescription != null && month.ShortDescription.Length > 0))
						{
							// MMMM must be replaced before MMM, or MMM would match inside MMMM and
							// leave a stray M. The same ordering applies to dddd and ddd below.
							sb.Replace("MMMM", QuoteFormatLiteral(month.LongDescriptionResolved));
							sb.Replace("MMM", QuoteFormatLiteral(month.ShortDescriptionResolved));
						}
					}

					if (format.IndexOf("ddd") >= 0)
					{
						DayOfWeek day = calInfo.DaysOfWeek[date.DayOfWeek];

						if ((day.LongDescription != null && day.LongDescription.Length > 0)
							|| (day.ShortDescription != null && day.ShortDescription.Length > 0))
						{
							sb.Replace("dddd", QuoteFormatLiteral(day.LongDescriptionResolved));
							sb.Replace("ddd", QuoteFormatLiteral(day.ShortDescriptionResolved));
						}
					}

					return date.ToString(sb.ToString());
				}
			}

			return date.ToString(format);
		}

		/// <summary>
		/// Returns the text as a quoted literal of a date format string.
		/// </summary>
		/// <param name="text">The text to quote.</param>
		/// <returns>The quoted text.</returns>
		private static string QuoteFormatLiteral(string text)
		{
			if (text == null)
				return string.Empty;

			// Backslashes are escaped before quotes so the escapes added for quotes are not
			// doubled. Quoting stops letters in a name from being read as format specifiers; for
			// example, Mai's becomes 'Mai\'s'.
			return "'" + text.Replace("\\", "\\\\").Replace("'", "\\'") + "'";
		}

		#endregion // FormatDate

		#region GetDateCaptionFormat

		/// <summary>
		/// Returns the format of the date header caption, which is based on the
		/// current thread's CultureInfo and the specified style.
		/// </summary>
		/// <param name="style">The DateHeaderCaptionFormat.</param>
		/// <returns>A strign value representing a format string.</returns>
		private string GetDateCaptionFormat(DateHeaderCaptionFormat style)
		{
			// get the long date format from the formatting culture info
			//
			string longDateFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
			
			// which is used a cache check
			//
			string cachedString = null;

			// A changed pattern means the culture or its settings changed, so all formats must be
			// rebuilt.
			if (this.lastLongDateFormat != longDateFormat)
			{
				this.lastLongDateFormat = longDateFormat;

				// clear the cached values
				//
				this.ClearCachedStrings();
			}
			else
			{
				// The cache is read only while the pattern is unchanged.
				cachedString = this.GetCachedString(style);
			}
				
			// if we don't have a cached string then create one
			//
			if (cachedString == null)
			{
				// Only null triggers a rebuild, so an empty result is cached like any other value.
				cachedString = this.CreateDateHeaderFormat(style);

				// cache the result
				//
				this.SetCachedString(style, cachedString);
			}
			
			return cachedString;
		}

		/// <summary>
		/// Creates the specified format.
		/// </summary>
		/// <param name="style">The <see cref="DateHeaderCaptionFormat"/> that we're going to use to parse the input.</param>
		/// <returns></returns>
		private string CreateDateHeaderFormat(DateHeaderCaptionFormat style)
		{
			if (this.regex == null)
				this.regex = new Regex(DateHeaderFormatManager.pattern, RegexOptions.ExplicitCapture | RegexOptions.Compiled);

			bool removeDay = false;
			bool removeDayName = false;
			bool removeYear = false;
			bool removeMonth = false;
			bool removeEra = false;

			switch (style)
			{
				case DateHeaderCaptionFormat.Daily:

					removeDayName = true;					

					break;
				case DateHeaderCaptionFormat.WeeklyWithYear:
					removeDayName = true;
					break;
				case DateHeaderCaptionFormat.WeeklyWithoutYear:
					removeDayName = true;
					removeYear = true;
					removeEra = true;
					break;
				case DateHeaderCaptionFormat.Monthly:
					removeDayName = true;
					removeDay = true;
					removeEra = true;

					break;
				case DateHeaderCaptionFormat.Yearly:
					removeDayName = true;
					removeDay = true;
					removeEra = true;
					removeMonth = true;
					break;
			}						

			return CreateDateHeaderFormatHelper(
				this.regex,
				this.lastLongDateFormat,
				removeDay,
				removeDayName,
				removeYear,
				removeMonth,
				removeEra);
		}

		/// <summary>
		/// Parses the capture collection.
		/// </summary>
		/// <param name="r"></param>
		/// <param name="input"></param>
		/// <param name="removeDay"></param>
		/// <param name="removeDayName"></param>
		/// <param name="removeYear"></param>
		/// <param name="removeMonth"></param>
		/// <param name="removeEra"></param>
		/// <returns></returns>
		private static string CreateDateHeaderFormatHelper(
			Regex r,
			string input,
			bool removeDay,
			bool removeDayName,
			bool removeYear,
			bool removeMonth,
			bool removeEra)
		{
			// Walks the tokens of the long date pattern and keeps the wanted elements together
			// with the separators between them. Separators next to a removed element are dropped.
			// The result is empty when no element survives.
			MatchCollection captures = r.Matches(input);

			StringBuilder sb = new StringBuilder(input.Length);

			int sepStart = -1;
			int sepEnd = -1;
			int outputEnd = -1;
			bool lastWasSepWhite = false;
			bool containsElements = false;			

			foreach (Match m in captures)
			{
				switch (GroupNameFromMatch(r, m))
				{
					case "year":
					case "month":
					case "era":
					case "day":
					case "dayname":

						bool remove = false;

						switch (GroupNameFromMatch(r, m))
						{
							case "year":
								remove = removeYear;
								break;
							case "month":
								remove = removeMonth;
								break;
							case "era":
								remove = removeEra;
								break;
							case "day":
								remove = removeDay;
								break;
							case "dayname":
								remove = removeDayName;
								break;
						}

						if (!remove)
						{
							// add space between elements
							//
							if (outputEnd == sb.Length)
							{
								// The previous token was also a kept element with no separator
								// between them, so a space keeps the two apart.
								sb.Append(' ');
							}

							sb.Append(m.Captures[0].Value);

							outputEnd = sb.Length;

							// reset the flags
							//
							sepStart = -1;
							sepEnd = -1;
							lastWasSepWhite = false;

							// set the flag indicating that the input contains at least one element that can be used
							//
							containsElements = true;

						}
						else
						{
							// if this element is being removed, then mark the current whitespace and/or
							// separator for removal later.
							//
							if (sepStart >= 0)
							{
								// remove the whitespace if
								//
								// 1. the previous element was removed as well
								// or
								// 2. there are at least two characters captured in the separator group
								// and
								// 3. the first character captured is a quote and the second is a space.
								//
								// this prevents us from removing the static text portions of the format
								//
								if (lastWasSepWhite
									|| ((sepEnd - sepStart) > 1 && sb[sepStart] == '\'' && sb[sepStart + 1] == ' '))
								{
									// Truncates the output back to where the pending separator
									// began, dropping it together with the removed element.
									sb.Remove(sepStart, sb.Length - sepStart);
								}
								else
								{
									sepStart = -1;
									sepEnd = -1;
								}
							}
							
							// mark that if we find a separator we should mark it as removed
							//
							lastWasSepWhite = true;
						}

						break;

					case "separator":
					case "whitespace":
					case "other":
					case "literals":

						// Separator text that directly follows a removed element is skipped
						// entirely.
						if (!lastWasSepWhite)
						{
							// if this is the first character, mark the separator start
							//
							if (sepStart == -1)
							{
								sepStart = sb.Length;
							}

							sb.Append(m.Captures[0].Value);

							sepEnd = sb.Length;
						}

						break;

					default:
						break;
				}
			}

			if (!containsElements)
			{
				return string.Empty;
			}

			return sb.ToString();

		}       
 

		#region Caching Helper Methods

		/// <summary>
		/// Resets the cache values.
		/// </summary>
		private void ClearCachedStrings()
		{
			this.cachedDailyFormat = null;
			this.cachedWeeklyWithYearFormat = null;
			this.cachedWeeklyNoYearFormat = null;
			this.cachedMonthlyFormat = null;
			this.cachedYearlyFormat = null;
		}

		/// <summary>
		/// Gets a cached style.
		/// </summary>
		/// <param name="style"></param>
		/// <returns></returns>
		private string GetCachedString(DateHeaderCaptionFormat style)
		{
			switch (style)
			{
				case DateHeaderCaptionFormat.Daily:
					return this.cachedDailyFormat;

				case DateHeaderCaptionFormat.WeeklyWithYear:
					return this.cachedWeeklyWithYearFormat;

				case DateHeaderCaptionFormat.WeeklyWithoutYear:
					return this.cachedWeeklyNoYearFormat;

				case DateHeaderCaptionFormat.Monthly:
					return this.cachedMonthlyFormat;

				case DateHeaderCaptionFormat.Yearly:
					return this.cachedYearlyFormat;
			}

			return null;
		}

		/// <summary>
		/// Sets the cached string.
		/// </summary>
		/// <param name="style"></param>
		/// <param name="value"></param>
		private void SetCachedString(DateHeaderCaptionFormat style, string value)
		{
			switch (style)
			{
				case DateHeaderCaptionFormat.Daily:
					this.cachedDailyFormat = value;
					return;

				case DateHeaderCaptionFormat.WeeklyWithYear:
					this.cachedWeeklyWithYearFormat = value;
					return;

				case DateHeaderCaptionFormat.WeeklyWithoutYear:
					this.cachedWeeklyNoYearFormat = value;
					return;

				case DateHeaderCaptionFormat.Monthly:
					this.cachedMonthlyFormat = value;
					return;

				case DateHeaderCaptionFormat.Yearly:
					this.cachedYearlyFormat = value;
					return;
			}
		}

		#endregion // Caching Helper Methods
	
		/// <summary>
		/// Returns the name of the group from the match that was returned from a regex.
		/// </summary>
		/// <param name="regex"></param>
		/// <param name="match"></param>
		/// <returns></returns>
		private static string GroupNameFromMatch(Regex regex, Match match)
		{
			for (int i = 0; i < match.Groups.Count; i++)
			{
				Group g = match.Groups[i];
				// Group 0 is the whole match, which is typed as Match, so it is skipped. With
				// ExplicitCapture, the other groups are the named ones.
				if (g.Success && !g.GetType().Equals(typeof(Match)))				
					return regex.GroupNameFromNumber(i);				
			}

			return string.Empty;
		}

		#endregion // GetDateCaptionFormat

		#endregion Methods
	}
}
