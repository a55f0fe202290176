using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Contains the information to uniquely identify the date header as well as containing information about
    /// the layout of the date header.  The dates are used primarily in setting the UltraMonthView printer's 
    /// display dates when printing
    /// </summary>
    internal class DateHeaderInfo
    {
        #region private class members

        // marks a cached caption height that has not been calculated yet
		private const int CaptionHeightNeedsCalculation = -1;

		// the section to which this date info refers
		private DateHeaderSection section;

		// a manager for the print operation
		private PrintManager printManager;

        // a size that reflects the border (currently 1 px - top, bottom, left, right)
        private static readonly Size BorderSize = new Size(2, 2);

        // the margins around the date header info
        private Margins padding;

        // the start date representing this date interval
        private DateTime startDate = DateTime.MinValue;

        // the end date representing this date interval
        private DateTime endDate = DateTime.MaxValue;

        // caches the string that represents the date caption portion of the header
        private string dateCaption = null;

        // caches the string that represents the day caption
        private string dayCaption = null;

		/// <summary>
		/// Gets or sets a (read/write) values that determines if the MonthViewMulti should 
		/// be counted in the start and end dates
		/// </summary>
		private bool includeMonthViewMulti = false;

        // caches the height of the date caption
        private int dateCaptionHeight = DateHeaderInfo.CaptionHeightNeedsCalculation;

        // caches the height of the day caption
        private int dayCaptionHeight = DateHeaderInfo.CaptionHeightNeedsCalculation;

		// determines whether or not the date captions portion of the date header is displayed
		// If false, only the MonthViewMulti is displayed
		private bool displayDateCaptions = true;

		// determines whether or not the MonthViewMulti portion of the date header is displayed
		// If false, only the date captions are displayed
		private bool displayMonthViewMulti = true;

		// the template to use on the date header caption text
		private string captionTemplate;

        #endregion //Private Definitions			

        #region internal constructor time

        /// <summary>
        /// The print manager supplies the calendar info, the fonts and the measurement graphics
        /// that the captions and heights are built from.
        /// </summary>
        internal DateHeaderInfo(PrintManager printManager, DateHeaderSection section)
        {
            this.printManager = printManager;
            this.section = section;
        }

        #endregion //internal constructor time

        #region internal properties

		internal DateHeaderSection Section
		{
			get
			{
				return this.section;
			}
		}

        internal DateTime StartDate
        {
            get
            {
                return this.startDate;
            }
            set
            {
                // The comparison keeps the cached captions and heights when the same date is
                // assigned again; only a real change forces them to be rebuilt.
                if (value == this.startDate)
                    return;

                this.startDate = value;
                this.DirtyCaptions();
            }
        }

        internal DateTime EndDate
        {
            get
            {
                return this.endDate;
            }
            set
            {
                // As with StartDate, an unchanged value keeps the cached captions and heights.
                if (value == this.endDate)
                    return;

                this.endDate = value;
                this.DirtyCaptions();
            }
        }

        internal string DateCaption
        {
            get
            {
                if (this.dateCaption == null)
                    this.dateCaption = this.GetDateCaption();

                return this.dateCaption;
            }
        }

        internal string DayCaption
        {
            get
            {
				// The day caption depends on the section. Daily uses the long weekday name and
				// CalendarDetails the short one. Both come from the weekday of startDate only.
				switch (this.section)
				{
					case DateHeaderSection.Daily:
						{
							if (this.dayCaption == null)
							{
								// only return a day description if startDate and endDate are the same
								if (this.startDate != this.endDate)
									return null;

								UltraCalendarInfo calendarInfo = this.printManager.PrintDocument.CalendarInfo;
								this.dayCaption = calendarInfo.DaysOfWeek[this.startDate.DayOfWeek].LongDescriptionResolved;
							}
							break;
						}
					case DateHeaderSection.CalendarDetails:
						{
							if (this.dayCaption == null)
							{
								UltraCalendarInfo calendarInfo = this.printManager.PrintDocument.CalendarInfo;
								// CalendarDetails caches a caption even when the interval spans
								// several days, since it takes only the start date's weekday.
								this.dayCaption = calendarInfo.DaysOfWeek[this.startDate.DayOfWeek].ShortDescriptionResolved;
							}
							break;
						}

                    default:
                        {
                            // there is no dayCaption for other DateHeaderSections
                            Debug.Assert(false, "Invalid section - noida why we're here!");
                            return null;
                        }
				}

				return this.dayCaption;
            }
        }

		/// <summary>
		/// Gets or sets a (read/write) boolean that determines whether the MonthViewMulti 
		/// should be considered when calculating the UltraMonthView printer's DisplayStartDate
		/// and DisplayEndDate at print time.
		/// </summary>
		internal bool IncludeMonthViewMulti
		{
			get
			{
				return this.includeMonthViewMulti;
			}
			set
			{
				this.includeMonthViewMulti = value;
			}
		}

		internal int AreaHeight
		{
			get
			{
				// The date and day captions are stacked, so their heights add up. The mini month
				// calendar sits beside them, so only the taller of the two counts. For example, a
				// 20 px date caption, a 15 px day caption and no calendar give 35.
				int areaHeight = Math.Max(this.DateCaptionHeight + this.DayCaptionHeight, this.MonthViewMultiSize.Height);

				// Padding is added only once the Padding getter has created the margins object;
				// until then no padding is counted.
				if (this.padding != null)
					areaHeight += this.padding.Top + this.padding.Bottom;

				// BorderSize adds 2 px to the height. Continuing the example with 4 px top and
				// bottom padding gives 35 + 8 + 2 = 45.
				areaHeight += DateHeaderInfo.BorderSize.Height;

				return areaHeight;
			}
		}

        internal int DateCaptionHeight
        {
            get
            {
                // No date caption means the header has no date text row, so it adds no height and
                // nothing is measured.
                if (this.DateCaption == null)
                    return 0;

                // The value -1 marks a height that has not been measured yet. DirtyCaptions resets
                // it whenever the dates or the template change.
                if (this.dateCaptionHeight == DateHeaderInfo.CaptionHeightNeedsCalculation)
                    this.dateCaptionHeight = this.CalculateDateCaptionHeight();

                return this.dateCaptionHeight;
            }
        }

        internal int DayCaptionHeight
        {
            get
            {
                // DayCaption may be null for Daily headers whose dates differ and for other
                // sections. In those cases the row takes no space.
                if (this.DayCaption == null)
                    return 0;

                if (this.dayCaptionHeight == DateHeaderInfo.CaptionHeightNeedsCalculation)
                    this.dayCaptionHeight = this.CalculateDayCaptionHeight();

                return this.dayCaptionHeight;
            }
        }

		internal Size MonthViewMultiSize 
		{
			get 
			{
				// The calendar is drawn only when it is both included and displayed; otherwise it
				// adds nothing to AreaHeight.
				if (!this.includeMonthViewMulti || !this.displayMonthViewMulti)
					return Size.Empty;

				// The size is read live from the control and is not cached, so a later resize of
				// the control is reflected.
				return this.printManager.MonthViewMultiDateHeader.Size;
			}
		}

        internal Margins Padding
        {
            get
            {
                // create a margins object if nothing's been set yet
                // this is so we can return something from the HasPadding property
				if (this.padding == null)
                    this.padding = new Margins(0, 0, 0, 0, false);

                return this.padding;
            }
        }

        /// <summary>
        /// Indicates whether any padding has been specified for the Date Header Area
        /// </summary>
        internal bool HasPadding
        {
            get
            {
                // Margins that have been created but are all zero do not count as padding.
                return this.padding != null && this.padding.ShouldSerialize();
            }
        }

		/// <summary>
		/// Gets or sets a (read/write) value that determines whether or not the date captions portion
		/// of the date header is displayed.
		/// </summary>
		internal bool DisplayDateCaptions
		{
			get
			{
				return this.displayDateCaptions;
			}
			set
			{
				this.displayDateCaptions = value;
			}
		}

		/// <summary>
		/// Gets or sets a (read/write) value that determines whether or not the MonthViewMulti
		/// portion of the date header is displayed.
		/// </summary>
		internal bool DisplayMonthViewMulti
		{
			get
			{
				return this.displayMonthViewMulti;
			}
			set
			{
				this.displayMonthViewMulti = value;
			}
		}

		/// <summary>
		/// Gets or sets a (read/write) string that represents the template to use
		/// on the caption text
		/// </summary>
		internal string CaptionTemplate
		{
			get
			{
				return this.captionTemplate;
			}
			set
			{
				// An unchanged template keeps the cached caption; a new one forces the caption and
				// its height to be rebuilt.
				if (value == this.captionTemplate)
					return;

				this.captionTemplate = value;
				this.DirtyCaptions();
			}
		}

        #endregion //internal properties

        #region private helpers

        /// <summary>
        /// Called by every setter that changes what the captions show, so the next read rebuilds
        /// and remeasures them.
        /// </summary>
        private void DirtyCaptions()
        {
            // calling this method will reset the captions and their height and essentially force
            // a recalc
            this.dateCaption = null;
            // The captions and their heights are cleared together. That way a cached height can
            // never describe text that has been replaced.
            this.dayCaption = null;
            this.dateCaptionHeight = DateHeaderInfo.CaptionHeightNeedsCalculation;
            this.dayCaptionHeight = DateHeaderInfo.CaptionHeightNeedsCalculation;
        }

        private string GetDateCaption()
        {
            DateHeaderCaptionStyle style = this.printManager.PrintDocument.DateHeaderCaptionStyle;
            UltraSchedulePrintDocument doc = this.printManager.PrintDocument;
            DateHeaderFormatManager manager = doc.DateHeaderFormatManager;
            // The format manager builds the base text from the caption style, the section and both
            // dates.
            string captionText = manager.GetDateCaption(style, this.section, startDate, endDate, doc.CalendarInfo);
			// The template is passed to string.Format with the base caption as argument {0}, so it
			// can wrap that text. A null template leaves the text unchanged.
			if (this.captionTemplate != null)
				return string.Format(this.captionTemplate, captionText);

            return captionText;
        }

        private int CalculateDateCaptionHeight()
        {
            string s = this.DateCaption;
            Graphics gr = this.printManager.GetMeasurementGraphics();
            Font font = this.printManager.DateCaptionFont;
            // MeasureString returns fractional sizes. Size.Ceiling rounds up, so 14.2 becomes 15
            // and the text is never clipped.
            SizeF sizef = gr.MeasureString(s, font);
            return Size.Ceiling(sizef).Height;
        }

        private int CalculateDayCaptionHeight()
        {
            string s = this.DayCaption;
            Graphics gr = this.printManager.GetMeasurementGraphics();
            Font font = this.printManager.DayCaptionFont;
            SizeF sizef = gr.MeasureString(s, font);
            // This is measured with the day caption font, which is separate from the date caption
            // font.
            return Size.Ceiling(sizef).Height;
        }

        #endregion // private helpers
    }
}
