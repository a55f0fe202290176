/*
 * Wraps a hosted schedule control for Windows Forms. The public virtual methods forward each call
 * to ocx and hand back whatever the control returns. The internal Raise methods pass event data on
 * to whatever handlers are subscribed. The classes after the wrapper hold the parameters of each
 * event in public fields. Order matters: AttachInterfaces must set ocx before any forwarding
 * method can work. CreateSink then builds the multicaster around this wrapper and advises the
 * control, and DetachSink disconnects during teardown.
 */
namespace AxCTSCHEDULELib
{
    using System;
    using System.Windows.Forms;
    
    
    public partial class AxctSchedule : AxHost
    {
        
        /// <summary>
        /// Returns the control's bool result unchanged; nIndex and nBar are Int16, so callers
        /// holding int values must cast, and anything outside -32768..32767 cannot be passed at
        /// all.
        /// </summary>
        public virtual bool DeleteTimeBar(System.Int16 nIndex, System.Int16 nBar)
        {
            // ocx stays null until AttachInterfaces has assigned it, or for good if that
            // assignment threw; the exception carries the method name and MethodInvoke so a
            // failure points at the exact call.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DeleteTimeBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // No range or existence check is made here; whether nIndex and nBar refer to an
            // existing bar is left entirely to the control.
            return ocx.DeleteTimeBar(nIndex, nBar);
        }
        
        /// <summary>
        /// Time and date go to the control as separate Int32 values rather than one combined value;
        /// this wrapper neither validates nor converts them.
        /// </summary>
        public virtual void BarStart(System.Int16 nIndex, System.Int16 nBar, System.Int32 lTime, System.Int32 lDate)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BarStart", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Void call, so any outcome the control reports has to come back through events or
            // later queries, not through this method.
            ocx.BarStart(nIndex, nBar, lTime, lDate);
        }
        
