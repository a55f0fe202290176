using System;

using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region DayAreaUIElement

	/// <summary>
	/// UIElement used to display the Days of the specified week (week number).
	/// </summary>
	public class DayAreaUIElement : UIElement
	{
		#region Private Members

		private int                 visibleWeekNumber   = 0;
		private UltraMonthViewMultiBase 		monthViewMulti      = null;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="DayAreaUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		/// <param name="visibleWeekNumber">The week number (0 based representing the visible week offset).</param>
		public DayAreaUIElement( UIElement parent, int visibleWeekNumber ) : 
			base ( parent )
		{
			this.visibleWeekNumber  = visibleWeekNumber;
			this.monthViewMulti   = ( UltraMonthViewMultiBase ) this.ControlElement.UltraControl;
		}

		#endregion Constructor

		#region Reset

		internal void Reset( int visibleWeekNumber )
		{
			this.visibleWeekNumber = visibleWeekNumber;
		}

		#endregion Reset

		#region VisibleMonth

		private VisibleMonth VisibleMonth 
		{
			get
			{
				return this.GetContext( typeof( VisibleMonth ), true ) as VisibleMonth;
			}
		}

		#endregion VisibleMonth

		#region Week

		private Week Week 
		{
			get
			{
				WeekUIElement weekUIElement = this.GetAncestor( typeof( WeekUIElement ) ) as WeekUIElement;

				return weekUIElement.Week;
			}
		}

		#endregion Week

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of this UIElement.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection childElements = 
				this.ChildElements;

			// Tell the base clipping to just forget about managing
			// the collection since we're doing it.
			//
			this.childElementsCollection = null;

			VisibleMonth visibleMonth = this.VisibleMonth;

			// Only week indexes inside the month's Weeks array are laid out; any other index
			// leaves this area with no children.
			if ( this.visibleWeekNumber > visibleMonth.Weeks.GetUpperBound(0) ||
				this.visibleWeekNumber < visibleMonth.Weeks.GetLowerBound(0) )
				return;

			// Get the day info back.
			//
			UltraMonthViewMultiBase mvm = ( UltraMonthViewMultiBase ) this.ControlElement.UltraControl;
			UltraCalendarInfo ci = mvm.CalendarInfo;

			// Get where the first location of the day should be.
			//
			Rectangle dayLocation = this.RectInsideBorders;

			// Get the week back ... we need the first/last date.
			//
			Week week = this.Week;

			// Now we need the first date on this week
			//
			DateTime date = week.FirstDate;

			// Get how big to make this day element.
			//
			Size elementSize = mvm.MonthSizeInfo.DaySize;

			// Calculate all the months.
			//
			int firstMonthNumber	= visibleMonth.Month.MonthNumber;
			int previousMonthNumber = firstMonthNumber;
			int nextMonthNumber		= firstMonthNumber;

			// In the first row with leading days shown, the accepted month becomes the month of
			// the week's first date, so the earlier month's days are drawn as days. Otherwise,
			// when trailing days are shown, the following month is accepted as well.
			if ( this.visibleWeekNumber == 0 && visibleMonth.ShowsLeadingDays )
				firstMonthNumber = date.Month;
			else if ( visibleMonth.ShowsTrailingDays )
			{
				nextMonthNumber++;
				// Month numbers wrap, so December's following month is 1.
				if ( nextMonthNumber > 12 )
					nextMonthNumber = 1;
			}

			//
			// Get the first visible day of week
			// Get the next visible day of week
			//

			DayOfWeek firstVisibleDayOfWeek = mvm.GetFirstVisibleDay();
			DayOfWeek tmpDayOfWeek = firstVisibleDayOfWeek;

			// With no visible day there is nothing to place, and the loop below would have no day
			// to stop on.
			if ( null == firstVisibleDayOfWeek )
				return;

			// This counts every visible slot, whether a day or a placeholder fills it, so position
			// 0 is always the leftmost column.
			int placeHolderPostion = 0;

			do
			{
				// Make sure that we get to the first day of the week
				//
				while ( date.DayOfWeek != (System.DayOfWeek)firstVisibleDayOfWeek.DayOfTheWeek )
					date = date.AddDays( 1 );

				// If it's not the month we display then we don't do anything with
				// it but increment the next location.
				//
				if ( date.Month == firstMonthNumber 
					|| date.Month == nextMonthNumber 
					|| date.Month == previousMonthNumber )
				{
					// Will be an Element with DateTime context ... very handy.
					//
					DayUIElement dayUIElement = 
						( DayUIElement ) UIElement.ExtractExistingElement( childElements,	
						typeof( DayUIElement ), true );

					if ( null == dayUIElement )
						dayUIElement = new DayUIElement( this, date, this.visibleWeekNumber );
					else
						dayUIElement.Reset( date, this.visibleWeekNumber );

					// By default don't make any adjustment.
					//
					if ( this.visibleWeekNumber == 0 && date.Day == 1 && !mvm.PlaceHoldersVisible 
						&& !visibleMonth.ShowsLeadingDays &&
						date.DayOfWeek != mvm.MonthSizeInfo.FirstVisibleDayOfWeek	&&
						mvm.MonthSizeInfo.IsPartialDayBorder )
						dayUIElement.Rect = new Rectangle( dayLocation.Location.X - 1, 
							dayLocation.Location.Y, 
							elementSize.Width + 1, 
							dayLocation.Height );
					else
						dayUIElement.Rect = new Rectangle( dayLocation.Location.X, 
							dayLocation.Location.Y, 
							elementSize.Width, 
							dayLocation.Height );

					this.ChildElements.Add( dayUIElement );
				}
				else if ( mvm.PlaceHoldersVisible )
				{
					// If it's a month we don't care about then the
					// day place holder takes care of our space.
					//
					DayPlaceHolderUIElement dp = 
						( DayPlaceHolderUIElement ) UIElement.ExtractExistingElement( childElements,	
						typeof( DayPlaceHolderUIElement ), true );

					if ( null == dp )
						dp = new DayPlaceHolderUIElement( this, placeHolderPostion, this.visibleWeekNumber );
					else
						dp.Reset( placeHolderPostion, this.visibleWeekNumber );

					dp.Rect = new Rectangle( dayLocation.Location.X, 
						dayLocation.Location.Y, 
						elementSize.Width, 
						dayLocation.Height );

					this.ChildElements.Add( dp );
				}

				// The slot counter and the X position advance even when a day is neither drawn nor
				// replaced by a placeholder, so that column stays empty.
				placeHolderPostion++;

				// Increment our day location to the next day on the calendar.
				//
				dayLocation.X += elementSize.Width;


				// Increment to the next day.
				//
				date = date.AddDays( 1 );

				// Increment to the next visible day of week.
				//
				firstVisibleDayOfWeek = mvm.GetNextVisibleDay( firstVisibleDayOfWeek.DayOfTheWeek );

				// The loop stops after one full cycle of visible days, even if the week's last
				// date has not been reached yet.
				if ( firstVisibleDayOfWeek == tmpDayOfWeek )
					return;
			}
			while ( date <= week.LastDate );
		}

		#endregion PositionChildElements
				
		#region SelectableItem

		/// <summary>
		/// The SelectableItem exposed on this ui element (if any).
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get
			{
				VisibleMonth visibleMonth = this.VisibleMonth;

				if ( 0 == this.visibleWeekNumber )
				{
					if ( visibleMonth.ShowsLeadingDays )
					{
						// The first row stands for the week's first date when leading days are
						// shown, and otherwise for the 1st of the month. Later rows use the week's
						// last date or the month's last day in the same way.
						return this.monthViewMulti.CalendarInfo.GetDay( this.Week.FirstDate, true );
					}
					else
					{
						DateTime firstDay = new DateTime( visibleMonth.Month.Year.YearNumber, visibleMonth.Month.MonthNumber, 1 );
						return this.monthViewMulti.CalendarInfo.GetDay( firstDay, true );
					}
				}
				else
				{
					if ( visibleMonth.ShowsTrailingDays )
					{
						return this.monthViewMulti.CalendarInfo.GetDay( this.Week.LastDate, true );
					}
					else
					{
						DateTime lastDay = new DateTime( visibleMonth.Month.Year.YearNumber, 
							visibleMonth.Month.MonthNumber, 
							visibleMonth.Month.DaysInMonth );
						return this.monthViewMulti.CalendarInfo.GetDay( lastDay, true );
					}
				}
			}
		}

		#endregion SelectableItem

		#region DrawBackColor
		
		/// <summary>
		/// Overridden. Draws the background color.
		/// </summary>
		/// <param name="drawParams">Contains the parameters for the draw operation.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{   
			// Do Nothing.
			//
		}

		#endregion DrawBackColor
	}

	#endregion DayAreaUIElement

	#region DayOfWeekHeaderAreaUIElement

	/// <summary>
	/// This UIElement is used to display the Day of Week header(s).
	/// </summary>
	public class DayOfWeekHeaderAreaUIElement : UIElement
	{
		#region Private Members

		private UltraMonthViewMultiBase monthViewMulti = null;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="DayOfWeekHeaderAreaUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		public DayOfWeekHeaderAreaUIElement( UIElement parent ) : 
			base ( parent )
		{
			this.monthViewMulti   = ( UltraMonthViewMultiBase ) this.ControlElement.UltraControl;
		}

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of this UIElement.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection childElements = 
				this.ChildElements;

			// Tell the base clipping to just forget about managing
			// the collection since we're doing it.
			//
			this.childElementsCollection = null;

			// Get the days of the week
			//
			DaysOfWeekCollection daysOfWeek = this.monthViewMulti.CalendarInfo.DaysOfWeek;

			// Get the first visible day of week
			//
			DayOfWeek firstVisibleDayOfWeek = this.monthViewMulti.GetFirstVisibleDay();

			if ( null == firstVisibleDayOfWeek )
				return;

			DayOfWeek currentDayOfWeek	 = firstVisibleDayOfWeek;
			UltraMonthViewMultiBase.MetricInfo mInfo = 
				this.monthViewMulti.MonthSizeInfo;

			Size dayHeaderSize = mInfo.DaySize;

			// Get where the first location of the day should be.
			//
			Rectangle rInside = this.RectInsideBorders;
			Rectangle dayHeaderLocation = rInside;

			dayHeaderSize.Height = dayHeaderLocation.Height;

			bool weekNumberAreaVisible = mInfo.ShowWeekNumberArea &&
				this.monthViewMulti.WeekNumbersVisible;

			// If the week number header/area is visible then
			// pad the initial position for the first day header
			//
			if ( mInfo.ShowWeekNumberArea )
			{
				Size weekNumberSize = mInfo.WeekNumberSize;

				// A visible week number column and the first header overlap by one pixel. The
				// first header is widened by one below, and the position is advanced by one extra
				// after it to make up for this.
				if ( weekNumberAreaVisible )
					dayHeaderLocation.X += weekNumberSize.Width - 1;
				else
					dayHeaderLocation.X += weekNumberSize.Width;
			}

			int currentPosition = 0;

			// Iterate the visible days
			//
			do
			{
				DayOfWeekHeaderUIElement dayOfWeekHeader = 
					( DayOfWeekHeaderUIElement ) UIElement.ExtractExistingElement( childElements,	
					typeof( DayOfWeekHeaderUIElement ), true );

				if ( null == dayOfWeekHeader )
					dayOfWeekHeader = new DayOfWeekHeaderUIElement( this, currentDayOfWeek );
				else
					dayOfWeekHeader.Reset( currentDayOfWeek );

				// Get the next visible day of week for iteration
				//
				currentDayOfWeek = this.monthViewMulti.GetNextVisibleDay( currentDayOfWeek.DayOfTheWeek );

				// If we've hit our first item, and we're displaying the WeekNumberArea
				// Then position and size it to be completely inside the area regardless if
				// it sticks over the edge.
				//
				if ( ((object)currentDayOfWeek == (object)firstVisibleDayOfWeek) &&
						 mInfo.ShowWeekNumberArea && 
						 this.monthViewMulti.WeekNumbersVisible ) 
				{
					// Intersect keeps only the part of the header rectangle that lies inside the
					// area, so the width here can be smaller than a day.
					dayOfWeekHeader.Rect = new Rectangle( dayHeaderLocation.Location, 
						Rectangle.Intersect( dayHeaderLocation, rInside ).Size );
				}
					// If the week number area is displayed then we adjust the day of week header size
					//
				else if ( currentPosition == 0 && weekNumberAreaVisible )
				{
					dayOfWeekHeader.Rect = new Rectangle( dayHeaderLocation.Location.X, 
						dayHeaderLocation.Location.Y, 
						dayHeaderSize.Width + 1, 
						dayHeaderSize.Height );
				}
				else
				{
					dayOfWeekHeader.Rect = new Rectangle( dayHeaderLocation.Location, dayHeaderSize );
				}
				// Add this child elements
				//
				this.ChildElements.Add( dayOfWeekHeader );

				// Increment our day location to the next day on the calendar.
				//
				dayHeaderLocation.X += dayHeaderSize.Width;

				// This pays back the extra pixel the first header took, so every later header
				// starts on its usual column boundary.
				if ( currentPosition == 0 && weekNumberAreaVisible )
					dayHeaderLocation.X += 1;

				currentPosition++;

			}while ( (object)currentDayOfWeek != (object)firstVisibleDayOfWeek );
		}

		#endregion PositionChildElements
	
		#region DrawBackColor
		
		/// <summary>
		/// Overridden. Draws the background color.
		/// </summary>
		/// <param name="drawParams">Contains the parameters for the draw operation.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{   
			// Do Nothing.
			//
		}

		#endregion DrawBackColor
	

		#endregion Constructor
	}

	#endregion DayOfWeekHeaderAreaUIElement

	#region DayOfWeekHeaderUIElement

	/// <summary>
	/// This UIElement is used to show the Day of Week header.
	/// </summary>
	public class DayOfWeekHeaderUIElement : TextUIElement
	{
		#region Private Members

		private DayOfWeek dayOfWeek		= null;
		private UltraMonthViewMultiBase monthViewMulti = null;
		
		#endregion Private Members

		#region Constructor

		internal static AppearanceData defaultAppData;
		
		/// <summary>
		/// These shared defaults apply to every header. They give a transparent background, a
		/// window text border and centered text.
		/// </summary>
		static DayOfWeekHeaderUIElement()
		{
			DayOfWeekHeaderUIElement.defaultAppData = new AppearanceData();
			DayOfWeekHeaderUIElement.defaultAppData.BackColor = Color.Transparent;
			DayOfWeekHeaderUIElement.defaultAppData.BorderColor = SystemColors.WindowText;
			DayOfWeekHeaderUIElement.defaultAppData.TextHAlign = HAlign.Center;
			DayOfWeekHeaderUIElement.defaultAppData.TextVAlign = VAlign.Middle;		
		}

		/// <summary>
		/// Initializes a new <see cref="DayOfWeekHeaderUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		/// <param name="dayOfWeek">The <see cref="Infragistics.Win.UltraWinSchedule.DayOfWeek"/>.</param>
		public DayOfWeekHeaderUIElement( UIElement parent, DayOfWeek dayOfWeek ) : base( parent, string.Empty ) 
		{
			this.dayOfWeek = dayOfWeek;
			this.PrimaryContext = dayOfWeek;
			this.monthViewMulti = (UltraMonthViewMultiBase) this.ControlElement.UltraControl;
			// The caption is fetched again in Reset, because a reused element may now show a
			// different weekday.
			this.Text = this.monthViewMulti.GetDayOfWeekCaption(this.dayOfWeek);
		}

		#endregion Constructor

		#region Reset

		internal void Reset( DayOfWeek dayOfWeek )
		{
			this.dayOfWeek = dayOfWeek;
			this.PrimaryContext = dayOfWeek;
			this.Text = this.monthViewMulti.GetDayOfWeekCaption(this.dayOfWeek);
		}

		#endregion Reset

		#region DayOfWeek

		/// <summary>
		/// The <see cref="Infragistics.Win.UltraWinSchedule.DayOfWeek"/> that this UIElement is displaying.
		/// </summary>
		public DayOfWeek DayOfWeek 
		{ 
			get
			{
				return this.dayOfWeek; 
			}
		}
		#endregion DayOfWeek

		#region BorderStyle

		/// <summary>
		/// Overridden. Returns the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get
			{
				// Use a solid border for the day of week header.
				//
				return UIElementBorderStyle.Solid;
			}
		}

		#endregion BorderStyle

		#region BorderSides
		
		/// <summary>
		/// Overridden. Returns the sides to draw borders for.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides 
		{
			get
			{
				// Always show the bottom border
				//
				return Border3DSide.Bottom;
			}
		}

		#endregion BorderSides

		#region InitAppearance
		
		/// <summary>
		/// Overridden. Initializes the appearance of the ui element.
		/// </summary>
		/// <param name="appearance">Reference to an appearance to initialize.</param>
		/// <param name="requestedProps">The properties requested for resolution.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Enabled is updated whenever the appearance is resolved, so a header follows its day
			// of week's Enabled flag at draw time.
			this.Enabled = 
				this.dayOfWeek.Enabled;

			this.monthViewMulti.ResolveDayOfWeekHeaderAppearance( 
				this.dayOfWeek.DayOfTheWeek, ref appearance, ref requestedProps, false );
		}

		#endregion InitAppearance
	
		#region DrawBackColor
		
		/// <summary>
		/// Overridden. Draws the background color.
		/// </summary>
		/// <param name="drawParams">Contains the parameters for the draw operation.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{   
			drawParams.DrawBackColor( this.RectInsideBorders );
		}

		#endregion DrawBackColor
	
		#region SelectableItem

		/// <summary>
		/// The SelectableItem exposed on this ui element (if any).
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get
			{
				// Return the month on the owning MonthUIElement
				//
				if ( this.monthViewMulti.AllowMonthSelection )
				{
					MonthUIElement monthUIElement = (MonthUIElement) this.GetAncestor( typeof(MonthUIElement) );

					return monthUIElement.VisibleMonth.Month;
				}

				// Punt to our parent if our parent is valid.
				//
				if ( null != this.Parent )
					return this.Parent.SelectableItem;

				// Otherwise just do the base case.
				//
				return null;
			}
		}

		#endregion SelectableItem

		#region AdjustTextDisplayRect
		
		/// <summary>
		/// Used to adjust the inside of the text.
		/// </summary>
		/// <param name="displayRect">Target rectangle.</param>
		protected override void AdjustTextDisplayRect(ref Rectangle displayRect)
		{
			// Get the appearance of our month
			// which defaults to this.
			//
			AppearanceData textAppearance = new AppearanceData();
			AppearancePropFlags flags = 
				AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;

			// Example for the header and day text rectangles: with an adjustment of 2 by 1, a
			// rectangle at X 10 and width 20 becomes width 22. Its X becomes 8 when the text is
			// centered or right aligned, and stays 10 when it is left aligned.
			Size adjustment = 
				this.monthViewMulti.MonthSizeInfo.TextUIElementAdjustment;

			// Initialize it.
			//
			this.InitAppearance( ref textAppearance, ref flags );

			// Add to the width based on our resolved alignment.
			//
			displayRect.Width += adjustment.Width;

			switch ( textAppearance.TextHAlign )
			{
				case HAlign.Left:
					break;

				case HAlign.Center:
					displayRect.X -= adjustment.Width;
					break;

				default:
					displayRect.X -= adjustment.Width; 
					break;
			}

			// Adjust for the vertical resolved alignment.
			//
			switch ( textAppearance.TextVAlign )
			{
				case VAlign.Top:
					// Top aligned text is moved up by the height adjustment, middle aligned text
					// is not moved, and any other alignment is moved down.
					displayRect.Y -= adjustment.Height;
					break;

				case VAlign.Middle:
					break;

				default:
					displayRect.Y += adjustment.Height;
					break;
			} 
		}

		#endregion AdjustTextDisplayRect

		#region DrawForeground
		
		/// <summary>
		/// If not hidden, this method draws the text.
		/// </summary>
		/// <param name="drawParams">Contains the parameters for the draw operation.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// The font override has to be written into the appearance before the base draws the
			// text, or it has no effect.
			if ( this.monthViewMulti.OverrideFontSettings )
				{ AppearanceData fontOverride = drawParams.AppearanceData; this.monthViewMulti.InitializeFontOverride( ref fontOverride ); drawParams.AppearanceData = fontOverride; }

			base.DrawForeground (ref drawParams);
		}

		#endregion DrawForeground
	}

	#endregion DayOfWeekHeaderUIElement

	#region DayPlaceHolderUIElement

	/// <summary>
	/// A place holder for a day a aspace.
	/// </summary>
	public class DayPlaceHolderUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="DayPlaceHolderUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		/// <param name="position">The relative position.</param>
		/// <param name="visibleWeek">The relative row number.</param>
		public DayPlaceHolderUIElement( UIElement parent, int position, int visibleWeek ) : 
			base ( parent )
		{
			this.monthViewMulti = ( UltraMonthViewMultiBase ) this.ControlElement.UltraControl;
			this.position = position;
			this.visibleWeek = visibleWeek;
		}

		#endregion Constructor

		#region Reset

		internal void Reset( int position, int visibleWeek )
		{
			this.position = position;
			this.visibleWeek = visibleWeek;
		}

		#endregion Reset

		#region CalculateBorderSides

		private System.Windows.Forms.Border3DSide CalculateBorderSides()
		{
			// If the calendar doesn't show partial day borders we
			// leave the borders set to all, but that's up to the
			// app developer.
			//
			if ( !(this.monthViewMulti.MonthSizeInfo.IsPartialDayBorder ) )
				return Border3DSide.All;

			// Start with the right side.
			//
			Border3DSide sides = Border3DSide.Right;

			VisibleMonth mvm = this.VisibleMonth;

			// If we're the first week and we don't have day of
			// week headers then draw the top.
			//
			if ( visibleWeek == 0 && !mvm.HasDayOfWeekHeader )
				sides |= Border3DSide.Top;

			// If the week numbers aren't visible and we're the first
			// position then draw the left side too.
			//
			if ( !this.monthViewMulti.WeekNumbersVisible && position == 0 )
				sides |= Border3DSide.Left;
			
			// Add the final one and return.
			//
			return sides | Border3DSide.Bottom;
		}

		#endregion CalculateBorderSides

		#region VisibleMonth

		/// <summary>
		/// The VisibleMonth for this UIElement (if any).
		/// </summary>
		private VisibleMonth VisibleMonth
		{
			get
			{
				return this.GetContext( typeof( VisibleMonth ), true ) as VisibleMonth;
			}
		}
		#endregion VisibleMonth

	
		#region Private Members

		private UltraMonthViewMultiBase monthViewMulti = null;
		private int position = 0;
		private int visibleWeek = 0;
		
		#endregion Private Members

		#region BorderStyle

		/// <summary>
		/// Overridden. Returns the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get
			{
				return monthViewMulti.BorderStyleDayResolved;
			}
		}

		#endregion BorderStyle
	
		#region BorderSides

		/// <summary>
		/// Overridden. Returns the sides to draw borders for.
		/// </summary>
		public override Border3DSide BorderSides 
		{
			get
			{
				return this.CalculateBorderSides();
			}
		}

		#endregion BorderSides
	
	}

	#endregion DayPlaceHolderUIElement
	
	#region DayUIElement

	/// <summary>
	/// A visual element used to display a day in the month view.
	/// </summary>
	public class DayUIElement : Infragistics.Win.TextUIElement
	{
		#region Private Members

		private DateTime                    date	= DateTime.Today;
		private Day							day     = null;
		private int							visibleWeek = 0;
		private UltraMonthViewMultiBase 	monthViewMulti = null;
		private System.Windows.Forms.Border3DSide	borderSides = (Border3DSide) 0;
		
		#endregion Private Members

		#region Constructor

		internal static AppearanceData defaultAppData;
		
		static DayUIElement()
		{
			DayUIElement.defaultAppData = new AppearanceData();
			DayUIElement.defaultAppData.BackColor = Color.Transparent;

			DayUIElement.defaultAppData.TextHAlign = HAlign.Right;
			DayUIElement.defaultAppData.TextVAlign = VAlign.Middle;		
		}


		/// <summary>
		/// Initializes an new <see cref="DayUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		/// <param name="date">The date.</param>
		/// <param name="visibleWeek">The relative visible week.</param>
		public DayUIElement( UIElement parent, DateTime date, int visibleWeek )
			: base( parent, date.Day.ToString() )
		{
			this.date = date;
			this.visibleWeek = visibleWeek;
			this.monthViewMulti = (UltraMonthViewMultiBase) this.ControlElement.UltraControl;
			// The border sides are worked out again in Reset and in PositionChildElements, because
			// they depend on the date and row, which change when the element is reused.
			this.borderSides = this.CalculateBorderSides();
			this.PrimaryContext = this.date;
		}

		#endregion Constructor
	
		#region Reset

		internal void Reset( DateTime date, int visibleWeek )
		{
			this.date = date;
			this.visibleWeek = visibleWeek;
			// The cached Day belongs to the old date. It is cleared so the Day property looks it
			// up again for the new date.
			this.day = null;
			this.PrimaryContext = this.date;
			this.Text = this.date.Day.ToString();
			this.borderSides = this.CalculateBorderSides();
		}
		#endregion Reset

		#region BorderStyle

		/// <summary>
		/// Overridden. Returns the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                // In the Office2003 view style, today's cell gets a solid border, but only when no
                // day border style has been set.
                if (this.monthViewMulti.CalendarLook.ViewStyle == ViewStyle.Office2003)
                {
                    if (this.Date.Date == DateTime.Today &&
                        this.monthViewMulti.BorderStyleDay == UIElementBorderStyle.Default)
                    {
                        return UIElementBorderStyle.Solid;
                    }
                }

				return this.monthViewMulti.BorderStyleDayResolved; 
			}
		}

		#endregion BorderStyle
	
		#region BorderSides

		/// <summary>
		/// Overridden. Returns the sides to draw borders for.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// When this cell and the cell to its left both draw a dotted or dashed border, the
				// left side is left out so the shared edge is drawn only once.
				if ( this.DisplaysSpecialBorders() && this.PreviousDayDisplaysSpecialBorders())
					return this.borderSides & ~Border3DSide.Left;

				return this.borderSides;
			}
		}

		#endregion BorderSides
		
		#region CalculateBorderSides

		private System.Windows.Forms.Border3DSide CalculateBorderSides()
		{
			// If the calendar doesn't show partial day borders we
			// leave the borders set to all, but that's up to the
			// app developer.
			//
			if ( !(this.monthViewMulti.MonthSizeInfo.IsPartialDayBorder ) )
				return Border3DSide.All;

			// Start with the right side.
			//
			Border3DSide sides = Border3DSide.Right;

			VisibleMonth mvm = this.VisibleMonth;

			// If we're the first week and we don't have day of
			// week headers then draw the top.
			//
			if ( visibleWeek == 0 && !mvm.HasDayOfWeekHeader )
				sides |= Border3DSide.Top;

			// If the week numbers aren't visible and we're the first
			// position then draw the left side too.
			//
			if ( !this.monthViewMulti.WeekNumbersVisible && 
				this.date.DayOfWeek == this.monthViewMulti.MonthSizeInfo.FirstVisibleDayOfWeek )
				sides |= Border3DSide.Left;
			
			// The first row area, if we're partial day borders and we don't show leading 
			// or trailing days then we want to have specific adjustments to the sides.
			//
			if ( !mvm.ShowsLeadingDays && 
				 !this.monthViewMulti.PlaceHoldersVisible )
			{
				// First week we want to add the left and leave out the bottom.
				//
				if ( this.visibleWeek == 0 )
				{
					// In the first row, the 1st of the month can start mid-row with nothing to its
					// left, so it gets its own left edge. That row then returns without a bottom
					// edge, and the second row draws a top edge in its place.
					if ( this.date.Day == 1 &&
						this.date.DayOfWeek != this.monthViewMulti.MonthSizeInfo.FirstVisibleDayOfWeek )
						sides |= Border3DSide.Left;

					return sides;
				}
				else if ( this.visibleWeek == 1 )
				{
					sides |= Border3DSide.Top;
				}
			}
			
			// Add the final one and return.
			//
			return sides | Border3DSide.Bottom;
		}

		#endregion CalculateBorderSides

		#region Properties

		/// <summary>
		/// The DateTime this day represents.
		/// </summary>
		public DateTime Date
		{
			get
			{
				return this.date;
			}
		}

		/// <summary>
		/// The Day object this element represents.
		/// </summary>
		public Day Day
		{
			get
			{
				// The Day is looked up on first access and then cached until Reset clears it.
				if ( null == this.day )
					this.day = this.monthViewMulti.CalendarInfo.GetDay( this.date, true );

				return this.day;
			}
		}

		/// <summary>
		/// One of the leading days for the month this element represents.
		/// </summary>
		public bool IsLeading
		{
			get
			{
				VisibleMonth visibleMonth = 
					this.VisibleMonth;

				if ( null == visibleMonth || null == visibleMonth.Month )
					return false;

				// Any date in the displayed month number counts as not leading, and the same check
				// applies in IsTrailing. Only dates from other month numbers are compared against
				// the month's first or last day.
				if ( visibleMonth.Month.MonthNumber == this.date.Month )
					return false;

				DateTime firstDay = new DateTime( visibleMonth.Month.Year.YearNumber, 
					visibleMonth.Month.MonthNumber, 
					1);

				return this.date < firstDay; 
			}
		}

		/// <summary>
		/// One of the trailing days for the month this element represents.
		/// </summary>
		public bool IsTrailing
		{
			get
			{
				VisibleMonth visibleMonth = 
					this.VisibleMonth;

				if ( null == visibleMonth || null == visibleMonth.Month )
					return false;

				if ( visibleMonth.Month.MonthNumber == this.date.Month )
					return false;

				DateTime lastDay = new DateTime( visibleMonth.Month.Year.YearNumber, 
					visibleMonth.Month.MonthNumber, 
					visibleMonth.Month.DaysInMonth);

				return lastDay < this.date; 
			}
		}

		#endregion Properties

		#region VisibleMonth

		/// <summary>
		/// The VisibleMonth for this UIElement (if any).
		/// </summary>
		private VisibleMonth VisibleMonth
		{
			get
			{
				return this.GetContext( typeof( VisibleMonth ), true ) as VisibleMonth;
			}
		}
		#endregion VisibleMonth

		#region InitAppearance
		
		/// <summary>
		/// Overridden. Initializes the appearance of the ui element.
		/// </summary>
		/// <param name="appearance">Reference to an appearance to initialize.</param>
		/// <param name="requestedProps">The properties requested for resolution.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.Enabled = 
				this.monthViewMulti.CalendarInfo.IsDateEnabled( this.date );

			this.monthViewMulti.ResolveDayAppearance( 
				this.date, 
				this.VisibleMonth,
				ref appearance, ref requestedProps, false );
		}

		#endregion InitAppearance
	
		#region DisplaysSpecialBorders

		private bool MayDisplaySpecialBorders()
		{
			// Check our style
			//
			UIElementBorderStyle borderStyle = this.BorderStyle;

			// Only dotted or dashed borders count as special. Solid and other styles never skip
			// the shared left edge.
			if ( borderStyle == UIElementBorderStyle.Dotted ||
				borderStyle == UIElementBorderStyle.Dashed )
				return true;
			else
				return false;
		}

		private bool DisplaysSpecialBorders()
		{
			if ( !this.MayDisplaySpecialBorders() )
				return false;

			// Now check our appearance and see if it's
			// got any values.
			//
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BorderColor | AppearancePropFlags.BorderAlpha;

			// First use the border alpha solid/none check.
			//
			this.InitAppearance( ref appearance, ref flags );

			// Now check the resolved alpha
			//
			if ( appearance.BorderAlpha == Alpha.Transparent ||
				(appearance.BorderAlpha == Alpha.UseAlphaLevel && appearance.AlphaLevel == 0 ) )
				return false;

			if ( appearance.BorderColor == Color.Transparent )
				return false;

			// No reason we shouldn't.
			//
			return true;
		}

		private bool PreviousDayDisplaysSpecialBorders()
		{
			if ( null == this.Parent )
				return false;

			// If we're not the first one see if the
			// previous element is a DayXElement that
			// also displays special borders.
			//
			int index = this.Parent.ChildElements.IndexOf(this);

			if ( index == 0 )
				return false;

			// The previous sibling is the cell drawn to the left. Placeholders and other element
			// types never count here.
			DayUIElement day = this.Parent.ChildElements[index - 1] as DayUIElement;

			return day != null && day.DisplaysSpecialBorders();
		}

		private bool AdjacentToWeekNumbers()
		{
			if ( null == this.Parent )
				return false;

			int index = this.Parent.ChildElements.IndexOf(this);

			// Only the first child of the row can sit next to the week number column.
			if ( index != 0 )
				return false;

			UltraMonthViewMultiBase mvm = this.monthViewMulti;

			return mvm != null && mvm.WeekNumbersVisible;			
		}

		#endregion DisplaysSpecialBorders

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of this UIElement.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The element grows its own rectangle into any sides that do not draw a border, so
			// borders shared with its neighbours overlap. Nothing changes when all four sides are
			// drawn.
			Border3DSide borderSides = this.borderSides = this.CalculateBorderSides();

			if ( Border3DSide.All == borderSides )
				return;

			Rectangle rect = this.rectValue;

			bool specialBorders = this.DisplaysSpecialBorders() && this.PreviousDayDisplaysSpecialBorders();

			// The cell is not grown to the left when doing so would cover the neighbour's special
			// border or the week number column.
			if ( (borderSides & Border3DSide.Left) == 0 && 
				!specialBorders &&
				// Add the check to see if we are adjacent to the week numbers
				!this.AdjacentToWeekNumbers() )
			{
				// Expand border for where the left border would go
				// except when we have a weeknumber element
				//
				rect.X -= 1;
				rect.Width += 1;
			}

			if ( (borderSides & Border3DSide.Top) == 0)
			{
				WeekUIElement weekUIElement = 
					this.GetAncestor( typeof(WeekUIElement) ) as WeekUIElement;

				int visibleWeek = weekUIElement != null ? 
					weekUIElement.VisibleWeekNumber : 0;

				// The first row is never shifted down. Later rows without a top edge move down one
				// pixel and lose one pixel of height, so the 20 pixel row at Y 50 becomes Y 51
				// with height 19.
				if ( visibleWeek != 0 )
				{
					rect.Y += 1;
					rect.Height -= 1;
				}
			}

			if ( (borderSides & Border3DSide.Bottom) == 0)
			{
				rect.Height += 1;
			}

			if ( (borderSides & Border3DSide.Right) == 0 )
				rect.Width += 1;

			this.rectValue = rect;
		}

		#endregion PositionChildElements
	
		#region ContinueDescendantSearch

		/// <summary>
		/// Overridden. Used by the GetContext call to indicate that we return a context matching
		/// the started type (i.e. this is the end of the search).
		/// </summary>
		/// <param name="type">The type of object contexts we're looking for.</param>
		/// <param name="contexts">The contexts specified by this UIElement.</param>
		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			if ( null == contexts )
				return true;

			// The first DateTime or Day among the contexts decides the result, and dates are
			// compared without their time of day. If neither type is found, the search continues.
			for ( int i = 0; i < contexts.Length; i++ )
			{
				if ( contexts[i] is DateTime )
					return this.date.Date == ((DateTime)contexts[i]).Date;

				if ( contexts[i] is Day )
				{
					// When a Day is already cached, the check uses reference identity rather than
					// comparing dates.
					if ( null != this.day )
						return this.day == contexts[i];

					return ((Day)contexts[i]).Date == this.date.Date;
				}
			}

			return true;
		}

		#endregion ContinueDescendantSearch

		#region DrawsBackColor
		
		/// <summary>
		/// Returns true to have the calendar logic draw the back color.
		/// </summary>
		protected override bool DrawsBackColor
		{
			get
			{
				return true;
			}
		}

		#endregion DrawsBackColor

		#region DrawImage
		
		/// <summary>
		/// Draws the image on the element if there is one.
		/// </summary>
		/// <param name="drawParams">Provides the parameters.</param>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			// In Text display style no image is drawn, even when the appearance has one.
			if ( DayDisplayStyle.DayNumber != this.monthViewMulti.DayDisplayStyle )
			{
				Image image = 
					drawParams.AppearanceData.Image as System.Drawing.Image;

				if ( null == image )
					return;

				// Fix so we don't draw outside the window.
				//
				GraphicsUnit unit = GraphicsUnit.Pixel;
				Rectangle destRect = Rectangle.Ceiling( image.GetBounds( ref unit) ); 
				Rectangle textRect = this.RectInsideBorders;
				Region originalClip = null;

				// We only need to clip if we're to big.
				//
				if ( (textRect.Width < this.Rect.Width) || (textRect.Height < this.Rect.Height ) )
				{
					originalClip = drawParams.Graphics.Clip;

					// Setting Graphics.Clip copies the region, so the temporary region can be
					// disposed right away. The saved clip is a copy too, and it is restored and
					// disposed after drawing.
					using (Region clip = new Region(textRect))
					{
						drawParams.Graphics.Clip = clip;
					}
				}

				// Next we need the destination Rect
				//
				DrawUtility.AdjustHAlign( drawParams.AppearanceData.ImageHAlign, 
					ref destRect, 
					textRect );

				DrawUtility.AdjustVAlign( drawParams.AppearanceData.ImageVAlign, 
					ref destRect, 
					textRect );


				// Next determine if we need to disable the image.
				//
				if ( this.Enabled )
				{
					drawParams.DrawImage( image, destRect,
						new Rectangle( Point.Empty, image.Size ), null );
				}
				else
				{
					// Create a ghosted image
					Image newImage = 
						DrawUtility.CreateDisabledImage( image, Color.Transparent );

					// The greyed-out copy is made again for every draw and disposed straight
					// after, so no image is kept between paints.
					drawParams.DrawImage( newImage, destRect, 
						new Rectangle( Point.Empty, newImage.Size ), null );

					// Dispose the new image.
					//
					newImage.Dispose();

				}

				if ( null != originalClip )
				{
					drawParams.Graphics.Clip = originalClip;
					originalClip.Dispose();
				}
			}
		}

		#endregion DrawImage

		#region DrawForeground
		
		/// <summary>
		/// If not hidden, this method draws the text.
		/// </summary>
		/// <param name="drawParams">Contains the parameters for the draw operation.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			DayDisplayStyle displayStyle = 
				this.monthViewMulti.DayDisplayStyle;

			// In Image display style the day number is drawn only as a fallback, when the
			// appearance has no image.
			if ( DayDisplayStyle.Image == displayStyle )
			{
				// If we don't have an image then use it as text
				if ( !(drawParams.AppearanceData.Image is Image ) )
				{
					if ( this.monthViewMulti.OverrideFontSettings )
						{ AppearanceData fontOverride = drawParams.AppearanceData; this.monthViewMulti.InitializeFontOverride( ref fontOverride ); drawParams.AppearanceData = fontOverride; }

					base.DrawForeground (ref drawParams);
				}
			}
			else
			{
				if ( this.monthViewMulti.OverrideFontSettings )
					{ AppearanceData fontOverride = drawParams.AppearanceData; this.monthViewMulti.InitializeFontOverride( ref fontOverride ); drawParams.AppearanceData = fontOverride; }

				base.DrawForeground (ref drawParams);
			}
		}
		#endregion DrawForeground
	
		#region GetContext

		/// <summary>
		/// Overridden. Returns the context associated with this object.
		/// </summary>
		/// <param name="type">The type of context to return.</param>
		/// <param name="checkParentElementContexts">If true then the parent element's contexts are checked.</param>
		/// <returns>Either a context that matches the requested type or null.</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{			
			// Day and DateTime are answered by this element itself. Other types are passed to the
			// parent only when the caller asks for parent contexts, and otherwise the result is
			// null.
			if ( type == typeof( Day ) )
				return this.Day;
			
			if ( type == typeof( DateTime ) )
				return this.date;

			if ( null != this.Parent )
			{
				if ( checkParentElementContexts )
					return this.Parent.GetContext( type );
			}

			// Nothing more to consider.
			//
			return null;
		}

		#endregion GetContext
   
		#region SelectableItem

		/// <summary>
		/// The SelectableItem exposed on this ui element (if any).
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get
			{
				return this.Day;
			}
		}

		#endregion SelectableItem
	
		#region DrawsFocusRect

		/// <summary>
		/// Overridden. Returns true to draw a focus rect.
		/// </summary>
		protected override bool DrawsFocusRect 
		{
			get
			{
				Day active = this.monthViewMulti.CalendarInfo.ActiveDay;

				// Only the cell whose date matches the calendar's active day draws the focus
				// rectangle.
				return null != active && active.Date == this.date;
			}
		}

		#endregion DrawsFocusRect

		#region OnMouseHover

		/// <summary>
		/// Overridable. Wants Mouse Hover notification.
		/// </summary>
		protected override void OnMouseHover()
		{
			// We really have no other choice, we need to actually
			// use a tooltip in order to show this information.
			//
			base.OnMouseHover();

			// Tooltips are neither shown nor hidden at design time.
			if ( !this.monthViewMulti.IsDesignMode )
				this.monthViewMulti.DisplayDayToolTip( this.date );
		}
		protected override void OnMouseLeave()
		{
			if ( !this.monthViewMulti.IsDesignMode )
				this.monthViewMulti.HideDayToolTip();

			base.OnMouseLeave ();
		}

		#endregion OnMouseHover		

		#region AdjustTextDisplayRect
		
		/// <summary>
		/// Used to adjust the inside of the text.
		/// </summary>
		/// <param name="displayRect">Target rectangle.</param>
		protected override void AdjustTextDisplayRect(ref Rectangle displayRect)
		{
			// Get the appearance of our month
			// which defaults to this.
			//
			AppearanceData textAppearance = new AppearanceData();
			AppearancePropFlags flags = 
				AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;

			Size adjustment = 
				this.monthViewMulti.MonthSizeInfo.TextUIElementAdjustment;

			// Initialize it.
			//
			this.InitAppearance( ref textAppearance, ref flags );

			// Add to the width based on our resolved alignment.
			//
			displayRect.Width += adjustment.Width;

			switch ( textAppearance.TextHAlign )
			{
				case HAlign.Left:
					break;

				case HAlign.Center:
					displayRect.X -= adjustment.Width;
					break;

				default:
					displayRect.X -= adjustment.Width; 
					break;
			}

			// Adjust for the vertical resolved alignment.
			//
			switch ( textAppearance.TextVAlign )
			{
				case VAlign.Top:
					displayRect.Y -= adjustment.Height;
					break;

				case VAlign.Middle:
					break;

				default:
					displayRect.Y += adjustment.Height;
					break;
			} 
		}

		#endregion AdjustTextDisplayRect		

		#region OnDoubleClick
		
		/// <summary>
		/// Overridden. Called when the mouse is double-clicked on the element.
		/// </summary>
		/// <param name="isAdjustableArea">true if the double-click occured in an adjustable area.</param>
		protected override void OnDoubleClick(bool isAdjustableArea)
		{
			// When double clicking on a day, we need to pop up the Add Appointment dialog, but that is
			// a function of the UltraMonthViewMulti and not the UltraMonthViewSingle, so only perform
			// this when the supers calendar is of the type UltraMonthViewMulti.
			if ( this.monthViewMulti is UltraMonthViewMulti )
			{
				// We must first cast the multi month view to a local variable of type UltraMonthViewMulti and then 
				// perform this logic on that local variable instead of the monthViewMulti member of this class 
				// because that member is of type UltraMonthViewMultiBase.
				//
				UltraMonthViewMulti monthViewMulti = (UltraMonthViewMulti)this.monthViewMulti;

				// The dialog opens only when automatic dialogs are enabled and the clicked date is
				// enabled.
				if ( monthViewMulti.AutoAppointmentDialog &&
					 monthViewMulti.CalendarInfo.IsDateEnabled( this.date ) )
				{   
				
					// Get the day of week info so we can determine the start/end hours
					//
					DayOfWeek dayOfWeek = monthViewMulti.CalendarInfo.DaysOfWeek[ this.date.DayOfWeek ];

					if ( null != dayOfWeek )
					{
						DateTime startTime = dayOfWeek.WorkDayStartTime;
						DateTime endTime = dayOfWeek.WorkDayEndTime;

						// Only the time part of the workday start and end is kept. Each is
						// combined with the clicked cell's date, so a workday from 9:00 to 17:00
						// gives 9:00 to 17:00 on that day.
						startTime = new DateTime( this.date.Year, this.date.Month, this.date.Day,
							startTime.Hour, startTime.Minute, startTime.Second );
						// The end time takes its date from startTime, so both times always fall on
						// the same calendar day.
						endTime = new DateTime( startTime.Year, startTime.Month, startTime.Day, 
							endTime.Hour, endTime.Minute, endTime.Second );

						// Display Modal.
						//
						monthViewMulti.CalendarInfo.DisplayAppointmentDialog( startTime, endTime, true );
					}
				}
			}
			// The base handler runs in every case, whether or not the dialog was shown.
			base.OnDoubleClick(isAdjustableArea);
		}


		#endregion OnDoubleClick

		#region WantsMouseHoverNotification
		
		/// <summary>
		/// Overridable. Used by the control to determine
		/// if ui element is interested in Mouse Hover notification.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}

		#endregion WantsMouseHoverNotification
	}

	#endregion DayUIElement

	#region KeyActionMapping

	/// <summary>
	/// Used to define what Actions are associated with keystrokes for 
	/// <see cref="UltraMonthViewMulti"/> objects.
	/// </summary>
	/// <remarks>
	/// <para class="body">Each KeyMapping requires a key code, an action code, two state settings, 
	/// and two special key settings.</para>
	/// <para class="body">For the key code, a key can be specified in its two most common forms: Keys.X or (int) 'X'. 
	/// Modifier keys (control, alt, shift) are not included in key codes: Keys.X and Keys.X | Keys.Control, are the 
	/// same code to a KeyActionMapping, and will cause the same action to be invoked.</para>
	/// <para class="body">Action codes represent a specific action that is to be invoked when the respective key is
	/// pressed according to the state and <see cref="SpecialKeys"/> settings. Built in Action codes are specific to each 
	/// <see cref="UltraControlBase"/> type (see the <see cref="MonthViewMultiAction"/> enumerations).</para>
	/// <para class="body">A  key has two optional restrictions, 
	/// and two optional requirements. Restrictions mean that if the control is in a certain state, or <see cref="SpecialKeys"/> 
	/// are pressed, the key mapping will not be used. Requirements are the opposite: if the control is not in a specific state, 
	/// or some <see cref="SpecialKeys"/> are not pressed, the keystroke will not be processed.</para>
	/// <para class="body">For states and <see cref="SpecialKeys"/> at least one restriction and one requirement must be specified, 
	/// if only one is needed, the other parameter should be set to None. The state restrictions can be set with the
	/// <see cref="MonthViewMultiState"/> enumeration, and the <see cref="SpecialKeys"/> restrictions and requirements
	/// can be set with the <see cref="SpecialKeys"/> enumeration.</para>
	/// <para class="undef">Note: these special key bindings are immutable, meaning that once they have 
	/// been created they cannot be changed; this is to avoid artifacts with deleting a binding while it may 
	/// be in use by the control.</para>
	/// </remarks>
	public class KeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new <see cref="KeyActionMapping"/>
		/// </summary>
		/// <param name="keyCode">Key code to bind <paramref name="actionCode"/> to.</param>
		/// <param name="actionCode">Action code that reprsents the action that should occur.</param>
		/// <param name="stateDisallowed">State to activate the binding.</param>
		/// <param name="stateRequired">The state required for the binding to be activated.</param>
		/// <param name="specialKeysDisallowed">Special keys needed to activate the binding.</param>
		/// <param name="specialKeysRequired">Special key restrictions for the activation of the binding.</param> 
		public KeyActionMapping( Keys keyCode, MonthViewMultiAction actionCode, 
			MonthViewMultiState stateDisallowed, MonthViewMultiState stateRequired,
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired
			) : 
			base( keyCode, actionCode, 
			(long)stateDisallowed, (long) stateRequired,
			specialKeysDisallowed, specialKeysRequired)
		{
		}

		/// <summary>
		/// Gets the action code (MonthViewMultiAction) that this key action mapping specifies.
		/// </summary>
		/// <remarks><para class="body">Once the <see cref="KeyActionMapping"/> has been constructed it is immutable (meaning its 
		/// cannot be changed). Attempted changes to the value of this property will cause an InvalidOperationException to
		/// be thrown.</para></remarks>                
		[ ToolboxItem( false ) ]
		public new MonthViewMultiAction ActionCode
		{
			get
			{
				// Action codes are kept as values of the base type, and these typed properties
				// cast them to and from the month view enumerations.
				return (MonthViewMultiAction)base.ActionCode;
			}

			set
			{
				base.ActionCode = value;
			}
		}

		/// <summary>
		/// Restrictive state, which if the control is in will cause the action code of this 
		/// KeyActionMapping to not be executed.
		/// </summary>
		/// <remarks>
		/// <para class="body">Once the <see cref="KeyActionMapping"/> has been constructed it is immutable (meaning its 
		/// cannot be changed). Attempted changes to the value of this property will cause an InvalidOperationException to
		/// be thrown.</para></remarks>                
		[ ToolboxItem( false ) ]
		public new MonthViewMultiState StateDisallowed
		{
			get
			{
				// The stored state is a long and is cast through int before being turned into the
				// enumeration.
				return (MonthViewMultiState)(int)base.StateDisallowed;
			}

			set
			{
				base.StateDisallowed = (long)value;
			}
		}

		/// <summary>
		/// Returns the state required for the action code of this KeyActionMapping to be used.
		/// </summary>
		/// <remarks>
		/// <para class="body">Once the <see cref="KeyActionMapping"/> has been constructed it is immutable (meaning its 
		/// cannot be changed). Attempted changes to the value of this property will cause an InvalidOperationException to
		/// be thrown.</para></remarks>                
		[ ToolboxItem( false ) ]
		public new MonthViewMultiState StateRequired
		{
			get
			{
				return (MonthViewMultiState)(int)base.StateRequired;
			}

			set
			{
				base.StateRequired = (long)value;
			}
		}
	}

	#endregion KeyActionMapping

}
