using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    /// <summary>
    /// The MonthViewSingle OwnerUIElement for the MonthViewSingle control.
    /// </summary>
    public class OwnerUIElement : UIElement
    {
        #region Private Variables

        private Owner owner = null;
        private int visiblePosition = -1;

        private UltraMonthViewSingleBase ultraMonthViewSingleBase = null;
        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="parent">Parent's UIElement.</param>
        /// <param name="owner"></param>
        /// <param name="visiblePosition"></param>
        public OwnerUIElement(UIElement parent, Owner owner, int visiblePosition) : base(parent)
        {
            this.Initialize(owner, visiblePosition);
        }
        #endregion Constructor

        #region Methods

        #region Initialize()
        /// <summary>
        /// Initializes the owner and visible position of this element.
        /// </summary>
        public void Initialize(Owner owner, int visiblePosition)
        {
            this.owner = owner;
            this.visiblePosition = visiblePosition;
            // The owner is also set as the primary context, which the other owner elements do not
            // do.
            this.PrimaryContext = owner;
        }
        #endregion Initialize()

        #endregion Methods

        #region Properties

        #region Owner

        /// <summary>
        /// Returns an Owner representing the Owner contained in this UIElement.
        /// </summary>
        public Owner Owner
        {
            get
            {
                return this.owner;
            }
        }
        #endregion Owner

        #region UltraMonthViewSingleBase
        /// <summary>
        /// Returns a reference to the <b>UltraMonthViewSingleBase</b> control.
        /// </summary>
        public UltraMonthViewSingleBase UltraMonthViewSingleBase
        {
            get
            {
                if (this.ultraMonthViewSingleBase == null)
                    this.ultraMonthViewSingleBase = this.Control as UltraMonthViewSingleBase;

                return this.ultraMonthViewSingleBase;
            }
        }
        #endregion UltraMonthViewSingleBase

        #region VisiblePosition
        /// <summary>
        /// Returns an the visible position of this owner in the Owners array.
        /// </summary>
        public int VisiblePosition
        {
            get
            {
                return this.visiblePosition;
            }
        }
        #endregion VisiblePosition

        #region Base Class Overrides

        #region PositionChildElements

        /// <summary>
        /// Position child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = this.childElementsCollection; // Get the current (old) element collection...
            this.childElementsCollection = null;   // We can't just use .ChildElements, because that'll cause a recursive loop
            Rectangle rect = this.RectInsideBorders;

            // Define the top and left offsets...            
            int leftOffset = 0;
            int topOffset = 0;


            #region OwnerHeaderUIElement

            // The header height is 0 when owner headers are hidden, so the areas below start at
            // the top.
            int ownerHeaderHeight = this.AddOwnerHeaderUIElement(oldElements, rect);

            // Adjust the top coordinate and rectangle height and tack on the header spacing...
            topOffset += ownerHeaderHeight;
            //
            //Adjust the start of the rectangle the we'll use for the WeekAreaUIElement
            // to not overlap with the OwnerUIElement
            Rectangle weekAreaRect = rect;
            // Only Y is shifted and the height stays the same. The day-of-week headers use only
            // the top and width, and the rect is rebuilt below.
            weekAreaRect.Y += topOffset;
            #endregion OwnerHeaderUIElement


            #region DayOfWeekHeaderArea
            int dayOfWeekHeaderAreaHeight = AddDayOfWeekHeaderAreaUIElement(oldElements, weekAreaRect);

            // Adjust the top coordinate and rectangle height and tack on the weekarea spacing...
            topOffset += dayOfWeekHeaderAreaHeight;

            // Adjust the start of the rectangle the we'll use for the WeekAreaUIElement
            // to not overlap with the OwnerUIElement
            weekAreaRect = rect;
            weekAreaRect.Y += topOffset;
            weekAreaRect.Height -= topOffset;

            #endregion DayOfWeekHeaderArea


            #region PreWeekArea

            int preWeekAreaWidth = AddPreWeekAreaUIElement(oldElements, weekAreaRect);

            // Adjust the left coordinate and rectangle width and tack on the dayofwweek header spacing...
            leftOffset += preWeekAreaWidth;

            // The pre-week area appears only on position 0 with week numbers visible. Otherwise
            // weekAreaRect already has the correct top offset.
            if (leftOffset > 0)
            {
                // Adjust the start of the rectangle the we'll use for the WeekAreaUIElement
                // to not overlap with the OwnerUIElement and the PreDayAreaUIElement
                weekAreaRect = rect;
                weekAreaRect.X += leftOffset;
                weekAreaRect.Y += topOffset;
                weekAreaRect.Width -= leftOffset;
                weekAreaRect.Height -= topOffset;
            }
            #endregion PreWeekArea

            #region WeekAreaUIElement
            UIElement viewAreaUIElement = null;

            // Only these two control types get a view area. Any other type leaves
            // viewAreaUIElement null, and setting its Rect throws.
            if (this.UltraMonthViewSingleBase is UltraMonthViewSingle)
            {
                // Create a new MonthAreaUIElmenet to reflect the visible UltraMonthViewSingle control                
                MonthAreaUIElement monthAreaUIElement = UIElement.ExtractExistingElement(oldElements, typeof(MonthAreaUIElement), true) as MonthAreaUIElement;

                if (monthAreaUIElement == null)
                    monthAreaUIElement = new MonthAreaUIElement(this);

                viewAreaUIElement = monthAreaUIElement;
            }
            else if (this.UltraMonthViewSingleBase is UltraWeekView)
            {
                // Create a new Infragistics.Win.UltraWinSchedule.WeekView.WeekAreaUIElmenet to reflect the visible UltraWeekView control
                UltraWeekView weekView = this.UltraMonthViewSingleBase as UltraWeekView;
                Infragistics.Win.UltraWinSchedule.WeekView.WeekAreaUIElement weekAreaUIElement = UIElement.ExtractExistingElement(oldElements, typeof(Infragistics.Win.UltraWinSchedule.WeekView.WeekAreaUIElement), true) as Infragistics.Win.UltraWinSchedule.WeekView.WeekAreaUIElement;

                if (weekAreaUIElement == null)
                    weekAreaUIElement = new Infragistics.Win.UltraWinSchedule.WeekView.WeekAreaUIElement(this, weekView.VisibleWeek);

                viewAreaUIElement = weekAreaUIElement;
            }

            viewAreaUIElement.Rect = weekAreaRect;
            this.ChildElements.Add(viewAreaUIElement);
            #endregion WeekAreaUIElement

        }
        #endregion PositionChildElements

        #region InitAppearance

        /// <summary>
        /// Initializes appearance data for this element
        /// </summary>
        /// <param name="appearance">Appearance data to initialize</param>
        /// <param name="requestedProps">Properties that need values</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.UltraMonthViewSingleBase.ResolveOwnerHeaderAppearance(this.Owner, ref appearance, ref requestedProps);
        }
        #endregion InitAppearance

        #region BorderStyle
        /// <summary>
        /// Indicates what type of border this pane has.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }
        #endregion BorderStyle

        #endregion Base Class Overrides

        #endregion Properties

        #region Private Methods

        #region AddOwnerHeaderUIElement

        private int AddOwnerHeaderUIElement(UIElementsCollection oldElements, Rectangle rect)
        {
            // Exit if we should not show the owner header...
            if ( !this.UltraMonthViewSingleBase.ShowOwnerHeaderResolved )
                return 0;

            // Create a new OwnerHeaderUIElement...
            OwnerHeaderUIElement ownerHeaderUIElement = UIElement.ExtractExistingElement(oldElements, typeof(OwnerHeaderUIElement), true) as OwnerHeaderUIElement;

            if (ownerHeaderUIElement == null)
                ownerHeaderUIElement = new OwnerHeaderUIElement(this, owner, visiblePosition);
            else
                ownerHeaderUIElement.Initialize(owner, visiblePosition);

            // Calculate the rectangle height for the owner header...
            int ownerHeaderHeight = this.UltraMonthViewSingleBase.OwnerHeaderHeight;            

            // Setup the rectangle for the owner header...
            Rectangle headerAreaRect = rect;
            // The header spans the full width, even on positions that later get a pre-week area
            // below it.
            headerAreaRect.Height = ownerHeaderHeight;
                    
            // Set the rectangle and add the element to the <b>OwnerUIElement</b>'s <b>Children</b>...
            ownerHeaderUIElement.Rect = headerAreaRect;
            this.ChildElements.Add(ownerHeaderUIElement);

            return ownerHeaderHeight;
        }
        #endregion AddOwnerHeaderUIElement

        #region AddDayOfWeekHeaderAreaUIElement

        private int AddDayOfWeekHeaderAreaUIElement(UIElementsCollection oldElements, Rectangle rect)
        {
            // Exit if this is not a UltraMonthViewSingle control...
            if (!(this.UltraMonthViewSingleBase is UltraMonthViewSingle))
                return 0;

            UltraMonthViewSingle uvs = this.UltraMonthViewSingleBase as UltraMonthViewSingle;

            // Exit if the day-of-week headers are not visible...
            if (!uvs.DayOfWeekHeadersVisible)
                return 0;

            Rectangle dayOfWeekHeadersRect = uvs.GetGenericDayOfWeekHeaderRect();
            // Only the height of the generic rect is used. The position and width come from this
            // owner's area.
            dayOfWeekHeadersRect = new Rectangle(rect.Left, rect.Top, rect.Width, dayOfWeekHeadersRect.Height);

            DayOfWeekHeaderAreaUIElement dayOfWeekhHeaderAreaUIElement = this.GetDayOfWeekHeaderAreaUIElement(oldElements);
            dayOfWeekhHeaderAreaUIElement.Rect = dayOfWeekHeadersRect;

            this.ChildElements.Add(dayOfWeekhHeaderAreaUIElement);

            return dayOfWeekHeadersRect.Height;
        }
        #endregion AddDayOfWeekHeaderAreaUIElement

        #region AddPreWeekAreaUIElement

        private int AddPreWeekAreaUIElement(UIElementsCollection oldElements, Rectangle rect)
        {
            // Exit if this is not a UltraMonthViewSingle control...
            if (!(this.UltraMonthViewSingleBase is UltraMonthViewSingle) ||
                this.visiblePosition != 0)
                return 0;

            UltraMonthViewSingle uvs = this.UltraMonthViewSingleBase as UltraMonthViewSingle;

            // Exit if the preweekarea is not visible...
            if (!uvs.WeekNumbersVisible)
                return 0;

            int preWeekAreaWidth = uvs.GetPreWeekAreaWidth();
            rect.Width = preWeekAreaWidth;

            PreWeekAreaUIElement preWeekAreaUIElement = this.GetPreWeekAreaUIElement(oldElements);
            preWeekAreaUIElement.Rect = rect;
            this.ChildElements.Add(preWeekAreaUIElement);

            return preWeekAreaWidth;
        }
        #endregion AddPreWeekAreaUIElement

        #region GetDayOfWeekHeaderAreaUIElement

        DayOfWeekHeaderAreaUIElement GetDayOfWeekHeaderAreaUIElement(UIElementsCollection oldElements)
        {
            DayOfWeekHeaderAreaUIElement dayOfWeekHeaderAreaUIElement;

            dayOfWeekHeaderAreaUIElement = UIElement.ExtractExistingElement(oldElements, typeof(DayOfWeekHeaderAreaUIElement), true) as DayOfWeekHeaderAreaUIElement;

            if (dayOfWeekHeaderAreaUIElement == null)
                dayOfWeekHeaderAreaUIElement = new DayOfWeekHeaderAreaUIElement(this);

            return dayOfWeekHeaderAreaUIElement;

        }
        #endregion GetDayOfWeekHeaderAreaUIElement

        #region GetPreWeekAreaUIElement

        PreWeekAreaUIElement GetPreWeekAreaUIElement(UIElementsCollection oldElements)
        {
            PreWeekAreaUIElement preWeekAreaUIElement = UIElement.ExtractExistingElement(oldElements, typeof(PreWeekAreaUIElement), true) as PreWeekAreaUIElement;

            if (preWeekAreaUIElement == null)
                preWeekAreaUIElement = new PreWeekAreaUIElement(this);

            return preWeekAreaUIElement;
        }
        #endregion GetPreWeekAreaUIElement

        #endregion Private Methods
    }
}
