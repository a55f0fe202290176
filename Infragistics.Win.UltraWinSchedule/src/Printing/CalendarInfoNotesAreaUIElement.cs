using System;

using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Printing;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Represents a UIElement that lists the notes falling in the printed page.
    /// </summary>
    public class CalendarInfoNotesAreaUIElement : UIElement
    {
        // constructor
        //
        public CalendarInfoNotesAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

		#region PrintControl

		private UltraSchedulePrintControl PrintControl
		{
			get
			{
				return this.Control as UltraSchedulePrintControl;
			}
		}

		#endregion // PrintControl

		#region TextElement

		private TextUIElement TextElement
		{
			get
			{
				if ( null == this.textElement )
				{
					// The header caption comes from the localized string resources.
					this.textElement = new NotesAreaHeaderUIElement(
						this,
						Shared.SR.GetString("PrintCalendarInfoNotesAreaHeader"));
				}

				return this.textElement;
			}
		}

		#endregion // TextElement

		#region BorderStyle

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Solid;
			}
		}

		#endregion // BorderStyle

		#region InitAppearance

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Dereferences PrintControl without a null check, unlike PositionChildElements.
			this.PrintControl.PrintDocument.ResolveCalendarInfoNotesAreaAppearance(ref appearance, ref requestedProps);
		}

		#endregion // InitAppearance

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			UltraSchedulePrintControl printControl = this.PrintControl;
			if ( null == printControl )
				return;

			UltraSchedulePrintDocument printDocument = printControl.PrintDocument;

			// Get page start/end date (time)
			// 
			DateTime pageFirstDate = printDocument.PageStartDate;
			DateTime pageLastDate = printDocument.PageEndDate;

			// Get owners in page
			// 
			Owner [] ownersInPage = printDocument.OwnersInPage;

			// Get the available area
			// 
			Rectangle availableArea = this.RectInsideBorders;
			// Nothing, not even the header caption, is laid out when the area has no size.
			if ( availableArea.Height <= 0 || availableArea.Width <= 0 )
				return;

			// The old children are kept aside so note elements can be pulled out of them and
			// reused below.
			System.Collections.ArrayList childElems = this.childElementsCollection;

			// Null the child elements collection so when we add elements to the ChildElements
			// collection it wouldn't unnecessarily try to extract ui elements from it.
			//
			this.childElementsCollection = null;

			// Clear and re-add the childElements rather than creating a new collection.
			this.ChildElements.Clear();

			// First position the text element with text "Notes"
			// 
			Graphics gr = printDocument.GetMeasurementGraphics( );
			// "Wj" measures a line with both tall and descending glyphs, giving one full text line
			// height.
			int textHeight = Size.Ceiling( gr.MeasureString( "Wj", printControl.Font ) ).Height;

			// Add a little padding.
			// 
			textHeight += 1;

			Rectangle textElemRect = new Rectangle( availableArea.Left, availableArea.Top, availableArea.Width, textHeight );
			this.TextElement.Rect = textElemRect;
			this.ChildElements.Add( this.TextElement );

			availableArea.Y      += textElemRect.Height;
			availableArea.Height -= textElemRect.Height;

			// Get the notes subset that falls in the printed area. Use
			// Calendar's method for returning notes in date range.
			// 
			NotesSubsetCollection notes = printDocument.CalendarInfo.GetNotesInRange( pageFirstDate, pageLastDate, ownersInPage );

			// The header stays visible even when no notes fall in the page or no room is left for
			// them.
			if ( notes.Count == 0 || availableArea.Height <= 0 )
				return;

			UltraCalendarLook look = printDocument.CalendarLook;
			Font defaultNoteFont = printDocument.NoteFont;
			StringFormat stringFormat = new StringFormat( StringFormatFlags.NoWrap );

			// Track the date of the current note so the day of week visibility
			// is only looked up when the date changes.
			// 
			DateTime noteDate = DateTime.MinValue;
			bool isDayOfWeekVisible = false;

			foreach ( Note note in notes )
			{
				// Notes are assumed ordered by date, so a lookup is made only when the date
				// changes.
				if ( note.Date != noteDate )
				{
					noteDate = note.Date;
					isDayOfWeekVisible = printDocument.IsDayOfWeekVisible( note.Date.DayOfWeek );
				}

				// Skip the note that falls on a day of week not being displayed in the printout.
				// 
				if ( ! isDayOfWeekVisible )
					continue;

				// Set the font on the font to adjust for the note specific appearance. For example
				// note may have specified strikeout as its note. We have to take that into account.
				// 
				bool hasFontAppearance = note.HasAppearance && note.Appearance.HasFontData;
				Font noteFont = null;
				if ( hasFontAppearance )
				{
					AppearanceData appData = new AppearanceData( );
					AppearancePropFlags dummy = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;
					look.ResolveNoteAppearance( note, ref appData, ref dummy, false, true );
					// The note's own font data, such as strikeout, is layered on the default note
					// font to give a new font measured here.
					noteFont = appData.CreateFont( defaultNoteFont );
				}

				if ( null == noteFont )
					noteFont = defaultNoteFont;

				// Measured without wrapping, so the height is one line; the width only limits the
				// measurement.
				Size size = Size.Ceiling( gr.MeasureString( note.Description, noteFont, availableArea.Width, stringFormat ) );
				
				// Add a little padding
				//
				size.Height += CalendarInfoNotesAreaUIElement.NoteBorderHeight;

				// Takes one matching element out of the kept list so it is not recreated on every
				// layout.
				CalendarInfoNoteItemUIElement elem = UIElement.ExtractExistingElement( childElems, typeof( CalendarInfoNoteItemUIElement ), true ) as CalendarInfoNoteItemUIElement;

				if ( null == elem )
					elem = new CalendarInfoNoteItemUIElement( this, note );
				else
					elem.Initialize( note );

				// Turn off multi-line and word wrap properties on the note elements
				// cause we don't want the note to wrap and take two lines.
				// 
				elem.MultiLine = false;
				elem.WrapText = false;

				elem.Rect = new Rectangle( availableArea.X, availableArea.Y, availableArea.Width, size.Height );

				this.ChildElements.Add( elem );

				// Each note uses its height plus 2 pixels of spacing; e.g. a 14-pixel line with 1
				// pixel border takes 17.
				availableArea.Height -= size.Height + CalendarInfoNotesAreaUIElement.InterNoteSpacingY;
				availableArea.Y      += size.Height + CalendarInfoNotesAreaUIElement.InterNoteSpacingY;

				// Dispose off the font.
				// 
				if ( noteFont != defaultNoteFont )
					noteFont.Dispose( );

				// Stops once the area is filled; a note that started near the bottom may still
				// extend past it.
				if ( availableArea.Height <= 0 )
					break;
			}

			// Dispose off any string formats we're creating.
			// 
			if ( null != stringFormat )
				stringFormat.Dispose( );
		}

		#endregion // PositionChildElements

		#region Constants

		private const int NoteBorderHeight   = 1;
		private const int InterNoteSpacingY  = 2;

		#endregion // Constants

		private TextUIElement textElement;
    }
}
