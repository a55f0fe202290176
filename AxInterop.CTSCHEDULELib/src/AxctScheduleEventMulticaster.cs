/*
 * Receives the control's event calls through the _DctScheduleEvents interface and hands each one
 * on to the wrapper. Every callback copies its arguments, in the order received, into a new
 * argument object of the matching type, or into a plain EventArgs for Click, DblClick and
 * FirstDraw. It then calls the wrapper's RaiseOn method with the wrapper as both target and
 * sender, so handlers see the AxctSchedule, not this sink, as sender. Nothing is returned to the
 * control, and the argument object is not read after the call.
 */
namespace AxCTSCHEDULELib
{
    /// <summary>
    /// The sink that <see cref="AxctSchedule"/> connects to the control's event interface: each
    /// call of the control is turned into the wrapper's event arguments and raised on the wrapper.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxctScheduleEventMulticaster : CTSCHEDULELib._DctScheduleEvents
    {
        /// <summary>
        /// The constructor sets this once and nothing changes it afterwards. Every callback
        /// dereferences it, so a sink built with null throws NullReferenceException on its first
        /// event.
        /// </summary>
        private AxctSchedule parent;

        public AxctScheduleEventMulticaster(AxctSchedule parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The index is passed on unchanged; the wrapper's PreLoad handlers receive it through the
        /// argument object.
        /// </summary>
        public virtual void PreLoad(short nIndex)
        {
            _DctScheduleEvents_PreLoadEvent e = new _DctScheduleEvents_PreLoadEvent(nIndex);
            this.parent.RaiseOnPreLoad(this.parent, e);
        }

        public virtual void SetTips(short nType, short nIndex, short nItem)
        {
            _DctScheduleEvents_SetTipsEvent e = new _DctScheduleEvents_SetTipsEvent(nType, nIndex, nItem);
            this.parent.RaiseOnSetTips(this.parent, e);
        }

        /// <summary>
        /// Time is passed before date here, the reverse of BarPreDrop. Both are ints, so swapping
        /// them would still compile, and any change to the argument type must keep the positions.
        /// </summary>
        public virtual void DropItem(short nType, short nIndex, short nObject, int nTime, int nDate)
        {
            _DctScheduleEvents_DropItemEvent e = new _DctScheduleEvents_DropItemEvent(nType, nIndex, nObject, nTime, nDate);
            this.parent.RaiseOnDropItem(this.parent, e);
        }

        /// <summary>
        /// The two int values are copied in the order they arrive.
        /// </summary>
        public virtual void ValuePoint(int nValue1, int nValue2)
        {
            _DctScheduleEvents_ValuePointEvent e = new _DctScheduleEvents_ValuePointEvent(nValue1, nValue2);
            this.parent.RaiseOnValuePoint(this.parent, e);
        }

        /// <summary>
        /// Goes to RaiseOnClickEvent because the wrapper's event is named ClickEvent. A new
        /// EventArgs is made on every call.
        /// </summary>
        public virtual void Click()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnClickEvent(this.parent, e);
        }

        public virtual void DblClick()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnDblClick(this.parent, e);
        }

        /// <summary>
        /// keyCode and shift stay the control's short values; nothing converts them to Keys, so
        /// handlers must interpret them.
        /// </summary>
        public virtual void KeyDown(short keyCode, short shift)
        {
            _DctScheduleEvents_KeyDownEvent e = new _DctScheduleEvents_KeyDownEvent(keyCode, shift);
            this.parent.RaiseOnKeyDownEvent(this.parent, e);
        }

        public virtual void KeyPress(short keyAscii)
        {
            _DctScheduleEvents_KeyPressEvent e = new _DctScheduleEvents_KeyPressEvent(keyAscii);
            this.parent.RaiseOnKeyPressEvent(this.parent, e);
        }

