using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.WeekView;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;

namespace Infragistics.Win.UltraWinSchedule.WeekView
{
	/// <summary>
	/// The tabular area displayed by the week view on the left portion of
	/// the control
	/// </summary>
	public class WeekAreaUIElement : UIElement
	{
		#region Member Vars

		private Week week = null;

		/// <summary>
		/// Minus one means the grid has not been laid out since the last reinitialization.
		/// </summary>
		private int numRows = -1;
		private int numCols = -1;
		
		// -1 means not found
		//
		private short compressedDayOfWeek = -1;

		#endregion //Member Vars

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="week"></param>
		public WeekAreaUIElement( UIElement parent, Week week )
			: base( parent )
		{
			this.week = week;
		}
		#endregion // Constructor

		#region Base class overrides

		#region InitAppearance

		/// <summary>
		/// Resolves the appearance for the week
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			UltraWeekView week = (UltraWeekView)this.Control;

			week.ResolveWeekAppearance( this.Week, ref appearance,
				ref requestedProps );
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Implemented by derived class to position its child items.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Get our existing child elements, if any
			UIElementsCollection oldElements = this.ChildElements;
			if ( this.childElementsCollection != null )
				this.childElementsCollection = null;

			// Add day elements
			//
			this.AddDayUIElements( oldElements );

			UltraScheduleControlBase calendar = (UltraScheduleControlBase)this.Control;

			// More-activity indicators are added only after all day elements exist, and only for
			// days that report them visible.
			if( !calendar.HideMoreActivityIndicator )
			{
				//Create the "more activity" indicators
				DayUIElement day;
			
				foreach ( UIElement child in this.ChildElements )
				{
					if ( child is DayUIElement )
					{
						day = child as DayUIElement;
						if ( day.MoreActivityIndicatorVisible )
							day.AddMoreActivityUIElement();
					}
				}
			}

			// Added after the day elements so elements will be added in correct z-order.
			//
			this.AddNoteUIElements( oldElements );

			// Move the note elements to the end of the child elements.
			//
			UIElementsCollection otherElements = new UIElementsCollection(10);

			// Notes are gathered and moved to the end of the child list so they are drawn above
			// the day elements.
			foreach (UIElement child in this.ChildElements)
			{
				if (child is NoteUIElement)
					otherElements.Add(child);
			}

			for (int i = 0; i < this.ChildElements.Count; i++)
			{
				if (this.ChildElements[i] is NoteUIElement)
				{
					this.ChildElements.RemoveAt(i);
					// Steps back after a removal so the element that shifted into this index is
					// still checked.
					i--;
				}
			}

			foreach (UIElement element in otherElements)
			{
				this.ChildElements.Add(element);
			}
		}
		#endregion // PositionChildElements

