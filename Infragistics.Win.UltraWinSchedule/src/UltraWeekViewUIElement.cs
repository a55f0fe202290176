using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
using Infragistics.Win.UltraWinSchedule.WeekView;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// The main UIElement for the WeekView
    /// </summary>
    public class UltraWeekViewUIElement : ControlUIElementBase
    {
		#region Constructor 

		/// <summary>
		/// Initializes a new instance of <see cref="UltraWeekViewUIElement"/>
		/// </summary>
		/// <param name="ultraWeekView"></param>
		public UltraWeekViewUIElement( UltraWeekView ultraWeekView )
			: base( ultraWeekView, ultraWeekView )
		{			
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region SupportsVerticalMousePanning

		/// <summary>
		/// Returns true
		/// </summary>
		protected override bool SupportsVerticalMousePanning
		{
			get { return true; }
		}

		#endregion // SupportsVerticalMousePanning

		#region OnMousePanVertical

		/// <summary>
		/// Called to support mouse bounding scroll within the editor.
		/// </summary>
		/// <param name="delta">The amount scrolled.</param>
		protected override void OnMousePanVertical(int delta)
		{
			// A zero delta would still scroll one small step in the up or down direction, so it is
			// ignored.
			if (delta == 0)
				return;

			// The control is assumed to derive from UltraMonthViewSingleBase; the cast result is
			// not checked for null.
			UltraMonthViewSingleBase ultraCalendar = this.Control as UltraMonthViewSingleBase;

            // A negative delta scrolls up by one small change, a positive one scrolls down.
            bool scrollUp = delta < 0;
            ultraCalendar.ScrollControl(ultraCalendar.ScrollChangeSmall, scrollUp, ScrollEventType.SmallDecrement, true);
		}

		#endregion // OnMousePanVertical

		/// <summary>
        /// Returns the border style of the ultraWeekView
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraWeekView ultraWeekView = (UltraWeekView)this.Control;
                return ultraWeekView.GetResolvedBorderStyle();
            }
        }

        #region CurrentState

		/// <summary>
		/// Returns the current state of the ultraWeekView
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				UltraWeekView ultraWeekView = (UltraWeekView)this.Control;
				// The state flags are cast through int before widening to long, so only their low
				// 32 bits reach the key mapping checks.
				return (int)ultraWeekView.CurrentState;
			}
		}

		#endregion // CurrentState

		#region KeyActionMappings

		/// <summary>
		/// Returns the key action mappings collection for this ultraWeekView
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				UltraWeekView ultraWeekView = (UltraWeekView)this.Control;
				return ultraWeekView.KeyActionMappings;
			} // get
		} // KeyActionMappings

		#endregion // KeyActionMappings

		#region PerformKeyAction

		/// <summary>
		/// Used to execute the key action. Returning false will cause the 
		/// default processing for the action to occur if that action is
		/// one of the actions defined as an enumerated value in the base 
		/// element's PerformAction method.
		/// </summary>
		/// <param name="actionCode">The action being performed.</param>
		/// <param name="shiftKeyDown">True if the shift key is pressed.</param>
		/// <param name="ctlKeyDown">True if the control key is pressed.</param>
		/// <returns>True if the key was handled.</returns>
		protected override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, 
			bool ctlKeyDown )
		{
			// The week view performs the action itself and the element always reports the key as
			// handled, so no default base processing runs.
			UltraWeekView ultraWeekView = (UltraWeekView)this.Control;

			// call the week view perform key action method
			ultraWeekView.PerformKeyAction( actionCode, shiftKeyDown, ctlKeyDown );

			// we processed the action so return true immediately
			return true;
		}
		#endregion // Performaction

		#region BorderSides

		/// <summary>
		/// Returns the BorderSides that should be drawn for this element. 
		/// This property is overriden to cause the base ControlUIElement to
		/// pick the appropriate border sides.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// all sides are drawn
				return Border3DSide.All;
			}
		}

		#endregion // BorderSides

		#region ChildElementArrayCapacity

		/// <summary>
		/// Initial number of slots to allocate for the child elements array
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				return 10;
			}
		}

		#endregion // ChildElementArrayCapacity

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraWeekView week = (UltraWeekView)this.Control;

			// Get our exising child elements, if any
			UIElementsCollection oldElements = this.ChildElements;
			// Dropping the collection makes ChildElements start empty; the old elements are reused
			// from oldElements by type.
			if ( this.childElementsCollection != null )
				this.childElementsCollection = null;
		
			// determine whether scroll bars are visible
			Rectangle scrollBarRect = new Rectangle();
			// The scroll bar rectangle stays empty when hidden, so its zero width leaves the
			// content the full inner width.
			bool bShowScrollbar = week.ScrollbarVisible;

			if ( bShowScrollbar )
				scrollBarRect = this.ConfigureScrollbar();

			// Grouping needs visible owners; with none, the plain week area is shown even when
			// grouping is turned on.
			bool grouping = week.IsAppointmentGroupingInEffect && week.CalendarInfo.VisibleOwners.Count > 0;

			Rectangle mainRect = this.RectInsideBorders;
			// Content takes the inner width minus the scroll bar, which ConfigureScrollbar places
			// flush right.
			Rectangle rectModified = new Rectangle( mainRect.Left, mainRect.Top, mainRect.Width - scrollBarRect.Width, mainRect.Height );

			if ( grouping )
			{
				OwnerAreaUIElement ownerElement = this.GetOwnerAreaUIElement( oldElements );

				ownerElement.Rect = rectModified;
				this.ChildElements.Add( ownerElement );
			}
			else
			{
				this.CreateWeekAreaUIElement( oldElements, rectModified );
			}

			// scroll bar
			if ( week.ScrollbarVisible )
			{
				// The vertical bar is shortened by the system horizontal bar height so the two
				// bars do not overlap in the bottom right corner.
				if (week.ShouldDisplayHorizontalScrollBar)
				{
					// reserve space for the horz. scroll bar
                    scrollBarRect.Height -= SystemInformation.HorizontalScrollBarHeight;

					// and notify the control that its vert. scroll bar has a new bottom-most coord
					week.VerifyHorizontalScrollBar();
				}

				this.CreateScrollbarUIElement( oldElements, scrollBarRect );
			}
		}
		#endregion //PositionChildElements

		#region Cursor

		/// <summary>
		/// Returns the default cursor to use for this element
		/// </summary>
		public override Cursor Cursor
		{
			get 
			{
				// A cursor from the resolved control appearance wins; otherwise the default arrow
				// is used.
				UltraMonthViewSingleBase calendar = (UltraMonthViewSingleBase)this.Control;
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.Cursor;
				calendar.ResolveControlAppearance( ref appData, ref flags );

				if ( appData.Cursor != null )
					return appData.Cursor;

				return Cursors.Default;
			}
		}

		#endregion // Cursor

		#region ClipChildren

		/// <summary>
		/// hides the 'less than' symbol when calendar needs to scroll
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}

		#endregion // ClipChildren

		#region IsPrint

		/// <summary>
		/// Indicates if the element is being use for printing.
		/// </summary>
		public override bool IsPrint
		{
			get { return ((UltraScheduleControlBase)this.Control).IsPrint; }
		}

		#endregion //IsPrint

		#region PrintColorMode

		/// <summary>
		/// Retrieves the current color mode.
		/// </summary>
		public override ColorRenderMode PrintColorMode
		{
			get
			{
				if (((UltraScheduleControlBase)this.Control).PrintDocument != null)
					return ((UltraScheduleControlBase)this.Control).PrintDocument.PrintColorStyle;
				else
					return base.PrintColorMode;
			}
		}
		#endregion //PrintColorMode

        #endregion // Base Class Overrides

        #region Private Methods

		#region ConfigureScrollbar

		/// <summary>
		/// Configure the scrollbar
		/// </summary>
		/// <returns></returns>
		private Rectangle ConfigureScrollbar()
		{
			UltraWeekView week = (UltraWeekView)this.Control;

			Rectangle mainRect = this.RectInsideBorders;

			Rectangle rect;

			// The bar spans the full inner height and its width comes from the control; with a 200
			// wide inner area and a 17 wide bar it starts at Left plus 183.
			rect = new Rectangle( mainRect.Left + mainRect.Width - week.GetScrollbarWidth(), 
				mainRect.Top, 
				week.GetScrollbarWidth(), mainRect.Height );

			return rect;
		}
		#endregion // ConfigureScrollbar

		#region CreateWeekAreaUIElement

		/// <summary>
		/// Create the WeekAreaUIElement
		/// </summary>
		/// <param name="oldElements"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		private WeekAreaUIElement CreateWeekAreaUIElement( UIElementsCollection oldElements, Rectangle rect )
		{
			UltraWeekView week = (UltraWeekView)this.Control;

			// An existing week area is reused and reinitialized so that cached rows, columns and
			// the split day are reset.
			WeekAreaUIElement weekAreaUIElement = (WeekAreaUIElement)
				UIElement.ExtractExistingElement( oldElements, typeof( WeekAreaUIElement ), true );

			Week w = week.VisibleWeek;

			if ( weekAreaUIElement == null )
			{
				weekAreaUIElement = new WeekAreaUIElement( this, w );
				weekAreaUIElement.Rect = rect;
			}
			else
			{
				weekAreaUIElement.ReInitializeElement( w, rect );
			}

			this.ChildElements.Add( weekAreaUIElement );

			return weekAreaUIElement;
		}
		#endregion // CreateWeekAreaUIElement

		#region CreateScrollbarUIElement

		/// <summary>
		/// Create the ScrollbarUIElement
		/// </summary>
		/// <param name="oldElements"></param>
		/// <param name="rect"></param>
		private void CreateScrollbarUIElement( UIElementsCollection oldElements, Rectangle rect )
		{
			UltraWeekView week = (UltraWeekView)this.Control;

			ScrollBarUIElement scrollBarUIElement = (ScrollBarUIElement)
				UIElement.ExtractExistingElement( oldElements, typeof( ScrollBarUIElement ), true );

			if ( scrollBarUIElement == null )
			{
                // The element wraps the control's own vertical scroll bar, which is created only
                // once and then just repositioned.
                scrollBarUIElement = new ScrollBarUIElement(this, week.vScrollBar);
			}

			scrollBarUIElement.Rect = rect;

			this.ChildElements.Add( scrollBarUIElement );
		}
		#endregion // CreateScrollbarUIElement

		#region GetOwnerAreaUIElement

		private OwnerAreaUIElement GetOwnerAreaUIElement(UIElementsCollection oldElements)
		{
			OwnerAreaUIElement ret = UIElement.ExtractExistingElement( oldElements, typeof(OwnerAreaUIElement), true ) as OwnerAreaUIElement;

			if (null == ret)
			{
				ret = new OwnerAreaUIElement(this);
			}

			return ret;
		}

		#endregion //GetOwnerAreaUIElement

		#region Base class overrides

		#region InitAppearance

		/// <summary>
		/// Resolves the appearance for our element
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			UltraWeekView week = (UltraWeekView)this.Control;

			week.ResolveControlAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#endregion Base class overrides

		#endregion // Private Methods
	}
}
