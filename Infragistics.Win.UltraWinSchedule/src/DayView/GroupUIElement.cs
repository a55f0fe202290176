using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// Represents a group of columns in a group by day view
	/// </summary>
	public class GroupUIElement : UIElement
	{
		#region Constructors

		/// <summary>
		/// Creates a new intance of the <see cref="GroupUIElement"/> class.
		/// </summary>
		/// <param name="dayView">The control associated with the element.</param>
		/// <param name="firstColumnDate">The date of the first visible column of the group.</param>
		/// <param name="firstColumnOwner">The <see cref="Owner"/> of the first visible column of the group.</param>
		public GroupUIElement( UIElement parent, UltraDayView dayView, DateTime firstColumnDate, Owner firstColumnOwner )
			: base( parent )
		{
			this.dayView = dayView;
			this.firstColumnDate = firstColumnDate;
			this.firstColumnOwner = firstColumnOwner;
		}

		#endregion // Constructors

		#region Overrides

		/// <summary>
		/// Draws the background color of the element.
		/// </summary>
		/// <param name="drawParams">Parameters which determine how the element is drawn.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// do not draw background.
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
		/// Draws the border of the element.
		/// </summary>
		/// <param name="drawParams">Parameters which determine how the element is drawn.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// do not draw borders
		}

		/// <summary>
		/// Draws the foreground of the element.
		/// </summary>
		/// <param name="drawParams">Parameters which determine how the element is drawn.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// do not draw any foreground
		}

		/// <summary>
		/// Positions child elements
		/// </summary>
		protected override void PositionChildElements() 
		{
			UltraDayView dayView = this.DayView;
			Rectangle origRect = this.RectInsideBorders;
			int scrollBarHeight = dayView.ColumnGroupScrollBarHeight;

			// If the day view is scrolling across groups (not bounded by groups) then the header should
			// be the only element that handles scrolling so don't draw the scroll bar
			if ( scrollBarHeight > 0 && dayView.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups )
				scrollBarHeight = 0;

			// get the existing day view elements from our element collection
			UIElementsCollection oldElements = this.ChildElements;

			// need to clear the collection so that we can contain none day view related elements.
			this.childElementsCollection = null;

			// create the header area element
			HeadingAreaUIElement headingAreaElement = (HeadingAreaUIElement)UIElement.ExtractExistingElement(oldElements, typeof(HeadingAreaUIElement), true);

			if ( headingAreaElement == null )
				headingAreaElement = new HeadingAreaUIElement( this );
			
			Rectangle rect = origRect;
			rect.Height = dayView.HeadingAreaHeight;

			headingAreaElement.Rect = rect;
			this.ChildElements.Add( headingAreaElement );

			// similarly, get the day area element
			DayAreaUIElement dayAreaElement = (DayAreaUIElement)UIElement.ExtractExistingElement(oldElements, typeof(DayAreaUIElement), true);

			// if there was no existing element, create a new one
			Rectangle temp1;

			if ( dayAreaElement == null )
				dayAreaElement = new DayAreaUIElement( this );

			temp1 = origRect;
			temp1.Y += headingAreaElement.Rect.Height;
			// The day area fills what remains after the heading area and any scroll bar.
			temp1.Height = temp1.Height - (headingAreaElement.Rect.Height + scrollBarHeight);
		
			dayAreaElement.Rect = temp1;
			// add the element to the collection
			this.ChildElements.Add( dayAreaElement );


			if ( scrollBarHeight > 0 )
			{
				ScrollBarUIElement scrollBar = (ScrollBarUIElement)UIElement.ExtractExistingElement(oldElements, typeof(ScrollBarUIElement), true);

				if ( scrollBar == null )
					scrollBar = new ScrollBarUIElement( this, dayView.ColumnGroupScrollBar );
				else
					dayView.ConfigureColumnGroupScrollBar();

				// The scroll bar sits directly below the day area.
				temp1.Y = temp1.Bottom;
				temp1.Height = scrollBarHeight;

				scrollBar.Rect = temp1;
				this.ChildElements.Add( scrollBar );
			}

			// Forces the day area to lay out its children now, after its final rectangle is known.
			dayAreaElement.VerifyChildElements();
		}

		#endregion // Overrides

		#region Properties

		/// <summary>
		/// The control associated with the element.
		/// </summary>
		public UltraDayView DayView
		{
			get
			{
				return this.dayView;
			}
		}

		/// <summary>
		/// Returns the column that is the first visible column of the group.
		/// </summary>
		public InViewColumn FirstColumn
		{
			get
			{
				// Looked up each time from the stored date and owner.
				return this.dayView.InViewColumns[this.firstColumnDate, this.firstColumnOwner];
			}
		}

		internal DateTime FirstColumnDate
		{
			get
			{
				return this.firstColumnDate;
			}
		}

		internal Owner FirstColumnOwner
		{
			get
			{
				return this.firstColumnOwner;
			}
		}
		#endregion // Properties

		#region Non-Public Methods

		#region Initialize
		
		internal void Initialize(DateTime firstColumnDate, Owner firstColumnOwner)
		{
			this.firstColumnDate = firstColumnDate;
			this.firstColumnOwner = firstColumnOwner;
		}

		#endregion // Initialize

		#endregion // Non-Public Methods

		#region Private Members

		private UltraDayView dayView;
		private DateTime firstColumnDate;
		private Owner firstColumnOwner;

		#endregion // Private Members
	}
}
