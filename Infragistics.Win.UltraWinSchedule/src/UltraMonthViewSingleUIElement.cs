/*
 * Lays out the root element of a single-month schedule view and draws the week-number cells inside
 * it. On each layout pass the root element takes its old children aside and rebuilds them in a
 * fixed order. First comes an optional day-of-week header across the top, then an optional
 * vertical scrollbar on the right and an optional week-number column on the left. Last, either an
 * owner area (when appointment grouping has visible owners) or a month area fills the rest.
 * Children from the previous pass are reused by type, and appearance, border, state, cursor and
 * key handling are forwarded to the owning control. Each week-number element rebuilds an optional
 * image and a text child, and trims its borders by its row position.
 */
using System;


namespace Infragistics.Win{
namespace UltraWinSchedule{
  /// <summary>
  /// Root element of the month view; it holds no state of its own and reads everything from the
  /// control it wraps.
  /// </summary>
  public class UltraMonthViewSingleUIElement : Infragistics.Win.ControlUIElementBase {

    public UltraMonthViewSingleUIElement( UltraMonthViewSingle ultraMonthViewSingle ) : base ( ultraMonthViewSingle, ultraMonthViewSingle ) {    }

    protected override bool SupportsVerticalMousePanning => true;

    /// <summary>
    /// Turns a pan gesture into one scroll call. A negative delta scrolls up. Up to 200 the step is
    /// ScrollChangeSmall. Above 200 the step grows with the delta, using integer math: with a small
    /// change of 1, a delta of 250 gives 1*250/100 = 2.
    /// </summary>
    protected override void OnMousePanVertical(int delta) {
      // A zero delta returns before the control is touched, so no scroll event is raised.
      if ( delta == 0 )  {
        return;
      }

      UltraMonthViewSingle monthViewSingle = this.Control as UltraMonthViewSingle;

      bool scrollUp = ( delta < 0 );

      int scrollAmount = monthViewSingle.ScrollChangeSmall;
      System.Windows.Forms.ScrollEventType scrollEventType = System.Windows.Forms.ScrollEventType.SmallIncrement;
                                                                                
      if ( scrollUp )
        scrollEventType = System.Windows.Forms.ScrollEventType.SmallDecrement;
      else
        scrollEventType = System.Windows.Forms.ScrollEventType.SmallIncrement;

      // If the delta is greater than 1.6 detents then scroll faster
      //
      if ( Math.Abs( delta ) > 200 ) {
        // If the scaled amount equals ScrollChangeLarge, the event type becomes a large step. If
        // it exceeds ScrollChangeLarge, it becomes ThumbTrack. If it is smaller, the small step
        // type stays but uses the larger amount.
        scrollAmount = monthViewSingle.ScrollChangeSmall * Math.Abs( delta ) / 100;

        // Reset base amount to Large amount if Small amount is equal or greater
        //
        if ( scrollAmount == monthViewSingle.ScrollChangeLarge ) {
          scrollEventType = scrollUp ? System.Windows.Forms.ScrollEventType.LargeDecrement : System.Windows.Forms.ScrollEventType.LargeIncrement;
        } else {
          if ( scrollAmount > monthViewSingle.ScrollChangeLarge )
            scrollEventType = System.Windows.Forms.ScrollEventType.ThumbTrack;
        }
      }

      monthViewSingle.ScrollControl( scrollAmount, scrollUp, scrollEventType, true );
    }

    public override Infragistics.Win.UIElementBorderStyle BorderStyle {
      get { 
        UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
        return control.GetResolvedBorderStyle();
      }
    }

    /// <summary>
    /// Exposes the control's state flags widened to long, the form the base element expects.
    /// </summary>
    protected override long CurrentState {
    
      get {
        UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
        return (long)control.CurrentState;
      }
    }

    protected override KeyActionMappingsBase KeyActionMappings {
      get {
        UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
        return control.KeyActionMappings;
      }
    }

    /// <summary>
    /// The control's handling is invoked, but true is returned in every case.
    /// </summary>
    protected override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown ) {
      UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
      control.PerformKeyAction( actionCode, shiftKeyDown, ctlKeyDown );

      return true;
    }

    public override System.Windows.Forms.Border3DSide BorderSides {
                                                                    
      get {
                                                                        
        return System.Windows.Forms.Border3DSide.All;             
      }
    }       

    /// <summary>
    /// Initial capacity hint only; PositionChildElements adds at most four children (header,
    /// week-number column, month or owner area, scrollbar).
    /// </summary>
    protected override int ChildElementArrayCapacity {
      get { return 10; }
     }
    
