using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D; 
using System.Resources;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// Represents the area of the day view that displays all-day events.
	/// </summary>
	public class AllDayEventAreaUIElement : UIElement
	{
		#region Private Members

		/// <summary>
		/// Horizontal inset applied to each side of an all-day event inside its columns, e.g. a
		/// 100-pixel span becomes 92 pixels wide.
		/// </summary>
		internal static readonly int ALLDAYEVENT_SIDE_PADDING = 4;
		internal static readonly int ALLDAYEVENT_VERTICAL_PADDING = 2;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="AllDayEventAreaUIElement"/> class.
		/// </summary>
		public AllDayEventAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region DrawBorders

		/// <summary>
		/// Draws no borders.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// We don't want this element to be drawing any borders.
			//
		}

		#endregion // DrawBorders

		#region InitAppearance

		/// <summary>
		/// Resolves the appearance of the all-day event area.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.DayView.ResolveAllDayEventAreaAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

        #region DrawForeground

        /// <summary>
		/// Draws nothing in the foreground.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
        }

		#endregion // DrawForeground

		#region DayView

		// Helper property returning the owning day view.
		//
		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView)this.Control;
			}
		}

		#endregion // DayView

		#region PositionChildElements

		/// <summary>
		/// Creates and positions the day elements and the all-day event elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDayView dayView = this.DayView;

			// The old children are kept so their elements can be pulled out and reused; clearing
			// the collection means anything not reused is dropped.
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle rect = this.Rect;
			Rectangle rectInsideBorders = this.RectInsideBorders;

			// Only show the design-mode grouping prompt if the DayViewGroupingStyle is none.
			// 
			if ( dayView.IsDesignMode && dayView.GroupingStyle == DayViewGroupingStyle.NoGrouping )
			{
				string designTimeGroupingPrompt = SR.GetString("DayView_DesignTime_Grouping_Prompt");                
                TextUIElement designTimeGroupingPromptElement = new TextUIElement( this, designTimeGroupingPrompt );
				
                Rectangle promptRect = rectInsideBorders;
				promptRect.Inflate( -1, 0 );
				designTimeGroupingPromptElement.Rect = promptRect;
				designTimeGroupingPromptElement.TextVAlign = VAlign.Middle;
				designTimeGroupingPromptElement.TextHAlign = HAlign.Center;
				this.ChildElements.Add( designTimeGroupingPromptElement );
				// In design mode without grouping, only the prompt is shown and no day or event
				// elements are built.
				return;
			}

			int prevDaysWidth = 0;

			// We need to create a seperate ui-element for each day.
			//
			InViewColumnsCollection columns = dayView.InViewColumns;
			int colCount = columns.Count;			
			InViewColumn firstCol = null;
			int firstColIndex = 0;
			// Since we are going to create child elements for the first InViewColumn in the group,
			// we need to create all the day elements for such column which are all of the
			// InViewColumns in the group.
			//
			DateTime firstColDate = DateTime.MinValue;
			Owner firstColOwner = null;

			GroupUIElement grpElem = this.GetAncestor( typeof( GroupUIElement ) ) as GroupUIElement;
			if ( null != grpElem )
			{
				firstColDate = grpElem.FirstColumnDate;
				firstColOwner = grpElem.FirstColumnOwner;
				firstCol = grpElem.FirstColumn;
				// A group with no first column has nothing to lay out, so the area is left empty.
				if ( null == firstCol )
					return;

				firstColIndex = firstCol.Index;
			}

			// Layout starts at the group's first column and stops at the first column outside that
			// group, so each group area holds only its own days.
			for ( int colIndex = firstColIndex; colIndex < colCount; colIndex++ )
			{
				InViewColumn col = columns[ colIndex ];

				if ( null != firstCol )
				{
					// We only want to add all-day event area elements for only the columns
					// that are in the first column's group.
					//
					if ( col != firstCol 
						&& !col.IsInSameGroup( firstColDate, firstColOwner ) )
						break;
				}

				// Just reuse the element if available.
				//
				AllDayEventAreaDayUIElement dayElement = (AllDayEventAreaDayUIElement)UIElement.ExtractExistingElement( oldElements, typeof( AllDayEventAreaDayUIElement ), true );
				// IndexOf may return -1 if the column's date isn't among the visible days;
				// DisplayAsSelected treats that as not selected.
				if ( null == dayElement )
					dayElement = new AllDayEventAreaDayUIElement( this, 
						dayView.VisibleDays.IndexOf( col.Date ), col.Owner, 
						colIndex == 0, colIndex == colCount - 1 );
				else
					dayElement.Initialize( dayView.VisibleDays.IndexOf( col.Date ), col.Owner, 
						colIndex == 0, colIndex == colCount - 1 );

				Rectangle dayRect = rectInsideBorders;

				// Columns are guaranteed to be the same size so the day rect can be
				// calculated from the widths of the preceding columns.
				//
				{					
					// Each day starts where the previous ones ended, e.g. widths of 80 and 80 put
					// the third day at Left + 160.
					dayRect.X = rect.Left + prevDaysWidth;
					dayRect.Width = dayView.GetColumnWidth( colIndex );
					prevDaysWidth += dayRect.Width;	
				}
				// One pixel is taken from the top and one from the bottom, leaving a one-pixel gap
				// around each day.
				dayRect.Y += 1;

				// The all-day event area only gets one pixel padding.
				// 
				dayRect.Height -= 2;

				// Make sure the rect is contained within the element rect.
				//
				dayRect.Intersect( rectInsideBorders );

				dayElement.Rect = dayRect;

				this.ChildElements.Add( dayElement );
			}

			Rectangle eventRect;

			foreach ( AllDayEvent allDayEvent in dayView.AllDayEventManager.Events )
			{
				// record must be visible to be shown within the area
				//
				if ( allDayEvent.Row < 0 )
				{
					continue;
				}

				eventRect = Rectangle.Empty;

				// Cache the top offset of the row since the rows are the same for all
				// the columns in a group.
				//
				int rowHeightBeforeThisRow = dayView.AllDayEventManager.GetHeightOfPreceedingRows( allDayEvent.Row );

				int groupColWidths = 0;
				int height = allDayEvent.Height;
				for ( int i = firstColIndex; i < colCount; i++ )
				{
					InViewColumn col = columns[i];

					if ( null != firstCol && col != firstCol
						&& !col.IsInSameGroup(  firstColDate, firstColOwner ) )
						break;

					bool inColumn = col.IsAllDayEventInColumn( allDayEvent );

					// The event doesn't continue into this column so add the element
					// for the columns it spans so far.
					//
					if ( !eventRect.IsEmpty && !inColumn )
					{
						AddAllDayEventElement( oldElements, allDayEvent, eventRect, grpElem );
						eventRect = Rectangle.Empty;

						break;
					}

					int colWidth = dayView.GetColumnWidth( i );                    

					// Widths of columns before the event starts are added up so the event
					// rectangle starts at the right x offset.
					if ( !inColumn )
						groupColWidths += colWidth;
					else
					{
						if ( eventRect.IsEmpty )
						{
							eventRect = rectInsideBorders;
							eventRect.X += groupColWidths;
							eventRect.Width = colWidth;
							eventRect.Y += rowHeightBeforeThisRow;
							eventRect.Height = height;
						}
						else
						{
							eventRect.Width += colWidth;
						}
                        
						groupColWidths += colWidth;
					}
				}

				// Covers an event that runs through the last column of the group, where the loop
				// ends without hitting the add above.
				if ( !eventRect.IsEmpty )
				{
					// Just add the all day event element in the last valid column.
					//
					AddAllDayEventElement( oldElements, allDayEvent, eventRect, grpElem );
				}
			}			
		}

		#endregion // PositionChildElements
        
		#region AddAllDayEventElement

		private void AddAllDayEventElement( UIElementsCollection oldElements
			, AllDayEvent allDayEvent
			// The rect for the whole range that the event will be displayed in.
			//
			, Rectangle rect ,GroupUIElement groupElement )
		{
			UltraDayView dayView = this.DayView;

			// Reuse this element if possible.
			//
			AllDayEventUIElement allDayEventElem = (AllDayEventUIElement)UIElement.ExtractExistingElement( oldElements, typeof(AllDayEventUIElement), true );
			if ( null == allDayEventElem )
				allDayEventElem = new AllDayEventUIElement( this, allDayEvent.EventReference, allDayEvent.StartDay, allDayEvent.EndDay );
			else
				allDayEventElem.Initialize( allDayEvent.EventReference, allDayEvent.StartDay, allDayEvent.EndDay );

			if ( allDayEvent.EventReference is Appointment )
			{
				Appointment appointment = (Appointment)allDayEvent.EventReference;
				DateTime apptStartDate = appointment.StartDateTime.Date;
				DateTime apptEndDate = appointment.EndDateTime.Date;

				// When there is a grouping in place, we need to only remove the side padding
				// if the appointment is the date is either the first column or the last column
				// in the UltraDayView that the appointment is in. In otherwords, if the appointment
				// starts on the first column date or ends on the last column date.
				//
				if ( null != groupElement && dayView.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate )
				{
					DateTime dt = groupElement.FirstColumnDate;

					if ( apptStartDate == dt )
					{
						rect.X += ALLDAYEVENT_SIDE_PADDING;
						rect.Width -= ALLDAYEVENT_SIDE_PADDING;
					}
					if ( apptEndDate == dt )
					{
						rect.Width -= ALLDAYEVENT_SIDE_PADDING;
					}
				}
				else
				{
					rect.X += ALLDAYEVENT_SIDE_PADDING;
					rect.Width -= ( ALLDAYEVENT_SIDE_PADDING * 2 );
					// An extra pixel is taken when the appointment starts before its first shown
					// day, so the clipped start looks different from a real start.
					if ( apptStartDate != dayView.VisibleDays[allDayEvent.StartDay].Date )
					{
						rect.X += 1;
						rect.Width -= 1;
					}
					// Likewise, one pixel is taken from the right when the appointment continues
					// past its last shown day.
					if ( apptEndDate != dayView.VisibleDays[allDayEvent.EndDay].Date )
					{
						rect.Width -= 1;
					}
				}
			}
			else if ( allDayEvent.EventReference is Holiday )
			{
				Holiday holiday = (Holiday)allDayEvent.EventReference;
				DateTime holidayStartDate = holiday.StartDate.Date;
				DateTime holidayEndDate = holiday.EndDate.Date;

				rect.X += ALLDAYEVENT_SIDE_PADDING;
				rect.Width -= ( ALLDAYEVENT_SIDE_PADDING * 2 );
				// Holidays get the same padding and one-pixel clip markers as ungrouped
				// appointments, whatever the grouping style.
				if ( holidayStartDate != dayView.VisibleDays[allDayEvent.StartDay].Date )
				{
					rect.X += 1;
					rect.Width -= 1;
				}
				if ( holidayEndDate != dayView.VisibleDays[allDayEvent.EndDay].Date )
				{
					rect.Width -= 1;
				}
			}

			allDayEventElem.Rect = rect;
			this.ChildElements.Add( allDayEventElem );
		}
        
		#endregion // AddAllDayEventElement
	}
}