		#region AddDayUIElements
		/// <summary>
		/// Adds the day element(s) to the week area
		/// </summary>
		private void AddDayUIElements( UIElementsCollection oldElements )
		{
			UltraWeekView week = (UltraWeekView)this.Control;
			
			// get the number of visible days for the week view
			//
			int numVisibleDays = week.GetNumberOfVisibleDays();

			// With no visible days the grid is left empty and rows and columns keep their previous
			// values.
			if( numVisibleDays == 0 )
				return; // nothing to do so just return

			// Will the central day be merged?
			//
			bool compressDayOfWeek = numVisibleDays == 5 || numVisibleDays == 7;
			
			// Only 5 and 7 days split one cell into two days; 5 days use a 2 by 2 grid with one
			// split cell and 7 use 3 by 2 with one split cell. Any other count outside 1 to 7
			// would leave rows and columns at minus one.
			switch( numVisibleDays )
			{
				case 1:
					this.numRows = 1;
					this.numCols = 1;
					// central day can't be merged
					compressDayOfWeek = false;
					break;
				case 2:
					this.numRows = 2;
					this.numCols = 1;
					// central day can't be merged
					compressDayOfWeek = false;
					break;
				case 3:
					this.numRows = 3;
					this.numCols = 1;
					// central day can't be merged
					compressDayOfWeek = false;
					break;
				case 4:
					this.numRows = 2;
					this.numCols = 2;
					// central day can't be merged
					compressDayOfWeek = false;
					break;
				case 5:
					this.numRows = 2;
					this.numCols = 2;
					break;
				case 6:
					this.numRows = 3;
					this.numCols = 2;
					// central day can't be merged
					compressDayOfWeek = false;
					break;
				case 7:
					this.numRows = 3;
					this.numCols = 2;
					break;
			}


			Rectangle mainRect = this.RectInsideBorders;
			
			// Integer division loses remainders, so the last column and row take what is left; for
			// a width of 301 with 2 columns the widths are 150 and 151.
			int dayRectAdjacentWidth = mainRect.Width / this.numCols;
			int dayRectHeight		= mainRect.Height / this.numRows;

			DateTime date = week.GetFirstVisibleDayAsDateTime( );

			// Make sure to reset these before reusing them
			//
			this.compressedDayOfWeek = -1;
			
			// if assume they know which two the are if they are visible
			// This matters because we will have two overlapping day elements in the last cell
			// position which should share a common border. 
			//
			bool weekEndVisible = week.IsDayOfWeekVisible( DayOfWeekEnum.Saturday ) //is saturday visible
							&& week.IsDayOfWeekVisible( DayOfWeekEnum.Sunday ); //and sunday visible

			//set this as a loop control since the last col w/h will vary
			//by whether or not it is merged via the compressDayOfWeek criteria
			int lastCol = this.numCols - 1;
			int lastRow = this.numRows - 1;

			for ( int col = 0; col < this.numCols; col++ )
			{
				int left, width;
				int top, height;
				
				left = mainRect.Left + ( col * dayRectAdjacentWidth );
				width = col != lastCol ? dayRectAdjacentWidth : mainRect.Width - ( ( this.numCols - 1 ) * dayRectAdjacentWidth );
				// In half modes one column takes the whole width and the other gets zero width,
				// but its rows are still iterated so the date still advances through the hidden
				// days.
				switch ( week.WeekDisplayMode )
				{
					case ( WeekDisplayMode.FirstHalf ):
						if ( col == 0 )
						{
							left = mainRect.Left;
							width = mainRect.Width;
						}
						else
						{
							width = 0; /* will cause first early exit */
						}
						break;
					case ( WeekDisplayMode.SecondHalf ):
						if ( col == 0 )
						{
							width = 0; /* will cause first early exit */
						}
						else
						{
							left = mainRect.Left;
							width = mainRect.Width;
						}
						break;
					default /* WeekDisplayMode.AllVisibleDays */:
						break;
				}
				
				// The date advances once per row, and once more inside a split cell, so a split
				// cell holds two consecutive visible days.
				for ( int row = 0; row < this.numRows; row++, date = week.GetNextVisibleDay( date ) )
				{
					//Reset these because they are a function of whether the row == lastRow
					//Also reset them on each iteration of the loop so that we don't go into
					//divding erorr and where we get these bad also reset them by the specified
					//width so that things like BottomHalfOfRow will actually span the entire half
					//day of the Week
					//
					//EXCEPT when the day is merged using the compressed day of week in which case we
					//continue to use these values to calculate the correct width
					//
					top = mainRect.Top + ( row * dayRectHeight );
					height = row != lastRow ? dayRectHeight : mainRect.Height - ( ( this.numRows - 1 ) * dayRectHeight) ;
				
					Rectangle cellRect = new Rectangle( left, top, width, height );
					
					// With both weekend days visible, Saturday and the following Sunday share a
					// cell; otherwise the last cell of the grid is split.
					if( compressDayOfWeek && 
						(  (  weekEndVisible && ( date.DayOfWeek == System.DayOfWeek.Saturday ) )
						|| ( !weekEndVisible && ( row == lastRow ) && ( col == lastCol ) ) ) )
					{
						//More goofy math to create "double-high" day elements
						//having elements being drawn twice is bad
						//nor do we wish to paint the same days in the second half of the week that we painted in
						//the first half as a part of the compressedDayOfWeek
						//
						//in this case we're going to paint Sunday twice, but will exclude Saturday the second we're here
						//
						//also, if the week end is not visible as in the [Nov ... Dec ... 5 - 11] case, then don't
						//paint Wednesday the second time but do paint Tuesday they second time, paint Wednesday first and
						//overlay it with Tuesday
						//
						Rectangle defaultRectTop = cellRect;
						Rectangle defaultRectBottom;
						// The top half gets the floor of half the height and the bottom the rest,
						// so an odd height of 101 gives 50 and 51.
						defaultRectTop.Height /= 2;
						
						defaultRectBottom = new Rectangle( cellRect.Left, defaultRectTop.Bottom, cellRect.Width,
							cellRect.Height - defaultRectTop.Height );

						//First element might be for the top (shorter) half of the day. The depiction
						//passed in should be wholly ignored in this case because it refers to a specific
						//month in the year. The date of the day has been exactly specified.
						//
						this.CreateDayUIElement( oldElements, date, defaultRectTop, row, col,
							DaySizeAndPositionInfo.TopHalfOfRow );

						//Second element is for the bottom (taller) half of the day
						//First element might be for the top (shorter) half of the day. The depiction
						//passed in should be wholly ignored in this case because it refers to a specific
						//month in the year. The date of the day has been exactly specified.
						//
						date = week.GetNextVisibleDay( date );
						// The second day of the split cell is taken here, so the loop's own
						// advance moves past both days.
						this.CreateDayUIElement( oldElements, date, defaultRectBottom, row, col,
							DaySizeAndPositionInfo.BottomHalfOfRow );

						//Save off this value so that we know that we should extend the
						//visible date range by 1 day in the CalendarInfo in order to properly
						//capture the last week day (pretty much just looking out for the month
						//change)
						//
						this.compressedDayOfWeek = (short)date.DayOfWeek;
					}
					else//This is the default case
					{
						// Day elements are reused by type in order, so the same number and order
						// of days keeps each element on a matching position.
						this.CreateDayUIElement( oldElements, date, cellRect, row, col,
							DaySizeAndPositionInfo.Normal );
					}
				}
			}
		}
		#endregion // AddDayUIElements

