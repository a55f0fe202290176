/*
 * Lays out the calendar part of a printed page from top to bottom. If the print document asks for
 * it, the date header comes first. Any enabled notes areas (calendar info, blank and lined) then
 * take either the whole remaining space or a side column, and the schedule placeholder fills what
 * is left. SectionStyle selects both the placeholder type and the date header section. Every child
 * element is created lazily and reused, and PositionChildElements rebuilds the child list on each
 * pass.
 */
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// Represents the calendar section of a printed page, holding the date header,
	/// the schedule place holder and the notes areas.
	/// </summary>
	public class CalendarSectionUIElement : UIElement
	{
		internal CalendarSectionUIElement( SchedulePrintControlUIElement parent )
			: base( parent )
		{
		}

		#region SectionStyle

		internal CalendarSectionStyle SectionStyle
		{
			get
			{
				return this.sectionStyle;
			}
			// The early return on an unchanged value relies on placeHolderType already matching
			// sectionStyle, which the field initializers keep true. A value outside the four cases
			// changes the style but leaves the placeholder type as it was.
			set
			{
				if ( value == this.sectionStyle )
					return;

				this.sectionStyle = value;

				switch ( value )
				{
					case CalendarSectionStyle.DayView:
						this.placeHolderType = SchedulePlaceHolderType.DayView;
						break;
					case CalendarSectionStyle.WeekView:
						this.placeHolderType = SchedulePlaceHolderType.WeekView;
						break;
					case CalendarSectionStyle.MonthViewSingle:
						this.placeHolderType = SchedulePlaceHolderType.MonthViewSingle;
						break;
					case CalendarSectionStyle.MonthViewMulti:
						this.placeHolderType = SchedulePlaceHolderType.MonthViewMulti;
						break;
					default:
						break;
				}
			}
		}

		#endregion // SectionStyle

		#region Private Properties

		#region DateHeaderElement

		private DateHeaderAreaUIElement DateHeaderElement
		{
			get
			{
				if ( null == this.dateHeaderElement )
					this.dateHeaderElement = new DateHeaderAreaUIElement( this );

				return this.dateHeaderElement;
			}
		}

		#endregion // DateHeaderElement

		#region PlaceHolderElement

		/// <summary>
		/// Pushes the current placeholder type on every access, so a style change made after
		/// creation still reaches the existing element.
		/// </summary>
		private ScheduleControlPlaceHolderUIElement PlaceHolderElement
		{
			get
			{
				if ( null == this.placeHolderElement )
					this.placeHolderElement = new ScheduleControlPlaceHolderUIElement( this, this.placeHolderType );
				else
					this.placeHolderElement.PlaceHolderType = this.placeHolderType;

				return this.placeHolderElement;
			}
		}

		#endregion // PlaceHolderElement

		#region PrintControl

		private UltraSchedulePrintControl PrintControl
		{
			get
			{
				return this.Control as UltraSchedulePrintControl;
			}
		}

		#endregion // PrintControl

		#region PrintDocument

		/// <summary>
		/// Requires the owning control to be an UltraSchedulePrintControl, because the result of
		/// the cast is dereferenced directly.
		/// </summary>
		private UltraSchedulePrintDocument PrintDocument
		{
			get
			{
				return this.PrintControl.PrintDocument;
			}
		}

		#endregion // PrintDocument

		#endregion // Private Properties

		#region Base Overrides

		#region PositionChildElements

		protected override void PositionChildElements( )
		{
			// If the calendar section does not fit, then return.
			// 
			Rectangle availableArea = this.RectInsideBorders;
			UltraSchedulePrintDocument printDocument = this.PrintDocument;



			// The list is cleared before the size check, so a section with no room ends up with no
			// children.
			this.ChildElements.Clear( );



			if ( availableArea.Height <= 0 || availableArea.Width <= 0 )
				return;

			// Position the date header area, if it's supposed to be displayed.
			// 
			if ( printDocument.IncludeDateHeaderArea )
			{
				DateHeaderAreaUIElement dateHeaderElem = this.DateHeaderElement;
				DateHeaderInfo headerInfo = this.GetDateHeaderInfo( printDocument );
				dateHeaderElem.HeaderInfo = headerInfo;

				// Figure the height of the date header area.
				// 
				int areaHeight = headerInfo.AreaHeight;

				dateHeaderElem.Rect = new Rectangle( availableArea.X, availableArea.Y, availableArea.Width, areaHeight );

				// Subtract the space occupied by the date header from the avaliable area.
				// 
				availableArea.Height -= areaHeight + CalendarSectionUIElement.OffsetY;
				// The header height plus a 2 pixel gap is taken from the top. For example, a 500
				// high area with a 40 pixel header leaves 458, starting 42 lower.
				availableArea.Y      += areaHeight + CalendarSectionUIElement.OffsetY;

				this.ChildElements.Add( dateHeaderElem );

				// If the calendar section does not fit, then return.
				// 
				if ( availableArea.Height <= 0 || availableArea.Width <= 0 )
					return;
			}

			#region Place holder and notes

			bool calendarSectionDisplaysPlaceHolder = printDocument.DisplaySchedulePlaceHolderInCalendarSection;

			if ( printDocument.DoesCalendarSectionDisplayNotes )
			{
				bool showLinedNotesArea   = printDocument.DisplayLinedNotesInCalendarSection;
				bool showBlankNotesArea   = printDocument.DisplayBlankNotesInCalendarSection;
				bool showCalInfoNotesArea = printDocument.DisplayCalInfoNotesInCalendarSection;

				// Counts the enabled notes areas (0 to 3); this count picks the layout below.
				int notesTypesToDisplay   = ( showLinedNotesArea ? 1 : 0 ) + ( showBlankNotesArea ? 1 : 0 ) + ( showCalInfoNotesArea ? 1 : 0 );
				
				if ( notesTypesToDisplay > 0 )
				{
					// With no placeholder the notes areas share the whole remaining area, but with
					// one they are stacked in a single side column.
					if ( ! calendarSectionDisplaysPlaceHolder )
					{
						// If only one note area has to be displayed, then make it take all the space.
						// 
						if ( 1 == notesTypesToDisplay )
						{
							UIElement notesAreaElem;

							if ( showBlankNotesArea )
								notesAreaElem = this.BlankNotesAreaElement;
							else if ( showLinedNotesArea )
								notesAreaElem = this.LinedNotesAreaElement;
							else
								notesAreaElem = this.CalInfoNotesAreaElement;

							notesAreaElem.Rect = availableArea;
							this.ChildElements.Add( notesAreaElem );
						}
						// If two of the notes areas are to be displayed, then split the avaliable height in half
						// and display them one in each half.
						// 
						else if ( 2 == notesTypesToDisplay )
						{
							// The height minus the 2 pixel gap is split in half, and the second
							// area gets any odd pixel. For example, 457 gives 455, which becomes
							// 227 and then 228 at 2 pixels below the first.
							int notesAreaElementsTotalAreaH = availableArea.Height - CalendarSectionUIElement.InterNotesAreaSpacingH;
							Rectangle notesArea1 = availableArea;
							notesArea1.Height = notesAreaElementsTotalAreaH / 2;

							Rectangle notesArea2 = new Rectangle( availableArea.Left, notesArea1.Bottom + CalendarSectionUIElement.InterNotesAreaSpacingH,
								availableArea.Width, notesAreaElementsTotalAreaH - notesArea1.Height );

							bool isFirstNotesArea = true;

							// The top slot goes to the first enabled area in the order calendar
							// info, blank, lined, and the other enabled area takes the bottom
							// slot.
							if ( showCalInfoNotesArea )
							{
								this.CalInfoNotesAreaElement.Rect = isFirstNotesArea ? notesArea1 : notesArea2;
								this.ChildElements.Add( this.CalInfoNotesAreaElement );
								isFirstNotesArea = false;
							}

							if ( showBlankNotesArea )
							{
								this.BlankNotesAreaElement.Rect = isFirstNotesArea ? notesArea1 : notesArea2;
								this.ChildElements.Add( this.BlankNotesAreaElement );
								isFirstNotesArea = false;
							}

							if ( showLinedNotesArea )
							{
								this.LinedNotesAreaElement.Rect = isFirstNotesArea ? notesArea1 : notesArea2;
								this.ChildElements.Add( this.LinedNotesAreaElement );
								isFirstNotesArea = false;
							}
						}
						// If all three notes areas are to be displayed, then show the blank and lined notes
						// side by side in the top half and the calendar info notes in the bottom half.
						// 
						else if ( 3 == notesTypesToDisplay )
						{
							int notesAreaElementsTotalAreaH = availableArea.Height - CalendarSectionUIElement.InterNotesAreaSpacingH;
							Rectangle notesArea1 = availableArea;
							notesArea1.Height = notesAreaElementsTotalAreaH / 2;

							Rectangle notesArea2 = new Rectangle( availableArea.Left, notesArea1.Bottom + CalendarSectionUIElement.InterNotesAreaSpacingH,
								availableArea.Width, notesAreaElementsTotalAreaH - notesArea1.Height );

							// The top half is split across its width, less a 2 pixel gap. For
							// example, 600 gives 598, so blank takes 299 and lined starts 2 pixels
							// after it with the remaining 299.
							int notes1W = ( notesArea1.Width - CalendarSectionUIElement.InterNotesAreaSpacingW );
							int blankNotesAreaW = notes1W / 2;

							this.BlankNotesAreaElement.Rect = new Rectangle( notesArea1.Left, notesArea1.Top,
								blankNotesAreaW, notesArea1.Height );
							this.ChildElements.Add( this.BlankNotesAreaElement );

							this.LinedNotesAreaElement.Rect = new Rectangle( notesArea1.Left + blankNotesAreaW + CalendarSectionUIElement.InterNotesAreaSpacingW, notesArea1.Top,
								notes1W - blankNotesAreaW, notesArea1.Height );
							this.ChildElements.Add( this.LinedNotesAreaElement );

							this.CalInfoNotesAreaElement.Rect = notesArea2;
							this.ChildElements.Add( this.CalInfoNotesAreaElement );
						}
					}
					else
					{
						// Place holder and notes in one page.
						//
						HAlign notesSectionAlignment = printDocument.NotesSectionAlignmentInPage;

						int notesSectionW = printDocument.GetNotesSectionWidth( availableArea.Width );
						// Subtracts one gap between each pair of areas and divides the rest
						// evenly. The last area placed gets the leftover from integer division.
						int notesAreaH    = availableArea.Height - ( notesTypesToDisplay - 1 ) * CalendarSectionUIElement.InterNotesAreaSpacingH;
						int notesAreaEachH    = notesAreaH / notesTypesToDisplay;

						int notesAreaLeft1          = availableArea.Left;
						int notesAreaRight1         = availableArea.Right - notesSectionW;
						// Left alignment puts the column at the left edge; any other alignment
						// puts it flush with the right edge.
						int notesAreaLeft           = ( notesSectionAlignment == HAlign.Left ) ? notesAreaLeft1 : notesAreaRight1;
						
						int notesAreaTop            = availableArea.Top;

						if ( showCalInfoNotesArea )
						{
							this.CalInfoNotesAreaElement.Rect = 
								new Rectangle( notesAreaLeft, notesAreaTop, notesSectionW, notesAreaEachH );
							this.ChildElements.Add( this.CalInfoNotesAreaElement );

							notesTypesToDisplay--;

							notesAreaH    -= notesAreaEachH;
							notesAreaTop  += notesAreaEachH + CalendarSectionUIElement.InterNotesAreaSpacingH;

							// When one area remains, it takes all the height still left. For
							// example, 458 with three areas gives 454, so each is 151 and the last
							// becomes 152, which adds up to 458 with the two gaps.
							if ( notesTypesToDisplay == 1 )
								notesAreaEachH = notesAreaH;
						}

						if ( showBlankNotesArea )
						{
							this.BlankNotesAreaElement.Rect = 
								new Rectangle( notesAreaLeft, notesAreaTop,
								notesSectionW, notesAreaEachH );
							this.ChildElements.Add( this.BlankNotesAreaElement );

							notesTypesToDisplay--;

							notesAreaH    -= notesAreaEachH;
							notesAreaTop  += notesAreaEachH + CalendarSectionUIElement.InterNotesAreaSpacingH;

							if ( notesTypesToDisplay == 1 )
								notesAreaEachH = notesAreaH;
						}

						if ( showLinedNotesArea )
						{
							this.LinedNotesAreaElement.Rect = 
								new Rectangle( notesAreaLeft, notesAreaTop,
								notesSectionW, notesAreaEachH );
							this.ChildElements.Add( this.LinedNotesAreaElement );

							notesTypesToDisplay--;

							notesAreaH    -= notesAreaEachH;
						}

						// Removes the notes column, a 2 pixel gap and 1 more pixel from the
						// placeholder's width. For example, 600 with a 200 column leaves 397,
						// shifted right by 203 when the notes are on the left.
						availableArea.Width -= notesSectionW + CalendarSectionUIElement.InterNotesAreaSpacingW + 1;

						if ( notesSectionAlignment == HAlign.Left )
							availableArea.X += notesSectionW + CalendarSectionUIElement.InterNotesAreaSpacingW + 1;
					}
				}
			}

			// Add Schedule Control Place holder to the area below the date header.
			if ( calendarSectionDisplaysPlaceHolder )
			{
				// Gets whatever area remains, which is everything below the date header when no
				// notes column was taken out.
				ScheduleControlPlaceHolderUIElement placeHolderElem = this.PlaceHolderElement;
				placeHolderElem.Rect = availableArea;
				this.ChildElements.Add( placeHolderElem );
			}

			#endregion // Place holder and notes
		}

		#endregion // PositionChildElements

		#endregion // Base Overrides

		#region Private

		#region BlankNotesAreaElement

		/// <summary>
		/// Blank and lined notes use the same element type and differ only in DrawLines.
		/// </summary>
		private NotesAreaUIElement BlankNotesAreaElement
		{
			get
			{
				if ( null == this.blankNotesAreaElement )
				{
					this.blankNotesAreaElement  = new NotesAreaUIElement( this );
					this.blankNotesAreaElement.DrawLines = false;
				}

				return this.blankNotesAreaElement;
			}
		}

		#endregion // BlankNotesAreaElement

		#region LinedNotesAreaElement

		private NotesAreaUIElement LinedNotesAreaElement
		{
			get
			{
				if ( null == this.linedNotesAreaElement )
				{
					this.linedNotesAreaElement  = new NotesAreaUIElement( this );
					this.linedNotesAreaElement.DrawLines = true;
				}

				return this.linedNotesAreaElement;
			}
		}

		#endregion // LinedNotesAreaElement

		#region CalInfoNotesAreaElement

		private CalendarInfoNotesAreaUIElement CalInfoNotesAreaElement
		{
			get
			{
				if ( null == this.calInfoNotesAreaElement )
					this.calInfoNotesAreaElement = new CalendarInfoNotesAreaUIElement( this );

				return this.calInfoNotesAreaElement;
			}
		}

		#endregion // CalInfoNotesAreaElement

		#region GetDateHeaderInfo

		private DateHeaderInfo GetDateHeaderInfo( UltraSchedulePrintDocument printDocument )
		{
			switch ( this.SectionStyle )
			{
				case CalendarSectionStyle.DayView:
				// Any style without its own case falls back to the daily header.
				default:
					return printDocument.GetDateHeaderInfo( DateHeaderSection.Daily );
				case CalendarSectionStyle.WeekView:
					return printDocument.GetDateHeaderInfo( DateHeaderSection.Weekly );
				case CalendarSectionStyle.MonthViewSingle:
					return printDocument.GetDateHeaderInfo( DateHeaderSection.Monthly );
				case CalendarSectionStyle.MonthViewMulti:
					return printDocument.GetDateHeaderInfo( DateHeaderSection.Yearly );
			}
		}

		#endregion // GetDateHeaderInfo

		#endregion // Private

		#region Constants

		private const int OffsetY                 = 2;
		private const int InterNotesAreaSpacingH  = 2;
		private const int InterNotesAreaSpacingW  = 2;

		#endregion // Constants

		private DateHeaderAreaUIElement              dateHeaderElement;
		private ScheduleControlPlaceHolderUIElement  placeHolderElement;
		private NotesAreaUIElement                   blankNotesAreaElement;
		private NotesAreaUIElement                   linedNotesAreaElement;
		private CalendarInfoNotesAreaUIElement       calInfoNotesAreaElement;
		/// <summary>
		/// These two defaults must stay in agreement, because the SectionStyle setter returns early
		/// on an equal value and would otherwise never set the placeholder type.
		/// </summary>
		private CalendarSectionStyle                 sectionStyle = CalendarSectionStyle.DayView;
		private SchedulePlaceHolderType              placeHolderType = SchedulePlaceHolderType.DayView;
	}
}
