using System;
using System.Collections;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// Day Element
	/// </summary>
	public partial class DayUIElement : AdjustableUIElement
	{
		#region Constants

		/// <summary>
		/// Upper bound on side-by-side appointment columns per time slot; each TimeSlotHelper
		/// allocates this many entries, so more overlapping appointments than this cannot be
		/// placed.
		/// </summary>
		internal static readonly int MAX_TIME_SLOT_COLUMNS = 64;
		/// <summary>
		/// Horizontal gap in pixels added per column index, so column 2 is shifted 8 pixels right
		/// of where its width sum alone would put it.
		/// </summary>
		internal static readonly int INTER_APPT_SPACING = 4;

		#endregion // Constants

		#region Private members

		private bool isFirstVisibleDay;
		private Owner owner;
		/// <summary>
		/// Set in GetAdjustmentRange and reset to zero when the adjustment is applied;
		/// ApplyAdjustment only changes the preferred width when the final count differs from this.
		/// </summary>
		private int origColumnCount; // number of columns at start of resize session
		/// <summary>
		/// Zero means no resize preview is active, which makes InvertColumnBorders do nothing.
		/// </summary>
		private int resizeColumnCount; // resize preview number of columns

		#endregion // Private members

		#region Constructors

		/// <summary>
		/// Creates a new instance of a DayElement
		/// </summary>
		public DayUIElement( UIElement parent, bool isFirstVisibleDay, System.DateTime date, Owner owner )
			: base( parent, true, false )
		{
			this.isFirstVisibleDay = isFirstVisibleDay;

			this.PrimaryContext = date;
			this.owner = owner;
		}

		#endregion // Constructors

		#region Overrides

		#region DrawBackColor

		/// <summary>
		/// Draws the background color of the element.
		/// </summary>
		/// <param name="drawParams">Parameters which determine how the element is drawn.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Only an explicitly set back color is painted; otherwise whatever the parent drew
			// shows through.
			if ( drawParams.AppearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				base.DrawBackColor( ref drawParams );
		}

		#endregion // DrawBackColor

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
		}

		#endregion // DrawForeground

		#region Adjustable

		/// <summary>
		/// Special property that over-rides the <see cref="UIElement.Adjustable"/> property. It
		/// returns <b>true</b> if the element can be adjusted by the user interface
		/// element.
		/// </summary>
		public override bool Adjustable 
		{
			get 
			{
				UltraDayView dayView = this.DayView;
			
				if ( ! dayView.AllowColumnResizingResolved )
					return false;

				int visibleColumnCount = dayView.InViewColumnCount;

				// Resizing is offered when more than one column is in view, or when fewer columns
				// are in view than exist, so widening or narrowing can change what is shown.
				return ( visibleColumnCount > 1 || visibleColumnCount < dayView.LogicalColumnCount );
			}
		}

		#endregion // Adjustable

		#region ApplyAdjustment

		/// <summary>
		/// Called when an element that is adjustable has already been adjusted
		/// by the user of the UI.
		/// </summary>
		/// <param name="delta">The difference from the original position.</param>
		public override void ApplyAdjustment(System.Drawing.Point delta)
		{
			UltraDayView dayView = this.DayView;

			// Erases the preview lines drawn by XOR inversion; drawing them a second time restores
			// the original pixels, so this must run while resizeColumnCount still holds the
			// preview count.
			this.InvertColumnBorders();

			// The adjustment only matters if the new width changes how many columns fit; a drag
			// that keeps the same count leaves the preferred width untouched.
			int newColumnCount = this.CalculateTotalPossibleColumns( dayView.GetColumnWidth(0) + delta.X );

			if ( newColumnCount != this.origColumnCount )
			{
				// Cache the date in case we update the visible days and this
				// gets invalid before we call EnsureColumnInView
				DateTime resolutionDate = this.Date;
				Owner resolutionOwner = this.owner;

				// if the column count has changed, set the preferred width and make sure that
				// we are scrolled so that the date that was last visible is still visible
				dayView.PreferredColumnWidth = dayView.GetColumnWidth( 0 ) + delta.X;

				// Scrolls so this element's date and owner stay in view after the column count
				// changes.
				dayView.EnsureColumnInView( resolutionDate, resolutionOwner, false );
			}
			// Clearing the counts ends the preview so later inversions are skipped.
			this.resizeColumnCount = 0;
			this.origColumnCount = 0;
		}

		#endregion // ApplyAdjustment

		#region DrawAdjustmentBarWhileSizing

		/// <summary>
		/// Indicates if a special 'Adjustment' bar should be drawn while the element
		/// is being sized on the client. This property returns <b>false</b> by
		/// default since other visual indicators are provided but can be overridden
		/// by derived classes
		/// </summary>
		/// <seealso cref="UIElement.InvertRect"/>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get 
			{
				return false;
			}
		}

		#endregion // DrawAdjustmentBarWhileSizing

		#region GetAdjustmentRange

		/// <summary>
		/// Called when determining the available range in which an element may be 
		/// adjusted.
		/// </summary>
		/// <param name="point">Point on which the user has clicked.</param>
		/// <param name="range">Populated with the minimum and maximum allowed
		/// deltas.</param>
		public override void GetAdjustmentRange(	Point point,
												out UIElementAdjustmentRangeParams range )
		{
			UltraDayView dayView = this.DayView;
			MainUIElement mainElement = this.GetAncestor( typeof( MainUIElement ) ) as MainUIElement;

			Rectangle rect = this.Rect;

			range = new UIElementAdjustmentRangeParams();
			// Negative value: the left edge may move only until the first column reaches
			// MinimumColumnWidth, and never rightward past it when already narrower.
			range.maxDeltaLeft = -Math.Max( 0, dayView.GetColumnWidth( 0 ) - dayView.MinimumColumnWidth );
			// The right edge may move only as far as the main element's inner right edge.
			range.maxDeltaRight = Math.Max( 0, mainElement.RectInsideBorders.Right - rect.Right );

			// store the original number of columns and reset the current column count
			//
            this.origColumnCount = this.resizeColumnCount = this.CalculateTotalPossibleColumns( dayView.GetColumnWidth( 0 ) );

			// refresh the positions of all elements
			//
			dayView.Update();

			// Draws the initial preview lines; the matching erase happens in ApplyAdjustment or
			// OnCaptureAborted.
			this.InvertColumnBorders();
		}

		#endregion // GetAdjustmentRange

		#region GetContext

		/// <summary>
		/// Returns the object in the element chain with the specified type.
		/// </summary>
		/// <param name="type">The type of element to look for.</param>
		/// <param name="checkParentElementContexts">If true, then all the parent contexts are checked as well.</param>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			// for column owner contexts - we need to respond differently in the day areas
			//
			if ( typeof( Owner ).IsAssignableFrom(type) && this.owner != null )
				return this.owner;

			// Other context types, including the date held as the primary context, come from the
			// normal element chain.
			return base.GetContext (type, checkParentElementContexts);
		}

		#endregion // GetContext

		#region OnCaptureAborted

		/// <summary>
		/// Called when the capture of the mouse has been lost
		/// </summary>
		protected override void OnCaptureAborted()
		{
			// Erases any preview lines left on screen when the drag is cancelled.
			InvertColumnBorders();

			base.OnCaptureAborted ();
		}

		#endregion // OnCaptureAborted

		#region OnNewDeltaX

		/// <summary>
		/// Called when an adjusting element's x coordinate changes based on the current 
		/// mouse position
		/// </summary>
		protected override void OnNewDeltaX(int newDeltaX)
		{
			UltraDayView dayView = this.DayView;

			int newColumnCount = this.CalculateTotalPossibleColumns( dayView.GetColumnWidth( 0 ) + newDeltaX );
				
			if ( newColumnCount != this.resizeColumnCount )
			{
				// Erase the old lines with the old count, then redraw with the new one; swapping
				// the order would leave stale XOR lines behind.
				this.InvertColumnBorders();
				this.resizeColumnCount = newColumnCount;
				this.InvertColumnBorders();
			}

			base.OnNewDeltaX (newDeltaX);
		}

		#endregion // OnNewDeltaX

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance of the column header
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDayView dayView = this.DayView;

			dayView.CalendarLook.ResolveDayAppearance(	this.Date,
				ref appearance,
				ref requestedProps,
				false,
				(dayView.CalendarInfo.ActiveDay.Date.Date == this.Date.Date),
				false,
				UltraScheduleControlBase.IsMonthAlternate(this.Date),
				dayView.CalendarInfo,
				false );

			base.InitAppearance (ref appearance, ref requestedProps);

			// Image backgrounds are stripped from the request after resolution, so a day column
			// never paints one.
			requestedProps &= ~AppearancePropFlags.ImageBackground;	
			requestedProps &= ~AppearancePropFlags.ImageBackgroundStyle;
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// cache the child elements as we need to transfer or destroy embedabble editor elements
			// 
			UIElementsCollection oldElements = this.ChildElements;

			// need to clear the collection so that we can contain the elements appropriately.
			// Do NOT cache the element collection in 
			// the local variable as the line below will cause the
			// element collection to be re-initialized thus not being the
			// same instance
			//
			this.childElementsCollection = null;

			// create the time slot elements
			//
			this.CreateTimeSlotElements( oldElements );

			// create the appointment elements
			//
			this.CreateAppointmentElements( oldElements );

		}

		#endregion // PositionChildElements

		#endregion // Overrides

		#region Properties

		/// <summary>
		/// Returns the date represented by this day element
		/// </summary>
		public DateTime Date
		{
			get
			{
				// Time of day is dropped so comparisons and lookups use only the calendar date.
				return ((DateTime)this.GetContext( typeof( DateTime ) )).Date;
			}
		}

		/// <summary>
		/// Returns the column owner of this day
		/// </summary>
		public Owner Owner
		{
			get
			{
				return this.owner;
			}
		}

		#endregion // Properties

		#region Non-Pubic Methods

		private int CalculateTotalPossibleColumns( int columnWidth )
		{
			UltraDayView dayView = this.DayView;

			return dayView.GetInViewColumnCount( columnWidth );
		}

		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView)this.Control;
			}
		}

		/// <summary>
		/// Builds one time slot element per visible slot, stacked top to bottom at TimeSlotHeight
		/// each, reusing old elements where allowed.
		/// </summary>
		private void CreateTimeSlotElements( UIElementsCollection oldElements )
		{
			// get the contorl
			UltraDayView dayView = this.DayView;

			// get the rect to which to position elements
			Rectangle rect = this.RectInsideBorders;
			Rectangle timeSlotRect;

			// loop counters
			//
			int i;

			// time slot counter - running total, doesn't loop
			//
			int timeSlotCounter = dayView.FirstVisibleTimeSlotIndex;

			// timeSlotCounter starts at FirstVisibleTimeSlotIndex, so with index 10 and 5 visible
			// slots the elements get indices 10 to 14 while i positions them 0 to 4.
			for ( i = 0; i < dayView.TotalVisibleTimeSlots; i++ )
			{
				// look for an existing day element
				TimeSlotUIElement frame = (TimeSlotUIElement) UIElement.ExtractExistingElement( oldElements, typeof( TimeSlotUIElement ), true );
				
				// if there was no existing element, create a new one. If the day view is in drag mode
				// then these elements get completely destroyed and don't become appointments
				if ( null == frame || dayView.IsStateActive(UltraDayViewState.SelectingTimeSlots) || dayView.IsStateActive(UltraDayViewState.DraggingAppointments) )
				{
					// create the element
					frame = new TimeSlotUIElement( this, timeSlotCounter, i == 0, this.IsFirstVisibleDay );
				}
				else
				{
					// A reused element must have all its per-position state reset, since it may
					// have come from another slot.
					frame.TimeSlotIndex = timeSlotCounter;
					frame.IsFirstTimeSlot = i == 0;
					frame.InFirstVisibleDay = this.IsFirstVisibleDay;
				}

				timeSlotRect = rect;
				timeSlotRect.Y += i * dayView.TimeSlotHeight;
				timeSlotRect.Height = dayView.TimeSlotHeight;

				// set the rectangle of the element
				frame.Rect = timeSlotRect;

				// add the element to the collection
				this.ChildElements.Add( frame );

				// increment our current time slot
				timeSlotCounter++;
			}
		}

		/// <summary>
		/// Lays out the day's timed appointments: assigns each a column among overlapping ones,
		/// widens groups to a shared column count, then creates elements, selected ones last.
		/// </summary>
		private void CreateAppointmentElements( UIElementsCollection oldElements )
		{
			UltraDayView dayView = this.DayView;

			AppointmentsSubsetCollection appts;

			UltraCalendarInfo info = dayView.CalendarInfo;

			
			// note - the below wont work for multi day appts
			DateTime earliestTimeOfDate = UltraCalendarInfo.ForceEarliestTimeOfDay( (DateTime)this.PrimaryContext );
			// When printing, the range is narrowed to the visible slots; the extra minute lets an
			// appointment ending exactly at the last slot's end time still fall inside the range.
			DateTime latestTimeOfDate = UltraCalendarInfo.ForceLatestTimeOfDay( (DateTime)this.PrimaryContext );
			Rectangle rect = this.RectInsideBorders;

			if (dayView.IsPrint)
			{
				earliestTimeOfDate += dayView.FirstVisibleTimeSlot.StartTime.TimeOfDay;
				latestTimeOfDate = latestTimeOfDate.Date + dayView.TimeSlots[dayView.LastVisibleTimeSlotIndex].EndTime.TimeOfDay + new TimeSpan(0, 1, 0);
			}

			bool onlyShowApptsForSelectedOwners = dayView.GroupingStyle != DayViewGroupingStyle.NoGrouping;

			Owner owner = this.Owner;
			Owner [] owners = new Owner [] { owner };

			bool bIsPrint = dayView.IsPrint;
			if ( dayView.IsPrint)
			{
				// Printing queries a range that covers only the visible slots; the returned
				// collection is disposed after use below.
				appts = info.GetAppointmentsInRange( earliestTimeOfDate, latestTimeOfDate );
			}
			else
			{
				appts = info.GetDay( earliestTimeOfDate.Date, true ).Appointments;
			}

			// optimized - Use a fixed size array of objects instead of an ArrayList
			// ArrayLists get expensive for large # of items.
			// We know that we won;t have any more items than Appointments in the date
			// so allocate that upper limit

			int totalVisibleAppts = 0;
			// One extra entry leaves room for the auto-created appointment added after the loop.
			ApptHelper[] apptHelperArray = new ApptHelper[ appts.Count + 1 ];

			foreach ( Appointment appt in appts )
			{
				if ( ! appt.VisibleResolved )
					continue;

				// With grouping, each column shows only appointments tied to its own owner.
				if( onlyShowApptsForSelectedOwners && 
					!appt.IsAssociatedWithOwners(owners) ) 
					continue;

				// don't add appointments/events in the all day area
				if ( dayView.DisplayAppointmentInAllDayEventArea( appt ) )
					continue;

				apptHelperArray[totalVisibleAppts++] = new ApptHelper( dayView, appt, (DateTime)this.PrimaryContext );
			}
			
			if (bIsPrint)
			{
				appts.Dispose();
			}

			Appointment autoCreatedAppt = dayView.AutoCreatedAppointment;

			if ( null != autoCreatedAppt )
			{
				if ( !onlyShowApptsForSelectedOwners ||
					 autoCreatedAppt.IsAssociatedWithOwners( owners ) )
				{
					if ( !dayView.DisplayAppointmentInAllDayEventArea( autoCreatedAppt ) )
					{
						// verify that the appointment is in the visible time range
						if ( !( earliestTimeOfDate > autoCreatedAppt.EndDateTime || latestTimeOfDate < autoCreatedAppt.StartDateTime ) )
						{
							apptHelperArray[totalVisibleAppts++] = new ApptHelper( dayView, autoCreatedAppt, (DateTime)this.PrimaryContext );
						}
					}
				}
			}

			// Nothing to lay out; skips allocating the per-slot helpers.
			if (totalVisibleAppts == 0 )
				return;


			// create a structure to store appt off of time slots
			// we don't know at this point how many we'll need but
			// we'll dedicate as many as there are time slots
			TimeSlotHelper[] tsArray = new TimeSlotHelper[dayView.TimeSlots.Count];
			

			// allocate memory in loop to save time in the creation phase
			// we don't want to know what the max session of appts is for 
			// a time slot because it takes time to get that info
			for ( int i = 0; i < dayView.TimeSlots.Count; i++ )
			{
				tsArray[i] = new TimeSlotHelper();
			}
			
			// First, lets sort the appts on specific time slots
			for ( int apptCounter = 0; apptCounter < totalVisibleAppts; apptCounter++ )
			{
				ApptHelper tempHelper = apptHelperArray[apptCounter];
				int columnCheckCounter = 0;

				// First pass finds the highest first-free column across every slot the appointment
				// spans, so the chosen column is free in all of them.
				for ( int j = tempHelper.StartingTimeSlot;
					j <= tempHelper.EndingTimeSlot; 
					j++ ) 
				{
					if ( columnCheckCounter < tsArray[j].FirstFreeColumn ) 
						columnCheckCounter = tsArray[j].FirstFreeColumn;
				}

				for ( int j = tempHelper.StartingTimeSlot;
					j <= tempHelper.EndingTimeSlot;
					j++ ) 
				{
					// Every spanned slot records the appointment in the same column, keeping it a
					// single vertical block.
					tsArray[j].AddAppt( tempHelper, columnCheckCounter );

					tempHelper.TimeSlotColumn = columnCheckCounter;
				}

			}

			// calc the max column count at each appt's memory slot
			for ( int apptCounter = 0; apptCounter < totalVisibleAppts; apptCounter++ )
			{
				ApptHelper tempHelper = apptHelperArray[apptCounter];
				for ( int i = tempHelper.StartingTimeSlot; i <= tempHelper.EndingTimeSlot; i++ )
				{
					// Each appointment starts with the widest column count of any slot it touches.
					tempHelper.LargestColumnCount = Math.Max( tsArray[i].MaxUsedColumn + 1, tempHelper.LargestColumnCount);
				}
			}

			// now max out the columns
			bool instanceChanged;
			// Repeats until stable so a column count spreads through chains of overlap: if A
			// overlaps B and B overlaps C, A and C end up with the same width.
			do
			{
				instanceChanged = false;
				for ( int apptCounter = 0; apptCounter < totalVisibleAppts; apptCounter++ )
				{
					ApptHelper tempHelper = apptHelperArray[apptCounter];
					for ( int i = tempHelper.StartingTimeSlot; i <= tempHelper.EndingTimeSlot; i++ ) 
					{
						TimeSlotHelper tempTime = tsArray[i];
						int curMaxCol = tempTime.MaxUsedColumn + 1;

						if ( 0 == curMaxCol ) continue; // just to avoid lots of copare in inner loop

						for ( int j = 0; j < curMaxCol; j++ )
						{
							ApptHelper tempAppt = tempTime.Appts[j];

							if ( ( tempAppt != tempHelper ) &&
								( tempAppt != null ) && 
								( tempAppt.LargestColumnCount > tempHelper.LargestColumnCount ) )
							{
								instanceChanged = true;
								tempHelper.LargestColumnCount = tempAppt.LargestColumnCount;
							}
						}
					}
				}
			} while ( instanceChanged );
			
			int start;
			int end;
			int direction;

			// Unselected appointments are added first, in forward order, and selected ones in
			// reverse order, so selected ones come later in the child list and their borders are
			// not covered.
			for ( int pass = 0; pass < 2; pass ++ )
			{
				bool selectedPass = 0 != pass;
				if(0 == pass )
				{
					start = 0;
					end = totalVisibleAppts;
					direction = 1;
				}
				else
				{
					start		= totalVisibleAppts - 1;
					end			= -1;
					direction	= -1;
				}

				// create all elements
				for ( int apptCounter = start; apptCounter != end; apptCounter += direction )
				{
					if ( selectedPass != apptHelperArray[apptCounter].Appt.Selected )
						continue;

					if ( apptHelperArray[apptCounter].IsVisible &&
						apptHelperArray[apptCounter].TimeSlotColumn > -1 )
					{
						AppointmentUIElement apptElem = null;

						// find existing element if one exists
						// We should not reuse appt elements when resizing
						// because we may have merged the appt elements thus only need
						// a single appt element
						if ( !this.DayView.IsStateActive( UltraDayViewState.ResizingAppointment ) )
						{
							apptElem = (AppointmentUIElement) UIElement.ExtractExistingElement( oldElements, typeof( AppointmentUIElement ), true );
						}
						// create element if new
						if ( null == apptElem )
						{
							apptElem = new AppointmentUIElement( this, apptHelperArray[apptCounter].Appt );
						}
						else
						{
							// set the appt
							apptElem.Appointment = apptHelperArray[apptCounter].Appt;
						}


						// position element	
						Rectangle timeSlotRect = rect;
                        
                        // Widths share the column width minus the color bar among
                        // LargestColumnCount columns, so all appointments in an overlap group line
                        // up.
                        int[] columnWidths = this.GetAppointmentColumnWidths( timeSlotRect.Width - TimeSlotUIElement.COLOR_BAR_WIDTH, apptHelperArray[apptCounter].LargestColumnCount );
                        
						if ( apptHelperArray[apptCounter].TimeSlotColumn != 0 )
						{
							timeSlotRect.X += this.GetWidthOfPreviousColumns( columnWidths, apptHelperArray[apptCounter].TimeSlotColumn );

						}

						// One pixel inset from the left edge.
						timeSlotRect.X += 1;						

						timeSlotRect.Width -= 1;
                        // This replaces the width set just above, so the column's own width is
                        // what is used.
                        timeSlotRect.Width = columnWidths[apptHelperArray[apptCounter].TimeSlotColumn];

						timeSlotRect.X += DayUIElement.INTER_APPT_SPACING * apptHelperArray[apptCounter].TimeSlotColumn ;

						// Rows are measured from the first visible slot; an appointment starting
						// above it gets a negative offset.
						timeSlotRect.Y += ( apptHelperArray[apptCounter].StartingTimeSlot - dayView.FirstVisibleTimeSlotIndex ) * dayView.TimeSlotHeight;

						// Moves up one pixel so adjacent appointment borders overlap rather than
						// doubling.
						timeSlotRect.Y -= 1;


						// Height is clipped at the last visible slot so the element never runs
						// below the visible area.
						if ( apptHelperArray[apptCounter].EndingTimeSlot > dayView.LastVisibleTimeSlotIndex )
						{
							timeSlotRect.Height = ( dayView.LastVisibleTimeSlotIndex - apptHelperArray[apptCounter].StartingTimeSlot + 1 ) * dayView.TimeSlotHeight;
						}
						else
							timeSlotRect.Height = ( apptHelperArray[apptCounter].EndingTimeSlot - apptHelperArray[apptCounter].StartingTimeSlot + 1 ) * dayView.TimeSlotHeight;

						apptElem.Rect = timeSlotRect;

                        // add to element tree
						this.ChildElements.Add( apptElem ); 

						// add selection borders
						if ( apptHelperArray[apptCounter].Appt.Selected )
						{
							// find existing element if one exists
							AppointmentSelectedUIElement selectElemTop = (AppointmentSelectedUIElement) UIElement.ExtractExistingElement( oldElements, typeof( AppointmentSelectedUIElement ), true );

							// create element if new
							if ( null == selectElemTop )
							{
								selectElemTop = new AppointmentSelectedUIElement( this, apptHelperArray[apptCounter].Appt );
							}
							else
							{
								// set the appt
								selectElemTop.Appointment = apptHelperArray[apptCounter].Appt;
							}

							// position element
							timeSlotRect = apptElem.Rect;
							// Top border sits just above the appointment, overlapping its top
							// pixel by one.
							timeSlotRect.Y -= ( TimeSlotUIElement.COLOR_BAR_WIDTH - 1 );
							timeSlotRect.Height = TimeSlotUIElement.COLOR_BAR_WIDTH;
							selectElemTop.Rect = timeSlotRect;

							// add to element tree
							this.ChildElements.Add( selectElemTop );

							// find existing element if one exists
							AppointmentSelectedUIElement selectElemBottom = (AppointmentSelectedUIElement) UIElement.ExtractExistingElement( oldElements, typeof( AppointmentSelectedUIElement ), true );

							// create element if new
							if ( null == selectElemBottom )
							{
								selectElemBottom = new AppointmentSelectedUIElement( this, apptHelperArray[apptCounter].Appt );
							}
							else
							{
								// set the appt
								selectElemBottom.Appointment = apptHelperArray[apptCounter].Appt;
							}

							// position element
							timeSlotRect = apptElem.Rect;
							// Bottom border starts on the appointment's last pixel row.
							timeSlotRect.Y = timeSlotRect.Bottom - 1;
							timeSlotRect.Height = TimeSlotUIElement.COLOR_BAR_WIDTH;
							selectElemBottom.Rect = timeSlotRect;

							// add to element tree
							this.ChildElements.Add( selectElemBottom );
						}
						else if ( dayView.AppointmentShadowVisibleResolved )
						{
							// find existing element if one exists
							AppointmentShadowUIElement shadowElemBottom = UIElement.ExtractExistingElement( oldElements, typeof( AppointmentShadowUIElement ), true ) as AppointmentShadowUIElement;

							// create element if new
							if ( null == shadowElemBottom )
							{
								shadowElemBottom = new AppointmentShadowUIElement( this, apptHelperArray[apptCounter].Appt, UIElementShadowPosition.BottomEdge );
							}
							else
							{
								// set the appt
								shadowElemBottom.Initialize( apptHelperArray[apptCounter].Appt, UIElementShadowPosition.BottomEdge );
							}

							// find existing element if one exists
							AppointmentShadowUIElement shadowElemRight = UIElement.ExtractExistingElement( oldElements, typeof( AppointmentShadowUIElement ), true ) as AppointmentShadowUIElement;

							// create element if new
							if ( null == shadowElemRight )
							{
								shadowElemRight = new AppointmentShadowUIElement( this, apptHelperArray[apptCounter].Appt, UIElementShadowPosition.RightEdge );
							}
							else
							{
								// set the appt
								shadowElemRight.Initialize( apptHelperArray[apptCounter].Appt, UIElementShadowPosition.RightEdge );
							}

							// position elements
							shadowElemBottom.Rect = AppointmentShadowUIElement.GetRect( apptElem, UIElementShadowPosition.BottomEdge );
							shadowElemRight.Rect =  AppointmentShadowUIElement.GetRect( apptElem, UIElementShadowPosition.RightEdge );

							// add to element tree
							this.ChildElements.Add( shadowElemBottom );
							this.ChildElements.Add( shadowElemRight );
						}
					}
				
					// An appointment entirely outside the visible slots sets the up indicator if
					// it ends above the first visible slot, otherwise the down indicator.
					if ( !apptHelperArray[apptCounter].IsVisible )
					{
						if ( apptHelperArray[apptCounter].EndingTimeSlot < dayView.FirstVisibleTimeSlotIndex )
							dayView.ShowMoreItemsUpIndicator = true;
						else
							dayView.ShowMoreItemsDownIndicator = true;
					}
				}
			}
		}

		/// <summary>
		/// Sums widths of columns before currentColumn; currentColumn 0 gives 0.
		/// </summary>
		private int GetWidthOfPreviousColumns( int[] columWidths, int currentColumn )
		{
			int width = 0;

			for (int i = 0; i < currentColumn; i++)
				width += columWidths[i];

			return width;
		}

		/// <summary>
		/// Per-appointment layout state for one day: spanned slot range, assigned column and the
		/// column count of its overlap group.
		/// </summary>
		class ApptHelper
		{
			internal ApptHelper( UltraDayView dayView, Appointment appt, DateTime date )
			{
				this.DayView = dayView;
				this.Appt = appt;
				this.SetStartingTimeSlot( date );
				this.SetEndingTimeSlot( date );

				this.TotalTimeSlots = this.EndingTimeSlot - this.StartingTimeSlot + 1;
			}

			private void SetStartingTimeSlot( DateTime date )
			{
				this.StartingTimeSlot = this.DayView.GetStartingTimeSlotIndexForAppointmentOnDate( this.Appt, date );
			}

			private void SetEndingTimeSlot( DateTime date )
			{
				this.EndingTimeSlot = this.DayView.GetEndingTimeSlotIndexForAppointmentOnDate( this.Appt, date );
			}

			internal bool IsVisible
			{
				get
				{
					// Visible if any slot it spans is visible.
					for ( int i = this.StartingTimeSlot; i <= this.EndingTimeSlot; i++ )
					{
						if ( this.DayView.TimeSlots[i].IsVisible )
							return true;
					}
					return false;
				}
			}
			internal UltraDayView DayView;
			internal Appointment Appt;
			internal int StartingTimeSlot;
			internal int EndingTimeSlot;
			internal int TotalTimeSlots;
			internal int LargestColumnCount;
			internal int TimeSlotColumn = -1;


		}


		/// <summary>
		/// Per time slot record of which appointment sits in each column; the array is allocated on
		/// first use.
		/// </summary>
		class TimeSlotHelper
		{

			internal ApptHelper[] Appts
			{
				get
				{
					if (null == this.appts)
						this.appts = new ApptHelper[ DayUIElement.MAX_TIME_SLOT_COLUMNS ]; 
					return this.appts;
				}
			}
			internal void AddAppt( ApptHelper appt, int index )
			{
				if ( index > this.maxIndex )
				{
					// maxIndex starts at 0, so MaxUsedColumn is 0 both for an empty slot and for
					// one using only column 0.
					this.maxIndex = index;
				}
				this.Appts[index] = appt;
			}
			internal int MaxUsedColumn
			{
				get
				{
					return maxIndex;
				}
			}
			internal int FirstFreeColumn
			{
				get
				{
					if ( null == this.appts )
						return 0;

					for ( int i = 0; i < DayUIElement.MAX_TIME_SLOT_COLUMNS; i++ )
					{
						if ( null == appts[i] )
							return i;
					}
					// Returns -1 when all MAX_TIME_SLOT_COLUMNS columns are taken.
					return -1;
				}
			}

			private ApptHelper[] appts = null;
			private int maxIndex = 0;
		}

		/// <summary>
		/// Draws or erases the resize preview lines by inversion; calling it twice with the same
		/// count restores the screen.
		/// </summary>
		private void InvertColumnBorders()
		{
			// if there is no change, don't bother doing anything
			if ( this.resizeColumnCount < 1 )
				return;

			UltraDayView dayView = this.DayView;
			MainUIElement mainElement = this.GetAncestor( typeof( MainUIElement ) ) as MainUIElement;

			if ( null == mainElement )
				return;

			Rectangle rect = this.Rect;
			Rectangle mainElementRect = mainElement.RectInsideBorders;
			// The day area starts after the time slot descriptor column.
			mainElementRect.X += dayView.TimeSlotDescriptorAreaMetrics.ContainerWidth;
			mainElementRect.Width = dayView.DayAreaWidth;

			rect.Width = 2; // width of control border that we draw
			rect.Height = rect.Bottom - mainElementRect.Top;
			rect.Y = mainElementRect.Y;

			// position a rectangle at each new column border
			for ( int i = 1; i <= resizeColumnCount; ++i )
			{
                // Line i marks the right edge of preview column i; with width 600 and 3 columns
                // the lines fall 2 pixels left of 200, 400 and 600.
                rect.X = mainElementRect.Left - 2 + mainElementRect.Width * i / resizeColumnCount;

				InvertRect(rect);
			}
		}
	
		internal void SetPrimaryContext( object context )
		{
			this.PrimaryContext = context;
		}

		internal void Initialize(DateTime date, Owner owner)
		{
			this.PrimaryContext = date;
			this.owner = owner;
		}

		internal bool IsFirstVisibleDay
		{
			get { return this.isFirstVisibleDay; }
			set { this.isFirstVisibleDay = value; }
		}

		internal bool IsXCoordinateInElement( int xCoordinate )
		{
			Rectangle rect = this.Rect;
			// Tests only the x coordinate, by pairing it with the element's own top edge.
			return rect.Contains( xCoordinate, this.Rect.Top );
		}

		internal bool IsYCoordinateInElement( int yCoordinate )
		{
			Rectangle rect = this.Rect;
			// Tests only the y coordinate, by pairing it with the element's own left edge.
			return rect.Contains( this.Rect.Left, yCoordinate );
		}

		/// <summary>
		/// Returns the visible day represented by this ui-element
		/// </summary>
		internal VisibleDay VisibleDay
		{
			get	
			{
				DateTime date = ((DateTime)this.GetContext(typeof(DateTime))).Date;
				return this.DayView.VisibleDays[date];
			}
		}
		
		#endregion // Non-Pubic Methods
	}
}
