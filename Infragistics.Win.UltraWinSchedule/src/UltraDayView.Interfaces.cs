/*
 * Implements the day view's selection, in-place editing and text-box key forwarding for
 * UltraDayView. Selection requests are dispatched by item type (time slot, visible day,
 * appointment, holiday); time slot changes go through a cancelable BeforeTimeSlotSelectionChanged
 * event and are followed by AfterTimeSlotSelectionChanged. SetPivotItem records the anchor that
 * SelectRange later extends from, so the pivot must be set before a range is selected. Editing
 * moves an appointment from activityEnteringEditMode to editModeActivity inside the editor's
 * BeforeEnterEditMode handler. On exit the editor's text is written back to the Subject and any
 * auto-created appointment is either added to the calendar or disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;

using System.Windows.Forms;
using System.Drawing.Design;
using System.Text;                 
using System.Security;             

using Infragistics.Win;

using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
    public partial class UltraDayView : UltraScheduleControlBase, Infragistics.Shared.IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner
	{
		#region Private members
        internal static readonly int MAX_ALL_DAY_EVENT_ROWS   = 16;

		internal static readonly int			DEFAULT_ALL_DAY_EVENT_AREA_HEIGHT = 25;

        /// <summary>
        /// Default value for the <see cref="ShowEditorButtons"/> property.
        /// </summary>
        private static readonly ShowEditorButtons defaultShowEditorButtons = ShowEditorButtons.EditModeOnly;

        #endregion //Private members

        #region ISelectionManager Implementation

        /// <summary>
        /// Does nothing unless a drag is in progress. A cancelled drag puts the appointments back
        /// where they were. A completed drag in grouped mode makes the primary appointment's owner
        /// the active owner. The drag data is cleared and the cursor reset before
        /// AppointmentsDragComplete fires, so handlers already see no drag in progress.
        /// </summary>
        void ISelectionManager.OnDragEnd(bool cancelled)
		{
			if (this.appointmentDragData != null)
			{
				if (cancelled)
					this.RestoreAppointmentsToPreDragPositions();
				else if (DayViewGroupingStyle.NoGrouping != this.GroupingStyle && null != this.appointmentDragData.PrimaryAppointment 
                    && this.activeOwner != this.appointmentDragData.PrimaryAppointment.Owner)
                    this.ActiveOwner = this.appointmentDragData.PrimaryAppointment.Owner;

				this.appointmentDragData = null;
				Cursor.Current = Cursors.Default;

				this.FireEvent(DayViewEventIds.AppointmentsDragComplete, new AppointmentsDragCompleteEventArgs(cancelled));
			}
		}

		/// <summary>
		/// Returns true, with nothing changed, when the item cannot join the current selection,
		/// when its type is not handled, or when a grouped time slot belongs to an owner other than
		/// the active one. Every handled case returns false.
		/// </summary>
		bool ISelectionManager.SelectItem(Infragistics.Shared.ISelectableItem item, bool clearExistingSelection)
		{
			ISelectionManager iSelectionManager = this;

			if (!iSelectionManager.IsItemSelectableWithCurrentSelection(item))
				return true;

			// Time slots have two roles: a TimeSlotSelection slot replaces the selected range,
			// while an AppointmentResizing slot drives a resize and changes no selection.
			if (item is SelectableTimeSlot)
			{
				this.ClearSelections(true, false, true, true, true);
				
				SelectableTimeSlot timeSlot = (SelectableTimeSlot)item;

				if (timeSlot.Type == SelectableTimeSlotType.TimeSlotSelection)
				{
					selectingTimeSlots = true;

					SelectedTimeSlotRange newRange = new SelectedTimeSlotRange(this, timeSlot.StartDateTime, timeSlot.EndDateTime);

					// If the new range has the same bounds as the current one, no events fire and
					// nothing is repainted.
					if (newRange.StartDateTime != this.SelectedTimeSlotRange.StartDateTime ||
						newRange.EndDateTime != this.SelectedTimeSlotRange.EndDateTime)
					{
						if (DayViewGroupingStyle.NoGrouping != this.groupingStyle && this.ActiveOwner != timeSlot.Owner)
							return true;

						// Handlers can cancel the change. Only when it is accepted is the field
						// replaced, the day area invalidated and the After event raised, in that
						// order.
						BeforeTimeSlotSelectionChangedEventArgs e = 
							new BeforeTimeSlotSelectionChangedEventArgs(this.selectedTimeSlotRange, newRange);

						this.FireEvent(DayViewEventIds.BeforeTimeSlotSelectionChanged, e);

						if (!e.Cancel)
						{
							this.selectedTimeSlotRange = newRange;
							this.InvalidateDayArea(true);
							this.FireEvent(DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs());
						}
					}
				}
				else if (timeSlot.Type == SelectableTimeSlotType.AppointmentResizing)
				{
					this.ResizeAppointment(timeSlot);
				}
				
				return false;
			}

			// A single click on a day makes it the only selected day. firstVisibleDaySelected and
			// lastVisibleDaySelected both point to it, so the day range has one element.
			if (item is VisibleDay)
			{
				this.ClearSelections(true, true, false, true, true, false);

				VisibleDay visDay = (VisibleDay)item;
				
				if (visDay != null)
				{
					this.SelectedVisibleDays.Clear();
					this.SelectedVisibleDays.Add(visDay);

					this.firstVisibleDaySelected = visDay;
					this.lastVisibleDaySelected = visDay;
					this.InvalidateAllDayEventArea(true);
				}

				return false;
			}
			
			if (item is Appointment)
			{
				// Clicking the pivot appointment while it is already selected keeps the current
				// multi-selection and only raises selectAppointmentReceived.
				if (item == this.appointmentPivot && item.IsSelected	)
				{
					selectAppointmentReceived = true;
					return false;
				}

				// The caller's clearExistingSelection flag is passed through here, so whether
				// earlier appointment selections survive depends on that flag.
				this.ClearSelections(false, true, true, clearExistingSelection, true);
				
				Appointment appt = item as Appointment;

				if (appt != null)
				{
					// The Exists check keeps the same appointment from being added twice, and the
					// area is repainted only when the collection actually changes.
					if (!this.CalendarInfo.SelectedAppointments.Exists(appt))
					{
						this.CalendarInfo.SelectedAppointments.Add(appt);
						this.InvalidateDayArea(true);
					}

					selectAppointmentReceived = true;
				}

				return false;
			}

			if (item is Holiday)
			{
				// As with appointments, re-selecting the already selected pivot holiday is a
				// no-op.
				if (item == this.holidayPivot && item.IsSelected)
					return false;

				this.ClearSelections(false, true, true, true, clearExistingSelection);
				
				Holiday holiday = item as Holiday;

				if (holiday != null && !this.CalendarInfo.SelectedHolidays.Exists(holiday))
				{
					this.CalendarInfo.SelectedHolidays.Add(holiday);
					this.InvalidateDayArea(true);
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Each handled type returns false and any other type returns true. Time slots go through
		/// the same cancelable Before/After event pair as selection, with null as the proposed new
		/// range.
		/// </summary>
		bool ISelectionManager.UnselectItem(Infragistics.Shared.ISelectableItem item, bool clearExistingSelection)
		{
			if (item is SelectableTimeSlot)
			{
				this.selectingTimeSlots = true;

				BeforeTimeSlotSelectionChangedEventArgs e = 
					new BeforeTimeSlotSelectionChangedEventArgs(this.selectedTimeSlotRange, null);

				this.FireEvent(DayViewEventIds.BeforeTimeSlotSelectionChanged, e);

				if (!e.Cancel)
				{
					this.selectedTimeSlotRange = null;
					this.InvalidateDayArea(true);
					this.FireEvent(DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs());
				}

				return false;
			}

			// The whole SelectedVisibleDays list is cleared, not just the given day.
			if (item is VisibleDay)
			{
				this.SelectedVisibleDays.Clear();
				this.InvalidateAllDayEventArea(true);

				return false;
			}

			if (item is Appointment)
			{
				this.ClearSelections(true, true, true, clearExistingSelection, true);

				Appointment appt = item as Appointment;

				// Removal and repaint happen only when the appointment is actually in the selected
				// collection, so unselecting an appointment that is not selected does not touch
				// the collection.
				if (appt != null && this.CalendarInfo.SelectedAppointments.Exists(appt))
				{
					this.CalendarInfo.SelectedAppointments.Remove(appt);
					this.InvalidateDayArea(true);
				}

				return false;
			}

			if (item is Holiday)
			{
				this.ClearSelections(true, true, true, true, clearExistingSelection);
				
				Holiday holiday = item as Holiday;

				if (holiday != null && this.CalendarInfo.SelectedHolidays.Exists(holiday))
				{
					this.CalendarInfo.SelectedHolidays.Remove(holiday);
					this.InvalidateDayArea(true);
				}

				return false;
			}
			
			return true;
		}

		/// <summary>
		/// In range-select mode an existing pivot of the same kind is kept, so extending a
		/// selection stays anchored to the first item clicked. Example: pivot slot 10:00 is set,
		/// then a range-select to 12:00 leaves the pivot at 10:00. Without range-select the pivot
		/// is always replaced.
		/// </summary>
		void ISelectionManager.SetPivotItem(Infragistics.Shared.ISelectableItem item, bool IsRangeSelect)
		{
			if (item is SelectableTimeSlot)
			{
				SelectableTimeSlot timeSlot = item as SelectableTimeSlot;

				// selectingTimeSlots is set before the range-select early return, so it is raised
				// even when the pivot is left unchanged.
				if (timeSlot.Type == SelectableTimeSlotType.TimeSlotSelection)
					this.selectingTimeSlots = true;

				if (IsRangeSelect && null != this.timeSlotPivot)
					return;

				this.timeSlotPivot = timeSlot;
			}
			else if (item is VisibleDay)
			{
				if (IsRangeSelect && null != this.visibleDayPivot)
					return;

				this.visibleDayPivot = item as VisibleDay;
			}
			else if (item is Appointment)
			{
				if (IsRangeSelect && null != this.appointmentPivot)
					return;

				this.appointmentPivot = item as Appointment;
			}
			else if (item is Holiday)
			{
				if (IsRangeSelect && null != this.holidayPivot)
					return;

				this.holidayPivot = item as Holiday;
			}
		}

		void ISelectionManager.SetInitialSelection(Infragistics.Shared.ISelectableItem item)
		{
			// do nothing
		}

		/// <summary>
		/// The ref parameter is left untouched, so callers keep the item they passed in.
		/// </summary>
		void ISelectionManager.TranslateItem(ref Infragistics.Shared.ISelectableItem item)
		{
		}

		/// <summary>
		/// Extends a selection from the pivot recorded by SetPivotItem. For time slots
		/// timeSlotPivot must already be set, because its StartDateTime is read unconditionally.
		/// For appointments and holidays each call toggles membership rather than adding.
		/// </summary>
		bool ISelectionManager.SelectRange(Infragistics.Shared.ISelectableItem item, bool clearExistingSelection)
		{
			if (item is SelectableTimeSlot)
			{
				SelectableTimeSlot timeSlot = item as SelectableTimeSlot;

				if (timeSlot.Type == SelectableTimeSlotType.TimeSlotSelection)
				{
					selectingTimeSlots = true;

					SelectedTimeSlotRange newRange = null;

					// Builds the range from the pivot's start to the far edge of the target slot.
					// Example with 30-minute slots: pivot 10:00–10:30 and target 11:00–11:30 gives
					// (10:00, 11:30). Pivot 10:00 and target 8:00–8:30 takes the first branch,
					// because 10:00 is after 8:30, and passes (10:00, 8:00).
					if (this.timeSlotPivot.StartDateTime > timeSlot.EndDateTime)
						newRange = new SelectedTimeSlotRange(this, this.timeSlotPivot.StartDateTime, timeSlot.StartDateTime);
					else
						newRange = new SelectedTimeSlotRange(this, this.timeSlotPivot.StartDateTime, timeSlot.EndDateTime);

					if (newRange.StartDateTime != this.SelectedTimeSlotRange.StartDateTime ||
						newRange.EndDateTime != this.SelectedTimeSlotRange.EndDateTime)
					{
						BeforeTimeSlotSelectionChangedEventArgs e = 
							new BeforeTimeSlotSelectionChangedEventArgs(this.selectedTimeSlotRange, newRange);

						this.FireEvent(DayViewEventIds.BeforeTimeSlotSelectionChanged, e);

						if (!e.Cancel)
						{
							// Unlike SelectItem, other selections are cleared only after the
							// Before event has accepted the change, so a cancelled change leaves
							// them intact.
							this.ClearSelections(true, false, true, true, true, false);
							this.selectedTimeSlotRange = newRange;
							this.FireEvent(DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs());	
							this.InvalidateDayArea(true);

							// Diagnostic output, written only when the debugging field is set. It
							// runs after selectedTimeSlotRange has been reassigned.
							if (this.debugging)
								Debug.WriteLine("SelectRange:New["+ newRange.StartDateTime.ToString() +" - "+ newRange.EndDateTime.ToString() +"], PIVOT("+ timeSlotPivot.StartDateTime.ToString() +"-"+ timeSlotPivot.EndDateTime.ToString() +")  -  OLD("+ selectedTimeSlotRange.StartDateTime.ToString() +"-"+ selectedTimeSlotRange.EndDateTime.ToString() +")  SELECTABLE_TIME_SLOT("+ timeSlot.StartDateTime.ToString() +"-"+ timeSlot.EndDateTime.ToString() +")");
						}
					}
				}
				else if (timeSlot.Type == SelectableTimeSlotType.AppointmentResizing)
				{
					this.ResizeAppointment(timeSlot);
				}

				return false;
			}

			if (item is VisibleDay)
			{
				this.ClearSelections(true, true, clearExistingSelection, true, true, false);

				VisibleDay visDay = (VisibleDay)item;

				if (visDay != null)
				{
					// The indices are swapped so the loop always runs from the lower index to the
					// higher one. Example: pivot at index 4 and clicked day at index 1 adds days 1
					// through 4. firstVisibleDaySelected still records the pivot and
					// lastVisibleDaySelected the clicked day, in click order.
					int pivotIndex = this.VisibleDays.GetIndexOf(this.visibleDayPivot);
					int selectIndex = this.VisibleDays.GetIndexOf(visDay);

					if (pivotIndex > selectIndex)
					{
						int temp = pivotIndex;
						pivotIndex = selectIndex;
						selectIndex = temp;
					}

					this.firstVisibleDaySelected = this.visibleDayPivot;
					this.lastVisibleDaySelected = visDay;
			
					for (int i = pivotIndex; i <= selectIndex; i++)
						this.SelectedVisibleDays.Add(this.VisibleDays[i]);

					this.InvalidateAllDayEventArea(true);
				}

				return false;
			}
			
			if (item is Appointment)
			{
				this.ClearSelections(true, true, true, false, true);

                // End the current edit first, before changing any selections.
                //
                this.InPlaceApptEditManager.EndCurrentEdit( true );

				// Each call flips the appointment's membership: it is added if absent and removed
				// if present, and the day area is repainted either way.
				Appointment appt = item as Appointment;

				if (appt != null)
				{
					if (!this.CalendarInfo.SelectedAppointments.Exists(appt))
						this.CalendarInfo.SelectedAppointments.Add(appt);
					else
						this.CalendarInfo.SelectedAppointments.Remove(appt);

					this.InvalidateDayArea(true);
				}

				return false;
			}

			if (item is Holiday)
			{
				this.ClearSelections(true, true, true, true, false);

				Holiday holiday = item as Holiday;
				
				// Holidays use the same toggle behaviour as appointments.
				if (holiday != null)
				{
					if (!this.CalendarInfo.SelectedHolidays.Exists(holiday))
						this.CalendarInfo.SelectedHolidays.Add(holiday);
					else
						this.CalendarInfo.SelectedHolidays.Remove(holiday);

					this.InvalidateDayArea(true);
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Only appointments, holidays and time slots are handled. A VisibleDay falls through and
		/// returns true, and an AppointmentResizing slot returns false without doing anything.
		/// </summary>
		bool ISelectionManager.UnselectRange(Infragistics.Shared.ISelectableItem item, bool clearExistingSelection)
		{
			if (item is SelectableTimeSlot)
			{
				SelectableTimeSlot timeSlot = item as SelectableTimeSlot;

				// use UnselectItem method
				if (timeSlot.Type == SelectableTimeSlotType.TimeSlotSelection)
				{
					this.selectingTimeSlots = true;
					ISelectionManager iSelectionManager = this;
					// Range unselection of time slots is the same as unselecting the single item,
					// because the whole selected range is dropped at once.
					iSelectionManager.UnselectItem(item, clearExistingSelection);
				}

				return false;
			}

			if (item is Appointment)
			{
				this.ClearSelections(true, true, true, false, true);
				
				Appointment appt = item as Appointment;

				if (appt != null && this.CalendarInfo.SelectedAppointments.Exists(appt))
				{
					this.CalendarInfo.SelectedAppointments.Remove(appt);
					this.InvalidateDayArea(true);
				}

				return false;
			}

			if (item is Holiday)
			{
				this.ClearSelections(true, true, true, true, false);
				
				Holiday holiday = item as Holiday;

				if (holiday != null && this.CalendarInfo.SelectedHolidays.Exists(holiday))
				{
					this.CalendarInfo.SelectedHolidays.Remove(holiday);
					this.InvalidateDayArea(true);
				}

				return false;
			}
			
			return true;
		}
		#endregion
		
		#region Overridden methods

		/// <summary>
		/// Overridden. Invoked before initializing the control.
		/// </summary>
		protected override void OnBeginInit()
		{
            // Set before the base call so that anything the base initialization triggers already
            // sees the control as initializing.
            this.isInitializingComponent = true;

			base.OnBeginInit();
		}

		/// <summary>
		/// Overridden. Invoked after initializing the control.
		/// </summary>
		protected override void OnEndInit()
		{
			// initializing stays true while the layout is synchronized and the view scrolled
			// below, and both flags are cleared before base.OnEndInit runs.
			this.initializing = true;

			// If the root UI element's rectangle no longer matches the client area, it is resized
			// and its child elements are marked dirty so they are rebuilt at the new size.
			if (this.ControlUIElement.Rect.Size != this.ClientSize)
			{
				this.ControlUIElement.Rect = this.ClientRectangle;
				this.ControlUIElement.DirtyChildElements();
			}

			if (!this.DesignMode)
			{
                // The indexer takes the System.DayOfWeek of the active date and returns the
                // control's per-weekday settings. Outside design mode the view is scrolled so that
                // day's work start is visible; for example, a 8:30 start calls
                // EnsureTimeSlotVisible(8, 30, true).
                DayOfWeek day = this.CalendarInfo.DaysOfWeek[CalendarInfo.ActiveDay.Date.DayOfWeek];
				EnsureTimeSlotVisible(day.WorkDayStartTime.Hour, day.WorkDayStartTime.Minute, true);
			}

			this.initializing = false;
            this.isInitializingComponent = false;

			base.OnEndInit();
		}

		#endregion

        #region IEmbeddableEditorOwner Methods

        /// <summary>
        /// Returns an empty string for anything that is not an Appointment. While the appointment
        /// is being edited, or is about to be, only the raw Subject is returned so the editor edits
        /// just that text. Otherwise display text is built as an optional "start-end " prefix, then
        /// the Subject, then " (Location)", then the description on a new line.
        /// </summary>
        string IEmbeddableEditorOwner.GetActivityText(IEditableActivity activity)
        {
            Appointment appointment = activity as Appointment;
            
            string returnString = string.Empty;
            if (null != appointment)
            {
                if (this.EditorInfoProvider.IsActivityInEditMode(activity) || activity == this.activityEnteringEditMode)
                    returnString = appointment.Subject;
                else
                {
                    int apptMinutes = 0;
                    int slotMinutes = 0;
                    this.GetVisibleApptAndSlotMinutes(appointment, ref apptMinutes, ref slotMinutes);

                    // The appointment counts as filling its slots when its visible minutes equal
                    // the visible slot minutes. Only an appointment that does not fill them, or
                    // printed text that will wrap, gets the time prefix, and all-day events never
                    // get it.
                    bool slotFilled = apptMinutes == slotMinutes;
                    // The initial capacity is the subject length plus 25, leaving room for the
                    // time prefix and location; StringBuilder grows beyond this if needed.
                    StringBuilder stringText;
                    if ( null != appointment.Subject )
                        stringText = new StringBuilder(appointment.Subject.Length + 25);
                    else
                        stringText = new StringBuilder(25);

                    bool displayInAllDayArea = DisplayAppointmentInAllDayEventArea(appointment);
                    // Calculate whether the event text will be more lines than the cell. When printing, 
                    // we want to display the text to the left if that's the case. In that case show the
                    // time.
                    // 
                    bool willTextWrap = false;
                    // When printing, an appointment whose start slot is before the first visible
                    // slot, or whose end slot is after the last, is treated as wrapping so its
                    // times are shown.
                    if ( IsPrint && !displayInAllDayArea )
                    {
                        if ( this.GetTimeSlotIndexFromTime( appointment.StartDateTime ) < this.FirstVisibleTimeSlotIndex
                            || this.GetTimeSlotIndexFromTime( appointment.EndDateTime ) > this.LastVisibleTimeSlotIndex )
                        {
                            willTextWrap = true;
                        }
                    }

                    if (!slotFilled || willTextWrap)
                    {
                        if (!appointment.AllDayEvent)
                        {
                            stringText.Append( UltraDayView.GetFormattedAppointmentTime( appointment, false ) );
                            stringText.Append( "-" );
                            stringText.Append( UltraDayView.GetFormattedAppointmentTime( appointment, true ) );

                            stringText.Append( " " );
                        }
                    }

                    // A null Subject appends nothing here, leaving only the time prefix and
                    // location.
                    stringText.Append(appointment.Subject);
                    if (appointment.Location != null && appointment.Location.Length > 0)
                    {
                        stringText.Append(" (");
                        stringText.Append(appointment.Location);
                        stringText.Append(")");
                    }

                    // Only show the description if the appointment spans more than one time slot.
                    //
                    if ( !displayInAllDayArea && appointment.Description != null && appointment.Description.Length > 0
                        && GetTimeSlotIndexFromTime( appointment.StartDateTime ) != GetTimeSlotIndexFromTime( appointment.EndDateTime ) )
                    {
                        stringText.Append("\r\n");
                        if (appointment.Description.Length > MaxDescriptionLength)
                            stringText.Append(appointment.Description.Substring(0, MaxDescriptionLength));
                        else
                            stringText.Append(appointment.Description);
                    }

                    returnString = stringText.ToString();
                }
            }

            return returnString;
        }

        /// <summary>
        /// Resolves the appearance used to draw or edit an appointment. Outside edit mode the
        /// normal appointment appearance is used. In edit mode, timed appointments layer
        /// EditAppearance over the appointment appearance and shrink the font to fit the edit
        /// element. All-day events get default alignments and a font no larger than their normal
        /// one.
        /// </summary>
        void IEmbeddableEditorOwner.ResolveEditAppearance(IEditableActivity activity, bool isInEditMode, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Appointment appointment = activity as Appointment;

            if ( isInEditMode)
            {
                if ( !appointment.AllDayEvent)
                {
                    // EditAppearance is merged before the appointment appearance. In this resolve
                    // order, as the alignment code below shows, a source that fills a property
                    // clears its flag, so later sources do not override it.
                    if ( this.HasEditAppearance )
                        this.EditAppearance.MergeData( ref appearance, ref requestedProps );

                    this.ResolveAppointmentAppearance( appointment, ref appearance, ref requestedProps );

                    EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor( appointment );
                    EmbeddableUIElementBase element = null != editor ? editor.ElementBeingEdited : null;
                    this.InPlaceApptEditManager.EnsureFontFitsInEditor( ref appearance, element );
                }
                else
                {
                    // If not already resolved then default to left and middle alignment
                    if ( (requestedProps & AppearancePropFlags.TextHAlign) == AppearancePropFlags.TextHAlign )
                    {
                        appearance.TextHAlign = HAlign.Left;
                        requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
                    }
                    if ( (requestedProps & AppearancePropFlags.TextVAlign) == AppearancePropFlags.TextVAlign)
                    {
                        appearance.TextVAlign = VAlign.Middle;
                        requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
                    }

                    if ( this.HasEditAppearance )
                        this.EditAppearance.MergeData( ref appearance, ref requestedProps );
                    
                    this.ResolveAllDayEventAppearance( appointment, ref appearance, ref requestedProps );				
				
                    // Now get the regular appearance
                    AppearanceData noEditAppearance = new AppearanceData();
                    AppearancePropFlags regularProps = AppearancePropFlags.FontData;
                    this.ResolveAllDayEventAppearance( appointment, ref noEditAppearance, ref regularProps, false );

                    // Cop the font size if it's smaller
                    appearance.FontData.SizeInPoints = 
                        Math.Min( appearance.FontData.SizeInPoints, noEditAppearance.FontData.SizeInPoints );
				}
			}
			else
				this.ResolveAppointmentAppearance( appointment, ref appearance, ref requestedProps );
        }

        bool IEmbeddableEditorOwner.ExitEditMode(bool applyChanges)
        {
            // Returns false without calling the editor when nothing is in edit mode. Otherwise it
            // returns the result of the editor's ExitEditMode for the current activity, passing
            // applyChanges through.
            return this.EditorInfoProvider.IsInEditMode && this.EditorInfoProvider.GetEditor(this.editModeActivity).ExitEditMode(true, applyChanges);
        }

        /// <summary>
        /// Nothing happens if the activity is already being edited by this control or is read-only.
        /// Any edit on another control is ended first, then this control's own current edit, and
        /// only then does the resolved editor enter edit mode on the given element.
        /// </summary>
        void IEmbeddableEditorOwner.EnterEditModeOnActivity(IEditableActivity activity, EmbeddableUIElementBase embeddableElement)
        {
            if (activity.EditModeControl == this)
                return;

            if (activity.IsReadOnly)
                return;

            if (activity.EditModeControl != null)
                    activity.EditModeControl.EditorInfoProvider.ExitEditMode(true);

            if (editModeActivity != null)
                this.EditorInfoProvider.ExitEditMode(true);

            EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor(activity);

            editor.EnterEditMode(embeddableElement);
        }

        /// <summary>
        /// Only appointments are expected; any other activity asserts in debug builds and returns
        /// false.
        /// </summary>
        bool IEmbeddableEditorOwner.IsActivityMultiline(IEditableActivity activity)
        {
            Appointment appt = activity as Appointment;
            if (null == appt)
            {
                Debug.Assert(false, "Unknown activity type");
                return false;
            }

            TimeSpan duration = appt.EndDateTime.Subtract(appt.StartDateTime);

            // Single-line cases are all-day events, appointments longer than one day, and
            // appointments no longer than one slot. The numeric value of TimeSlotInterval is
            // compared as minutes. Example: with a 30-minute interval, a 30-minute appointment is
            // single-line, a 45-minute one is multiline, and a 25-hour one is single-line.
            if (appt.AllDayEvent || duration.TotalDays > 1 || (int)duration.TotalMinutes <= (int)this.TimeSlotInterval)
                return false;
            else
                return true;
        }

        /// <summary>
        /// The same resolved editor is returned whatever the activity.
        /// </summary>
        EmbeddableEditorBase IEmbeddableEditorOwner.GetEditor(IEditableActivity activity)
        {
            return this.AppointmentEditorResolved;
        }

        bool IEmbeddableEditorOwner.IsInEditMode
        {
            get
            {
                return null != this.editModeActivity;
            }
        }

        bool IEmbeddableEditorOwner.IsKeyMapped(Keys keyData)
        {
            // The current control state is passed as a long so the key mappings can check the key
            // against the states active right now.
            return this.KeyActionMappings.IsKeyMapped(keyData, (long)this.CurrentState);
        }

        bool IEmbeddableEditorOwner.IsActivityInEditMode(IEditableActivity activity)
        {
            if (null == activity)
                return false;

            // An activity that is in edit mode on some other control reports false here; all three
            // conditions must hold.
            return (activity.IsInEditMode && null != activity.EditModeControl && activity.EditModeControl == this);
        }

        /// <summary>
        /// Returns false, and stores nothing, when either the editor or the activity is null.
        /// </summary>
        bool IEmbeddableEditorOwner.OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, IEditableActivity activity)
        {
            if (null != editor && null != activity)
            {
                // The EnterEditmode method sets the EditModeControl property of the activity.
                // It does this AFTER the cancelable BeforeEnterEditMode event. We need to
                // provide this activity to the editor before that event fires so the editor has
                // a way of accessing it. We'll store this to another member and null it out after
                // we've received the event.
                this.activityEnteringEditMode = activity;

                // Add our event handlers for before/after enter/exit edit mode.
                // The reason we don't do this earlier is because we don't know
                // what type of appointment this editor belongs to and hence what editor
                // we need.
                this.HookEditorEvents(editor, true);
                // The handlers are removed before being added, so entering edit mode repeatedly on
                // the same editor does not attach duplicate handlers. They are removed again in
                // Editor_OnAfterExitEditMode.
                this.HookEditorEvents(editor, false);

                return true;
            }
            else
                return false;
        }

        void IEmbeddableEditorOwner.OnActivityDoubleClick(IEditableActivity activity)
        {
            // Only appointment activities are routed to the double-click handling; other activity
            // types are ignored.
            if (activity.ActivityType == ActivityTypeEnum.Appointment)
                this.DoAppointmentDoubleClick(activity as Appointment);
        }

        bool IEmbeddableEditorOwner.WrapActivityText(IEditableActivity activity)
        {
            return true;
        }
        #endregion Editors Related Code:

        #region ISilentEditTextBoxOwner
        void ISilentTextBoxOwner.OnKeyDown( KeyEventArgs e )
        {
            // Key events from the text box are forwarded to the control's own key handlers, so
            // typing in the editor goes through the same keyboard processing as the control.
            this.OnKeyDown( e );
        }

        void ISilentTextBoxOwner.OnKeyPress( KeyPressEventArgs e )
        {
            this.OnKeyPress( e );
        }

        void ISilentTextBoxOwner.OnKeyUp( KeyEventArgs e )
        {
            this.OnKeyUp( e );
        }

        bool ISilentTextBoxOwner.ShouldProcessDialogKey( Keys keyData )
        {
            // Dialog key processing is allowed exactly for keys the control does not treat as
            // input keys.
            return ! this.IsInputKey( keyData );
        }
        #endregion

        #region Private/Internal Properties

        #region AppointmentEditorResolved
        /// <summary>
        /// Precedence is an explicitly assigned editor, then the editor exposed by the assigned
        /// editor control, then a default EditorWithText created on first use and reused
        /// afterwards. The editor control is expected to implement IProvidesEmbeddableEditor,
        /// because the result of the as cast is dereferenced directly.
        /// </summary>
        internal EmbeddableEditorBase AppointmentEditorResolved
        {
            get
            {
                // First use an editor that we've been given
                if (this.appointmentEditor != null)
                    return this.appointmentEditor;

                // Otherwise, see if they provided an editor control
                // that we can extract the editor from.
                else if (this.appointmentEditorControl != null)
                {
                    IProvidesEmbeddableEditor providesEditor = this.appointmentEditorControl as IProvidesEmbeddableEditor;
                    return providesEditor.Editor;
                }

                // And if they didn't provide either, create a default one.
                else
                {
                    if (this.defaultEditor == null)
                        this.defaultEditor = new EditorWithText();

                    return this.defaultEditor;
                }
            }
        }
        #endregion AppointmentEditorResolved

        #region EmbeddableEditorOwner
        /// <summary>
        /// Created on first access and cached, so each control uses a single owner instance.
        /// </summary>
        internal UltraScheduleControlBaseEmbeddableEditorOwner EmbeddableEditorOwner
        {
            get 
            {
                if ( this.embeddableEditorOwner == null )
                    this.embeddableEditorOwner = new UltraScheduleControlBaseEmbeddableEditorOwner( this );
                return this.embeddableEditorOwner; 
            }
        }
        #endregion EmbeddableEditorOwner

        #endregion Private/Internal Properties

        #region Private/Internal Methods

        #region HookEditorEvents
        /// <summary>
        /// Adds handlers to various events of the editor so we can control it.
        /// </summary>
        /// <param name="editor">The editor.</param>
        internal void HookEditorEvents(EmbeddableEditorBase editor, bool unhook)
        {
            if ( editor == null || editor.Disposed )
                return;

            if ( !unhook )
            {
                editor.ValueChanged += new EventHandler(Editor_OnValueChanged );
                editor.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler( Editor_OnBeforeEnterEditMode );
                editor.AfterEnterEditMode += new EventHandler( Editor_OnAfterEnterEditMode );
                editor.BeforeExitEditMode += new BeforeExitEditModeEventHandler( Editor_OnBeforeExitEditMode );
                editor.AfterExitEditMode += new EventHandler( Editor_OnAfterExitEditMode );
                editor.KeyDown += new KeyEventHandler( Editor_OnKeyDown );

            }
            else
            {
                editor.ValueChanged -= new EventHandler(Editor_OnValueChanged );
                editor.BeforeEnterEditMode -= new System.ComponentModel.CancelEventHandler( Editor_OnBeforeEnterEditMode );
                editor.AfterEnterEditMode -= new EventHandler( Editor_OnAfterEnterEditMode );
                editor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler( Editor_OnBeforeExitEditMode );
                editor.AfterExitEditMode -= new EventHandler( Editor_OnAfterExitEditMode );
                editor.KeyDown -= new KeyEventHandler( Editor_OnKeyDown );
            }
        }
        #endregion HookEditorEvents

        #region ShouldIncludeEditElements
        internal bool ShouldIncludeEditElements(IEditableActivity activity)
        {
            // Editor buttons are included whenever ShowEditorButtons is not EditModeOnly. Under
            // EditModeOnly they appear only for the activity entering edit mode or the one
            // currently in it.
            return ShowEditorButtons.EditModeOnly != this.ShowEditorButtons
                || activity == this.activityEnteringEditMode
                || activity == this.editModeActivity;
        }
        #endregion ShouldIncludeEditElements

        #endregion Private/Internal Methods

        #region Event Handlers
        #region Editor_OnValueChanged
        private void Editor_OnValueChanged(object sender, EventArgs e)
        {
        }
        #endregion Editor_OnValueChanged

        #region Editor_OnBeforeEnterEditMode
        /// <summary>
        /// Promotes the pending activity to the active edit activity once the editor's
        /// BeforeEnterEditMode is not cancelled. The activity is read back from the edited
        /// element's OwnerContext rather than from activityEnteringEditMode.
        /// </summary>
        private void Editor_OnBeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            // Return if the activityEnteringEditMode is not valid
            if (this.activityEnteringEditMode == null)
                return;

            // If the event wasn't canceled, set some extra properties and
            // call the event on the editor provider.
            if (!e.Cancel)
            {
                EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor(this.activityEnteringEditMode);

                // After the edit mode has been entered, see if the editor element
                // we're about to enter edit mode on has an owner that is of type
                // activity. If so, set some properties on that activity. They weren't
                // settable until they entered edit mode
                IEditableActivity activity = editor.ElementBeingEdited.OwnerContext as IEditableActivity;
                // If the element's owner context is not an activity, the handler returns early and
                // activityEnteringEditMode stays set.
                if (activity == null)
                    return;

                // The pending field is cleared here, so the first check in this handler stops any
                // later call until OnEditorBeforeEnterEditMode sets it again.
                this.activityEnteringEditMode = null;

                activity.EditModeControl = this;
                this.editModeActivity = activity;

                // If the AllDayEvent is true and we are about to enter edit mode, then update the 
                // rectangle of the edit element
                // 
                Appointment appt = this.editModeActivity as Appointment;
                // For all-day events the edit element is stretched to fill its parent's area
                // inside the borders.
                if ( appt.AllDayEvent && null != editor.ElementBeingEdited )
                {
                    Rectangle elemRect = editor.ElementBeingEdited.Parent.RectInsideBorders;
                    editor.ElementBeingEdited.Rect = elemRect;
                }

                if (editor.ElementBeingEdited != null)
                {
                    // Dirtying and then verifying the child elements rebuilds them at once, so the
                    // editor's elements reflect the new rectangle and edit state.
                    editor.ElementBeingEdited.DirtyChildElements(true);
                    editor.ElementBeingEdited.VerifyChildElements(true);
                }
            }
        }
        #endregion Editor_OnBeforeEnterEditMode

        #region Editor_OnAfterEnterEditMode
        /// <summary>
        /// Runs after the editor is in edit mode. It hides any tooltip, puts the caret at position
        /// 0 with no selected text, and marks the control's elements for rebuilding.
        /// </summary>
        private void Editor_OnAfterEnterEditMode(object sender, EventArgs e)
        {
            // Return if the editModeActivity is not valid.
            if (null == this.editModeActivity)
                return;

            // hide tooltips
            if (this.toolTip != null)
                this.toolTip.Hide();

            // Place the caret at the start of the text
            EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor(this.editModeActivity);
            if (editor.SupportsSelectableText)
            {
                editor.SelectionStart = 0;
                editor.SelectionLength = 0;
            }

            if (null != this.ControlUIElement)
                this.ControlUIElement.DirtyChildElements(true);
        }
        #endregion Editor_OnAfterEnterEditMode

        #region Editor_OnBeforeExitEditMode
        /// <summary>
        /// isInBeforeExitEditMode guards against reentry while the handler runs, and the finally
        /// block always resets it, even after the early return inside the try block.
        /// </summary>
        private void Editor_OnBeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            if (this.isInBeforeExitEditMode)
                return;

            try
            {
                this.isInBeforeExitEditMode = true;

                EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor(this.editModeActivity);

                //If the event wasn't canceled, set some extra properties and
                //call the event on the editor provider.
                if (!e.Cancel && e.ApplyChanges)
                {
                    switch (this.editModeActivity.ActivityType)
                    {
                        case ActivityTypeEnum.Appointment:
                        {
							Appointment appt = this.editModeActivity as Appointment;

                            // With multiline edit-mode, use DataValueToText rather than
                            // Value.ToString because Value may change without the 
                            // edit area's wrapped lines change. Value may end up containing
                            // leading or trailing \r\n chars, etc.
                            // 
                            string text = editor.IsValid ? editor.DataValueToText( editor.Value, editor.ElementBeingEdited.Owner, editor.ElementBeingEdited.OwnerContext ) : appt.Subject;
							
                            appt.Subject = text;
                            

							// A successfully added auto-created appointment is cleared from the
							// field, so the finally block below does not dispose it. If Add
							// returns null, the early return still runs the finally block, which
							// disposes the appointment.
							if (this.autoCreatedAppointment != null && this.autoCreatedAppointment == appt)
							{
                                // Stop here if the appointment could not be added.
                                //
                                if ( null == this.CalendarInfo.Appointments.Add( this.autoCreatedAppointment ) )
                                    return;

                                this.autoCreatedAppointment = null;
							}
							
							// Fire event
							AppointmentEventArgs args = new AppointmentEventArgs(appt);
							// AfterAppointmentEdited fires only when changes are applied and not
							// cancelled, and only after any auto-created appointment has been
							// added.
							this.FireEvent(DayViewEventIds.AfterAppointmentEdited, args);
						} break;
                    }
                }
            }
            finally
            {
                // This is done in all cases.
                // 
                // ------------------------------------------------------------------------------
                if ( null != this.autoCreatedAppointment )
                {
                    // Also select the autocreated appointment.
                    DateTime startTime = this.autoCreatedAppointment.StartDateTime;
                    DateTime endTime = this.autoCreatedAppointment.EndDateTime;
                    bool disposePostponed = false;

                    // Perhaps the autocreated appointment can span multiple rows in recurrences
                    //
                    if ( DisplayAppointmentInAllDayEventArea( this.autoCreatedAppointment ) )
                    {
                        disposePostponed = true;

                        this.AllDayEventManager.Dirty = true;
                        this.ControlUIElement.DirtyChildElements( true );
                    }

                    this.autoCreatedAppointment.Dispose( );
                    this.autoCreatedAppointment = null;

                    if ( !disposePostponed )
                    {
                        // Subtract 1 second from the endTime to make sure the selection stays
                        // within the same time slot.
                        // 
                        SelectedTimeSlotRange r = new SelectedTimeSlotRange( this, startTime, endTime.AddSeconds( -1 ) );
                        BeforeTimeSlotSelectionChangedEventArgs args = 
                            new BeforeTimeSlotSelectionChangedEventArgs( this.selectedTimeSlotRange, r );

                        this.FireEvent( DayViewEventIds.BeforeTimeSlotSelectionChanged, args );
                        if ( !args.Cancel )
                        {
                            this.selectedTimeSlotRange = r;
                            this.ControlUIElement.DirtyChildElements( true );
                            this.FireEvent(DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs());
                        }
                    }
                }
                // ------------------------------------------------------------------------------

                this.isInBeforeExitEditMode = false;
            }
        }
        #endregion Editor_OnBeforeExitEditMode

        #region Editor_OnAfterExitEditMode
        /// <summary>
        /// editModeActivity must still be set when this runs, because its type is read first. The
        /// handlers are removed from the resolved editor before the activity's EditModeControl and
        /// the field are cleared.
        /// </summary>
        private void Editor_OnAfterExitEditMode(object sender, EventArgs e)
        {
            if (this.editModeActivity.ActivityType == ActivityTypeEnum.Appointment)
                this.HookEditorEvents(this.AppointmentEditorResolved, true);

            this.editModeActivity.EditModeControl = null;
            this.editModeActivity = null;

            if (null != this.ControlUIElement)
                this.ControlUIElement.DirtyChildElements(true);
        }
        #endregion Editor_OnAfterExitEditMode

        #region Editor_OnKeyDown
        /// <summary>
        /// Keys pressed in the editor are passed to the control's UI element so navigation keys
        /// work the same while editing. Nothing happens when no activity is being edited.
        /// </summary>
        private void Editor_OnKeyDown(object sender, KeyEventArgs e)
        {
            // Return if the editModeActivity is not valid.
            if (null == this.editModeActivity)
                return;

            // Process the key navigation and skip editing navigation
            // This used to happen in the ProcessKeyDown method on the editor
            // wrappers, but was moved to here because it applies to all editors
            if (null != this.ControlUIElement)
            {
                this.ControlUIElement.ProcessKeyDown(this, e);
            }
        }
        #endregion Editor_OnKeyDown
        #endregion Event Handlers

    }
}
