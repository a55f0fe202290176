namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	using System;
	using System.Drawing;

	// The construction half of the single-month view's day element and its multi-day activity area:
	// the part of the day below the day number that multi-day and single-day activities fill from
	// the top down.
	public partial class DayUIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the element for the specified date at the specified visible position of its week.
		/// </summary>
		public DayUIElement( UIElement parent, int visiblePosition, System.DateTime date ) : base( parent )
		{
			this.InitDate( visiblePosition, date );
		}

		#endregion Constructor

		#region MultiDayActivityArea

		/// <summary>
		/// The free area for activities; until activities have been placed it is the whole day below
		/// the day number.
		/// </summary>
		internal Rectangle MultiDayActivityArea
		{
			get
			{
				if ( this.multiDayActivityArea.IsEmpty )
				{
					UltraMonthViewSingleBase control = (UltraMonthViewSingleBase)this.Control;
					Rectangle bounds = this.RectInsideBorders;
					int dayNumberPadding = control.GetDayNumberBorderPaddingConst();
					int top = bounds.Top + dayNumberPadding + control.DayNumberHeightPadding
						+ control.MeasureString( "Wj", this ).Height + dayNumberPadding;

					this.multiDayActivityArea = new Rectangle( bounds.Left, top, bounds.Width, Math.Max( 0, bounds.Bottom - top ) );
				}

				return this.multiDayActivityArea;
			}
		}

		internal void DecreaseMultiDayActivityAreaHeight( int height )
		{
			Rectangle area = this.MultiDayActivityArea;

			height = Math.Max( 0, Math.Min( height, area.Height ) );
			area.Y += height;
			area.Height -= height;

			// An area used up entirely stays zero high instead of being taken as not yet computed.
			this.multiDayActivityArea = area;
		}

		#endregion MultiDayActivityArea

		#region VerifyNoteUIElementRect

		// A note in edit mode may be larger than its day: it is moved back inside the month area.
		internal void VerifyNoteUIElementRect( ref Rectangle rect )
		{
			UIElement area = this.GetAncestor( typeof( MonthAreaUIElement ) );
			Rectangle bounds = area != null ? area.RectInsideBorders : this.Parent.RectInsideBorders;

			if ( rect.Right > bounds.Right )
				rect.X = Math.Max( bounds.Left, bounds.Right - rect.Width );

			if ( rect.Bottom > bounds.Bottom )
				rect.Y = Math.Max( bounds.Top, bounds.Bottom - rect.Height );
		}

		#endregion VerifyNoteUIElementRect
	}

	public partial class WeekUIElement
	{
		// Keeps a multi-day bar inside the week, the given margin away from its right edge.
		private void AdjustActivityRect( ref Rectangle rect, int margin )
		{
			Rectangle week = this.RectInsideBorders;
			int right = week.Right - margin;

			if ( rect.Right > right )
				rect.Width = Math.Max( 0, right - rect.Left );
		}
	}
}