        /// <summary>
        /// The Int16 returned by the control is passed back as-is; this wrapper gives no special
        /// meaning to any value, including zero or negatives.
        /// </summary>
        public virtual System.Int16 AddBarStyle(System.Int16 nHeight, System.Int16 nVOffset)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AddBarStyle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // nHeight and nVOffset are forwarded without bounds checks, so a negative value
            // reaches the control unchanged.
            return ocx.AddBarStyle(nHeight, nVOffset);
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing; it needs the same live ocx as every other
        /// forwarding method.
        /// </summary>
        public virtual void ClearBarStyles()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ClearBarStyles", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ClearBarStyles();
        }
        
        /// <summary>
        /// Returns the control's bool unchanged; a false result is not turned into an exception
        /// here.
        /// </summary>
        public virtual bool SendToBack(System.Int16 nIndex, System.Int16 nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SendToBack", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SendToBack(nIndex, nBar);
        }
        
        /// <summary>
        /// Mirrors SendToBack: same Int16 pair, same null guard, same pass-through of the bool
        /// result.
        /// </summary>
        public virtual bool BringToFront(System.Int16 nIndex, System.Int16 nBar)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BringToFront", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.BringToFront(nIndex, nBar);
        }
        
        /// <summary>
        /// Same argument order as BarStart, time before date; because both are Int32, swapping them
        /// compiles cleanly and the values are silently exchanged.
        /// </summary>
        public virtual void BarEnd(System.Int16 nIndex, System.Int16 nBar, System.Int32 lTime, System.Int32 lDate)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BarEnd", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.BarEnd(nIndex, nBar, lTime, lDate);
        }
        
        /// <summary>
        /// Argument order is both times, then both dates, then the key string; cKeyID is passed on
        /// even when null or empty, since no check is made here.
        /// </summary>
        public virtual System.Int16 AddKeyTimeBar(System.Int16 nIndex, System.Int32 lTimeStart, System.Int32 lTimeEnd, System.Int32 lDateStart, System.Int32 lDateEnd, string cKeyID)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AddKeyTimeBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The Int16 result comes straight from the control and is not cross-checked against
            // nIndex.
            return ocx.AddKeyTimeBar(nIndex, lTimeStart, lTimeEnd, lDateStart, lDateEnd, cKeyID);
        }
        
        /// <summary>
        /// Parameterless forwarder; throws InvalidActiveXStateException like the others when ocx
        /// has not been set.
        /// </summary>
        public virtual void CancelSelect()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CancelSelect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.CancelSelect();
        }
        
        /// <summary>
        /// Uses the same time-then-date order as AddKeyTimeBar; the four Int32 values are forwarded
        /// in exactly this sequence.
        /// </summary>
        public virtual void BarMove(System.Int16 nIndex, System.Int16 nBar, System.Int32 lTimeStart, System.Int32 lTimeEnd, System.Int32 lDateStart, System.Int32 lDateEnd)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BarMove", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.BarMove(nIndex, nBar, lTimeStart, lTimeEnd, lDateStart, lDateEnd);
        }
        
        /// <summary>
        /// Returns the control's bool; printing runs inside the control, and this wrapper adds no
        /// handling of its own.
        /// </summary>
        public virtual bool PrintSchedule()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("PrintSchedule", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.PrintSchedule();
        }
        
        /// <summary>
        /// Void forwarder with no state kept in the wrapper; calling it when no print is running is
        /// handled, or not, by the control alone.
        /// </summary>
        public virtual void AbortPrint()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AbortPrint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AbortPrint();
        }
        
        /// <summary>
        /// Takes only the item index, unlike the bar methods, which take an index and a bar number;
        /// the bool result is returned unchanged.
        /// </summary>
        public virtual bool DeleteItem(System.Int16 nIndex)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DeleteItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.DeleteItem(nIndex);
        }
        
        /// <summary>
        /// Builds the multicaster before advising the hosted control, because Advise registers
        /// that object as the receiver of the control's event interface. If either step throws, the
        /// exception is dropped here and the control's events never reach the handlers of this
        /// wrapper.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster receives this wrapper when it is built; if its constructor
                // throws, Advise is never reached because the catch below takes over.
                this.eventMulticaster = new AxctScheduleEventMulticaster(this);
                // Advise subscribes the multicaster to _DctScheduleEvents on the hosted control, as
                // the connection point cookie would on a COM control.
                this.control.Advise(this.eventMulticaster);
            }
            catch (System.Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Exceptions from Disconnect are caught and dropped, so teardown continues; this also
        /// covers a NullReferenceException when cookie holds no object.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Takes the hosted control as _DctSchedule. If that throws, the exception is dropped and
        /// ocx stays null, so every wrapper method after that throws InvalidActiveXStateException
        /// instead of calling the control.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = this.control;
            }
            catch (System.Exception ex)
            {
            }
        }

        #region
        /// <summary>
        /// A null handler field means nobody has subscribed, and the event is dropped quietly.
        /// Otherwise every delegate in the chain runs in subscription order with the same e. An
        /// exception from one handler stops the later handlers and reaches whoever called this
        /// method.
        /// </summary>
        internal void RaiseOnPreLoad(object sender, _DctScheduleEvents_PreLoadEvent e)
        {
            if ((this.preLoadHandler != null))
            {
                this.preLoadHandler(sender, e);
            }
        }
        
        /// <summary>
        /// The same e object goes to each subscriber, so if one handler changes a field, later
        /// handlers see the changed value.
        /// </summary>
        internal void RaiseOnSetTips(object sender, _DctScheduleEvents_SetTipsEvent e)
        {
            if ((this.setTipsHandler != null))
            {
                this.setTipsHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards sender unchanged; this method does not replace it with the wrapper.
        /// </summary>
        internal void RaiseOnDropItem(object sender, _DctScheduleEvents_DropItemEvent e)
        {
            if ((this.dropItemHandler != null))
            {
                this.dropItemHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Follows the same check-then-invoke pattern as RaiseOnPreLoad.
        /// </summary>
        internal void RaiseOnValuePoint(object sender, _DctScheduleEvents_ValuePointEvent e)
        {
            if ((this.valuePointHandler != null))
            {
                this.valuePointHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Carries plain System.EventArgs, so handlers get no schedule-specific data for this
        /// click.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, System.EventArgs e)
        {
            if ((this.clickHandler != null))
            {
                this.clickHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Also uses System.EventArgs, like RaiseOnClickEvent.
        /// </summary>
        internal void RaiseOnDblClick(object sender, System.EventArgs e)
        {
            if ((this.dblClickHandler != null))
            {
                this.dblClickHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Key events keep their own argument classes with Int16 keyCode and shift, not Windows
        /// Forms KeyEventArgs.
        /// </summary>
        internal void RaiseOnKeyDownEvent(object sender, _DctScheduleEvents_KeyDownEvent e)
        {
            if ((this.keyDownHandler != null))
            {
                this.keyDownHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Raises the key-press handlers with an Int16 keyAscii, not a char.
        /// </summary>
        internal void RaiseOnKeyPressEvent(object sender, _DctScheduleEvents_KeyPressEvent e)
        {
            if ((this.keyPressHandler != null))
            {
                this.keyPressHandler(sender, e);
            }
        }
        
        /// <summary>
        /// The three mouse Raise methods each use their own argument class, though those classes
        /// hold the same fields.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, _DctScheduleEvents_MouseUpEvent e)
        {
            if ((this.mouseUpHandler != null))
            {
                this.mouseUpHandler(sender, e);
            }
        }
        
        internal void RaiseOnMouseDownEvent(object sender, _DctScheduleEvents_MouseDownEvent e)
        {
            if ((this.mouseDownHandler != null))
            {
                this.mouseDownHandler(sender, e);
            }
        }
        
        internal void RaiseOnMouseMoveEvent(object sender, _DctScheduleEvents_MouseMoveEvent e)
        {
            if ((this.mouseMoveHandler != null))
            {
                this.mouseMoveHandler(sender, e);
            }
        }
        
        internal void RaiseOnKeyUpEvent(object sender, _DctScheduleEvents_KeyUpEvent e)
        {
            if ((this.keyUpHandler != null))
            {
                this.keyUpHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Passes the control's error data on to ctrlErrorHandler; nothing here logs the error or
        /// throws on it.
        /// </summary>
        internal void RaiseOnCtrlError(object sender, _DctScheduleEvents_CtrlErrorEvent e)
        {
            if ((this.ctrlErrorHandler != null))
            {
                this.ctrlErrorHandler(sender, e);
            }
        }
        
        /// <summary>
        /// This and the following bar-click methods each forward an index and bar pair through
        /// their own argument type.
        /// </summary>
        internal void RaiseOnBarRightClick(object sender, _DctScheduleEvents_BarRightClickEvent e)
        {
            if ((this.barRightClickHandler != null))
            {
                this.barRightClickHandler(sender, e);
            }
        }
        
        internal void RaiseOnBarLeftClick(object sender, _DctScheduleEvents_BarLeftClickEvent e)
        {
            if ((this.barLeftClickHandler != null))
            {
                this.barLeftClickHandler(sender, e);
            }
        }
        
        internal void RaiseOnBarDblClick(object sender, _DctScheduleEvents_BarDblClickEvent e)
        {
            if ((this.barDblClickHandler != null))
            {
                this.barDblClickHandler(sender, e);
            }
        }
        
        internal void RaiseOnItemSelect(object sender, _DctScheduleEvents_ItemSelectEvent e)
        {
            if ((this.itemSelectHandler != null))
            {
                this.itemSelectHandler(sender, e);
            }
        }
        
        internal void RaiseOnListClick(object sender, _DctScheduleEvents_ListClickEvent e)
        {
            if ((this.listClickHandler != null))
            {
                this.listClickHandler(sender, e);
            }
        }
        
        internal void RaiseOnListDblClick(object sender, _DctScheduleEvents_ListDblClickEvent e)
        {
            if ((this.listDblClickHandler != null))
            {
                this.listDblClickHandler(sender, e);
            }
        }
        
        /// <summary>
        /// BarAddedEvent also carries two flags beside the index and bar.
        /// </summary>
        internal void RaiseOnBarAdded(object sender, _DctScheduleEvents_BarAddedEvent e)
        {
            if ((this.barAddedHandler != null))
            {
                this.barAddedHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Unlike the add event, the delete event carries cKeyID, the same key string AddKeyTimeBar
        /// takes.
        /// </summary>
        internal void RaiseOnBarDeleted(object sender, _DctScheduleEvents_BarDeletedEvent e)
        {
            if ((this.barDeletedHandler != null))
            {
                this.barDeletedHandler(sender, e);
            }
        }
        
        internal void RaiseOnBarSelect(object sender, _DctScheduleEvents_BarSelectEvent e)
        {
            if ((this.barSelectHandler != null))
            {
                this.barSelectHandler(sender, e);
            }
        }
        
        internal void RaiseOnBarUnSelect(object sender, _DctScheduleEvents_BarUnSelectEvent e)
        {
            if ((this.barUnSelectHandler != null))
            {
                this.barUnSelectHandler(sender, e);
            }
        }
        
        /// <summary>
        /// A separate delegate field from barSelectHandler, so pre-select and select subscribers
        /// never see each other's events.
        /// </summary>
        internal void RaiseOnBarPreSelect(object sender, _DctScheduleEvents_BarPreSelectEvent e)
        {
            if ((this.barPreSelectHandler != null))
            {
                this.barPreSelectHandler(sender, e);
            }
        }
        
        internal void RaiseOnBarChanged(object sender, _DctScheduleEvents_BarChangedEvent e)
        {
            if ((this.barChangedHandler != null))
            {
                this.barChangedHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Sizing data carries an nType beside the time and date range.
        /// </summary>
        internal void RaiseOnBarSizing(object sender, _DctScheduleEvents_BarSizingEvent e)
        {
            if ((this.barSizingHandler != null))
            {
                this.barSizingHandler(sender, e);
            }
        }
        
        internal void RaiseOnUndoChanged(object sender, _DctScheduleEvents_UndoChangedEvent e)
        {
            if ((this.undoChangedHandler != null))
            {
                this.undoChangedHandler(sender, e);
            }
        }
        
        internal void RaiseOnScheduleOver(object sender, _DctScheduleEvents_ScheduleOverEvent e)
        {
            if ((this.scheduleOverHandler != null))
            {
                this.scheduleOverHandler(sender, e);
            }
        }
        
        internal void RaiseOnScrollTrack(object sender, _DctScheduleEvents_ScrollTrackEvent e)
        {
            if ((this.scrollTrackHandler != null))
            {
                this.scrollTrackHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards both the old and the new index and bar pair in one argument object.
        /// </summary>
        internal void RaiseOnBarVertMove(object sender, _DctScheduleEvents_BarVertMoveEvent e)
        {
            if ((this.barVertMoveHandler != null))
            {
                this.barVertMoveHandler(sender, e);
            }
        }
        
        /// <summary>
        /// The pre-drop argument type orders its values dates first, then times, then row; see the
        /// class below.
        /// </summary>
        internal void RaiseOnBarPreDrop(object sender, _DctScheduleEvents_BarPreDropEvent e)
        {
            if ((this.barPreDropHandler != null))
            {
                this.barPreDropHandler(sender, e);
            }
        }
        
        internal void RaiseOnPrePrint(object sender, _DctScheduleEvents_PrePrintEvent e)
        {
            if ((this.prePrintHandler != null))
            {
                this.prePrintHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes the delegates stored in notifyHandler; the same null check applies.
        /// </summary>
        internal void RaiseOnFirstDraw(object sender, System.EventArgs e)
        {
            if ((this.notifyHandler != null))
            {
                this.notifyHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Click coordinates for this event come as Int16 values, unlike the Int32 x and y in the
        /// mouse events.
        /// </summary>
        internal void RaiseOnScheduleClick(object sender, _DctScheduleEvents_ScheduleClickEvent e)
        {
            if ((this.scheduleClickHandler != null))
            {
                this.scheduleClickHandler(sender, e);
            }
        }
        
        internal void RaiseOnCheckClick(object sender, _DctScheduleEvents_CheckClickEvent e)
        {
            if ((this.checkClickHandler != null))
            {
                this.checkClickHandler(sender, e);
            }
        }
        
        /// <summary>
        /// The last Raise method; it forwards nListWidth through ListSizeEvent.
        /// </summary>
        internal void RaiseOnListSize(object sender, _DctScheduleEvents_ListSizeEvent e)
        {
            if ((this.listSizeHandler != null))
            {
                this.listSizeHandler(sender, e);
            }
        }
        #endregion
    }
    
    /// <summary>
    /// Each event class below is a plain holder: the constructor copies every argument into a
    /// public, writable field, in the same order as the parameters.
    /// </summary>
    public class _DctScheduleEvents_PreLoadEvent
    {
        /// <summary>
        /// Public and not read-only, so any handler can overwrite it.
        /// </summary>
        public System.Int16 nIndex;
        public _DctScheduleEvents_PreLoadEvent(System.Int16 nIndex)
        {
            this.nIndex = nIndex;
        }
    }
    
    public class _DctScheduleEvents_SetTipsEvent
    {
        /// <summary>
        /// Three Int16 values copied in order: nType, nIndex, nItem.
        /// </summary>
        public System.Int16 nType;
        public System.Int16 nIndex;
        public System.Int16 nItem;
        public _DctScheduleEvents_SetTipsEvent(System.Int16 nType, System.Int16 nIndex, System.Int16 nItem)
        {
            this.nType = nType;
            this.nIndex = nIndex;
            this.nItem = nItem;
        }
    }
    
    public class _DctScheduleEvents_DropItemEvent
    {
        public System.Int16 nType;
        public System.Int16 nIndex;
        public System.Int16 nObject;
        /// <summary>
        /// Time and date are Int32 here while the index fields are Int16.
        /// </summary>
        public System.Int32 nTime;
        public System.Int32 nDate;
        public _DctScheduleEvents_DropItemEvent(System.Int16 nType, System.Int16 nIndex, System.Int16 nObject, System.Int32 nTime, System.Int32 nDate)
        {
            this.nType = nType;
            this.nIndex = nIndex;
            this.nObject = nObject;
            this.nTime = nTime;
            this.nDate = nDate;
        }
    }
    
    public class _DctScheduleEvents_ValuePointEvent
    {
        /// <summary>
        /// Two Int32 values with no fixed link between them in this class.
        /// </summary>
        public System.Int32 nValue1;
        public System.Int32 nValue2;
        public _DctScheduleEvents_ValuePointEvent(System.Int32 nValue1, System.Int32 nValue2)
        {
            this.nValue1 = nValue1;
            this.nValue2 = nValue2;
        }
    }
    
    public class _DctScheduleEvents_KeyDownEvent
    {
        /// <summary>
        /// Both values stay Int16 as received; no conversion to the Windows Forms Keys type
        /// happens.
        /// </summary>
        public System.Int16 keyCode;
        public System.Int16 shift;
        public _DctScheduleEvents_KeyDownEvent(System.Int16 keyCode, System.Int16 shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    public class _DctScheduleEvents_KeyPressEvent
    {
        /// <summary>
        /// Named for ASCII but stored as Int16, so a value above 32767 would not fit.
        /// </summary>
        public System.Int16 keyAscii;
        
        public _DctScheduleEvents_KeyPressEvent(System.Int16 keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }
    
    public class _DctScheduleEvents_MouseUpEvent
    {
        /// <summary>
        /// button and shift are Int16; x and y are Int32.
        /// </summary>
        public System.Int16 button;
        public System.Int16 shift;
        public System.Int32 x;
        public System.Int32 y;
        public _DctScheduleEvents_MouseUpEvent(System.Int16 button, System.Int16 shift, System.Int32 x, System.Int32 y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    
    public class _DctScheduleEvents_MouseDownEvent
    {
        /// <summary>
        /// Same layout as the mouse-up class; the two types are distinct, so each needs its own
        /// handler signature.
        /// </summary>
        public System.Int16 button;
        public System.Int16 shift;
        public System.Int32 x;
        public System.Int32 y;
        public _DctScheduleEvents_MouseDownEvent(System.Int16 button, System.Int16 shift, System.Int32 x, System.Int32 y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    
    public class _DctScheduleEvents_MouseMoveEvent
    {
        /// <summary>
        /// Same four fields as the other mouse classes, in the same order.
        /// </summary>
        public System.Int16 button;
        public System.Int16 shift;
        public System.Int32 x;
        public System.Int32 y;
        public _DctScheduleEvents_MouseMoveEvent(System.Int16 button, System.Int16 shift, System.Int32 x, System.Int32 y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    
    public class _DctScheduleEvents_KeyUpEvent
    {
        /// <summary>
        /// Matches the key-down layout, as a separate type.
        /// </summary>
        public System.Int16 keyCode;
        public System.Int16 shift;
        public _DctScheduleEvents_KeyUpEvent(System.Int16 keyCode, System.Int16 shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    public class _DctScheduleEvents_CtrlErrorEvent
    {
        /// <summary>
        /// nError comes first and nIndex second, the reverse of the bars' index-first order.
        /// </summary>
        public System.Int16 nError;
        public System.Int16 nIndex;
        public _DctScheduleEvents_CtrlErrorEvent(System.Int16 nError, System.Int16 nIndex)
        {
            this.nError = nError;
            this.nIndex = nIndex;
        }
    }
    
    public class _DctScheduleEvents_BarRightClickEvent
    {
        /// <summary>
        /// The index and bar pair here matches the two Int16 arguments that DeleteTimeBar,
        /// SendToBack and BringToFront take.
        /// </summary>
        public System.Int16 nIndex;
        public System.Int16 nBar;
        public _DctScheduleEvents_BarRightClickEvent(System.Int16 nIndex, System.Int16 nBar)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
        }
    }
    
    public class _DctScheduleEvents_BarLeftClickEvent
    {
        /// <summary>
        /// Same pair as the right-click class.
        /// </summary>
        public System.Int16 nIndex;
        public System.Int16 nBar;
        public _DctScheduleEvents_BarLeftClickEvent(System.Int16 nIndex, System.Int16 nBar)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
        }
    }
    
    public class _DctScheduleEvents_BarDblClickEvent
    {
        /// <summary>
        /// Same pair again; the separate type is what lets double-click handlers be told apart.
        /// </summary>
        public System.Int16 nIndex;
        public System.Int16 nBar;
        public _DctScheduleEvents_BarDblClickEvent(System.Int16 nIndex, System.Int16 nBar)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
        }
    }
    
    public class _DctScheduleEvents_ItemSelectEvent
    {
        /// <summary>
        /// Item selection carries a bar number as well as the index.
        /// </summary>
        public System.Int16 nIndex;
        public System.Int16 nBar;
        public _DctScheduleEvents_ItemSelectEvent(System.Int16 nIndex, System.Int16 nBar)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
        }
    }
    
    public class _DctScheduleEvents_ListClickEvent
    {
        /// <summary>
        /// List events carry only nIndex, with no bar number.
        /// </summary>
        public System.Int16 nIndex;
        public _DctScheduleEvents_ListClickEvent(System.Int16 nIndex)
        {
            this.nIndex = nIndex;
        }
    }
    
    public class _DctScheduleEvents_ListDblClickEvent
    {
        /// <summary>
        /// Same single index field as the list-click class.
        /// </summary>
        public System.Int16 nIndex;
        public _DctScheduleEvents_ListDblClickEvent(System.Int16 nIndex)
        {
            this.nIndex = nIndex;
        }
    }
    
    public class _DctScheduleEvents_BarAddedEvent
    {
        public System.Int16 nIndex;
        public System.Int16 nBar;
        /// <summary>
        /// Two independent bools copied as given; the constructor does not stop both from being
        /// true or both false.
        /// </summary>
        public System.Boolean bMouseBar;
        public System.Boolean bKeyedBar;
        public _DctScheduleEvents_BarAddedEvent(System.Int16 nIndex, System.Int16 nBar, System.Boolean bMouseBar, System.Boolean bKeyedBar)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
            this.bMouseBar = bMouseBar;
            this.bKeyedBar = bKeyedBar;
        }
    }
    
    public class _DctScheduleEvents_BarDeletedEvent
    {
        public System.Int16 nIndex;
        public System.Int16 nBar;
        /// <summary>
        /// Stored as received; it may be null or empty, since the constructor makes no check.
        /// </summary>
        public string cKeyID;
        public _DctScheduleEvents_BarDeletedEvent(System.Int16 nIndex, System.Int16 nBar, string cKeyID)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
            this.cKeyID = cKeyID;
        }
    }
    
    public class _DctScheduleEvents_BarSelectEvent
    {
        /// <summary>
        /// Same index and bar pair as the click classes.
        /// </summary>
        public System.Int16 nIndex;
        public System.Int16 nBar;
        public _DctScheduleEvents_BarSelectEvent(System.Int16 nIndex, System.Int16 nBar)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
        }
    }
    
    public class _DctScheduleEvents_BarUnSelectEvent
    {
        /// <summary>
        /// Same layout as BarSelectEvent.
        /// </summary>
        public System.Int16 nIndex;
        public System.Int16 nBar;
        public _DctScheduleEvents_BarUnSelectEvent(System.Int16 nIndex, System.Int16 nBar)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
        }
    }
    
    public class _DctScheduleEvents_BarPreSelectEvent
    {
        /// <summary>
        /// Same layout again, as its own type.
        /// </summary>
        public System.Int16 nIndex;
        public System.Int16 nBar;
        public _DctScheduleEvents_BarPreSelectEvent(System.Int16 nIndex, System.Int16 nBar)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
        }
    }
    
    public class _DctScheduleEvents_BarChangedEvent
    {
        public System.Int16 nIndex;
        public System.Int16 nBar;
        /// <summary>
        /// The key string sits between the bar number and the range; the range then follows the
        /// time-then-date order that BarMove uses.
        /// </summary>
        public string cKeyID;
        public System.Int32 lTimeStart;
        public System.Int32 lTimeEnd;
        public System.Int32 lDateStart;
        public System.Int32 lDateEnd;
        public _DctScheduleEvents_BarChangedEvent(System.Int16 nIndex, System.Int16 nBar, string cKeyID, System.Int32 lTimeStart, System.Int32 lTimeEnd, System.Int32 lDateStart, System.Int32 lDateEnd)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
            this.cKeyID = cKeyID;
            this.lTimeStart = lTimeStart;
            this.lTimeEnd = lTimeEnd;
            this.lDateStart = lDateStart;
            this.lDateEnd = lDateEnd;
        }
    }
    
    public class _DctScheduleEvents_BarSizingEvent
    {
        public System.Int16 nIndex;
        public System.Int16 nBar;
        /// <summary>
        /// nType sits between the bar pair and the range; the range keeps the time-then-date order.
        /// </summary>
        public System.Int16 nType;
        public System.Int32 lTimeStart;
        public System.Int32 lTimeEnd;
        public System.Int32 lDateStart;
        public System.Int32 lDateEnd;
        public _DctScheduleEvents_BarSizingEvent(System.Int16 nIndex, System.Int16 nBar, System.Int16 nType, System.Int32 lTimeStart, System.Int32 lTimeEnd, System.Int32 lDateStart, System.Int32 lDateEnd)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
            this.nType = nType;
            this.lTimeStart = lTimeStart;
            this.lTimeEnd = lTimeEnd;
            this.lDateStart = lDateStart;
            this.lDateEnd = lDateEnd;
        }
    }
    
    public class _DctScheduleEvents_UndoChangedEvent
    {
        /// <summary>
        /// A single Int16 copied unchanged.
        /// </summary>
        public System.Int16 nUndoType;
        public _DctScheduleEvents_UndoChangedEvent(System.Int16 nUndoType)
        {
            this.nUndoType = nUndoType;
        }
    }
    
    public class _DctScheduleEvents_ScheduleOverEvent
    {
        /// <summary>
        /// Index and bar pair, with nothing else.
        /// </summary>
        public System.Int16 nIndex;
        public System.Int16 nBar;
        public _DctScheduleEvents_ScheduleOverEvent(System.Int16 nIndex, System.Int16 nBar)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
        }
    }
    
    public class _DctScheduleEvents_ScrollTrackEvent
    {
        /// <summary>
        /// Three Int16 values in the order bar, value, type; an Int16 nValue limits the reported
        /// value to -32768..32767.
        /// </summary>
        public System.Int16 nScrollBar;
        public System.Int16 nValue;
        public System.Int16 nScrollType;
        public _DctScheduleEvents_ScrollTrackEvent(System.Int16 nScrollBar, System.Int16 nValue, System.Int16 nScrollType)
        {
            this.nScrollBar = nScrollBar;
            this.nValue = nValue;
            this.nScrollType = nScrollType;
        }
    }
    
    public class _DctScheduleEvents_BarVertMoveEvent
    {
        /// <summary>
        /// The old pair comes before the new pair; for example, new (2, 3, 5, 0) gives nIndexOld 2,
        /// nBarOld 3, nIndexNew 5, nBarNew 0.
        /// </summary>
        public System.Int16 nIndexOld;
        public System.Int16 nBarOld;
        public System.Int16 nIndexNew;
        public System.Int16 nBarNew;
        public _DctScheduleEvents_BarVertMoveEvent(System.Int16 nIndexOld, System.Int16 nBarOld, System.Int16 nIndexNew, System.Int16 nBarNew)
        {
            this.nIndexOld = nIndexOld;
            this.nBarOld = nBarOld;
            this.nIndexNew = nIndexNew;
            this.nBarNew = nBarNew;
        }
    }
    
    public class _DctScheduleEvents_BarPreDropEvent
    {
        public System.Int16 nIndex;
        public System.Int16 nBar;
        /// <summary>
        /// Dates come before times here, the reverse of BarChangedEvent and BarSizingEvent. Swapped
        /// Int32 arguments still compile, so a mix-up would only show in the values.
        /// </summary>
        public System.Int32 nStartDate;
        public System.Int32 nEndDate;
        public System.Int32 nStartTime;
        public System.Int32 nEndTime;
        /// <summary>
        /// nRow is an Int16 kept apart from nIndex; the two are stored separately and never
        /// compared.
        /// </summary>
        public System.Int16 nRow;
        public System.Boolean bNewApp;
        public _DctScheduleEvents_BarPreDropEvent(System.Int16 nIndex, System.Int16 nBar, System.Int32 nStartDate, System.Int32 nEndDate, System.Int32 nStartTime, System.Int32 nEndTime, System.Int16 nRow, System.Boolean bNewApp)
        {
            this.nIndex = nIndex;
            this.nBar = nBar;
            this.nStartDate = nStartDate;
            this.nEndDate = nEndDate;
            this.nStartTime = nStartTime;
            this.nEndTime = nEndTime;
            this.nRow = nRow;
            this.bNewApp = bNewApp;
        }
    }
    
    public class _DctScheduleEvents_PrePrintEvent
    {
        /// <summary>
        /// Two Int16 values copied as received; this class gives no meaning to their numbers.
        /// </summary>
        public System.Int16 nPaperSize;
        public System.Int16 nOrientation;
        public _DctScheduleEvents_PrePrintEvent(System.Int16 nPaperSize, System.Int16 nOrientation)
        {
            this.nPaperSize = nPaperSize;
            this.nOrientation = nOrientation;
        }
    }
    
    public class _DctScheduleEvents_ScheduleClickEvent
    {
        /// <summary>
        /// Click coordinates as Int16, followed by the button.
        /// </summary>
        public System.Int16 nxPoint;
        public System.Int16 nyPoint;
        public System.Int16 nButton;
        public _DctScheduleEvents_ScheduleClickEvent(System.Int16 nxPoint, System.Int16 nyPoint, System.Int16 nButton)
        {
            this.nxPoint = nxPoint;
            this.nyPoint = nyPoint;
            this.nButton = nButton;
        }
    }
    
    public class _DctScheduleEvents_CheckClickEvent
    {
        /// <summary>
        /// nIndex, nColumn and nValue, all Int16, copied in that order.
        /// </summary>
        public System.Int16 nIndex;
        public System.Int16 nColumn;
        public System.Int16 nValue;
        public _DctScheduleEvents_CheckClickEvent(System.Int16 nIndex, System.Int16 nColumn, System.Int16 nValue)
        {
            this.nIndex = nIndex;
            this.nColumn = nColumn;
            this.nValue = nValue;
        }
    }
    
    public class _DctScheduleEvents_ListSizeEvent
    {
        /// <summary>
        /// A single Int16 width, so the widest value it can carry is 32767.
        /// </summary>
        public System.Int16 nListWidth;
        public _DctScheduleEvents_ListSizeEvent(System.Int16 nListWidth)
        {
            this.nListWidth = nListWidth;
        }
    }
}
