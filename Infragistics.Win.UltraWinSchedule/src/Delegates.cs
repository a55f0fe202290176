using System;

namespace Infragistics.Win.UltraWinSchedule
{

	#region AfterScrollEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewSingle.AfterScroll"/> or 
	/// <see cref="WeekFey.AfterScroll"/> event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="Infragistics.Win.UltraWinSchedule.AfterScrollEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewSingle.AfterScroll"/>
	/// <seealso cref="WeekFey.AfterScroll"/>
	/// <seealso cref="AfterScrollEventArgs"/>
	public delegate void AfterScrollEventHandler(object sender, AfterScrollEventArgs e);

	#endregion AfterScrollEventHandler

	#region AfterSpinEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewSingle.AfterSpin"/> or 
	/// <see cref="WeekFey.AfterSpin"/> event of the invoking component..
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="Infragistics.Win.UltraWinSchedule.AfterSpinEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewSingle.AfterSpin"/>
	/// <seealso cref="WeekFey.AfterSpin"/>
	/// <seealso cref="AfterSpinEventArgs"/>
	public delegate void AfterSpinEventHandler(object sender, AfterSpinEventArgs e);

	#endregion AfterSpinEventHandler

    #region AppointmentDataErrorEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.AppointmentDataError"/> event of the invoking <see cref="UltraScheduleInfo"/> component. 
    /// This event is raised whenever there is an error while validating the appointment properties.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AppointmentDataErrorEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.AppointmentDataError"/>
	/// <seealso cref="AppointmentDataErrorEventArgs"/>
	public delegate void AppointmentDataErrorEventHandler(object sender, AppointmentDataErrorEventArgs e);

	#endregion AppointmentDataErrorEventHandler

	#region AppointmentDataInitializedEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.AppointmentDataInitialized"/> event of the invoking <see cref="UltraScheduleInfo"/> component. 
	/// This event is raised whenever a new appointment is created.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AppointmentDataInitializedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.AppointmentDataInitialized"/>
	/// <seealso cref="AppointmentDataInitializedEventArgs"/>
	public delegate void AppointmentDataInitializedEventHandler(object sender, AppointmentDataInitializedEventArgs e);

	#endregion AppointmentDataInitializedEventHandler

	#region AppointmentEventHandler

	/// <summary>
	/// Represents the method that will handle various appointment related events.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AppointmentEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.AfterCloseAppointmentDialog"/>
	/// <seealso cref="AppointmentEventArgs"/>
	public delegate void AppointmentEventHandler(object sender, AppointmentEventArgs e);

	#endregion AppointmentEventHandler
	
	#region BeforeAppointmentResizedEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.BeforeAppointmentResized"/> event
	/// of the invoking <see cref="UltraScheduleInfo"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeAppointmentResizedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.BeforeAppointmentResized"/>
	/// <seealso cref="BeforeAppointmentResizedEventArgs"/>
	public delegate void BeforeAppointmentResizedEventHandler(object sender, BeforeAppointmentResizedEventArgs e);

	#endregion BeforeAppointmentResizedEventHandler

	#region BeforeAppointmentToolTipDisplayedEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.BeforeAppointmentToolTipDisplayed"/> event.
	/// of the invoking <see cref="UltraScheduleInfo"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeAppointmentToolTipDisplayedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.BeforeAppointmentToolTipDisplayed"/>
	/// <seealso cref="BeforeAppointmentToolTipDisplayedEventArgs"/>
	public delegate void BeforeAppointmentToolTipDisplayedEventHandler(object sender, BeforeAppointmentToolTipDisplayedEventArgs e);

	#endregion BeforeAppointmentToolTipDisplayedEventHandler	

	#region ActivitiesDragCompleteEventHandler

	/// <summary>
	/// Represents the method that will handle the ActivitiesDragComplete
    /// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="Infragistics.Win.UltraWinSchedule.ActivitiesDragCompleteEventArgs"/> that contains the event data.</param>
    public delegate void ActivitiesDragCompleteEventHandler(object sender, ActivitiesDragCompleteEventArgs e);

