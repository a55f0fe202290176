using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// The DayNumberUIElement displays a number representing the day.
	/// </summary>
	public class DayNumberUIElement : UIElement
	{

        #region Private/Internal Variables

        private string text = "";

        #endregion Private/Internal Variables

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent"></param>
		public DayNumberUIElement(UIElement parent) : base(parent)
		{
		}

        internal void InitText(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Draws the background in the image only.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // Leave this blank to allow the parent to show through.            
        }

        /// <summary>
        /// Called when the UIElement is asked to Draw its foreground. The area 
        /// inside the borders and padding will be clipped, so the logic doesn't 
        /// have to worry about not allowing drawng in that area.
        /// </summary>
        /// <param name="drawParams">Parameter block containing references to 
        /// resources that can be used during drawing.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            UltraMonthViewSingle calendar = drawParams.ControlElement.Control as UltraMonthViewSingle;
            // The today highlighting is not drawn in the standard view style.
            //
            if (calendar.CalendarLook.ViewStyle == ViewStyle.Standard)
                return;

            // Only draw if the day's date is today's date. Only the bottom line is drawn.
            //
            DayUIElement dayUIElement = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
            // Comparing only the date parts means a time of day on the cell's date still counts as
            // today.
            if ( dayUIElement.Date.Date != DateTime.Today )
                return;

            // With themes active the control's TodayBorderColor is used; otherwise the line takes
            // the back color resolved from the selected day appearance for today.
            Color todayBorderColor;
            if ( calendar.ThemesActive )
            {
                todayBorderColor = calendar.TodayBorderColor;
            }
            else
            {
                AppearancePropFlags flags = AppearancePropFlags.BackColor;
                AppearanceData dayAppearance = new AppearanceData( );
                calendar.ResolveSelectedDayAppearance( DateTime.Today, ref  dayAppearance, ref flags );
                todayBorderColor = dayAppearance.BackColor;
            }

            // Right and Bottom are exclusive, so the line runs from Left to Right - 1 on the last
            // pixel row inside the borders.
            Rectangle rectInsideBorders = RectInsideBorders;
            Pen pen = Utilities.CreatePen( todayBorderColor );
            drawParams.Graphics.DrawLine( pen, new Point( rectInsideBorders.Left, rectInsideBorders.Bottom - 1), new Point( rectInsideBorders.Right - 1, rectInsideBorders.Bottom - 1 ) );
            // The pen is disposed right after the single line is drawn, so it holds no GDI handle
            // between paints.
            pen.Dispose( );
        }		
        
        /// <summary>
		/// Should the focus rectangle be drawn?
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
                // When this element sits under an owner that is not the active owner, no focus
                // rectangle is drawn even for the activated day.
                if ( !ShouldDrawSelection )
                    return false;

				UltraMonthViewSingle calendar = (UltraMonthViewSingle)Control;
				DayUIElement dayUIElement = (DayUIElement)Parent;
				Day day = null;
				// The false argument is passed through to GetDay, and a null result is treated as
				// not activated.
				day = calendar.CalendarInfo.GetDay( dayUIElement.Date, false );
				
				if ( null != day && day.Activated )
					return true;

				return false;
			}
		}

        /// <summary>
        /// Returns the type of border to use when drawing. This must be overridden.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.None; }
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
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old children are kept aside so an existing text or selection-area element can be
            // reused instead of created again.
            UIElementsCollection oldElements = ChildElements;
            childElementsCollection = null;
            AddChildUIElements( oldElements );
        }

        private void AddChildUIElements( UIElementsCollection oldElements )
        {
            Rectangle rect = RectInsideBorders;
			
            UltraMonthViewSingle calendar = (UltraMonthViewSingle) Control;
            DayUIElement dayUIElement = GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags flags = (AppearancePropFlags) 0;

			// The flags value is used as it stands to request the appearance properties for the
			// day header.
			flags = (AppearancePropFlags) 17179869183;
			this.InitAppearance( ref appearance, ref flags );
			calendar.ResolveDayHeaderAppearance( dayUIElement.Date, ref  appearance, ref flags );
            
            // create image child element		
			ImageUIElement imageElem = null;
            if ( appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
            {
                Image image = appearance.Image as Image;
                if ( null != image )
                {
                    imageElem = new ImageUIElement( this, image );
                base.ChildElements.Add( imageElem );
                calendar.AlignImageUIElement( imageElem, calendar.ConvertHAlignVAlignToContentAlignment(appearance.ImageHAlign, 
                    appearance.ImageVAlign ) );
                }
            }
			
            // The text area starts as the whole inner rectangle and loses the image width only for
            // left or right image alignment; other alignments leave the text over the image.
            Rectangle rectBeforeString = rect;
				
            if ( null != imageElem )
            {
                int left = rect.Left, top = rect.Top, 
                    width = rect.Width, height = rect.Height;
                if ( appearance.ImageHAlign == HAlign.Left )
                {
                    left += imageElem.Rect.Width;
                    width -= imageElem.Rect.Width;
                }
                else if ( appearance.ImageHAlign == HAlign.Right )
                {
                    width -= imageElem.Rect.Width;
                }					
					
                rectBeforeString = new Rectangle( left, top, width, height );
            }
                
            if (ShouldAddCurrentDayNumberSelectionAreaElement)
            {
                // The selection area is only as wide as the measured day number, e.g. a 14 px wide
                // "12" gives a 14 px wide selection box.
                int dayNumberStrWidth = calendar.MeasureString( text, dayUIElement ).Width;
                Rectangle selectionElemRect = rectBeforeString;

                selectionElemRect.Width = dayNumberStrWidth;
                if ( appearance.TextHAlign == HAlign.Center )
                    selectionElemRect.X = rect.X + rect.Width / 2 - dayNumberStrWidth / 2;
                else if ( appearance.TextHAlign == HAlign.Right )
                    selectionElemRect.X = rectBeforeString.Right - dayNumberStrWidth;
                // One pixel is taken off the bottom so the today line drawn in DrawForeground
                // stays visible under the selection area.
                selectionElemRect.Height -= 1; // Leave some gap below the selection area
                    
                CurrentDayNumberSelectionAreaUIElement currDayUIElem = UIElement.ExtractExistingElement( oldElements, typeof( CurrentDayNumberSelectionAreaUIElement ), true ) as CurrentDayNumberSelectionAreaUIElement;
                if ( null == currDayUIElem )
                    currDayUIElem = new CurrentDayNumberSelectionAreaUIElement( this, text );
                else
                    currDayUIElem.Initialize( text );
                currDayUIElem.Rect = selectionElemRect;
                ChildElements.Add( currDayUIElem );

                // In this case the selection area holds the text, so no separate TextUIElement is
                // added.
                return;
            }
			
			TextUIElement textElem = UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true ) as TextUIElement;
            if ( null == textElem )
                textElem = new TextUIElement( this, text );
            else
                textElem.Text = text;
            textElem.Rect = rectBeforeString;
            ChildElements.Add( textElem );
        }

		/// <summary>
		/// Initializes appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			DayUIElement dayUIElement = GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
			UltraMonthViewSingle calendar = (UltraMonthViewSingle)this.Control;

			// The selected-day header appearance is used only when selection is shown, the day is
			// selected and this element's owner is the active one.
			if ( calendar.HideSelection == false && calendar.IsDaySelected( dayUIElement.Date ) &&
				this.ShouldDrawSelection )
			{
                // Setting this preference because in Office2003 view style, the day 
                // number is getting rendered detached, which means that the scrolling 
                // area is using the default back color even though the day number strip
                // above it is rendering th day's date today background color.
                //
                if ( ShouldAddCurrentDayNumberSelectionAreaElement )
                {
					// These flags are used as they stand; they are resolved from the day header
					// appearance and then removed from the request so the selected header
					// appearance cannot override them.
					AppearancePropFlags todayNotSelectedAppearanceFlags = (AppearancePropFlags) 13220511747;
					AppearancePropFlags requestedFlags2 = todayNotSelectedAppearanceFlags;
					// Only flags the caller asked for are resolved here.
					requestedFlags2 &= requestedProps;
					
                    // Set it to use the day header appearance.
                    //
					calendar.ResolveDayHeaderAppearance( dayUIElement.Date, ref appearance, ref requestedFlags2 );

                    // Do not resolve these properties from the selected day header appearance
                    // as they were taken from the day header appearance.
					//
					requestedProps &= ~todayNotSelectedAppearanceFlags;
                }

				calendar.ResolveSelectedDayHeaderAppearance( dayUIElement.Date, ref appearance, ref requestedProps );
                return;
			}			
			
			calendar.ResolveDayHeaderAppearance( dayUIElement.Date, ref appearance, ref requestedProps );
        }

		private bool ShouldAddCurrentDayNumberSelectionAreaElement
		{
			get
			{
				UltraMonthViewSingle calendar = (UltraMonthViewSingle)Control;
				DayUIElement dayUIElement = GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
				// The selection area element is only used for today in the Office2003 style while
				// today is selected, and only for the active owner.
				if (calendar.CalendarLook.ViewStyle == ViewStyle.Office2003 &&
					dayUIElement.Date.Date == DateTime.Today && calendar.IsDaySelected( dayUIElement.Date ))
					return this.ShouldDrawSelection;

				return false;
			}
		}

		/// <summary>
		/// Determines whether to draw the selection or not based on the active owner.
		/// </summary>
		internal bool ShouldDrawSelection
		{
			get
			{
				UltraMonthViewSingleBase calendar = this.Control as UltraMonthViewSingleBase;

				// Without an owner ancestor the element always counts as belonging to the active
				// owner.
				if ( null == this.Owner || this.Owner == calendar.ActiveOwner )
					return true;

				return false;
			}
		}

		internal Owner Owner
		{
			get
			{
				OwnerUIElement ownerElem = this.GetAncestor( typeof( OwnerUIElement ) ) as OwnerUIElement;
				if ( null == ownerElem )
					return null;
				return ownerElem.Owner;
			}
		}
	}
}
