using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// Represents the ui element of the TimeSlotDescriptor object that displays the time of a TimeSlot
	/// </summary>
	public class TimeSlotDescriptorUIElement : UIElement
	{
		internal static readonly string SMALL_FONT_NAME = @"Tahoma";
		internal static readonly int SMALL_FONT_SIZE = 8;
		internal static readonly DefaultableBoolean SMALL_FONT_BOLD = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean SMALL_FONT_ITALIC = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean SMALL_FONT_UNDERLINE = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean SMALL_FONT_STRIKEOUT = DefaultableBoolean.False;
		internal static readonly string LARGE_FONT_NAME = @"Tahoma";
		internal static readonly int LARGE_FONT_SIZE = 16;
		internal static readonly DefaultableBoolean LARGE_FONT_BOLD = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean LARGE_FONT_ITALIC = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean LARGE_FONT_UNDERLINE = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean LARGE_FONT_STRIKEOUT = DefaultableBoolean.False;

		private int firstTimeSlotIndex;
		private int firstVisibleTimeSlotIndex;
		private bool isFirstDescriptor;
		private bool isFirstCompletelyVisibleDescriptor;
		private bool isLastDescriptor;

		private static Regex regex = null;

		private MouseButtons lastMouseDownButton = MouseButtons.None;

		/// <summary>
		/// Initializes a new instance of the TimeSlotDescriptorUIElement class
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		/// <param name="firstTimeSlotIndex">The index of the first time slot which is to be draws by this ui element.</param>
		/// <param name="firstVisibleTimeSlotIndex">The index of the first visible time slot.</param>
		/// <param name="isFirstDescriptor">If this is true, the element will draw the line at the top, and not allow scroll down.</param>
		/// <param name="isFirstCompletelyVisibleDescriptor">If this is true, the element will draw its label differently.</param>
		/// <param name="isLastDescriptor">If this is true, the element will draw the line at the bottom.</param>
		public TimeSlotDescriptorUIElement( UIElement parent, int firstTimeSlotIndex, int firstVisibleTimeSlotIndex, bool isFirstDescriptor, bool isFirstCompletelyVisibleDescriptor, bool isLastDescriptor ) : base(parent)
		{
			this.firstTimeSlotIndex = firstTimeSlotIndex;
			this.firstVisibleTimeSlotIndex = firstVisibleTimeSlotIndex;
			this.isFirstDescriptor = isFirstDescriptor;
			this.isFirstCompletelyVisibleDescriptor = isFirstCompletelyVisibleDescriptor;
			this.isLastDescriptor = isLastDescriptor;				
		}

		#region PositionChildElements
		/// <summary>
		/// Positions this element's child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDayView dayView = this.DayView;
			
			Rectangle childRect;
			Rectangle descriptorRect = this.RectInsideBorders;


			// get the collection of child elements and clear out their references
			UIElementsCollection oldChildElements = ChildElements;
			// The old children are detached and reused only through ExtractExistingElement; any
			// that are not extracted are dropped.
			this.childElementsCollection = null;			

			if (dayView.UseLargeFontOnHourElement)
			{
				//Get the existing element if any
				HourUIElement hourElement = (HourUIElement) UIElement.ExtractExistingElement( oldChildElements, typeof(HourUIElement), true );

				// if one wasn't found then allocate one
				if ( hourElement == null )
					hourElement = new HourUIElement( this );

				DateTimeFormatInfo dtfi = DateTimeFormatInfo.CurrentInfo;
				string pattern = TimeSlotDescriptorUIElement.HourPattern;
				bool is24Hour = Is24Hour;

				// Trim removes the space added after a single-letter hour pattern, so "9 " becomes
				// "9".
				hourElement.Text = this.FirstTimeSlot.StartTime.ToString( pattern ).Trim();
				childRect = descriptorRect;
				childRect.X = descriptorRect.Right - dayView.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding - dayView.TimeSlotDescriptorAreaMetrics.ShortDividerLineLength - ( dayView.TimeSlotDescriptorAreaMetrics.HourSize.Width + 2 );
				// JJD 1/7/06 BR08813
				// Increment the x value by 8 to allow space on the left
				childRect.X += 8;
				childRect.Width = dayView.TimeSlotDescriptorAreaMetrics.HourSize.Width + 2;
				childRect.Y += 2;
				childRect.Height = dayView.TimeSlotDescriptorAreaMetrics.HourSize.Height + 2;
				hourElement.Rect = childRect;
				hourElement.TextHAlign = HAlign.Right;
				hourElement.TextVAlign = VAlign.Middle;
				this.ChildElements.Add( hourElement );


				MinuteUIElement minuteElement = (MinuteUIElement) UIElement.ExtractExistingElement( oldChildElements, typeof(MinuteUIElement), true );
				if ( minuteElement == null )
					minuteElement = new MinuteUIElement( this );

				if (!is24Hour)
				{
					// In 12-hour mode the designator takes the place of "00" only on the first
					// fully visible block and on the noon block; every other block shows "00".
					if (this.isFirstCompletelyVisibleDescriptor || ( this.FirstTimeSlot.StartTime.Hour == 12 ))
					{
						// Hours 12 through 23 are PM, so the noon block shows "pm".
						if (this.FirstTimeSlot.StartTime.Hour > 11)
							// JJD 8/3/06 - BR14494 - use culture specific delimiter via ToLower
							minuteElement.Text = dtfi.PMDesignator.ToLower(System.Globalization.CultureInfo.CurrentCulture);
						else
							// JJD 8/3/06 - BR14494 - use culture specific delimiter
							minuteElement.Text = dtfi.AMDesignator.ToLower(System.Globalization.CultureInfo.CurrentCulture);
					}
					else
						minuteElement.Text = "00";
				}
				else
					minuteElement.Text = "00";

				minuteElement.TextHAlign = HAlign.Center;
				minuteElement.TextVAlign = VAlign.Middle;
				childRect = descriptorRect;
				childRect.X = descriptorRect.Right - dayView.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding - dayView.TimeSlotDescriptorAreaMetrics.MinuteSize.Width ;
				childRect.X -= 1;
				childRect.Y += 1;
				childRect.Height = dayView.TimeSlotHeight - 1;
				// JJD 1/7/06 BR08813
				// Set the width as needed
				childRect.Width = descriptorRect.Right - childRect.X;
				minuteElement.Rect = childRect;
				this.ChildElements.Add( minuteElement );


				switch (dayView.TimeSlotDescriptorLabelStyleResolved)
				{
					case TimeSlotDescriptorLabelStyle.EveryTimeSlot:
					case TimeSlotDescriptorLabelStyle.Alternating:
						int interval;
						if (dayView.TimeSlotDescriptorLabelStyleResolved == TimeSlotDescriptorLabelStyle.EveryTimeSlot)
							interval = 1;
						else
							interval = 2;

						// Labels start at slot "interval", because slot 0 is covered by the hour
						// label. Example: 4 slots of 15 minutes with Alternating gives i = 2,
						// so "30". The loop stops before TimeSlotsPerDescriptor, which would be
						// the first slot of the next block.
						for (int i=interval; i < dayView.TimeSlotsPerDescriptor; i += interval)
						{
							minuteElement = ( MinuteUIElement ) UIElement.ExtractExistingElement( oldChildElements, typeof( MinuteUIElement ), true );
							if (minuteElement == null)
								minuteElement = new MinuteUIElement( this );

							minuteElement.TextHAlign = HAlign.Center;
							minuteElement.TextVAlign = VAlign.Middle;
							// Minutes are the interval times the slot offset, written with two
							// digits; the cast assumes the TimeSlotInterval enum value is a number
							// of minutes.
							minuteElement.Text = ( ( int ) dayView.TimeSlotInterval * i ).ToString( "d2" );
							// Each label moves down by interval slot heights from the previous
							// one, starting from the first minute label's rectangle, so the order
							// of Y updates matters.
							childRect.Y += dayView.TimeSlotHeight * interval;
							minuteElement.Rect = childRect;
							this.ChildElements.Add( minuteElement );
						}
						break;
					case TimeSlotDescriptorLabelStyle.HourOnly:
						break;
				}
			}
			else
			{
			// retrieve an existing element from the cache that can be reused (if available)
			HourUIElement hourElement = ( HourUIElement ) UIElement.ExtractExistingElement( oldChildElements, typeof( HourUIElement ), true );
			
			// if one wasn't found then create a new one
			if ( hourElement == null )
				hourElement = new HourUIElement( this );

			DateTimeFormatInfo dtfi = DateTimeFormatInfo.CurrentInfo;
			string pattern = TimeSlotDescriptorUIElement.HourPattern;
			string text = this.FirstTimeSlot.StartTime.ToString( pattern ).Trim();
			int hour = this.FirstTimeSlot.StartTime.Hour;
			bool is24Hour = Is24Hour;

			// Small-font mode: with more than one slot per block in 12-hour mode, the first fully
			// visible block and the noon block show the hour with a designator, e.g. "12 pm",
			// instead of minutes.
			if ( ( dayView.TimeSlotsPerDescriptor > 1 ) && ( !is24Hour ) && ( this.isFirstCompletelyVisibleDescriptor || ( this.FirstTimeSlot.StartTime.Hour == 12 ) ) )
			{
				if ( this.FirstTimeSlot.StartTime.Hour > 11 )
					text = text + " " + dtfi.PMDesignator.ToLower(System.Globalization.CultureInfo.CurrentCulture);
				else
					text = text + " " + dtfi.AMDesignator.ToLower(System.Globalization.CultureInfo.CurrentCulture);
			}
			else if ( is24Hour || ( hour % 12 ) != 0 )
			{
				int minute = this.FirstTimeSlot.StartTime.Minute;
				text = $"{text}{dtfi.TimeSeparator}{minute:d2}";
			}
			else if ( hour == 0 )
				text = $"{text} {dtfi.AMDesignator.ToLower(System.Globalization.CultureInfo.CurrentCulture)}";
			else
				text = $"{text} {dtfi.PMDesignator.ToLower(System.Globalization.CultureInfo.CurrentCulture)}";

			hourElement.Text = text;
			childRect = descriptorRect;
			// Five pixels are held back on the right so the right-aligned text does not touch the
			// divider lines.
			childRect.Width -= 5;
			childRect.Y += 1;
			childRect.Height = dayView.TimeSlotHeight - 1;
			hourElement.Rect = childRect;

			hourElement.TextHAlign = HAlign.Right;
			hourElement.TextVAlign = VAlign.Middle;

			this.ChildElements.Add( hourElement );

			switch (dayView.TimeSlotDescriptorLabelStyleResolved)
			{
				case TimeSlotDescriptorLabelStyle.EveryTimeSlot:
				case TimeSlotDescriptorLabelStyle.Alternating:

					int interval;
					if (dayView.TimeSlotDescriptorLabelStyleResolved == TimeSlotDescriptorLabelStyle.EveryTimeSlot)
						interval = 1;
					else
						interval = 2;

					for (int i=interval; i < dayView.TimeSlotsPerDescriptor; i += interval)
					{
						// retrieve an existing element from the cache that can be reused (if available)
						hourElement = ( HourUIElement ) UIElement.ExtractExistingElement( oldChildElements, typeof( HourUIElement ), true );
			
						// if one wasn't found then create a new one
						if ( hourElement == null )
							hourElement = new HourUIElement( this );
						
						// Each sub-label repeats the block's hour followed by the separator and
						// offset minutes, e.g. "9:30"; "hour" is recomputed but not read.
						text = this.FirstTimeSlot.StartTime.ToString( pattern ).Trim();
						hour = this.FirstTimeSlot.StartTime.Hour;
						int minute = ( int ) dayView.TimeSlotInterval * i;
						string diff = $"{dtfi.TimeSeparator}{minute:d2}";
						text = text + diff;
						hourElement.Text = text;
						// Rectangles move down from the hour label by interval slot heights per
						// step.
						childRect.Y +=  dayView.TimeSlotHeight * interval;
						hourElement.Rect = childRect;

						hourElement.TextHAlign = HAlign.Right;
						hourElement.TextVAlign = VAlign.Middle;
						this.ChildElements.Add( hourElement );
					}
					break;
				case TimeSlotDescriptorLabelStyle.HourOnly:
					break;
			}
			}
		}
		#endregion //PositionChildElements	
		
		#region FirstTimeSlot
		/// <summary>
		/// Gets the first time slot to be drawn by this element.
		/// </summary>
		public TimeSlot FirstTimeSlot
		{
			get
			{
				// Throws if firstTimeSlotIndex is outside the day view's TimeSlots collection.
				return this.DayView.TimeSlots[ this.firstTimeSlotIndex ];
			}
		}
		#endregion //FirstTimeSlot

		#region DrawBackColor

		/// <summary>
		/// Draws style/resolved BackColor
		/// </summary>
		/// <param name="drawParams">An object that specifies context for drawing the element</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{			
		}
		#endregion //DrawBackColor

		#region DrawForeground

		/// <summary>
		/// Draws the foreground
		/// </summary>
		/// <param name="drawParams">An object that specifies context for drawing the element</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraDayView dayView = this.DayView;

			//Retrieve the descriptor's rectangle (msut use RectInsideBorders to avoid drawing outside the borders)
			Rectangle descriptorRect = this.RectInsideBorders;

			//Get the pen to draw with
			Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, SystemColors.ControlDark);

			//draw the top line
			drawParams.Graphics.DrawLine( pen, new Point(descriptorRect.X + dayView.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding, descriptorRect.Y), new Point(descriptorRect.Right - dayView.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding, descriptorRect.Y));

			//loop through the number of descripted timeslots
			for (int i = 0; i < dayView.TimeSlotsPerDescriptor; i++)
			{
				//Calculate the top of the timeslot
				int timeSlotTop = descriptorRect.Y + (i * dayView.TimeSlotHeight);

				//determine whether this is the top timeslot
				if (timeSlotTop == this.ControlElement.GetDescendant(typeof(TimeSlotDescriptorAreaUIElement)).Rect.Top)
				{
					int dividerStart = dayView.AdditionalTimeZoneVisible ? 0 : dayView.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding;
					int dividerEnd = dayView.AdditionalTimeZoneVisible && !this.TimeSlotDescriptorAreaUIElement.IsMainTimeSlotDescriptorAreaElement ? 0 : dayView.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding;
					drawParams.Graphics.DrawLine( pen, new Point(descriptorRect.X + dividerStart, timeSlotTop), new Point(descriptorRect.Right - dividerEnd, timeSlotTop));
				}

				//If this is not the last descripted time slot
				if ( i != dayView.TimeSlotsPerDescriptor - 1 )
					//draw a divider short line below the timeslot
					drawParams.Graphics.DrawLine( pen, new Point( descriptorRect.Right - dayView.TimeSlotDescriptorAreaMetrics.ShortDividerLineLength, descriptorRect.Y + (i + 1) * dayView.TimeSlotHeight), new Point(descriptorRect.Right - dayView.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding, descriptorRect.Y + (i + 1) * dayView.TimeSlotHeight));
			}

			//If this element is the last one to be drawn
			if ( IsLastDescriptor )
				//draw the bottom border on it
				drawParams.Graphics.DrawLine( pen, new Point( descriptorRect.X + dayView.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding, descriptorRect.Bottom), new Point(descriptorRect.Right - dayView.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding, descriptorRect.Bottom));
		}
		#endregion //DrawForeground

		/// <summary>
		/// Performs actions in response to a double-click action
		/// </summary>
		/// <param name="adjustableArea">If true, the double-click was performed over an area of the element where an adjustment grips usually is, otherwise false.</param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			base.OnDoubleClick(adjustableArea);

			UltraDayView dayView = this.DayView;

			// Only a left-button double-click opens the dialog; the button is recorded in
			// OnMouseDown because the double-click override gets no mouse arguments.
			if (dayView.AutoAppointmentDialog && this.lastMouseDownButton == MouseButtons.Left)
			{
				// A locked active owner blocks creating appointments from here.
				if (dayView.ActiveOwner != null && dayView.ActiveOwner.Locked)
					return;

				// Any in-place edit is ended first, before the dialog is shown.
				dayView.InPlaceApptEditManager.EndCurrentEdit( true );

				// The cursor position is mapped to the nearest time slot, so a click on the label
				// column picks the slot on that row.
				Point point = dayView.PointToClient( Cursor.Position );
				TimeSlotUIElement timeSlotUIElement = dayView.TimeSlotNearestPoint( point, false );

				if (timeSlotUIElement != null)
					dayView.DisplayAppointmentDialog( false, timeSlotUIElement.StartDateTime, dayView.ActiveOwner );
			}
		}

		/// <summary>
		/// Performs actions in response to a mouse down action
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		/// <param name="adjustableArea">If true, the click was performed over an area of the element where an adjustment grips usually is, otherwise false.</param>
		/// <param name="captureMouseForElement">If true, the UI Element instance would like to set into 'captured' mode, receiving notifications for subsequent mouse move events.</param>
		/// <returns>A flag indicating if the event was handled.</returns>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool retVal = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			this.lastMouseDownButton = e.Button;

			return retVal;
		}

		#region SelectableItem

		/// <summary>
		/// Returns or sets an object that is used to determine elements of an object that can be selected.
		/// </summary>
		/// 
		/// <remarks>
		/// <p class="body">Certain controls, for example the UltraWinGrid, allow for selection of items within the control. By setting the SelectableItem property, the control can determine what portion of its structure can be selected and what actions result. For example, in the UltraWinGrid, setting the SelectableItem property to an UltraGridRow object can indicate that rows can be selected within the grid. Different objects are exposed through the SelectableItem property including UltraGridRow, UltraGridCell and ColumnHeaderBase objects within the UltraWinGrid. Other controls, such as the UltraWinTree, UltraComboEditor and the UltraListView, also use this property to determine selection.</p>
		///	</remarks>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get
			{
				UltraDayView dayView = this.DayView;

				// Selection is delegated to the time slot nearest the current mouse position; null
				// when there is none.
				Point point = dayView.PointToClient( Control.MousePosition );
				TimeSlotUIElement timeSlotUIElement = dayView.TimeSlotNearestPoint( point, false );

				if (timeSlotUIElement != null)
					return timeSlotUIElement.SelectableItem;
				else
					return null;
			}
		}
		#endregion //SelectableItem

		#region DayView

		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView) this.Control;
			}
		}
		#endregion //DayView
	
		#region FirstTimeSlotIndex

		internal int FirstTimeSlotIndex
		{
			get
			{
				return this.firstTimeSlotIndex;
			}
			set
			{
				this.firstTimeSlotIndex = value;
			}
		}
		#endregion //FirstTimeSlot

		#region FirstVisibleTimeSlotIndex

		internal int FirstVisibleTimeSlotIndex
		{
			get
			{
				return this.firstVisibleTimeSlotIndex;
			}
			set
			{
				this.firstVisibleTimeSlotIndex = value;
			}
		}
		#endregion //FirstVisibleTimeSlotIndex

		#region IsFirstDescriptor

		internal bool IsFirstDescriptor
		{
			get
			{
				return this.isFirstDescriptor;
			}
			set
			{
				this.isFirstDescriptor = value;
			}
		}
		#endregion //IsFirstDescriptor

		#region IsFirstCompletelyVisibleDescriptor

		internal bool IsFirstCompletelyVisibleDescriptor
		{
			get
			{
				return this.isFirstCompletelyVisibleDescriptor;
			}
			set
			{
				this.isFirstCompletelyVisibleDescriptor = value;
			}
		}
		#endregion //IsFirstCompletelyVisibleDescriptor

		#region IsLastDescriptor

		internal bool IsLastDescriptor
		{
			get
			{
				return this.isLastDescriptor;
			}
			set
			{
				this.isLastDescriptor = value;
			}
		}
		#endregion //IsLastDescriptor

		#region TimeSlotDescriptorAreaUIElement

		/// <summary>
		/// Returns the ancestor TimeSlotDescriptorElement
		/// </summary>
		internal TimeSlotDescriptorAreaUIElement TimeSlotDescriptorAreaUIElement
		{
			get
			{
				TimeSlotDescriptorAreaUIElement retVal = this.GetAncestor(typeof(TimeSlotDescriptorAreaUIElement)) as TimeSlotDescriptorAreaUIElement;

				return retVal;
			}
		}
		#endregion //TimeSlotDescriptorAreaUIElement

		#region IsInAdditionalTimeZone

		/// <summary>
		/// Returns true if this element is within the additional (right-most) time zone.
		/// </summary>
		internal bool IsInAdditionalTimeZone
		{
			get
			{
				return !this.TimeSlotDescriptorAreaUIElement.IsMainTimeSlotDescriptorAreaElement;
			}
		}
		#endregion //IsInAdditionalTimeZone

		#region ShouldDrawCurrentTimeIndicator

		internal bool ShouldDrawCurrentTimeIndicator
		{
			get
			{
				// NAS 7.3 - Since we no longer display the line in the additional time zone,
				// there's no point in checking for it.
				if (this.IsInAdditionalTimeZone)
					return false;

				UltraDayView dayView = this.DayView;
				if (!dayView.CurrentTimeIndicatorVisibleResolved)
					return false;

				// Times are compared as minutes since midnight, e.g. 14:35 becomes 875.
				int now = DateTime.Now.Hour * 60 + DateTime.Now.Minute;

				for (int i = this.FirstTimeSlotIndex; i < this.FirstTimeSlotIndex + dayView.TimeSlotsPerDescriptor; i++)
				{
					// A block that runs past the end of the slot list stops the search and gives
					// false.
					if (i >= dayView.TimeSlots.Count)
						return false;

					TimeSlot ts = dayView.TimeSlots[i];
					int start = ts.StartTime.Hour * 60 + ts.StartTime.Minute;
					// One minute is added to the end so the last minute of a slot still matches,
					// in case EndTime is the slot's final minute rather than the next slot's
					// start.
					int end = ts.EndTime.Hour * 60 + ts.EndTime.Minute + 1;
					if (start <= now && end > now)
						return true;
				}

				return false;
			}
		} 
		#endregion //ShouldDrawCurrentTimeIndicator

		#region CurrentTimeIndicatorRect

		internal Rectangle CurrentTimeIndicatorRect
		{
			get
			{
				if (!this.ShouldDrawCurrentTimeIndicator)
					return Rectangle.Empty;

				UltraDayView dayView = this.DayView;
				Rectangle rectInsideBorders = this.RectInsideBorders;

				int indicatorHeight;
				// A tall marker is used only with themes active and the Office2003 style: 5 pixels
				// for sixty-minute slots, 11 otherwise; in all other cases it is a 1-pixel line.
				if (dayView.ThemesActive && dayView.CalendarLook.ViewStyle == ViewStyle.Office2003)
					indicatorHeight = dayView.TimeSlotInterval == TimeSlotInterval.SixtyMinutes ? 5 : 11;
				else
					indicatorHeight = 1;

				int indicatorWidth = rectInsideBorders.Width - dayView.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding;
				int indicatorLeft = rectInsideBorders.X + dayView.TimeSlotDescriptorAreaMetrics.DividerLineEdgePadding;

				double minutesDecimal = (double)DateTime.Now.Minute / (double)60;
				// The marker's offset is the fraction of the hour that has passed times the
				// element height, rounded up. Example: at minute 30 in a 48-pixel block, the
				// offset is 24. The height is subtracted afterwards so the marker sits above that
				// point.
				int topFromMinutes = (int)Math.Ceiling((double)rectInsideBorders.Height * minutesDecimal);
				int indicatorTop = rectInsideBorders.Y + topFromMinutes;
				indicatorTop -= indicatorHeight;

				Rectangle indicatorRect = new Rectangle(indicatorLeft, indicatorTop, indicatorWidth, indicatorHeight);

				return indicatorRect;
			}
		}
		#endregion CurractTimeIndicatorRect

		#region HourPattern

		/// <summary>
		/// Hour token taken from the culture's long time pattern; a single "h" or "H" gets a
		/// trailing space because a one-letter custom format string would be read as a standard
		/// format specifier and give a different result or throw. Example: "h:mm:ss tt" yields "h
		/// ", "HH:mm:ss" yields "HH". With no hour token, "h " is used.
		/// </summary>
		private static string HourPattern
		{
			get
			{
				// The regex is built once and shared across all instances, since the pattern
				// string never changes.
				if ( regex == null )
					regex = new Regex( "(h+|H+)", RegexOptions.Compiled );
				Match m = regex.Match( DateTimeFormatInfo.CurrentInfo.LongTimePattern );
				if ( !m.Success )
					return "h ";
				if ( m.Captures[ 0 ].Length == 1 )
					return m.Captures[ 0 ].Value + ' ';

				return m.Captures[ 0 ].Value;
			}
		}
		#endregion //HourPattern

		#region Is24Hour

		/// <summary>
		/// True when the culture's hour token uses "H", meaning 24-hour labels and no AM/PM
		/// designators.
		/// </summary>
		private static bool Is24Hour
		{
			get
			{
				string s = HourPattern;
				return ( s != null ) && ( s.IndexOf( 'H' ) >= 0 );
			}
		}
		#endregion //Is24Hour
	}
}