	#endregion ActivitiesDragCompleteEventHandler

	#region AppointmentsDragCompleteEventHandler

	/// <summary>
	/// Represents the method that will handle the AppointmentsDragComplete
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="Infragistics.Win.UltraWinSchedule.AppointmentsDragCompleteEventArgs"/> that contains the event data.</param>
	public delegate void AppointmentsDragCompleteEventHandler(object sender, AppointmentsDragCompleteEventArgs e);

	#endregion AppointmentsDragCompleteEventHandler

	#region AfterDayViewScrollEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="DayViewSingleInfo.AfterDayViewScroll"/> event
	/// of the invoking <see cref="DayViewSingleInfo"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AfterDayViewScrollEventArgs"/> that contains the event data.</param>
	/// <seealso cref="DayViewSingleInfo.AfterDayViewScroll"/>
	/// <seealso cref="AfterDayViewScrollEventArgs"/>
	public delegate void AfterDayViewScrollEventHandler(object sender, AfterDayViewScrollEventArgs e);

	#endregion AfterDayViewScrollEventHandler


	#region BeforeActiveDayChangedEventArgs

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewInfoBase.BeforeActiveDayChanged"/>,
	/// or <see cref="WeekFey.BeforeActiveDayChanged"/> event
    /// of the invoking <see cref="UltraMonthViewInfoBase"/> or <see cref="WeekFey"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeActiveDayChangedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewInfoBase.BeforeActiveDayChanged"/>
	/// <seealso cref="WeekFey.BeforeActiveDayChanged"/>
	/// <seealso cref="BeforeActiveDayChangedEventArgs"/>
	public delegate void BeforeActiveDayChangedEventHandler(object sender, BeforeActiveDayChangedEventArgs e);

	#endregion BeforeActiveDayChangedEventArgs
	
	#region BeforeActiveOwnerChangedEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.BeforeActiveOwnerChanged"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeActiveOwnerChangedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.BeforeActiveOwnerChanged"/>
	/// <seealso cref="BeforeActiveOwnerChangedEventArgs"/>
	public delegate void BeforeActiveOwnerChangedEventHandler(object sender, BeforeActiveOwnerChangedEventArgs e);

	#endregion BeforeActiveOwnerChangedEventHandler
	
	#region BeforeActivitiesDeletedEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.BeforeActivitiesDeleted"/>
	/// event of the invoking <see cref="UltraScheduleInfo"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeActivitiesDeletedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.BeforeActivitiesDeleted"/>
	/// <seealso cref="BeforeActivitiesDeletedEventArgs"/>
	public delegate void BeforeActivitiesDeletedEventHandler(object sender, BeforeActivitiesDeletedEventArgs e);

	#endregion BeforeActivitiesDeletedEventHandler

	#region BeforeAppointmentEditEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinSchedule.UltraScheduleInfo.BeforeAppointmentEdit"/> event
	/// of the invoking <see cref="Infragistics.Win.UltraWinSchedule.UltraScheduleInfo"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="Infragistics.Win.UltraWinSchedule.BeforeAppointmentEditEventArgs"/> that contains the event data.</param>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraScheduleInfo.BeforeAppointmentEdit"/>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.BeforeAppointmentEditEventArgs"/>
	public delegate void BeforeAppointmentEditEventHandler(object sender, BeforeAppointmentEditEventArgs e);

	#endregion BeforeAppointmentEditEventHandler
	
	#region BeforeAppointmentEditedEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.BeforeAppointmentEdited"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="CancelableAppointmentEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.BeforeAppointmentEdited"/>
	/// <seealso cref="CancelableAppointmentEventArgs"/>
	public delegate void BeforeAppointmentEditedEventHandler(object sender, CancelableAppointmentEventArgs e);

	#endregion BeforeAppointmentEditedEventHandler

	#region BeforeAppointmentsMovedEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewMulti.BeforeAppointmentsMoved"/> event
	/// of the invoking <see cref="UltraMonthViewMulti"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="CancelableAppointmentsEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewMulti.BeforeAppointmentsMoved"/>
	/// <seealso cref="CancelableAppointmentsEventArgs"/>
	public delegate void BeforeAppointmentsMovedEventHandler(object sender, CancelableAppointmentsEventArgs e);

	#endregion BeforeAppointmentsMovedEventHandler

	#region BeforeAppointmentsDeletedEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.BeforeAppointmentsDeleted"/>
	/// event of the invoking <see cref="UltraScheduleInfo"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeAppointmentsDeletedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.BeforeAppointmentsDeleted"/>
	/// <seealso cref="BeforeAppointmentsDeletedEventArgs"/>
	public delegate void BeforeAppointmentsDeletedEventHandler(object sender, BeforeAppointmentsDeletedEventArgs e);

	#endregion BeforeAppointmentsDeletedEventHandler
	
	#region BeforeCalendarComboPerformActionEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraCalendarCombo.BeforePerformAction"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeCalendarComboPerformActionEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraCalendarCombo.BeforePerformAction"/>
	/// <seealso cref="BeforeCalendarComboPerformActionEventArgs"/>
	public delegate void BeforeCalendarComboPerformActionEventHandler(object sender, BeforeCalendarComboPerformActionEventArgs e);

	#endregion BeforeCalendarComboPerformActionEventHandler

	#region BeforeDayViewPerformActionEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="DayViewSingleInfo.BeforeDayViewPerformAction"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeDayViewPerformActionEventArgs"/> that contains the event data.</param>
	/// <seealso cref="DayViewSingleInfo.BeforeDayViewPerformAction"/>
	/// <seealso cref="BeforeDayViewPerformActionEventArgs"/>
	public delegate void BeforeDayViewPerformActionEventHandler(object sender, BeforeDayViewPerformActionEventArgs e);

	#endregion BeforeDayViewPerformActionEventHandler
	
	#region BeforeDayViewScrollEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="DayViewSingleInfo.BeforeDayViewScroll"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeDayViewScrollEventArgs"/> that contains the event data.</param>
	/// <seealso cref="DayViewSingleInfo.BeforeDayViewScroll"/>
	/// <seealso cref="BeforeDayViewScrollEventArgs"/>
	public delegate void BeforeDayViewScrollEventHandler(object sender, BeforeDayViewScrollEventArgs e);

	#endregion BeforeDayViewScrollEventHandler
	
	#region BeforeDisplayDayToolTipEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewInfoBase.BeforeDisplayDayToolTip"/>
	/// or <see cref="WeekFey.BeforeDisplayDayToolTip"/> event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="DayToolTipEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewInfoBase.BeforeDisplayDayToolTip"/>
	/// <seealso cref="DayToolTipEventArgs"/>
	public delegate void BeforeDisplayDayToolTipEventHandler(object sender, DayToolTipEventArgs e);

	#endregion BeforeDisplayDayToolTipEventHandler	

	#region BeforeDisplayMonthPopupEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleBase.BeforeDisplayMonthPopup"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeDisplayMonthPopupEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleBase.BeforeDisplayMonthPopup"/>
	/// <seealso cref="BeforeDisplayMonthPopupEventArgs"/>
	public delegate void BeforeDisplayMonthPopupEventHandler(object sender, BeforeDisplayMonthPopupEventArgs e);

	#endregion BeforeDisplayMonthPopupEventHandler

	#region BeforeSelectedDateRangeChangeEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewMulti.BeforeSelectedDateRangeChange"/>
	/// or <see cref="DayViewSingleInfo.BeforeSelectedDateRangeChange"/> event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeSelectedDateRangeChangeEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewMulti.BeforeSelectedDateRangeChange"/>
	/// <seealso cref="DayViewSingleInfo.BeforeSelectedDateRangeChange"/>
	/// <seealso cref="BeforeSelectedDateRangeChangeEventArgs"/>
	public delegate void BeforeSelectedDateRangeChangeEventHandler(object sender, BeforeSelectedDateRangeChangeEventArgs e);

