/*
 * Supplies the day view's internal layout metrics, lazily built images and cursors, and its
 * selection-manager callbacks. The time-slot properties turn the descriptor area's pixel height
 * into counts of visible slots and descriptors, and clamp the first visible slot index. Setting
 * that index raises the before and after scroll events and can end an in-place edit whose
 * appointment scrolled out of view. Header heights and images are computed on first use and cached
 * behind a version number or a dirty flag that other setters reset. The ISelectionManager members
 * handle drag selection, auto-scrolling while dragging, appointment drags and the start of
 * in-place editing on mouse up, using pivot items and flags kept on the control.
 */
namespace Infragistics.Win.UltraWinSchedule
{
    #region Using directives

    using System;
    using System.IO;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Resources;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win.UltraWinSchedule.DayView;

    #endregion // Using directives

    /// <summary>
    /// The UltraDayView presents appointments in one or more day columns, and may also display auto day time slots.
    /// </summary>
    public partial class UltraDayView : UltraScheduleControlBase,
        Infragistics.Shared.IUltraLicensedComponent,
        Infragistics.Win.ISelectionManager,
        Infragistics.Win.ISilentTextBoxOwner,
        Infragistics.Win.UltraWinSchedule.IEmbeddableEditorOwner
    {

        #region Private Properties and Methods

        /// <summary>
        /// Counts how many whole time slots fit in the descriptor area. The horizontal scroll bar
        /// height is taken off only when the needColumnGroupScrollbar field is set, and that field
        /// is refreshed only by reading NeedColumnGroupScrollBar, so the result reflects the last
        /// time that getter ran.
        /// </summary>
        internal int TotalVisibleTimeSlots
        {
            get
            {
                int totalHeight = this.TimeSlotDescriptorAreaMetrics.Height;
                if (this.needColumnGroupScrollbar)
                {
                    totalHeight -= SystemInformation.HorizontalScrollBarHeight;
                }

                // A zero or negative height, such as a control shorter than the scroll bar, yields
                // no visible slots rather than a negative count.
                if (totalHeight < 1)
                    return 0;

                // Integer division drops a partly visible slot: a 250 pixel area with 20 pixel
                // slots gives 12. The cap at TotalTimeSlots keeps a tall control from reporting
                // more slots than exist.
                int total = totalHeight / this.TimeSlotHeight;
                total = Math.Min(total, TotalTimeSlots);

                return total;
            }
        }

        /// <summary>
        /// Counts descriptor labels, each spanning TimeSlotsPerDescriptor slots, that show in the
        /// descriptor area. A partial descriptor at the top and at the bottom each count as one,
        /// and the height they use is removed before the rest is divided by the descriptor height.
        /// </summary>
        internal int TotalVisibleTimeSlotDescriptors
        {
            get
            {
                int totalHeight = this.TimeSlotDescriptorAreaMetrics.Height;
                totalHeight -= this.ColumnGroupScrollBarHeight;
                if (totalHeight < 1)
                    return 0;

                int total = 0;
                int position = 0;

                // This reads the field directly, so the clamping done in the
                // FirstVisibleTimeSlotIndex getter is not applied. A first visible slot that is
                // not at position 0 of its descriptor means that descriptor is cut off at the top.
                // With 4 slots per descriptor and position 1, three slot heights are removed.
                position = GetTimeSlotPositionInDescriptor(this.firstVisibleTimeSlotIndex);
                if (position != 0)
                {
                    total++;
                    totalHeight -= (this.TimeSlotsPerDescriptor - position) * this.TimeSlotHeight;
                }

                // A last visible slot that is not the final slot of its descriptor marks a partial
                // descriptor at the bottom. At position 1 of 4, two slot heights (position + 1)
                // are removed.
                position = GetTimeSlotPositionInDescriptor(this.LastVisibleTimeSlotIndex);
                if (position != this.TimeSlotsPerDescriptor - 1)
                {
                    total++;
                    totalHeight -= (position + 1) * this.TimeSlotHeight;
                }

                // Full descriptors are whatever height remains divided by the descriptor height.
                // The sum is capped at TotalTimeSlots, not at a count of descriptors.
                total += totalHeight / this.TimeSlotDescriptorHeight;
                total = Math.Min(total, this.TotalTimeSlots);

                return total;
            }
        }


        /// <summary>
        /// Index into TimeSlots of the topmost slot shown. The getter lowers the stored field to
        /// LargestAllowableFirstVisibleTimeSlotIndex whenever that limit has dropped below it, for
        /// example after more slots became visible. This means callers never get an index that
        /// leaves empty rows below the last slot.
        /// </summary>
        internal int FirstVisibleTimeSlotIndex
        {
            get
            {
                if (this.firstVisibleTimeSlotIndex > this.LargestAllowableFirstVisibleTimeSlotIndex)
                {
                    this.firstVisibleTimeSlotIndex = this.LargestAllowableFirstVisibleTimeSlotIndex;
                }

                return firstVisibleTimeSlotIndex;
            }
            set
            {
                // Assigning the current value does nothing: no events are raised and nothing is
                // repainted.
                if (value != this.firstVisibleTimeSlotIndex)
                {
                    // Out-of-range requests are clamped rather than rejected. A request of -3
                    // scrolls to 0. With 48 slots of which 20 are visible, a request of 40 scrolls
                    // to 28.
                    int scrollToIndex = 0;
                    if (value < 0)
                    {
                        scrollToIndex = 0;
                    }
                    else if (value > this.LargestAllowableFirstVisibleTimeSlotIndex)
                    {
                        scrollToIndex = this.LargestAllowableFirstVisibleTimeSlotIndex;
                    }
                    else
                    {
                        scrollToIndex = value;
                    }

                    // The event argument carries the clamped target slot, so a handler sees where
                    // the view will land and can cancel. During initialization the event is not
                    // fired and the scroll is applied regardless of Cancel.
                    BeforeDayViewScrollEventArgs e = new BeforeDayViewScrollEventArgs(TimeSlots[scrollToIndex]);
                    if (this.initializing == false)
                    {
                        this.FireEvent(DayViewEventIds.BeforeScroll, e);
                    }

                    if ((e.Cancel == false) || this.initializing == true)
                    {
                        this.firstVisibleTimeSlotIndex = scrollToIndex;

                        // Child elements are marked dirty so they are laid out again for the new
                        // offset, and then the whole control is invalidated so it repaints.
                        this.ControlUIElement.DirtyChildElements(false);
                        this.ControlUIElement.Invalidate(true);

                        if (this.initializing == false)
                        {
                            // AfterScroll reports the slot actually scrolled to, which after
                            // clamping may differ from the value that was assigned.
                            AfterDayViewScrollEventArgs ae = new AfterDayViewScrollEventArgs(TimeSlots[this.firstVisibleTimeSlotIndex]);
                            this.FireEvent(DayViewEventIds.AfterScroll, ae);
                        }

                        // An in-place edit survives the scroll only when its appointment is drawn
                        // in the all-day event area, or is still in view on the date being edited.
                        // Otherwise EndCurrentEdit is called with true.
                        if (this.InPlaceApptEditManager.EditInProgress)
                        {
                            // if the appointment being edited is shown in the
                            // all day event area then exit
                            //
                            if (this.DisplayAppointmentInAllDayEventArea(this.InPlaceApptEditManager.Appointment))
                                return;

                            // otherwise if the editing appointment is still in view then exit
                            if (this.IsAppointmentInView(this.InPlaceApptEditManager.Appointment, InPlaceApptEditManager.AppointmentDate))
                                return;
                            this.InPlaceApptEditManager.EndCurrentEdit(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computed from the raw field, not the clamped property, as the first index plus the
        /// visible count minus one. An index of 10 with 12 visible slots gives 21. When no slot
        /// fits, the result is one less than the first index.
        /// </summary>
        internal int LastVisibleTimeSlotIndex
        {
            get
            {
                return this.firstVisibleTimeSlotIndex + this.TotalVisibleTimeSlots - 1;
            }
        }

        /// <summary>
        /// Highest column scroll offset. When columns scroll across groups, or there is only one
        /// group, it is logical columns minus columns in view: 14 columns with 5 in view gives 9.
        /// Otherwise columns scroll within each group and per-group counts are compared. For
        /// example, 21 columns in 3 groups (7 each) with 6 in view across 2 groups (3 each) gives
        /// 4, and the result is never below 0.
        /// </summary>
        internal int LargestColumnScrollPosition
        {
            get
            {
                int inViewColumnCount = this.InViewColumnCount;
                int logicalGroupCount = this.LogicalGroupCount;

                if (this.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups || logicalGroupCount == 1)
                {
                    return this.LogicalColumnCount - inViewColumnCount;
                }

                int inViewGroupCount = this.InViewGroupCount;
                // Integer division drops any remainder, so 7 in-view columns over 2 groups count
                // as 3 per group.
                int inViewColumnsPerGroup = inViewColumnCount / inViewGroupCount;
                int logicalColumnsPerGroup = this.LogicalColumnCount / logicalGroupCount;

                return Math.Max(0, logicalColumnsPerGroup - inViewColumnsPerGroup);
            }
        }

        /// <summary>
        /// Group scrolling applies only when columns do not scroll across groups and there is more
        /// than one group. The result is the number of groups that do not fit: 5 groups with 2 in
        /// view gives 3.
        /// </summary>
        internal int LargestGroupScrollPosition
        {
            get
            {
                int logicalGroupCount = this.LogicalGroupCount;
                if (this.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups || logicalGroupCount == 1)
                {
                    return 0;
                }

                int inViewGroupCount = this.InViewGroupCount;
                return Math.Max(0, logicalGroupCount - inViewGroupCount);
            }
        }

        /// <summary>
        /// The lower of the last slot index and the number of slots past one screenful, so the last
        /// page is exactly full. For 48 slots with 20 visible this gives 28. With 0 visible it is
        /// 47, and when every slot fits it is 0.
        /// </summary>
        internal int LargestAllowableFirstVisibleTimeSlotIndex
        {
            get
            {
                return Math.Min(this.TotalTimeSlots - 1, this.TotalTimeSlots - this.TotalVisibleTimeSlots);
            }
        }

        /// <summary>
        /// Builds the small descriptor font from constants on TimeSlotDescriptorUIElement, OR-ing
        /// in each style whose constant is True. Each read returns a new Font that the caller is
        /// responsible for disposing.
        /// </summary>
        internal Font TimeSlotDescriptorSmallFont
        {
            get
            {
                FontStyle fontStyle = FontStyle.Regular;

                if (TimeSlotDescriptorUIElement.SMALL_FONT_BOLD == DefaultableBoolean.True)
                {
                    fontStyle |= FontStyle.Bold;
                }

                if (TimeSlotDescriptorUIElement.SMALL_FONT_ITALIC == DefaultableBoolean.True)
                {
                    fontStyle |= FontStyle.Italic;
                }

                if (TimeSlotDescriptorUIElement.SMALL_FONT_STRIKEOUT == DefaultableBoolean.True)
                {
                    fontStyle |= FontStyle.Strikeout;
                }

                if (TimeSlotDescriptorUIElement.SMALL_FONT_UNDERLINE == DefaultableBoolean.True)
                {
                    fontStyle |= FontStyle.Underline;
                }

                return new Font(TimeSlotDescriptorUIElement.SMALL_FONT_NAME, TimeSlotDescriptorUIElement.SMALL_FONT_SIZE, fontStyle);
            }
        }

        /// <summary>
        /// Group scroll buttons appear only with the two styles that scroll groups by buttons, and
        /// only when some logical groups do not fit in view. Every other style returns false.
        /// </summary>
        internal bool NeedGroupScrollButtons
        {
            get
            {
                switch (this.ColumnScrollingResolved)
                {
                    case DayViewColumnScrolling.ColumnsAndGroupsSeparately:
                    case DayViewColumnScrolling.GroupScrollButtonsOnly:
                        if (this.InViewGroupCount < this.LogicalGroupCount)
                            return true;

                        return false;
                    case DayViewColumnScrolling.GroupScrollbarOnly:
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Besides returning the answer, this getter stores it in needColumnGroupScrollbar.
        /// TotalVisibleTimeSlots reads that field to reserve the scroll bar height, so reading this
        /// property updates what that count uses.
        /// </summary>
        internal bool NeedColumnGroupScrollBar
        {
            get
            {
                // The field is reset first so that the None and GroupScrollButtonsOnly styles, and
                // any style not listed, leave it false.
                this.needColumnGroupScrollbar = false;

                switch (this.ColumnScrollingResolved)
                {
                    case DayViewColumnScrolling.ColumnsAcrossGroups:
                        this.needColumnGroupScrollbar = (this.InViewColumnCount < this.LogicalColumnCount);
                        break;
                    case DayViewColumnScrolling.GroupScrollbarOnly:
                        this.needColumnGroupScrollbar = (this.InViewGroupCount < this.LogicalGroupCount);
                        break;
                    case DayViewColumnScrolling.ColumnsWithinGroupsOnly:
                    case DayViewColumnScrolling.ColumnsAndGroupsSeparately:
                        // Compares columns per group. Twelve logical columns in 3 groups (4 each)
                        // against 6 in view across 3 groups (2 each) needs the bar.
                        int logicalColPerGroup = this.LogicalColumnCount / this.LogicalGroupCount;
                        int inViewColPerGroup = this.InViewColumnCount / this.InViewGroupCount;

                        needColumnGroupScrollbar = (inViewColPerGroup < logicalColPerGroup);
                        break;
                    case DayViewColumnScrolling.None:
                    case DayViewColumnScrolling.GroupScrollButtonsOnly:
                        // do nothing
                        break;
                }
                return this.needColumnGroupScrollbar;
            }
        }

        /// <summary>
        /// No bar is needed when ScrollbarVisible is false, even if slots are hidden. Otherwise one
        /// is needed whenever fewer slots fit than exist.
        /// </summary>
        internal bool NeedTimeSlotScrollBar
        {
            get
            {
                if (false == this.ScrollbarVisible)
                {
                    return false;
                }

                return (this.TotalVisibleTimeSlots < this.TotalTimeSlots);
            }
        }

        /// <summary>
        /// ConfigureTimeSlotScrollBar runs first so the timeSlotScrollBar field reflects the
        /// current configuration before it is tested. The width is the system vertical scroll bar
        /// width when a bar exists and 0 otherwise, and DayAreaWidth subtracts it.
        /// </summary>
        internal int ScrollBarWidth
        {
            get
            {
                this.ConfigureTimeSlotScrollBar();

                if (this.timeSlotScrollBar != null)
                    return SystemInformation.VerticalScrollBarWidth;
                else
                    return 0;
            }
        }

        /// <summary>
        /// ConfigureTimeSlotScrollBar also runs before the field is returned, so callers get it in
        /// its configured state. The result can be null when there is no bar.
        /// </summary>
        internal Infragistics.Win.UltraWinScrollBar.ScrollBarInfo TimeSlotScrollBar
        {
            get
            {
                this.ConfigureTimeSlotScrollBar();
                return this.timeSlotScrollBar;
            }
        }

        internal int DayAreaHeight
        {
            get
            {
                return this.TimeSlotDescriptorAreaMetrics.Height;
            }
        }

        /// <summary>
        /// Width left for the day columns: the interior width inside the borders, less the
        /// time-slot scroll bar and the descriptor area's ContainerWidth. A 600 pixel interior with
        /// a 17 pixel bar and a 50 pixel container leaves 533.
        /// </summary>
        internal int DayAreaWidth
        {
            get
            {
                return this.ControlUIElement.RectInsideBorders.Width - this.ScrollBarWidth - this.TimeSlotDescriptorAreaMetrics.ContainerWidth;
            }
        }

        /// <summary>
        /// The heading area spans exactly the day columns, so it uses the day area width.
        /// </summary>
        internal int HeadingAreaWidth
        {
            get
            {
                return this.DayAreaWidth;
            }
        }

        /// <summary>
        /// Height of the owner headers. It is 0 when owner headers are hidden. Otherwise it is
        /// recomputed only when the Version of the visible owners collection changes, and the
        /// cached ownerHeaderHeight is returned in between.
        /// </summary>
        internal int OwnerHeaderHeight
        {
            get
            {
                
                if (this.ShowOwnerHeaderResolved == false)
                    return 0;

                if (this.ownerHeaderHeightVersion != this.CalendarInfo.VisibleOwners.Version)
                {
                    // Starts from the control-level owner header appearance, resolving only font
                    // and image. It then widens to the largest font size and the tallest image
                    // found on any visible owner that has its own header appearance.
                    AppearanceData appDataBuffer = new AppearanceData();
                    AppearancePropFlags appFlags = AppearancePropFlags.FontData | AppearancePropFlags.Image;
                    this.ResolveOwnerHeaderAppearance(null, ref appDataBuffer, ref appFlags);
                    int imageHeight = 0;

                    Image img = appDataBuffer.Image as Image;
                    if (img != null)
                    {
                        imageHeight = img.Size.Height;
                    }

                    foreach (Owner owner in this.CalendarInfo.VisibleOwners)
                    {
                        if (owner.HasHeaderAppearance)
                        {
                            if (owner.HeaderAppearance.FontData.SizeInPoints > appDataBuffer.FontData.SizeInPoints)
                            {
                                appDataBuffer.FontData.SizeInPoints = owner.HeaderAppearance.FontData.SizeInPoints;
                            }
                            img = owner.HeaderAppearance.Image as Image;
                            if (img != null)
                            {
                                Size imageSize = img.Size;
                                if (imageSize.Height > imageHeight)
                                {
                                    imageHeight = imageSize.Height;
                                }
                            }
                        }
                    }

                    // Only the point size is taken from owners; the font name stays the resolved
                    // control-level one. The header is the taller of the measured text height and
                    // the tallest image, plus 2 pixels in flat mode or 3 otherwise. A 14 pixel
                    // text height with a 16 pixel image gives 19 outside flat mode.
                    Size textSize = this.MeasureString(appDataBuffer, null, "Wy");
                    int addPixelsForFlatMode = (this.FlatMode) ? 2 : 3;
                    this.ownerHeaderHeight = Math.Max(imageHeight, textSize.Height) + addPixelsForFlatMode;
                    this.ownerHeaderHeightVersion = this.CalendarInfo.VisibleOwners.Version;
                }
                return this.ownerHeaderHeight;
            }

        }

		/// <summary>
		/// Gets the minimum size for DayHeaderHeight.
		/// </summary>
		internal int DayHeaderHeightMinimum
		{
			// Cached in dayHeaderHeightMinimum until dayHeaderHeightDirty is set again, as the
			// MinimumTimeSlotHeight and MinimumHeadingAreaHeight setters do. When the day header
			// is hidden it returns 0 without touching the cache.
			get
			{
                if (this.showDayHeader == false)
                    return 0;

				if( this.dayHeaderHeightDirty )
				{
					// The font size is the largest of three: the element default, the calendar
					// look's day header appearance and the control appearance. The font name comes
					// from the first of those two appearances that has one, falling back to the
					// element default.
					float  fontSize = DayHeaderUIElement.FONT_SIZE;
					string fontName = "";

					if ( this.CalendarLook.HasDayHeaderAppearance )
					{
						if ( this.CalendarLook.DayHeaderAppearance.FontData.SizeInPoints > fontSize )
							fontSize = (this.CalendarLook.DayHeaderAppearance.FontData).SizeInPoints;
						if ( fontName.Length == 0 && this.CalendarLook.DayHeaderAppearance.FontData.Name != null )
							fontName = this.CalendarLook.DayHeaderAppearance.FontData.Name;
					}

					if ( this.HasAppearance )
					{
						if ( this.Appearance.FontData.SizeInPoints > fontSize )
							fontSize = (this.Appearance.FontData).SizeInPoints;
						if ( fontName.Length == 0 && this.Appearance.FontData.Name != null )
							fontName = this.Appearance.FontData.Name;
					}

					if ( fontName.Length == 0 )
						fontName = DayHeaderUIElement.FONT_NAME;

                    Font f = new Font(fontName, fontSize);

					Size textSize = this.MeasureString(new AppearanceData(), 
						f, "Wy");

                    // The temporary font is disposed right after measuring because only the
                    // measured height is kept.
                    f.Dispose();

					// The Office2003 view style adds 2 pixels of padding and other styles add 4,
					// so a 15 pixel text height gives 17 or 19.
					int addPixels = (CalendarLook.ViewStyle == ViewStyle.Office2003) ? 2 : 4;

					this.dayHeaderHeightMinimum = textSize.Height + addPixels;										
					this.dayHeaderHeightDirty = false;
				}

				return this.dayHeaderHeightMinimum;
			}

		}

        internal int DayHeaderHeight
        {
            get
            {
				// If we're not allowing the display of all day events, then resize the 
				// day header to use the whole area under the heading.
				if (!CalendarInfo.AllowAllDayEvents)
					return this.HeadingAreaHeight - this.OwnerHeaderHeight;

                // When all-day events are allowed, the header keeps its measured minimum height.
                return this.DayHeaderHeightMinimum; 
            }
        }

        /// <summary>
        /// On first read, the image is loaded from an embedded icon resource and converted to a
        /// bitmap. The icon and stream are released at once, and the bitmap is cached in
        /// reminderImage for later reads.
        /// </summary>
        internal Image ReminderImage
        {
            get
            {
                if (this.reminderImage == null)
                {
                    Type t = typeof(UltraDayView);
                    Stream s = t.Module.Assembly.GetManifestResourceStream(t, "bell.ico");
                    Icon i = new Icon(s);
                    this.reminderImage = i.ToBitmap();
                    i.Dispose();
                    s.Close();
                }

                return this.reminderImage;
            }
        }

        internal Image MoreItemsUpImage
        {
            get
            {
                // Created once on first read and cached; passing false to GetMoreActivityIndicator
                // gives the up image.
                if (this.moreItemsUpImage == null)
                    this.moreItemsUpImage = MoreActivityIndicator.GetMoreActivityIndicator(false);
                
                return this.moreItemsUpImage;
            }
        }

        internal Image MoreItemsDownImage
        {
            get
            {
                // Same caching as the up image; passing true gives the down image.
                if (this.moreItemsDownImage == null)
                    this.moreItemsDownImage = MoreActivityIndicator.GetMoreActivityIndicator(true);
                
                return this.moreItemsDownImage;
            }
        }

        internal bool ShowMoreItemsUpIndicator
        {
            get
            {
                // The setter stores the flag unchanged, but HideMoreActivityIndicator overrides it
                // on read, so the indicator can be suppressed without losing the stored state.
                if (this.HideMoreActivityIndicator)
                    return false;

                return this.showMoreItemsUpIndicator;
            }
            set
            {
                this.showMoreItemsUpIndicator = value;
            }
        }

        /// <summary>
        /// Same rule as the up indicator: HideMoreActivityIndicator wins over the stored flag.
        /// </summary>
        internal bool ShowMoreItemsDownIndicator
        {
            get
            {
                if (this.HideMoreActivityIndicator)
                    return false;

                return this.showMoreItemsDownIndicator;
            }
            set
            {
                this.showMoreItemsDownIndicator = value;
            }
        }

        internal AllDayEventManager AllDayEventManager
        {
            get
            {
                return this.allDayEventManager;
            }
        }

        /// <summary>
        /// Created on first access, so callers such as OnMouseUp and DoesDragNeedScrollVertical can
        /// use it without a null check.
        /// </summary>
        internal AppointmentResizeData AppointmentResizeData
        {
            get
            {
                if (this.apptResizeData == null)
                    this.apptResizeData = new AppointmentResizeData();

                return this.apptResizeData;
            }
        }

        /// <summary>
        /// The cursor is loaded once from an embedded cursor resource and cached; the resource
        /// stream is closed after the Cursor is built.
        /// </summary>
        internal Cursor DragCursor
        {
            get
            {
                if (this.dragCursor == null)
                {
                    Type t = typeof(UltraDayView);
                    Stream s = t.Module.Assembly.GetManifestResourceStream(t, "DRAGMOVE.CUR");
                    this.dragCursor = new Cursor(s);
                    s.Close();
                }
                

                return this.dragCursor;

            }
        }

        /// <summary>
        /// Loaded the same way. OnDragStart shows this cursor when the Control key is held at drag
        /// start.
        /// </summary>
        internal Cursor DragPlusCursor
        {
            get
            {
                if (this.dragPlusCursor == null)
                {
                    Type t = typeof(UltraDayView);
                    Stream s = t.Module.Assembly.GetManifestResourceStream(t, "DragMovePlus.cur");
                    this.dragPlusCursor = new Cursor(s);
                    s.Close();
                }

                return this.dragPlusCursor;

            }
        }

        /// <summary>
        /// OnDragStart creates this object, and the selection callbacks treat a non-null value as
        /// an appointment drag in progress.
        /// </summary>
        internal AppointmentDragData AppointmentDragData
        {
            get
            {
                return this.appointmentDragData;
            }
            set
            {
                this.appointmentDragData = value;
            }
        }

        internal Infragistics.Win.ToolTip ToolTip
        {
            get
            {
                // Created on first use with this control as its owner, then reused.
                if (null == this.toolTip)
                {
                    toolTip = new Infragistics.Win.ToolTip(this);
                }

                return this.toolTip;
            }
        }

        internal InPlaceApptEditManager InPlaceApptEditManager
        {
            get
            {
                // Created on first use and reused. The scroll setter and OnMouseUp use it to end
                // and start in-place edits.
                if (null == this.inPlaceApptEditManager)
                    this.inPlaceApptEditManager = new InPlaceApptEditManager(this);
        		
                return this.inPlaceApptEditManager;
            }
        }

        #endregion //Private Properties and Methods

        #region Friend methods

        /// <summary>
        /// The default end time is one time slot later, taking the interval's integer value as
        /// minutes. With an interval of 30, a 9:00 start ends at 9:30.
        /// </summary>
        internal void DisplayAppointmentDialog(bool allDayEvent, DateTime startTime, Owner owner)
        {
            int increment = (int)TimeSlotInterval;
            DateTime endTime = startTime.AddMinutes(increment);
            this.DisplayAppointmentDialog(allDayEvent, startTime, endTime, owner);
        }

        /// <summary>
        /// Forwards to the calendar info with the arguments reordered: times first, then the
        /// all-day flag, then the owner.
        /// </summary>
        internal void DisplayAppointmentDialog(bool allDayEvent, DateTime startTime, DateTime endTime, Owner owner)
        {
            this.CalendarInfo.DisplayAppointmentDialog(startTime, endTime, allDayEvent, owner);
        }

        #endregion //Friend methods

        #region Internal Properties 

        internal bool UseLargeFontOnHourElement
        {
            get
            {
                // The large hour font applies only when each descriptor covers more than one slot
                // and labels show the hour only.
                return this.TimeSlotsPerDescriptor > 1 && this.TimeSlotDescriptorLabelStyleResolved == TimeSlotDescriptorLabelStyle.HourOnly;
            }
        }

        /// <summary>
        /// With dates grouped within owners, each visible owner is a group, with a minimum of 1
        /// even when no owners are visible. With owners grouped within dates, each visible day is a
        /// group. Otherwise there is one group.
        /// </summary>
        internal int LogicalGroupCount
        {
            get
            {
                switch (this.groupingStyle)
                {
                    case DayViewGroupingStyle.DateWithinOwner:
                        return Math.Max(1, this.CalendarInfo.VisibleOwners.Count);
                    case DayViewGroupingStyle.OwnerWithinDate:
                        return this.VisibleDays.Count;
                    case DayViewGroupingStyle.NoGrouping:
                    default:
                        return 1;
                }
            }
        }

        internal int LogicalOwnerCount
        {
            get
            {
                // Without grouping a single owner is counted. Otherwise every visible owner
                // counts, and that count can be 0.
                if (this.groupingStyle == DayViewGroupingStyle.NoGrouping)
                    return 1;

                return this.CalendarInfo.VisibleOwners.Count;
            }
        }

        internal bool DoubleClickReceived
        {
            get
            {
                return this.doubleClickReceived;
            }
            set
            {
                this.doubleClickReceived = value;
            }
        }

        internal int MinimumTimeSlotHeight
        {
            get { return this.minimumTimeSlotHeight; }
            // Raising the minimum above the current slot height grows the slot to the minimum.
            // Otherwise, if the new minimum is below the calculated height, the slot returns to
            // the calculated height. For example, with a calculated height of 20 and a current
            // height of 24, setting 18 gives 20 and setting 22 changes nothing.
            set
            {
                if (this.minimumTimeSlotHeight != value)
                {
                    this.minimumTimeSlotHeight = value;
                    bool dirty = true;

                    if (this.timeSlotHeight < minimumTimeSlotHeight)
                        this.timeSlotHeight = minimumTimeSlotHeight;
                    else if (this.minimumTimeSlotHeight < this.calculatedTimeSlotHeight)
                        this.timeSlotHeight = this.calculatedTimeSlotHeight;
                    else
                        dirty = false;

                    // The descriptor area height and the day header height are marked for
                    // recalculation only when the slot height actually changed.
                    if (dirty)
                    {
                        this.TimeSlotDescriptorAreaMetrics.HeightDirty = true;
						// Dirty it here since it affects the calculation 
						// and to be consistent with how we handle this 
						// in other cases.
						this.dayHeaderHeightDirty = true;
                    }
                }
            }
        }

        internal int MinimumHeadingAreaHeight
        {
            get { return this.minimumHeadingAreaHeight; }
            // Every assignment, even of an unchanged value, dirties both cached heights and, once
            // the control element exists, its child layout.
            set
            {
                this.minimumHeadingAreaHeight = value;
                this.TimeSlotDescriptorAreaMetrics.HeightDirty = true;
                this.dayHeaderHeightDirty = true;
                if (this.ControlUIElement != null)
                    this.ControlUIElement.DirtyChildElements(false);
            }
        }

        internal bool ShowDayHeader
        {
            get { return this.showDayHeader; }
            // Changing header visibility calls DirtyCachedHeights so that heights depending on the
            // header are recomputed; DayHeaderHeightMinimum returns 0 for a hidden header.
            set
            {
                this.showDayHeader = value;
				this.DirtyCachedHeights();
            }
        }

        #endregion // Internal Properties
        
        #region ISelectionManager Methods

        /// <summary>
        /// Focuses the control when an item is activated while the control lacks focus, except when
        /// the item is an appointment that is in edit mode. It always returns false.
        /// </summary>
        bool ISelectionManager.ActivateItem(ISelectableItem item)
        {
            Appointment appointment = item as Appointment;
            bool appointmentInEditMode = appointment != null && 
                this.EditorInfoProvider.IsActivityInEditMode(appointment);

            if ((item != null) && (!this.Focused) && !appointmentInEditMode)
            {
                try
                {
                    // A UI permission for all windows is asserted only when HasSamePublicKey
                    // returns true for this control's type, and it is reverted after Focus. Any
                    // exception while focusing is swallowed, so activation still completes.
                    UIPermission p = null;
                    if (DisposableObject.HasSamePublicKey(this.GetType()))
                    {
                        p = new UIPermission(UIPermissionWindow.AllWindows);
                        p.Assert();
                    }

					base.Focus();
                    
                    if (p!=null)
                        System.Security.CodeAccessPermission.RevertAssert();

                }
                catch
                {
                    // can't set the focus; it's okay
                }
            }

            return false;
        }

        void ISelectionManager.ClearInitialSelection()
        {

        }

        void ISelectionManager.EnterSnakingMode(ISelectableItem item)
        {

        }

        /// <summary>
        /// Scrolls one slot up when the cursor is within one slot height of the top of the nearest
        /// day area and the view is not at the top. Otherwise it scrolls one slot down if more
        /// slots lie below.
        /// </summary>
        void ISelectionManager.DoDragScrollVertical(int timerInterval)
        {
            Point location = this.PointToClient(Cursor.Position);
            DayAreaUIElement dayArea = this.DayAreaNearestPoint(location);

            bool scrolled = false;


            // Any position below the top band counts as downward. The top and bottom bands that
            // start auto-scrolling are decided in DoesDragNeedScrollVertical.
            if (location.Y < dayArea.Rect.Top + this.TimeSlotHeight)
            {
                if (this.FirstVisibleTimeSlotIndex > 0)
                {
                    this.ScrollBy(-1);
                    scrolled = true;
                }
            }
            else
            {
                if (this.LastVisibleTimeSlotIndex < (this.TotalTimeSlots - 1))
                {
                    this.ScrollBy(1);
                    scrolled = true;
                }
            }


            // After a scroll during a time-slot selection or an appointment resize, but not an
            // appointment drag, the slot now under the cursor goes to a contiguous selection
            // strategy. This lets the selection or resize extend into the newly revealed slot.
            if ((scrolled) &&
                (this.timeSlotPivot != null) &&
                (this.appointmentDragData == null)
                )
            {
                if (this.selectingTimeSlots || this.AppointmentResizeData.Resizing)
                {
                    SelectableTimeSlot timeSlot = 
                        (SelectableTimeSlot) this.TimeSlotNearestPoint(location,false).SelectableItem;
                    
                    if(timeSlot != null)
                    {
                        ISelectionStrategy strategy = new SelectionStrategyContiguous(this);
                     
                        // The slot's Type is set to match the current operation before processing,
                        // because the same SelectableTimeSlot class drives both selection and
                        // resizing.
                        if(this.selectingTimeSlots)
                        {
                            timeSlot.Type = SelectableTimeSlotType.TimeSlotSelection;
                        }
                        else
                        {
                            timeSlot.Type = SelectableTimeSlotType.AppointmentResizing;
                        }
                        strategy.ProcessKeyBoardItem(timeSlot, true, false);
                    }                                       
                }                
            }
        }

        void ISelectionManager.DoDragScrollHorizontal(int timerInterval)
        {

        }

        /// <summary>
        /// Only a time-slot selection, an appointment drag or a resize can auto-scroll. The trigger
        /// bands are one slot tall at the top and bottom of the nearest day area and span the
        /// control width minus the scroll bar. Scrolling is requested, with a timer interval of 10,
        /// only when the view can still move in that direction.
        /// </summary>
        bool ISelectionManager.DoesDragNeedScrollVertical(Point MouseLoc, ref int nTimerInterval)
        {
            if ((this.timeSlotPivot != null && this.selectingTimeSlots)  || 
                this.appointmentDragData != null || 
                this.AppointmentResizeData.Resizing)
            {
                DayAreaUIElement dayArea = this.DayAreaNearestPoint(MouseLoc);

                Rectangle topRect = this.ControlUIElement.RectInsideBorders;
                topRect.Width -= this.ScrollBarWidth;

                topRect.Y = dayArea.RectInsideBorders.Y;
                topRect.Height = this.TimeSlotHeight;

                Rectangle bottomRect = this.ControlUIElement.RectInsideBorders;
                bottomRect.Width -= this.ScrollBarWidth;

                bottomRect.Y = dayArea.RectInsideBorders.Bottom - this.TimeSlotHeight;
                bottomRect.Height = this.TimeSlotHeight;

                if ((topRect.Contains(MouseLoc) && this.FirstVisibleTimeSlotIndex != 0) ||
                    (bottomRect.Contains(MouseLoc) && this.LastVisibleTimeSlotIndex != this.TotalTimeSlots - 1))
                {
                    nTimerInterval = 10;
                    return true;
                }
            }
            return false;
        }

        bool ISelectionManager.DoesDragNeedScrollHorizontal(Point MouseLoc, ref int nTimerInterval)
        {
            return false;
        }

        /// <summary>
        /// Ends any drag selection of time slots and any resize. Then, if an appointment selection
        /// was recorded, it was not dragged and exactly one appointment is selected, it scrolls
        /// that appointment into view on the day under the cursor. An in-place edit then starts if
        /// the click landed on an all-day event or an appointment body.
        /// </summary>
        void ISelectionManager.OnMouseUp(ref MouseMessageInfo msginfo)
        {
            this.lastTimeSlotSelectedViaDrag = null;
            this.selectingTimeSlots = false;
            this.AppointmentResizeData.EndResize();

            if (this.selectAppointmentReceived)
            {
                if (this.appointmentsWereDragged == false && this.CalendarInfo.SelectedAppointments.Count == 1)
                {
                    Point location = new Point(msginfo.X, msginfo.Y);
                    DayUIElement day = this.DayNearestPoint(location);
                    if (day != null)
                    {
                        // The pivot appointment is preferred, with the single selected appointment
                        // as the fallback.
                        Appointment appointment = this.appointmentPivot;
                        if (appointment == null)
                            appointment = this.CalendarInfo.SelectedAppointments[0];

                        bool scrolled = this.ScrollAppointmentIntoView(appointment, day.Date);

                        UIElement element = this.GetAppointmentUIElementFromPoint(location);
                        if (element != null)
                        {
                            // All-day events always start editing with true. Timed appointments
                            // start editing only when the click is in the body, and they pass
                            // whether ScrollAppointmentIntoView reported a scroll.
                            if (element.GetType() == typeof(AllDayEventUIElement))
                            {
                                appointment = this.appointmentPivot;
                                if (appointment == null)
                                    appointment = this.CalendarInfo.SelectedAppointments[0];

                                this.InPlaceApptEditManager.StartEdit(appointment, day.Date, true);
                            }
                            else if (((AppointmentUIElement)element).PointInBodyArea(location))
                            {
                                if (scrolled)
                                {
                                    appointment = this.appointmentPivot;
                                    if (appointment == null)
                                        appointment = this.CalendarInfo.SelectedAppointments[0];

                                    this.InPlaceApptEditManager.StartEdit(appointment, day.Date, true);
                                }
                                else
                                {
                                    appointment = this.appointmentPivot;
                                    if (appointment == null)
                                        appointment = this.CalendarInfo.SelectedAppointments[0];
                                        
                                    this.InPlaceApptEditManager.StartEdit(appointment, day.Date, false);
                                }
                            }
                        }
                    }
                }
                // The flags are reset on every mouse up so the next click starts fresh.
                // appointmentsWereDragged is cleared even when no appointment selection was
                // recorded.
                this.selectAppointmentReceived = false;
            }

            this.appointmentsWereDragged = false;
        }

        System.Windows.Forms.Control ISelectionManager.GetControl()
        {
            return this;
        }

        /// <summary>
        /// Each kind of item keeps its own pivot, so a range of time slots never anchors on an
        /// appointment. Other item types have no pivot.
        /// </summary>
        ISelectableItem ISelectionManager.GetPivotItem(ISelectableItem item)
        {
            if (item is SelectableTimeSlot)
            {
                return this.timeSlotPivot;
            }
            else if (item is VisibleDay)
            {
                return this.visibleDayPivot;
            }
            else if (item is Appointment)
            {
                return this.appointmentPivot;
            }
            else if (item is Holiday)
            {
                return this.holidayPivot;
            }

            return null;
        }

        /// <summary>
        /// No strategy is returned in design mode. Time slots and visible days, matched by exact
        /// type, use contiguous selection, and starting a time-slot selection sets
        /// selectingTimeSlots, which OnMouseUp clears. Appointments and holidays follow the
        /// calendar info's SelectTypeActivity. Anything else gets null.
        /// </summary>
        ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
        {
            if (base.DesignMode)
                return null;

            if (item.GetType() == typeof(SelectableTimeSlot))
            {
                SelectableTimeSlot timeSlot = item as SelectableTimeSlot;
                if (timeSlot.Type == SelectableTimeSlotType.TimeSlotSelection)
                {
                    this.selectingTimeSlots = true;
                    return new SelectionStrategyContiguous(this);
                }
                else if (timeSlot.Type == SelectableTimeSlotType.AppointmentResizing)
                {
                    return new SelectionStrategyContiguous(this);
                }
            }
            else if (item.GetType() == typeof(VisibleDay))
            {
                return new SelectionStrategyContiguous(this);
            }

            if ((item is Appointment) || (item is Holiday))
            {
                switch (this.CalendarInfo.SelectTypeActivity)
                {
                    case SelectType.Extended:
                        return new SelectionStrategyExtended(this);
                    case SelectType.ExtendedAutoDrag:
                        return new SelectionStrategyExtendedAutoDrag(this);
                    case SelectType.None:
                        return new SelectionStrategyNone(this);
                    case SelectType.Single:
                        return new SelectionStrategySingle(this);
                    case SelectType.SingleAutoDrag:
                        return new SelectionStrategySingleAutoDrag(this);
                }
            }

            return null;
        }

        /// <summary>
        /// Time slots and appointments may join the selection only when they belong to the active
        /// owner or the view is not grouped. Days and holidays always may.
        /// </summary>
        bool ISelectionManager.IsItemSelectableWithCurrentSelection(ISelectableItem item)
        {
            if (item is SelectableTimeSlot)
            {
                if (((SelectableTimeSlot)item).Owner == this.activeOwner ||
                    this.groupingStyle == DayViewGroupingStyle.NoGrouping)
                {
                    return true;
                }
            }
            else if (item is VisibleDay)
                return true;
            else if (item is Appointment)
            {
                if (((Appointment)item).Owner == this.activeOwner ||
                    this.groupingStyle == DayViewGroupingStyle.NoGrouping)
                {
                    return true;
                }
            }
            else if (item is Holiday)
                return true;

            return false;
        }

        bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
        {
            //UltraDayView doese not have the concept of max selected items
            return false;
        }

        /// <summary>
        /// Finds the item of the same kind as lastItem that a drag selection should extend to at
        /// the given point.
        /// </summary>
        ISelectableItem ISelectionManager.ItemNearestPoint(Point point, ISelectableItem lastItem)
        {
            if (lastItem == null)
                return null;

            if (lastItem.GetType() == typeof(SelectableTimeSlot))
            {
                SelectableTimeSlot lastTimeSlot  = lastItem as SelectableTimeSlot;
                if (lastTimeSlot == null)
                    return null;

                // When the point is off every slot, the drag stays on the last slot reached by
                // dragging, or on the pivot if there is none yet, so the selection does not
                // collapse while the mouse is outside the slots.
                TimeSlotUIElement e = this.TimeSlotNearestPoint(point, true);
                if (e == null)
                {
                    ISelectableItem toReturn = this.lastTimeSlotSelectedViaDrag != null
                        ? this.lastTimeSlotSelectedViaDrag
                        : this.timeSlotPivot;

                    return toReturn;
                }

                SelectableTimeSlot timeSlot = (SelectableTimeSlot)e.SelectableItem;

                // The new slot copies the previous slot's Type so it keeps acting as a selection
                // or a resize. It is remembered as the fallback used above.
                timeSlot.Type = lastTimeSlot.Type;
                this.lastTimeSlotSelectedViaDrag = timeSlot;
                return timeSlot;
            }
            else if (lastItem.GetType() == typeof(VisibleDay))
            {
                VisibleDay lastDay = lastItem as VisibleDay;
                if (lastDay == null)
                    return null;

                // With grouping, a point left or right of the nearest day area returns null.
                // Without grouping it snaps to the first or last visible day.
                DayAreaUIElement dayArea = this.DayAreaNearestPoint(point);
                if (this.GroupingStyle != DayViewGroupingStyle.NoGrouping)
                {
                    if ((point.X < dayArea.Rect.Left) || (point.X > dayArea.Rect.Right))
                        return null;
                }
                else
                {
                    if (point.X < dayArea.Rect.Left)
                        return this.VisibleDays.FirstVisibleDay;
                    if (point.X > dayArea.Rect.Right)
                        return this.VisibleDays.LastVisibleDay;
                }

                // Otherwise the day column under the X coordinate is used if it belongs to the
                // active owner or grouping is off. Without grouping, a point that matches no
                // column falls back to the last visible day.
                for (int i = 0; i < dayArea.ChildElements.Count; i++)
                {
                    DayUIElement day = dayArea.ChildElements[i] as DayUIElement;
                    if (day != null)
                    {
                        if (day.IsXCoordinateInElement(point.X))
                        {
                            if (this.GroupingStyle == DayViewGroupingStyle.NoGrouping ||
                                day.Owner == this.ActiveOwner)
                            {
                                return this.VisibleDays[day.Date];
                            }
                        }
                    }
                }

                if (this.GroupingStyle == DayViewGroupingStyle.NoGrouping)
                    return this.VisibleDays.LastVisibleDay;

                return null;
            }

            return null;
        }

        bool ISelectionManager.OnDragStart(ISelectableItem item, Point mousePosition)
        {
            // Only appointments can be dragged, and only when at least one selected appointment is
            // unlocked.
            if (item is Appointment)
            {
                // See if any of the selected appointments is unlocked
                //
                bool foundOneMoveable = false;

                foreach (Appointment appt in this.CalendarInfo.SelectedAppointments)
                {
                    if (appt.LockedResolved == false)
                    {
                        foundOneMoveable = true;
                        break;
                    }
                }

                if (foundOneMoveable == false)
                    return false;

                // Handle CNTRL key - means copy
                //
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    this.ProcessAppointmentDragControlKey(true);
                    Cursor.Current = this.DragPlusCursor;
                }
                else
                    Cursor.Current = this.DragCursor;

                // The drag's starting range is the time slot nearest the mouse. When the mouse is
                // on a day but not on a slot, the range is that whole day, from its date to its
                // latest time.
                VisibleDay visibleDay = this.GetVisibleDayFromPoint(mousePosition);
                TimeSlot timeSlot = this.GetTimeSlotFromPoint(mousePosition);
                TimeSlotUIElement timeSlotElement = this.TimeSlotNearestPoint(mousePosition, false);

                DateTime dateTimeFrom, dateTimeTo;

                if (timeSlot != null || visibleDay == null)
                {
                    dateTimeFrom = timeSlotElement.StartDateTime;
                    dateTimeTo = timeSlotElement.EndDateTime;
                }
                else
                {
                    dateTimeFrom = visibleDay.Date;
                    dateTimeTo = UltraCalendarInfo.ForceLatestTimeOfDay(visibleDay.Date);
                }

                // The owner comes from the day element containing the nearest slot element, and
                // stays null when there is none.
                Owner owner = null;
                if (null != timeSlotElement)
                {
                    DayUIElement dayElement = timeSlotElement.GetAncestor(typeof(DayUIElement)) as DayUIElement;
                    if (null != dayElement)
                        owner = dayElement.Owner;
                }

                this.appointmentDragData = new AppointmentDragData(this, item as Appointment, dateTimeFrom, dateTimeTo, owner);
                // The nearest slot element and the day under the mouse are stored as the starting
                // values of the drag's last-position fields.
                this.appointmentDragData.LastTimeSlot = timeSlotElement;
                if (visibleDay != null)
                    appointmentDragData.LastAllDayEventAreaDragDate = visibleDay.Date;

                return true;
            }

            return false;
        }

        void ISelectionManager.OnDragMove(ref MouseMessageInfo msginfo)
        {
            // Each move during a drag is passed to DragAppointments. Setting
            // appointmentsWereDragged stops OnMouseUp from starting an in-place edit after the
            // drag.
            if (this.appointmentDragData != null)
            {
                this.DragAppointments(msginfo);
                this.appointmentsWereDragged = true;
            }
        }

        #endregion // ISelectionManager Methods
    }
}