    /// <summary>
    /// Rebuilds all children on every layout pass. The order matters: the header height and
    /// scrollbar width must be known before the week-number and month rectangles can be computed.
    /// </summary>
    protected override void PositionChildElements() {

      // Detaching the old collection makes ChildElements start empty, while the previous elements
      // stay available for reuse through ExtractExistingElement.
      UIElementsCollection oldElements = this.childElementsCollection;
      this.childElementsCollection = null;

      // Get the absoulte rectangle of this UIElement
      //
      System.Drawing.Rectangle rectInside = this.RectInsideBorders;

      UltraMonthViewSingle ultraMonthViewSingle = this.UltraMonthViewSingle;

      int iDayOfWeekHeight = 0;

      // With no visible weeks or days, the method returns while the collection is still null, so
      // nothing is shown and the old elements are dropped.
      if ( ultraMonthViewSingle.VisibleWeeks < 1 ||  ultraMonthViewSingle.GetNumberOfVisibleDays() == 0 ) 	    
         return;

      // Grouping by owner replaces the plain month layout: the header and week-number column are
      // skipped, and an owner area takes the month area's place.
      bool haveOwners = ultraMonthViewSingle.IsAppointmentGroupingInEffect && ultraMonthViewSingle.CalendarInfo.VisibleOwners.Count > 0;
      // Position day of week header
      //
      if ( !haveOwners && ultraMonthViewSingle.DayOfWeekHeadersVisible ) 
        iDayOfWeekHeight = this.AddDayOfWeekHeaderAreaUIElement( oldElements ).Height;

      // Position scrollbar first
      //
      System.Drawing.Rectangle scrollbarRect = new System.Drawing.Rectangle();

      // The scrollbar rectangle is computed early so its width can be subtracted from the month
      // area. When the scrollbar is hidden it stays empty, with width 0.
      if ( ultraMonthViewSingle.ScrollbarVisible ) 
        scrollbarRect = this.ConfigureScrollbar();

      // Position the month area and weeknumber area  next (each weeknumber gets positioned in its
      // parent's PositionChildElements method)
      //
      int weekNumbersWidth = 0;

      if ( !haveOwners && ultraMonthViewSingle.WeekNumbersVisible ) {

        int iHeight = rectInside.Height;

        weekNumbersWidth = ultraMonthViewSingle.GetPreWeekAreaWidth();
      
        // The week-number column runs down the left edge, starting below the header and using the
        // rest of the inside height.
        System.Drawing.Rectangle weekNumRect = new System.Drawing.Rectangle( rectInside.Left, rectInside.Top + iDayOfWeekHeight, 
                                                                    weekNumbersWidth, iHeight - iDayOfWeekHeight );

        this.AddPreWeekAreaUIElement( oldElements, weekNumRect );
      }

      // Example: inside rect (0,0,500,400), header 20, week numbers 30, scrollbar 17 gives a month
      // area of (30,20,453,380).
      System.Drawing.Rectangle monthAreaRect = new System.Drawing.Rectangle( 
        rectInside.Left + weekNumbersWidth, rectInside.Top + iDayOfWeekHeight,
        rectInside.Width - scrollbarRect.Width - weekNumbersWidth, 
        rectInside.Height - iDayOfWeekHeight );

      if ( haveOwners) 
      {
        Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement element = GetOwnerAreaUIElement( oldElements);	                
        element.Rect = monthAreaRect;
        this.ChildElements.Add( element );
      }
      else
        this.CreateMonthAreaUIElement( oldElements, monthAreaRect );

      // The scrollbar element is added last, after the month or owner area.
      if ( ultraMonthViewSingle.ScrollbarVisible ) {

        if ( ultraMonthViewSingle.ShouldDisplayHorizontalScrollBar ) {
          // When a horizontal scrollbar is also shown, the vertical one is shortened by the system
          // horizontal-scrollbar height, leaving room at the bottom.
          scrollbarRect.Height -= System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
          ultraMonthViewSingle.VerifyHorizontalScrollBar();
        }

        // The variable is reused here to carry the scrollbar rectangle; the month area has already
        // been placed.
        monthAreaRect = scrollbarRect;
        this.CreateScrollbarUIElement( oldElements, monthAreaRect );
      }                   

    }

    /// <summary>
    /// Resolves only the cursor property from the control's appearance and falls back to the
    /// default arrow when none is set.
    /// </summary>
    public override System.Windows.Forms.Cursor Cursor {
      get {
        UltraMonthViewSingleBase control = ( UltraMonthViewSingleBase ) this.Control;
                    
        AppearanceData appData = new AppearanceData();

        AppearancePropFlags requestedProps = AppearancePropFlags.Cursor;

        control.ResolveControlAppearance( ref appData, ref requestedProps );

        if ( appData.Cursor != null )
          return appData.Cursor;                  

        return System.Windows.Forms.Cursors.Default;
      }
    }  

