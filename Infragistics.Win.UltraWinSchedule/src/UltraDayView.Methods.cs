using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraDayView Class

	/// <summary>
	/// DayView control.
	/// </summary>
	/// <seealso cref="UltraMonthViewMulti"/>
	/// <seealso cref="UltraMonthViewSingle"/>
	public partial class UltraDayView : Infragistics.Win.UltraWinSchedule.UltraScheduleControlBase
		, Infragistics.Shared.IUltraLicensedComponent
		, ISelectionManager
        , ISilentTextBoxOwner
        , IEmbeddableEditorOwner 
	{
		#region Public
		#region EnsureTimeSlotVisible
        /// <summary>
        /// Scrolls through <see cref="TimeSlots"/> until the specified time is in view.
        /// </summary>
        /// <param name="time">Date and Time</param>
        /// <param name="forceIntoFirstTimeSlot">True to put time into first visible position, if possible.</param>
        /// <returns>True if time was already in view.</returns>
        public bool EnsureTimeSlotVisible( System.DateTime time, bool forceIntoFirstTimeSlot )
        {
			return this.EnsureTimeSlotVisible( this.TimeSlots.GetTimeSlotFromTime(time), forceIntoFirstTimeSlot );
        }
			    #endregion EnsureTimeSlotVisible
		#region GetAppointmentFromPoint


        /// <summary>
        /// Returns <see cref="Appointment"/> from point of a <see cref="Appointment"/> ui element or a scheduling services
		/// <see cref="AllDayEvent"/> ui element.
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        /// <returns>Appointment object</returns>
		public Appointment GetAppointmentFromPoint( int x, int y )
		{
			return this.GetAppointmentFromPoint( new Point(x,y) );
		}

        /// <summary>
        /// Returns <see cref="Appointment"/> from point of a <see cref="Appointment"/> ui element or a scheduling services
		/// <see cref="AllDayEvent"/> ui element.
        /// </summary>
        /// <param name="point">Point</param>
        /// <returns>Appointment object</returns>
		public Appointment GetAppointmentFromPoint( Point point )
		{
			UIElement elem = this.GetAppointmentUIElementFromPoint(point);
			if ( elem == null )
				return null;

			// The type is compared exactly rather than with "is", so only these two element types
			// map to an appointment. Any other element found at the point returns null.
			if ( elem.GetType() == typeof( AppointmentUIElement ) )
			{		
					
				return ((AppointmentUIElement)elem).Appointment;
			}
			else if ( elem.GetType() == typeof( AllDayEventUIElement ) )
			{
				return ((AllDayEventUIElement)elem).AllDayEvent as Appointment;
			}

			return null;
		}

		#endregion GetAppointmentFromPoint
		#region GetTimeSlotFromPoint


        /// <summary>
        /// Returns <see cref="TimeSlot"/> at the specified point.
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        /// <returns>TimeSlot object</returns>
		public TimeSlot GetTimeSlotFromPoint( int x, int y )
		{
			return this.GetTimeSlotFromPoint( new Point(x,y) );
		}

        /// <summary>
        /// Returns <see cref="TimeSlot"/> at the specified point.
        /// </summary>
        /// <param name="point">Point</param>
        /// <returns>TimeSlot object</returns>
		public TimeSlot GetTimeSlotFromPoint( Point point )
		{
			TimeSlotUIElement timeSlotElem = null;

			// first check to see if the point is is in a time slot
			UltraDayViewUIElement mainElement = this.UIElement;
			if ( mainElement != null )
			{
				// now find the visible day that the point is over
				VisibleDay visDay = this.GetVisibleDayFromPoint( point );
				if ( visDay != null )
				{					
					// The day element is looked up by the visible day's date as its context. That
					// means the search is confined to the day that holds the point.
					DayUIElement dayElem = mainElement.GetDescendant( typeof( DayUIElement ), visDay.Date ) as DayUIElement;
					if ( dayElem != null )
					{
						// The X coordinate is moved to the day's left edge, so the match depends
						// only on the point's Y. A point over an appointment drawn on top of a
						// slot still resolves to the slot row behind it.
						point = new Point( dayElem.Rect.Left, point.Y );
						for ( int i = 0; i < dayElem.ChildElements.Count; ++i )
						{
							if ( dayElem.ChildElements[i] is TimeSlotUIElement )
							{
								TimeSlotUIElement tse = dayElem.ChildElements[i] as TimeSlotUIElement;
								// Only the first slot whose rectangle contains the adjusted point
								// is taken. Where adjacent rectangles share an edge, the earlier
								// child wins.
								if ( tse.Rect.Contains( point ) )
								{
									timeSlotElem = tse;
									break;
								}
							}
						}
					}
				}
			}

			if ( timeSlotElem != null )
				return (TimeSlot)timeSlotElem.GetContext( typeof( TimeSlot ) );
							
			return null;
        }

        /// <summary>
        /// Returns <see cref="TimeSlot"/> from a <see cref="DateTime"/> object
        /// </summary>
        /// <param name="time">DateTime to use when retrieving TimeSlot</param>
        /// <returns>TimeSlot object</returns>
        /// <remarks>
        /// <p class="body">
        /// If DateTime is not included in any of the specified <see cref="TimeSlot"/> ranges, the method
        /// will raise an exception.
        /// </p>
        /// </remarks>
        public TimeSlot GetTimeSlotFromTime( System.DateTime time )
		{
            // The index is checked against both ends of the collection. An out-of-range time
            // throws here instead of returning null, as the remarks state.
            int index = this.GetTimeSlotIndexFromTime( time );
			if ( index >= 0 && index < TimeSlots.Count )
				return TimeSlots[index];
			
			throw new Exception( SR.GetString("LE_Exception_81") );
		}

		#endregion GetTimeSlotFromPoint
		#region GetVisibleDayFromPoint

        /// <summary>
        /// Returns <see cref="VisibleDay"/> object containing the specified location.
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        /// <returns>VisibleDay object</returns>
		public VisibleDay GetVisibleDayFromPoint( int x, int y )
		{
			return this.GetVisibleDayFromPoint( new Point(x,y) );
		}

        /// <summary>
        /// Returns <see cref="VisibleDay"/> object containing the specified location.
        /// </summary>
        /// <param name="point">Point</param>
        /// <returns>VisibleDay object</returns>
		public VisibleDay GetVisibleDayFromPoint( Point point )
		{
			if ( this.UIElement == null )
				return null;

			// DayNearestPoint can return a day even for points outside every day column. The
			// element test below limits the result to points actually over a heading or a day.
			DayUIElement dayElem = this.DayNearestPoint( point );
			if ( dayElem == null )
				return null;

			// look for the point in a heading element or in a day element 
			UIElement elemAtPoint = this.UIElement.ElementFromPoint( point );
			if ( elemAtPoint == null )
				return null;

			// Points over the heading area count as the day too, so a click on a day header
			// resolves to that day.
			if ( elemAtPoint.GetAncestor(typeof(HeadingAreaUIElement)) != null ||
				 elemAtPoint.GetAncestor(typeof(DayUIElement)) != null)
			{
				return dayElem.VisibleDay;
			}

			return null;
        }
        #endregion GetVisibleDayFromPoint
		#region EnsureColumnInView
        /// <summary> 
        /// Scrolls (left or right) through the columns until a specified <see cref="Owner"/> column is in view. Also optionally forces the column into the first position, if possible.
        /// </summary> 
        /// <param name="date">Date of the column in question.</param>
        /// <param name="owner">Owner of the column in question.</param>
        /// <param name="forceFirst">Force date/owner into first position, if possible.</param> 
        /// <remarks>
        /// <para class="body"><see cref="ColumnScrollingResolved"/> will determine whether group scrolling only or column and group scrolling is in effect. See the ColumnScrolling property documentation for a full explanation of how to use each of these modes.</para>
        /// </remarks> 
        public void EnsureColumnInView( System.DateTime date, Owner owner, bool forceFirst )
        {
			int columnIndex = this.GetLogicalColumnIndex( date, owner ); 
			// A negative index means the date or owner has no column. Each check below turns a
			// specific cause into its own exception.
			if ( columnIndex < 0 )
			{
				// if the owner is not null but doesn't belong to our calendar info then throw an exception.
				if ( owner != null && owner.CalendarInfo != this.CalendarInfo )
					throw new ArgumentException("The specified 'Owner' does not belong to the 'CalendarInfo' associated with the UltraDayView.");

				// if the datetime isn't in the visible days collection then it's invalid
				if ( this.VisibleDays.IndexOf(date.Date) < 0 )
					throw new System.InvalidOperationException("The specified 'DateTime' is not part of the 'VisibleDays' collection.");

				// if the owner is either specific but not visible or it is for unassigned appointments and
				// the visiblity is false for unassigned appointments then throw exception
				if ( ( owner != null && !owner.Visible ) || 
					 ( owner == null && !this.CalendarInfo.Owners.UnassignedOwner.Visible ) )
					throw new System.InvalidOperationException("The visible property of the specified 'Owner' is false.");

				// otherwise use 0, the 0th column when the column is an invalid column &
				// the column is valid by all other tests
				columnIndex = 0;
			}

			int oldColumnScrollPosition = this.ColumnScrollPosition;

			// Calculate the logical index differently if we don't have 
			// multiple groups
			if (this.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups || this.LogicalGroupCount == 1)
			{
				if ( forceFirst )
				{
					if ( oldColumnScrollPosition != columnIndex )
						this.ColumnScrollPosition = columnIndex;
				}
				else
				{				
					// if the index is within our own then return
					if ( columnIndex >= oldColumnScrollPosition && columnIndex < oldColumnScrollPosition + this.InViewColumns.Count )
						return;
	
					// collapse at end if its before the start of the columns in view
					if ( columnIndex < oldColumnScrollPosition )
						this.ColumnScrollPosition = columnIndex;                
					else
						this.ColumnScrollPosition = columnIndex - (this.InViewColumns.Count-1);
				}
			}
			else
			{
				int groupIndex;
				int colIndex;

				// In OwnerWithinDate the groups are days and the columns are owners. In
				// DateWithinOwner the roles swap, and the two indexes are taken the other way
				// round.
				switch (this.groupingStyle)
				{
					case DayViewGroupingStyle.OwnerWithinDate:
					{
						groupIndex = this.VisibleDays.IndexOf(date.Date);
						colIndex = this.GetOwnerIndex(owner);
						break;
					}
					case DayViewGroupingStyle.DateWithinOwner:
					{
						groupIndex = this.GetOwnerIndex(owner);
						colIndex = this.VisibleDays.IndexOf(date.Date);
						break;
					}
					default:
					{
						// The remaining styles have no group layout to scroll, so the method
						// leaves the view unchanged.
						return;
					}
				}

				if (forceFirst)
				{
					this.GroupScrollPosition = groupIndex;
					this.ColumnScrollPosition = colIndex;
				}
				else
				{
					int groupScrollPosition = this.GroupScrollPosition;
					int inviewColumnCount = this.InViewColumnCount;
					int inviewGroupCount = this.InViewGroupCount;
					// This is integer division. For example, 6 columns in view across 2 groups
					// gives 3 columns per group.
					int inviewColumnsPerGroup = inviewColumnCount / inviewGroupCount;
					
					if (groupIndex < groupScrollPosition || groupIndex >= groupScrollPosition + inviewGroupCount)
					{
						if (groupIndex < groupScrollPosition)
							this.GroupScrollPosition = groupIndex;
						else
							this.GroupScrollPosition = groupIndex - (inviewGroupCount - 1);
					}
				
					// The column position here is the position within a group, so it is compared
					// against the per-group width rather than the total in-view count.
					if (colIndex < oldColumnScrollPosition || colIndex >= oldColumnScrollPosition + inviewColumnsPerGroup)
					{
						if (colIndex < oldColumnScrollPosition)
						{
							this.ColumnScrollPosition = colIndex;
						}
						else
							this.ColumnScrollPosition = colIndex - (inviewColumnsPerGroup - 1);
					}
				}
			}
        }
        #endregion EnsureColumnInView
		#region GetDateAtLogicalColumn

        /// <summary>
        /// Gets the date corrsponding to the logical index of the column.
        /// </summary>
        /// <param name="logicalIndex">Logical column index.</param>
        /// <returns>Returns <see cref="DateTime"/> object.</returns>
        public System.DateTime GetDateAtLogicalColumn( int logicalIndex )
        {
            int numColumns = this.LogicalColumnCount;

            // The upper bound is LogicalColumnCount, the same count the index formulas below
            // assume.
            if ( logicalIndex < 0 || logicalIndex >= numColumns )
                throw new System.IndexOutOfRangeException();

            int dayindex = -1;

            switch ( this.groupingStyle )
            {
                case DayViewGroupingStyle.OwnerWithinDate:
                {
                    // This is the inverse of GetLogicalColumnIndex for OwnerWithinDate. With 3
                    // owners, logical column 7 gives day 7 / 3 = 2.
                    dayindex = logicalIndex / this.LogicalOwnerCount;
                    break;
                }
                case DayViewGroupingStyle.DateWithinOwner:
                {
                    // This is the inverse for DateWithinOwner. With 4 visible days, logical column
                    // 6 gives day 6 % 4 = 2.
                    dayindex = logicalIndex % this.VisibleDays.Count;
                    break;
                }
                case DayViewGroupingStyle.NoGrouping:
                {
                    // Without grouping there is one column per day, so the logical index is the
                    // day index.
                    dayindex = logicalIndex;
                    break;
                }					
            }
            return this.VisibleDays[dayindex].Date;
        }
        #endregion GetDateAtLogicalColumn
		#region GetLogicalColumnIndex

        /// <summary>
        /// Gets the logical column index corresponding to the specified date and <see cref="Owner"/> instance.
        /// </summary>
        /// <param name="date">Date of the column in question.</param>
        /// <param name="owner"><L>Owner</L> instance.</param>
        /// <returns>Logical column index. Returns -1 if column for date and owner doesn't exist.</returns>
		public int GetLogicalColumnIndex( System.DateTime date, Owner owner )
		{
			// Only the date part is compared, so any time of day on a visible date finds its
			// column.
			int nDayIndex = this.VisibleDays.IndexOf( date.Date );
			if ( nDayIndex < 0 )
				return -1;

			int nOwnerIndex = this.GetOwnerIndex( owner );
			if ( nOwnerIndex < 0 )
				return -1;

			int nLogicalOwnerCount = this.LogicalOwnerCount;
			int nVisDayCount = this.VisibleDays.Count;
			switch ( this.groupingStyle )
			{
				// If grouping is set to by owner within date
				case DayViewGroupingStyle.OwnerWithinDate:
				{
					// Owners vary fastest. For example, with 3 owners, day 2 and owner 1 give 1 +
					// 2 * 3 = 7.
					return nOwnerIndex + nDayIndex * nLogicalOwnerCount;
				}
					// If grouping is set to by date within owner
				case DayViewGroupingStyle.NoGrouping:
				case DayViewGroupingStyle.DateWithinOwner:
				{
					// Days vary fastest. For example, with 4 days, owner 1 and day 2 give 2 + 1 *
					// 4 = 6. NoGrouping shares this formula and relies on the owner index from
					// GetOwnerIndex.
					return nDayIndex + nOwnerIndex * nVisDayCount;
				}
			}
			return -1;
        }

        #endregion GetLogicalColumnIndex
        #region GetOwnerAtLogicalColumn

        /// <summary>
        /// Gets <see cref="Owner"/> at the desired logical index.
        /// </summary>
        /// <param name="logicalIndex">Logical column index.</param>
        /// <returns><c>Owner</c> corresponding to the specified logical index.</returns>
        public Owner GetOwnerAtLogicalColumn( int logicalIndex )
        {
            // Without grouping, columns have no owner, so null is returned before any range check.
            if ( this.groupingStyle == DayViewGroupingStyle.NoGrouping )
                return null;

            int numColumns = this.LogicalColumnCount;

            if ( logicalIndex < 0 || logicalIndex >= numColumns )
                throw new System.IndexOutOfRangeException();

            int ownerindex = -1;

            switch ( this.groupingStyle )
            {
                case DayViewGroupingStyle.OwnerWithinDate:
                {
                    // With 3 visible owners, logical column 7 gives owner 7 % 3 = 1. This matches
                    // the day index 2 found by GetDateAtLogicalColumn.
                    ownerindex = logicalIndex % this.CalendarInfo.VisibleOwners.Count;
                    break;
                }
                case DayViewGroupingStyle.DateWithinOwner:
                {
                    // With 4 visible days, logical column 6 gives owner 6 / 4 = 1.
                    ownerindex = logicalIndex / this.VisibleDays.Count;
                    break;
                }
            }
            return this.CalendarInfo.VisibleOwners[ownerindex];
        }
        #endregion GetOwnerAtLogicalColumn
		#region IsColumnInView


        /// <summary>
        /// Determines whether the day and owner corresponding to the column are inview.
        /// </summary>
        /// <param name="date">Date</param>
        /// <param name="owner">Owner</param>
        /// <returns>True if the column for the date and owner is in view.</returns>
        public bool IsColumnInView( System.DateTime date, Owner owner )
        {
            int index = this.InViewColumns.IndexOf( date, owner );
            return index >= 0;
        }

        #endregion IsColumnInView
        #region GetOwnerFromPoint


        /// <summary>
        /// Gets <see cref="Owner"/> corresponding to the point supplied.
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        /// <returns><c>Owner</c> object</returns>
        public Owner GetOwnerFromPoint( int x, int y )
        {
            return this.GetOwnerFromPoint( new Point( x, y ) );
        }

        /// <summary>
        /// Gets <see cref="Owner"/> corresponding to the point supplied.
        /// </summary>
        /// <param name="point">Point</param>
        /// <returns><c>Owner</c> object</returns>
        public Owner GetOwnerFromPoint( Point point )
        {
            ControlUIElementBase controlElem = this.ControlUIElement;
            // Without grouping no element carries an owner context, so the hit test is skipped.
            if ( this.GroupingStyle == DayViewGroupingStyle.NoGrouping || controlElem == null )
                return null;

            UIElement elemAtPoint = controlElem.ElementFromPoint( point );
            if ( elemAtPoint != null )
            {
                // The owner is taken from the element's context. Points over elements with no
                // owner context return null.
                return elemAtPoint.GetContext( typeof( Owner ) ) as Owner;
            }

            return null;
        }
        #endregion GetOwnerFromPoint
        #endregion // Public		

		#region Internal
		#region CalendarInfo Attaching Code

		#region OnCalendarInfoAttach

		/// <summary>
		/// Notification called after control has been attached to a new info.
		/// </summary>
		/// <param name="newInfo">The new associated calendar info.</param>
		/// <param name="oldInfo">The older calendar info.</param>
		protected override void OnCalendarInfoAttach(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
		{
			base.OnCalendarInfoAttach(newInfo, oldInfo);

			// The handler is removed from the old info before it is added to the new one.
			// Otherwise changes to a detached info would still reach this control.
			if ( oldInfo != null )
				oldInfo.CalendarInfoChanged -= this.CalendarInfoChangedEventHandler;

			if ( newInfo != null )
				newInfo.CalendarInfoChanged += this.CalendarInfoChangedEventHandler;
            
			// With no info attached, there are no visible days to reload, so the method stops
			// after unhooking.
			if ( newInfo == null )
				return;

			// Visible days are reloaded before the cached heights are dirtied, because the new
			// info decides which days and owners are measured.
			this.ReloadVisibleDays( true, false );
			this.DirtyCachedHeights();
		}

		#endregion // OnCalendarInfoAttach

		#region OnCalendarLookAttach

		/// <summary>
		/// Notification called after control has been attached to a new instance of calendar look.
		/// </summary>
		/// <param name="newLook">The new associated calendar look instance.</param>
		/// <param name="oldLook">The older calendar look instance.</param>
		protected override void OnCalendarLookAttach(UltraCalendarLook newLook, UltraCalendarLook oldLook)
		{
			if ( oldLook != null )
				oldLook.CalendarLookChanged -= this.CalendarLookChangedEventHandler;

			if ( newLook != null )
				newLook.CalendarLookChanged += this.CalendarLookChangedEventHandler;

			if ( newLook == null )
				return;

			// Update scrollbar's ScrollBarLook as the scrollbar can later on be accessed by the user in which 
			// case the scrollbar won't have been attached to the look.
			// 
			if ( null != this.timeSlotScrollBar )
				this.timeSlotScrollBar.ScrollBarLook = this.CalendarLook.ScrollBarLook;

			// If the calendarlook changes then we should reset the calendar look cache.
			//
			this.ControlUIElement.DirtyChildElements( );
		}

		#endregion // OnCalendarLookAttach

		#region CalendarInfoChangedEventHandler

		private CalendarInfoChangedEventHandler CalendarInfoChangedEventHandler
		{
			get
			{
				// The delegate is created once and reused. The same instance is then passed to
				// both += and -= across attach and detach.
				if ( this.calendarInfoChangedEventHandler == null )
					this.calendarInfoChangedEventHandler = new CalendarInfoChangedEventHandler( this.CalendarInfoChanged );
                
				return this.calendarInfoChangedEventHandler;
			}
		}

		#endregion // CalendarInfoChangedEventHandler

		#region CalendarLookChangedEventHandler

		private CalendarLookChangedEventHandler CalendarLookChangedEventHandler
		{
			get
			{
				if ( this.calendarLookChangedEventHandler == null )
					this.calendarLookChangedEventHandler = new CalendarLookChangedEventHandler( this.CalendarLookChanged );
                
				return this.calendarLookChangedEventHandler;
			}
		}

		#endregion // CalendarLookChangedEventHandler

		#region CalendarInfoChanged

		private void CalendarInfoChanged( object sender, CalendarInfoChangedEventArgs e )
		{
			// Notifications can still arrive from an info that outlives this control, and they are
			// ignored once the control is disposed.
			if ( this.IsDisposed )
				return;

			// If the Enabled property of one of the date objects changed, 
			// only a repaint is needed.
			//
			if ( !this.IsUpdating )
			{
				PropChangeInfo subInfo = e.PropChangeInfo.FindPropId( PropertyIds.Enabled );
				if ( null != subInfo )
				{
					Type type = subInfo.Source.GetType( );
					// Enabled only changes how these date objects are drawn, not the layout, so an
					// invalidate is enough and the method returns early.
					if ( type == typeof( Day ) || type == typeof(Month) || type == typeof( Week ) || type == typeof( Year )
						|| type == typeof( MonthOfYear ) || type == typeof( WeekOfYear ) 
						|| type == typeof( DayOfYear ) || type == typeof( DayOfMonth ) )
					{
						this.ControlUIElement.Invalidate( );
						return;
					}
				}
			}

			if ( e.PropChangeInfo.PropId is PropertyIds )
			{
				switch ( (PropertyIds)(e.PropChangeInfo.PropId) )
				{
					case PropertyIds.Owners:
					case PropertyIds.Appointments:
					case PropertyIds.Holidays:
					{
						this.DirtyCachedHeights();
						break;
					}
					case PropertyIds.DaysOfWeek:
					{
						// The trigger identifies which property of a day of the week changed.
						// Visible changes the set of columns and needs a reload, while Enabled
						// only needs a repaint.
						PropChangeInfo subInfo = e.PropChangeInfo.FindTrigger( null );
						if ( subInfo.PropId is PropertyIds )
						{
							if ( PropertyIds.Enabled == (PropertyIds)subInfo.PropId )
								this.ControlUIElement.Invalidate( );
							else if ( PropertyIds.Visible == (PropertyIds)subInfo.PropId )
								this.ReloadVisibleDays( true, true );

							if ( !this.IsUpdating )
								this.ControlUIElement.DirtyChildElements( true );
						}
						break;
					}
					case PropertyIds.SelectedDays:
					{
						// If change triggered internally then don't refetch the visible days as that will
						// also reset the interpoint distance time if that is specified.
						//
						if ( this.selectedDaysChangeTriggeredInternally )
							break;

						// The column count may change with the selection, so the scrollbar ranges
						// are rebuilt on the next configure.
						this.ResetColumnGroupScrollbarMetrics( );
						this.ReloadVisibleDays( true, true );
						if ( !this.IsInitializing && !this.IsUpdating )
							this.Update( );
						break;
					}
					case PropertyIds.ActiveDay:
					{
						this.ReloadVisibleDays( true, true );
						break;
					}
					case PropertyIds.AllowAllDayEvents:
					{
						// All-Day events were recently turned on or off
						//
						this.ResetTimeSlotScrollbarMetrics();
						this.AllDayEventManager.Dirty = true;
						this.TimeSlotDescriptorAreaMetrics.HeightDirty = true;
						this.dayHeaderHeightDirty = true;
						this.timeSlotHeightDirty = true;
						this.ControlUIElement.DirtyChildElements( );
						break;
					}
					case PropertyIds.CalendarLookStreamer:
					{
						this.ControlUIElement.DirtyChildElements( );
						break;
					}
					case PropertyIds.CalendarInfoStreamer:
					{
						this.ReloadVisibleDays( true, true );
						this.DirtyCachedHeights( );
						break;
					}
					default:
					{
						this.ControlUIElement.DirtyChildElements( );
						break;
					}
				}
			}
			else
			{
				this.ControlUIElement.DirtyChildElements();
			}
		}

		#endregion // CalendarInfoChanged

		#region CalendarLookChanged

		private void CalendarLookChanged( object sender, CalendarLookChangedEventArgs e )
		{
			if ( e.PropChangeInfo.PropId is PropertyIds )
			{
				switch ( (PropertyIds)(e.PropChangeInfo.PropId) )
				{
					case PropertyIds.AllDayEventAppearance:
					case PropertyIds.HolidayAppearance:
					{
						// Only a font name or size change alters the measured height of all-day
						// events. Other appearance changes just need the elements rebuilt.
						if ( null != e.PropChangeInfo.FindPropId( FontDataPropIds.Name ) ||
							null != e.PropChangeInfo.FindPropId( FontDataPropIds.Size ) )
						{
							this.AllDayEventManager.Dirty = true;
						}
						this.ControlUIElement.DirtyChildElements( );
						break;
					}
					case PropertyIds.AppointmentAppearance:
					{
						if ( null != e.PropChangeInfo.FindPropId( FontDataPropIds.Name ) ||
							null != e.PropChangeInfo.FindPropId( FontDataPropIds.Size ) ||
							null != e.PropChangeInfo.FindPropId( AppearancePropIds.FontSizeDelta ) ||
							null == e.PropChangeInfo.Trigger )
						{
							this.timeSlotHeightDirty = true;
							this.AllDayEventManager.Dirty = true;
						}
						this.ControlUIElement.DirtyChildElements( );
						break;
					}
					case PropertyIds.DayHeaderAppearance:
					case PropertyIds.TodayHeaderAppearance:
					case PropertyIds.OwnerHeaderAppearance:
					{
						// Header fonts set the header heights. When a header font changes,
						// DirtyCachedHeights handles the relayout, and otherwise only the elements
						// are rebuilt.
						if ( null != e.PropChangeInfo.FindPropId( FontDataPropIds.Name ) ||
							null != e.PropChangeInfo.FindPropId( FontDataPropIds.Size ) )
						{														
							this.DirtyCachedHeights( );
						}
						else
						{
							this.ControlUIElement.DirtyChildElements( );
						}
						break;
					}										
					case PropertyIds.ViewStyle:					
					{
						this.DirtyCachedHeights( );

						// Verify the visibility of the current time indicator even though the method is
						// called in DirtyCachedHeights, we should call it anyways in case the DirtyCachedHeights
						// returns without doing stuff if in un-initailized state.
						//
						this.VerifyCurrentTimeIndicatorVisibility( );
						this.ControlUIElement.DirtyChildElements( );
						break;
					}
					case PropertyIds.ScrollBarLook:
					{
						// No need to dirty the child elements here as the ScrollbarLook is not used in 
						// any of the element drawing code.
						//
						if ( null == e.PropChangeInfo.Trigger && null != this.timeSlotScrollBar )
							this.timeSlotScrollBar.ScrollBarLook = this.CalendarLook.ScrollBarLook;
						break;
					}
					default:
					{
						this.ControlUIElement.DirtyChildElements( );
						break;
					}
				} // switch stmt
			}
			else
			{
				this.ControlUIElement.DirtyChildElements(  );
			}
		}

		#endregion // CalendarLookChanged

		#endregion // CalendarInfo Attaching Code
		#region ScrollHandling

		#region ScrollHandler

		protected ScrollEventHandler ScrollHandler
		{
			get
			{
				if ( scrollHandler == null )
					scrollHandler = new ScrollEventHandler(OnScroll);

				return scrollHandler;
			}
		}

		#endregion // ScrollHandler

		#region ScrollValueChangedHandler

		protected EventHandler ScrollValueChangedHandler
		{
			get
			{
				if ( scrollValueChangedHandler == null )
					scrollValueChangedHandler = new EventHandler(OnScrollValueChanged);

				return scrollValueChangedHandler;
			}
		}
		#endregion // ScrollValueChangedHandler

		#region OnScrollValueChanged

		protected void OnScrollValueChanged( Object sender, EventArgs args )
		{

		}
		#endregion // OnScrollValueChanged

		#region OnScroll

		protected void OnScroll( Object sender, ScrollEventArgs args )
		{
			// The scrollbar value is used directly as the index of the first visible time slot.
			// This relies on the bar's range being 0 to LargestAllowableFirstVisibleTimeSlotIndex.
			this.FirstVisibleTimeSlotIndex = args.NewValue;
        }
        #endregion // OnScroll
        #region OnColumnGroupScrollValueChanged

        protected void OnColumnGroupScrollValueChanged( object sender, EventArgs args )
        {

        }
        #endregion // OnColumnGroupScrollValueChanged
        #region OnColumnGroupScroll

        protected void OnColumnGroupScroll( Object sender, ScrollEventArgs args )
        {
			// One horizontal scrollbar serves every mode. Only GroupScrollbarOnly maps its value
			// to groups, and all the other modes map it to the column position.
			switch ( this.ColumnScrollingResolved )
            {
				case DayViewColumnScrolling.ColumnsWithinGroupsOnly:
				case DayViewColumnScrolling.ColumnsAcrossGroups:
				case DayViewColumnScrolling.ColumnsAndGroupsSeparately:
					this.ColumnScrollPosition = args.NewValue;
					break;
				case DayViewColumnScrolling.GroupScrollbarOnly:
					this.GroupScrollPosition = args.NewValue;
					break;
            }
        }
        #endregion // OnColumnGroupScroll
		#endregion // ScrollHandling
		#region GetLogicalColumnIndex
        
		internal int GetLogicalColumnIndex( int groupIndex, int columnIndex )
        {
            int logicalOwnerCount;
            int visdays;

            switch ( this.groupingStyle )
            {
                case DayViewGroupingStyle.OwnerWithinDate:
                {
                    logicalOwnerCount = this.LogicalOwnerCount;
					// This is the same ordering as the public overload, with groups as days and
					// columns as owners. For example, with 3 owners, group 2 and column 1 give 7.
					return groupIndex * logicalOwnerCount + columnIndex;
                }
                case DayViewGroupingStyle.DateWithinOwner:
                {
                    visdays = this.VisibleDays.Count;
					// Groups are owners here and columns are days. For example, with 4 days, group
					// 1 and column 2 give 6.
					return groupIndex * visdays + columnIndex;
                }
                default:
                {
                    return columnIndex;
                }
            }
        }
        #endregion GetLogicalColumnIndex
        #region Misc
		#region GetTimeSlotPositionInDescriptor

		/// <summary>
		/// Gets the position of a TimeSlot based on its index within the 
		/// 'TimeSlots' collection.  Positions are relative to rows of 
		/// TimeSlots per descriptor. For example, 2 TimeSlots per Descriptor,
		/// indexes 0, 2, 4, 6, etc. are in position 0 while indexes 1, 3, 5, 7, etc. 
		/// are in position 1.  4 TimeSlots per Descriptor, indexes 0, 4, 8, etc. are
		/// in position 0, indexes 1, 5, 9, etc. are in position 1, indexes 2, 6 , 10, 
		/// etc. are in position 2, and indexes 3, 7, 11, etc. are in position 3, and so 
		/// on.		
		/// </summary>
		/// <param name="timeSlotIndex">Index of TimeSlot.</param>
		/// <returns>Returns the position of the TimeSlot within the view.</returns>
		internal int GetTimeSlotPositionInDescriptor( int timeSlotIndex )
        {
            // An index below the slots per descriptor is its own position, which is the same as
            // the modulo result below.
            if ( timeSlotIndex < this.TimeSlotsPerDescriptor )
                return timeSlotIndex;
			
			// With 4 slots per descriptor, index 9 is at position 9 % 4 = 1.
			int position = timeSlotIndex % this.TimeSlotsPerDescriptor;
			
			return position;
        }

		#endregion // GetTimeSlotPositionInDescriptor

		#region GetColumnWidth

		internal int GetColumnWidth( int columnIndex )
        {
            int DayAreaWidth = this.DayAreaWidth;
            int colCount = this.InViewColumns.Count;

            // A single column, or an empty column list, takes the whole day area.
            if ( colCount < 2 )
                return DayAreaWidth;

            // Each column's width is the difference between the rounded right edges of the
            // neighbouring columns. The widths therefore always sum to DayAreaWidth. For example,
            // 100 pixels across 3 columns gives 33, 33 and 34.
            int right	= DayAreaWidth * ( columnIndex + 1 ) / colCount;

            if ( columnIndex > 0 )
                right -= DayAreaWidth * columnIndex / colCount;

            return right;
        }
        #endregion
        #region GetWidthOfPreceedingColumns

        internal int GetWidthOfPreceedingColumns( int currentColumnIndex )
        {
            if ( currentColumnIndex < 1 )
            {
                return 0;
            }

            int DayAreaWidth = this.DayAreaWidth;
            int colCount = this.InViewColumns.Count;

            // With fewer than two columns the whole day area is returned for any index of 1 or
            // more.
            if ( colCount < 2 )
                return DayAreaWidth;

            // This uses the same rounding as GetColumnWidth, so column 2 of 3 in 100 pixels starts
            // at 66, exactly where column 1 ends.
            int precedingWidth =  DayAreaWidth * currentColumnIndex / colCount;
            return precedingWidth;
        }

        #endregion
        #region ConfigureTimeSlotScrollBar
        internal void ConfigureTimeSlotScrollBar()
        {
            if ( this.NeedTimeSlotScrollBar )
            {
                if ( null == this.timeSlotScrollBar )
                {
					this.timeSlotScrollBar = new Infragistics.Win.UltraWinScrollBar.ScrollBarInfo(this, Orientation.Vertical, this.Appearances);

					this.timeSlotScrollBar.ScrollBarLook = CalendarLook.ScrollBarLook;

					this.timeSlotScrollBar.Scroll		 += this.ScrollHandler;
					this.timeSlotScrollBar.ValueChanged	 += this.ScrollValueChangedHandler;
					this.timeSlotScrollBar.SmallChange	 = 1;

					// A new scrollbar has no range yet, so a metrics reset is forced. The block
					// below then initializes it in the same call.
					this.ResetTimeSlotScrollbarMetrics();
				}

				if ( resetTimeSlotScrollBarMetrics)
				{
					// A page covers the time slots that fit in the view at once.
					this.timeSlotScrollBar.LargeChange = this.TotalVisibleTimeSlots;
					this.timeSlotScrollBar.Initialize( 0, this.LargestAllowableFirstVisibleTimeSlotIndex, 1, this.timeSlotScrollBar.LargeChange );
					// The first visible index is clamped before it is assigned to Value, so Value
					// stays inside the maximum just set. The maximum can shrink when the view
					// grows taller.
					if ( this.FirstVisibleTimeSlotIndex > this.LargestAllowableFirstVisibleTimeSlotIndex )
						this.FirstVisibleTimeSlotIndex = this.LargestAllowableFirstVisibleTimeSlotIndex;
					this.timeSlotScrollBar.Value = this.FirstVisibleTimeSlotIndex;
					resetTimeSlotScrollBarMetrics = false;
				}
					
            }
            else
            {				
                if ( this.timeSlotScrollBar != null )
                {
					// The handlers are unhooked before disposing, so a dropped scrollbar cannot
					// call back into the control.
					this.timeSlotScrollBar.Scroll				-= this.ScrollHandler;
					this.timeSlotScrollBar.ValueChanged			-= this.ScrollValueChangedHandler;
					this.timeSlotScrollBar.Dispose();
					this.timeSlotScrollBar = null;
                }
            }
        }
		#endregion // ConfigureTimeSlotScrollBar
        #region ConfigureColumnGroupScrollBar
        internal void ConfigureColumnGroupScrollBar()
        {
            if ( this.NeedColumnGroupScrollBar )
            {
                if ( null == this.columnGroupScrollBar )
                {
					this.columnGroupScrollBar = new ScrollBarInfo(this,Orientation.Horizontal, this.Appearances);

					this.columnGroupScrollBar.ScrollBarLook = CalendarLook.ScrollBarLook;

					this.columnGroupScrollBar.Scroll			+= new ScrollEventHandler(OnColumnGroupScroll);
					this.columnGroupScrollBar.ValueChanged		+= new EventHandler(OnColumnGroupScrollValueChanged);
					this.columnGroupScrollBar.SmallChange		= 1;
				
					// A new scrollbar needs its range computed before its first use, exactly as
					// for the time slot scrollbar.
					this.ResetColumnGroupScrollbarMetrics();
                }

				if ( this.resetColumnGroupScrollBarMetrics )
				{
					int inviewCount = 1;
					int count = 1;
					int scrollPos = 0;
					
					switch ( this.ColumnScrollingResolved )
					{
						case DayViewColumnScrolling.ColumnsAcrossGroups:
							inviewCount		= this.InViewColumnCount;
							scrollPos		= this.ColumnScrollPosition;
							// The maximum is the last first-visible position. With 10 columns and
							// 4 in view, the values run from 0 to 6.
							count		= this.LogicalColumnCount - inviewCount;
							break;
						case DayViewColumnScrolling.GroupScrollbarOnly:
							inviewCount = this.InViewGroupCount;
							scrollPos = this.GroupScrollPosition;
							count = this.LogicalGroupCount - inviewCount;
							break;
						case DayViewColumnScrolling.ColumnsWithinGroupsOnly:
						case DayViewColumnScrolling.ColumnsAndGroupsSeparately:
							// These modes scroll within a group, so both counts are per group. For
							// example, 12 logical columns in 3 groups with 2 of 4 visible gives a
							// maximum of 4 - 2 = 2.
							inviewCount = this.InViewColumnCount / this.InViewGroupCount;
							scrollPos = this.ColumnScrollPosition;
							count = ( this.LogicalColumnCount / this.LogicalGroupCount ) - inviewCount;
							break;
					}
					
					this.columnGroupScrollBar.Initialize( 0 , count, 1, inviewCount );
					this.columnGroupScrollBar.Value = scrollPos;
					resetColumnGroupScrollBarMetrics = false;
				}
            }
            else
            {
                if ( this.columnGroupScrollBar != null )
                {
					// Delegates compare equal by target and method, so these new instances remove
					// the ones added in the create branch.
					this.columnGroupScrollBar.Scroll		-= new ScrollEventHandler(OnColumnGroupScroll);
					this.columnGroupScrollBar.ValueChanged	-= new EventHandler(OnColumnGroupScrollValueChanged);
					this.columnGroupScrollBar.Dispose();
					this.columnGroupScrollBar = null;
                }
            }
        }
        #endregion 
        #region ResetColumnGroupScrollbarMetrics

        internal void ResetColumnGroupScrollbarMetrics()
        {
            this.resetColumnGroupScrollBarMetrics = true;
        }
        #endregion
        #region ResetTimeSlotScrollbarMetrics

        internal void ResetTimeSlotScrollbarMetrics()
        {
            this.resetTimeSlotScrollBarMetrics = true;
		}
		#endregion // ResetTimeSlotScrollbarMetrics
        #region MeasureString
        internal System.Drawing.Size MeasureString(AppearanceData appearance, System.Drawing.Font font, string stringToMeasure)
        {
            Graphics g = this.GetCachedGraphics();

            System.Drawing.Font cachedFont = null;
            bool releaseFont = false;

            if (font != null)
                cachedFont = font;			
            else
            {
                // CreateFont returns null when the appearance sets no font, and the control font
                // is used then. Only a font created here is disposed, never one passed in or owned
                // by the control.
                cachedFont = appearance.CreateFont( this.Font );

                if (cachedFont == null)
                {
                    releaseFont = false;
                    cachedFont = this.Font;
                }
                else
                    releaseFont = true;
			}

            Size measure;
            SizeF fMeasure = g.MeasureString(stringToMeasure, cachedFont);
            // The size is rounded up so that text never gets a box smaller than its measured size.
            // For example, 40.2 by 13.1 becomes 41 by 14.
            measure = new Size((int)System.Math.Ceiling( fMeasure.Width ),  (int)System.Math.Ceiling( fMeasure.Height ) );
            // The graphics object is released before the font is disposed, since the measurement
            // is already copied into integers.
            this.ReleaseCachedGraphics(g);

            if (releaseFont)
                cachedFont.Dispose();

            return measure;
        }
        #endregion
        #region IsDateTimeInSelectedTimeSlotRange
        internal bool IsDateTimeInSelectedTimeSlotRange(System.DateTime dateTime, Owner owner)
        {
            // When columns belong to owners, only the active owner's columns can be part of the
            // selected range.
            if (this.groupingStyle != DayViewGroupingStyle.NoGrouping && owner != this.activeOwner )
                return false;

			// Both ends of the range are inclusive.
			if ( dateTime < this.SelectedTimeSlotRange.StartDateTime ||
                 dateTime > this.SelectedTimeSlotRange.EndDateTime )
                return false;

            return true;
        }
        #endregion

		#region DisplayAppointmentInAllDayEventArea

		/// <summary>
		/// Determines whether the appointment represents an all-day event display in all day event area.
		/// </summary>
		/// <param name="appointment">Appointment or All-Day event</param>
		/// <returns>True if appointment is to be displayed in all day event area.</returns>
		internal bool DisplayAppointmentInAllDayEventArea( Appointment appointment )
        {
			// If all the appointments are to be displayed in the normal appointment
			// area then there is no need to display the appointment in the all 
			// day event area.
			// 
			if ( !this.CalendarInfo.AllowAllDayEvents )
				return false;

			// If the appointment is an all-day event, or is the appointment being 
			// resized in the all day event area, then display it in the all day 
			// event area.
			// 
			if ( appointment.AllDayEvent )
			{
				// An appointment being resized in the all-day area stays there for the whole
				// resize, even if its flags alone would place it in the time slots.
				return true;

			}
			else if ( null != this.allDayEventResizeInfo && appointment == this.allDayEventResizeInfo.AppointmentBeingResized )
			{			

				return true;
			}

			TimeSpan duration = appointment.EndDateTime - appointment.StartDateTime;
			
            // The test is strictly greater than one day. An appointment of exactly 24 hours stays
            // in the time slot area, and 24 hours and 1 minute moves to the all-day area.
            if ( duration.TotalDays > 1.0 )
			{
				return true;
			}

			return false;
		}
		#endregion // DisplayAppointmentInAllDayEventArea

        #region GetUIElementFromAppointment

		internal UIElement GetUIElementFromAppointment( Appointment appointment, System.DateTime date )
		{			
			MainUIElement mainElem = this.ControlUIElement.GetDescendant(typeof( MainUIElement )) as MainUIElement;

			if ( null == mainElem )
				return null;

			// loop through all the children of the main element
			UIElementsCollection mainChildElems = mainElem.ChildElements;

			for ( int i = 0; i < mainChildElems.Count; i++ )
			{
				UIElement mainChildElem  = mainChildElems[i];
				if ( mainChildElem is GroupUIElement )
				{
					// In DateWithinOwner each group is one owner, and only the active owner's
					// group is searched. Other groupings search every group.
					if ( ( this.groupingStyle != DayViewGroupingStyle.DateWithinOwner ) || 
						(((GroupUIElement)mainChildElem).FirstColumn.Owner == this.ActiveOwner ) )
					{
						DayAreaUIElement dayAreaElem = mainChildElem.GetDescendant(typeof( DayAreaUIElement )) as DayAreaUIElement;
						if ( null != dayAreaElem )
						{
							UIElement appElem = this.GetUIElementFromAppointmentHelper( appointment, date, dayAreaElem);
							if ( null != appElem )
								return appElem;
						}
					}
				}
				else if ( mainChildElem is DayAreaUIElement )
				{
					UIElement appElem = this.GetUIElementFromAppointmentHelper( appointment, date, mainChildElem as DayAreaUIElement );
					if ( null != appElem )
						return appElem;
					else
						break;  // if there are daysareas they'll be next to eachother and therefore can skip
				}				
			}

			// get the all-day event area now
			for ( int i = 0; i < mainChildElems.Count; i++ )
			{
				UIElement mainChildElem  = mainChildElems[i];
				if ( mainChildElem is GroupUIElement )
				{
					if ( ( this.groupingStyle != DayViewGroupingStyle.DateWithinOwner ) || 
						(((GroupUIElement)mainChildElem).FirstColumn.Owner == this.ActiveOwner ) )
					{
						AllDayEventAreaUIElement allDayEventAreaElem = mainChildElem.GetDescendant(typeof( AllDayEventAreaUIElement )) as AllDayEventAreaUIElement;
						if ( null != allDayEventAreaElem )
						{
							UIElement appElem = this.GetUIElementFromAppointmentHelper( appointment, date, allDayEventAreaElem);
							if ( null != appElem )
								return appElem;
						}
					}
				}
				else if ( mainChildElem is HeadingAreaUIElement )
				{
					AllDayEventAreaUIElement allDayEventAreaElem = mainChildElem.GetDescendant(typeof( AllDayEventAreaUIElement )) as AllDayEventAreaUIElement;
					// Without an all-day area in the heading there is nowhere else to look, so the
					// search ends.
					if ( null == allDayEventAreaElem )
						break;

					UIElement appElem = this.GetUIElementFromAppointmentHelper( appointment, date, allDayEventAreaElem);
					if ( null != appElem )
						return appElem;
					else
						break;
				}				
			}
			return null;
		}
        #endregion // GetUIElementFromAppointment
		#endregion // Misc
        #endregion Internal
	}
	#endregion UltraDayView Class
}
