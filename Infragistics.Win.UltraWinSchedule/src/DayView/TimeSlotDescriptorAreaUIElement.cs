using System;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// UIElement for the area where TimeSlotDescriptors reside.
	/// </summary>
	public class TimeSlotDescriptorAreaUIElement : UIElement
	{
		#region Constructors
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="parent"></param>
		public TimeSlotDescriptorAreaUIElement(UIElement parent ) : base ( parent )
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="isMainTimeSlotDescriptorAreaElement">If true, then this is the main element, in this case, the primary time zone. Otherwise it is an additional time zone element.</param>
		public TimeSlotDescriptorAreaUIElement( UIElement parent, bool isMainTimeSlotDescriptorAreaElement ) : base ( parent )
		{
			this.Initialize( isMainTimeSlotDescriptorAreaElement );
		}
		
		#endregion // Constructors

		#region Variables

		/// <summary>
		/// Defaults to true, so the parameterless constructor makes a main element.
		/// </summary>
		private bool isMainTimeSlotDescriptorAreaElement = true;
		#endregion // Variables	

		#region Base Class Overrides

		#region DrawBackColor

		/// <summary>
		/// Overriden. Occurs before DrawBackgroundImage, inform the element to draw its back color.
		/// </summary>
		/// <param name="drawParams">A structure containing parameters that are used during drawing.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// Don't draw anything because we should not have a backcolor. The parent will draw everything.
		}
		#endregion // DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Overridden. See <see cref="UIElement.DrawImageBackground( ref UIElementDrawParams )"/> for details.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// Don't draw anything because we should not have a background. The parent will draw it's background.
		}

		#endregion // DrawImageBackground

		#region BorderSides

		/// <summary>
		/// Returns the borders sides that need to be drawn for the element.
		/// </summary>
		public override Border3DSide BorderSides 
		{
			get 
			{				
				if ( this.DayView.AdditionalTimeZoneVisible 
					&& this.IsMainTimeSlotDescriptorAreaElement )
					return Border3DSide.Left;

				// The additional time zone area and the lone main area draw no border. Only the
				// main area, when it sits beside an additional time zone, draws a left border as a
				// divider.
				return 0; 
			}
		}
		#endregion // BorderSides

		#region BorderStyle

		/// <summary>
		/// Returns the border style for this element. This is computed by the ui element
		/// based on BorderStyleSettings.PrimaryInfo and its overrides and the style of the parent element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{ 
				if ( this.DayView.AdditionalTimeZoneVisible 
					&& this.IsMainTimeSlotDescriptorAreaElement )
					return UIElementBorderStyle.Solid;

				return UIElementBorderStyle.None;
			}
		}
		#endregion // BorderStyle

		#region ClipChildren

		/// <summary>
		/// Determines if the child elements should be clipped by the element region.
		/// </summary>
		protected override bool ClipChildren 
		{
			get { return true; }
		}
		#endregion // ClipChildren

		#region PositionChildElements

		/// <summary>
		/// Positions all discriptor elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDayView dayView = this.DayView;
			Rectangle dataAreaRect = this.RectInsideBorders;

			// Since we are adding from old collection we need to get collection
			// of old collection BEFORE we recreate the this.childElementsCollection.
			UIElementsCollection oldChildElements = this.ChildElements;
			this.childElementsCollection = null;

			// If we don't have any visible timeslots than just return
			int totalVisibleDescriptors = dayView.TotalVisibleTimeSlotDescriptors;
			// When no descriptors are visible the area is left with no children at all, including
			// no arrows or current time marker.
			if ( totalVisibleDescriptors < 1 )
				return;
			
			Rectangle rect;
			int curTimeSlotIndex, prevDistanceFromFirstVisibleTimeSlot, nextTimeSlotIndex;
											                        
			int rectBottom = dataAreaRect.Top;
			// The additional time zone starts at a slot shifted by the time zone difference, so
			// its labels line up with the main column's times.
			int firstTimeSlotIndex = this.IsMainTimeSlotDescriptorAreaElement 
				? dayView.FirstVisibleTimeSlotIndex : this.FirstTimeSlotIndexOffset;
			bool associateScrollIndicatorsWithFirstUIElement = false;
			int additionalDescriptors = this.IsMainTimeSlotDescriptorAreaElement ? 0 : 1;
			// The additional area draws one extra descriptor for the partly visible one that the
			// time offset pushes in. It is not needed when all time slots already fit.
			if ( totalVisibleDescriptors == dayView.TotalTimeSlots )
				additionalDescriptors = 0;

			for ( int i = 0; i < totalVisibleDescriptors + additionalDescriptors; i++ )
			{			 
				// If we are at the end of all visible timeslots
				// then we have to assume that there is a
				// partially visible timeslot descriptor that is next.
				// Since this indicates the need to scroll down to see
				// the additional timeslot, we should reposition back
				// to the first one.
				//
				// Note: there will be an anentry in the scrolling action
				// stack for the partially visible timeslot if there is one.
				//
				if ( firstTimeSlotIndex >= dayView.TimeSlots.Count )
				{
					additionalDescriptors = 0;
					// This wraps to the start of the day; the count of descriptors goes on.
					firstTimeSlotIndex = 0;
				}

				curTimeSlotIndex = firstTimeSlotIndex;

				if ( 0 == i )
				{
					// A nonzero position means the first visible slot is in the middle of a
					// descriptor, so that descriptor begins above the top edge and is only partly
					// visible.
					prevDistanceFromFirstVisibleTimeSlot = dayView.GetTimeSlotPositionInDescriptor( curTimeSlotIndex );

					if ( prevDistanceFromFirstVisibleTimeSlot != 0 )
						nextTimeSlotIndex = curTimeSlotIndex - prevDistanceFromFirstVisibleTimeSlot;
					else
						nextTimeSlotIndex = curTimeSlotIndex;
				}
				else
					nextTimeSlotIndex = curTimeSlotIndex;

				// Get first timeslot index by returning to the beginning of
				// that descriptor.
				//
				firstTimeSlotIndex = nextTimeSlotIndex + dayView.TimeSlotsPerDescriptor;

				// Get the descriptor element...
				UIElement element = UIElement.ExtractExistingElement(oldChildElements, typeof(TimeSlotDescriptorUIElement), true );
					
				if ( null == element )
				{
					// Only the first descriptor that starts exactly on a visible slot is marked as
					// the first completely visible one.
					if ( nextTimeSlotIndex == curTimeSlotIndex && false == associateScrollIndicatorsWithFirstUIElement )
					{
						element = new TimeSlotDescriptorUIElement ( this, nextTimeSlotIndex, curTimeSlotIndex, 
							( i == 0 ), true, i == totalVisibleDescriptors - 1 );					

						associateScrollIndicatorsWithFirstUIElement = true;
					}
					else
						element = new TimeSlotDescriptorUIElement ( this, nextTimeSlotIndex, curTimeSlotIndex, 
							( i == 0 ), false, i == totalVisibleDescriptors - 1 );					
				}
				else
				{
					((TimeSlotDescriptorUIElement)element).FirstTimeSlotIndex = nextTimeSlotIndex;
					((TimeSlotDescriptorUIElement)element).FirstVisibleTimeSlotIndex = curTimeSlotIndex;
					((TimeSlotDescriptorUIElement)element).IsFirstDescriptor = i == 0;
					((TimeSlotDescriptorUIElement)element).IsLastDescriptor = i == totalVisibleDescriptors - 1;

					if ( nextTimeSlotIndex == curTimeSlotIndex && false == associateScrollIndicatorsWithFirstUIElement )
					{
						((TimeSlotDescriptorUIElement)element).IsFirstCompletelyVisibleDescriptor = true;
						
						associateScrollIndicatorsWithFirstUIElement = true;
					}
					else
						((TimeSlotDescriptorUIElement)element).IsFirstCompletelyVisibleDescriptor = false;
				}
  
				rect = dataAreaRect;

				// If we still have a whole timeslot descriptor visible at the top
				// then don't draw any portially visible timeslot descriptors at top.
				//
				if ( (nextTimeSlotIndex == curTimeSlotIndex) )
					rect.Y = rectBottom;
				else
					rect.Y = rectBottom - ( ( curTimeSlotIndex - nextTimeSlotIndex ) * dayView.TimeSlotHeight );

				// Adjust the height of the ui element description. In doing so,
				// you should end up with a height that contains either 'x' visible time slots
				// or time slots and 'y' partially visible timeslots.
				//
				rect.Height = dayView.TimeSlotDescriptorHeight;

				// Each descriptor is stacked directly below the previous one.
				rectBottom = rect.Y + dayView.TimeSlotDescriptorHeight;

				element.Rect = rect;

				// ... add it to the child elements collection.
				this.ChildElements.Add(element);
			}

			// The more-items arrows and current time marker go only in the main time zone area.
			if ( this.IsMainTimeSlotDescriptorAreaElement )
			{
				// Add the more elements up indicator
				if ( dayView.ShowMoreItemsUpIndicator )
				{
					UIElement element = new ImageUIElement( this, dayView.MoreItemsUpImage );
					rect = dataAreaRect;
					rect.X = rect.Right - ((ImageUIElement) element).Image.Width;
					rect.Width = ((ImageUIElement) element).Image.Width;
					rect.Height = ((ImageUIElement) element).Image.Height;
					element.Rect = rect;
					this.ChildElements.Add( element );
				}

				// Add the more elements down indicator
				if ( dayView.ShowMoreItemsDownIndicator )
				{
					UIElement element = new ImageUIElement( this, dayView.MoreItemsDownImage );
					rect = dataAreaRect;
					rect.X = rect.Right - ((ImageUIElement) element).Image.Width;
					rect.Y = rect.Bottom - ((ImageUIElement) element).Image.Height;
					rect.Width = ((ImageUIElement) element).Image.Width;
					rect.Height = ((ImageUIElement) element).Image.Height;
					element.Rect = rect;
					this.ChildElements.Add( element );
				}

				// Add the current timeslot ui element if the current timeslot
				// is visible.
				//
				UIElement childElement;
				TimeSlotDescriptorUIElement tsde;
				CurrentTimeIndicatorUIElement elem;
				UIElementsCollection.UIElementEnumerator en = this.ChildElements.GetEnumerator();
				while ( en.MoveNext() )
				{
					childElement = en.Current;
					tsde = childElement as TimeSlotDescriptorUIElement;
					if ( null != tsde && tsde.ShouldDrawCurrentTimeIndicator )
					{
						elem = UIElement.ExtractExistingElement( oldChildElements, typeof(CurrentTimeIndicatorUIElement), true ) as CurrentTimeIndicatorUIElement;

						if ( null == elem )
							elem = new CurrentTimeIndicatorUIElement ( this );

						elem.Rect = tsde.CurrentTimeIndicatorRect;
						// The marker is put first so the descriptor labels paint over it. The loop
						// stops at the first descriptor that wants the marker, so there is at most
						// one marker.
						base.ChildElements.Insert(0, elem );
						break;
					}
				}
			}
		}
		#endregion // PositionChildElements

		#endregion // Base Class Overrides 
	
		#region Private Methods

		// SSP 5/26/05 - NAS 5.2 Extended Grid UI
		//
		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView)this.Control;
			}
		}

		#endregion // Private Methods

		#region Private/Internal Methods

		internal bool IsMainTimeSlotDescriptorAreaElement
		{
			get { return this.isMainTimeSlotDescriptorAreaElement; }
		}

		internal void Initialize( bool isMainTimeSlotDescriptorAreaElement )
		{
			this.isMainTimeSlotDescriptorAreaElement = isMainTimeSlotDescriptorAreaElement;
		}

		#endregion // Private/Internal Methods

		#region FirstTimeSlotIndexOffset

		internal int FirstTimeSlotIndexOffset 
		{
			get 
			{ 
				if ( this.IsMainTimeSlotDescriptorAreaElement )
					return 0;

				UltraDayView dayView = this.DayView;
				DateTime dtServer = new DateTime( System.DateTime.Today.Year,
					System.DateTime.Today.Month, System.DateTime.Today.Day,
					0, 0, 0 );

				// AS 1/20/05 NW10046
				// This is general bug fix. In the calculations below, the server date and time is 
				// used for the actual date and time rather than the user. When the user time is 
				// close to the beginning of the server date the calculations are off giving the
				// wrong day.
				//
				// Added check for same timezone and return the offset as 0.
				//
				TimeSpan tsUTCOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset( dtServer );
				// If the additional zone offset is the exact inverse of the local UTC offset on
				// today's date, this returns the main column's first slot directly.
				if ( tsUTCOffset.Hours == -dayView.AdditionalTimeZoneUtcOffset.Hours 
					&& tsUTCOffset.Minutes == -dayView.AdditionalTimeZoneUtcOffset.Minutes )
				{
					return dayView.FirstVisibleTimeSlotIndex;
				}


				// The local midnight is moved by the local offset and then by the additional zone
				// offset to find the time in the other zone. The slot holding that time becomes
				// the shift for the first index.
				DateTime userLocalTime = dtServer.Subtract( tsUTCOffset );
				DateTime siteDateTime = userLocalTime.Subtract( dayView.AdditionalTimeZoneUtcOffset );

				int i = 0;
				// If no slot holds that time, i ends at TimeSlots.Count, so the shift is a full
				// day and wraps around below.
				for ( i = 0; i < dayView.TimeSlots.Count; i++ )
				{
					TimeSlot ts = dayView.TimeSlots[i];
					int slotStartTime = ts.StartTime.Hour * 60 
						+ ts.StartTime.Minute;
					int slotEndTime = ts.EndTime.Hour * 60
						+ ts.EndTime.Minute;

					int siteTime = siteDateTime.Hour * 60
						+ siteDateTime.Minute;

					if ( siteTime >= slotStartTime && siteTime <= slotEndTime )
						break;
				}

				int firstTimeSlotIndex = i + dayView.FirstVisibleTimeSlotIndex;

				// One subtraction is enough, because both parts are less than TimeSlots.Count.
				if ( firstTimeSlotIndex >= dayView.TimeSlots.Count )
					firstTimeSlotIndex -= dayView.TimeSlots.Count;

				return firstTimeSlotIndex;
			}
		}

		#endregion // FirstTimeSlotIndexOffset	
	}
}