    /// <summary>
    /// Children are clipped to this element's bounds.
    /// </summary>
    protected override bool ClipChildren {
      get { return true; }
    }

    public override bool IsPrint { 
      get { return ((UltraScheduleControlBase)this.Control).IsPrint; }
    }

    /// <summary>
    /// When the control has a print document, its color style governs rendering; otherwise the base
    /// element's mode is used.
    /// </summary>
    public override Infragistics.Win.ColorRenderMode PrintColorMode {
      get {

        if ( ((UltraScheduleControlBase)this.Control).PrintDocument != null )
          return ((UltraScheduleControlBase)this.Control).PrintDocument.PrintColorStyle;
        else
          return base.PrintColorMode;
      }
    }

    /// <summary>
    /// Places the scrollbar flush with the right edge inside the borders, at full inside height,
    /// with the width the control reports.
    /// </summary>
    private System.Drawing.Rectangle ConfigureScrollbar() {
      UltraMonthViewSingle control = ( UltraMonthViewSingle ) this.Control;

      System.Drawing.Rectangle rectInside = this.RectInsideBorders;
      
      int left = rectInside.Left + ( rectInside.Width - this.UltraMonthViewSingle.GetScrollbarWidth() );
      int top = rectInside.Top;

      return new System.Drawing.Rectangle( left, top, control.GetScrollbarWidth(), rectInside.Height );
    }

    /// <summary>
    /// The header takes its height from the control's generic day-of-week header rectangle. Its
    /// width is the control element's inside width minus the scrollbar width when the scrollbar is
    /// visible.
    /// </summary>
    private System.Drawing.Rectangle AddDayOfWeekHeaderAreaUIElement( UIElementsCollection oldElements ) {
      UltraMonthViewSingle control = ( UltraMonthViewSingle ) this.Control;

      System.Drawing.Rectangle rect = this.UltraMonthViewSingle.GetGenericDayOfWeekHeaderRect();

      int iHeight = rect.Height;
      int iWidth = this.ControlElement.RectInsideBorders.Width;

      if ( this.UltraMonthViewSingle.ScrollbarVisible )
         iWidth -= this.UltraMonthViewSingle.GetScrollbarWidth();
  
      System.Drawing.Rectangle inside = this.RectInsideBorders;
      System.Drawing.Rectangle headerRect = new System.Drawing.Rectangle( inside.Left, inside.Top, iWidth, iHeight );

      // Reuses a header element from the previous layout when one exists; otherwise a new one is
      // created.
      Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayOfWeekHeaderAreaUIElement headerElement  = ( Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayOfWeekHeaderAreaUIElement ) UIElement.ExtractExistingElement( oldElements, typeof( Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayOfWeekHeaderAreaUIElement ), true );

      if ( headerElement == null )
          headerElement = new Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayOfWeekHeaderAreaUIElement( this );

      headerElement.Rect = headerRect;		
      this.ChildElements.Add( headerElement );
      
      return headerRect;
    }

    private void AddPreWeekAreaUIElement( UIElementsCollection oldElements, System.Drawing.Rectangle rect ) {
      
      // The week-number column is reused the same way; its own layout places the individual week
      // numbers.
      Infragistics.Win.UltraWinSchedule.MonthViewSingle.PreWeekAreaUIElement prearea  = ( Infragistics.Win.UltraWinSchedule.MonthViewSingle.PreWeekAreaUIElement ) UIElement.ExtractExistingElement( oldElements, typeof( Infragistics.Win.UltraWinSchedule.MonthViewSingle.PreWeekAreaUIElement ), true );

      if ( prearea == null )
        prearea = new Infragistics.Win.UltraWinSchedule.MonthViewSingle.PreWeekAreaUIElement( this );

      prearea.Rect = rect;		
      this.ChildElements.Add( prearea );
     }

