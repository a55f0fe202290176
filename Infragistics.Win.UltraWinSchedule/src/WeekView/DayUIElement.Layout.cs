using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.WeekView
{
	// The construction and layout half of the week view's day element: the day number on top,
	// then the day's holidays, appointments and notes stacked in the activity area below it.
	public partial class DayUIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the element for the specified date at the specified row and column of the week area.
		/// </summary>
		public DayUIElement( UIElement parent, DateTime date, int row, int col, DaySizeAndPositionInfo position ) : base( parent )
		{
			this.ReInitializeElement( date, row, col, position );
		}

		#endregion Constructor

		#region ReInitializeElement

		internal void ReInitializeElement( DateTime date, int row, int col, DaySizeAndPositionInfo position )
		{
			if ( this.day != null && this.date.Date != date.Date )
				this.day = null;

			this.date = date;
			this.row = row;
			this.col = col;
			this.position = position;
		}

		#endregion ReInitializeElement

		#region ActivityArea

		/// <summary>
		/// The part of the day below the day number that is still free for activities.
		/// </summary>
		internal Rectangle ActivityArea
		{
			get { return this.activityArea; }
		}

		internal void DecreaseActivityAreaHeight( int height )
		{
			height = Math.Max( 0, Math.Min( height, this.activityArea.Height ) );
			this.activityArea.Y += height;
			this.activityArea.Height -= height;
		}

		#endregion ActivityArea

		#region VerifyNoteUIElementRect

		// A note in edit mode may be larger than its day: it is moved back inside the week area.
		internal void VerifyNoteUIElementRect( ref Rectangle rect )
		{
			Rectangle area = this.Parent != null ? this.Parent.RectInsideBorders : this.Rect;

			if ( rect.Right > area.Right )
				rect.X = Math.Max( area.Left, area.Right - rect.Width );

			if ( rect.Bottom > area.Bottom )
				rect.Y = Math.Max( area.Top, area.Bottom - rect.Height );
		}

		#endregion VerifyNoteUIElementRect

		#region PositionChildElements

		/// <summary>
		/// Lays out the day number and the day's activities.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraWeekView wc = (UltraWeekView)this.Control;
			this.defaultPadding = wc.GetDefaultPaddingConst();
			this.interActivityPadding = wc.GetInterActivityPaddingConst();
			this.horizontalPadding = 1;
			this.moreActivityIndicatorVisible = false;

			Rectangle bounds = this.RectInsideBorders;
			int headerHeight = Math.Max( wc.MeasureString( "Wj", this ).Height, this.GetImageHeight() )
				+ wc.DayNumberHeightPadding + wc.GetDayNumberBorderPaddingConst();
			Rectangle headerRect = new Rectangle( bounds.Left, bounds.Top, bounds.Width, Math.Min( headerHeight, bounds.Height ) );

			this.CreateDayNumberUIElement( oldElements, headerRect, this.GetDisplayString() );

			int top = headerRect.Bottom + this.interActivityPadding;
			this.activityArea = new Rectangle( bounds.Left, top, bounds.Width, Math.Max( 0, bounds.Bottom - top ) );

			if ( !wc.DisplayActivityInDay( this.Date ) )
				return;

			Day dayInfo = wc.CalendarInfo.GetDay( this.Date, false );
			if ( dayInfo == null )
				return;

			if ( ( wc.ActivityDisplayStyle & ActivityDisplayStyleEnum.Holidays ) != 0 )
			{
				foreach ( Holiday holiday in dayInfo.Holidays )
				{
					if ( holiday.Visible )
						this.AddHolidayUIElement( oldElements, holiday );
				}
			}

			if ( ( wc.ActivityDisplayStyle & ActivityDisplayStyleEnum.Appointments ) != 0 )
			{
				foreach ( Appointment appointment in dayInfo.Appointments )
				{
					if ( !appointment.Visible )
						continue;

					if ( this.Owner != null && !appointment.IsAssociatedWithOwner( this.Owner ) )
						continue;

					this.AddAppointmentUIElement( oldElements, appointment );
				}
			}

			if ( ( wc.ActivityDisplayStyle & ActivityDisplayStyleEnum.Notes ) != 0 )
			{
				foreach ( Note note in dayInfo.Notes )
				{
					if ( !note.Visible )
						continue;

					if ( this.Owner != null && !note.IsAssociatedWithOwner( this.Owner ) )
						continue;

					// The week area creates the note elements; a note without one is not shown.
					if ( this.Parent.GetDescendant( typeof( Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement ), note ) == null )
						continue;

					this.AddNoteUIElement( oldElements, note );
				}
			}
		}

		#endregion PositionChildElements
	}
}
