using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// Scroll button element representing the ability to scroll the grouped day view columns
	/// </summary>
	public class GroupScrollButtonUIElement : ScrollButtonUIElement
	{
		/// <summary>
		/// Gap in pixels on each side of the button.
		/// </summary>
		internal const int PADDING = 1;
		internal const int MAXHEIGHT = 16;

		/// <summary>
		/// Creates a new instance of the <see cref="GroupScrollButtonUIElement"/>
		/// </summary>
		public GroupScrollButtonUIElement(UIElement parent, ScrollButton scrollButtonType)
			: base( parent, scrollButtonType )
		{
		}

		/// <summary>
		/// Draws the background color of the element.
		/// </summary>
		/// <param name="drawParams">Parameters which determine how the element is drawn.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams ) 
		{
			// do not draw background
		}

		/// <summary>
		/// Draws the image background of the element.
		/// </summary>
		/// <param name="drawParams">Parameters which determine how the element is drawn.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams ) 
		{
			// do not draw image background
		}

		/// <summary>
		/// Draws the element as a native themed element if supported by the operating system.
		/// </summary>
		/// <param name="drawParams">Parameters which determine how the element is drawn.</param>
		/// <returns><b>true</b> if the element has been drawn as a native themed element; otherwise, <b>false</b>.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams ) 
		{
			return false;
		}

		/// <summary>
        /// Called when this element is clicked.
		/// </summary>
		protected override void OnClick()
		{
			// The position only moves by one group per click; the dayView property controls its
			// limits.
			base.OnClick ();

			UltraDayView dayView = this.Control as UltraDayView;
			if ( dayView != null )
			{
				if ( this.ScrollButtonType == ScrollButton.Left )
				{
					dayView.GroupScrollPosition -= 1;
				}
				else
				{
					dayView.GroupScrollPosition += 1;
				}
			}

		}

		/// <summary>
		/// Returns the UIElementButtonStyle for this button element.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.WindowsVistaCompactButton; }
		}

		/// <summary>
		/// Creates a new ScrollButtonUIElement and adds it to the specified elementTree
		/// </summary>
		internal static int AddScrollButton ( UIElement parent, UIElementsCollection oldElements, Rectangle rectInsideBorders, bool isFirstVisibleHeader )
		{
			UltraDayView dayView = parent.Control as UltraDayView;
			if ( dayView == null )
				return 0;

			bool enabled;

			// get the new rectangle
			Rectangle rect = rectInsideBorders;
            // Button is square, at most MAXHEIGHT pixels and two less than the available height,
            // centered vertically.
            int padding = Math.Min(MAXHEIGHT, rectInsideBorders.Height - 2);
            rect.Width = padding;
			rect.Height = padding;
			rect.Y += (rectInsideBorders.Height - padding)/2;

			if ( isFirstVisibleHeader )
			{
				// The left button is disabled at the first position and the right one at
				// LargestGroupScrollPosition.
				enabled = dayView.GroupScrollPosition > 0;
				
				rect.X += PADDING;
				
				// Decrease the width and adjust X pos of the original rectInsideBorders
				rectInsideBorders.Width -= ( rect.Width + ( PADDING * 2 ) );
				rectInsideBorders.X += ( rect.Width + ( PADDING * 2 ) );
			}
			else
			{
				enabled = dayView.GroupScrollPosition < dayView.LargestGroupScrollPosition;
				
				rect.X = rectInsideBorders.Right - ( rect.Width + PADDING );

				// Decrease the width of the original rectInsideBorders
				rectInsideBorders.Width -= ( rect.Width + ( PADDING * 2 ) );
			}
			

			// look for an existing scroll button element
			GroupScrollButtonUIElement buttonElement = (GroupScrollButtonUIElement)UIElement.ExtractExistingElement(oldElements, typeof(GroupScrollButtonUIElement), true);

			// if there was no existing element, create a new one
			if (buttonElement == null)
				buttonElement = new GroupScrollButtonUIElement( parent, isFirstVisibleHeader ? ScrollButton.Left : ScrollButton.Right );

			buttonElement.DrawFilledScrollArrow = enabled;

			buttonElement.Enabled = enabled;

			// set the rectangle of the element
			buttonElement.Rect = rect;

			// add the element to the collection
			parent.ChildElements.Add( buttonElement );

			// Horizontal space taken, button width plus padding on both sides, e.g. 16 + 2 = 18.
			return rect.Width + ( PADDING * 2 );
		}
	}
}