    /// <summary>
    /// A newly created scrollbar element is bound to the control's vertical scrollbar.
    /// </summary>
    private void CreateScrollbarUIElement( UIElementsCollection oldElements, System.Drawing.Rectangle rect ) {
      Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement scrollbar  = ( Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement ) UIElement.ExtractExistingElement( oldElements, typeof( Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement ), true );

      if ( scrollbar == null )
          scrollbar = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement( this, this.UltraMonthViewSingle.vScrollBar );

      scrollbar.Rect = rect;		
      this.ChildElements.Add( scrollbar );
    }                 
    private void CreateMonthAreaUIElement( UIElementsCollection oldElements, System.Drawing.Rectangle rect ) {
      
      Infragistics.Win.UltraWinSchedule.MonthViewSingle.MonthAreaUIElement monthArea  = ( Infragistics.Win.UltraWinSchedule.MonthViewSingle.MonthAreaUIElement ) UIElement.ExtractExistingElement( oldElements, typeof( Infragistics.Win.UltraWinSchedule.MonthViewSingle.MonthAreaUIElement ), true );

      if ( monthArea == null )
        monthArea = new Infragistics.Win.UltraWinSchedule.MonthViewSingle.MonthAreaUIElement( this );

      monthArea.Rect = rect;		
      this.ChildElements.Add( monthArea );
    }                   

    /// <summary>
    /// Only fetches or creates the owner area. The caller sets its Rect and adds it to
    /// ChildElements.
    /// </summary>
    private Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement GetOwnerAreaUIElement( UIElementsCollection oldElements ) {

      Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement element = UIElement.ExtractExistingElement( oldElements, typeof( Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement ), true ) as Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement;

      if ( element == null )
          element = new Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement( this );

      return element;
    }

    
    public Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle UltraMonthViewSingle
    {
      get
      {
        return (UltraMonthViewSingle)this.Control;
      }
    }

    /// <summary>
    /// Appearance for the whole element comes from the control-level appearance resolution.
    /// </summary>
    protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps ) {
      UltraMonthViewSingle monthviewCalendar = ( UltraMonthViewSingle ) this.Control;
      monthviewCalendar.ResolveControlAppearance( ref appearance, ref requestedProps);

    }      
  } // class UltraMonthViewSingleUIElement

}// namespace Infragistics.Win.UltraWinSchedule
}// namespace Infragistics.Win


namespace Infragistics.Win.UltraWinSchedule {
    namespace MonthViewSingle {

        using System.Drawing;
        using System.Windows.Forms;
        using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
        
        /// <summary>
        /// One cell of the week-number column. visiblePosition is its zero-based row among the
        /// visible weeks, and the row decides which borders are drawn.
        /// </summary>
        public class WeekNumberUIElement : UIElement {
            private int weekNumber = -1;
            private int visiblePosition = -1;
            /// <summary>
            /// Drives both the appearance lookup and the year used to find the selectable week.
            /// </summary>
            private System.DateTime firstVisibleDayInWeek;

            /// <summary>
            /// This constructor leaves the number and position at -1 and the date at its default.
            /// </summary>
            public WeekNumberUIElement(Infragistics.Win.UIElement parent)
                : base(parent) {
            }
            public WeekNumberUIElement(Infragistics.Win.UIElement parent, int weekNumber, System.DateTime firstVisibleDayInWeek, int visiblePosition )
                : base(parent) {

                this.weekNumber = weekNumber;
                this.firstVisibleDayInWeek = firstVisibleDayInWeek;
                this.visiblePosition = visiblePosition;
            }	
            
            /// <summary>
            /// A style of None yields no sides at all; any other style defers to GetBorderSides.
            /// </summary>
            public override Border3DSide BorderSides { 
                get
                { 
                    if ( this.BorderStyle == Infragistics.Win.UIElementBorderStyle.None ) {
                       return (Border3DSide)0;
                    }

                    return GetBorderSides();
                }
            }
            
            public override Infragistics.Win.UIElementBorderStyle BorderStyle {
                get {
                    UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;
                    return control.GetResolvedBorderStyleWeekNumber();
                }
            }
          
            /// <summary>
            /// Children are cleared and recreated on every layout rather than reused, because their
            /// content depends on the resolved appearance.
            /// </summary>
            protected override void PositionChildElements() {
            	if ( this.childElementsCollection != null )
              		this.childElementsCollection.Clear();

        			this.AddChildUIElements();
            }

            protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps ) {
              UltraMonthViewSingle ultraMonthViewSingle = (UltraMonthViewSingle)this.Control;
              ultraMonthViewSingle.ResolveWeekHeaderAppearance( this.firstVisibleDayInWeek, ref appearance, ref requestedProps );
		        }

            public int WeekNumber { get { return this.weekNumber; } }
            internal System.DateTime FirstVisibleDayInWeek { get { return this.firstVisibleDayInWeek; } }
            
            private bool IsFirstVisibleWeekNumber {
            	get { return (this.visiblePosition == 0) ? true : false;}
            }

