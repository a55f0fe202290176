namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinScrollBar;
	using Infragistics.Win.UltraWinSchedule;

    /// <summary>
    /// Container for a collection of <see cref="OwnerUIElement"/> objects.
    /// </summary>
    /// <seealso cref="OwnerUIElement"/>
    public class OwnerAreaUIElement : UIElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OwnerAreaUIElement"/> class
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public OwnerAreaUIElement(UIElement parent)
            : base(parent)
        {
        }



        internal int HorizontalScrollPos
        {
            get
            {
                return this.UltraMonthViewSingleBase.HorizontalScrollPos;
            }
        }


        /// <summary>
        /// Gets the associated <see cref="UltraMonthViewSingleBase"/>.
        /// </summary>
        public UltraMonthViewSingleBase UltraMonthViewSingleBase
        {
            get
            {
                // cast the Control only once and then reuse the result
                if (this.ultraMonthViewSingleBase == null)
                    this.ultraMonthViewSingleBase = this.Control as UltraMonthViewSingleBase;

                return this.ultraMonthViewSingleBase;
            }
        }


        UltraMonthViewSingleBase ultraMonthViewSingleBase = null;


        /// <summary>
        /// Initializes the <see cref="Infragistics.Win.UIElement.ChildElements"/> collection of this element.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method is called by the control's UI Element framework as needed when an element needs to 
        /// scroll its child elemnts into view and therefore needs to know the extent of its child elements region.</p>
        /// <p class="body">In an override of this method, you can override how child elements will be positioned. This will typically involve
        /// creating child elements for which memory objects exist for, for example creating row elements for subrows in the row collection,
        /// and positioning those elements, giving each one specific bounds. You can also add special child elements here, such as a scrollbar
        /// element, a border element, etc.
        /// </p>
        /// <p class="body">Note that child elements are created and added on an as needed basis and therefore not all elements that are visible
        /// within an element will neccessarily have been added to the element's <b>ChildElements</b> collection when this OnAfterPositionChildren
        /// method is called. The default implementation of this method will use the virtual <see cref="Infragistics.Win.UIElement.ChildElementsCollection"/>
        /// to get a recycled child element if it is not currently visible. In addition, the method will take any 'leftover' old elements
        /// and add them to the ExtraElementCache associated with the specific UIElement type. These cached elements can get recycled when
        /// and if they are needed later.</p>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UIElement.OnAfterPositionChildren"/>
        /// <seealso cref="Infragistics.Win.UIElement.PositionChildElements"/>
        /// <seealso cref="Infragistics.Win.UIElement.VerifyChildElements"/>
        /// <seealso cref="Infragistics.Win.UIElement.ChildElements"/>
        protected override void PositionChildElements()
        {
			// Keep the previous children so their owner and scroll bar elements can be reused
			// instead of created again.
			UIElementsCollection oldElements = this.childElementsCollection;

			// we do not want to recycle any elements as we will need them now, so clear the member variable
			this.childElementsCollection = null;	

			Rectangle rectInsideBorders = this.RectInsideBorders;
			UltraMonthViewSingleBase monthViewSingleBase2 = this.UltraMonthViewSingleBase;
			UltraCalendarInfo info = monthViewSingleBase2.CalendarInfo;

			// Read from the cached field, so the UltraMonthViewSingleBase getter above must
			// already have run, which it has two lines earlier.
			bool isScrollBarVisible = this.ultraMonthViewSingleBase.ShouldDisplayHorizontalScrollBar;
			int scrollBarHeight = isScrollBarVisible ? SystemInformation.HorizontalScrollBarHeight : 0;

			int horizontalScrollPos = this.HorizontalScrollPos;

			// track the x pos of the next ownere
			int nextOwnerPos = 0;

			// Start at the scroll position, so owners scrolled off to the left get no element;
			// with zero visible owners no children are added at all.
			for (int i = horizontalScrollPos; i < monthViewSingleBase2.CalendarInfo.VisibleOwners.Count; i++)
			{
				// get the real index 
				int ownerIndex = i - horizontalScrollPos;

				// if we are already drawn the max number of visible owners, bail out
				if (ownerIndex >= monthViewSingleBase2.VisibleOwnerCountResolved)
					break;

				Owner currOwner = info.VisibleOwners[i];

				// Reuse a leftover owner element when one exists, otherwise create one; either way
				// it is bound to this owner and slot.
				OwnerUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(OwnerUIElement), true) as OwnerUIElement;
				if (element == null)
					element = new OwnerUIElement(this, currOwner, ownerIndex);
				else
					element.Initialize(currOwner, ownerIndex);

				Rectangle ownerRect = rectInsideBorders;

				ownerRect.Width = monthViewSingleBase2.GetOwnerColumnWidth(ownerIndex);
				// Columns are placed left to right, each one starting where the previous column
				// plus its spacing ended.
				ownerRect.X += nextOwnerPos;
				nextOwnerPos += ownerRect.Width;

				// The last visible column takes all remaining width so rounding in the column
				// widths leaves no gap at the right edge; only the other columns add the
				// inter-owner spacing.
				if (ownerIndex == monthViewSingleBase2.VisibleOwnerCountResolved - 1)
					ownerRect.Width = rectInsideBorders.Right - ownerRect.X;
				else
					nextOwnerPos += UltraMonthViewSingleBase.INTER_OWNER_HORIZONTAL_SPACING;

				// Reserve the scroll bar strip at the bottom of each owner column.
				ownerRect.Height -= scrollBarHeight;

				element.Rect = ownerRect;
				this.ChildElements.Add(element);


				if (!isScrollBarVisible)
					continue;


				// the scrollbar sits below the owner across the full width
				Rectangle scrollbarRect = rectInsideBorders;
				// Every owner column has the same bottom, so the scroll bar Y is the same on each
				// pass.
				scrollbarRect.Y = ownerRect.Bottom;
				scrollbarRect.Height = scrollBarHeight;

				// This runs once per visible owner; after the first pass ExtractExistingElement
				// finds nothing left, so later passes create new ScrollBarUIElement instances with
				// the same rectangle.
				this.AddHorizontalScrollbarUIElement(oldElements, scrollbarRect);
			}
        }


		/// <summary>
		/// Adds the shared horizontal scroll bar, reusing an old ScrollBarUIElement when one is
		/// available.
		/// </summary>
		private void AddHorizontalScrollbarUIElement(UIElementsCollection oldElements, Rectangle rect)
		{
			ScrollBarUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(ScrollBarUIElement), true) as ScrollBarUIElement;

			if (element == null)
				element = new ScrollBarUIElement(this, this.UltraMonthViewSingleBase.HorizontalScrollbar);

			element.Rect = rect;

			this.ChildElements.Add(element);
		}

    }
}
