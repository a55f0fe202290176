/*
 * Lays out the child elements of the print control's main element according to the print
 * document's PrintStyle. PositionChildElements is the entry point. It places one height-capped
 * calendar section for the daily, weekly, monthly and yearly styles, and hands the tri-fold,
 * calendar details and memo styles to private helpers. Those helpers place three side-by-side
 * sections or vertically stacked blocks. Each layout first tries to reuse an element of the needed
 * type from the previous child collection via ExtractExistingElement, and creates a new one only
 * when none is found. All placement starts from RectInsideBorders, and the content comes from the
 * document's current-page data.
 */
namespace Infragistics.Win.UltraWinSchedule.Printing {
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents the main user interface element for Printing document.
    /// </summary>
    public class SchedulePrintControlUIElement : ControlUIElementBase {
        internal SchedulePrintControlUIElement( UltraSchedulePrintControl control )
            : base( control, control ) {
        }

        private UltraSchedulePrintControl PrintControl {
            get {
                return this.Control as UltraSchedulePrintControl;
            }
        }

        /// <summary>
        /// Every layout method reads styles, size limits and page data from the document reached
        /// through the owning print control.
        /// </summary>
        private UltraSchedulePrintDocument PrintDocument {
            get {
                return this.PrintControl.PrintDocument;
            }
        }     

        /// <summary>
        /// The left, center and right sections follow TriFoldStyleLeft, TriFoldStyleCenter and
        /// TriFoldStyleRight, and are placed left to right in that order.
        /// </summary>
        private void PositionTriFoldSections() {
            // The three section elements are obtained from the current child collection before it
            // is cleared, so elements from the previous layout can be picked up again.
            UIElement elementTop = this.CreateTriFoldSectionElement( this.childElementsCollection, this.PrintDocument.TriFoldStyleLeft );
            UIElement elementMiddle = this.CreateTriFoldSectionElement( this.childElementsCollection, this.PrintDocument.TriFoldStyleCenter );
            UIElement elementBottom = this.CreateTriFoldSectionElement( this.childElementsCollection, this.PrintDocument.TriFoldStyleRight );

            this.ChildElements.Clear();
            Rectangle rectInsideBorders = RectInsideBorders;


            // Four pixels are held back for the two 2-pixel gaps between sections. For an inner
            // width of 304, totalWidth is 300 and sectionWidth is 100, so the sections start at
            // Left, Left+102 and Left+204, each 100 wide.
            int totalWidth = rectInsideBorders.Width - 4;

            // The cap applies to all three sections, since they share this rectangle's height.
            rectInsideBorders.Height = Math.Min( rectInsideBorders.Height, this.PrintDocument.MaximumCalendarSectionHeight );

            int sectionWidth = totalWidth / 3;

            elementTop.Rect = new Rectangle( rectInsideBorders.Left, rectInsideBorders.Top, sectionWidth, rectInsideBorders.Height );
            this.ChildElements.Add( elementTop );

            // The middle section takes whatever the integer division leaves over. With totalWidth
            // 301, the sides are 100 wide and the middle is 101, which still leaves a 2-pixel gap
            // before the right section at Right-100.
            elementMiddle.Rect = new Rectangle( rectInsideBorders.Left + sectionWidth + 2, rectInsideBorders.Top, totalWidth - sectionWidth * 2, rectInsideBorders.Height );
            this.ChildElements.Add( elementMiddle );

            elementBottom.Rect = new Rectangle( rectInsideBorders.Right - sectionWidth, rectInsideBorders.Top, sectionWidth, rectInsideBorders.Height );
            this.ChildElements.Add( elementBottom );
        }
        
