namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;


	/// <summary>
	/// A UIElement subclass representing the area on a CalendarCombo where DateButtons are placed; child elements are the actual DateButtons.
	/// </summary>
	public class DateButtonAreaUIElement : UIElement
	{
		#region Private Members
		// referenced here and in child DateButtonUIElements
		private UltraCalendarCombo owningControl = null;
		#endregion

		#region Constructor
		/// <summary>
		/// Class constructor. Initializes a new instance of the <see cref="DateButtonAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent UIElement of the <see cref="DateButtonAreaUIElement"/> class.</param>
		public DateButtonAreaUIElement(UIElement parent) : base(parent)
		{
			// The hosting control must be an UltraCalendarCombo or this cast throws.
			this.owningControl = (UltraCalendarCombo)this.ControlElement.UltraControl;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the BorderStyle of the element. Overridden to provide a Solid border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{ 
			get 
			{
				return UIElementBorderStyle.Solid;
			}
		}

		/// <summary>
		/// Gets the BorderSides of the element. Overridden to provide the top side.
		/// </summary>
		public override Border3DSide BorderSides 
		{ 
			get 
			{ 
				// Only a top border is drawn, separating the button row from the calendar above
				// it.
				return Border3DSide.Top;
			} 
		}

		#endregion
		
		#region Overrides
		/// <summary>
		/// Implements InitAppearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.owningControl.ResolveDateButtonAreaAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Overridden to position child elements. Called by the Rect property setter.
		/// </summary>
		protected override void PositionChildElements()
		{
			// position our date buttons from left to right
			UIElementsCollection oldChildren = this.ChildElements;
			// Clearing the collection makes ChildElements start a new list, while the old elements
			// stay available in oldChildren for reuse.
			this.childElementsCollection = null; 


			// get the interior area in which child elements are positioned from our inside borders rect (excludes border thickness)			
			Rectangle interiorArea = this.RectInsideBorders;


			// readjust interior area for date button area padding metrics
			UltraCalendarCombo.ComboMetricsClass metrics = this.owningControl.ComboMonthSizeInfo;
			// Padding is taken off both sides of each axis. For example, a height of 30 with a
			// padding of 3 leaves 24.
			interiorArea.Y += metrics.DateButtonAreaPadding.Height;
			interiorArea.Height -= metrics.DateButtonAreaPadding.Height * 2;
			interiorArea.X += metrics.DateButtonAreaPadding.Width;
			interiorArea.Width -= metrics.DateButtonAreaPadding.Width * 2;

			// With a zero interior no buttons are placed, so the old children are dropped and
			// nothing is drawn. A negative size is not caught by this check.
			if( interiorArea.Height == 0 || interiorArea.Width == 0 )
				return;


			// The spare pixels InterButtonSpacingExtra are handed out one per button starting from
			// the left. When the area is too small they widen the buttons; otherwise they shift
			// the buttons right. For example, 2 spare pixels with room to spare moves the first
			// two buttons 1 pixel each.
			bool tooSmall = metrics.IsDateButtonAreaTooSmall;
			int ibs = metrics.InterButtonSpacing;
			int extraExtent = tooSmall ? metrics.InterButtonSpacingExtra : 0;
			int extraPos = tooSmall ? 0 : metrics.InterButtonSpacingExtra;

			// create a date button element for each date button
			Size actualSize = metrics.DateButtonSizeActual;
			DateButtonUIElement dbElem;
			DateButton dateButton;
			Rectangle newRect;
			for( int i = 0; i < this.owningControl.DateButtons.Count; i++ )
			{
				dateButton = this.owningControl.DateButtons[i];

				// Hidden or null entries get no element and take no space, so the visible buttons
				// close up.
				if( dateButton == null || dateButton.Visible == false )
					continue;

				// first look in the existing element collection for an element that we can reuse
                dbElem = DateButtonAreaUIElement.ExtractExistingElement(oldChildren, typeof(DateButtonUIElement), true) as DateButtonUIElement;

				if( dbElem == null )
				{
					// since an existing child element was not found, create a new one
					dbElem = new DateButtonUIElement( this, dateButton );
				}
				else
				{
					// since an existing child element was found, reuse the element
					dbElem.Reset( dateButton );
				}
 
				// Each button starts one spacing to the right of the previous button's right edge,
				// so the first one is also inset by one spacing.
				newRect = new Rectangle( interiorArea.Location.X + ibs, interiorArea.Location.Y, actualSize.Width, actualSize.Height );

				if( tooSmall && extraExtent > 0 )
				{
					// we need to increase the width of the button if it's too small
					newRect.Width += 1;
					extraExtent--;
				}
				else if( !tooSmall && extraPos > 0 )
				{
					// we need to shift over to the right a pixel
					newRect.X += 1;
					extraPos--;
				}

				dbElem.Rect = newRect;
				// The next button is placed from this button's right edge, which includes any
				// extra pixel just added.
				interiorArea.X = newRect.Right;

				// Enabled state is worked out again on every layout, so it follows the current
				// state of the control.
				dbElem.Enabled = this.owningControl.IsDateButtonEnabled( dateButton );

				this.ChildElements.Add( dbElem );
			}

		}  
		#endregion

	}
}
