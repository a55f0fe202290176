using Infragistics.Win;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// Element representing the header area which is divided between the DayHeaderArea and the AllDayArea
	/// elements
	/// </summary>
	public class HeadingAreaUIElement : UIElement
	{
		/// <summary>
		/// Creates a new instance of the <see cref="HeadingAreaUIElement"/> class.
		/// </summary>
		public HeadingAreaUIElement(UIElement parent) : base( parent )
		{}

		#region Overrides

		#region DrawImageBackground

		/// <summary>
		/// Draws the image background of the element.
		/// </summary>
		/// <param name="drawParams">Parameters which determine how the element is drawn.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams ) 
		{
			// do nothing
		}

		#endregion // DrawImageBackground

		#region DrawBorders

		/// <summary>
		/// Draws the border of the element.
		/// </summary>
		/// <param name="drawParams">Parameters which determine how the element is drawn.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBorders

		#region DrawForeground

		/// <summary>
		/// Draws the foreground of the element.
		/// </summary>
		/// <param name="drawParams">Parameters which determine how the element is drawn.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// do not draw any foreground
		}

		#endregion // DrawForeground

		#region DrawBackColor

		/// <summary>
		/// Draws the background color of the element.
		/// </summary>
		/// <param name="drawParams">Parameters which determine how the element is drawn.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// don't do anything
		}

		#endregion // DrawBackColor

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// get the container grid
			UltraDayView dayView = this.DayView;

			// get the existing day view elements from our element collection
			UIElementsCollection oldElements = this.ChildElements;

			// need to clear the collection so that we can contain the elements appropriately.
			// Do NOT cache the element collection in 
			// the local variable as the line below will cause the
			// element collection to be re-initialized thus not being the
			// same instance
			//
			this.childElementsCollection = null;

			// create the header area element
			DayHeaderAreaUIElement dayHeaderAreaElement = (DayHeaderAreaUIElement)UIElement.ExtractExistingElement(oldElements, typeof(DayHeaderAreaUIElement), true);

			// if there was no existing element, create a new one
			if (dayHeaderAreaElement == null)
				dayHeaderAreaElement = new DayHeaderAreaUIElement( this );

			Rectangle rectInsideBorders = this.RectInsideBorders;
			Rectangle newRect = rectInsideBorders;
			// Height covers the day header, the owner header and one pixel for the border.
			newRect.Height = dayView.DayHeaderHeight + dayView.OwnerHeaderHeight + 1; // added one for the non-client border

			dayHeaderAreaElement.Rect = newRect;
			this.ChildElements.Add( dayHeaderAreaElement );

			// Without all-day events the heading area holds only the day headers.
			if ( dayView.CalendarInfo.AllowAllDayEvents)
			{
				// similarly, get the all day event area element
				AllDayEventAreaUIElement apptAreaElement = (AllDayEventAreaUIElement)UIElement.ExtractExistingElement(oldElements, typeof(AllDayEventAreaUIElement), true);

				// if there was no existing element, create a new one
				if (apptAreaElement == null)
				{
					apptAreaElement = new AllDayEventAreaUIElement( this );
				}

				Rectangle temp1 = rectInsideBorders;
				temp1.Y += newRect.Height;
				// The all-day area takes all height below the day header area.
				temp1.Height -= newRect.Height;

				apptAreaElement.Rect = temp1;
				this.ChildElements.Add( apptAreaElement );
			}
			
		}

		#endregion // PositionChildElements

		#endregion // Overrides

		#region Non-Public Methods

		#region DayView

		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView)this.Control;
			}
		}

		#endregion // DayView
		#endregion // Non-Public Methods
	}
}