        /// <summary>
        /// Maps one tri-fold section style to a reused or new element. The blank and lined notes
        /// styles share NotesAreaUIElement, and every style not listed in the outer switch becomes
        /// a CalendarSectionUIElement.
        /// </summary>
        private UIElement CreateTriFoldSectionElement( ArrayList oldElements, TriFoldSectionStyle sectionStyle ) {
            switch ( sectionStyle ) {
                case TriFoldSectionStyle.BlankNotesArea:
                case TriFoldSectionStyle.LinedNotesArea:
                    NotesAreaUIElement notesArea = UIElement.ExtractExistingElement( oldElements, typeof( NotesAreaUIElement ), true ) as NotesAreaUIElement;
                    if ( notesArea == null ) {
                        notesArea = new NotesAreaUIElement( this );
                    }

                    // Set on every call because a reused element may carry the value from its
                    // previous layout.
                    notesArea.DrawLines = sectionStyle == TriFoldSectionStyle.LinedNotesArea;
                    return notesArea;

                case TriFoldSectionStyle.CalendarInfoNotesArea:
                    CalendarInfoNotesAreaUIElement calendarInfo = UIElement.ExtractExistingElement( oldElements, typeof( CalendarInfoNotesAreaUIElement ), true ) as CalendarInfoNotesAreaUIElement;
                    if ( calendarInfo == null ) {
                        calendarInfo = new CalendarInfoNotesAreaUIElement( this );
                    }
                    return calendarInfo;

                default:
                    CalendarSectionUIElement calendarSection = UIElement.ExtractExistingElement( oldElements, typeof( CalendarSectionUIElement ), true ) as CalendarSectionUIElement;
                    if ( calendarSection == null ) {
                        calendarSection = new CalendarSectionUIElement( this );
                    }

                    CalendarSectionStyle sectionCalStyle;
                    switch ( sectionStyle ) {
                        case TriFoldSectionStyle.Daily: sectionCalStyle = CalendarSectionStyle.DayView; break;
                        case TriFoldSectionStyle.Weekly: sectionCalStyle = CalendarSectionStyle.WeekView; break;
                        case TriFoldSectionStyle.Monthly: sectionCalStyle = CalendarSectionStyle.MonthViewSingle; break;
                        case TriFoldSectionStyle.Yearly: sectionCalStyle = CalendarSectionStyle.MonthViewMulti; break;
                        // Styles the inner switch does not map fall back to a day view.
                        default: sectionCalStyle = CalendarSectionStyle.DayView; break;
                    }

                    // Assigned each time for the same reason as DrawLines, since a reused calendar
                    // section may hold a different style.
                    calendarSection.SectionStyle = sectionCalStyle;
                    return calendarSection;
            }
        }

        /// <summary>
        /// Stacks the current page's calendar details from the top of the inner area. Each detail
        /// gets an optional date header and then its appointment block, and a 3-pixel gap follows
        /// each element.
        /// </summary>
        private void PositionCalendarDetailsElements() {
            UltraSchedulePrintControl printControl = this.Control as UltraSchedulePrintControl;
            UltraSchedulePrintDocument printDocument = printControl.PrintDocument;

            Rectangle rectInsideBorders = RectInsideBorders;

            CalendarDetailItem[] details = printDocument.CurrentPageCalendarDetails;

            // With no details for the current page, the existing children are cleared and the
            // method returns.
            if ( details == null || details.Length == 0 ) {
                this.ChildElements.Clear();
                return;
            }

            // The old list is detached before clearing, so its elements stay available to
            // ExtractExistingElement while the new collection is built.
            ArrayList oldCollection = this.childElementsCollection;
            this.childElementsCollection = null;
            this.ChildElements.Clear();

            foreach ( CalendarDetailItem ca in details ) {
                if ( ca.DateHeader != null ) {
                    DateHeaderAreaUIElement headerElement = null;

                    headerElement = UIElement.ExtractExistingElement( oldCollection, typeof( DateHeaderAreaUIElement ), true ) as DateHeaderAreaUIElement;
                    if ( headerElement == null ) {
                        headerElement = new DateHeaderAreaUIElement( this );
                    }

                    headerElement.HeaderInfo = ca.DateHeader;
                    // Headers span the full inner width. For example, with a top of 10 and an
                    // AreaHeight of 20, the header occupies y 10 to 30 and the next element starts
                    // at y 33.
                    headerElement.Rect = new Rectangle( rectInsideBorders.X, rectInsideBorders.Y, rectInsideBorders.Width, ca.DateHeader.AreaHeight );

                    this.ChildElements.Add( headerElement );

                    rectInsideBorders.Height -= ca.DateHeader.AreaHeight + 3;
                    rectInsideBorders.Y += ca.DateHeader.AreaHeight + 3;
                }

                CalendarDetailsAppointmentUIElement appointmentsElement = null;

                // Every detail gets an appointment element, even when it has no date header.
                appointmentsElement = UIElement.ExtractExistingElement( oldCollection, typeof( CalendarDetailsAppointmentUIElement ), true ) as CalendarDetailsAppointmentUIElement;
                if ( appointmentsElement == null ) {
                    appointmentsElement = new CalendarDetailsAppointmentUIElement( this );
                }

                appointmentsElement.CalendarDetail = ca;
                // Continuing the example, an appointment block with TotalAppointmentHeight 50
                // starts at y 33, and the next detail begins at y 86.
                appointmentsElement.Rect = new Rectangle( rectInsideBorders.X, rectInsideBorders.Y, rectInsideBorders.Width, ca.TotalAppointmentHeight );

                this.ChildElements.Add( appointmentsElement );

                rectInsideBorders.Height -= ca.TotalAppointmentHeight + 3;
                rectInsideBorders.Y += ca.TotalAppointmentHeight + 3;
            }
        }