		#region CreateDayUIElement

		/// <summary>
		/// Create the DayUIElement
		/// </summary>
		/// <param name="oldElements"></param>
		/// <param name="date"></param>
		/// <param name="rect"></param>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <param name="position"></param>
		private void CreateDayUIElement( UIElementsCollection oldElements, DateTime date, 
			Rectangle rect, int row, int col, DaySizeAndPositionInfo position)
		{			
			DayUIElement dayUIElement = (DayUIElement)
				UIElement.ExtractExistingElement( oldElements, typeof( DayUIElement ), true );

			if( dayUIElement == null )
				dayUIElement = new DayUIElement( this, date, row, col, position );
			else
				dayUIElement.ReInitializeElement( date, row, col, position );

			dayUIElement.Rect = rect;

			this.ChildElements.Add( dayUIElement );
		}
		#endregion // CreateDayUIElement

		#endregion Base class overrides

		#region Public

		#region Week

		/// <summary>
		/// Returns the week displayed by this element.
		/// </summary>
		public Week Week
		{
			get { return this.week; }
		}

		#endregion //Week

		#endregion //Public

		#region Internal

		#region ReInitializeElement

		/// <summary>
		/// Resets the cached layout so it is rebuilt for the new week on the next positioning.
		/// </summary>
		internal void ReInitializeElement( Week week, Rectangle rect)
		{
			this.week = week;
			this.Rect = rect;
			this.numRows = -1;
			this.numCols = -1;
			this.compressedDayOfWeek = -1;
		}

		#endregion //ReInitializeElement

		#region CanMergeAdjacentBorders

		internal bool CanMergeAdjacentBorders()
		{
			UltraWeekView week = (UltraWeekView)this.Control;

			// Only merge the borders of the elements if a simple style is applied.
			//
			UIElementBorderStyle borderStyle = week.GetResolvedBorderStyleDay();

			// Only flat single line borders can be shared by adjacent days; other styles keep
			// separate borders.
			if ( borderStyle == UIElementBorderStyle.Dashed ||
				borderStyle == UIElementBorderStyle.Dotted ||
				borderStyle == UIElementBorderStyle.Solid )
				return true;

			return false;
		}
		#endregion // CanMergeAdjacentBorders

		#region GetNumberOfRows
		
		internal int GetNumberOfRows()
		{
			return this.numRows;
		}
		#endregion //GetNumberOfRows
	
		#region GetNumberOfColumns

		internal int GetNumberOfColumns()
		{
			return this.numCols;
		}
		#endregion //GetNumberOfColumns

		#region GetCompressedDayOfWeek

		/// <summary>
		/// Returns minus one when no cell was split in the last layout, otherwise the day of week
		/// of the second day in the split cell.
		/// </summary>
		internal short GetCompressedDayOfWeek()
		{
			return this.compressedDayOfWeek;
		}
		#endregion //GetCompressedDayOfWeek

		#endregion //Internal

		#region Private 

		#region AddNoteUIElements

		private void AddNoteUIElements( UIElementsCollection oldElements   )
		{
			UltraMonthViewSingleBase ultraCalendar = this.Control as UltraMonthViewSingleBase;
			if ( ultraCalendar == null )
				return;

			for ( int i = 0; i < ultraCalendar.CalendarInfo.Notes.Count; i++ )
			{
				Note note = ultraCalendar.CalendarInfo.Notes[i];

				// A note is shown only if its day exists and has a day element in this area;
				// GetDay is asked not to create the day.
				Day day = ultraCalendar.CalendarInfo.GetDay(note.Date, false);

				if (null == day)
					continue;

				DayUIElement dayUI = this.GetDescendant(typeof(DayUIElement), day) as DayUIElement;

				if (null == dayUI)
					continue;

				NoteUIElement element = UIElement.ExtractExistingElement( oldElements, typeof(NoteUIElement), true, note ) as NoteUIElement;

				if ( element == null )
					element = new NoteUIElement( this, note );

				// Notes start with an empty rectangle; their position is set elsewhere.
				element.Rect = Rectangle.Empty;	

				this.ChildElements.Add( element );
			}
		}

		#endregion // AddNoteUIElements

		#endregion //Private 
	}
}