	#endregion BeforeSelectedDateRangeChangeEventHandler

	#region BeforeMonthScrollEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewMulti.BeforeMonthScroll"/>
	/// or the <see cref="UltraCalendarCombo.BeforeMonthScroll"/> event.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">An <see cref="BeforeMonthScrollEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewMulti.BeforeMonthScroll"/>
    /// <seealso cref="UltraCalendarCombo.BeforeMonthScroll"/>
	/// <seealso cref="BeforeMonthScrollEventArgs"/>
	public delegate void BeforeMonthScrollEventHandler(object sender, BeforeMonthScrollEventArgs e);

	#endregion BeforeMonthScrollEventHandler

	#region BeforeMonthViewMultiPerformActionEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewMulti.BeforeMonthViewMultiPerformAction"/>
	/// event.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">An <see cref="BeforeMonthViewMultiPerformActionEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewMulti.BeforeMonthViewMultiPerformAction"/>
	/// <seealso cref="BeforeMonthViewMultiPerformActionEventArgs"/>
	public delegate void BeforeMonthViewMultiPerformActionEventHandler(object sender, BeforeMonthViewMultiPerformActionEventArgs e);

	#endregion BeforeMonthViewMultiPerformActionEventHandler	

	#region BeforeMonthViewSinglePerformActionEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewSingle.BeforeMonthViewSinglePerformAction"/>
	/// event.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">An <see cref="BeforeMonthViewSinglePerformActionEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewSingle.BeforeMonthViewSinglePerformAction"/>
	/// <seealso cref="BeforeMonthViewSinglePerformActionEventArgs"/>
	public delegate void BeforeMonthViewSinglePerformActionEventHandler(object sender, BeforeMonthViewSinglePerformActionEventArgs e);

	#endregion BeforeMonthViewSinglePerformActionEventHandler

    #region BeforeDisplayContextMenuEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleBase.BeforeDisplayContextMenu"/>
	/// event.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">An <see cref="CancelableUIElementEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleBase.BeforeDisplayContextMenu"/>
	/// <seealso cref="CancelableUIElementEventArgs"/>
	public delegate void BeforeDisplayContextMenuEventHandler(object sender, CancelableUIElementEventArgs e);

	#endregion BeforeDisplayContextMenuEventHandler	
	
	#region BeforeNoteEditEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.BeforeNoteEdit"/>
	/// event of the invoking <see cref="UltraScheduleInfo"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeNoteEditEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.BeforeNoteEdit"/>
	/// <seealso cref="BeforeNoteEditEventArgs"/>
	public delegate void BeforeNoteEditEventHandler(object sender, BeforeNoteEditEventArgs e);

	#endregion BeforeNoteEditEventHandler

	#region BeforeRecurringAppointmentDeletedEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleBase.BeforeRecurringAppointmentDeleted"/>
	/// event.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">An <see cref="BeforeRecurringAppointmentDeletedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleBase.BeforeRecurringAppointmentDeleted"/>
	/// <seealso cref="BeforeRecurringAppointmentDeletedEventArgs"/>
	public delegate void BeforeRecurringAppointmentDeletedEventHandler(object sender, BeforeRecurringAppointmentDeletedEventArgs e);

	#endregion BeforeRecurringAppointmentDeletedEventHandler

	#region BeforeScrollEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewSingle.BeforeScroll"/>,
	/// <see cref="WeekFey.BeforeScroll"/> event of the calling object.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">An <see cref="BeforeScrollEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewSingle.BeforeScroll"/>
	/// <seealso cref="WeekFey.BeforeScroll"/>
	/// <seealso cref="BeforeScrollEventArgs"/>
	public delegate void BeforeScrollEventHandler(object sender, BeforeScrollEventArgs e);

	#endregion BeforeScrollEventHandler

	#region BeforeSelectedAppointmentsChangedEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.BeforeSelectedAppointmentsChange"/>
	/// event of the invoking <see cref="UltraScheduleInfo"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeSelectedAppointmentsEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.BeforeSelectedAppointmentsChange"/>
	/// <seealso cref="BeforeSelectedAppointmentsEventArgs"/>
	public delegate void BeforeSelectedAppointmentsChangeEventHandler(object sender, BeforeSelectedAppointmentsEventArgs e);

	#endregion BeforeSelectedAppointmentsChangedEventHandler	

	#region BeforeSelectedHolidaysChangedEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.BeforeSelectedHolidaysChange"/>
	/// event of the invoking <see cref="UltraScheduleInfo"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeSelectedHolidaysEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.BeforeSelectedHolidaysChange"/>
	/// <seealso cref="BeforeSelectedHolidaysEventArgs"/>
	public delegate void BeforeSelectedHolidaysChangeEventHandler(object sender, BeforeSelectedHolidaysEventArgs e);

	#endregion BeforeSelectedHolidaysChangedEventHandler

	#region BeforeSelectedNotesChangedEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.BeforeSelectedNotesChange"/>
	/// event of the invoking <see cref="UltraScheduleInfo"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeSelectedNotesEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.BeforeSelectedNotesChange"/>
	/// <seealso cref="BeforeSelectedNotesEventArgs"/>
	public delegate void BeforeSelectedNotesChangeEventHandler(object sender, BeforeSelectedNotesEventArgs e);

	#endregion BeforeSelectedNotesChangedEventHandler

	#region BeforeSpinEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewSingle.BeforeSpin"/> event
	/// of the invoking <see cref="UltraMonthViewSingle"/> or <see cref="WeekFey"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeSpinEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewSingle.BeforeSpin"/>
	/// <seealso cref="BeforeSpinEventArgs"/>
	public delegate void BeforeSpinEventHandler(object sender, BeforeSpinEventArgs e);

	#endregion BeforeSpinEventHandler

	#region BeforeTimeSlotSelectionChangedHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="WeekFey.BeforeTimeSlotSelectionChanged"/> event of the invoking <see cref="WeekFey"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="BeforeTimeSlotSelectionChangedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="WeekFey.BeforeTimeSlotSelectionChanged"/>
	/// <seealso cref="BeforeTimeSlotSelectionChangedEventArgs"/>
	public delegate void BeforeTimeSlotSelectionChangedEventHandler(object sender, BeforeTimeSlotSelectionChangedEventArgs e);

	#endregion BeforeTimeSlotSelectionChangedHandler

	#region BeforeWeekViewPerformActionEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="WeekFey.BeforeWeekViewPerformAction"/>
	/// event.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">An <see cref="BeforeWeekViewPerformActionEventArgs"/> that contains the event data.</param>
	/// <seealso cref="WeekFey.BeforeWeekViewPerformAction"/>
	/// <seealso cref="BeforeWeekViewPerformActionEventArgs"/>
	public delegate void BeforeWeekViewPerformActionEventHandler(object sender, BeforeWeekViewPerformActionEventArgs e);

	#endregion BeforeWeekViewPerformActionEventHandler

    #region AfterActiveDayChangedEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewInfoBase.AfterActiveDayChanged"/>,
	/// or <see cref="WeekFey.AfterActiveDayChanged"/> event
	/// of the invoking <see cref="UltraMonthViewInfoBase"/> or <see cref="WeekFey"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AfterActiveDayChangedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewInfoBase.AfterActiveDayChanged"/>
	/// <seealso cref="WeekFey.AfterActiveDayChanged"/>
	/// <seealso cref="AfterActiveDayChangedEventArgs"/>
	public delegate void AfterActiveDayChangedEventHandler(object sender, AfterActiveDayChangedEventArgs e);

	#endregion AfterActiveDayChangedEventArgs
	
	#region AfterActiveOwnerChangedEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.AfterActiveOwnerChanged"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AfterActiveOwnerChangedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.AfterActiveOwnerChanged"/>
	/// <seealso cref="AfterActiveOwnerChangedEventArgs"/>
	public delegate void AfterActiveOwnerChangedEventHandler(object sender, AfterActiveOwnerChangedEventArgs e);

	#endregion AfterActiveOwnerChangedEventHandler

	#region AfterActivitiesDeletedEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.AfterActivitiesDeleted"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.AfterActivitiesDeleted"/>
	/// <seealso cref="EventArgs"/>
	public delegate void AfterActivitiesDeletedEventHandler(object sender, EventArgs e);

	#endregion AfterActivitiesDeletedEventHandler

	#region AfterAppointmentEditEventHandler

	/// <summary>
	/// Represents the method that will handle the AfterAppointmentEdit
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AfterAppointmentEditEventArgs"/> that contains the event data.</param>
	/// <seealso cref="AfterAppointmentEditEventArgs"/>
	public delegate void AfterAppointmentEditEventHandler(object sender, AfterAppointmentEditEventArgs e);

	#endregion AfterAppointmentEditEventHandler

	#region AfterAppointmentEditedEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.AfterAppointmentEdited"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AppointmentEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.AfterAppointmentEdited"/>
	/// <seealso cref="AppointmentEventArgs"/>
	public delegate void AfterAppointmentEditedEventHandler(object sender, AppointmentEventArgs e);

	#endregion AfterAppointmentEditedEventHandler
	
	#region AfterAppointmentResizedEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.AfterAppointmentResized"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AppointmentEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.AfterAppointmentResized"/>
	/// <seealso cref="AppointmentEventArgs"/>
	public delegate void AfterAppointmentResizedEventHandler(object sender, AppointmentEventArgs e);

	#endregion AfterAppointmentResizedEventHandler

	#region AfterAppointmentsDeletedEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.AfterAppointmentsDeleted"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.AfterAppointmentsDeleted"/>
	/// <seealso cref="EventArgs"/>
	public delegate void AfterAppointmentsDeletedEventHandler(object sender, EventArgs e);

	#endregion AfterAppointmentsDeletedEventHandler

	#region AfterAppointmentsMovedEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewMulti.AfterAppointmentsMoved"/> event
	/// of the invoking <see cref="UltraMonthViewMulti"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AfterAppointmentsMovedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewMulti.AfterAppointmentsMoved"/>
	/// <seealso cref="AfterAppointmentsMovedEventArgs"/>
	public delegate void AfterAppointmentsMovedEventHandler(object sender, AfterAppointmentsMovedEventArgs e);

	#endregion AfterAppointmentsMovedEventHandler

	#region AfterCalendarComboPerformActionEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraCalendarCombo.AfterPerformAction"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AfterCalendarComboPerformActionEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraCalendarCombo.AfterPerformAction"/>
	/// <seealso cref="AfterCalendarComboPerformActionEventArgs"/>
   	public delegate void AfterCalendarComboPerformActionEventHandler(object sender, AfterCalendarComboPerformActionEventArgs e);

	#endregion AfterCalendarComboPerformActionEventHandler
	
	#region AfterDayViewPerformActionEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="DayViewSingleInfo.AfterDayViewPerformAction"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AfterDayViewPerformActionEventArgs"/> that contains the event data.</param>
	/// <seealso cref="DayViewSingleInfo.AfterDayViewPerformAction"/>
	/// <seealso cref="AfterDayViewPerformActionEventArgs"/>
	public delegate void AfterDayViewPerformActionEventHandler(object sender, AfterDayViewPerformActionEventArgs e);

	#endregion AfterDayViewPerformActionEventHandler

	#region AfterDisplayMonthPopupEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.AfterDisplayMonthPopup"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AfterDisplayMonthPopupEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.AfterDisplayMonthPopup"/>
	/// <seealso cref="AfterDisplayMonthPopupEventArgs"/>
	public delegate void AfterDisplayMonthPopupEventHandler(object sender, AfterDisplayMonthPopupEventArgs e);

