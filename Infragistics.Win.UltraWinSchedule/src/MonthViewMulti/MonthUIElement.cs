namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Text;
    using System.Runtime.Remoting;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinSchedule;
    using Day = Infragistics.Win.UltraWinSchedule.Day;

    #region MonthUIElement Class

	/// <summary>
	/// Represents one month in the UI
	/// </summary>
	public class MonthUIElement : UIElement
	{
		private VisibleMonth visibleMonth = null;
		private UltraMonthViewMultiBase monthViewMulti = null;
		private Month month = null;
		private MonthDayAreaUIElement monthDayAreaUIElement = null;
		private bool displaysLeadingDays = false;
		private bool displaysTrailingDays = false;
		private int metricsVersion = 0;
		private bool hasScrollButton = false;
		private bool hasDayOfWeekHeader = true;
		private bool displaysPlaceHolders = false;

		/// <summary>
		/// Constructs a MonthUIElement
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="visibleMonth"></param>
		public MonthUIElement( UIElement parent, VisibleMonth visibleMonth )
			: base( parent )
		{
			if ( visibleMonth == null )
			{
				throw new ArgumentNullException();
			}

			this.visibleMonth = visibleMonth;
			this.PrimaryContext = visibleMonth;
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;

			
			this.displaysLeadingDays = this.visibleMonth.ShowsLeadingDays;
			this.displaysTrailingDays = this.visibleMonth.ShowsTrailingDays;
			this.metricsVersion = this.monthViewMulti.MetricsVersion;
			this.month = this.visibleMonth.Month;


			// Only the first month, or the last month in the top row, gets a scroll button, and
			// only when headers and scroll buttons are both visible. Index 0 carries the previous
			// button and row 0 at column Width-1 carries the next button.
			this.hasScrollButton = this.monthViewMulti.MonthHeadersVisible && this.monthViewMulti.ScrollButtonsVisible && 
				( this.visibleMonth.Index == 0 || this.VisibleMonth.Row == 0 && this.visibleMonth.Col == this.monthViewMulti.MonthDimensionsResolved.Width-1);

			this.displaysPlaceHolders = this.monthViewMulti.PlaceHoldersVisible;
			this.hasDayOfWeekHeader = this.visibleMonth.HasDayOfWeekHeader;
		}

		/// <summary>
		/// Reuses this element for a different month. Every field the constructor snapshots is
		/// taken again here, so HasStateChanged compares against the new month.
		/// </summary>
		internal void Reset ( VisibleMonth newContext )
		{
			if ( newContext == null )
			{
				throw new ArgumentNullException();
			}

			visibleMonth = newContext;
			this.PrimaryContext = newContext;

			
			this.displaysLeadingDays = visibleMonth.ShowsLeadingDays;
			this.displaysTrailingDays = visibleMonth.ShowsTrailingDays;
			this.metricsVersion = this.monthViewMulti.MetricsVersion;
			this.month = visibleMonth.Month;


			this.hasScrollButton = this.monthViewMulti.MonthHeadersVisible && this.monthViewMulti.ScrollButtonsVisible && 
				( visibleMonth.Index == 0 || this.VisibleMonth.Row == 0 && visibleMonth.Col == this.monthViewMulti.MonthDimensionsResolved.Width-1);

			this.displaysPlaceHolders = this.monthViewMulti.PlaceHoldersVisible;
			this.hasDayOfWeekHeader = visibleMonth.HasDayOfWeekHeader;
		}

		internal Month Month
		{
			get
			{
				return this.month;
			}
		}

		/// <summary>
		/// Tells the caller whether this element can be reused for the new month or must be
		/// rebuilt. It compares the snapshot taken in the constructor or Reset against the new
		/// month and the control's current metrics version.
		/// </summary>
		internal bool HasStateChanged (VisibleMonth newVisibleMonth ) 
		{
			return 
				this.displaysLeadingDays != newVisibleMonth.ShowsLeadingDays
				|| this.displaysTrailingDays != newVisibleMonth.ShowsTrailingDays
				|| this.metricsVersion != this.monthViewMulti.MetricsVersion
				|| this.displaysPlaceHolders != this.monthViewMulti.PlaceHoldersVisible
				|| this.hasDayOfWeekHeader != newVisibleMonth.HasDayOfWeekHeader;


		}


		internal bool HasScrollButton
		{
			get
			{
				return this.hasScrollButton;
			}
		}

		/// <summary>
		/// The context for the UIElement
		/// </summary>
		public VisibleMonth VisibleMonth { get { return this.visibleMonth; } }

		/// <summary>
		/// Positions the element's child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept so the header element can be reused. The day area is held
			// in a field and reused across layouts.
			UIElementsCollection oldChildElements = this.ChildElements;

			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;
			UltraMonthViewMultiBase.MetricInfo monthMetricsInfo = this.monthViewMulti.MonthSizeInfo;
			
			// create and position the header ui element
			if  ( monthViewMulti.MonthHeadersVisible )
			{
				MonthHeaderAreaUIElement headerUIElement = (MonthHeaderAreaUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(MonthHeaderAreaUIElement), true);

                if (null == headerUIElement)
                    headerUIElement = new MonthHeaderAreaUIElement(this);

				// The header takes its height from the top, and the day area gets whatever remains
				// below it.
				headerUIElement.Rect = new Rectangle( rect.Left, rect.Top, rect.Width, monthMetricsInfo.MonthHeaderSize.Height );
				rect.Y = rect.Y + monthMetricsInfo.MonthHeaderSize.Height;
				rect.Height = rect.Height - monthMetricsInfo.MonthHeaderSize.Height;

				this.ChildElements.Add(headerUIElement );
			}

			// create the MonthDayAreaUIElement 

			if ( this.monthDayAreaUIElement == null)
                this.monthDayAreaUIElement = new MonthDayAreaUIElement(this);

			this.monthDayAreaUIElement.Rect = rect;

			// note: the MonthDayArea does not own the display of the dayHeader, the MonthDayArea just creates the MonthDayUIElements
			// that allow the right mouseclick to showthe DayHeader context menu.

			this.ChildElements.Add(this.monthDayAreaUIElement );
		}

		/// <summary>
		/// Callback method that is used by GetDescendant to determine whether a child element should be searched.
		/// </summary>
		/// <param name="type">Type of descendant being searched for. May be null to signify any type.</param>
		/// <param name="contexts">Array of contexts associated with the descendant being searched for. May be null to signify no contexts of any type.</param>
		/// <returns>True if the descendant should continue to be searched.</returns>
		protected override bool ContinueDescendantSearch(System.Type type, object[] contexts)
		{
			// The search is narrowed to this month. A DateTime or Day only matches when both the
			// year and the month agree. Only the first context of a recognised type decides the
			// result, and unknown context types are skipped.
			if (contexts == null || this.month == null)
				return true;

			for (int i = 0; i < contexts.Length; i++)
			{
				if (contexts[i] is DateTime)
				{
					if (((DateTime)contexts[i]).Year == this.month.Year.YearNumber)						
						if (((DateTime)contexts[i]).Month == this.month.MonthNumber)
							return true;

					return false;
				}
   
				if (contexts[i] is Day)
				{
					if  (((Day)contexts[i]).Date.Year == this.month.Year.YearNumber)						
						if (((Day)contexts[i]).Date.Month == this.month.MonthNumber)
							return true;

					return false;
				}

				if (contexts[i] is Month)
					return this.month == (Month) contexts[i];

				if (contexts[i] is VisibleMonth)
					return this.visibleMonth == (VisibleMonth) contexts[i];
			}
			return true;
		}

		/// <summary>
		/// Returns a context of the UIElement
		/// </summary>
		/// <param name="type">Type of context to retrieve</param>
		/// <param name="checkParentElements">If an element does not contain a context of the type specified, whether the search should continue up the tree</param>
		/// <returns>The requested context</returns>
		public override object GetContext(System.Type type, bool checkParentElements)
		{
			// Added support to return the month object directly
			if (type == typeof(Month))
				return this.month;
			if (type == typeof(VisibleMonth))
				return this.visibleMonth;

			if (checkParentElements && this.Parent != null)
				return this.Parent.GetContext(type);

			return null;
		}
		/// <summary>
		/// Draws the background color for the UIElement.
		/// </summary>
		/// <param name="drawParams">Parameter object used to pass required drawing info to the draw methods of the UIElements' various delegates and roles.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// do nothing. background is drawn by the ControlUIElementBase.
		}

	}
	#endregion // MonthUIElement Class
	
	#region MonthScrollButtonUIElement Class
	/// <summary>
	/// Represents a scroll button used to change which months are visible
	/// </summary>
	public class MonthScrollButtonUIElement : ScrollButtonUIElement
	{
		static internal AppearanceData defaultAppData;
		static MonthScrollButtonUIElement() 
		{
			defaultAppData = new AppearanceData();
			defaultAppData.BackColor = System.Drawing.Color.Transparent;
			defaultAppData.ForeColor = System.Drawing.SystemColors.ControlText;
			defaultAppData.BorderColor = System.Drawing.SystemColors.ControlText;			
		}

		private UltraMonthViewMultiBase monthViewMulti = null;
		private ScrollButton scrollType = ScrollButton.Left;

		/// <summary>
		/// Constructs a MonthScrollButtonUIElement
		/// </summary>
		/// <param name="parent">Parent of the UIElement</param>
		/// <param name="scrollButtonType">Scroll Direction of the Button</param>
		public MonthScrollButtonUIElement( UIElement parent, ScrollButton scrollButtonType ) 
			: base( parent, scrollButtonType, 200, 500 )
		{
			this.scrollType = scrollButtonType;
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
			
			//always make sure the PrimaryContext is set to something that is keyed off of
			//all pixes show to the user
			this.PrimaryContext = scrollButtonType;
		}

		/// <summary>
		/// Returns the ButtonStyle used to draw the button
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UIElementButtonStyle style = this.monthViewMulti.ButtonStyle;

				if ( style == UIElementButtonStyle.Default )
					return UIElementButtonStyle.WindowsXPCommandButton;

				return style;
			}
		}

		/// <summary>
		/// Supplies the appearance for the element
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedPropFlags"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			this.monthViewMulti.ResolveScrollButtonAppearance( ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Invoked when the button is clicked
		/// </summary>
		protected override void OnClick()
		{
			base.OnClick();

			// Scrolling happens only when the button is released while still pressed. A mouse-up
			// after dragging off the button does nothing.
			if (this.ButtonState != UIElementButtonState.MouseDownWhilePressed)
				return;

			// Now scroll the months.
			this.monthViewMulti.ScrollMonths( this.scrollType );
			// Once the limit is reached, the button is disabled and its capture is dropped, so
			// auto-repeat cannot keep firing.
			if ( !this.monthViewMulti.CanScroll(this.scrollType) )
			{
				this.Enabled = false;
				base.ResetCaptureFlags();
			}
		}


		/// <summary>
		/// Draws the Button.
		/// </summary>
		/// <param name="drawParams">Parameter object used to pass required drawing info to the draw methods of the UIElements' various delegates and roles.</param>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{

			// Office2k3 does not use themes
			if (this.monthViewMulti.CalendarLook.ViewStyle == ViewStyle.Office2003)
				return false;

			return base.DrawTheme (ref drawParams);
		}	

		/// <summary>
		/// Returns true if the arrow size should be calculated based on the ControlElement's
		/// </summary>
		protected override bool BaseArrowSizeOnSystemSize 
		{
			get 
			{ 
				return false; 
			}
		}
	}
	#endregion // MonthScrollButtonUIElement Class

	#region UltraMonthPopupControl Class
	/// <summary>
	/// The UltraMonthPopupControl is displayed when the user is selecting a new month when ClickSelectMonth is true
	/// </summary>
	[ToolboxItem(false)]
	public partial class UltraMonthPopupControl : Infragistics.Win.UltraControlBase, IUIElementTextProvider, IUIElementProvider
    {
        #region Member Variables

        private const int itemCount = 7;
        private const int middleItem = 3;
        private const int monthCaptionPadding = 5;

        private DateTime minDate;
        private DateTime maxDate;

        private MonthPopupControlUIElement controlUIElement = null;
        private UltraMonthViewMultiBase monthViewMulti = null;

        int originalVisibleMonthIndex = 0;

        DateTime firstAllowedMonth = DateTime.MinValue;
        DateTime lastAllowedMonth = DateTime.MaxValue;
        DateTime firstVisibleMonth = DateTime.Today;

        System.Windows.Forms.Timer timer = null;

        private bool aboveControl = true;
        private bool timerStarted = false;

        private Month selectedMonth = null;

        #endregion Member Variables

        #region Constructor
        internal UltraMonthPopupControl( UltraMonthViewMultiBase owningControl )
        {
            if (null == owningControl)
            {
                throw new ArgumentNullException();
            }

            this.monthViewMulti = owningControl;
        }

        #endregion Constructor
        
        #region Overriden Methods

		/// <summary>
		/// Mouseup; closes the popup when the mouse is released.
		/// </summary>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{			
			// Close the popup.
			this.ClosePopup();

			// Determine which month was clicked on.
			MonthPopupItemUIElement selectedItem = this.ControlUIElement.ElementFromPoint(new System.Drawing.Point( e.X, e.Y )) as MonthPopupItemUIElement;
			
			// Determine it's month number.
            if (null != selectedItem)
            {
                this.selectedMonth = GetMonthFromIndex(selectedItem.Index);
            }

			// Tell the owner to fire an event.
			this.MonthViewMulti.CloseMonthPopup();
		}

		/// <summary>
		/// Mouse move
		/// </summary>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove (e);

			// Determine if we are in the bounds of the control. If so end the timer.
			if ( this.IsMouseOverControl() )
			{
				this.EndTimer();
				return;
			}

			// Get the vertical distance from the control.
			int changeY = GetDistanceYFromControl();

			// If the change is zero, end the timer!
			if ( changeY == 0 ) 
			{
				this.EndTimer();
				return;
			}
			
			// Otherwise, determine the velocity to use.
			this.aboveControl = changeY > 0;

			// Get the absolute value of chageY.
			changeY = Math.Abs( changeY );

			// Velocity depends on how far away from contorl.
			int velocity = 500;

			// These are timer intervals in milliseconds, and further away means faster. For
			// example, 40 px away gives a 50 ms tick, while 3 px away gives a 500 ms tick.
			if ( changeY > 35 )
			{
				velocity = 50;
			}
			else if ( changeY > 25 )
			{
				velocity = 75;
			}
			else if ( changeY > 15 )
			{
				velocity = 125;
			}
			else if ( changeY > 5 )
			{
				velocity = 250;
			}
			else
			{
				velocity = 500;
			}

			// Finally, stat the timer with the designated velocity.
			this.StartTimer( velocity );
		}
		#endregion Overriden Methods
		
        #region Private Methods

		private int GetDistanceYFromControl()
		{
			// Get the client rectangle
			System.Drawing.Rectangle rect = this.ClientRectangle;

			// Convert to screen coordinates
			rect = this.RectangleToScreen( rect );

			// Determine whether the mouse is in the rectangle
			System.Drawing.Point p = System.Windows.Forms.Control.MousePosition;
			// Any point vertically level with the popup counts as distance zero, even when it lies
			// to the left or right. Only vertical movement beyond the edges drives scrolling.
			if ( rect.Contains( p ) || ( rect.Y <= p.Y  && rect.Bottom >= p.Y ) )
				return 0;
			
			// Determine if the point's above the rectangle
			if ( rect.Y > p.Y )
				return rect.Y - p.Y;

			return rect.Bottom - p.Y;
		}

		private bool IsMouseOverControl()
		{
			// Get the client rectangle
			System.Drawing.Rectangle rect = this.ClientRectangle;

			// Convert to screen coordinates
			rect = this.RectangleToScreen( rect );

			// Determine whether the mouse is in the rectangle
			System.Drawing.Point p = System.Windows.Forms.Control.MousePosition;
			if ( rect.Contains( p ) )
				return true;

			return false;
		}

		// Added helper methods for starting/ending the timer when scrolling
		private void StartTimer( int interval )
		{
			// If the timer hasn't been created yet, do so now.
			if ( null == this.timer )
			{
				this.timer = Utilities.CreateTimer();

				//Wire our timers up.
				this.timer.Tick +=new EventHandler(this.OnTimerElapsed);
			}
			else if ( this.timer.Interval == interval && this.timerStarted)
				return;

			// Set the new timer.
			this.timer.Interval = interval;

			// Start the timer.
			this.timer.Start();

			//track that we started it
			this.timerStarted = true;
		}

		// Added helper methods for starting/ending the timer when scrolling
		private void EndTimer()
		{
			// Abort if the time doesnt' exist yet.
			if ( null == this.timer )
				return;

			// Stop the timer and mark ourselves as timerless.
			this.timer.Stop();
			this.timerStarted = false;
		}

		// Added support for velocity scrolling
		private void OnTimerElapsed( object sender, System.EventArgs e )
		{
			// Now move by the delta.
			DateTime newFirstVisibleMonth = this.firstVisibleMonth.AddMonths( this.aboveControl ? -1 : 1 );
			DateTime newLastVisibleMonth = newFirstVisibleMonth.AddMonths( this.ItemCount - 1);

			// Scrolling stops at the limits. Going up, the new first item must not be before
			// firstAllowedMonth. Going down, the new last item, which is first plus ItemCount-1
			// (six months), must not be past lastAllowedMonth.
			if ( this.aboveControl && this.IsBeforeFirst(newFirstVisibleMonth) )
				return;
			else if ( !this.aboveControl && this.IsAfterLast(newLastVisibleMonth) )
				return;

			this.firstVisibleMonth = newFirstVisibleMonth;

			// Invalidate ourselves.
			this.ControlUIElement.Invalidate();
		}

        private bool IsBeforeFirst(DateTime date)
		{
			return ( date.Year < this.firstAllowedMonth.Year || (date.Year == this.firstAllowedMonth.Year && date.Month < this.firstAllowedMonth.Month) );
		}

		private bool IsAfterLast(DateTime date)
		{
			return ( date.Year > this.lastAllowedMonth.Year || ( date.Year == this.lastAllowedMonth.Year && date.Month > this.lastAllowedMonth.Month ) );
		}

		private Month GetMonthFromIndex(int index )
		{
			DateTime dt = this.GetMonthDateFromIndex(index);
			// Returns null for items outside the allowed range, so they can never be selected.
			if ( this.IsBeforeFirst(dt) || this.IsAfterLast(dt) )
				return null;

            DateTime nextMonth = this.monthViewMulti.AddMonths( this.firstVisibleMonth.Month, this.firstVisibleMonth.Year, index);
			return this.MonthViewMulti.CalendarInfo.GetMonth( nextMonth );
		}

		private DateTime GetMonthDateFromIndex( int index )
		{
			return this.firstVisibleMonth.AddMonths( index );
		}

        private void ResolveMonthPopupItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool selected, bool enabled) 
        {
            // Added support to resolve the monthpopup item appearance
            this.MonthViewMulti.ResolveMonthPopupAppearance( ref appearance, ref requestedProps );

            AppearancePropFlags flags = AppearancePropFlags.TextHAlign;
            if ( ( requestedProps & flags) != 0 && !appearance.HasPropertyBeenSet(flags))
            {
                appearance.TextHAlign = HAlign.Center;
                
                // Remove the flag.
                requestedProps = requestedProps & ~flags;
            }

			flags = AppearancePropFlags.TextVAlign;
			if ( ( requestedProps & flags ) != 0 && !appearance.HasPropertyBeenSet( flags ) )
			{
				appearance.TextVAlign = VAlign.Middle;

				// Remove the flag.
				requestedProps = requestedProps & ~flags;
			}

            // These bits are stripped from the request and then resolved only from the calendar
            // appearance. flags & ~flags is always zero, so flags keeps the stripped bits that
            // were actually requested; it is taken before they are removed.
            flags = (AppearancePropFlags)0x03E00008L;

            flags = flags & requestedProps | flags & ~flags;

            // Remove the flags.
            requestedProps = requestedProps & ~flags;

            // Resolve the Month's Cell appearance first.
            this.MonthViewMulti.ResolveCalendarAppearance( ref appearance, ref flags );

			// A hot-tracked item that is enabled swaps its fore and back colours. Disabled items
			// keep their normal colours even under the mouse.
			if ( selected )
			{
				if ( enabled )
				{
					Color temp = appearance.ForeColor;
					appearance.ForeColor = appearance.BackColor;
					appearance.BackColor = temp;
				}
			}
		}

		internal Size GetItemSize()
		{
			// Get the font.
			Font fontToUse = null;
			Font baseFontToUse = this.MonthViewMulti.Font;
			
			// Resolve the font from the appearances.
			AppearanceData appToUse = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			this.ResolveMonthPopupItemAppearance( ref appToUse, ref requestedProps, false, true );

			fontToUse = appToUse.CreateFont( baseFontToUse );
			if ( null != fontToUse )
				baseFontToUse = fontToUse;

			// Get the graphics object to use for measuring the strings.
			Graphics graphics = this.MonthViewMulti.GetCachedGraphics();

			// Start tracking the size.
			int maxHeight = 0, maxWidth = 0;

			// Iterate the months, creating the full string and measuring it.
			foreach ( MonthOfYear month in this.monthViewMulti.CalendarInfo.MonthsOfYear )
			{
				// A four-digit year is used only to measure. That way every caption is measured at
				// the widest year width, and the popup does not resize as it scrolls through the
				// years.
				string monthString = this.monthViewMulti.GetMonthCaption( month, 8888 );

				Size stringSize = Size.Ceiling(graphics.MeasureString( monthString, baseFontToUse ));

				maxHeight = Math.Max( stringSize.Height, maxHeight );
				maxWidth = Math.Max( stringSize.Width, maxWidth );
			}

			if ( null != fontToUse )
			{
				fontToUse.Dispose();
			}

			// Release the graphics.
			this.MonthViewMulti.ReleaseCachedGraphics( graphics );

			// Padding is added on both sides to match the width padding that GetTextPadding gives
			// each item.
			return new Size( maxWidth + monthCaptionPadding*2 , maxHeight );
		}

        #endregion Private Methods

        #region Public Methods

		/// <summary>
		/// Closes the month popup control
		/// </summary>
        public void ClosePopup()
        {
            // Capture cannot be set at design time or when the control isn't visible
            try
            {
                // Remove capture
                this.Capture = false;
            }
            catch ( Exception )
            {
                // Do nothing
            }

			// End the timer.
			this.EndTimer();
        }

		/// <summary>
		/// Shows the month popup control
		/// </summary>
        public void ShowPopup()
        {
			// The mouse is either in the control or mouse is straight across,
			// therefore no scrolling needs occur.
			if (this.IsMouseOverControl() || this.GetDistanceYFromControl() == 0)
				this.EndTimer();
			
            // We need to capture the mouse.            
			// Turn off UIPermission exception
            try
            {
                // Capture needs the UI permission. Failures such as design time or a hidden
                // control are ignored, and the popup then simply shows without capture.
                System.Security.Permissions.UIPermission perm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
                perm.Assert();

                this.Capture = true;
            }
            catch ( Exception )
            {
                // Do nothing
            }
        }
        
		/// <summary>
		/// Gets the size that the month popup control should be
		/// </summary>
        public Size GetRequiredSize()
        {
            Size itemSize = GetItemSize();

            // The height fits exactly ItemCount rows of the largest caption size, plus the
            // resolved popup border.
            Size selectSize = new Size(itemSize.Width, itemSize.Height * this.ItemCount );
            
            Size borderSize = this.monthViewMulti.MonthSizeInfo.BorderWidth( this.MonthViewMulti.BorderStyleMonthPopupResolved, false );

            return new System.Drawing.Size( selectSize.Width + borderSize.Width, selectSize.Height + borderSize.Height );
        }
        
        #endregion Public Methods

        #region Public Properties

		/// <summary>
		/// Returns the Month which was selected in the popup control, null if no Month was selected.
		/// </summary>
		public Month SelectedMonth
		{
			get
			{
				return this.selectedMonth;
			}
		}

		/// <summary>
		/// Returns the least recent date that the user can view or select using the month populpu control
		/// </summary>
        public DateTime MinDate
        {
            get
            {
                return this.minDate;
            }
        }

		/// <summary>
		/// Returns the most recent date that the user can view or select using the month populpu control
		/// </summary>
        public DateTime MaxDate
        {
            get
            {
                return this.maxDate;
            }
        }

		/// <summary>
		/// Returns the earliest allowed month that the user can view or select using the month populpu control
		/// </summary>
		public Month FirstAllowedMonth
		{
			get
			{
				if ( null == this.monthViewMulti || null == this.monthViewMulti.CalendarInfo )
					return null;

				return this.monthViewMulti.CalendarInfo.GetMonth( this.firstAllowedMonth.Month , this.firstAllowedMonth.Year );
			}
		}

		/// <summary>
		/// Returns the latest allowed month that the user can view or select using the month populpu control
		/// </summary>
		public Month LastAllowedMonth
		{
			get
			{
				if ( null == this.monthViewMulti || null == this.monthViewMulti.CalendarInfo )
					return null;

				return this.monthViewMulti.CalendarInfo.GetMonth( this.lastAllowedMonth.Month, this.lastAllowedMonth.Year );
			}
		}

		/// <summary>
		/// Returns the number of months to allow the user to  view or select using the month popup control.
		/// </summary>
        public int ItemCount
        {
            get
            {
                return itemCount;
            }
        }

        // Determine the starting month from the visible month that was clicked on.
        /// <summary>
		/// Returns the index of the month which cause the user to show the month popup control
		/// </summary>
		public int OriginalVisibleMonthIndex
        {
            get
            {
                return this.originalVisibleMonthIndex;
            }
        }

		/// <summary>
		/// Returns the UltraMonthViewMultiBase instance that holds the month popup control
		/// </summary>
        public UltraMonthViewMultiBase MonthViewMulti
        {
            get
            {
				return this.monthViewMulti;
            }
        }
        #endregion Public Properties

        #region Base override Properties

        /// <summary>
        /// The root element that handles the display of the control
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                if ( null == this.controlUIElement )
                    this.controlUIElement = new MonthPopupControlUIElement( this );

                return this.controlUIElement;
            }
        }

        #endregion Base override Properties

        #region IUIElementProvider Interface members
        UIElementBorderStyle IUIElementProvider.GetBorderStyle( UIElement element )
        {
            return UIElementBorderStyle.None;
        }

        Border3DSide IUIElementProvider.GetBorderSides( UIElement element )
        {
            return 0;
        }

        Cursor IUIElementProvider.GetCursor( UIElement element )
        {
            return Cursors.Default;
        }

        void IUIElementProvider.InitElementAppearance( UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            MonthPopupItemUIElement monthElement = element as MonthPopupItemUIElement;


            DateTime currentMonthDate = this.GetMonthDateFromIndex(monthElement.Index);

            // Enabled is recalculated each time the appearance is resolved, because the month
            // behind a given index changes as the list scrolls.
            element.Enabled = !this.IsBeforeFirst(currentMonthDate) && !this.IsAfterLast(currentMonthDate);

            this.ResolveMonthPopupItemAppearance( ref appearance, ref requestedProps, monthElement.IsMouseOver, element.Enabled );

        }
        #endregion IUIElementProvider Interface members

        #region IUIElementTextProvider Interface members
        string IUIElementTextProvider.GetText(DependentTextUIElement element)
		{
            MonthPopupItemUIElement monthElement = element as MonthPopupItemUIElement;

			if ( null == monthElement )
				return string.Empty;

			DateTime monthDate = this.GetMonthDateFromIndex(monthElement.Index);

			// The caption is derived from firstVisibleMonth plus the item index. MonthsOfYear is
			// indexed by the month number, 1 to 12.
			return this.monthViewMulti.GetMonthCaption( this.MonthViewMulti.CalendarInfo.MonthsOfYear[monthDate.Month], monthDate.Year );
		}

	    bool IUIElementTextProvider.IsMultiLine(DependentTextUIElement element)
	    {
		    return false;
	    }

		bool IUIElementTextProvider.WrapText(DependentTextUIElement element)
	    {
		    return ((IUIElementTextProvider)this).IsMultiLine(element);
	    }

		void IUIElementTextProvider.GetTextPadding(DependentTextUIElement element, ref Size padding)
	    {
		    padding.Width = monthCaptionPadding;
	    }

        void IUIElementTextProvider.AdjustTextDisplayRect(DependentTextUIElement element, ref Rectangle displayRect)
	    {

	    }

		bool IUIElementTextProvider.IsVertical(DependentTextUIElement element)
	    {
		    return false;
	    }

		HotkeyPrefix IUIElementTextProvider.HotkeyPrefix(DependentTextUIElement element)
	    {
		    return HotkeyPrefix.None;
	    }
        #endregion IUIElementTextProvider Interface members
    }
	#endregion UltraMonthPopupControl Class

	#region MonthPopupControlUIElement Class
	/// <summary>
	/// The UIElement that handles the display of a MonthPopupControl
	/// </summary>
	public class MonthPopupControlUIElement : Infragistics.Win.ControlUIElementBase
	{
		/// <summary>
		/// Constructor for MonthPopupControlUIElement
		/// </summary>
		/// <param name="owningControl">The owner of the UIElement</param>
		public MonthPopupControlUIElement( UltraMonthPopupControl owningControl )
			: base( owningControl, owningControl ) { }

		///////////////////////////////////////////////////////////////////////////
		#region Methods
		#endregion // Methods
		///////////////////////////////////////////////////////////////////////////

		///////////////////////////////////////////////////////////////////////////
		#region Properties
		#endregion // Properties
		///////////////////////////////////////////////////////////////////////////

		///////////////////////////////////////////////////////////////////////////
		#region Overridden Properties

		/// <summary>
		/// Returns the UltraWinSchedule control associated with this UIElement.
		/// </summary>
		public UltraMonthPopupControl MonthPopupControl { get { return this.UltraControl as UltraMonthPopupControl; } }

		/// <summary>
		/// Returns the borderstyle used to draw the Control
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get
			{
				return this.MonthPopupControl.MonthViewMulti.BorderStyleMonthPopupResolved;
			}
		}
		#endregion // Overridden Properties
		///////////////////////////////////////////////////////////////////////////

		///////////////////////////////////////////////////////////////////////////
		#region Overridden Methods

		/// <summary>
		/// Supplies the appearance to the Control
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.MonthPopupControl.MonthViewMulti.ResolveMonthPopupAppearance(ref appearance, ref requestedProps );
        }

		/// <summary>
		/// Responsible for creating/positioning the control's child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldChildElements = this.childElementsCollection;

			// Null out the current collection.
			this.childElementsCollection = null;

			// Get the available area.
			Rectangle availableRect = this.RectInsideBorders;

			int itemCount = this.MonthPopupControl.ItemCount;

			Size itemSize = this.MonthPopupControl.GetItemSize();

			// Construct child month elements.
			for ( int i = 0; i < itemCount; i++ )
			{
				// The existing item elements are reused, with their index reset. A disposed
				// element is replaced, so stale elements never stay in the tree.
				MonthPopupItemUIElement monthItem = (MonthPopupItemUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(MonthPopupItemUIElement), true );

                if (null == monthItem || monthItem.Disposed)
                    monthItem = new MonthPopupItemUIElement(this, this.MonthPopupControl, i);
                else
                    monthItem.Reset(i);

				// Items are stacked from the top, one itemSize apart, with no gaps.
				monthItem.Rect = new Rectangle( availableRect.Location, itemSize );
				availableRect.Y += itemSize.Height;
				this.ChildElements.Add( monthItem );

				// We would need to change the rectangle location here if we aren't drawing to the top and bottom.
			}
		}
		#endregion // Overridden Methods
		///////////////////////////////////////////////////////////////////////////
	}
	#endregion MonthPopupControlUIElement Class

	#region UltraMonthViewMultiUIElement Class
	/// <summary>
	/// The main container that ties together the various components that make up the UltraMonthViewMulti control.
	/// </summary>
	public class UltraMonthViewMultiUIElement : Infragistics.Win.ControlUIElementBase
	{ 
		private MonthAreaUIElement monthArea = null;

		#region UltraMonthViewMultiUIElement
		/// <summary>
		/// Constructor for the UltraMonthViewMultiUIElement class.
		/// </summary>
		/// <param name="ultraMonthViewMulti">The owner control.</param>
		public UltraMonthViewMultiUIElement( UltraMonthViewMulti ultraMonthViewMulti )
			: base( ultraMonthViewMulti, ultraMonthViewMulti )
		{
		}
		#endregion UltraMonthViewMultiUIElement

		///////////////////////////////////////////////////////////////////////////
		#region Public Methods
		#endregion // Public Methods
		///////////////////////////////////////////////////////////////////////////
		
		///////////////////////////////////////////////////////////////////////////
		#region Public properties
		#endregion // Public properties
		///////////////////////////////////////////////////////////////////////////

		///////////////////////////////////////////////////////////////////////////
		#region Overridden properties
		/// <summary>
		/// Returns the UltraWinSchedule control associated with this UIElement.
		/// </summary>
		public UltraMonthViewMulti UltraMonthViewMulti { get { return this.UltraControl as UltraMonthViewMulti; } }

		/// <summary>
		/// Returns the borderstyle used to draw the Control
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get
			{
				return this.UltraMonthViewMulti.BorderStyleResolved;
			}
		}
		#endregion // Overridden properties
		///////////////////////////////////////////////////////////////////////////

		///////////////////////////////////////////////////////////////////////////
		#region Overridden Methods
		/// <summary>
		/// Supplies the appearance for the element
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.UltraMonthViewMulti.ResolveCalendarAppearance( ref appearance, ref requestedProps, false );

			base.InitAppearance(ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Responsible for creating/positioning the control's child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldChildElements = this.ChildElements;

			this.childElementsCollection = null;

			if ( null == this.monthArea )
				this.monthArea = new MonthAreaUIElement(this);

			 
			// position the MonthAreaUIElement at the size specified by the MonthInfoManager.
			
			UltraMonthViewMultiBase.MetricInfo monthSizeInfo = this.UltraMonthViewMulti.MonthSizeInfo;

			Rectangle rectInsideBorders = RectInsideBorders;
			// With the calendar border style, the month area is sized to fit the months and
			// aligned by CalendarAlign. Otherwise it fills the whole client area.
			if (this.UltraMonthViewMulti.UseCalendarBorderStyle)
			{
				// compute the monthArea's border
				Size borderSize = monthSizeInfo.BorderWidth(this.UltraMonthViewMulti.BorderStyleCalendarResolved, false);

				// compute the space needed for a resizemode of UsePreferredSize
				Size monthAreaSize;
				// Take into account any border style that the caller has set on the
				// entire control itself

				if (this.UltraMonthViewMulti.ResizeMode == ResizeMode.UseMonthDimensions)
				{
					Size monthDimensions = this.UltraMonthViewMulti.MonthDimensions;
					
					monthAreaSize = monthSizeInfo.GetPotentialControlSize(
						monthDimensions.Width,
						monthDimensions.Height,
						this.UltraMonthViewMulti.DayOfWeekDisplayStyle,
						ResizeMode.UseMonthDimensions,
						this.UltraMonthViewMulti.BorderStyle,
						this.UltraMonthViewMulti.BorderStyleCalendar);

					// and then add the border to it
					monthAreaSize += borderSize;
				}
				else
				{
					// compute the space needed for a resizemode of UsePreferredSize
					monthAreaSize = monthSizeInfo.MaxMonthAreaSize + borderSize;
				}
				
				Rectangle monthAreaRect = new Rectangle(
					new Point(0, 0),
					monthAreaSize);
				HAlign hAlign = HAlign.Left;
                VAlign vAlign = VAlign.Top;
                AppearanceData.HVAlignFromContentAlignment(this.UltraMonthViewMulti.CalendarAlign, out hAlign, out vAlign);
				
				// adjust the HAlign if necessary
				DrawUtility.AdjustHAlign(hAlign, ref monthAreaRect, rectInsideBorders);

				// adjust the VAlign if necessary
				DrawUtility.AdjustVAlign(vAlign, ref monthAreaRect, rectInsideBorders);

				monthArea.Rect = monthAreaRect;
			}
			else
			{
				// simply position the monthArea to fill the whole control
				monthArea.Rect = rectInsideBorders;
			}
			

			this.ChildElements.Add( this.monthArea );

            if ( this.UltraMonthViewMulti.ScrollButtonsVisible )
            {
                // Don't add scroll buttons if either of the dimensions are zero
                if (this.UltraMonthViewMulti.MonthDimensionsResolved.Width > 0)
                {
                    if (this.UltraMonthViewMulti.MonthDimensionsResolved.Height > 0)
                    {
                        Rectangle scrollButtonRect, nextScrollButtonRect;

                        // Only position the month ares relative to its header element if the
                        // using the manual (resizemode= UsePreferredSize) mode for scrolling
                        bool useMonthAreaElements = this.UltraMonthViewMulti.ResizeMode == ResizeMode.UseMonthDimensions;
                        // in the manual moading mode we don't need to ensure the month elements exit.
                        if ( useMonthAreaElements )
                            this.monthArea.VerifyChildElements(true);

                        // Use the rect inside its borders as our base coordinates
                        Rectangle monthAreaRect = this.monthArea.RectInsideBorders;

                        // Now compute the x/y intial coordinates for the scroll buttons
                        int paddingX = monthSizeInfo.MonthHeaderPadding.Width;
                        int paddingY = monthSizeInfo.MonthHeaderPadding.Height;

                        int scrollButtonBorderWidth = monthSizeInfo.BorderWidth(this.UltraMonthViewMulti.BorderStyleMonthHeaderResolved, false).Width / 2;

                        int scrollButtonRectSize    = monthSizeInfo.ScrollButtonSize.Width;

                        // PRevious button positioning is pretty easy since it is at the start of the week
                        scrollButtonRect = new Rectangle(
                            monthAreaRect.Left +  paddingX + scrollButtonBorderWidth, 
                            monthAreaRect.Top + paddingY + scrollButtonBorderWidth,  
                            scrollButtonRectSize, 
                            scrollButtonRectSize);

                        // Compute the right side of the rect
                        int right = monthAreaRect.Left + paddingX + monthSizeInfo.MaxMonthAreaSize.Width;

                        // Next button positioning is up and so borders and padding must be taken into account
                        nextScrollButtonRect = new Rectangle(
                            right - (scrollButtonBorderWidth + paddingX + scrollButtonRectSize),
                            monthAreaRect.Top + scrollButtonBorderWidth +  paddingY, 
                            scrollButtonRectSize, 
                            scrollButtonRectSize);

                        if ( useMonthAreaElements )
                        {
                            // compute the offset of the scroll buttons based on centered alignment of the month headers
                            // get the dimensions of the monthdimensions
                            Size monthDimensions = this.UltraMonthViewMulti.MonthDimensionsResolved;

                            // get the first month header
                            VisibleMonth firstMonth = this.UltraMonthViewMulti.VisibleMonths[0,0];
                            VisibleMonth lastMonth = this.UltraMonthViewMulti.VisibleMonths[0,monthDimensions.Width-1];

                            // Get the first month ui element
                            MonthUIElement firstMonthUIElement = this.GetDescendant(typeof(MonthUIElement), firstMonth) as MonthUIElement;

                            MonthHeaderAreaUIElement firstMonthHeaderUIElement = null;

                            // Get the header from the month ui element
                            if (firstMonthUIElement != null)
                                firstMonthHeaderUIElement = firstMonthUIElement.GetDescendant(typeof(MonthHeaderAreaUIElement)) as MonthHeaderAreaUIElement;

                            MonthUIElement lastMonthUIElement = this.GetDescendant(typeof(MonthUIElement), lastMonth) as MonthUIElement;
                            MonthHeaderAreaUIElement lastMonthHeaderUIElement = null;
                            
                            if (lastMonthUIElement != null)
                                lastMonthHeaderUIElement = lastMonthUIElement.GetDescendant(typeof(MonthHeaderAreaUIElement)) as MonthHeaderAreaUIElement;
                            

                            // if the first month header exists then compute the scroll buttons offset
                            if (firstMonthHeaderUIElement != null)
                            {
                                // get the first month header rect
                                Rectangle rect = firstMonthHeaderUIElement.RectInsideBorders;
                                scrollButtonRect.X = rect.X + paddingX;
                                scrollButtonRect.Y = rect.Y + paddingY;
                            }
                            else
                                scrollButtonRect = Rectangle.Empty;

                            // if the last month header exists then compute the next scroll buttons offset
                            if (lastMonthHeaderUIElement != null)
                            {
                                // get the last month header rect
                                Rectangle rect = lastMonthHeaderUIElement.RectInsideBorders;

                                // The next button is right-aligned inside the last month header in
                                // the top row, inset by the padding.
                                nextScrollButtonRect.X = rect.Right - (paddingX + scrollButtonRectSize);
                                nextScrollButtonRect.Y = rect.Y + paddingY;
                            }
                            else
                                nextScrollButtonRect = Rectangle.Empty;
                        }

                        MonthScrollButtonUIElement scrollButton = ExtractScrollElement(ScrollButton.Left, oldChildElements);

                        if (null == scrollButton)
                            scrollButton = new MonthScrollButtonUIElement(this, ScrollButton.Left );

                        // Enabled is set again on every layout, so a button that was disabled at a
                        // limit comes back once scrolling is possible again.
                        scrollButton.Enabled = this.UltraMonthViewMulti.CanScroll(ScrollButton.Left);

                        scrollButton.Rect = scrollButtonRect;

                        this.ChildElements.Add( scrollButton );

                        scrollButton = ExtractScrollElement(ScrollButton.Right, oldChildElements);

						if (null == scrollButton)
							scrollButton = new MonthScrollButtonUIElement(this, ScrollButton.Right);

                        scrollButton.Enabled = this.UltraMonthViewMulti.CanScroll(ScrollButton.Right);

                        scrollButton.Rect = nextScrollButtonRect;	

                        this.ChildElements.Add(  scrollButton );
                    }
                }
            }

        }

		// overrode IsPrint to use schedule's IsPrint property
		/// <summary>
		/// Returns true if we are drawing the control for printing
		/// </summary>
		public override bool IsPrint 
		{
			get
			{
				return ((UltraScheduleControlBase)this.Control).IsPrint;
			}
		}

		// overrode printcolormode to use schedule's IsPrint property
		/// <summary>
		/// Returns the print color mode.
		/// </summary>
		public override ColorRenderMode PrintColorMode 
		{
			get
			{
				if ( ((UltraScheduleControlBase)this.Control).PrintDocument != null )
					return ((UltraScheduleControlBase)this.Control).PrintDocument.PrintColorStyle;

				return base.PrintColorMode;
			}
		}

		/// <summary>
		/// Overrides ClipChildren for UltraMonthViewMultiUIElement. 
		/// If ControlUIElement cannot fit all of its child elements, a scroll bar will be displayed.
		/// </summary>
		protected override bool ClipChildren 
		{ get { return this.UltraMonthViewMulti.ResizeMode == ResizeMode.UseMonthDimensions; } }
		#endregion // Overridden Methods
		///////////////////////////////////////////////////////////////////////////

		// Added helper function to extract existing scroll element
		private static MonthScrollButtonUIElement ExtractScrollElement( ScrollButton scrollButton, UIElementsCollection oldElements )
		{
			foreach( UIElement element in oldElements )
			{
				if (scrollButton.Equals(element.GetContext(typeof(ScrollButton))))
					return (MonthScrollButtonUIElement)element;
			}
			return null;
		}

		/// <summary>
		/// Gets the key action mappings to use to perform actions when shortcut keys are pressed.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get { return this.UltraMonthViewMulti.KeyActionMappings; }
		}

		// Added support to return state
		/// <summary>
		/// Returns a value that identifies the UltraWinScheduel placeholder control's current state.
		/// </summary>
		protected override long CurrentState
		{
			// The enum value is widened through int to the long state flags that the key mappings
			// use.
			get { return (int)this.UltraMonthViewMulti.CurrentState; }
		}

		// Added support to execute key actions
		/// <summary>
		/// Executes the specified key action
		/// </summary>
		/// <param name="actionCode">Action to execute</param>
		/// <param name="shift">True if shift was used</param>
		/// <param name="control">True if control was used</param>
		/// <returns>True if the key action was performed</returns>
		protected override bool PerformKeyAction(Enum actionCode, bool shift, bool control)
		{
			return this.UltraMonthViewMulti.PerformKeyAction( (MonthViewMultiAction)actionCode, shift, control );
		}
	}
	#endregion UltraMonthViewMultiUIElement Class
}
