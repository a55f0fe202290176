/*
 * Bridges the schedule ActiveX control's COM events into .NET delegates. The control raises each
 * event as an IDispatch call identified by the DispId declared on _DctScheduleEvents. A
 * _DctScheduleEvents_SinkHelper receives that call and passes the arguments, unchanged and in the
 * same order, to its delegate field for that event if one is set. _DctScheduleEvents_Event offers
 * the same 36 events as .NET events whose handler types are the delegates declared at the end. The
 * provider keeps the control's connection point container, the connection point and the list of
 * advised sink helpers as state shared by subscribing and unsubscribing.
 */
namespace CTSCHEDULELib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The schedule control's event interface. A sink handed to the control's connection point
    /// implements it, and the control calls one method per event.
    /// </summary>
    [ComImport]
    [Guid("d3853b90-5c31-4e65-ab3f-785137f85e5e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DctScheduleEvents
    {
        /// <summary>
        /// The control picks the method by its DispId, not by its name or its place in the
        /// interface, so each number has to stay as the control defines it; changing one sends that
        /// event to another method or to none. The parameter types must also match what the control
        /// sends: short is a 16-bit integer and int a 32-bit one, so PreLoad gets a single 16-bit
        /// index.
        /// </summary>
        [DispId(1)] void PreLoad(short nIndex);
        [DispId(2)] void SetTips(short nType, short nIndex, short nItem);
        /// <summary>
        /// DropItem passes the time before the date, while BarPreDrop passes its dates before its
        /// times, so handlers of the two cannot share one argument order.
        /// </summary>
        [DispId(3)] void DropItem(short nType, short nIndex, short nObject, int nTime, int nDate);
        [DispId(4)] void ValuePoint(int nValue1, int nValue2);
        [DispId(5)] void Click();
        [DispId(6)] void DblClick();
        [DispId(7)] void KeyDown(short keyCode, short shift);
        [DispId(8)] void KeyPress(short keyAscii);
        [DispId(9)] void MouseUp(short button, short shift, int x, int y);
        [DispId(10)] void MouseDown(short button, short shift, int x, int y);
        [DispId(11)] void MouseMove(short button, short shift, int x, int y);
        [DispId(12)] void KeyUp(short keyCode, short shift);
        [DispId(13)] void CtrlError(short nError, short nIndex);
        [DispId(14)] void BarRightClick(short nIndex, short nBar);
        [DispId(15)] void BarLeftClick(short nIndex, short nBar);
        [DispId(16)] void BarDblClick(short nIndex, short nBar);
        [DispId(17)] void ItemSelect(short nIndex, short nBar);
        [DispId(18)] void ListClick(short nIndex);
        [DispId(19)] void ListDblClick(short nIndex);
        /// <summary>
        /// Through IDispatch the two flags arrive as COM VARIANT_BOOL values and are turned into
        /// .NET bool before the sink sees them.
        /// </summary>
        [DispId(20)] void BarAdded(short nIndex, short nBar, bool bMouseBar, bool bKeyedBar);
        /// <summary>
        /// cKeyID is marshaled as a BSTR, so the control's string arrives as a .NET string; the
        /// matching delegate declares the same marshaling so the two signatures line up.
        /// </summary>
        [DispId(21)] void BarDeleted(short nIndex, short nBar, [MarshalAs(UnmanagedType.BStr)] string cKeyID);
        [DispId(22)] void BarSelect(short nIndex, short nBar);
        [DispId(23)] void BarUnSelect(short nIndex, short nBar);
        [DispId(24)] void BarPreSelect(short nIndex, short nBar);
        /// <summary>
        /// The start and end times come first and the start and end dates second, each as a 32-bit
        /// int, after the bar's key string.
        /// </summary>
        [DispId(25)] void BarChanged(short nIndex, short nBar, [MarshalAs(UnmanagedType.BStr)] string cKeyID, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd);
        /// <summary>
        /// nType sits in the third place, where BarChanged has the key string; the time-then-date
        /// order is the same as in BarChanged.
        /// </summary>
        [DispId(26)] void BarSizing(short nIndex, short nBar, short nType, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd);
        [DispId(27)] void UndoChanged(short nUndoType);
        [DispId(28)] void ScheduleOver(short nIndex, short nBar);
        [DispId(29)] void ScrollTrack(short nScrollBar, short nValue, short nScrollType);
        /// <summary>
        /// The first index and bar pair is the one named old and the second the one named new, so
        /// swapping them reverses the direction of the move the handler sees.
        /// </summary>
        [DispId(30)] void BarVertMove(short nIndexOld, short nBarOld, short nIndexNew, short nBarNew);
        /// <summary>
        /// The order here is dates, then times, then the 16-bit nRow and the bNewApp flag, the
        /// reverse of BarChanged's time-then-date order.
        /// </summary>
        [DispId(31)] void BarPreDrop(short nIndex, short nBar, int nStartDate, int nEndDate, int nStartTime, int nEndTime, short nRow, bool bNewApp);
        [DispId(32)] void PrePrint(short nPaperSize, short nOrientation);
        [DispId(33)] void FirstDraw();
        /// <summary>
        /// The point comes as two 16-bit values here, while MouseUp, MouseDown and MouseMove pass x
        /// and y as 32-bit ints.
        /// </summary>
        [DispId(34)] void ScheduleClick(short nxPoint, short nyPoint, short nButton);
        [DispId(35)] void CheckClick(short nIndex, short nColumn, short nValue);
        [DispId(36)] void ListSize(short nListWidth);
    }

    /// <summary>
    /// The control's events as .NET events; subscribing on the control's runtime callable wrapper
    /// goes through <see cref="_DctScheduleEvents_EventProvider"/>.
    /// </summary>
    [ComEventInterface(typeof(_DctScheduleEvents), typeof(_DctScheduleEvents_EventProvider))]
    [ComVisible(false)]
    public interface _DctScheduleEvents_Event
    {
        /// <summary>
        /// Each event has the name of a dispinterface method and a handler delegate with the same
        /// parameters. ComVisible(false) keeps this interface from being exposed to COM, so it
        /// serves only managed subscribers of the control's wrapper.
        /// </summary>
        event _DctScheduleEvents_PreLoadEventHandler PreLoad;
        event _DctScheduleEvents_SetTipsEventHandler SetTips;
        event _DctScheduleEvents_DropItemEventHandler DropItem;
        event _DctScheduleEvents_ValuePointEventHandler ValuePoint;
        event _DctScheduleEvents_ClickEventHandler Click;
        event _DctScheduleEvents_DblClickEventHandler DblClick;
        event _DctScheduleEvents_KeyDownEventHandler KeyDown;
        event _DctScheduleEvents_KeyPressEventHandler KeyPress;
        event _DctScheduleEvents_MouseUpEventHandler MouseUp;
        event _DctScheduleEvents_MouseDownEventHandler MouseDown;
        event _DctScheduleEvents_MouseMoveEventHandler MouseMove;
        event _DctScheduleEvents_KeyUpEventHandler KeyUp;
        event _DctScheduleEvents_CtrlErrorEventHandler CtrlError;
        event _DctScheduleEvents_BarRightClickEventHandler BarRightClick;
        event _DctScheduleEvents_BarLeftClickEventHandler BarLeftClick;
        event _DctScheduleEvents_BarDblClickEventHandler BarDblClick;
        event _DctScheduleEvents_ItemSelectEventHandler ItemSelect;
        event _DctScheduleEvents_ListClickEventHandler ListClick;
        event _DctScheduleEvents_ListDblClickEventHandler ListDblClick;
        event _DctScheduleEvents_BarAddedEventHandler BarAdded;
        event _DctScheduleEvents_BarDeletedEventHandler BarDeleted;
        event _DctScheduleEvents_BarSelectEventHandler BarSelect;
        event _DctScheduleEvents_BarUnSelectEventHandler BarUnSelect;
        event _DctScheduleEvents_BarPreSelectEventHandler BarPreSelect;
        event _DctScheduleEvents_BarChangedEventHandler BarChanged;
        event _DctScheduleEvents_BarSizingEventHandler BarSizing;
        event _DctScheduleEvents_UndoChangedEventHandler UndoChanged;
        event _DctScheduleEvents_ScheduleOverEventHandler ScheduleOver;
        event _DctScheduleEvents_ScrollTrackEventHandler ScrollTrack;
        event _DctScheduleEvents_BarVertMoveEventHandler BarVertMove;
        event _DctScheduleEvents_BarPreDropEventHandler BarPreDrop;
        event _DctScheduleEvents_PrePrintEventHandler PrePrint;
        event _DctScheduleEvents_FirstDrawEventHandler FirstDraw;
        event _DctScheduleEvents_ScheduleClickEventHandler ScheduleClick;
        event _DctScheduleEvents_CheckClickEventHandler CheckClick;
        event _DctScheduleEvents_ListSizeEventHandler ListSize;
    }

    /// <summary>
    /// The sink that <see cref="_DctScheduleEvents_EventProvider"/> advises on the control's
    /// connection point for one handler: only the delegate field of that handler's event is set,
    /// and the other events are ignored.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DctScheduleEvents_SinkHelper : _DctScheduleEvents
    {
        /// <summary>
        /// Cookie of this sink's advise on the connection point; IConnectionPoint.Unadvise takes
        /// this value to detach the sink, so it has to stay unchanged while the sink is advised.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Every delegate field starts null, and a null field makes the matching method below
        /// return with nothing done. The fields are public so that code outside this class can set
        /// them.
        /// </summary>
        public _DctScheduleEvents_PreLoadEventHandler m_PreLoadDelegate;
        public _DctScheduleEvents_SetTipsEventHandler m_SetTipsDelegate;
        public _DctScheduleEvents_DropItemEventHandler m_DropItemDelegate;
        public _DctScheduleEvents_ValuePointEventHandler m_ValuePointDelegate;
        public _DctScheduleEvents_ClickEventHandler m_ClickDelegate;
        public _DctScheduleEvents_DblClickEventHandler m_DblClickDelegate;
        public _DctScheduleEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _DctScheduleEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _DctScheduleEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DctScheduleEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DctScheduleEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DctScheduleEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _DctScheduleEvents_CtrlErrorEventHandler m_CtrlErrorDelegate;
        public _DctScheduleEvents_BarRightClickEventHandler m_BarRightClickDelegate;
        public _DctScheduleEvents_BarLeftClickEventHandler m_BarLeftClickDelegate;
        public _DctScheduleEvents_BarDblClickEventHandler m_BarDblClickDelegate;
        public _DctScheduleEvents_ItemSelectEventHandler m_ItemSelectDelegate;
        public _DctScheduleEvents_ListClickEventHandler m_ListClickDelegate;
        public _DctScheduleEvents_ListDblClickEventHandler m_ListDblClickDelegate;
        public _DctScheduleEvents_BarAddedEventHandler m_BarAddedDelegate;
        public _DctScheduleEvents_BarDeletedEventHandler m_BarDeletedDelegate;
        public _DctScheduleEvents_BarSelectEventHandler m_BarSelectDelegate;
        public _DctScheduleEvents_BarUnSelectEventHandler m_BarUnSelectDelegate;
        public _DctScheduleEvents_BarPreSelectEventHandler m_BarPreSelectDelegate;
        public _DctScheduleEvents_BarChangedEventHandler m_BarChangedDelegate;
        public _DctScheduleEvents_BarSizingEventHandler m_BarSizingDelegate;
        public _DctScheduleEvents_UndoChangedEventHandler m_UndoChangedDelegate;
        public _DctScheduleEvents_ScheduleOverEventHandler m_ScheduleOverDelegate;
        public _DctScheduleEvents_ScrollTrackEventHandler m_ScrollTrackDelegate;
        public _DctScheduleEvents_BarVertMoveEventHandler m_BarVertMoveDelegate;
        public _DctScheduleEvents_BarPreDropEventHandler m_BarPreDropDelegate;
        public _DctScheduleEvents_PrePrintEventHandler m_PrePrintDelegate;
        public _DctScheduleEvents_FirstDrawEventHandler m_FirstDrawDelegate;
        public _DctScheduleEvents_ScheduleClickEventHandler m_ScheduleClickDelegate;
        public _DctScheduleEvents_CheckClickEventHandler m_CheckClickDelegate;
        public _DctScheduleEvents_ListSizeEventHandler m_ListSizeDelegate;

        /// <summary>
        /// The constructor is internal, so sinks can be made only inside this assembly; a new sink
        /// has every delegate field null until one is set.
        /// </summary>
        internal _DctScheduleEvents_SinkHelper()
        {
        }

        /// <summary>
        /// Each method below follows one pattern: the control's IDispatch call arrives with its
        /// arguments already converted to the declared .NET types, the delegate field is checked,
        /// and the arguments go to it in the same order.
        /// </summary>
        public void PreLoad(short nIndex)
        {
            // Null means this sink was made for another event, so this call ends here without
            // error.
            if (this.m_PreLoadDelegate != null)
            {
                // The delegate runs on the thread the control calls on. An exception from it is
                // not caught here, so it goes back into the control's event call.
                this.m_PreLoadDelegate(nIndex);
            }
        }

        public void SetTips(short nType, short nIndex, short nItem)
        {
            if (this.m_SetTipsDelegate != null)
            {
                // nType, nIndex and nItem are handed on without any range check; the handler sees
                // them exactly as the control sent them.
                this.m_SetTipsDelegate(nType, nIndex, nItem);
            }
        }

        public void DropItem(short nType, short nIndex, short nObject, int nTime, int nDate)
        {
            if (this.m_DropItemDelegate != null)
            {
                this.m_DropItemDelegate(nType, nIndex, nObject, nTime, nDate);
            }
        }

        public void ValuePoint(int nValue1, int nValue2)
        {
            if (this.m_ValuePointDelegate != null)
            {
                this.m_ValuePointDelegate(nValue1, nValue2);
            }
        }

        /// <summary>
        /// Click and DblClick carry no arguments, so the handler learns only that the event took
        /// place.
        /// </summary>
        public void Click()
        {
            if (this.m_ClickDelegate != null)
            {
                this.m_ClickDelegate();
            }
        }

        public void DblClick()
        {
            if (this.m_DblClickDelegate != null)
            {
                this.m_DblClickDelegate();
            }
        }

        /// <summary>
        /// KeyDown and KeyUp pass keyCode and shift as 16-bit values, while KeyPress passes only
        /// keyAscii.
        /// </summary>
        public void KeyDown(short keyCode, short shift)
        {
            if (this.m_KeyDownDelegate != null)
            {
                this.m_KeyDownDelegate(keyCode, shift);
            }
        }

        public void KeyPress(short keyAscii)
        {
            if (this.m_KeyPressDelegate != null)
            {
                this.m_KeyPressDelegate(keyAscii);
            }
        }

        /// <summary>
        /// The three mouse events share one shape: button and shift as 16-bit values, then x and y
        /// as 32-bit ints.
        /// </summary>
        public void MouseUp(short button, short shift, int x, int y)
        {
            if (this.m_MouseUpDelegate != null)
            {
                this.m_MouseUpDelegate(button, shift, x, y);
            }
        }

        public void MouseDown(short button, short shift, int x, int y)
        {
            if (this.m_MouseDownDelegate != null)
            {
                this.m_MouseDownDelegate(button, shift, x, y);
            }
        }

        public void MouseMove(short button, short shift, int x, int y)
        {
            if (this.m_MouseMoveDelegate != null)
            {
                this.m_MouseMoveDelegate(button, shift, x, y);
            }
        }

        public void KeyUp(short keyCode, short shift)
        {
            if (this.m_KeyUpDelegate != null)
            {
                this.m_KeyUpDelegate(keyCode, shift);
            }
        }

        /// <summary>
        /// The error number and index are only forwarded; any reaction to the error is left to the
        /// handler.
        /// </summary>
        public void CtrlError(short nError, short nIndex)
        {
            if (this.m_CtrlErrorDelegate != null)
            {
                this.m_CtrlErrorDelegate(nError, nIndex);
            }
        }

        public void BarRightClick(short nIndex, short nBar)
        {
            if (this.m_BarRightClickDelegate != null)
            {
                this.m_BarRightClickDelegate(nIndex, nBar);
            }
        }

        public void BarLeftClick(short nIndex, short nBar)
        {
            if (this.m_BarLeftClickDelegate != null)
            {
                this.m_BarLeftClickDelegate(nIndex, nBar);
            }
        }

        public void BarDblClick(short nIndex, short nBar)
        {
            if (this.m_BarDblClickDelegate != null)
            {
                this.m_BarDblClickDelegate(nIndex, nBar);
            }
        }

        public void ItemSelect(short nIndex, short nBar)
        {
            if (this.m_ItemSelectDelegate != null)
            {
                this.m_ItemSelectDelegate(nIndex, nBar);
            }
        }

        public void ListClick(short nIndex)
        {
            if (this.m_ListClickDelegate != null)
            {
                this.m_ListClickDelegate(nIndex);
            }
        }

        public void ListDblClick(short nIndex)
        {
            if (this.m_ListDblClickDelegate != null)
            {
                this.m_ListDblClickDelegate(nIndex);
            }
        }

        /// <summary>
        /// Both flags reach the handler as given, after the index and bar.
        /// </summary>
        public void BarAdded(short nIndex, short nBar, bool bMouseBar, bool bKeyedBar)
        {
            if (this.m_BarAddedDelegate != null)
            {
                this.m_BarAddedDelegate(nIndex, nBar, bMouseBar, bKeyedBar);
            }
        }

        public void BarDeleted(short nIndex, short nBar, string cKeyID)
        {
            if (this.m_BarDeletedDelegate != null)
            {
                this.m_BarDeletedDelegate(nIndex, nBar, cKeyID);
            }
        }

        public void BarSelect(short nIndex, short nBar)
        {
            if (this.m_BarSelectDelegate != null)
            {
                this.m_BarSelectDelegate(nIndex, nBar);
            }
        }

        public void BarUnSelect(short nIndex, short nBar)
        {
            if (this.m_BarUnSelectDelegate != null)
            {
                this.m_BarUnSelectDelegate(nIndex, nBar);
            }
        }

        public void BarPreSelect(short nIndex, short nBar)
        {
            if (this.m_BarPreSelectDelegate != null)
            {
                this.m_BarPreSelectDelegate(nIndex, nBar);
            }
        }

        /// <summary>
        /// Seven arguments go through in declared order: index, bar and key, then time start and
        /// end, then date start and end.
        /// </summary>
        public void BarChanged(short nIndex, short nBar, string cKeyID, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd)
        {
            if (this.m_BarChangedDelegate != null)
            {
                this.m_BarChangedDelegate(nIndex, nBar, cKeyID, lTimeStart, lTimeEnd, lDateStart, lDateEnd);
            }
        }

        public void BarSizing(short nIndex, short nBar, short nType, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd)
        {
            if (this.m_BarSizingDelegate != null)
            {
                this.m_BarSizingDelegate(nIndex, nBar, nType, lTimeStart, lTimeEnd, lDateStart, lDateEnd);
            }
        }

        public void UndoChanged(short nUndoType)
        {
            if (this.m_UndoChangedDelegate != null)
            {
                this.m_UndoChangedDelegate(nUndoType);
            }
        }

        public void ScheduleOver(short nIndex, short nBar)
        {
            if (this.m_ScheduleOverDelegate != null)
            {
                this.m_ScheduleOverDelegate(nIndex, nBar);
            }
        }

        public void ScrollTrack(short nScrollBar, short nValue, short nScrollType)
        {
            if (this.m_ScrollTrackDelegate != null)
            {
                this.m_ScrollTrackDelegate(nScrollBar, nValue, nScrollType);
            }
        }

        /// <summary>
        /// The old index and bar come first and the new ones second, matching the delegate's
        /// parameter order.
        /// </summary>
        public void BarVertMove(short nIndexOld, short nBarOld, short nIndexNew, short nBarNew)
        {
            if (this.m_BarVertMoveDelegate != null)
            {
                this.m_BarVertMoveDelegate(nIndexOld, nBarOld, nIndexNew, nBarNew);
            }
        }

        /// <summary>
        /// All four date and time values are int, so swapping the date pair and the time pair here
        /// would compile and run. The handler would then get times in its date parameters with no
        /// error raised.
        /// </summary>
        public void BarPreDrop(short nIndex, short nBar, int nStartDate, int nEndDate, int nStartTime, int nEndTime, short nRow, bool bNewApp)
        {
            if (this.m_BarPreDropDelegate != null)
            {
                this.m_BarPreDropDelegate(nIndex, nBar, nStartDate, nEndDate, nStartTime, nEndTime, nRow, bNewApp);
            }
        }

        public void PrePrint(short nPaperSize, short nOrientation)
        {
            if (this.m_PrePrintDelegate != null)
            {
                this.m_PrePrintDelegate(nPaperSize, nOrientation);
            }
        }

        public void FirstDraw()
        {
            if (this.m_FirstDrawDelegate != null)
            {
                this.m_FirstDrawDelegate();
            }
        }

        public void ScheduleClick(short nxPoint, short nyPoint, short nButton)
        {
            if (this.m_ScheduleClickDelegate != null)
            {
                this.m_ScheduleClickDelegate(nxPoint, nyPoint, nButton);
            }
        }

        /// <summary>
        /// The index, column and check value are passed as 16-bit values without any check.
        /// </summary>
        public void CheckClick(short nIndex, short nColumn, short nValue)
        {
            if (this.m_CheckClickDelegate != null)
            {
                this.m_CheckClickDelegate(nIndex, nColumn, nValue);
            }
        }

        /// <summary>
        /// The list width arrives as a single 16-bit value.
        /// </summary>
        public void ListSize(short nListWidth)
        {
            if (this.m_ListSizeDelegate != null)
            {
                this.m_ListSizeDelegate(nListWidth);
            }
        }
    }

    /// <summary>
    /// These delegates are the handler types of the events. Their parameter lists mirror the
    /// dispinterface methods one for one, so the sink can call them with its arguments unchanged.
    /// Changing one signature means changing the interface method, the sink method and the event
    /// together.
    /// </summary>
    public delegate void _DctScheduleEvents_PreLoadEventHandler(short nIndex);
    public delegate void _DctScheduleEvents_SetTipsEventHandler(short nType, short nIndex, short nItem);
    public delegate void _DctScheduleEvents_DropItemEventHandler(short nType, short nIndex, short nObject, int nTime, int nDate);
    public delegate void _DctScheduleEvents_ValuePointEventHandler(int nValue1, int nValue2);
    public delegate void _DctScheduleEvents_ClickEventHandler();
    public delegate void _DctScheduleEvents_DblClickEventHandler();
    public delegate void _DctScheduleEvents_KeyDownEventHandler(short keyCode, short shift);
    public delegate void _DctScheduleEvents_KeyPressEventHandler(short keyAscii);
    public delegate void _DctScheduleEvents_MouseUpEventHandler(short button, short shift, int x, int y);
    public delegate void _DctScheduleEvents_MouseDownEventHandler(short button, short shift, int x, int y);
    public delegate void _DctScheduleEvents_MouseMoveEventHandler(short button, short shift, int x, int y);
    public delegate void _DctScheduleEvents_KeyUpEventHandler(short keyCode, short shift);
    public delegate void _DctScheduleEvents_CtrlErrorEventHandler(short nError, short nIndex);
    public delegate void _DctScheduleEvents_BarRightClickEventHandler(short nIndex, short nBar);
    public delegate void _DctScheduleEvents_BarLeftClickEventHandler(short nIndex, short nBar);
    public delegate void _DctScheduleEvents_BarDblClickEventHandler(short nIndex, short nBar);
    public delegate void _DctScheduleEvents_ItemSelectEventHandler(short nIndex, short nBar);
    public delegate void _DctScheduleEvents_ListClickEventHandler(short nIndex);
    public delegate void _DctScheduleEvents_ListDblClickEventHandler(short nIndex);
    public delegate void _DctScheduleEvents_BarAddedEventHandler(short nIndex, short nBar, bool bMouseBar, bool bKeyedBar);
    /// <summary>
    /// The BStr marshaling attribute is repeated here, so the key parameter is declared the same
    /// way as in the interface method.
    /// </summary>
    public delegate void _DctScheduleEvents_BarDeletedEventHandler(short nIndex, short nBar, [MarshalAs(UnmanagedType.BStr)] string cKeyID);
    public delegate void _DctScheduleEvents_BarSelectEventHandler(short nIndex, short nBar);
    public delegate void _DctScheduleEvents_BarUnSelectEventHandler(short nIndex, short nBar);
    public delegate void _DctScheduleEvents_BarPreSelectEventHandler(short nIndex, short nBar);
    public delegate void _DctScheduleEvents_BarChangedEventHandler(short nIndex, short nBar, [MarshalAs(UnmanagedType.BStr)] string cKeyID, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd);
    public delegate void _DctScheduleEvents_BarSizingEventHandler(short nIndex, short nBar, short nType, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd);
    public delegate void _DctScheduleEvents_UndoChangedEventHandler(short nUndoType);
    public delegate void _DctScheduleEvents_ScheduleOverEventHandler(short nIndex, short nBar);
    public delegate void _DctScheduleEvents_ScrollTrackEventHandler(short nScrollBar, short nValue, short nScrollType);
    public delegate void _DctScheduleEvents_BarVertMoveEventHandler(short nIndexOld, short nBarOld, short nIndexNew, short nBarNew);
    /// <summary>
    /// The date pair comes before the time pair, as in the interface method.
    /// </summary>
    public delegate void _DctScheduleEvents_BarPreDropEventHandler(short nIndex, short nBar, int nStartDate, int nEndDate, int nStartTime, int nEndTime, short nRow, bool bNewApp);
    public delegate void _DctScheduleEvents_PrePrintEventHandler(short nPaperSize, short nOrientation);
    public delegate void _DctScheduleEvents_FirstDrawEventHandler();
    public delegate void _DctScheduleEvents_ScheduleClickEventHandler(short nxPoint, short nyPoint, short nButton);
    public delegate void _DctScheduleEvents_CheckClickEventHandler(short nIndex, short nColumn, short nValue);
    public delegate void _DctScheduleEvents_ListSizeEventHandler(short nListWidth);
}

namespace CTSCHEDULELib
{
    using System.Collections;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _DctScheduleEvents_EventProvider
    {
        /// <summary>The control, asked by Init for its event connection point.</summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>The sink helpers advised on the connection point, one per handler.</summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>The connection point, null while no handler is subscribed.</summary>
        private IConnectionPoint m_ConnectionPoint;
    }
}