        /// <summary>
        /// Lays out the current page's memo items top to bottom at full inner width, using the same
        /// detach-and-reuse pattern as the calendar details layout with 15-pixel gaps.
        /// </summary>
        private void PositionMemoItemElements() {
            UltraSchedulePrintControl printControl = this.Control as UltraSchedulePrintControl;
            UltraSchedulePrintDocument printDocument = printControl.PrintDocument;

            Rectangle rectInsideBorders = RectInsideBorders;

            MemoItem[] items = printDocument.CurrentPageMemoItems;

            if ( items == null || items.Length == 0 ) {
                return;
            }

            ArrayList oldCollection = this.childElementsCollection;
            this.childElementsCollection = null;
            this.ChildElements.Clear();

            foreach ( MemoItem mi in items ) {
                MemoItemUIElement memoElement = null;

                memoElement = UIElement.ExtractExistingElement( oldCollection, typeof( MemoItemUIElement ), true ) as MemoItemUIElement;
                if ( memoElement == null ) {
                    memoElement = new MemoItemUIElement( this );
                }

                // Initialize reloads a reused element with the new memo item before its rectangle
                // is set from that item's TotalHeight.
                memoElement.Initialize( mi );
                memoElement.Rect = new Rectangle( rectInsideBorders.X, rectInsideBorders.Y, rectInsideBorders.Width, mi.TotalHeight );

                this.ChildElements.Add( memoElement );

                rectInsideBorders.Height -= mi.TotalHeight + 15;
                // For example, an item at y 10 with TotalHeight 100 places the next item at y 125.
                rectInsideBorders.Y += mi.TotalHeight + 15;
            }
        }
        
        #region Base Class Overrides

        /// <summary>
        /// Should be overridden and return true by derived classes that will appear only when printing and will never be when the calendar or its children are on the screen.
        /// </summary>
        public override bool IsPrint { get { return true; } }

        /// <summary>
        /// Returns the <see cref="ColorRenderMode"/> to use to render colors.
        /// </summary>
        /// <remarks>
        /// <p class="body">This value will be provided from the <see cref="UltraSchedulePrintDocument.PrintColorStyle"/> which can be configured to obtain a specific color, such as gray scale.</p>
        /// </remarks>
        public override ColorRenderMode PrintColorMode {
            // The color mode follows the document's PrintColorStyle, so the rendering of the whole
            // printed control is governed by that one setting.
            get { return this.PrintDocument.PrintColorStyle; }
        }

        /// <summary>
        /// Adjusts then arrangement of the child elements based on the current size of the element.
        /// </summary>
        protected override void PositionChildElements() {
            // Print styles not listed here fall through without changing the children.
            switch ( this.PrintDocument.PrintStyle ) {
                case SchedulePrintStyle.Daily:
                case SchedulePrintStyle.Weekly:
                case SchedulePrintStyle.Monthly:
                case SchedulePrintStyle.Yearly:
                    // The four calendar styles share a single CalendarSectionUIElement, reused
                    // from the previous layout when one exists.
                    CalendarSectionUIElement calendarElem = UIElement.ExtractExistingElement( this.childElementsCollection, typeof( CalendarSectionUIElement ), true ) as CalendarSectionUIElement;
                    if ( calendarElem == null ) {
                        calendarElem = new CalendarSectionUIElement( this );
                    }

                    CalendarSectionStyle calStyle;
                    switch ( this.PrintDocument.PrintStyle ) {
                        case SchedulePrintStyle.Daily: calStyle = CalendarSectionStyle.DayView; break;
                        case SchedulePrintStyle.Weekly:
                            // Inside the weekly style, the WeeklyLayoutStyle picks the view.
                            // DayView and MonthView map directly, and any other value gives the
                            // week view.
                            switch ( this.PrintDocument.WeeklyLayoutStyle ) {
                                case WeeklyLayoutStyle.DayView: calStyle = CalendarSectionStyle.DayView; break;
                                case WeeklyLayoutStyle.MonthView: calStyle = CalendarSectionStyle.MonthViewSingle; break;
                                default: calStyle = CalendarSectionStyle.WeekView; break;
                            }
                            break;
                        case SchedulePrintStyle.Monthly: calStyle = CalendarSectionStyle.MonthViewSingle; break;
                        case SchedulePrintStyle.Yearly: calStyle = CalendarSectionStyle.MonthViewMulti; break;
                        default: calStyle = CalendarSectionStyle.DayView; break;
                    }

                    calendarElem.SectionStyle = calStyle;

                    // Clearing happens after extraction, so the reused calendar element is not
                    // lost.
                    this.ChildElements.Clear();

                    Rectangle rectInsideBorders = RectInsideBorders;

                    // The section keeps the full inner width, but its height never exceeds
                    // MaximumCalendarSectionHeight.
                    rectInsideBorders.Height = Math.Min( rectInsideBorders.Height, this.PrintDocument.MaximumCalendarSectionHeight );

                    calendarElem.Rect = rectInsideBorders;
                    this.ChildElements.Add( calendarElem );

                    break;

                case SchedulePrintStyle.TriFold:
                    this.PositionTriFoldSections();
                    break;

                case SchedulePrintStyle.CalendarDetails:
                    this.PositionCalendarDetailsElements();
                    break;

                case SchedulePrintStyle.Memo:
                    this.PositionMemoItemElements();
                    break;
            }
        }
        #endregion Base Class Overrides
    }
}
