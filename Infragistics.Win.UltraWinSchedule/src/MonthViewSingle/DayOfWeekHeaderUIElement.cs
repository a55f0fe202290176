using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    /// <summary>
    /// Represents DayOfWeek header's UI element.
    /// </summary>
    public class DayOfWeekHeaderUIElement : UIElement
    {
        private DayOfWeek dayOfWeek = null;
        private int visiblePosition = -1;

		/// <summary>
		/// Constructor.
		/// </summary>
        public DayOfWeekHeaderUIElement(UIElement parent) : base( parent )
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">DayOfWeekHeaderArea UIElement</param>
        /// <param name="dayOfWeek">day of week</param>
        /// <param name="visiblePosition">visible position for this day of week header element.</param>
        public DayOfWeekHeaderUIElement( UIElement parent, ref DayOfWeek dayOfWeek, 
            int visiblePosition ) : base( parent )
        {
            this.dayOfWeek = dayOfWeek;
            this.visiblePosition = visiblePosition;

			// Days of week that are not enabled are disabled instead
			// of being hidden.
			//
			if ( ! this.dayOfWeek.Enabled )
				Enabled = false;
        }

        /// <summary>
        /// visible position.
        /// </summary>
        public int VisiblePosition
        {
            get { return visiblePosition; }
        }

        /// <summary>
        /// day of week.
        /// </summary>
        public DayOfWeek DayOfWeek
        {
            get { return dayOfWeek; }
        }

		/// <summary>
		/// Called when element is clicked on.
		/// </summary>
		protected override void OnClick()
		{
			UltraMonthViewSingle calendar = (UltraMonthViewSingle)Control;

            DayOfWeekHeaderClickedEventArgs dowEvArgs =
                new DayOfWeekHeaderClickedEventArgs(calendar, this.DayOfWeek);
            calendar.OnDayOfWeekHeaderClicked(dowEvArgs);
		}

        /// <summary>
		/// Border that this element has. Used only if none of the ResolvedBorderXYZ
		/// methods or the BorderThickness are overridden.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get 
			{
                // With no border style no sides are reported, so GetBorderSides is skipped.
                if (BorderStyle == UIElementBorderStyle.None)
                    return 0;

                return GetBorderSides(); 
			}
        }

        /// <summary>
        /// Returns the type of border to use when drawing. This must be overridden.
        /// </summary>
        public override UIElementBorderStyle BorderStyle 
        {
            get
            {
                UltraMonthViewSingle calendar = (UltraMonthViewSingle)Control;
                return calendar.GetResolvedBorderStyleDayOfWeekHeader();
            }
        }

		/// <summary>
		/// Specifies whether the element clips its children.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{	
				return true;
			}
		}

		/// <summary>
		/// Position its children elements.
		/// </summary>
        protected override void PositionChildElements()
        {
			if ( null != childElementsCollection )
				childElementsCollection.Clear();

			UltraMonthViewSingle calendar = (UltraMonthViewSingle)Control;
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags flags = (AppearancePropFlags) 0;
			// ResolveDayOfWeekHeaderAppearance groups the header appearance props under 
			// 17179869183. Also see the methods InitAppearance and ResolveDayOfWeekHeaderAppearance.
			//
			flags = (AppearancePropFlags) 17179869183;
			calendar.ResolveDayOfWeekHeaderAppearance( ref dayOfWeek, ref appearance, ref flags );

            // add image uielement
            if ( appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				ImageUIElement imageElem = null;
                Image image = (Image)appearance.Image;
				if ( null != image )
				{
					imageElem = new ImageUIElement( this, image );
				ChildElements.Add( imageElem );
                calendar.AlignImageUIElement( imageElem, calendar.ConvertHAlignVAlignToContentAlignment(appearance.ImageHAlign, 
                    appearance.ImageVAlign ) );
				}
            }

			// The text is chosen before the font is resolved here; GetDisplayString resolves its
			// own font for measuring.
			TextUIElement textElem = new TextUIElement( this, GetDisplayString() );
			ChildElements.Add( textElem );

			Font fontToUse = calendar.Font;
			Font newFont = null;
			// Use HasFontData which will take into account FontSizeDelta and FontStyle as well.
			//
			if ( appearance.HasFontData )
			{
				// Create the merged font using the CreateFont method of the appearance in case
				// the FontStyle/FontSizeDelta are set in the Appearance.
				//
				newFont = appearance.CreateFont( fontToUse );

				if ( null != newFont )
					fontToUse = newFont;
			}

            calendar.AlignTextUIElement( textElem, fontToUse,
                calendar.ConvertHAlignVAlignToContentAlignment( appearance.TextHAlign, appearance.TextVAlign ) );

			// The merged font is only needed for alignment and is disposed here; calendar.Font
			// itself is never disposed.
			if ( null != newFont )
				newFont.Dispose( );
        }

		/// <summary>
		/// Initializes appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraMonthViewSingle calendar = (UltraMonthViewSingle)this.Control;
            calendar.ResolveDayOfWeekHeaderAppearance( ref dayOfWeek, ref appearance, ref requestedProps );
		}

        private string GetDisplayString()
        {
			UltraMonthViewSingle calendar = (UltraMonthViewSingle)this.Control;
            WeekendDisplayStyleEnum wds = calendar.InternalGetWeekendDisplayStyle();

            // In the compressed weekend style the Saturday column also stands for Sunday, so it
            // shows both short names.
            if ( WeekendDisplayStyleEnum.Compressed == wds &&
                DayOfWeekEnum.Saturday == dayOfWeek.DayOfTheWeek )
            {
                return GetCompressedDisplayString();
            }

            if ( DayDisplayStyleEnum.Auto == calendar.DayOfWeekHeaderDisplayStyle )
            {
                AppearanceData appearance = new AppearanceData( );
				AppearancePropFlags flags = (AppearancePropFlags) 0;
                // Only the properties this flag value selects are resolved, since only the font is
                // needed for measuring.
                flags = (AppearancePropFlags) 65011720;

				calendar.ResolveDayOfWeekHeaderAppearance( ref dayOfWeek, ref appearance, ref flags );

				Font fontToUse =  calendar.Font;
				Font newFont =null;
				// Use HasFontData which will take into account FontSizeDelta and FontStyle as well.
				//
				if ( appearance.HasFontData )
				{
					// Create the merged font using the CreateFont method of the appearance in case
					// the FontStyle/FontSizeDelta are set in the Appearance.
					//
					newFont = appearance.CreateFont( fontToUse );
					if ( null != newFont )
						fontToUse =  newFont;
				}

				// Subtract the pre week area width from the total header area width.
				//
				int preWeekWidth = calendar.GetPreWeekAreaWidth( );

				// The width is shared evenly, e.g. an inner width of 720 with a 20 wide pre-week
				// area and 7 headers gives 100 per header.
				int headerWidth = ( this.Parent.RectInsideBorders.Width - preWeekWidth ) / calendar.GetNumberOfVisibleHeaders( );

                // Widths must be strictly less than the header width; the widest visible day
                // decides, so every column uses the same form.
                if ( GetWidthOfWidestDayOfWeek( fontToUse, false ) < headerWidth )
                {
					if ( null != newFont )
						newFont.Dispose( );

					return dayOfWeek.LongDescriptionResolved;
                }

                if ( GetWidthOfWidestDayOfWeek( fontToUse, true ) < headerWidth )
                {
					if ( null != newFont )
						newFont.Dispose( );

                    return dayOfWeek.ShortDescriptionResolved;
                }

				if ( null != newFont )
					newFont.Dispose( );

				// Return the first character of the long description.
				//
                return dayOfWeek.LongDescriptionResolved.Substring( 0, 1 );
            }

			if ( calendar.DayOfWeekHeaderDisplayStyle == DayDisplayStyleEnum.Full )
			{
				return dayOfWeek.LongDescriptionResolved;
			}

			if ( calendar.DayOfWeekHeaderDisplayStyle == DayDisplayStyleEnum.Medium )
			{
				return dayOfWeek.ShortDescriptionResolved;
			}

			if ( calendar.DayOfWeekHeaderDisplayStyle == DayDisplayStyleEnum.Short )
			{
				return dayOfWeek.ShortDescriptionResolved.Substring( 0, 1 );
			}

			// An unmatched display style gives an empty header.
			return "";
		}

        private string GetCompressedDisplayString()
        {
			UltraMonthViewSingle calendar = (UltraMonthViewSingle)this.Control;
            WeekendDisplayStyleEnum wds = calendar.InternalGetWeekendDisplayStyle();
            if (WeekendDisplayStyleEnum.Compressed == wds &&
                DayOfWeekEnum.Saturday == dayOfWeek.DayOfTheWeek )
            {
                string rv = calendar.CalendarInfo.DaysOfWeek[DayOfWeekEnum.Saturday].ShortDescriptionResolved;
                rv += "/";
                rv += calendar.CalendarInfo.DaysOfWeek[DayOfWeekEnum.Sunday].ShortDescriptionResolved;
                return rv;
            }

            return "";
        }

        private int GetWidthOfWidestDayOfWeek( Font font, bool shortDesc )
        {
			UltraMonthViewSingle calendar = (UltraMonthViewSingle)this.Control;
			Graphics graphics = calendar.GetCachedGraphics( );
			
			int rv = 0;
			// Indexes 0 to 6 are cast to DayOfWeekEnum, which relies on those values covering the
			// seven days.
			for ( int i=0; i<7; i++ )
			{
				DayOfWeek dow = calendar.CalendarInfo.DaysOfWeek[(DayOfWeekEnum)i];
				if ( null != dow && calendar.IsDayOfWeekVisible( dow ))
				{
					string str = shortDesc ? dow.ShortDescriptionResolved : dow.LongDescriptionResolved;
					// Each day is measured with its own resolved appearance, not with the font
					// passed in, which is unused here.
					int width = calendar.MeasureString( str, dow ).Width;
					if ( width > rv )
						rv = width;
				}
			}

			// release the graphics object
			calendar.ReleaseCachedGraphics( graphics );

			return rv;
		}

		private Border3DSide GetBorderSides()
		{
			UltraMonthViewSingle calendar = (UltraMonthViewSingle)this.Control;
			DayOfWeekHeaderAreaUIElement daysOfWeekAreaElem = (DayOfWeekHeaderAreaUIElement) this.Parent;

			Border3DSide retVal = Border3DSide.All;
            
            if ( ! daysOfWeekAreaElem.CanMergeAdjacentBorders() )
                return retVal;

			// The first header drops its left side when the control draws its own border, so the
			// two lines do not double up.
			if (this.visiblePosition == 0 && calendar.BorderStyle != UIElementBorderStyle.None)
				retVal &= ~Border3DSide.Left;

			// Right sides are always dropped in merge mode, so each header's left border serves as
			// its neighbor's right border.
			retVal &= ~Border3DSide.Right;

			if (calendar.BorderStyle != UIElementBorderStyle.None)
				retVal &= ~Border3DSide.Top;

			return retVal;
		}
    }
}
