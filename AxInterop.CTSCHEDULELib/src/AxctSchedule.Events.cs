/*
 * Exposes the schedule control's notifications as .NET events on the wrapper, and adds the
 * AboutBox call. The add and remove accessors only combine handlers into a private delegate field
 * or strip them out of it; nothing is raised here. The sink in AxctScheduleEventMulticaster takes
 * each call of the control, builds the arguments and passes them to the wrapper's RaiseOn method
 * for that event, which reaches the handlers stored in these fields. AboutBox, like the wrapper's
 * other members, works only while the ocx interface is attached.
 */
namespace AxCTSCHEDULELib
{
    public partial class AxctSchedule
    {
        /// <summary>
        /// Shows the control's about box; registered with AxHost in the constructor.
        /// </summary>
        public virtual void AboutBox()
        {
            // ocx is the control's interop interface; while it is null the call has nowhere to go,
            // so it fails here with a named exception rather than with a NullReferenceException.
            if ((this.ocx == null))
            {
                // The exception names the member and MethodInvoke. The members in
                // AxctSchedule.Host.cs follow the same pattern, using PropertyGet or PropertySet
                // for property accessors.
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Forwards straight to the interface; the wrapper does nothing before or after the
            // call.
            this.ocx.AboutBox();
        }

        // The control's events: each keeps its handlers in the field that the matching RaiseOn
        // method calls.

        public event _DctScheduleEvents_PreLoadEventHandler PreLoad
        {
            // Delegate += appends the handler to the invocation list, so a handler added twice
            // runs twice for each event. The field stays null while no handler is attached.
            add { this.preLoadHandler += value; }
            // Delegate -= strips the last occurrence of the handler. Removing a handler that was
            // never added leaves the field as it was, and removing the last one sets the field
            // back to null.
            remove { this.preLoadHandler -= value; }
        }

        public event _DctScheduleEvents_SetTipsEventHandler SetTips
        {
            add { this.setTipsHandler += value; }
            remove { this.setTipsHandler -= value; }
        }

        public event _DctScheduleEvents_DropItemEventHandler DropItem
        {
            add { this.dropItemHandler += value; }
            remove { this.dropItemHandler -= value; }
        }

        public event _DctScheduleEvents_ValuePointEventHandler ValuePoint
        {
            add { this.valuePointHandler += value; }
            remove { this.valuePointHandler -= value; }
        }

        /// <summary>
        /// Named ClickEvent because the wrapper is a Control, whose own Click event a member named
        /// Click would hide. The sink's Click callback raises this event through RaiseOnClickEvent.
        /// </summary>
        public event System.EventHandler ClickEvent
        {
            add { this.clickHandler += value; }
            remove { this.clickHandler -= value; }
        }

        /// <summary>
        /// DblClick keeps the control's own name, because Control's event is called DoubleClick and
        /// so nothing clashes.
        /// </summary>
        public event System.EventHandler DblClick
        {
            add { this.dblClickHandler += value; }
            remove { this.dblClickHandler -= value; }
        }

        /// <summary>
        /// The Event suffix here and on KeyPressEvent, KeyUpEvent and the three mouse events leaves
        /// Control's KeyDown, KeyPress, KeyUp, MouseUp, MouseDown and MouseMove events in place.
        /// These events get their arguments from the control's raw short codes, not from Keys or
        /// MouseButtons.
        /// </summary>
        public event _DctScheduleEvents_KeyDownEventHandler KeyDownEvent
        {
            add { this.keyDownHandler += value; }
            remove { this.keyDownHandler -= value; }
        }

        public event _DctScheduleEvents_KeyPressEventHandler KeyPressEvent
        {
            add { this.keyPressHandler += value; }
            remove { this.keyPressHandler -= value; }
        }

        public event _DctScheduleEvents_MouseUpEventHandler MouseUpEvent
        {
            add { this.mouseUpHandler += value; }
            remove { this.mouseUpHandler -= value; }
        }

        public event _DctScheduleEvents_MouseDownEventHandler MouseDownEvent
        {
            add { this.mouseDownHandler += value; }
            remove { this.mouseDownHandler -= value; }
        }

        public event _DctScheduleEvents_MouseMoveEventHandler MouseMoveEvent
        {
            add { this.mouseMoveHandler += value; }
            remove { this.mouseMoveHandler -= value; }
        }

        public event _DctScheduleEvents_KeyUpEventHandler KeyUpEvent
        {
            add { this.keyUpHandler += value; }
            remove { this.keyUpHandler -= value; }
        }

        /// <summary>
        /// Raised from the sink's CtrlError callback, which passes the error number first and then
        /// the index.
        /// </summary>
        public event _DctScheduleEvents_CtrlErrorEventHandler CtrlError
        {
            add { this.ctrlErrorHandler += value; }
            remove { this.ctrlErrorHandler -= value; }
        }

        public event _DctScheduleEvents_BarRightClickEventHandler BarRightClick
        {
            add { this.barRightClickHandler += value; }
            remove { this.barRightClickHandler -= value; }
        }

        public event _DctScheduleEvents_BarLeftClickEventHandler BarLeftClick
        {
            add { this.barLeftClickHandler += value; }
            remove { this.barLeftClickHandler -= value; }
        }

        public event _DctScheduleEvents_BarDblClickEventHandler BarDblClick
        {
            add { this.barDblClickHandler += value; }
            remove { this.barDblClickHandler -= value; }
        }

        public event _DctScheduleEvents_ItemSelectEventHandler ItemSelect
        {
            add { this.itemSelectHandler += value; }
            remove { this.itemSelectHandler -= value; }
        }

        public event _DctScheduleEvents_ListClickEventHandler ListClick
        {
            add { this.listClickHandler += value; }
            remove { this.listClickHandler -= value; }
        }

        public event _DctScheduleEvents_ListDblClickEventHandler ListDblClick
        {
            add { this.listDblClickHandler += value; }
            remove { this.listDblClickHandler -= value; }
        }

        public event _DctScheduleEvents_BarAddedEventHandler BarAdded
        {
            add { this.barAddedHandler += value; }
            remove { this.barAddedHandler -= value; }
        }

        public event _DctScheduleEvents_BarDeletedEventHandler BarDeleted
        {
            add { this.barDeletedHandler += value; }
            remove { this.barDeletedHandler -= value; }
        }

        public event _DctScheduleEvents_BarSelectEventHandler BarSelect
        {
            add { this.barSelectHandler += value; }
            remove { this.barSelectHandler -= value; }
        }

        public event _DctScheduleEvents_BarUnSelectEventHandler BarUnSelect
        {
            add { this.barUnSelectHandler += value; }
            remove { this.barUnSelectHandler -= value; }
        }

        public event _DctScheduleEvents_BarPreSelectEventHandler BarPreSelect
        {
            add { this.barPreSelectHandler += value; }
            remove { this.barPreSelectHandler -= value; }
        }

        public event _DctScheduleEvents_BarChangedEventHandler BarChanged
        {
            add { this.barChangedHandler += value; }
            remove { this.barChangedHandler -= value; }
        }

        public event _DctScheduleEvents_BarSizingEventHandler BarSizing
        {
            add { this.barSizingHandler += value; }
            remove { this.barSizingHandler -= value; }
        }

        public event _DctScheduleEvents_UndoChangedEventHandler UndoChanged
        {
            add { this.undoChangedHandler += value; }
            remove { this.undoChangedHandler -= value; }
        }

        public event _DctScheduleEvents_ScheduleOverEventHandler ScheduleOver
        {
            add { this.scheduleOverHandler += value; }
            remove { this.scheduleOverHandler -= value; }
        }

        public event _DctScheduleEvents_ScrollTrackEventHandler ScrollTrack
        {
            add { this.scrollTrackHandler += value; }
            remove { this.scrollTrackHandler -= value; }
        }

        public event _DctScheduleEvents_BarVertMoveEventHandler BarVertMove
        {
            add { this.barVertMoveHandler += value; }
            remove { this.barVertMoveHandler -= value; }
        }

        /// <summary>
        /// Handlers get a fresh argument object on every call, and the sink never reads it back, so
        /// any change a handler makes to it does not reach the control.
        /// </summary>
        public event _DctScheduleEvents_BarPreDropEventHandler BarPreDrop
        {
            add { this.barPreDropHandler += value; }
            remove { this.barPreDropHandler -= value; }
        }

        public event _DctScheduleEvents_PrePrintEventHandler PrePrint
        {
            add { this.prePrintHandler += value; }
            remove { this.prePrintHandler -= value; }
        }

        /// <summary>
        /// FirstDraw keeps its handlers in notifyHandler, not in a field named after the event. A
        /// search by the event name will not find that field; the sink reaches these handlers
        /// through RaiseOnFirstDraw.
        /// </summary>
        public event System.EventHandler FirstDraw
        {
            add { this.notifyHandler += value; }
            remove { this.notifyHandler -= value; }
        }

        public event _DctScheduleEvents_ScheduleClickEventHandler ScheduleClick
        {
            add { this.scheduleClickHandler += value; }
            remove { this.scheduleClickHandler -= value; }
        }

        public event _DctScheduleEvents_CheckClickEventHandler CheckClick
        {
            add { this.checkClickHandler += value; }
            remove { this.checkClickHandler -= value; }
        }

        /// <summary>
        /// The sink's ListSize callback feeds this event with the list width as a short.
        /// </summary>
        public event _DctScheduleEvents_ListSizeEventHandler ListSize
        {
            add { this.listSizeHandler += value; }
            remove { this.listSizeHandler -= value; }
        }
    }
}
