#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win;

#endregion

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    #region MonthAreaUIElement

    /// <summary>
    /// The MonthAreaUIElement contains all the UI elements for the calendar
    /// control.
    /// </summary>
    public class MonthAreaUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Constructor for MonthAreaUIElement.
        /// </summary>
        /// <param name="parent">
        /// UIElement that serves as the parent of the UIElement.
        /// </param>
        public MonthAreaUIElement( UIElement parent )
            : base( parent )
        {
        }

        #endregion        //Constructor

        #region DrawingRegion methods
        // Don't draw back color

        /// <summary>
        /// Called to get the background color of this control
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams structure passed to the method</param>		
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
        }

        #endregion // DrawingRegion methods

        #region PositionChildElements

        // -------------------------------------------------------------------------
        /// <summary>
        /// Creates the UI child elements for this element 
        /// </summary>
        protected override void PositionChildElements()
        {
            // Layout needs the owning month view; without one no children are built and old
            // children are left as they were.
            if ( this.UltraMonthViewSingle() == null )
                return;

            // The old collection is kept so week and note elements can be pulled from it and
            // reused instead of rebuilt.
            UIElementsCollection oldChildElements = this.childElementsCollection;

            // NullOut the childElementsCollection m_member so we don't reuse 
            // it's current childeren.
            // 
            if ( this.childElementsCollection != null )
                 this.childElementsCollection = null;

            // Weeks are added before notes so that, after the reorder below, notes always sit
            // after every week element.
            this.AddWeekUIElements( oldChildElements );

            this.AddNoteUIElements( oldChildElements );

            // Notes are collected, removed and appended again so they end up last in the child
            // list. The capacity of 10 is only a starting size.
            UIElementsCollection notes = new UIElementsCollection( 10 );

			foreach ( UIElement uiE in this.ChildElements )
			{
				if ( uiE is NoteUIElement )
					notes.Add( uiE );
			}

			// The index is stepped back after each removal so the element that slides into the
			// freed slot is still checked.
			for ( int indx = 0; indx < this.ChildElements.Count; indx++ )
			{
				if ( this.ChildElements[ indx ] is NoteUIElement )
					this.ChildElements.RemoveAt( indx-- );
			}

			foreach ( UIElement uiE in notes )
			{
                this.ChildElements.Add( uiE );
			}
        }

        private void AddWeekUIElements( UIElementsCollection oldElements )
        {
            int rowCount        = this.GetNumberOfVisibleWeeks();
            // no rows to draw, need any days
            if ( rowCount < 1 )
                return;
            Rectangle rect      = this.RectInsideBorders;
            int width           = rect.Width;
            // The height is scaled by 10 before dividing and then divided by 10 again, so the
            // result is the same floored integer division. For example, 100 pixels over 6 rows
            // gives 1000/6 = 166, then 16.
            int weekrectheight  = rect.Height * 10/rowCount;
            weekrectheight /= 10;

            int horzPos = rect.Top;

            DateTime date = this.UltraMonthViewSingle().GetFirstVisibleDayAsDateTime();

            //The week appointment element is going to need to know the pos and
            //the starting date of the first week on the calendar
            //---------------------------------------------------------------
            for ( int pos = 0; pos < rowCount; pos++ )
            {
                // The last row takes whatever height is left, so rounding never leaves a gap at
                // the bottom. For example, 100 - 16*5 = 20.
                if ( pos == rowCount - 1 )
                    weekrectheight = rect.Height - weekrectheight * ( rowCount - 1 );

                // Now create a rect for this region
				Rectangle row = new Rectangle( rect.Left, horzPos, width, weekrectheight );

				CreateWeekUIElement( oldElements, row, pos, date );

                horzPos += weekrectheight;

                // Each row starts seven days after the row above it.
                date = date.AddDays( 7 );
            }

            //---------------------------------------------------------------
        }

        private void CreateWeekUIElement( UIElementsCollection oldElements, 
            Rectangle rect, int visiblePosition, DateTime firstVisibleDay )
        {
            // A reused week element is re-initialised with its new position and date, because it
            // may have shown a different week before.
            WeekUIElement timeUIElem = (WeekUIElement)UIElement.ExtractExistingElement(
                oldElements, typeof(WeekUIElement), true );

            if ( timeUIElem == null )
                timeUIElem = new WeekUIElement( this, visiblePosition, firstVisibleDay );
            else
                timeUIElem.InitElement( visiblePosition, firstVisibleDay );

            timeUIElem.Rect = rect;
            this.ChildElements.Add( timeUIElem );
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Determines the number of weeks to draw
        /// </summary>
        /// <returns>An integer value.  This value could be less than zero</returns>
        private int GetNumberOfVisibleWeeks()
        {
            UltraMonthViewSingle mcal = (UltraMonthViewSingle)this.Control;
            return mcal.VisibleWeeks;
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Determines the number of rows to draw
        /// </summary>
        /// <returns>An integer value.  This value could be less than zero</returns>
        private int GetNumberOfVisibleHeaders()
        {
            UltraMonthViewSingle mcal = (UltraMonthViewSingle)this.Control;
            return mcal.GetNumberOfVisibleHeaders();
        }

        // -------------------------------------------------------------------------
        /// <summary>
        /// Returns the MonthCalendar object associated with this element
        /// </summary>
        /// <returns>The owning MonthCalendar</returns>
        private UltraMonthViewSingle UltraMonthViewSingle()
        {
            return (UltraMonthViewSingle)this.Control;
        }

        private void AddNoteUIElements( UIElementsCollection oldElements )
        {
            // The cast is optional here, so a control of another type simply gets no notes.
            UltraMonthViewSingleBase monthView = this.Control as UltraMonthViewSingleBase;

            if ( monthView == null )
                return;

            for ( int i = 0; i < monthView.CalendarInfo.Notes.Count; i++ )
            {
                Note note = monthView.CalendarInfo.Notes[i];

                // A null day means the note's date is not in the visible range, so that note gets
                // no element.
                Day day = monthView.CalendarInfo.GetDay( note.Date, false );

                // only show the note if it's within the visible days
                if ( day != null )
                {
                    // Reuse is matched on the note as context, so each note keeps its own element
                    // across layouts.
                    NoteUIElement noteElem = UIElement.ExtractExistingElement( oldElements,
                        typeof( NoteUIElement ), true, note ) as NoteUIElement;

                    if ( noteElem == null )
                        noteElem = new NoteUIElement( this, note );

                    // The rect is left empty here; this element does not position notes.
                    noteElem.Rect = Rectangle.Empty;
                    this.ChildElements.Add( noteElem );
                }

            }
        }
        #endregion //PositionChildElements
    }

    #endregion // MonthAreaUIElement
}
