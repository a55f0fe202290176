using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// Drop-down element that stacks the month area at the top and the date button area below it.
	/// When the combo shows them, it also places the two month scroll buttons over the month
	/// header.
	/// </summary>
	public class UltraCalendarDropDownUIElement : ControlUIElementBase
	{
		private Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthAreaUIElement monthArea = null;

		public UltraCalendarDropDownUIElement( UltraCalendarDropDownControl containingControl, 
			IUltraControl owningControl ) : 
			base( containingControl, owningControl )
		{
		}

		private UltraCalendarCombo CalendarCombo
		{
			get
			{
				return (UltraCalendarCombo)base.UltraControl;
			}
		}

		private UltraCalendarDropDownControl DropDownControl
		{
			get
			{
				return (UltraCalendarDropDownControl)this.Control;
			}
		}

		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{ 
				return this.CalendarCombo.BorderStyleDropDownResolved;
			}
		}

		protected override void InitAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			// In this situation we should use the Calendar's resolved colors
			this.CalendarCombo.ResolveCalendarAppearance( ref appearance, ref requestedProps );
		}
		
		protected override void PositionChildElements()
		{
			// The child list is rebuilt on every layout pass. The old collection is kept so that
			// existing scroll button and date area elements are reused rather than recreated.
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;
			// The month area is created once and held in a field, so it is reused directly instead
			// of being extracted from the old list.
			if ( this.monthArea == null )
			{
				this.monthArea = new Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthAreaUIElement( this );
			} //if
			
			UltraCalendarCombo.ComboMetricsClass areaSizes = this.CalendarCombo.ComboMonthSizeInfo;
			
			if (this.Rect.Width != this.Control.Bounds.Width ||
				this.Rect.Height != this.Control.Bounds.Height)
				this.Rect = new Rectangle(this.Rect.X, this.Rect.Y, this.Control.Bounds.Width, this.Control.Bounds.Height);
			
			Rectangle available = this.RectInsideBorders;
			Size monthHeaderSize = areaSizes.TotalCalendarSize;

			// The month area takes the full calendar size at the top-left of the inside-border
			// area. Only the space below it is left for the date button area.
			monthArea.Rect = new Rectangle( available.Location, monthHeaderSize );

			// Adjust the available area based on the calendar area's height
			available.Height -= monthHeaderSize.Height;
			available.Y += monthHeaderSize.Height;

			base.ChildElements.Add( monthArea );

			// if the calendarcombo has scroll buttons visible and dimension specified
			if ( this.CalendarCombo.ScrollButtonsVisible && 
				this.CalendarCombo.MonthDimensionsResolved.Width > 0 &&
				this.CalendarCombo.MonthDimensionsResolved.Height > 0 )
			{
				Rectangle monthHeaderRect = this.monthArea.RectInsideBorders;
				int headerPaddingX = areaSizes.MonthHeaderPadding.Width;
				int headerPaddingY = areaSizes.MonthHeaderPadding.Height;
				// Half of the header border width is used as the inset on each side.
				int borderWidth = areaSizes.BorderWidth( this.CalendarCombo.BorderStyleMonthHeaderResolved, false ).Width / 2;
				// The buttons are square, and both sides come from the Width of ScrollButtonSize.
				int scrollButtonHeight = areaSizes.ScrollButtonSize.Width;

				// Example: header Left 0, Right 200, padding 4, half border 2, button 16. The left
				// button X is 0+4+2=6 and the right button X is 200-2-(4+16)=178, so each button
				// sits 6 pixels in from its edge.
				Rectangle leftButtonRect = new Rectangle(
					monthHeaderRect.Left + headerPaddingX + borderWidth,
					monthHeaderRect.Top + headerPaddingY + borderWidth,
					scrollButtonHeight,
					scrollButtonHeight );
				Rectangle rightButtonRect = new Rectangle(
					monthHeaderRect.Right - borderWidth - (headerPaddingX + scrollButtonHeight),
					monthHeaderRect.Top + borderWidth + headerPaddingY,
					scrollButtonHeight,
					scrollButtonHeight );

				// For the left scroll button
				Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthScrollButtonUIElement scrollButton;
				// Buttons are matched by their ScrollButton context, so the left and right buttons
				// are each reused from the old list.
				scrollButton = ExtractScrollElement(System.Windows.Forms.ScrollButton.Left, oldElements);
				if (scrollButton == null)
					scrollButton = new Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthScrollButtonUIElement( this, System.Windows.Forms.ScrollButton.Left );

				// Enabled is re-evaluated on every layout, so a reused button follows the combo's
				// current CanScroll answer.
				scrollButton.Enabled = this.CalendarCombo.CanScroll( System.Windows.Forms.ScrollButton.Left );
				scrollButton.Rect = leftButtonRect;
				base.ChildElements.Add( scrollButton );

				// For the right scroll button
				scrollButton = ExtractScrollElement(System.Windows.Forms.ScrollButton.Right, oldElements);
				if (scrollButton == null)
					scrollButton = new Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthScrollButtonUIElement( this, System.Windows.Forms.ScrollButton.Right );

				scrollButton.Enabled = this.CalendarCombo.CanScroll( System.Windows.Forms.ScrollButton.Right );
				scrollButton.Rect = rightButtonRect;
				base.ChildElements.Add( scrollButton );
			} //if	

			// Ask the calendar combo whether the footer area should be shown.
			if ( this.CalendarCombo.DateButtonAreaVisible == false )
				return;

			Size spacing = areaSizes.DateButtonAreaSpacing;

			// Calculate the rectangle for the date button area including spacing
			Point origin = new Point (
				available.Location.X + spacing.Width,
				available.Location.Y + spacing.Height );
			// Only the origin depends on the remaining area. The size always comes from
			// DateButtonAreaSize, however much space is left.
			available = new Rectangle( origin, areaSizes.DateButtonAreaSize );

			// Do not bother with the button area if it has 0 height or width
			if ( available.Height == 0 || available.Width == 0 )
				return;

			// Extract possibly existing date button area element
			DateButtonAreaUIElement dateArea = UIElement.ExtractExistingElement(
				oldElements, typeof( DateButtonAreaUIElement ), true ) as DateButtonAreaUIElement;
			// Create Date button area element if not already exists
			if ( dateArea == null )
				dateArea = new DateButtonAreaUIElement( this );

			// Set the position of the day button area element
			dateArea.Rect = available;

			// Add the day area to the child elements collection
			base.ChildElements.Add( dateArea );
		} //PositionChildElements

		/// <summary>
		/// Returns the first old element whose ScrollButton context equals the requested direction,
		/// or null if there is none. The cast assumes any element carrying that context is a
		/// MonthScrollButtonUIElement.
		/// </summary>
		private static Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthScrollButtonUIElement  ExtractScrollElement(System.Windows.Forms.ScrollButton scrollButton, UIElementsCollection oldElements)
		{
			foreach(UIElement element in oldElements)
			{
				if (scrollButton.Equals(element.GetContext(typeof(System.Windows.Forms.ScrollButton))) )
					return (Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthScrollButtonUIElement)element;
			}
			return null;
		}
	} //UltraCalendarDropDownUIElement
}