            /// <summary>
            /// True for the bottom row; for example, with 6 visible weeks, that is position 5.
            /// </summary>
            private bool IsLastVisibleWeekNumber {
            	get {
            		UltraMonthViewSingle mvs = this.Control as UltraMonthViewSingle;
            		return (this.visiblePosition == mvs.VisibleWeeks - 1) ? true : false;
            	}
            }	         
            
            /// <summary>
            /// Resolves every render property for the week's date, then adds an image child (only
            /// when the appearance sets a non-null image) and a text child. Each child is aligned
            /// by the control using the resolved horizontal and vertical alignment.
            /// </summary>
            private void AddChildUIElements() {
              UltraMonthViewSingle control = (UltraMonthViewSingle)this.Control;

              AppearanceData ap = new AppearanceData();
              AppearancePropFlags requestedProps = 0;

              requestedProps = AppearancePropFlags.AllRender;

              control.ResolveWeekHeaderAppearance( this.firstVisibleDayInWeek.Date, ref ap, ref requestedProps );

        		if ( ap.HasPropertyBeenSet( AppearancePropFlags.Image ) ) {
              ImageUIElement imageElem = null;

          		Image image = ( Image ) ap.Image;
          		if ( image != null )  
          			imageElem = new ImageUIElement( this, image );         		
              
              if ( imageElem != null ) {
                this.ChildElements.Add( imageElem );
                control.AlignImageUIElement( imageElem, control.ConvertHAlignVAlignToContentAlignment( ap.ImageHAlign, ap.ImageVAlign ) );
              }
      			}      

				string strWeekNumber = this.weekNumber.ToString( );
				TextUIElement textElem = new TextUIElement( this, strWeekNumber );

        // The text is laid out with the control's font unless the appearance carries font data, in
        // which case a derived font is created from it.
        System.Drawing.Font fontToUse = control.Font;
		    System.Drawing.Font font = null;
        if ( ap.HasFontData ) 
        {
          font = ap.CreateFont(fontToUse);
          if ( font != null) 	          
            fontToUse = font;                    
      	}

              
                control.AlignTextUIElement( textElem, fontToUse, control.ConvertHAlignVAlignToContentAlignment( ap.TextHAlign , ap.TextVAlign ) ); 
              
              this.ChildElements.Add( textElem ); 

		        // Only the derived font is disposed, once alignment is done; the control's own
		        // font is left alone.
		        if ( font != null)
                font.Dispose( );


            }

            /// <summary>
            /// Requires the parent to be the week-number column, since it is cast directly. Example
            /// with grouping on and 6 visible weeks in a bordered control: row 0 keeps Right and
            /// Bottom, row 5 keeps Top and Right, and the middle rows keep Top, Right and Bottom.
            /// </summary>
            private Border3DSide GetBorderSides()
			      {
                UltraMonthViewSingle ultraMonthViewSingle = (UltraMonthViewSingle)this.Control;
				PreWeekAreaUIElement parentElement = (PreWeekAreaUIElement)this.Parent;

                // return all sides when grouping is not in effect and adjacent borders can't be merged
                //
                Border3DSide borders = Border3DSide.All;
                
                if(false == ultraMonthViewSingle.IsAppointmentGroupingInEffect && 
                    false == parentElement.CanMergeAdjacentBorders())
                    return borders;

                // Remove top border for first visible element
                //
                if ( this.visiblePosition == 0 ) {
                    borders &= ~Border3DSide.Top;
                }

                // Remove left border unless the control has no border
                //
                if ( Infragistics.Win.UIElementBorderStyle.None != ultraMonthViewSingle.BorderStyle) {
                    // This checks the control's border style, not the week-number style that
                    // BorderSides checked.
                    borders &= ~Border3DSide.Left;
                }

                // Remove bottom borders on last row
                if ( this.IsLastVisibleWeekNumber ) {
                    borders &= ~Border3DSide.Bottom;
                }
                
                return borders;
		        }

            /// <summary>
            /// Looks the week up by its number and the year of its first visible day, so a week
            /// that crosses a year boundary resolves in the year where its first shown day falls.
            /// </summary>
            public override Infragistics.Shared.ISelectableItem SelectableItem {
                get	{
                    UltraMonthViewSingle ultraMonthViewSingle = (UltraMonthViewSingle)this.Control;
                    return ultraMonthViewSingle.CalendarInfo.GetWeek( this.weekNumber, this.firstVisibleDayInWeek.Year );
                }
            }
            

        } // class WeekNumberUIElement
    } // namespace MonthViewSingle        
}// namespace Infragistics.Win.UltraWinSchedule
