/*
 * Declares thirty-three delegate types, each pairing an object sender with one event-argument
 * class whose name shares its suffix. A method can be attached where one of these types is
 * expected only if its parameter list matches exactly. These delegates hold no state or logic;
 * they only fix handler signatures.
 */
namespace AxCTSCHEDULELib {
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    
    
    /// <summary>
    /// The sender parameter is typed object, so a handler that needs the raising control must cast
    /// it. The argument class is named in the signature, so no cast is needed for e.
    /// </summary>
    public delegate void _DctScheduleEvents_BarAddedEventHandler(object sender, _DctScheduleEvents_BarAddedEvent e);

    public delegate void _DctScheduleEvents_BarChangedEventHandler(object sender, _DctScheduleEvents_BarChangedEvent e);

    public delegate void _DctScheduleEvents_BarDblClickEventHandler(object sender, _DctScheduleEvents_BarDblClickEvent e);

    public delegate void _DctScheduleEvents_BarDeletedEventHandler(object sender, _DctScheduleEvents_BarDeletedEvent e);

    public delegate void _DctScheduleEvents_BarLeftClickEventHandler(object sender, _DctScheduleEvents_BarLeftClickEvent e);

    /// <summary>
    /// Like every delegate here, this one is multicast. Several handlers combined with += run in
    /// the order they were added, and if one throws, the handlers after it are not called.
    /// </summary>
    public delegate void _DctScheduleEvents_BarPreDropEventHandler(object sender, _DctScheduleEvents_BarPreDropEvent e);

    public delegate void _DctScheduleEvents_BarPreSelectEventHandler(object sender, _DctScheduleEvents_BarPreSelectEvent e);

    public delegate void _DctScheduleEvents_BarRightClickEventHandler(object sender, _DctScheduleEvents_BarRightClickEvent e);

    public delegate void _DctScheduleEvents_BarSelectEventHandler(object sender, _DctScheduleEvents_BarSelectEvent e);

    public delegate void _DctScheduleEvents_BarSizingEventHandler(object sender, _DctScheduleEvents_BarSizingEvent e);

    public delegate void _DctScheduleEvents_BarUnSelectEventHandler(object sender, _DctScheduleEvents_BarUnSelectEvent e);

    public delegate void _DctScheduleEvents_BarVertMoveEventHandler(object sender, _DctScheduleEvents_BarVertMoveEvent e);

    public delegate void _DctScheduleEvents_CheckClickEventHandler(object sender, _DctScheduleEvents_CheckClickEvent e);

    /// <summary>
    /// Each delegate names a different argument class. A handler written for one signature, such as
    /// the bar-change one, cannot be attached where the key-down one is expected, even though both
    /// take object first.
    /// </summary>
    public delegate void _DctScheduleEvents_CtrlErrorEventHandler(object sender, _DctScheduleEvents_CtrlErrorEvent e);

    public delegate void _DctScheduleEvents_DropItemEventHandler(object sender, _DctScheduleEvents_DropItemEvent e);

    public delegate void _DctScheduleEvents_ItemSelectEventHandler(object sender, _DctScheduleEvents_ItemSelectEvent e);

    public delegate void _DctScheduleEvents_KeyDownEventHandler(object sender, _DctScheduleEvents_KeyDownEvent e);

    public delegate void _DctScheduleEvents_KeyPressEventHandler(object sender, _DctScheduleEvents_KeyPressEvent e);

    public delegate void _DctScheduleEvents_KeyUpEventHandler(object sender, _DctScheduleEvents_KeyUpEvent e);

    public delegate void _DctScheduleEvents_ListClickEventHandler(object sender, _DctScheduleEvents_ListClickEvent e);

    public delegate void _DctScheduleEvents_ListDblClickEventHandler(object sender, _DctScheduleEvents_ListDblClickEvent e);

    public delegate void _DctScheduleEvents_ListSizeEventHandler(object sender, _DctScheduleEvents_ListSizeEvent e);

    public delegate void _DctScheduleEvents_MouseDownEventHandler(object sender, _DctScheduleEvents_MouseDownEvent e);

    public delegate void _DctScheduleEvents_MouseMoveEventHandler(object sender, _DctScheduleEvents_MouseMoveEvent e);

    public delegate void _DctScheduleEvents_MouseUpEventHandler(object sender, _DctScheduleEvents_MouseUpEvent e);

    public delegate void _DctScheduleEvents_PreLoadEventHandler(object sender, _DctScheduleEvents_PreLoadEvent e);

    public delegate void _DctScheduleEvents_PrePrintEventHandler(object sender, _DctScheduleEvents_PrePrintEvent e);

    public delegate void _DctScheduleEvents_ScheduleClickEventHandler(object sender, _DctScheduleEvents_ScheduleClickEvent e);

    public delegate void _DctScheduleEvents_ScheduleOverEventHandler(object sender, _DctScheduleEvents_ScheduleOverEvent e);

    public delegate void _DctScheduleEvents_ScrollTrackEventHandler(object sender, _DctScheduleEvents_ScrollTrackEvent e);

    public delegate void _DctScheduleEvents_SetTipsEventHandler(object sender, _DctScheduleEvents_SetTipsEvent e);

    public delegate void _DctScheduleEvents_UndoChangedEventHandler(object sender, _DctScheduleEvents_UndoChangedEvent e);

    /// <summary>
    /// Every delegate here returns void. Any result a handler passes back has to travel through
    /// members of e, and the argument class sets those members, not this declaration.
    /// </summary>
    public delegate void _DctScheduleEvents_ValuePointEventHandler(object sender, _DctScheduleEvents_ValuePointEvent e);
}