        /// <summary>
        /// The three mouse callbacks share one shape: button and shift as shorts, and x and y as
        /// ints, all copied as received.
        /// </summary>
        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DctScheduleEvents_MouseUpEvent e = new _DctScheduleEvents_MouseUpEvent(button, shift, x, y);
            this.parent.RaiseOnMouseUpEvent(this.parent, e);
        }

        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DctScheduleEvents_MouseDownEvent e = new _DctScheduleEvents_MouseDownEvent(button, shift, x, y);
            this.parent.RaiseOnMouseDownEvent(this.parent, e);
        }

        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DctScheduleEvents_MouseMoveEvent e = new _DctScheduleEvents_MouseMoveEvent(button, shift, x, y);
            this.parent.RaiseOnMouseMoveEvent(this.parent, e);
        }

        public virtual void KeyUp(short keyCode, short shift)
        {
            _DctScheduleEvents_KeyUpEvent e = new _DctScheduleEvents_KeyUpEvent(keyCode, shift);
            this.parent.RaiseOnKeyUpEvent(this.parent, e);
        }

        /// <summary>
        /// The error number comes first, then the index. Both are short, so a swap would compile
        /// and still mix the two values up.
        /// </summary>
        public virtual void CtrlError(short nError, short nIndex)
        {
            _DctScheduleEvents_CtrlErrorEvent e = new _DctScheduleEvents_CtrlErrorEvent(nError, nIndex);
            this.parent.RaiseOnCtrlError(this.parent, e);
        }

        /// <summary>
        /// The bar callbacks pass nIndex before nBar. Both are short, so swapping them would still
        /// compile and would quietly exchange the two values.
        /// </summary>
        public virtual void BarRightClick(short nIndex, short nBar)
        {
            _DctScheduleEvents_BarRightClickEvent e = new _DctScheduleEvents_BarRightClickEvent(nIndex, nBar);
            this.parent.RaiseOnBarRightClick(this.parent, e);
        }

        public virtual void BarLeftClick(short nIndex, short nBar)
        {
            _DctScheduleEvents_BarLeftClickEvent e = new _DctScheduleEvents_BarLeftClickEvent(nIndex, nBar);
            this.parent.RaiseOnBarLeftClick(this.parent, e);
        }

        public virtual void BarDblClick(short nIndex, short nBar)
        {
            _DctScheduleEvents_BarDblClickEvent e = new _DctScheduleEvents_BarDblClickEvent(nIndex, nBar);
            this.parent.RaiseOnBarDblClick(this.parent, e);
        }

        public virtual void ItemSelect(short nIndex, short nBar)
        {
            _DctScheduleEvents_ItemSelectEvent e = new _DctScheduleEvents_ItemSelectEvent(nIndex, nBar);
            this.parent.RaiseOnItemSelect(this.parent, e);
        }

        public virtual void ListClick(short nIndex)
        {
            _DctScheduleEvents_ListClickEvent e = new _DctScheduleEvents_ListClickEvent(nIndex);
            this.parent.RaiseOnListClick(this.parent, e);
        }

        public virtual void ListDblClick(short nIndex)
        {
            _DctScheduleEvents_ListDblClickEvent e = new _DctScheduleEvents_ListDblClickEvent(nIndex);
            this.parent.RaiseOnListDblClick(this.parent, e);
        }

        /// <summary>
        /// The two bool flags follow index and bar; they have the same type, so their order matters
        /// too.
        /// </summary>
        public virtual void BarAdded(short nIndex, short nBar, bool bMouseBar, bool bKeyedBar)
        {
            _DctScheduleEvents_BarAddedEvent e = new _DctScheduleEvents_BarAddedEvent(nIndex, nBar, bMouseBar, bKeyedBar);
            this.parent.RaiseOnBarAdded(this.parent, e);
        }

        /// <summary>
        /// cKeyID is passed on as received, after the two indices.
        /// </summary>
        public virtual void BarDeleted(short nIndex, short nBar, string cKeyID)
        {
            _DctScheduleEvents_BarDeletedEvent e = new _DctScheduleEvents_BarDeletedEvent(nIndex, nBar, cKeyID);
            this.parent.RaiseOnBarDeleted(this.parent, e);
        }

        public virtual void BarSelect(short nIndex, short nBar)
        {
            _DctScheduleEvents_BarSelectEvent e = new _DctScheduleEvents_BarSelectEvent(nIndex, nBar);
            this.parent.RaiseOnBarSelect(this.parent, e);
        }

        public virtual void BarUnSelect(short nIndex, short nBar)
        {
            _DctScheduleEvents_BarUnSelectEvent e = new _DctScheduleEvents_BarUnSelectEvent(nIndex, nBar);
            this.parent.RaiseOnBarUnSelect(this.parent, e);
        }

        public virtual void BarPreSelect(short nIndex, short nBar)
        {
            _DctScheduleEvents_BarPreSelectEvent e = new _DctScheduleEvents_BarPreSelectEvent(nIndex, nBar);
            this.parent.RaiseOnBarPreSelect(this.parent, e);
        }

        /// <summary>
        /// The seven values go in constructor order: index, bar and key, then start and end time,
        /// then start and end date.
        /// </summary>
        public virtual void BarChanged(short nIndex, short nBar, string cKeyID, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd)
        {
            _DctScheduleEvents_BarChangedEvent e = new _DctScheduleEvents_BarChangedEvent(nIndex, nBar, cKeyID, lTimeStart, lTimeEnd, lDateStart, lDateEnd);
            this.parent.RaiseOnBarChanged(this.parent, e);
        }

        /// <summary>
        /// Same layout as BarChanged, with nType taking the key's place.
        /// </summary>
        public virtual void BarSizing(short nIndex, short nBar, short nType, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd)
        {
            _DctScheduleEvents_BarSizingEvent e = new _DctScheduleEvents_BarSizingEvent(nIndex, nBar, nType, lTimeStart, lTimeEnd, lDateStart, lDateEnd);
            this.parent.RaiseOnBarSizing(this.parent, e);
        }

        /// <summary>
        /// Only the undo type is passed on.
        /// </summary>
        public virtual void UndoChanged(short nUndoType)
        {
            _DctScheduleEvents_UndoChangedEvent e = new _DctScheduleEvents_UndoChangedEvent(nUndoType);
            this.parent.RaiseOnUndoChanged(this.parent, e);
        }

        public virtual void ScheduleOver(short nIndex, short nBar)
        {
            _DctScheduleEvents_ScheduleOverEvent e = new _DctScheduleEvents_ScheduleOverEvent(nIndex, nBar);
            this.parent.RaiseOnScheduleOver(this.parent, e);
        }

        /// <summary>
        /// Three shorts are copied in order: scroll bar, value, scroll type.
        /// </summary>
        public virtual void ScrollTrack(short nScrollBar, short nValue, short nScrollType)
        {
            _DctScheduleEvents_ScrollTrackEvent e = new _DctScheduleEvents_ScrollTrackEvent(nScrollBar, nValue, nScrollType);
            this.parent.RaiseOnScrollTrack(this.parent, e);
        }

        /// <summary>
        /// The old position comes first, then the new one; all four values are short.
        /// </summary>
        public virtual void BarVertMove(short nIndexOld, short nBarOld, short nIndexNew, short nBarNew)
        {
            _DctScheduleEvents_BarVertMoveEvent e = new _DctScheduleEvents_BarVertMoveEvent(nIndexOld, nBarOld, nIndexNew, nBarNew);
            this.parent.RaiseOnBarVertMove(this.parent, e);
        }

        /// <summary>
        /// Here dates come before times, the reverse of BarChanged and DropItem, followed by nRow
        /// and bNewApp. Keep this order when the argument type is touched.
        /// </summary>
        public virtual void BarPreDrop(short nIndex, short nBar, int nStartDate, int nEndDate, int nStartTime, int nEndTime, short nRow, bool bNewApp)
        {
            _DctScheduleEvents_BarPreDropEvent e = new _DctScheduleEvents_BarPreDropEvent(nIndex, nBar, nStartDate, nEndDate, nStartTime, nEndTime, nRow, bNewApp);
            this.parent.RaiseOnBarPreDrop(this.parent, e);
        }

        /// <summary>
        /// Paper size, then orientation, both short.
        /// </summary>
        public virtual void PrePrint(short nPaperSize, short nOrientation)
        {
            _DctScheduleEvents_PrePrintEvent e = new _DctScheduleEvents_PrePrintEvent(nPaperSize, nOrientation);
            this.parent.RaiseOnPrePrint(this.parent, e);
        }

        /// <summary>
        /// Raises the wrapper's FirstDraw event, whose handlers are stored in notifyHandler.
        /// </summary>
        public virtual void FirstDraw()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnFirstDraw(this.parent, e);
        }

        /// <summary>
        /// The point coordinates arrive as short here, unlike the int x and y of the mouse
        /// callbacks.
        /// </summary>
        public virtual void ScheduleClick(short nxPoint, short nyPoint, short nButton)
        {
            _DctScheduleEvents_ScheduleClickEvent e = new _DctScheduleEvents_ScheduleClickEvent(nxPoint, nyPoint, nButton);
            this.parent.RaiseOnScheduleClick(this.parent, e);
        }

        /// <summary>
        /// Index, column and value, all short, are copied in order.
        /// </summary>
        public virtual void CheckClick(short nIndex, short nColumn, short nValue)
        {
            _DctScheduleEvents_CheckClickEvent e = new _DctScheduleEvents_CheckClickEvent(nIndex, nColumn, nValue);
            this.parent.RaiseOnCheckClick(this.parent, e);
        }

        /// <summary>
        /// The list width is passed on as a short.
        /// </summary>
        public virtual void ListSize(short nListWidth)
        {
            _DctScheduleEvents_ListSizeEvent e = new _DctScheduleEvents_ListSizeEvent(nListWidth);
            this.parent.RaiseOnListSize(this.parent, e);
        }
    }
}