	#endregion AfterDisplayMonthPopupEventHandler

	#region AfterMonthViewMultiPerformActionEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewMulti.AfterMonthViewMultiPerformAction"/>
	/// event.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">An <see cref="AfterMonthViewMultiPerformActionEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewMulti.AfterMonthViewMultiPerformAction"/>
	/// <seealso cref="AfterMonthViewMultiPerformActionEventArgs"/>
	public delegate void AfterMonthViewMultiPerformActionEventHandler(object sender, AfterMonthViewMultiPerformActionEventArgs e);

	#endregion AfterMonthViewMultiPerformActionEventHandler

	#region AfterMonthViewSinglePerformActionEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraMonthViewSingle.AfterMonthViewSinglePerformAction"/>
	/// event.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">An <see cref="AfterMonthViewSinglePerformActionEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraMonthViewSingle.AfterMonthViewSinglePerformAction"/>
	/// <seealso cref="AfterMonthViewSinglePerformActionEventArgs"/>
	public delegate void AfterMonthViewSinglePerformActionEventHandler(object sender, AfterMonthViewSinglePerformActionEventArgs e);

	#endregion AfterMonthViewSinglePerformActionEventHandler
	
	#region AfterNoteEditEventHandler
	
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.AfterNoteEdit"/>
	/// event of the invoking <see cref="UltraScheduleInfo"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="AfterNoteEditEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.AfterNoteEdit"/>
	/// <seealso cref="AfterNoteEditEventArgs"/>
	public delegate void AfterNoteEditEventHandler(object sender, AfterNoteEditEventArgs e);

	#endregion AfterNoteEditEventHandler

	#region AfterRecurringAppointmentDeletedEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleBase.AfterRecurringAppointmentDeleted"/>
	/// event.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">An <see cref="AfterRecurringAppointmentDeletedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleBase.AfterRecurringAppointmentDeleted"/>
	/// <seealso cref="AfterRecurringAppointmentDeletedEventArgs"/>
	public delegate void AfterRecurringAppointmentDeletedEventHandler(object sender, AfterRecurringAppointmentDeletedEventArgs e);

	#endregion AfterRecurringAppointmentDeletedEventHandler

	#region AfterTimeSlotSelectionChangedEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="WeekFey.AfterTimeSlotSelectionChanged"/> event of the invoking <see cref="WeekFey"/> component.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
	/// <seealso cref="WeekFey.AfterTimeSlotSelectionChanged"/>
	/// <seealso cref="EventArgs"/>
	public delegate void AfterTimeSlotSelectionChangedEventHandler(object sender, System.EventArgs e);

	#endregion AfterTimeSlotSelectionChangedEventHandler	

	#region AfterWeekViewPerformActionEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="WeekFey.AfterWeekViewPerformAction"/>
	/// event.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">An <see cref="AfterWeekViewPerformActionEventArgs"/> that contains the event data.</param>
	/// <seealso cref="WeekFey.AfterWeekViewPerformAction"/>
	/// <seealso cref="AfterWeekViewPerformActionEventArgs"/>
	public delegate void AfterWeekViewPerformActionEventHandler(object sender, AfterWeekViewPerformActionEventArgs e);

	#endregion AfterWeekViewPerformActionEventHandler	
	
	#region CalendarInfoChangedEventHandler

	/// <summary>
	/// Represents the method that will handle the <see cref="UltraScheduleInfo.CalendarInfoChanged"/>
	/// event.
	/// </summary>
	/// <param name="sender">The component that raised the event.</param>
	/// <param name="e">An <see cref="CalendarInfoChangedEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraScheduleInfo.CalendarInfoChanged"/>
	/// <seealso cref="CalendarInfoChangedEventArgs"/>
	public delegate void CalendarInfoChangedEventHandler(object sender, CalendarInfoChangedEventArgs e);

	#endregion CalendarInfoChangedEventHandler
}
